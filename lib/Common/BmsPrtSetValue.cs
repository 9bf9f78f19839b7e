/*
 * Holds BMS signal values to set, and ToString lists each one as name=value.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// BMS 保护值设定：发给 BMS 的信号与值
    /// </summary>
    public class BmsPrtSetValue
    {
        public List<BmsSignalLimit> ListValue = new List<BmsSignalLimit>();

        public BmsPrtSetValue Clone()
        {
            return this.DeepCopy();
        }

        public override string ToString()
        {
            List<string> list = new List<string>();
            foreach (BmsSignalLimit item in ListValue)
            {
                // Only SignalName and Value are printed, e.g. "SOC=50"; Low and High are ignored.
                list.Add(string.Format("{0}={1}", item.SignalName, item.Value));
            }
            return string.Join(",", list);
        }
    }
}
