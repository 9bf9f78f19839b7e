/*
 * Holds limits for BMS signals, and ToString lists each one with its low and high bound.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// BMS 保护限界：信号超出上下限时保护
    /// </summary>
    public class BmsLimitParam
    {
        public List<BmsSignalLimit> ListLimit = new List<BmsSignalLimit>();

        public BmsLimitParam Clone()
        {
            return this.DeepCopy();
        }

        public override string ToString()
        {
            List<string> list = new List<string>();
            foreach (BmsSignalLimit item in ListLimit)
            {
                // Signal SOC with Low 10 and High 90 prints "SOC[10,90]"; Value is not printed.
                list.Add(string.Format("{0}[{1},{2}]", item.SignalName, item.Low, item.High));
            }
            return string.Join(",", list);
        }
    }
}
