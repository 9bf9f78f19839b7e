// Stands in for the BTS server (port 8001, 8002 for the 9 series): holds the devices and channels
// of a data file, answers each request of Network.Client / Client9 / UpgradeZwjClient with the
// reply the callers expect, and keeps what a request sets (maps, TFTP paths, pushed images and the
// versions they carry, backup files) so that the next read shows it. Framing: Network.NetCodec.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Common;
using Network;
using UPGRADE_ZWJ;

namespace BtsServer
{
    public partial class Server
    {
        /// <summary>
        /// 一次回应的备份文件名个数上限
        /// </summary>
        private const int FILE_NAMES_PER_PAGE = 10;
        private const int FILE_DATA_SIZE = 1000;

        private readonly object _lock = new object();
        private readonly List<Connection> _connections = new List<Connection>();
        private TcpListener _listener;
        private Thread _thread;

        public int Port { get; private set; }
        public uint SvrVersion { get; set; }
        public string SvrVerStr { get; set; }
        public List<string> Allows { get; private set; } = new List<string>();
        /// <summary>
        /// 各通道(设备类型-设备号-单元号-通道号)预约暂停的循环号、工步号
        /// </summary>
        public ConcurrentDictionary<string, uint[]> Reserves { get; private set; } = new ConcurrentDictionary<string, uint[]>();
        /// <summary>
        /// 没有写数据文件的设备与通道(nodf 行), 客户端心跳的回应中列出
        /// </summary>
        public List<CommonProto.TNoDfDev> NoDfDevs { get; private set; } = new List<CommonProto.TNoDfDev>();
        public List<CommonProto.TNoDfChl> NoDfChls { get; private set; } = new List<CommonProto.TNoDfChl>();
        public List<SimDevice> Devices { get; private set; } = new List<SimDevice>();
        public List<Channel> Channels { get; private set; } = new List<Channel>();

        /// <summary>
        /// port为0时由系统分配, Start后Port为实际端口
        /// </summary>
        public Server(int port)
        {
            Port = port;
        }

