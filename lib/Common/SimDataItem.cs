/*
 * A time and value pair of a simulation step; EqualsValue compares both values exactly and returns
 * false for null.
 */
namespace Common
{
    /// <summary>
    /// 模拟工步的一行数据: 时间与值
    /// </summary>
    public class SimDataItem
    {
        public double TimeData { get; set; }
        public double ValueData { get; set; }

        public bool EqualsValue(SimDataItem other)
        {
            return other != null && TimeData == other.TimeData && ValueData == other.ValueData;
        }
    }
}
