/*
 * Event data telling whether the interface should be enabled.
 */
using System;

namespace Upgrade
{
    /// <summary>
    /// 界面可用状态变化事件对象
    /// </summary>
    public class EventEnable : EventArgs
    {
        public bool Enable { get; set; }
    }
}