        /// <summary>
        /// 读数据文件: svr/dev/chl/aux/val/file 行, 格式见随附的devices.txt
        /// </summary>
        public void Load(string dataFile)
        {
            foreach (string line in File.ReadAllLines(dataFile))
            {
                string[] items = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length == 0 || items[0].StartsWith("#"))
                {
                    continue;
                }
                switch (items[0])
                {
                    case "svr":
                        SvrVersion = Convert.ToUInt32(items[1], 16);
                        SvrVerStr = items[2];
                        Allows.AddRange(items.Skip(3));
                        break;
                    case "dev":
                        SimDevice dev = new SimDevice();
                        dev.Dev.DevType = ParseDevType(items[1]);
                        dev.Dev.DevID = ushort.Parse(items[2]);
                        dev.Dev.ZwjVer = items[3];
                        dev.Dev.ZwjGuid = items[4];
                        dev.IP = BitConverter.ToUInt32(IPAddress.Parse(items[5]).GetAddressBytes(), 0);
                        dev.Dev.IP = items[5];
                        dev.XwjVer = items[6];
                        dev.Dev.Nuid = ((uint)dev.Dev.DevType << 16) | dev.Dev.DevID;
                        dev.Dev.IsOnline = true;
                        dev.Dev.EnableAdapterFun = items.Skip(7).Contains(nameof(Device.EnableAdapterFun));
                        // 4X/5X/8X版本的中位机上报设备信息(序列号为其GUID)
                        if (Regex.IsMatch(dev.Dev.ZwjVer, "^4S_[458]", RegexOptions.IgnoreCase))
                        {
                            BTSPLUS.TProtoDeviceInfo.Builder info = BTSPLUS.TProtoDeviceInfo.CreateBuilder();
                            info.SN = Google.ProtocolBuffers.ByteString.CopyFromUtf8(dev.Dev.ZwjGuid);
                            BTSPLUS.TRespGetDeviceInfo.Builder resp = BTSPLUS.TRespGetDeviceInfo.CreateBuilder();
                            resp.DeviceInfo = info.Build();
                            dev.Dev.DevInfoPlus = resp.Build();
                        }
                        Devices.Add(dev);
                        break;
                    case "chl":
                    case "aux":
                        Channel chl = new Channel
                        {
                            DevType = ParseDevType(items[1]),
                            DevID = ushort.Parse(items[2]),
                            UnitID = byte.Parse(items[3]),
                            ChlID = byte.Parse(items[4]),
                            XwjID = int.Parse(items[5]),
                            IsOnline = true,
                            IsXwjOnline = true,
                            IsAuxOnline = true,
                        };
                        // 实际通道号: 行中给出, 否则为板号*8加在该板上的序号(通道视图每板8个)
                        chl.RealChlID = items.Length > 7 ? int.Parse(items[7]) : chl.XwjID * 8 + Channels.Count(c => c.DevType == chl.DevType && c.DevID == chl.DevID && c.XwjID == chl.XwjID);
                        if (items[0] == "aux")
                        {
                            chl.IsAux = true;
                            chl.AuxMapChlID = int.Parse(items[6]);
                            chl.ChlType = items.Length > 8 ? (ChlType.type)Enum.Parse(typeof(ChlType.type), items[8]) : ChlType.type.Photic;
                        }
                        else
                        {
                            chl.ChlType = ChlType.type.Main;
                            chl.TestID = uint.Parse(items[6]);
                            chl.IsRunning = chl.TestID != 0;
                            if (!chl.IsRunning)
                            {
                                chl.WorkTypee = WorkType.type.Online;
                            }
                        }
                        Channels.Add(chl);
                        break;
                    case "val":
                        {
                            Channel valChl = Channels.First(c => !c.IsAux && c.DevType == ParseDevType(items[1]) && c.DevID == ushort.Parse(items[2])
                                && c.UnitID == byte.Parse(items[3]) && c.ChlID == int.Parse(items[4]));
                            foreach (string item in items.Skip(5))
                            {
                                SetChlValue(valChl, item.Substring(0, item.IndexOf('=')), item.Substring(item.IndexOf('=') + 1));
                            }
                        }
                        break;
                    case "bms":
                        FindDev((byte)ParseDevType(items[1]), ushort.Parse(items[2])).BmsIDs.AddRange(items[3].Split(',').Select(s => Convert.ToUInt32(s, 16)));
                        break;
                    case "fan":
                        FindDev((byte)ParseDevType(items[1]), ushort.Parse(items[2])).Dev.PlcWholeStatus.PanStatuss = items[3].Split(',').Select(int.Parse).ToList();
                        break;
                    case "nodf":
                        {
                            CommonProto.TNoDfChl.Builder noDfChl = CommonProto.TNoDfChl.CreateBuilder();
                            noDfChl.DevType = (uint)ParseDevType(items[1]);
                            noDfChl.DevID = uint.Parse(items[2]);
                            noDfChl.LastDfTime = long.Parse(items[items.Length - 1]);
                            if (items.Length > 4)
                            {
                                noDfChl.UnitID = uint.Parse(items[3]);
                                noDfChl.ChlID = int.Parse(items[4]);
                                NoDfChls.Add(noDfChl.Build());
                            }
                            else
                            {
                                CommonProto.TNoDfDev.Builder noDfDev = CommonProto.TNoDfDev.CreateBuilder();
                                noDfDev.DevType = noDfChl.DevType;
                                noDfDev.DevID = noDfChl.DevID;
                                noDfDev.LastDfTime = noDfChl.LastDfTime;
                                NoDfDevs.Add(noDfDev.Build());
                            }
                        }
                        break;
                    case "file":
                        FindDev((byte)ParseDevType(items[1]), ushort.Parse(items[2])).Files.Add(new SimDevice.SimFile
                        {
                            FileType = byte.Parse(items[3]),
                            UnitID = byte.Parse(items[4]),
                            Name = items[5],
                            Data = Encoding.UTF8.GetBytes(string.Join(" ", items.Skip(6))),
                        });
                        break;
                }
            }
            // 每个有通道的下位机一条下位机信息, 键为板号+1
            foreach (Channel chl in Channels)
            {
                SimDevice dev = FindDev((byte)chl.DevType, chl.DevID);
                if (dev != null && !dev.Dev.DicXwjInfo.ContainsKey(chl.XwjID + 1))
                {
                    dev.Dev.DicXwjInfo[chl.XwjID + 1] = new Device.XwjInfo { Guid = dev.Dev.ZwjGuid.Substring(2) + (chl.XwjID + 1).ToString("X2"), Ver = dev.XwjVer };
                }
            }
            // 辅助通道在所映射主通道上的序号(从1起)
            foreach (var group in Channels.Where(c => c.IsAux).GroupBy(c => new { c.DevType, c.DevID, c.AuxMapChlID }))
            {
                uint auxID = 1;
                foreach (Channel aux in group)
                {
                    aux.AuxID = auxID++;
                }
            }
        }

