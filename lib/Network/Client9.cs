/*
 * Talks to the 9-series server. Requests go out as named frames through the inherited SendFrame.
 * Incoming Event9 frames become NetEvent objects, and every other frame falls through to the base
 * handler. Start and stop requests split the given channels by device, so callers may pass
 * channels from several devices in one call.
 */
using System.Collections.Generic;
using System.Linq;
using Common;

namespace Network
{
    /// <summary>
    /// 9系列BTS服务器(8002端口)的客户端
    /// </summary>
    public partial class Client9 : Client
    {
        /// <summary>
        /// Hides the base port constant. The constructor reads SvrPort when it runs, so changing
        /// SvrPort affects only clients created afterwards.
        /// </summary>
        public new const int PORT = 8002;
        /// <summary>
        /// 连接9系列服务器的端口, 默认8002
        /// </summary>
        public static new int SvrPort { get; set; } = PORT;
        /// <summary>
        /// 设备树上9系列服务器名称的后缀
        /// </summary>
        public const string EndTag9s = "(9s)";

        public Client9(string svrIP, object owner, string ver, bool bConnect, SysConfigParam.Language_Tpye lang)
            : base(svrIP, SvrPort, owner, ver, bConnect, lang)
        {
        }

        /// <summary>
        /// 去掉查询结果中服务器IP后附加的标记, 如 "192.168.1.2(9.1)" 得 "192.168.1.2"
        /// </summary>
        public static string Filter9sSvrIP(string svrIP)
        {
            // Cuts at the first opening parenthesis, so "host(9s)" gives "host". A string without
            // a parenthesis comes back unchanged. svrIP must not be null.
            int index = svrIP.IndexOf('(');
            return index < 0 ? svrIP : svrIP.Substring(0, index);
        }

        /// <summary>
        /// 唯一号为nuid的设备上的通道
        /// </summary>
        public Channel LookForChl(uint nuid, int unitID, int chlID)
        {
            // Channels with no Zwj are skipped. Returns null when no channel matches all three
            // keys.
            return LookForAllChls().FirstOrDefault(c => c.Zwj != null && c.Zwj.Nuid == nuid && c.UnitID == unitID && c.ChlID == chlID);
        }

        /// <summary>
        /// 唯一号为nuid的设备上的辅助通道
        /// </summary>
        public List<Channel> LookForAuxChls(uint nuid)
        {
            // Flattens the auxiliary lists of every matching channel into one new list, which is
            // empty when nothing matches.
            return LookForAllChls().Where(c => c.Zwj != null && c.Zwj.Nuid == nuid).SelectMany(c => c.ListAuxChl).ToList();
        }

        /// <summary>
        /// 选中设备树上的设备
        /// </summary>
        public void SendSelectDev(bool bSelect, ushort devID)
        {
            SendFrame("SelectDev", bSelect, devID);
        }

        /// <summary>
        /// 以9系列工步step启动通道, 每台设备一个请求: 回应BTS9_RESP_START(成功时Msg1为各通道的新测试号(List&lt;PackHeadChl&gt;), Msg2为工步),
        /// 有通道正在测试时失败
        /// </summary>
        public void SendStart9(List<Channel> listChl, Step9 step)
        {
            // The step is turned into text once, and the same string goes to every device.
            string strStep = new XmlStep9().GetStepStr(step, string.Empty);
            // Grouping by device type and number sends one frame per device. Both arrays are built
            // from the same group in the same order, so index i of the unit array and index i of
            // the channel array name one channel.
            foreach (var dev in listChl.GroupBy(c => new { c.DevType, c.DevID }))
            {
                SendFrame("Start9", (byte)dev.Key.DevType, dev.Key.DevID, dev.Select(c => c.UnitID).ToArray(), dev.Select(c => c.ChlID).ToArray(), strStep);
            }
        }

        /// <summary>
        /// 停止通道的测试, 每台设备一个请求: 回应BTS9_RESP_STOP(Msg1为停止的通道与测试号), 服务器发回停止后的通道(Chls)
        /// </summary>
        public void SendStop9(List<Channel> listChl)
        {
            foreach (var dev in listChl.GroupBy(c => new { c.DevType, c.DevID }))
            {
                SendFrame("Stop9", (byte)dev.Key.DevType, dev.Key.DevID, dev.Select(c => c.UnitID).ToArray(), dev.Select(c => c.ChlID).ToArray());
            }
        }

        /// <summary>
        /// 9系列的回应 Event9: [事件类型, 设备类型, 设备号, 中位机唯一号, 中位机设备类型, 结果, Msg1, Msg2]; 其余帧同8001
        /// </summary>
        protected override void OnFrame(string name, int seq, object[] values)
        {
            if (name != "Event9")
            {
                base.OnFrame(name, seq, values);
                return;
            }
            // Each cast unboxes, so the sender must use exactly these element types. A type
            // mismatch or fewer than eight values throws, and the connection thread logs the error
            // and keeps reading.
            RaiseMsg(new NetEvent
            {
                MsgType = (NetEvent.type)values[0],
                DevType = (byte)values[1],
                DevID = (ushort)values[2],
                Nuid = (uint)values[3],
                MidType = (byte)values[4],
                Result = (uint)values[5],
                Msg1 = values[6],
                Msg2 = values[7],
            });
        }
    }
}
