/*
 * Gets the main control box channel matched to a calibration fixture channel. It sends a tip
 * through logInfo when the client is null or disconnected, or when no channel is matched. In both
 * cases the caller gets null.
 */
using Common.Cail;
using Common.Log;
using Network;

namespace DorveMex.Methods.CaliMethodsEx
{
    /// <summary>
    /// 校准的其他操作
    /// </summary>
    public class Oter
    {
        /// <summary>
        /// 与工装匹配的主控制箱通道, 服务器未连接或未匹配时提示并返回 null
        /// </summary>
        public static CaliChannel GetMainChl(Client client, CaliChannel caliChl, ITipLog logInfo)
        {
            if (client == null || !client.Connected)
            {
                logInfo.SendTip(Leaver.XWJ, string.Format("{0} 未连接服务器", caliChl));
                return null;
            }
            if (caliChl.MainChl == null)
            {
                logInfo.SendTip(Leaver.XWJ, string.Format("{0} 未匹配主控制箱通道", caliChl));
            }
            return caliChl.MainChl;
        }
    }
}
