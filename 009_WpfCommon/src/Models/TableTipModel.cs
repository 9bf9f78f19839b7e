using System;

namespace WpfCommon.Models
{
    /// <summary>
    /// One row of a table tooltip with five text cells. Cells never assigned stay null.
    /// </summary>
    [Serializable]
    public class TableTipModel
    {
        /// <summary>
        /// 第1列数据
        /// </summary>
        public string Value1 { get; set; }
        /// <summary>
        /// 第2列数据
        /// </summary>
        public string Value2 { get; set; }
        /// <summary>
        /// 第3列数据
        /// </summary>
        public string Value3 { get; set; }
        /// <summary>
        /// 第4列数据
        /// </summary>
        public string Value4 { get; set; }
        /// <summary>
        /// 第5列数据
        /// </summary>
        public string Value5 { get; set; }
    }
}
