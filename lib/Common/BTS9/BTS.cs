/*
 * Shared conversions for 9-series devices: the nuid used for test table names, pulse mode text
 * through EnumText, and the physical unit of a pulse step value.
 */
using Common;

namespace BTS9
{
    /// <summary>
    /// 9 系列设备的公共换算
    /// </summary>
    public class BTS
    {
        /// <summary>
        /// 脉冲工步循环次数的上限
        /// </summary>
        public const uint eCnst_MaxLoopCountInStepPulse = 65535;

        /// <summary>
        /// 脉冲工步各段给定的量
        /// </summary>
        public enum PulseModes
        {
            Current,
            Voltage,
            Power,
            Resistance,
        }

        /// <summary>
        /// 测试表名用的中位机 nuid: 数据库中记的 mid_nuid 原样使用(表名为其 8 位小写十六进制)
        /// </summary>
        public static uint ChangeNuid(uint nuid)
        {
            // Returns the value unchanged.
            return nuid;
        }

        public static string Text(PulseModes mode)
        {
            // Looked up through EnumText with the prefix "PulseMode".
            return EnumText.Get("PulseMode", mode);
        }

        /// <summary>
        /// 脉冲值的物理量; bRate 时电流按倍率给定
        /// </summary>
        public static Unit.type GetUnitType(PulseModes mode, bool bRate)
        {
            switch (mode)
            {
                case PulseModes.Voltage:
                    return Unit.type.Volt;
                case PulseModes.Power:
                    return Unit.type.Pow;
                case PulseModes.Resistance:
                    return Unit.type.IR;
                default:
                    // Current and any other value land here: a capacity rate when bRate, otherwise
                    // a current.
                    return bRate ? Unit.type.CapRate : Unit.type.Curr;
            }
        }
    }
}
