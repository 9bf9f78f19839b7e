/*
 * Keeps the flow segments in ListItem and prints them one per line for display.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 温度流量保护: 按温度区间设定水冷流量, 最多三段
    /// </summary>
    public class TempFlow
    {
        public List<TempFlowItem> ListItem = new List<TempFlowItem>();

        /// <summary>
        /// 每段一行: 辅助通道 [下限,上限] 方式 流量
        /// </summary>
        public override string ToString()
        {
            // Lines are joined with "\n" and no trailing newline, so an empty list gives ""; a
            // line reads like "1-2-3-4 [20,30] <type text> 5".
            List<string> list = new List<string>();
            foreach (TempFlowItem item in ListItem)
            {
                list.Add(string.Format("{0}-{1}-{2}-{3} [{4},{5}] {6} {7}", item.DevID, item.UnitID, item.ChlID, item.AuxID,
                    item.TempL, item.TempH, TempFlowItem.Text(item.T), item.Value));
            }
            return string.Join("\n", list);
        }
    }
}
