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
            int index = svrIP.IndexOf('(');
            return index < 0 ? svrIP : svrIP.Substring(0, index);
        }

        /// <summary>
        /// 唯一号为nuid的设备上的通道
        /// </summary>
        public Channel LookForChl(uint nuid, int unitID, int chlID)
        {
            return LookForAllChls().FirstOrDefault(c => c.Zwj != null && c.Zwj.Nuid == nuid && c.UnitID == unitID && c.ChlID == chlID);
        }

        /// <summary>
        /// 唯一号为nuid的设备上的辅助通道
        /// </summary>
        public List<Channel> LookForAuxChls(uint nuid)
        {
            return LookForAllChls().Where(c => c.Zwj != null && c.Zwj.Nuid == nuid).SelectMany(c => c.ListAuxChl).ToList();
        }

        /// <summary>
        /// 选中设备树上的设备
        /// </summary>
        public void SendSelectDev(bool bSelect, ushort devID)
        {
            SendFrame("SelectDev", bSelect, devID);
        }
    }
}