        /// <summary>
        /// 通道的一项状态或实时数据: 名称为 Channel 的属性, 列表的值以逗号分开
        /// </summary>
        private static void SetChlValue(Channel chl, string name, string text)
        {
            System.Reflection.PropertyInfo prop = typeof(Channel).GetProperty(name);
            object value;
            if (prop.PropertyType == typeof(List<double>))
            {
                value = text.Split(',').Select(double.Parse).ToList();
            }
            else if (prop.PropertyType.IsEnum)
            {
                value = Enum.Parse(prop.PropertyType, text);
            }
            else
            {
                value = Convert.ChangeType(text, prop.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
            }
            prop.SetValue(chl, value);
        }

        /// <summary>
        /// 通道的状态或实时数据变了: 发给所有客户端
        /// </summary>
        public void PushChls(List<Channel> listChl)
        {
            Broadcast("Chls", listChl);
        }

        private static DevType.type ParseDevType(string text)
        {
            return (DevType.type)Enum.Parse(typeof(DevType.type), text);
        }

        public SimDevice FindDev(byte devType, ushort devID)
        {
            lock (_lock)
            {
                return Devices.FirstOrDefault(d => (byte)d.Dev.DevType == devType && d.Dev.DevID == devID);
            }
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _thread = new Thread(Accept) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_lock)
            {
                foreach (Connection conn in _connections)
                {
                    conn.Tcp.Close();
                }
                _connections.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient tcp = _listener.AcceptTcpClient();
                    Connection conn = new Connection { Tcp = tcp, Stream = tcp.GetStream() };
                    lock (_lock)
                    {
                        _connections.Add(conn);
                    }
                    new Thread(() => Serve(conn)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // 监听已停止
            }
        }

        private void Serve(Connection conn)
        {
            try
            {
                string name;
                int seq;
                object[] values;
                while (NetCodec.ReadFrame(conn.Stream, out name, out seq, out values))
                {
                    lock (_lock)
                    {
                        Answer(conn, name, seq, values);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            lock (_lock)
            {
                _connections.Remove(conn);
            }
            conn.Tcp.Close();
        }

        private class Connection
        {
            public TcpClient Tcp;
            public NetworkStream Stream;
            public bool Upgrade;

            public void Send(string name, int seq, params object[] values)
            {
                byte[] frame = NetCodec.EncodeFrame(name, seq, values);
                lock (this)
                {
                    try
                    {
                        Stream.Write(frame, 0, frame.Length);
                    }
                    catch (IOException)
                    {
                        Tcp.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 回应一个事件: owner在请求方放入Msg ownerSlot(0无)
        /// </summary>
        private static void SendEvent(Connection conn, int seq, NetEvent.type type, byte devType, ushort devID, uint result, int ownerSlot, object msg1 = null, object msg2 = null, object msg3 = null, byte unitID = 0)
        {
            conn.Send("Event", seq, type, devType, devID, unitID, result, ownerSlot, msg1, msg2, msg3);
        }

        private void Broadcast(string name, params object[] values)
        {
            foreach (Connection conn in _connections.Where(c => !c.Upgrade))
            {
                conn.Send(name, 0, values);
            }
        }

        /// <summary>
        /// 服务器状态: 授权(svr 行列出 UnLicense 时未授权), 告警状态都为0, 数据目录为程序目录, 其磁盘空间(GB)
        /// </summary>
        private void SendSvrStatus(Connection conn)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(root));
            conn.Send("SvrStatus", 0, !Allows.Contains("UnLicense"), 0, 0, 0, 0, root,
                (int)(drive.TotalSize >> 30), (int)(drive.AvailableFreeSpace >> 30));
        }

        private void Answer(Connection conn, string name, int seq, object[] v)
        {
            if (name == "Hello")
            {
                SendSvrStatus(conn);
                conn.Send("ServerInfo", 0, SvrVersion, SvrVerStr, Allows.ToArray());
                conn.Send("DevList", 0, Devices.Select(d => d.Dev).ToList(), Channels);
                return;
            }
            if (name == "UpgradeHello")
            {
                conn.Upgrade = true;
                return;
            }
            if (name == "GetLastRecDfTime")
            {
                BTSCS.ProtocLastRecDfResp.Builder resp = BTSCS.ProtocLastRecDfResp.CreateBuilder();
                foreach (SimDevice d in Devices)
                {
                    BTSCS.TZwjLastDfTime.Builder row = BTSCS.TZwjLastDfTime.CreateBuilder();
                    row.DevType = (uint)d.Dev.DevType;
                    row.DevID = d.Dev.DevID;
                    // 有测试在跑的设备刚上传过数据, 空闲设备没有数据(0)
                    bool running = Channels.Any(c => c.DevType == d.Dev.DevType && c.DevID == d.Dev.DevID && c.IsRunning);
                    row.Time = running ? (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds : 0;
                    resp.DevsList.Add(row.Build());
                }
                SendEvent(conn, seq, NetEvent.type.RespGetLastRecDfTime, 0, 0, 0, 0, resp.Build());
                return;
            }
            if (name == "ClientHeart")
            {
                CommonProto.TRespClientHeart.Builder resp = CommonProto.TRespClientHeart.CreateBuilder();
                foreach (CommonProto.TNoDfDev noDfDev in NoDfDevs)
                {
                    resp.NoDfDevsList.Add(noDfDev);
                }
                foreach (CommonProto.TNoDfChl noDfChl in NoDfChls)
                {
                    resp.NoDfChlsList.Add(noDfChl);
                }
                SendEvent(conn, seq, NetEvent.type.COM_CLIENT_HEART_BEAT_RESP, 0, 0, 0, 0, resp.Build());
                return;
            }
            if (name == "Cmd")
            {
                Packet pkt = (Packet)v[0];
                SimDevice target = FindDev(pkt.DevType, pkt.DevID);
                if (conn.Upgrade)
                {
                    conn.Send("Resp", seq, AnswerUpgrade(pkt, target));
                }
                else if (pkt is PacketSendChlMap70)
                {
                    bool ok = target != null;
                    if (ok)
                    {
                        target.ChlMap = ((PacketSendChlMap70)pkt).ListMap.Select(m => new PacketSetChlMapDb.ChlMap { UnitIDMap = m.UnitIDMap, ChlIDMap = m.ChlIDMap, AuxChlIDMap = m.AuxChlIDMap, RealChlID = m.RealChlID }).ToList();
                    }
                    SendEvent(conn, seq, ok ? NetEvent.type.RespChgZlkPlus : NetEvent.type.RespChgZlk, pkt.DevType, pkt.DevID, ok ? 0u : 1u, 0);
                }
                else if (pkt is PacketCali)
                {
                    PacketCaliResp resp = target == null ? new PacketCaliResp { Result = 1 } : target.Cali((PacketCali)pkt);
                    resp.Cmd = pkt.Cmd;
                    resp.DevType = pkt.DevType;
                    resp.DevID = pkt.DevID;
                    resp.ChlID = ((PacketCali)pkt).ChlID;
                    SendEvent(conn, seq, NetEvent.type.OnResponse, pkt.DevType, pkt.DevID, resp.Result, 0, resp);
                }
                return;
            }
            if (name == "SelectDev")
            {
                return;
            }

            byte devType = (byte)v[0];
            ushort devID = (ushort)v[1];
            SimDevice dev = FindDev(devType, devID);
            uint result = dev == null ? 1u : 0u;
            switch (name)
            {
                case "GetZwjIP":
                    SendEvent(conn, seq, NetEvent.type.RespGetZwjIP, devType, devID, result, 2, dev == null ? 0u : dev.IP);
                    break;
                case "GetZwjVer":
                    SendEvent(conn, seq, NetEvent.type.RespGetZwjVer, devType, devID, result, 2, dev == null ? new byte[0] : Encoding.ASCII.GetBytes(dev.Dev.ZwjVer));
                    break;
                case "GetXwjVer":
                    {
                        Device.XwjInfo xwj = null;
                        if (dev != null)
                        {
                            dev.Dev.DicXwjInfo.TryGetValue((byte)v[2], out xwj);
                        }
                        SendEvent(conn, seq, NetEvent.type.GetXwjVer, devType, devID, xwj == null ? 1u : 0u, 2, xwj == null ? new byte[0] : Encoding.ASCII.GetBytes(xwj.Ver), null, (byte)v[2]);
                    }
                    break;
                case "GetXwjVerEx":
                    SendEvent(conn, seq, NetEvent.type.GetXwjVerEx, devType, devID, result, 0, dev == null ? new List<BTSCS.ProXwjInfo>()
                        : dev.Dev.DicXwjInfo.Select(x => new BTSCS.ProXwjInfo.Builder { XwjID = x.Key, Ver = x.Value.Ver }.Build()).ToList());
                    break;
                case "GetZwjSnEx":
                case "GetXwjSn":
                case "GetVersionInfo":
                    AnswerChlInfo(conn, name, seq, v, devType, devID, dev);
                    break;
                case "GetChlView":
                    SendEvent(conn, seq, NetEvent.type.GetChlView, devType, devID, result, 1, null, ChlView(devType, devID));
                    break;
                case "SetTftp":
                    if (dev != null)
                    {
                        dev.TftpType = (FtpUpgradeType.UpgradeType)v[2];
                        dev.TftpPath = (string)v[3];
                    }
                    SendEvent(conn, seq, NetEvent.type.RespSetTftp, devType, devID, result, 0, result);
                    break;
                case "RestartZwj":
                    if (dev != null)
                    {
                        Restart(dev);
                    }
                    break;
                case "ResetChlStatus":
                    {
                        byte[] units = (byte[])v[2];
                        int[] chls = (int[])v[3];
                        bool bLock = (bool)v[4];
                        List<Channel> changed = new List<Channel>();
                        for (int i = 0; i < units.Length; i++)
                        {
                            Channel chl = Channels.FirstOrDefault(c => (byte)c.DevType == devType && c.DevID == devID && c.UnitID == units[i] && c.ChlID == chls[i]);
                            if (chl != null)
                            {
                                chl.IsOnline = !bLock;
                                changed.Add(chl);
                            }
                        }
                        Broadcast("Chls", changed);
                    }
                    break;
                case "ReservePause":
                    {
                        // 没有测试在跑的通道不能预约暂停, 有这样的通道或没有该设备时回应失败
                        byte[] units = (byte[])v[2];
                        int[] chls = (int[])v[3];
                        bool ok = dev != null;
                        for (int i = 0; i < units.Length; i++)
                        {
                            string key = string.Format("{0}-{1}-{2}-{3}", devType, devID, units[i], chls[i]);
                            if ((int)v[6] == (int)ReservePause.Action.Cancel)
                            {
                                uint[] removed;
                                Reserves.TryRemove(key, out removed);
                            }
                            else if (Channels.Any(c => !c.IsAux && (byte)c.DevType == devType && c.DevID == devID && c.UnitID == units[i] && c.ChlID == chls[i] && c.IsRunning))
                            {
                                Reserves[key] = new uint[] { (uint)v[4], (uint)v[5] };
                            }
                            else
                            {
                                ok = false;
                            }
                        }
                        if (!ok)
                        {
                            SendEvent(conn, seq, NetEvent.type.DEV_RESERVE_STOP_FAILED, devType, devID, 1u, 0);
                        }
                    }
                    break;
                case "GetReservePause":
                    {
                        // 通道的预约(没有时为空): Plus设备为 TRespReserveGet, 其他为 ReservePause 编码(条数ushort, 循环号、工步号uint)
                        uint[] reserve;
                        Reserves.TryGetValue(string.Format("{0}-{1}-{2}-{3}", devType, devID, v[2], v[3]), out reserve);
                        if (DevType.IsPlus(devType))
                        {
                            BTSPLUS.TRespReserveGet.Builder resp = BTSPLUS.TRespReserveGet.CreateBuilder();
                            resp.ChNo = (uint)(int)v[3];
                            if (reserve != null)
                            {
                                BTSPLUS.TOneReserve.Builder one = BTSPLUS.TOneReserve.CreateBuilder();
                                one.StepReserve = new BTSPLUS.TStepReserve.Builder { CycleNo = reserve[0], StepNo = reserve[1] }.Build();
                                resp.OneReserveList.Add(one.Build());
                            }
                            SendEvent(conn, seq, NetEvent.type.DEV_QURE_RESERVE_STOP_PLUS, devType, devID, result, 0, null, null, resp.Build(), (byte)v[2]);
                        }
                        else
                        {
                            List<byte> buf = new List<byte>(BitConverter.GetBytes((ushort)(reserve == null ? 0 : 1)));
                            if (reserve != null)
                            {
                                buf.AddRange(BitConverter.GetBytes(reserve[0]));
                                buf.AddRange(BitConverter.GetBytes(reserve[1]));
                            }
                            BTSCS.ProtocGetReserveStop82Resp.Builder resp = BTSCS.ProtocGetReserveStop82Resp.CreateBuilder();
                            resp.ChannelID = (uint)(int)v[3];
                            resp.ReserveStopBuf = Google.ProtocolBuffers.ByteString.CopyFrom(buf.ToArray());
                            SendEvent(conn, seq, NetEvent.type.DEV_QURE_RESERVE_STOP, devType, devID, result, 0, null, null, resp.Build(), (byte)v[2]);
                        }
                    }
                    break;
                case "SetParalDB":
                case "DelParalDB":
                    {
                        byte[] units = (byte[])v[2];
                        int[] chls = (int[])v[3];
                        List<Channel> group = new List<Channel>();
                        for (int i = 0; i < units.Length; i++)
                        {
                            Channel chl = Channels.FirstOrDefault(c => (byte)c.DevType == devType && c.DevID == devID && c.UnitID == units[i] && c.ChlID == chls[i]);
                            if (chl != null)
                            {
                                group.Add(chl);
                            }
                        }
                        bool ok = group.Count == units.Length && group.Count > 0;
                        if (ok)
                        {
                            foreach (Channel chl in group)
                            {
                                chl.ParallChls.Clear();
                            }
                            if (name == "SetParalDB")
                            {
                                group[0].ParallChls.AddRange(group.Skip(1));
                            }
                            Broadcast("Chls", group);
                        }
                        SendEvent(conn, seq, name == "SetParalDB" ? NetEvent.type.SetChlParal : NetEvent.type.SetChlOrigin, devType, devID, ok ? 0u : 1u, 0,
                            ok ? 0u : 1u, units.Length > 0 ? (int)units[0] : 0, chls.Length > 0 ? chls[0] : 0);
                    }
                    break;
                case "AllPlcConfigJson":
                    if (dev != null)
                    {
                        dev.PlcConfigJson = (string)v[2];
                        dev.PlcConfigGuid = (string)v[3];
                    }
                    break;
                case "SetChlMapDb":
                    if (dev != null)
                    {
                        List<PacketDelChlMap.ChlMap> del = (List<PacketDelChlMap.ChlMap>)v[2];
                        dev.ChlMap.RemoveAll(m => del.Any(d => d.UnitIDMap == m.UnitIDMap && d.ChlIDMap == m.ChlIDMap && d.AuxChlIDMap == m.AuxChlIDMap));
                        dev.ChlMap.AddRange((List<PacketSetChlMapDb.ChlMap>)v[3]);
                        SendEvent(conn, seq, NetEvent.type.RespSendZlkPlus, devType, devID, 0, 0);
                        Broadcast("Event", NetEvent.type.DEV_CHLMAP, devType, devID, (byte)0, 0u, 0, dev.ChlMap, null, null);
                    }
                    else
                    {
                        SendEvent(conn, seq, NetEvent.type.RespSendZlk, devType, devID, 1, 0);
                        SendEvent(conn, seq, NetEvent.type.SET_CHL_MAP_IN_DB, devType, devID, 1, 0, 1u);
                    }
                    break;
                case "SetMapPlus":
                    if (dev != null)
                    {
                        dev.AuxMap = (BTSPLUS.TPacketSetAuxMap)v[2];
                    }
                    SendEvent(conn, seq, dev != null ? NetEvent.type.RespChgZlkPlus : NetEvent.type.RespChgZlk, devType, devID, result, 0);
                    break;
                case "UpdateZwj":
                case "UpdateXwj":
                    if (dev != null)
                    {
                        dev.Receiving = new List<byte>();
                        dev.XwjImageTargets = (byte[])v[4];
                    }
                    conn.Send("FileAck", seq, result);
                    break;
                case "UpdateZwjData":
                case "UpdateXwjData":
                    if (dev != null && dev.Receiving != null)
                    {
                        dev.Receiving.AddRange((byte[])v[3]);
                    }
                    conn.Send("FileAck", seq, dev != null && dev.Receiving != null ? 0u : 1u);
                    break;
                case "UpdateZwjEnd":
                case "UpdateXwjEnd":
                    if (dev == null || dev.Receiving == null)
                    {
                        conn.Send("FileAck", seq, 1u);
                        break;
                    }
                    conn.Send("FileAck", seq, 0u);
                    if (name == "UpdateZwjEnd")
                    {
                        dev.ZwjImage = dev.Receiving.ToArray();
                        string ver = ImageVersion(dev.ZwjImage);
                        if (ver != null)
                        {
                            dev.Dev.ZwjVer = ver;
                        }
                        Restart(dev);
                    }
                    else
                    {
                        dev.XwjImage = dev.Receiving.ToArray();
                        string ver = ImageVersion(dev.XwjImage);
                        // 下位机号为位掩码: 下位机n为第(n-1)/8字节的第(n-1)%8位
                        List<byte> targets = new List<byte>();
                        for (int n = 1; n <= dev.XwjImageTargets.Length * 8; n++)
                        {
                            if ((dev.XwjImageTargets[(n - 1) / 8] & (1 << ((n - 1) % 8))) != 0)
                            {
                                targets.Add((byte)n);
                            }
                        }
                        for (int i = 0; i < targets.Count; i++)
                        {
                            byte xwjID = targets[i];
                            Broadcast("Event", NetEvent.type.UpdateXwjProgress, devType, devID, (byte)0, 0u, 0, (uint)targets.Count, (uint)i, 100u);
                            Device.XwjInfo xwj;
                            if (ver != null && dev.Dev.DicXwjInfo.TryGetValue(xwjID, out xwj))
                            {
                                xwj.Ver = ver;
                            }
                        }
                    }
                    // 下位机升级后中位机不自己重启, 客户端在最后一个下位机后发RestartZwj
                    dev.Receiving = null;
                    break;
                default:
                    if (!AnswerUpgradeRequest(conn, name, seq, v, devType, devID, dev) && !AnswerHisContinue(conn, name, seq, v, devType, devID)
                        && !AnswerSearchBmsID(conn, name, seq, v, devType, devID, dev) && !AnswerStartStop(conn, name, seq, v, devType, devID)
                        && !AnswerStart9(conn, name, seq, v, devType, devID, dev))
                    {
                        Console.WriteLine("unknown request " + name);
                    }
                    break;
            }
        }

        /// <summary>
        /// 升级包里的版本串, 如 4S_8.1.0.6 或 X_1.0.4
        /// </summary>
        public static string ImageVersion(byte[] image)
        {
            Match m = Regex.Match(Encoding.ASCII.GetString(image), @"(4S_[0-9A-Za-z]+(\.[0-9]+)+|X_[0-9]+(\.[0-9]+)+)");
            return m.Success ? m.Value : null;
        }

        /// <summary>
        /// 设备重启: 先下线再上线, 通知所有客户端
        /// </summary>
        private void Restart(SimDevice dev)
        {
            dev.Dev.IsOnline = false;
            Broadcast("Dev", dev.Dev);
            dev.Dev.IsOnline = true;
            Broadcast("Dev", dev.Dev);
        }

        /// <summary>
        /// 设备过一会儿才重启: 客户端先收到它最后一个请求的回应
        /// </summary>
        private void RestartLater(SimDevice dev)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(200);
                Restart(dev);
            });
        }

        /// <summary>
        /// 通道视图: 按实际通道号每字节一个通道的类型(0为无), 32个下位机(板号0..31)各8字节, 第256字节为0表示小网络模块
        /// </summary>
        private byte[] ChlView(byte devType, ushort devID)
        {
            byte[] view = new byte[264];
            foreach (Channel chl in Channels.Where(c => (byte)c.DevType == devType && c.DevID == devID))
            {
                if (chl.RealChlID >= 0 && chl.RealChlID < 256)
                {
                    view[chl.RealChlID] = (byte)chl.ChlType;
                }
            }
            return view;
        }

        private PacketResp AnswerUpgrade(Packet pkt, SimDevice dev)
        {
            switch (pkt.Cmd)
            {
                case CmdDefine.SET_DEV_INFO:
                    {
                        PacketSetDevInfoResp resp = new PacketSetDevInfoResp(pkt.DevType);
                        resp.MaxTestID = Channels.Where(c => (byte)c.DevType == pkt.DevType && c.DevID == pkt.DevID).Select(c => c.TestID).DefaultIfEmpty(0u).Max();
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.GET_ZWJ_SN:
                    {
                        PacketGetZwjSnResp resp = new PacketGetZwjSnResp(pkt.DevType);
                        resp.SN = dev == null ? new byte[0] : Encoding.ASCII.GetBytes(dev.Dev.ZwjGuid);
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.GET_ZWJ_FILE_INFO:
                    {
                        PacketGetBackupFileName req = (PacketGetBackupFileName)pkt;
                        PacketGetBackupFileNameResp resp = new PacketGetBackupFileNameResp(pkt.DevType);
                        if (dev != null)
                        {
                            List<KeyValuePair<string, byte[]>> files = dev.Files.Where(f => f.FileType == req.FileType && f.UnitID == req.UnitID)
                                .Select(f => new KeyValuePair<string, byte[]>(f.Name, f.Data)).ToList();
                            resp.TotalFileInfoNum = (uint)files.Count;
                            resp.ListFileInfo = FileInfos(files, req.GottonFileInfoNum);
                        }
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.GET_ZWJ_FILE:
                    {
                        PacketGetZwjBackupFile req = (PacketGetZwjBackupFile)pkt;
                        PacketGetZwjBackupFileResp resp = new PacketGetZwjBackupFileResp(pkt.DevType);
                        string fileName = Encoding.UTF8.GetString(req.FileName);
                        SimDevice.SimFile file = dev == null ? null : dev.Files.FirstOrDefault(f => f.Name == fileName);
                        if (file == null)
                        {
                            resp.Result = 1;
                            return resp;
                        }
                        // 从中位机取到的文件同时按中位机版本留在服务器上
                        if (!dev.SvrVersions.ContainsKey(dev.Dev.ZwjVer))
                        {
                            dev.SvrVersions[dev.Dev.ZwjVer] = new SortedDictionary<string, byte[]>();
                        }
                        dev.SvrVersions[dev.Dev.ZwjVer][file.Name] = file.Data;
                        CmdDefine.DATA_TYPE dataType;
                        byte[] data = Segment(file.Data, req.DataType, req.Offset, out dataType);
                        resp.DataType = dataType;
                        resp.Offset = req.Offset;
                        resp.FileData = data;
                        resp.FileDataLen = (uint)data.Length;
                        return Result(resp, pkt, dev);
                    }
                default:
                    return AnswerSvrFile(pkt, dev);
            }
        }

        private PacketResp AnswerSvrFile(Packet pkt, SimDevice dev)
        {
            string version = dev == null ? string.Empty : (string.IsNullOrEmpty(dev.CurSvrVersion) ? dev.Dev.ZwjVer : dev.CurSvrVersion);
            SortedDictionary<string, byte[]> svrFiles;
            if (dev == null || !dev.SvrVersions.TryGetValue(version, out svrFiles))
            {
                svrFiles = new SortedDictionary<string, byte[]>();
            }
            switch (pkt.Cmd)
            {
                case CmdDefine.GET_SVR_FILE:
                    {
                        PacketGetSvrBackupFile req = (PacketGetSvrBackupFile)pkt;
                        PacketGetSvrBackupFileResp resp = new PacketGetSvrBackupFileResp(pkt.DevType);
                        byte[] file;
                        if (!svrFiles.TryGetValue(Encoding.UTF8.GetString(req.FileName), out file))
                        {
                            resp.Result = 1;
                            return resp;
                        }
                        CmdDefine.DATA_TYPE dataType;
                        resp.FileData = Segment(file, req.DataType, req.Offset, out dataType);
                        resp.DataType = dataType;
                        resp.Offset = req.Offset;
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.GET_SVR_FILE_INFO:
                    {
                        PacketGetSvrBackupFileName req = (PacketGetSvrBackupFileName)pkt;
                        PacketGetSvrBackupFileNameResp resp = new PacketGetSvrBackupFileNameResp(pkt.DevType);
                        resp.TotalFileInfoNum = (uint)svrFiles.Count;
                        resp.ListFileInfo = FileInfos(svrFiles, req.GottonFileNameNum);
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.SET_ZWJ_FILE:
                    {
                        PacketSetZwjBackupFile req = (PacketSetZwjBackupFile)pkt;
                        PacketSetZwjBackupFileResp resp = new PacketSetZwjBackupFileResp(pkt.DevType);
                        resp.FileEndFlag = req.FileEndFlag;
                        resp.Offset = req.Offset;
                        resp.FileDataLen = req.FileData == null ? 0 : (uint)req.FileData.Length;
                        if (dev != null && req.FileEndFlag == CmdDefine.END_FLAG.NOT_END)
                        {
                            string fileName = Encoding.UTF8.GetString(req.FileName);
                            SimDevice.SimFile file = dev.Files.FirstOrDefault(f => f.Name == fileName);
                            if (file == null)
                            {
                                file = new SimDevice.SimFile { Name = fileName, Data = new byte[0] };
                                dev.Files.Add(file);
                            }
                            byte[] data = new byte[Math.Max(file.Data.Length, (int)req.Offset + req.FileData.Length)];
                            Array.Copy(file.Data, data, file.Data.Length);
                            Array.Copy(req.FileData, 0, data, (int)req.Offset, req.FileData.Length);
                            file.Data = data;
                        }
                        else if (dev != null && req.FileEndFlag == CmdDefine.END_FLAG.END)
                        {
                            string fileName = Encoding.UTF8.GetString(req.FileName);
                            SimDevice.SimFile file = dev.Files.FirstOrDefault(f => f.Name == fileName);
                            if (file == null || BitConverter.ToUInt32(req.FileData, 0) != Crc32(file.Data))
                            {
                                resp.Result = 1;
                                return resp;
                            }
                        }
                        else if (dev != null && req.FileEndFlag == CmdDefine.END_FLAG.ALL_END)
                        {
                            // 中位机收完全部文件后自己重启
                            RestartLater(dev);
                        }
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.GET_SVR_FILE_VERSION:
                    {
                        PacketGetSvrFileVersion req = (PacketGetSvrFileVersion)pkt;
                        PacketGetSvrFileVersionResp resp = new PacketGetSvrFileVersionResp(pkt.DevType);
                        if (dev != null)
                        {
                            resp.ListVersion = dev.SvrVersions.Keys.Skip((int)req.GottonVersionNum).Select(k => Encoding.UTF8.GetBytes(k)).ToList();
                        }
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.SET_CUR_SVR_FILE_VERSION:
                    {
                        PacketSetCurSvrFileVersion req = (PacketSetCurSvrFileVersion)pkt;
                        PacketSetCurSvrFileVersionResp resp = new PacketSetCurSvrFileVersionResp(pkt.DevType);
                        string ver = Encoding.UTF8.GetString(req.FileVersion).TrimEnd('\0');
                        if (dev == null || !dev.SvrVersions.ContainsKey(ver))
                        {
                            resp.Result = 1;
                            return resp;
                        }
                        dev.CurSvrVersion = ver;
                        return Result(resp, pkt, dev);
                    }
                case CmdDefine.SET_RMK_INFO:
                    {
                        PacketSetRemarkInfo req = (PacketSetRemarkInfo)pkt;
                        if (dev != null)
                        {
                            dev.Remark = Encoding.UTF8.GetString(req.Remark).TrimEnd('\0');
                        }
                        return Result(new PacketSetRemarkInfoResp(pkt.DevType), pkt, dev);
                    }
                case CmdDefine.SET_CHL_MOVE:
                    {
                        PacketSetChlMove req = (PacketSetChlMove)pkt;
                        if (dev != null)
                        {
                            if (req.Index == 0)
                            {
                                dev.MovedChls.Clear();
                            }
                            dev.MovedChls.AddRange(req.ListMoveChlInfo);
                        }
                        return Result(new PacketSetChlMoveResp(pkt.DevType), pkt, dev);
                    }
            }
            PacketResp unknown = new PacketResp(pkt.Cmd, pkt.DevType);
            unknown.Result = 1;
            return Result(unknown, pkt, null);
        }

        /// <summary>
        /// 一页文件名: 跳过已取得的gotton个
        /// </summary>
        private static List<PacketGetBackupFileNameResp.FileInfo> FileInfos(IEnumerable<KeyValuePair<string, byte[]>> files, uint gotton)
        {
            return files.Skip((int)gotton).Take(FILE_NAMES_PER_PAGE)
                .Select(f => new PacketGetBackupFileNameResp.FileInfo { FileName = Encoding.UTF8.GetBytes(f.Key), FileLen = (uint)f.Value.Length }).ToList();
        }

        private static PacketResp Result(PacketResp resp, Packet req, SimDevice dev)
        {
            resp.DevID = req.DevID;
            if (dev == null)
            {
                resp.Result = 1;
            }
            return resp;
        }

        /// <summary>
        /// 文件的一段; 请求DATA_TYPE_FINISH时回应整个文件的CRC32
        /// </summary>
        private static byte[] Segment(byte[] file, CmdDefine.DATA_TYPE reqType, uint offset, out CmdDefine.DATA_TYPE respType)
        {
            if (reqType == CmdDefine.DATA_TYPE.DATA_TYPE_FINISH)
            {
                respType = CmdDefine.DATA_TYPE.DATA_TYPE_FINISH;
                return BitConverter.GetBytes(Crc32(file));
            }
            respType = CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT;
            int len = Math.Max(0, Math.Min(FILE_DATA_SIZE, file.Length - (int)offset));
            byte[] data = new byte[len];
            Array.Copy(file, (int)offset, data, 0, len);
            return data;
        }

        /// <summary>
        /// CRC-32 (IEEE 802.3)
        /// </summary>
        public static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
