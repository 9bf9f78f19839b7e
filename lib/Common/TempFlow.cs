using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 温度流量保护: 按温度区间设定水冷流量, 最多三段
    /// </summary>
    public class TempFlow
    {
        public List<TempFlowItem> ListItem = new List<TempFlowItem>();
    }
}
