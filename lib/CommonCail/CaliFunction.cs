/*
 * Sends calibration commands to boxes and tooling and waits for their replies. Each public method
 * builds a PacketCali and passes it to Send. Send picks the Client whose SvrIP matches the box's
 * Channel, stamps the packet with the device type and ID, and sends it. It then blocks for up to
 * TIME_OUT waiting for a reply with the same command, device and channel. A method returns true
 * only when that reply arrives and reports success. GetChlSample also hands back the reply's
 * value. Sends from one instance run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Network;

namespace Common.Cail
{
    /// <summary>
    /// 校准时对设备和工装的操作: 命令包经箱子所属服务器的 Client 发给设备, 等待回应
    /// </summary>
    public class CaliFunction
    {
        /// <summary>
        /// 等待回应的时间, ms
        /// </summary>
        private const int TIME_OUT = 3000;
        /// <summary>
        /// The caller's list is kept by reference and searched on every send, so later changes to
        /// the list are seen.
        /// </summary>
        private readonly List<Client> _listClient;
        private readonly object _lock = new object();

        public CaliFunction(List<Client> listClient)
        {
            _listClient = listClient;
        }

        public bool SetCCInstruction(CailBox box, int chlID, byte range, uint value)
        {
            // Casting chlID to byte keeps only its low 8 bits, so channel 256 is sent as 0.
            return Send(box, new PacketCali(PacketCali.type.SET_CC) { ChlID = (byte)chlID, Range = range, Value = value }) != null;
        }

        public bool SetDCInstruction(CailBox box, int chlID, byte range, uint value)
        {
            return Send(box, new PacketCali(PacketCali.type.SET_DC) { ChlID = (byte)chlID, Range = range, Value = value }) != null;
        }

        public bool SetCVInstruction(CailBox box, int chlID, byte range, uint value)
        {
            return Send(box, new PacketCali(PacketCali.type.SET_CV) { ChlID = (byte)chlID, Range = range, Value = value }) != null;
        }

        public bool SetDVInstruction(CailBox box, int chlID, byte range, uint value)
        {
            return Send(box, new PacketCali(PacketCali.type.SET_DV) { ChlID = (byte)chlID, Range = range, Value = value }) != null;
        }

        public bool ChlShut(CailBox box, int chlID)
        {
            return Send(box, new PacketCali(PacketCali.type.CHL_SHUT) { ChlID = (byte)chlID }) != null;
        }

        public bool ChlStartCali(CailBox box, int chlID)
        {
            return Send(box, new PacketCali(PacketCali.type.CHL_START_CALI) { ChlID = (byte)chlID }) != null;
        }

        public bool ToolChlEndCali(CailBox toolBox, int chlID)
        {
            return Send(toolBox, new PacketCali(PacketCali.type.TOOL_END_CALI) { ChlID = (byte)chlID }) != null;
        }

        public bool SetToolCaliModelByCaliType(CailBox toolBox, int chlID, byte range, byte byCaliType, double voltage, byte byDvFlag)
        {
            return Send(toolBox, new PacketCali(PacketCali.type.SET_TOOL_CALI_MODEL) { ChlID = (byte)chlID, Range = range, CaliType = byCaliType, Volt = voltage, DvFlag = byDvFlag }) != null;
        }

        public bool SetToolOutputVolt(CailBox toolBox, int chlID, double voltage, byte byDvFlag)
        {
            return Send(toolBox, new PacketCali(PacketCali.type.SET_TOOL_OUTPUT_VOLT) { ChlID = (byte)chlID, Volt = voltage, DvFlag = byDvFlag }) != null;
        }

        public bool GetChlSample(CailBox box, int chlID, out CailMessage mgrInfor)
        {
            PacketCaliResp resp = Send(box, new PacketCali(PacketCali.type.GET_CHL_SAMPLE) { ChlID = (byte)chlID });
            // mgrInfor is null whenever the method returns false.
            mgrInfor = resp == null ? null : new CailMessage { ChlID = chlID, Value = resp.Value };
            return resp != null;
        }

        /// <summary>
        /// 发送命令并等待成功的回应, 未连接、超时或失败时返回 null
        /// </summary>
        private PacketCaliResp Send(CailBox box, PacketCali pkt)
        {
            // If box.dev is not a Channel, it is handled as not connected: the command is logged
            // and not sent.
            Channel dev = box.dev as Channel;
            // If several clients share the IP, the first one in the list is used.
            Client client = dev == null ? null : _listClient.FirstOrDefault(c => c.SvrIP == dev.SvrIP);
            if (client == null || !client.Connected)
            {
                LogNC.LogErr(string.Format("{0} 未连接服务器, 命令{1}未发送", box, (PacketCali.type)pkt.Cmd));
                return null;
            }
            pkt.DevType = (byte)dev.DevType;
            pkt.DevID = dev.DevID;
            PacketCaliResp resp = null;
            // The lock is held during the whole wait, so concurrent callers queue behind each
            // other for up to 3 s each.
            lock (_lock)
            {
                using (ManualResetEvent done = new ManualResetEvent(false))
                {
                    // The handler runs on the client's event thread. Replies with a different
                    // command, DevID or ChlID are ignored, and DevType is not compared.
                    NetMsg handler = e =>
                    {
                        PacketCaliResp r = e.Msg1 as PacketCaliResp;
                        if (e.MsgType == NetEvent.type.OnResponse && r != null && r.Cmd == pkt.Cmd && r.DevID == pkt.DevID && r.ChlID == pkt.ChlID)
                        {
                            resp = r;
                            done.Set();
                        }
                    };
                    // The handler is subscribed before sending so a fast reply cannot arrive
                    // unseen.
                    client.OnLineMsg += handler;
                    try
                    {
                        client.SendCmd(pkt);
                        // The return value of WaitOne is not used; a timeout shows up as resp
                        // still being null.
                        done.WaitOne(TIME_OUT);
                    }
                    finally
                    {
                        // Unsubscribing in finally removes the handler even if SendCmd throws,
                        // before the event object is disposed.
                        client.OnLineMsg -= handler;
                    }
                }
            }
            // A reply that arrives but reports failure is treated the same as a timeout, and the
            // log says which of the two happened.
            if (resp == null || !Client.ResultSuccess(resp.Result))
            {
                LogNC.LogErr(string.Format("{0} 通道{1} 命令{2}{3}", box, pkt.ChlID, (PacketCali.type)pkt.Cmd, resp == null ? "超时" : "失败"));
                return null;
            }
            return resp;
        }
    }
}
