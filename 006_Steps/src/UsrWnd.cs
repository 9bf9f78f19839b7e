/*
 * Checks two things before starting: the step must have an RS485 DBC with a baud rate, and every
 * given channel must have a communication box address. On failure strFail names what is missing.
 */
using System.Collections.Generic;
using Common;

namespace Steps
{
    /// <summary>
    /// 启动前的通讯盒设置
    /// </summary>
    public class UsrWnd
    {
        /// <summary>
        /// 用工步中 RS485 DBC 的波特率设置各通道接的通讯盒并重启; 通道没接通讯盒或没有波特率时失败, strFail 为原因
        /// </summary>
        public static bool SetBaudReboot(List<Channel> listChl, Step step, Network.Client client, ref string strFail)
        {
            // Takes the first C485 DBC whose CommBaud is not blank; any others are ignored.
            DBC dbc = step.ListDbc.Find(p => p.sendType == DBC.Type.C485 && !string.IsNullOrWhiteSpace(p.CommBaud));
            if (dbc == null)
            {
                strFail = "RS485";
                return false;
            }
            // Stops at the first channel without a CommBoxIP; an empty listChl passes this check.
            foreach (Channel chl in listChl)
            {
                if (string.IsNullOrWhiteSpace(chl.CommBoxIP))
                {
                    strFail = chl.ToString(false);
                    return false;
                }
            }
            return true;
        }
    }
}
