/*
 * Converts linearly between a physical value and a DA or AD code, mapping the range limit to the
 * full code. The current and voltage methods use the same formula.
 */
using System;
using DA_ADType = Common.Cail.CailEnum.DA_ADType;

namespace Common.Cail.Calculate
{
    /// <summary>
    /// 物理值与 DA/AD 码之间的换算: 量程上限对应满码
    /// </summary>
    public class BoxKBCalc
    {
        /// <summary>
        /// DA 满码(16 位)
        /// </summary>
        public const int DAFullCode = 0xFFFF;
        /// <summary>
        /// AD 满码(24 位有符号)
        /// </summary>
        public const int ADFullCode = 0x7FFFFF;

        private static int FullCode(DA_ADType type)
        {
            return type == DA_ADType.DA ? DAFullCode : ADFullCode;
        }

        public static int CurrentFloatToLong(CailBox box, double fValue, double dRange, DA_ADType type)
        {
            // Math.Round rounds midpoints to even by default. For example, 25 in a range of 100 on
            // DA gives 25*65535/100 = 16383.75, which rounds to 16384.
            return (int)Math.Round(fValue * FullCode(type) / dRange);
        }

        public static int VoltageFloatToLong(CailBox box, double fValue, double dRange, DA_ADType type)
        {
            return (int)Math.Round(fValue * FullCode(type) / dRange);
        }

        public static double CurrentLongToFloat(CailBox box, int lValue, double dRange, DA_ADType type)
        {
            // This is the inverse without rounding: 16384*100/65535 is about 25.0006, so a round
            // trip is off by less than one code step.
            return lValue * dRange / FullCode(type);
        }
    }
}
