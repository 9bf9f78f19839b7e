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
        /// 设备树上9系列服务器名称的后缀
        /// </summary>
        public const string EndTag9s = "(9s)";

        public Client9(string svrIP, object owner, string ver, bool bConnect, Language_Tpye lang)
            : base(svrIP, PORT, owner, ver, bConnect, lang)
        {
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
