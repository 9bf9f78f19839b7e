/*
 * Describes one write function of an adapter board: its name, its unit text and the names of the
 * data it writes. The count of those names is the number of values written.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 转接板的一个写功能：名称、单位与要写入的各数据名
    /// </summary>
    public class WriteFunItems
    {
        public string FunName = string.Empty;
        public string Unit = string.Empty;
        public List<string> ListDataName = new List<string>();

        /// <summary>
        /// 写入的数据个数
        /// </summary>
        public int GetWriteDataCount()
        {
            return ListDataName.Count;
        }
    }
}
