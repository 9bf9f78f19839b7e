/*
 * Plain data for one slope segment, which SlopeDisplay.ToolTip prints as one row.
 */
namespace Steps
{
    /// <summary>
    /// 斜率工步的一段：起始值、结束值与斜率
    /// </summary>
    public class SlopeDisplayItem
    {
        public double _start = 0;
        public double _end = 0;
        public double _slope = 0;
    }
}
