/*
 * Stores a rate of change: an amount in ValueUnit over Time seconds. The unit defaults to volts
 * when no unit is given.
 */
namespace Common
{
    /// <summary>
    /// 变化率参数: 物理量在一段时间内的变化
    /// </summary>
    public class RateParam
    {
        public RateParam()
        {
        }

        public RateParam(Unit.type valueUnit)
        {
            ValueUnit = valueUnit;
        }

        public Unit.type ValueUnit { get; set; } = Unit.type.Volt;
        public double Value { get; set; }
        /// <summary>
        /// 时间间隔, 秒
        /// </summary>
        public double Time { get; set; }

        public override string ToString()
        {
            // For example, Value 0.5 and Time 10 give "0.5/10s". The unit is not included in the
            // text.
            return string.Format("{0}/{1}s", Value, Time);
        }
    }
}
