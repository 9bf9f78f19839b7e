/*
 * Holds an adapter board's name with its write and read function tables; the copy constructor
 * duplicates the name and the write table, and HaveValue tells whether any write function is set.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 转接板的配置：名称与可写入的功能
    /// </summary>
    public class AdapterConfigInfo
    {
        public string AdapterName = string.Empty;
        public AdapterWriteFuns WriteFuns = new AdapterWriteFuns();
        public AdapterAllPlc.ReadFunList ReadFuns = new AdapterAllPlc.ReadFunList();

        public AdapterConfigInfo()
        {
        }

        /// <summary>
        /// A null item leaves the defaults: empty name and empty tables.
        /// </summary>
        public AdapterConfigInfo(AdapterConfigInfo item)
        {
            if (item != null)
            {
                AdapterName = item.AdapterName;
                // A null result from DeepCopy is replaced by an empty table, so WriteFuns is never
                // null after this line.
                WriteFuns = item.WriteFuns.DeepCopy() ?? new AdapterWriteFuns();
            }
        }

        /// <summary>
        /// 是否配置了转接板的功能
        /// </summary>
        public bool HaveValue()
        {
            // Only write functions count; a board with read functions alone reports no value.
            return WriteFuns != null && WriteFuns.ListWriteFunItem.Count > 0;
        }
    }
}
