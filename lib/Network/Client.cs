/*
 * Keeps the server's device and channel lists and turns incoming frames into NetEvents. Requests
 * go out through SendFrame, and SendRequest files the owner under the frame's sequence number so
 * OnEvent can put it back into Msg1 or Msg2. DevList replaces both lists, while Dev and Chls merge
 * into them and keep existing Channel objects. Upgrade files are pushed one frame at a time: each
 * FileAck sends the next frame, and a per-frame timer reports a timeout. OnDisconnected marks
 * everything offline and drops pending owners and frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common;

namespace Network
{
    /// <summary>
    /// BTS服务器(8001端口)的客户端: 保存服务器的设备与通道, 发送请求, 每个回应以NetEvent通知.
    /// 请求带的owner对象在回应的Msg1/Msg2中原样带回
    /// </summary>
    public partial class Client : OnLine, IClient
    {
        /// <summary>
        /// PORT is the default for SvrPort. The public constructor reads SvrPort rather than this
        /// constant, so setting SvrPort before constructing selects another port.
        /// </summary>
        public const int PORT = 8001;
        /// <summary>
        /// 连接服务器的端口, 默认8001
        /// </summary>
        public static int SvrPort { get; set; } = PORT;
        /// <summary>
        /// 升级包每帧的字节数
        /// </summary>
        public const int FILE_PACKET_SIZE = 1024;
        /// <summary>
        /// 升级包一帧等待确认的毫秒数, 超时以TimeOutUpdateZwj/UpdateXwjTimeOut通知
        /// </summary>
        public const int FILE_ACK_TIMEOUT = 10000;

        /// <summary>
        /// _lock guards _listDev and _listChl. The LookFor methods copy under it, so callers get
        /// their own list, while the Device and Channel objects inside it stay shared.
        /// </summary>
        private readonly object _lock = new object();
        private List<Device> _listDev = new List<Device>();
        private List<Channel> _listChl = new List<Channel>();
        /// <summary>
        /// Request owners are stored here by frame sequence number. SendRequest fills the
        /// dictionary, and OnEvent or a disconnect empties it; it is guarded by locking the
        /// dictionary itself.
        /// </summary>
        private readonly Dictionary<int, object> _dicOwner = new Dictionary<int, object>();
        /// <summary>
        /// Upgrade frames waiting for their FileAck are stored here by sequence number. Each entry
        /// holds a one-shot timer, which whoever removes the entry must dispose.
        /// </summary>
        private readonly Dictionary<int, FilePacket> _dicFilePush = new Dictionary<int, FilePacket>();
        /// <summary>
        /// _clientVersion is sent in the Hello frame on every connect.
        /// </summary>
        private readonly string _clientVersion;

        public SysConfigParam.Language_Tpye Language { get; set; }
        /// <summary>
        /// 实时曲线的时间长度
        /// </summary>
        public int RtCurveTime { get; set; }
        public uint SvrVersion { get; private set; }
        public string SvrVerStr { get; private set; }

        public bool AllowNegativeRange { get; private set; }
        public bool AllowGetLastDfTime { get; private set; }
        public bool AllowUpgradeSmbus { get; private set; }
        public bool AllowAdapter { get; private set; }
        public bool AllowUpgradeBmsDataBin { get; private set; }
        public bool AllowUpgradeBmsCommTimeAdjacentInterval { get; private set; }
        public bool AllowFreeData { get; private set; }
        public bool AllowCanFD { get; private set; }

        /// <summary>
        /// The client connects to SvrPort as it stands at construction time.
        /// </summary>
        public Client(string svrIP, object owner, Common.Version.ClientVersion ver, bool bConnect, SysConfigParam.Language_Tpye lang)
            : this(svrIP, SvrPort, owner, ver.ToString(), bConnect, lang)
        {
        }

        protected Client(string svrIP, int port, object owner, string ver, bool bConnect, SysConfigParam.Language_Tpye lang)
            : base(svrIP, port, owner)
        {
            _clientVersion = ver;
            Language = lang;
            // Without bConnect nothing starts here, and Start from OnLine has to be called later.
            if (bConnect)
            {
                Start();
            }
        }

        /// <summary>
        /// 回应结果是否成功
        /// </summary>
        public static bool ResultSuccess(uint result)
        {
            // Zero is the only success code; every other value is a failure.
            return result == 0;
        }

        #region 设备与通道
        public Device LookForDev(DevType.type devType, ushort devID)
        {
            lock (_lock)
            {
                return _listDev.FirstOrDefault(d => d.DevType == devType && d.DevID == devID);
            }
        }

        public Device LookForDev(byte devType, ushort devID)
        {
            // The byte is cast straight to the enum, so a value with no matching device simply
            // returns null.
            return LookForDev((DevType.type)devType, devID);
        }

        /// <summary>
        /// 类型不小于devType的设备; undefined即全部设备
        /// </summary>
        public List<Device> LookForAllDev(DevType.type devType = DevType.type.undefined)
        {
            lock (_lock)
            {
                // Enum order decides the match: a device is kept when its type's value is at least
                // devType's value.
                return _listDev.Where(d => d.DevType >= devType).ToList();
            }
        }

        /// <summary>
        /// 设备的主通道, 各带其辅助通道(ListAuxChl)
        /// </summary>
        public List<Channel> LookForChls(DevType.type devType, int devID)
        {
            lock (_lock)
            {
                // Auxiliary channels are left out here. They are reached through each main
                // channel's ListAuxChl, which JoinAuxChls sets.
                return _listChl.Where(c => !c.IsAux && c.DevType == devType && c.DevID == devID).ToList();
            }
        }

        public Channel LookForChl(DevType.type devType, int devID, int unitID, int chlID)
        {
            lock (_lock)
            {
                return _listChl.FirstOrDefault(c => !c.IsAux && c.DevType == devType && c.DevID == devID && c.UnitID == unitID && c.ChlID == chlID);
            }
        }

        public List<Channel> LookForChlsByXwjID(DevType.type devType, int devID, int xwjID)
        {
            // The filter runs outside the lock, on the snapshot that LookForChls returns.
            return LookForChls(devType, devID).Where(c => c.XwjID == xwjID).ToList();
        }

        /// <summary>
        /// 有辅助通道在板xwjID上的主通道
        /// </summary>
        public List<Channel> LookForChlsByAuxXwjID(DevType.type devType, int devID, int xwjID)
        {
            // A main channel is returned if any one of its auxiliary channels sits on board xwjID.
            return LookForChls(devType, devID).Where(c => c.ListAuxChl.Any(a => a.XwjID == xwjID)).ToList();
        }

        /// <summary>
        /// 类型不小于devType的设备的全部主通道, 各带其辅助通道
        /// </summary>
        public List<Channel> LookForAllChls(DevType.type devType = DevType.type.undefined)
        {
            lock (_lock)
            {
                return _listChl.Where(c => !c.IsAux && c.DevType >= devType).ToList();
            }
        }
        #endregion

        #region 请求
        public void SendGetZwjIP(DevType.type devType, ushort devID, object owner)
        {
            SendRequest(owner, "GetZwjIP", (byte)devType, devID);
        }

        public void SendGetZwjVer(DevType.type devType, ushort devID, object owner)
        {
            SendRequest(owner, "GetZwjVer", (byte)devType, devID);
        }

        public void SendGetXwjVer(DevType.type devType, ushort devID, byte xwjID, object owner)
        {
            SendRequest(owner, "GetXwjVer", (byte)devType, devID, xwjID);
        }

        /// <summary>
        /// No owner is filed for this request, unlike the owner-taking requests around it.
        /// </summary>
        public void SendGetXwjVerEx(DevType.type devType, ushort devID)
        {
            SendFrame("GetXwjVerEx", (byte)devType, devID);
        }

        public void SendGetChlView(DevType.type devType, ushort devID, object owner)
        {
            SendRequest(owner, "GetChlView", (byte)devType, devID);
        }

        /// <summary>
        /// 通道所在中位机的序列号, 回应GetZwjSn
        /// </summary>
        public void SendGetZwjSnEx(DevType.type devType, ushort devID, byte unitID, int chlID, uint testID, object owner)
        {
            SendRequest(owner, "GetZwjSnEx", (byte)devType, devID, unitID, chlID, testID);
        }

        /// <summary>
        /// 通道所用下位机(辅板)的序列号, 回应GetXwjSn
        /// </summary>
        public void SendGetXwjSn(DevType.type devType, ushort devID, byte unitID, int chlID, uint testID, object owner)
        {
            SendRequest(owner, "GetXwjSn", (byte)devType, devID, unitID, chlID, testID);
        }

        /// <summary>
        /// 通道测试所用的各版本, 回应GetVersionInfo
        /// </summary>
        public void SendGetVersionInfo(DevType.type devType, ushort devID, byte unitID, int chlID, uint testID, object owner)
        {
            SendRequest(owner, "GetVersionInfo", (byte)devType, devID, unitID, chlID, testID);
        }

        public void SendGetLastRecDfTime()
        {
            SendFrame("GetLastRecDfTime");
        }

        public void SendSetTftp(DevType.type devType, ushort devID, FtpUpgradeType.UpgradeType upgradeType, string strPath, ushort port)
        {
            SendFrame("SetTftp", (byte)devType, devID, upgradeType, strPath, port);
        }

        public void SendSetTftp(DevType.type devType, ushort devID, FtpUpgradeType.UpgradeType upgradeType, string strPath, int port)
        {
            // The int port is cast to ushort, which keeps only its low 16 bits: in an unchecked
            // context, 70000 becomes 4464.
            SendSetTftp(devType, devID, upgradeType, strPath, (ushort)port);
        }

        /// <summary>
        /// 外部设备转换器的配置(json)发给中位机
        /// </summary>
        public void SendAllPlcConfigJson(DevType.type devType, ushort devID, string strJson, string strGuid)
        {
            SendFrame("AllPlcConfigJson", (byte)devType, devID, strJson, strGuid);
        }

        /// <summary>
        /// 建立并联通道组(第一个为组首), 回应SetChlParal(Msg1结果, Msg2组首单元号, Msg3组首通道号)
        /// </summary>
        public void SendSetParalDB(List<Channel> listChl)
        {
            // The first channel is the group head and supplies the device for the whole group. An
            // empty list throws ArgumentOutOfRangeException.
            Channel head = listChl[0];
            // The UnitID and ChlID arrays are parallel: index i in both arrays describes the i-th
            // channel, with the head at index 0.
            SendFrame("SetParalDB", (byte)head.DevType, head.DevID, listChl.Select(c => c.UnitID).ToArray(), listChl.Select(c => c.ChlID).ToArray());
        }

        /// <summary>
        /// 解除以head为首的并联通道组, 回应SetChlOrigin(Msg1结果, Msg2组首单元号, Msg3组首通道号)
        /// </summary>
        public void SendDelParalDB(Channel head)
        {
            List<Channel> listChl = new List<Channel> { head };
            // The head goes first, followed by its ParallChls, so the head is at index 0 as in
            // SendSetParalDB.
            listChl.AddRange(head.ParallChls);
            SendFrame("DelParalDB", (byte)head.DevType, head.DevID, listChl.Select(c => c.UnitID).ToArray(), listChl.Select(c => c.ChlID).ToArray());
        }

        public void SendRestartZwj(DevType.type devType, ushort devID)
        {
            SendFrame("RestartZwj", (byte)devType, devID);
        }

        /// <summary>
        /// 锁定(bLock)或解锁通道, 升级期间禁止查看
        /// </summary>
        public void SendResetChlStatus(List<Channel> listChl, bool bLock)
        {
            // One frame is sent per device: channels are grouped by DevType and DevID, and each
            // frame carries only that device's channels, in input order.
            foreach (var dev in listChl.GroupBy(c => new { c.DevType, c.DevID }))
            {
                SendFrame("ResetChlStatus", (byte)dev.Key.DevType, dev.Key.DevID, dev.Select(c => c.UnitID).ToArray(), dev.Select(c => c.ChlID).ToArray(), bLock);
            }
        }

        public void SendSetChlMapDb(DevType.type devType, ushort devID, List<PacketDelChlMap.ChlMap> listDel, List<PacketSetChlMapDb.ChlMap> listSet)
        {
            SendFrame("SetChlMapDb", (byte)devType, devID, listDel, listSet);
        }

        public void SendSetMapPlus(DevType.type devType, ushort devID, BTSPLUS.TPacketSetAuxMap map)
        {
            SendFrame("SetMapPlus", (byte)devType, devID, map);
        }

        /// <summary>
        /// 发送命令包, 回应以OnResponse通知
        /// </summary>
        public void SendCmd(Packet pkt)
        {
            SendFrame("Cmd", pkt);
        }

        /// <summary>
        /// 发送中位机升级包: 分帧发送, 每帧的回应以RespUpdateZwj通知(Msg1结果, Msg2已发帧数, Msg3总帧数),
        /// 全部发完后Msg2为总帧数+2
        /// </summary>
        public void SendUpdateZwj(byte devType, ushort devID, byte[] buf)
        {
            // Name also forms the data and end frame names, UpdateZwjData and UpdateZwjEnd, and
            // OnFileAck and OnFileAckTimeOut choose the event type by it.
            StartFilePush(new FilePush { Name = "UpdateZwj", DevType = devType, DevID = devID, Buf = buf });
        }

        /// <summary>
        /// 发送下位机升级包: 分帧发送, 每帧的回应以SendUpDateXwj通知(Msg1结果, Msg2已发字节数, Msg3升级包大小)
        /// </summary>
        public void SendUpdateXwj(byte devType, ushort devID, List<byte> listXwj, byte[] buf, ChlType.type chlType)
        {
            // ListXwj is copied into an array, and it is sent only in the start frame.
            StartFilePush(new FilePush { Name = "UpdateXwj", DevType = devType, DevID = devID, Buf = buf, ListXwj = listXwj.ToArray(), ChlType = chlType });
        }

        private void SendRequest(object owner, string name, params object[] values)
        {
            // The lock spans both sending and filing, so OnEvent, which takes the same lock,
            // cannot look up this sequence before the owner is stored.
            lock (_dicOwner)
            {
                int seq = SendFrame(name, values);
                // A sequence of 0 files nothing, and a null owner is never stored. A reused
                // sequence number overwrites the older owner.
                if (seq != 0 && owner != null)
                {
                    _dicOwner[seq] = owner;
                }
            }
        }

        private void StartFilePush(FilePush push)
        {
            // This is the number of data frames, rounded up. A 2500-byte buffer gives (2500 +
            // 1023) / 1024 = 3 frames of 1024, 1024 and 452 bytes. An empty buffer gives 0, so the
            // start frame is followed directly by the end frame.
            push.Count = (push.Buf.Length + FILE_PACKET_SIZE - 1) / FILE_PACKET_SIZE;
            // Only the start frame is sent here; each later frame is sent from OnFileAck after the
            // previous one succeeds.
            SendFilePacket(push, -1);
        }

        /// <summary>
        /// 升级包的第step帧: -1开始帧, 0..Count-1数据帧, Count结束帧
        /// </summary>
        private void SendFilePacket(FilePush push, int step)
        {
            // The lock is held across sending and registering, so a fast FileAck always finds its
            // entry in _dicFilePush.
            lock (_dicFilePush)
            {
                int seq;
                if (step < 0)
                {
                    // The start frame announces the frame count, the total length, the target
                    // boards and the channel type.
                    seq = SendFrame(push.Name, push.DevType, push.DevID, push.Count, push.Buf.Length, push.ListXwj, push.ChlType);
                }
                else if (step < push.Count)
                {
                    int offset = step * FILE_PACKET_SIZE;
                    // The last data frame is shorter: for step 2 of 2500 bytes, the offset is 2048
                    // and the length is min(1024, 452) = 452.
                    byte[] data = new byte[Math.Min(FILE_PACKET_SIZE, push.Buf.Length - offset)];
                    Array.Copy(push.Buf, offset, data, 0, data.Length);
                    seq = SendFrame(push.Name + "Data", push.DevType, push.DevID, step, data);
                }
                else
                {
                    seq = SendFrame(push.Name + "End", push.DevType, push.DevID);
                }
                // Only a frame with a nonzero sequence is tracked. Otherwise no timer starts and
                // nothing further is sent for this push.
                if (seq != 0)
                {
                    // This is a one-shot timer, due after FILE_ACK_TIMEOUT with an Infinite
                    // period. Its state is the boxed sequence number, which OnFileAckTimeOut uses
                    // as the key.
                    _dicFilePush[seq] = new FilePacket { Push = push, Step = step, Timer = new Timer(OnFileAckTimeOut, seq, FILE_ACK_TIMEOUT, Timeout.Infinite) };
                }
            }
        }

        private void OnFileAckTimeOut(object state)
        {
            // TakeFilePacket settles the race with OnFileAck: whichever removes the entry first
            // handles the frame, and the other gets null and returns.
            FilePacket pending = TakeFilePacket((int)state);
            if (pending == null)
            {
                return;
            }
            FilePush push = pending.Push;
            LogFile.LogErr(string.Format("设备{0}-{1}升级包第{2}帧回应超时", push.DevType, push.DevID, pending.Step));
            // The event type depends only on the push name, and any name other than UpdateZwj
            // reports UpdateXwjTimeOut. No further frames of the push are sent after a timeout.
            RaiseMsg(new NetEvent { MsgType = push.Name == "UpdateZwj" ? NetEvent.type.TimeOutUpdateZwj : NetEvent.type.UpdateXwjTimeOut, DevType = push.DevType, DevID = push.DevID });
        }

        /// <summary>
        /// 取出等待确认的一帧并停止其超时
        /// </summary>
        private FilePacket TakeFilePacket(int seq)
        {
            lock (_dicFilePush)
            {
                FilePacket pending;
                if (!_dicFilePush.TryGetValue(seq, out pending))
                {
                    return null;
                }
                _dicFilePush.Remove(seq);
                // Disposing the timer stops a timeout that has not fired yet. A callback already
                // running finds the entry gone.
                pending.Timer.Dispose();
                return pending;
            }
        }

        /// <summary>
        /// A FilePacket is one sent frame awaiting its FileAck. It holds the push it belongs to,
        /// its step (-1 for the start frame, 0..Count-1 for data, Count for the end frame) and its
        /// timeout timer.
        /// </summary>
        private class FilePacket
        {
            public FilePush Push;
            public int Step;
            public Timer Timer;
        }

        /// <summary>
        /// A FilePush is one whole upgrade file. Name picks the frame names and event types, and
        /// StartFilePush fills in Count before the first frame.
        /// </summary>
        private class FilePush
        {
            public string Name;
            public byte DevType;
            public ushort DevID;
            public byte[] Buf;
            public byte[] ListXwj;
            public ChlType.type ChlType;
            public int Count;
        }
        #endregion

        #region 连接与回应
        protected override void OnConnected()
        {
            // Hello, carrying the version and the language as an int, is sent on each connect
            // before the heartbeat starts.
            SendFrame("Hello", _clientVersion, (int)Language);
            StartHeart();
            RaiseMsg(new NetEvent { MsgType = NetEvent.type.DEV_SERVER_ONLINE });
        }

        protected override void OnDisconnected()
        {
            // Devices and channels are kept in the lists but marked offline; the next DevList
            // replaces them.
            lock (_lock)
            {
                foreach (Device dev in _listDev)
                {
                    dev.IsOnline = false;
                }
                foreach (Channel chl in _listChl)
                {
                    chl.IsOnline = false;
                }
            }
            lock (_dicOwner)
            {
                // After this, replies to requests sent before the drop find no owner.
                _dicOwner.Clear();
            }
            lock (_dicFilePush)
            {
                // The timers are disposed before the dictionary is cleared, so no timeout event is
                // raised for frames sent before the drop. A callback already running finds the
                // dictionary empty.
                foreach (FilePacket pending in _dicFilePush.Values)
                {
                    pending.Timer.Dispose();
                }
                _dicFilePush.Clear();
            }
            RaiseMsg(new NetEvent { MsgType = NetEvent.type.DEV_SERVER_OFFLINE });
        }

        /// <summary>
        /// OnFrame dispatches by frame name. seq is the sequence number of the request being
        /// answered, which FileAck and Event use to find their pending entry.
        /// </summary>
        protected override void OnFrame(string name, int seq, object[] values)
        {
            switch (name)
            {
                case "ServerInfo":
                    OnServerInfo(values);
                    break;
                case "SvrStatus":
                    OnSvrStatus(values);
                    break;
                case "DevList":
                    lock (_lock)
                    {
                        // DevList replaces both lists outright, so Device and Channel objects from
                        // before are no longer in them.
                        _listDev = (List<Device>)values[0];
                        _listDev.ForEach(d => d.SvrIP = SvrIP);
                        _listChl = (List<Channel>)values[1];
                        foreach (Channel chl in _listChl)
                        {
                            JoinChl(chl);
                        }
                        // Aux channels are linked only after every channel has been joined, since
                        // a main channel can come before its aux channels in the list.
                        JoinAuxChls();
                    }
                    // Both events are raised after the lock is released.
                    RaiseMsg(new NetEvent { MsgType = NetEvent.type.DEV_DEVLIST });
                    RaiseMsg(new NetEvent { MsgType = NetEvent.type.ClientOnline });
                    break;
                case "Dev":
                    OnDev((Device)values[0]);
                    break;
                case "Chls":
                    OnChls((List<Channel>)values[0]);
                    break;
                case "FileAck":
                    OnFileAck(seq, (uint)values[0]);
                    break;
                case "Event":
                    OnEvent(seq, values);
                    break;
                default:
                    LogFile.LogErr(string.Format("服务器{0}:{1}未知消息{2}", SvrIP, Port, name));
                    break;
            }
        }

        private void OnServerInfo(object[] values)
        {
            SvrVersion = (uint)values[0];
            SvrVerStr = (string)values[1];
            // allows lists feature names. Each flag is true only when the array holds exactly that
            // property's name, and because nameof ties the string to the property, renaming a
            // property changes the name the server must send.
            string[] allows = (string[])values[2];
            AllowNegativeRange = allows.Contains(nameof(AllowNegativeRange));
            AllowGetLastDfTime = allows.Contains(nameof(AllowGetLastDfTime));
            AllowUpgradeSmbus = allows.Contains(nameof(AllowUpgradeSmbus));
            AllowAdapter = allows.Contains(nameof(AllowAdapter));
            AllowUpgradeBmsDataBin = allows.Contains(nameof(AllowUpgradeBmsDataBin));
            AllowUpgradeBmsCommTimeAdjacentInterval = allows.Contains(nameof(AllowUpgradeBmsCommTimeAdjacentInterval));
            AllowFreeData = allows.Contains(nameof(AllowFreeData));
            AllowCanFD = allows.Contains(nameof(AllowCanFD));
            RaiseMsg(new NetEvent { MsgType = NetEvent.type.DEV_SERVER_STATUS });
        }

        private void OnDev(Device dev)
        {
            lock (_lock)
            {
                // Any earlier entry with the same type and ID is dropped before the new object is
                // added, so the list keeps one device per key.
                _listDev.RemoveAll(d => d.DevType == dev.DevType && d.DevID == dev.DevID);
                dev.SvrIP = SvrIP;
                _listDev.Add(dev);
                // Channels still holding the old device object are repointed, because JoinChl runs
                // only when channels arrive.
                foreach (Channel chl in _listChl.Where(c => c.DevType == dev.DevType && c.DevID == dev.DevID))
                {
                    chl.Zwj = dev;
                }
            }
            // Msg1 is the device's online flag, and Msg2 repeats its type as a byte.
            RaiseMsg(new NetEvent { MsgType = NetEvent.type.DEV_DEV_UPDATED, DevType = (byte)dev.DevType, DevID = dev.DevID, Msg1 = dev.IsOnline, Msg2 = (byte)dev.DevType });
        }

        private void OnChls(List<Channel> listChl)
        {
            List<Channel> listKept = new List<Channel>();
            List<Channel> listPrt = new List<Channel>();
            lock (_lock)
            {
                foreach (Channel chl in listChl)
                {
                    // Channels are matched on type, device, unit, channel and IsAux, so a main
                    // channel and an aux channel with the same numbers stay separate.
                    Channel kept = _listChl.FirstOrDefault(c => c.DevType == chl.DevType && c.DevID == chl.DevID && c.UnitID == chl.UnitID && c.ChlID == chl.ChlID && c.IsAux == chl.IsAux);
                    // A protection code is reported when it is nonzero and new or different: 0 to
                    // 5 reports, 5 to 5 does not, and 5 to 0 does not. When a stored object
                    // exists, that object is reported, and it receives the new values just below.
                    if (chl.PrtCode != 0 && (kept == null || kept.PrtCode != chl.PrtCode))
                    {
                        listPrt.Add(kept ?? chl);
                    }
                    if (kept == null)
                    {
                        kept = chl;
                        _listChl.Add(kept);
                    }
                    else
                    {
                        // Existing objects are updated in place rather than replaced, so any
                        // reference to them sees the new values.
                        UpdateChl(kept, chl);
                    }
                    JoinChl(kept);
                    listKept.Add(kept);
                }
                JoinAuxChls();
            }
            // One DEV_CHLINFO event is raised per device, with Msg1 holding that device's stored
            // channels from this frame.
            foreach (var dev in listKept.GroupBy(c => new { c.DevType, c.DevID }))
            {
                RaiseMsg(new NetEvent { MsgType = NetEvent.type.DEV_CHLINFO, DevType = (byte)dev.Key.DevType, DevID = dev.Key.DevID, Msg1 = dev.ToList() });
            }
            // 新出现保护码的通道
            if (listPrt.Count > 0)
            {
                RaiseMsg(new NetEvent { MsgType = NetEvent.type.DEV_PRT_CHANGED, Msg1 = listPrt });
            }
        }

        /// <summary>
        /// 服务器发来的通道值写到保存的通道上(通道界面引用保存的通道), 客户端自己的 9系列实时参数留下;
        /// 测试号变了时要重读实时参数
        /// </summary>
        private static void UpdateChl(Channel kept, Channel chl)
        {
            // TestID is compared before the field copy overwrites it.
            bool bTestIDChange = kept.TestID != chl.TestID;
            ChlRtCustom rtParam = kept.ChlRtParam9;
            // This copies every instance field that Channel declares, public and private,
            // including auto-property backing fields, so a field added to Channel is copied too.
            foreach (FieldInfo field in typeof(Channel).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                field.SetValue(kept, field.GetValue(chl));
            }
            // This restores the ChlRtParam9 value that the copy just overwrote.
            kept.ChlRtParam9 = rtParam;
            kept.bTestIDChange = bTestIDChange;
            // bRequery is set on every update, whether or not the test ID changed.
            kept.bRequery = true;
        }

        /// <summary>
        /// 每个主通道的辅助通道: 同一设备上映射到它的辅助通道
        /// </summary>
        private void JoinAuxChls()
        {
            // Each main channel's list is rebuilt from scratch, so an aux channel whose
            // AuxMapChlID changed moves to its new main channel.
            foreach (Channel chl in _listChl.Where(c => !c.IsAux))
            {
                // Matching stays within one device: same DevType and DevID, and AuxMapChlID equal
                // to the main channel's ChlID. UnitID is not compared.
                chl.ListAuxChl = _listChl.Where(c => c.IsAux && c.DevType == chl.DevType && c.DevID == chl.DevID && c.AuxMapChlID == chl.ChlID).ToList();
            }
        }

        /// <summary>
        /// 服务器发来的通道挂到本客户端的设备上
        /// </summary>
        private void JoinChl(Channel chl)
        {
            chl.SvrIP = SvrIP;
            // Zwj is null when the device is not yet in _listDev; OnDev sets it once the device
            // arrives.
            chl.Zwj = _listDev.FirstOrDefault(d => d.DevType == chl.DevType && d.DevID == chl.DevID);
        }

        /// <summary>
        /// 升级包一帧的确认: 通知进度, 成功则发下一帧
        /// </summary>
        private void OnFileAck(int seq, uint result)
        {
            // An ack for an unknown sequence, or for one that has already timed out, is ignored.
            FilePacket pending = TakeFilePacket(seq);
            if (pending == null)
            {
                return;
            }
            FilePush push = pending.Push;
            int step = pending.Step;
            NetEvent e = new NetEvent { DevType = push.DevType, DevID = push.DevID, Result = result };
            if (push.Name == "UpdateZwj")
            {
                e.MsgType = NetEvent.type.RespUpdateZwj;
                e.Msg1 = (byte)result;
                // Progress is counted in frames: the start frame gives 0, data step k gives k+1,
                // and the end frame gives Count+2. With Count 3 the events read 0, 1, 2, 3, 5.
                e.Msg2 = step < 0 ? 0 : (step < push.Count ? step + 1 : push.Count + 2);
                e.Msg3 = push.Count;
            }
            else
            {
                e.MsgType = NetEvent.type.SendUpDateXwj;
                e.Msg1 = result;
                // Progress is counted in bytes: for a 2500-byte file the events read 0, 1024,
                // 2048, 2500, then 2502 at the end.
                e.Msg2 = step < 0 ? 0 : (step < push.Count ? Math.Min((step + 1) * FILE_PACKET_SIZE, push.Buf.Length) : push.Buf.Length + 2);
                e.Msg3 = push.Buf.Length;
            }
            RaiseMsg(e);
            // The next frame goes out only on result 0 and only before the end frame. After the
            // end ack, or after any failure, the push is finished.
            if (result == 0 && step < push.Count)
            {
                SendFilePacket(push, step + 1);
            }
        }

        /// <summary>
        /// 一个回应: [事件类型, 设备类型, 设备号, 单元号, 结果, owner所在的Msg(0无,1,2), Msg1, Msg2, Msg3]
        /// </summary>
        private void OnEvent(int seq, object[] values)
        {
            // NewEvent builds a subtype for event types that need one. The common fields below are
            // then filled on the returned object for every type.
            NetEvent e = NewEvent((NetEvent.type)values[0], values);
            e.MsgType = (NetEvent.type)values[0];
            e.DevType = (byte)values[1];
            e.DevID = (ushort)values[2];
            e.UnitID = (byte)values[3];
            e.Result = (uint)values[4];
            // Msg1 to Msg3 are first filled as received; afterwards one of them may be replaced by
            // the owner.
            e.Msg1 = values[6];
            e.Msg2 = values[7];
            e.Msg3 = values[8];
            int ownerSlot = (int)values[5];
            object owner = null;
            // The owner is removed whatever ownerSlot says, so each request's owner is handed out
            // only once.
            lock (_dicOwner)
            {
                if (_dicOwner.TryGetValue(seq, out owner))
                {
                    _dicOwner.Remove(seq);
                }
            }
            // ownerSlot 1 or 2 overwrites that Msg with the owner, or with null when none was
            // filed. Any other value leaves all three Msg fields as received.
            if (ownerSlot == 1)
            {
                e.Msg1 = owner;
            }
            else if (ownerSlot == 2)
            {
                e.Msg2 = owner;
            }
            RaiseMsg(e);
        }
        #endregion
    }
}
