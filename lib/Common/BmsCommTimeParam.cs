/*
 * Keeps one timeout per bus and prints them as one list.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// BMS 通讯超时：每条总线的超时时间(ms)
    /// </summary>
    public class BmsCommTimeParam
    {
        public List<BusCommTime> ListBusCommTime = new List<BusCommTime>();

        public BmsCommTimeParam Clone()
        {
            return this.DeepCopy();
        }

        public override string ToString()
        {
            List<string> list = new List<string>();
            foreach (BusCommTime item in ListBusCommTime)
            {
                // A CAN bus 0 with a timeout of 100 prints "CAN0:100ms"; entries are joined with
                // commas, and an empty list prints "".
                list.Add(string.Format("{0}{1}:{2}ms", item.BusType, item.BusIndex, item.TimeOut));
            }
            return string.Join(",", list);
        }
    }
}
