/*
 * Plain row model for a channel information table that shows three name/value pairs side by side.
 */
namespace WpfBTSDALib.Models
{
    /// <summary>
    /// 通道信息表的一行: 三组 名称/值
    /// </summary>
    public class ChlInfoListModel
    {
        public string Name1 { get; set; }
        public string Value1 { get; set; }
        public string Name2 { get; set; }
        public string Value2 { get; set; }
        public string Name3 { get; set; }
        public string Value3 { get; set; }
    }
}
