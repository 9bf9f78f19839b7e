/*
 * Encodes a unit as one integer: the physical quantity sits in the bits from 4 up, and a prefix
 * number sits in the low 4 bits. Prefix 0 is the base unit that values are stored in. GetUnitType
 * and GetUnit(type, int) split and join that code, and GetScale gives a unit's factor relative to
 * its base unit. Text and GetIndex convert between units and display strings. The current helpers
 * turn channel current ranges, kept in mA or as negative coded values, into amps and scale
 * factors.
 */
using System;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 物理量与单位。单位号 UnitIndex = (物理量 &lt;&lt; 4) | 前缀号，前缀号 0 为基本单位（数据以此保存）
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// 物理量
        /// </summary>
        public enum type
        {
            noType,
            Time,
            StepTime,
            Volt,
            Curr,
            Cap,
            Eng,
            Pow,
            IR,
            Temp,
            Weight,
            F,
            Pa,
            Length,
            Flow,
            /// <summary>
            /// 以下为固定单位的量
            /// </summary>
            Second,
            Humidity,
            Vacuum,
            pressChangeKpa,
            Voc,
            DisplayTime,
            CapRate,
            MAXListNumber,
            Refint,
            /// <summary>
            /// 绝对时间(日期与时刻)
            /// </summary>
            ABS_TIME,
            /// <summary>
            /// 密度、百分比、振动幅值与频率
            /// </summary>
            Density,
            Percent,
            VibAmpl,
            VibFreq,
            /// <summary>
            /// 力(挤压力), N
            /// </summary>
            Force,
            /// <summary>
            /// 固定以小时计的时间
            /// </summary>
            Hour,
        }

        public enum UnitIndex
        {
            None = 0,
            /// <summary>
            /// Within one quantity the members count up from type &lt;&lt; 4. Time is 1, so s = 16,
            /// min = 17, h = 18 and ms = 19. eHourMinSecond takes prefix 4, us takes 5, and Ratio
            /// is fixed at 15, the last prefix that fits in 4 bits.
            /// </summary>
            s = (type.Time << 4), min, h, ms,
            /// <summary>
            /// 时:分:秒.毫秒 格式的时间
            /// </summary>
            eHourMinSecond,
            /// <summary>
            /// 微秒; 排在系统单位能取的时间单位(前缀号 0-4)之后
            /// </summary>
            us,
            StepS = (type.StepTime << 4), StepMin, StepH, StepMs,
            V = (type.Volt << 4), mV, uV, kV,
            /// <summary>
            /// 工步中以 V 输入的电压
            /// </summary>
            C_VM_Step,
            /// <summary>
            /// A, mA, uA and kA take prefixes 0 to 3. mAPerg is fixed at prefix 5 and C_IM_Step
            /// follows at 6, so prefix 4 of current is unused.
            /// </summary>
            A = (type.Curr << 4), mA, uA, kA,
            /// <summary>
            /// 每克的电流(比容量倍率的电流), 基本单位 A/g
            /// </summary>
            mAPerg = (type.Curr << 4) | 5,
            /// <summary>
            /// 工步中以 A 输入的电流
            /// </summary>
            C_IM_Step,
            /// <summary>
            /// Ah to kAh take prefixes 0 to 3, and C_Ah below is fixed at prefix 4 of the same
            /// quantity.
            /// </summary>
            Ah = (type.Cap << 4), mAh, uAh, kAh,
            Wh = (type.Eng << 4), mWh, uWh, kWh,
            W = (type.Pow << 4), mW, uW, kW,
            /// <summary>
            /// 工步中以 W 输入的功率
            /// </summary>
            P_P_Step,
            mOhm = (type.IR << 4), Ohm, uOhm, kOhm,
            DegC = (type.Temp << 4),
            g = (type.Weight << 4), mg, ug, kg,
            F = (type.F << 4), mF, uF,
            Pa = (type.Pa << 4), kPa, MPa,
            m = (type.Length << 4), mm, um, km,
            LpM = (type.Flow << 4),
            Second = (type.Second << 4),
            RH = (type.Humidity << 4),
            VacuumKPa = (type.Vacuum << 4),
            PressKPa = (type.pressChangeKpa << 4),
            ppm = (type.Voc << 4),
            N = (type.Force << 4),
            Hour = (type.Hour << 4),
            /// <summary>
            /// 百分比
            /// </summary>
            Percent = (type.Percent << 4),
            /// <summary>
            /// 容量的倍率(C), 1C 为 1Ah
            /// </summary>
            C_Ah = (type.Cap << 4) | 4,
            /// <summary>
            /// 三套预设的显示单位, 见 SystemUnit.GetDefUnit
            /// </summary>
            Cus1 = 0x1000,
            /// <summary>
            /// Cus1 to Cus3 start at 0x1000, above every quantity code &lt;&lt; 4 | 15 listed here,
            /// so none of them collides with a physical unit, and GetUnitType of them gives no
            /// named quantity.
            /// </summary>
            Cus2,
            Cus3,
            /// <summary>
            /// 时间类的比值, 不作时间格式
            /// </summary>
            Ratio = (type.Time << 4) | 15,
            /// <summary>
            /// These aliases share their values with Cus1 to Cus3, so Enum.GetValues returns each
            /// of those values once per name.
            /// </summary>
            Default = Cus1,
            PackData = Cus2,
            UnitPower = Cus3,
            /// <summary>
            /// 容量比的 k 单位: 1 Ah 的容量对 1 mAh 的标称为 1 kA/Ah
            /// </summary>
            KA_PER_AH = (type.CapRate << 4) | 3,
        }

        public static type GetUnitType(UnitIndex u)
        {
            // Drops the 4 prefix bits; for example, mV = (Volt << 4) | 1 gives Volt.
            return (type)((int)u >> 4);
        }

        /// <summary>
        /// 物理量的某个前缀号对应的单位
        /// </summary>
        public static UnitIndex GetUnit(type t, int prefix)
        {
            // prefix & 15 keeps only the low 4 bits, so a prefix such as 17 wraps to 1 instead of
            // spilling into the quantity bits; GetUnit(type.Volt, 1) gives mV.
            return (UnitIndex)(((int)t << 4) | (prefix & 15));
        }

        /// <summary>
        /// 电流量程, 返回A: 正值以mA保存; 工步设置(StepConfigSet.GetCurrRange)写入的负值,
        /// 1A及以上为 -A, 小于1A为 -(A*1e9)
        /// </summary>
        public static float GetCurrRange(float range)
        {
            // Values at or below -1e6 are the coded form for ranges under 1 A: -5e8 gives 5e8 /
            // 1e9 = 0.5 A. The smallest coded range, 1 mA, is exactly -1e6.
            if (range <= -1000000f)
                return -range / 1000000000f;
            // Other negative values are whole amps; for example, -5 gives 5 A.
            if (range < 0)
                return -range;
            // Positive ranges are in mA; for example, 500 gives 0.5 A.
            return range / 1000f;
        }

        /// <summary>
        /// 通道电流、容量、能量、功率的原始值对基本单位的倍数: 9系列为基本单位; 其余按电流量程(mA),
        /// 1A 以下的量程以 uA 计, 其余以 mA 计
        /// </summary>
        public static double GetCurrScale(float currRange, DevType.type devType)
        {
            if (DevType.Is9S(devType))
            {
                // The 9-series check comes first, so the range is not looked at for those devices.
                return 1;
            }
            // Only positive ranges below 1000 mA give 1e6. For example, 500 gives 1e6, while 1000,
            // 5000 and any negative coded range give 1e3.
            return currRange > 0 && currRange < 1000 ? 1e6 : 1e3;
        }

        /// <summary>
        /// 电流(A)对应的量程值(mA); 负量程的通道以负数表示
        /// </summary>
        public static float GetBaseCurrRange(double curr, bool bNegative)
        {
            // Only the magnitude of curr is used, so the sign comes from bNegative alone: curr =
            // -2.5 gives 2500 when bNegative is false and -2500 when it is true.
            float range = (float)(Math.Abs(curr) * 1000);
            return bNegative ? -range : range;
        }

        /// <summary>
        /// 单位对基本单位的倍数
        /// </summary>
        public static double GetScale(UnitIndex u)
        {
            // The enum name drives the prefix fallback below, so renaming a member can change its
            // scale.
            string name = u.ToString();
            switch (u)
            {
                // These named cases run before the name-prefix rule because that rule would
                // misread them. min starts with 'm' and would get 1e-3. mOhm is the IR base and
                // must stay 1, so uOhm is 1e-3 of it, and the 'M' in MPa has no rule.
                case UnitIndex.min: case UnitIndex.StepMin: return 60;
                case UnitIndex.h: case UnitIndex.StepH: case UnitIndex.Hour: return 3600;
                case UnitIndex.ms: case UnitIndex.StepMs: return 1e-3;
                case UnitIndex.mOhm: return 1;
                case UnitIndex.Ohm: return 1e3;
                case UnitIndex.uOhm: return 1e-3;
                case UnitIndex.kOhm: return 1e6;
                case UnitIndex.mm: return 1e-3;
                case UnitIndex.um: return 1e-6;
                case UnitIndex.km: return 1e3;
                case UnitIndex.MPa: return 1e6;
                case UnitIndex.Percent: return 0.01;
                case UnitIndex.KA_PER_AH: return 1e3;
            }
            // The Length > 1 test keeps single-letter base units such as m (metre) and s at 1.
            // Otherwise mV gives 1e-3, uA gives 1e-6 and kWh gives 1e3, while names like ppm, DegC
            // or Cus1 fall through to 1.
            if (name.Length > 1 && name[0] == 'm')
            {
                return 1e-3;
            }
            if (name.Length > 1 && name[0] == 'u')
            {
                return 1e-6;
            }
            if (name.Length > 1 && name[0] == 'k')
            {
                return 1e3;
            }
            return 1;
        }

        /// <summary>
        /// 物理量的显示文字
        /// </summary>
        public static string Text(type t)
        {
            // Looks up the localized text with the "UnitType_" prefix and the quantity.
            return EnumText.Get("UnitType_", t);
        }

        /// <summary>
        /// 单位的显示文字(同 Text)
        /// </summary>
        public static string GetUnit(UnitIndex u)
        {
            // Shares its name with GetUnit(type, int), but this overload returns display text
            // rather than a unit code.
            return Text(u);
        }

        /// <summary>
        /// 单位的显示文字
        /// </summary>
        public static string Text(UnitIndex u)
        {
            // The cases cover units whose enum name differs from the text shown, or that must
            // share their text with another unit.
            switch (u)
            {
                case UnitIndex.None: return "";
                case UnitIndex.min: return "min";
                case UnitIndex.V: return "V";
                case UnitIndex.StepS: return "s";
                case UnitIndex.StepMin: return "min";
                case UnitIndex.StepH: return "h";
                case UnitIndex.StepMs: return "ms";
                case UnitIndex.DegC: return "℃";
                case UnitIndex.mOhm: return "mΩ";
                case UnitIndex.Ohm: return "Ω";
                case UnitIndex.uOhm: return "μΩ";
                case UnitIndex.kOhm: return "kΩ";
                case UnitIndex.LpM: return "L/min";
                case UnitIndex.Second: return "s";
                case UnitIndex.Hour: return "h";
                case UnitIndex.RH: return "%RH";
                case UnitIndex.Percent: return "%";
                case UnitIndex.VacuumKPa: case UnitIndex.PressKPa: return "kPa";
                case UnitIndex.C_Ah: return "C";
                case UnitIndex.mAPerg: return "mA/g";
                case UnitIndex.C_VM_Step: return "V";
                case UnitIndex.C_IM_Step: return "A";
                case UnitIndex.P_P_Step: return "W";
                case UnitIndex.eHourMinSecond: return "hh:mm:ss.ms";
                // Any other unit shows its enum name with every 'u' turned into 'μ'; for example,
                // uV gives "μV" and mAh stays "mAh".
                default: return u.ToString().Replace('u', 'μ');
            }
        }

        /// <summary>
        /// 由显示文字得到单位；同名时取时间（而非工步时间）的单位，不认识为 None
        /// </summary>
        public static UnitIndex GetIndex(string text)
        {
            // Enum.GetValues returns values in ascending order, so the lowest code wins when
            // several units share a text. "s" gives s (Time) ahead of StepS or Second, and "h"
            // gives h ahead of StepH or Hour.
            foreach (UnitIndex u in Enum.GetValues(typeof(UnitIndex)).Cast<UnitIndex>())
            {
                // None is skipped because its text is empty, so an empty or unknown text also ends
                // at None.
                if (u != UnitIndex.None && Text(u) == text)
                {
                    return u;
                }
            }
            return UnitIndex.None;
        }
    }
}
