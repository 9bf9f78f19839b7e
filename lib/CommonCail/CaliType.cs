/*
 * Maps one-byte calibration-type codes to an enum, display text and simple classifications. Only
 * 0x12 and 0x14 count as current. They choose multi-range handling and amperes for display, while
 * every other code, including unknown ones, is treated as voltage.
 */
namespace Common.Cail
{
    /// <summary>
    /// 校准类型码: 0x11 电压, 0x12 电流, 0x13 放电电压, 0x14 放电电流, 0x21 辅助通道差分电压
    /// </summary>
    public class CaliType
    {
        public enum eCaliType
        {
            Unknown = 0,
            VOLT = 0x11,
            CUR = 0x12,
            DIVOLT = 0x13,
            DICUR = 0x14,
            AUXDV = 0x21,
        }

        /// <summary>
        /// Unlisted bytes return Unknown instead of being cast to an undefined enum value.
        /// </summary>
        public static eCaliType GetType(byte byCaliType)
        {
            switch (byCaliType)
            {
                case 0x11:
                case 0x12:
                case 0x13:
                case 0x14:
                case 0x21:
                    return (eCaliType)byCaliType;
                default:
                    return eCaliType.Unknown;
            }
        }

        /// <summary>
        /// Returns the user-facing label, and Unknown or any other value gets the "unknown" label.
        /// </summary>
        public static string Text(eCaliType type)
        {
            switch (type)
            {
                case eCaliType.VOLT: return "充电电压";
                case eCaliType.CUR: return "充电电流";
                case eCaliType.DIVOLT: return "放电电压";
                case eCaliType.DICUR: return "放电电流";
                case eCaliType.AUXDV: return "辅助通道电压";
                default: return "未知";
            }
        }

        public static bool IsCurrent(byte byCaliType)
        {
            // AUXDV and unknown codes return false here, so range lookups treat them as voltage.
            return byCaliType == 0x12 || byCaliType == 0x14;
        }

        /// <summary>
        /// 电流按量程逐个校准, 电压只有一个量程
        /// </summary>
        public static CailEnum.MultType GetMultType(byte byCaliType)
        {
            return IsCurrent(byCaliType) ? CailEnum.MultType.MultRange : CailEnum.MultType.SingleRange;
        }

        public static bool IsRecharge(byte byCaliType)
        {
            // True only for the two charge codes; the discharge codes, AUXDV and unknown codes
            // return false.
            return byCaliType == 0x11 || byCaliType == 0x12;
        }

        /// <summary>
        /// 基本单位的值换算为显示值(V 或 A)
        /// </summary>
        public static double byCaliTypeDisplayValue(byte byCaliType, double value)
        {
            // The unit follows IsCurrent, so an unknown code is displayed in volts.
            return SystemUnit.ToDisplayValue(value, IsCurrent(byCaliType) ? Unit.UnitIndex.A : Unit.UnitIndex.V);
        }
    }
}
