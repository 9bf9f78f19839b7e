/*
 * Pairs an adapter real-time item's name with its unit; both default to empty.
 */
namespace Common
{
    /// <summary>
    /// 转接器的一个实时数据项: 名称与单位
    /// </summary>
    public class AdapterRtDfItem
    {
        public string Name { get; set; } = "";
        public string Unit { get; set; } = "";
    }
}
