using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 用户操作日志
    /// </summary>
    public class LogAction
    {
        public enum LogType
        {
            LOG,
            upgradeDev,
            LOG_OTHER_BY_IP,
        }

        /// <summary>
        /// 记下谁对哪台设备(及哪些通道)做了什么
        /// </summary>
        public static void WriteLine(LogType type, string user, string dev, List<Channel> listChl, string detail)
        {
            string chls = string.Join(",", listChl.Select(c => string.Format("{0}-{1}-{2}", c.DevID, c.UnitID, c.ChlID)));
            LogFile.LogHit(string.Format("操作:{0} 用户:{1} 设备:{2} 通道:{3} {4}", type, user, dev, chls, detail));
        }
    }
}
