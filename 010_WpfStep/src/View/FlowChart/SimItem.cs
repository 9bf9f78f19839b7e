/*
 * Pairs a running number with one simulation data row for list display.
 */
using Common;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// 模拟数据列表的一行: 序号与文件中读出的时间、值
    /// </summary>
    public class SimItem
    {
        public long Index { get; set; }
        public SimDataItemStr SimDataStr { get; set; }
    }
}
