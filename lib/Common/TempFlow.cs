using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 温度流量保护: 按温度区间设定水冷流量, 最多三段
    /// </summary>
    public class TempFlow
    {
        public List<TempFlowItem> ListItem = new List<TempFlowItem>();

        public string Text()
        {
            List<string> list = new List<string>();
            foreach (TempFlowItem item in ListItem)
            {
                list.Add(string.Format("{0}-{1}-{2}-{3} [{4},{5}] {6}", item.DevID, item.UnitID, item.ChlID, item.AuxID, item.TempL, item.TempH, item.Value));
            }
            return string.Join("; ", list);
        }

        public override string ToString()
        {
            return Text();
        }
    }
}
