using System;
using System.Collections.Generic;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// 系统显示单位：每个物理量选一个显示单位，数据以基本单位保存
    /// </summary>
    public class SystemUnit
    {
        private Dictionary<Unit.type, Unit.UnitIndex> _display = new Dictionary<Unit.type, Unit.UnitIndex>();

        /// <summary>
        /// 物理量的显示单位，未设置时为基本单位
        /// </summary>
        public Unit.UnitIndex GetUnit(Unit.type t)
        {
            Unit.UnitIndex u;
            return _display.TryGetValue(t, out u) ? u : Unit.BaseUnit(t);
        }

        public void SetUnit(Unit.type t, Unit.UnitIndex u)
        {
            _display[t] = u;
        }

        public string GetUnitStr(Unit.type t)
        {
            return Unit.Text(GetUnit(t));
        }

        /// <summary>
        /// 显示值（文字）转为基本单位，空或非数字为 0
        /// </summary>
        public double ToBaseValue(string value, Unit.type t)
        {
            return ToBaseValue(value, GetUnit(t)) / Unit.Scale(Unit.BaseUnit(t));
        }

        public static double ToBaseValue(string value, Unit.UnitIndex u)
        {
            double v;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return 0;
            }
            return v * Unit.Scale(u);
        }

        /// <summary>
        /// 基本单位的值转为显示单位
        /// </summary>
        public double ToDisplayValue(double value, Unit.type t)
        {
            return value * Unit.Scale(Unit.BaseUnit(t)) / Unit.Scale(GetUnit(t));
        }

        /// <summary>
        /// 基本单位的值转为显示文字。decimals 小于 0 时不限小数位；bTrimZero 去掉末尾的 0。
        /// currRange 是通道电流量程，保留给按量程定精度的调用者。
        /// </summary>
        public string ToDisplayValueStr(double value, Unit.type t, double currRange = 0, bool bTrimZero = true, int decimals = -1)
        {
            return Format(ToDisplayValue(value, t), bTrimZero, decimals);
        }

        public string ToDisplayValueStr(string value, Unit.type t, double currRange = 0, bool bTrimZero = true, int decimals = -1)
        {
            double v;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return "";
            }
            return ToDisplayValueStr(v, t, currRange, bTrimZero, decimals);
        }

        public string ToDisplayTempStr(string value, bool bTrimZero)
        {
            double v;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return "";
            }
            return ToDisplayValueStr(v, Unit.type.Temperature, 0, bTrimZero);
        }

        private static string Format(double v, bool bTrimZero, int decimals)
        {
            if (decimals < 0)
            {
                return v.ToString("0.######", CultureInfo.CurrentCulture);
            }
            string s = v.ToString("F" + decimals, CultureInfo.CurrentCulture);
            if (bTrimZero && s.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                s = s.TrimEnd('0').TrimEnd(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
            }
            return s;
        }

        /// <summary>
        /// 秒数显示为 时:分:秒；bMs 带毫秒，bShowZeroHour 小时为 0 时也显示
        /// </summary>
        public static string SetTimeDispaly(double seconds, bool bMs, bool bShowZeroHour)
        {
            TimeSpan ts = TimeSpan.FromSeconds(seconds);
            long hours = (long)ts.TotalHours;
            string s = (hours > 0 || bShowZeroHour) ? string.Format("{0:00}:{1:00}:{2:00}", hours, ts.Minutes, ts.Seconds)
                : string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            if (bMs)
            {
                s += string.Format(".{0:000}", ts.Milliseconds);
            }
            return s;
        }
    }
}
