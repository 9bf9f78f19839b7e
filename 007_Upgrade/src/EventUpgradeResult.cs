/*
 * Event data reporting one upgrade's outcome: the fixture number, success, and an error code.
 */
using System;

namespace Upgrade
{
    /// <summary>
    /// 升级结果事件对象
    /// </summary>
    public class EventUpgradeResult : EventArgs
    {
        /// <summary>
        /// 调用方给的工装号
        /// </summary>
        public int FixID { get; set; }
        public bool Success { get; set; }
        public string ErrCode { get; set; }
    }
}
