/*
 * Converts quantities between the base-unit values kept in data and the user's chosen display
 * units, and formats them as text. Each quantity gets its display unit from an integer prefix
 * field (through Prefix and Unit.GetUnit) and its decimal count from a text field (through Radio).
 * Unit.GetScale then supplies the factor, where base = display × scale and display = base ÷ scale.
 * Text is parsed and formatted with the current culture, so both directions of a round trip must
 * run under the same culture. The static overloads take a Unit.UnitIndex directly and bypass the
 * per-instance settings, and step times also accept hours:minutes:seconds text.
 */
using System;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// 系统显示单位：每个物理量一个前缀号（见 Unit.UnitIndex），数据以基本单位保存
    /// </summary>
    [System.Serializable]
    public class SystemUnit
    {
        /// <summary>
        /// Prefix numbers handed to Unit.GetUnit along with the quantity type; every one starts at
        /// 0, and GetDefUnit only raises some of them to 1.
        /// </summary>
        public int Time;
        /// <summary>
        /// Read for Unit.type.StepTime, while its decimal count comes from RadioTime, which it
        /// shares with Time.
        /// </summary>
        public int StepEditTime;
        public int Volt;
        public int Curr;
        public int Cap;
        public int Eng;
        public int Pow;
        public int IR;
        public int Temp;
        public int Weight;
        public int F;
        public int Pa;
        public int Length;
        /// <summary>
        /// Has no matching Radio field, so DisplayTime values format with up to six unpadded
        /// decimals unless the caller passes a positive decimalNum.
        /// </summary>
        public int DisplayTime;
        public int CapRate;

        /// <summary>
        /// 各物理量显示的小数位数（文字），空为不限
        /// </summary>
        public string RadioTime = "";
        /// <summary>
        /// Parsed with int.TryParse when formatting; text that is not a whole number behaves like
        /// an empty one and gives no fixed decimal count.
        /// </summary>
        public string RadioVolt = "";
        public string RadioCurr = "";
        public string RadioCap = "";
        public string RadioEng = "";
        public string RadioPow = "";
        public string RadioIR = "";
        public string RadioTemp = "";
        public string RadioWeight = "";
        public string RadioF = "";
        public string RadioPa = "";
        public string RadioLength = "";
        public string RadioCapRate = "";

        /// <summary>
        /// 预设单位: Cus1 为 V/A/Ah/Wh/W, Cus2 电流容量能量功率用 mA/mAh/mWh/mW, Cus3 再加电压用 mV
        /// </summary>
        public static SystemUnit GetDefUnit(Unit.UnitIndex index)
        {
            // Fields left untouched keep prefix 0 and empty Radio texts, so every other quantity
            // uses whatever unit prefix 0 selects.
            SystemUnit unit = new SystemUnit();
            if (index == Unit.UnitIndex.Cus2 || index == Unit.UnitIndex.Cus3)
            {
                unit.Curr = 1;
                unit.Cap = 1;
                unit.Eng = 1;
                unit.Pow = 1;
            }
            // Cus3 also passes the Cus2 check above, so it gets the current, capacity, energy and
            // power settings plus this voltage one.
            if (index == Unit.UnitIndex.Cus3)
            {
                unit.Volt = 1;
            }
            return unit;
        }

        public SystemUnit Clone()
        {
            // Every field is an int or a string, so the shallow MemberwiseClone copy can be
            // changed without touching the original.
            return (SystemUnit)MemberwiseClone();
        }

        private int Prefix(Unit.type t)
        {
            // StepTime reads StepEditTime, and any type not listed here, noType included, yields
            // prefix 0.
            switch (t)
            {
                case Unit.type.Time: return Time;
                case Unit.type.StepTime: return StepEditTime;
                case Unit.type.Volt: return Volt;
                case Unit.type.Curr: return Curr;
                case Unit.type.Cap: return Cap;
                case Unit.type.Eng: return Eng;
                case Unit.type.Pow: return Pow;
                case Unit.type.IR: return IR;
                case Unit.type.Temp: return Temp;
                case Unit.type.Weight: return Weight;
                case Unit.type.F: return F;
                case Unit.type.Pa: return Pa;
                case Unit.type.Length: return Length;
                case Unit.type.DisplayTime: return DisplayTime;
                case Unit.type.CapRate: return CapRate;
                default: return 0;
            }
        }

        private string Radio(Unit.type t)
        {
            // Time and StepTime share RadioTime; DisplayTime and unlisted types fall to "", which
            // formats with no fixed decimal count.
            switch (t)
            {
                case Unit.type.Time: case Unit.type.StepTime: return RadioTime;
                case Unit.type.Volt: return RadioVolt;
                case Unit.type.Curr: return RadioCurr;
                case Unit.type.Cap: return RadioCap;
                case Unit.type.Eng: return RadioEng;
                case Unit.type.Pow: return RadioPow;
                case Unit.type.IR: return RadioIR;
                case Unit.type.Temp: return RadioTemp;
                case Unit.type.Weight: return RadioWeight;
                case Unit.type.F: return RadioF;
                case Unit.type.Pa: return RadioPa;
                case Unit.type.Length: return RadioLength;
                case Unit.type.CapRate: return RadioCapRate;
                default: return "";
            }
        }

        /// <summary>
        /// 物理量的显示单位
        /// </summary>
        public Unit.UnitIndex GetUnitIndex(Unit.type t)
        {
            // noType short-circuits to None without consulting the prefix; every other type
            // resolves through Unit.GetUnit with its prefix.
            return t == Unit.type.noType ? Unit.UnitIndex.None : Unit.GetUnit(t, Prefix(t));
        }

        public string GetUnitStr(Unit.type t)
        {
            return Unit.Text(GetUnitIndex(t));
        }

        /// <summary>
        /// 显示值（文字）转为基本单位，空或非数字为 0
        /// </summary>
        public double ToBaseValue(string value, Unit.type t)
        {
            return ToBaseValue(value, GetUnitIndex(t));
        }

        public static double ToBaseValue(string value, Unit.UnitIndex u)
        {
            double v;
            // A failed parse, including null or empty text, returns 0 rather than throwing, so a
            // blank box counts as zero.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return 0;
            }
            return v * Unit.GetScale(u);
        }

        /// <summary>
        /// 显示值转为基本单位
        /// </summary>
        public double ToBaseValue(double value, Unit.type t)
        {
            return value * Unit.GetScale(GetUnitIndex(t));
        }

        /// <summary>
        /// 基本单位的值(文字)转为显示单位，不是数字为 0
        /// </summary>
        public double ToDisplayValue(string value, Unit.type t)
        {
            double v;
            // The parse result is ignored; on failure TryParse leaves v at 0, so 0 is what gets
            // converted.
            double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v);
            return ToDisplayValue(v, t);
        }

        /// <summary>
        /// 基本单位的值转为显示单位
        /// </summary>
        public double ToDisplayValue(double value, Unit.type t)
        {
            return value / Unit.GetScale(GetUnitIndex(t));
        }

        public static double ToDisplayValue(double value, Unit.UnitIndex u)
        {
            return value / Unit.GetScale(u);
        }

        /// <summary>
        /// 基本单位的值转为显示文字。decimalNum 不大于 0 时按该物理量设定的小数位数（未设定为不限）；
        /// bTrimZero 去掉末尾的 0。currRange 是通道电流量程，保留给按量程定精度的调用者。
        /// </summary>
        public string ToDisplayValueStr(double value, Unit.type t, double currRange = 0, bool bTrimZero = true, int decimalNum = -1)
        {
            int radio;
            if (decimalNum <= 0)
            {
                decimalNum = int.TryParse(Radio(t), out radio) ? radio : -1;
            }
            return Format(ToDisplayValue(value, t), bTrimZero, decimalNum);
        }

        /// <summary>
        /// 物理量设定的小数位数, 未设定为 -1; currRange 保留给按量程定精度的调用者
        /// </summary>
        public int GetRadio(Unit.type t, double currRange)
        {
            int radio;
            // The same lookup ToDisplayValueStr uses: the Radio text parsed as an integer, or -1.
            return int.TryParse(Radio(t), out radio) ? radio : -1;
        }

        /// <summary>
        /// 绝对时间的显示文字: yyyy.MM.dd HH:mm:ss
        /// </summary>
        public string ToAbsTimeStr(DateTime time, Unit.type t)
        {
            // InvariantCulture keeps the dots and colons fixed whatever the user's culture is.
            return time.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public string ToDisplayValueStr(string value, Unit.type t, double currRange = 0, bool bTrimZero = true, int decimalNum = -1)
        {
            double v;
            // Unlike ToDisplayValue(string, ...), unparsable text gives an empty string here
            // instead of a formatted 0.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return "";
            }
            return ToDisplayValueStr(v, t, currRange, bTrimZero, decimalNum);
        }

        /// <summary>
        /// 电压、电流、功率的显示值与基本单位值互换
        /// </summary>
        public double ToBaseVolt(double value)
        {
            // The same product as ToBaseValue(double, Unit.type) with the type fixed to Volt.
            return value * Unit.GetScale(GetUnitIndex(Unit.type.Volt));
        }

        public double ToBaseCurr(double value)
        {
            return value * Unit.GetScale(GetUnitIndex(Unit.type.Curr));
        }

        public double ToBasePow(double value)
        {
            return value * Unit.GetScale(GetUnitIndex(Unit.type.Pow));
        }

        public double ToDisplayVolt(double value)
        {
            return ToDisplayValue(value, Unit.type.Volt);
        }

        public double ToDisplayCurr(double value)
        {
            return ToDisplayValue(value, Unit.type.Curr);
        }

        public double ToDisplayPow(double value)
        {
            return ToDisplayValue(value, Unit.type.Pow);
        }

        public string ToBaseVoltStr(string value)
        {
            return ToBaseValueStr(value, Unit.type.Volt);
        }

        /// <summary>
        /// 工步时间的显示文字(时:分:秒 或数值)换成秒数文字
        /// </summary>
        public string ToBaseTimeStr(string value)
        {
            // Blank input yields empty text rather than "0", so a cleared field stays cleared.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }
            // The text goes through GetTimeFromDispaly as milliseconds and is divided back to
            // seconds, so "00:01:30" gives 90000 ms and then "90". A number without colons is
            // first scaled by the StepTime unit, and a non-numeric part makes double.Parse throw.
            return (GetTimeFromDispaly(value, GetUnitIndex(Unit.type.StepTime)) / 1000.0).ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 秒数文字显示为工步时间单位的文字; 不是数字时为空
        /// </summary>
        public string ToDisplayTimeStr(string value, bool bTrimZero = true)
        {
            // The instance overloads always format as a plain number, so hours:minutes:seconds
            // text is never produced on this path.
            return ToDisplayValueStr(value, Unit.type.StepTime, 0, bTrimZero);
        }

        public string ToDisplayCapStr(string value, double currRange, bool bTrimZero = true)
        {
            return ToDisplayValueStr(value, Unit.type.Cap, currRange, bTrimZero);
        }

        public string ToDisplayEngStr(string value, double currRange, bool bTrimZero = true)
        {
            return ToDisplayValueStr(value, Unit.type.Eng, currRange, bTrimZero);
        }

        public string ToDisplayTempStr(string value, bool bTrimZero = true)
        {
            return ToDisplayValueStr(value, Unit.type.Temp, 0, bTrimZero);
        }

        public string ToDisplayPowStr(string value, double currRange, bool bTrimZero = true)
        {
            return ToDisplayValueStr(value, Unit.type.Pow, currRange, bTrimZero);
        }

        public string ToBaseCurrStr(string value)
        {
            return ToBaseValueStr(value, Unit.type.Curr);
        }

        public string ToBaseCapStr(string value)
        {
            return ToBaseValueStr(value, Unit.type.Cap);
        }

        public string ToBaseEngStr(string value)
        {
            return ToBaseValueStr(value, Unit.type.Eng);
        }

        public string ToBasePowStr(string value)
        {
            return ToBaseValueStr(value, Unit.type.Pow);
        }

        public string ToBaseTempStr(string value)
        {
            return ToBaseValueStr(value, Unit.type.Temp);
        }

        public string ToDisplayTemp(double value)
        {
            return ToDisplayValueStr(value, Unit.type.Temp);
        }

        public string ToDisplayCurrStr(string value, double currRange, bool bTrimZero = true)
        {
            return ToDisplayValueStr(value, Unit.type.Curr, currRange, bTrimZero);
        }

        public string ToDisplayVoltStr(string value, bool bTrimZero = true)
        {
            return ToDisplayValueStr(value, Unit.type.Volt, 0, bTrimZero);
        }

        /// <summary>
        /// 秒数的显示文字
        /// </summary>
        public string ToDisplayTime(double seconds)
        {
            // Formats raw seconds with up to three decimals, independent of any unit setting: 12.5
            // gives "12.5" and 3 gives "3".
            return seconds.ToString("0.###", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 显示值(文字)换成基本单位的值(文字); 不是数字时原样返回
        /// </summary>
        public string ToBaseValueStr(string value, Unit.type t)
        {
            double v;
            // This first parse only decides whether to convert; ToBaseValue reparses the same
            // text, and "R" keeps every digit so the base value reads back unchanged.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return value;
            }
            return ToBaseValue(value, t).ToString("R", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 基本单位的值(文字)换成指定单位的值
        /// </summary>
        public static double ToDisplayValue(string value, Unit.UnitIndex u)
        {
            double v;
            double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v);
            // A failed parse leaves v at 0, so non-numeric text converts to 0.
            return v / Unit.GetScale(u);
        }

        /// <summary>
        /// 基本单位的值换成指定单位的值(文字)
        /// </summary>
        public static string ToDisplayValueStr(double value, Unit.UnitIndex u)
        {
            // Uses the default ToString, with no decimal count or zero trimming, unlike the
            // Format-based overloads.
            return (value / Unit.GetScale(u)).ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 指定单位的值换成基本单位的值
        /// </summary>
        public static double ToBaseValue(double value, Unit.UnitIndex u)
        {
            return value * Unit.GetScale(u);
        }

        /// <summary>
        /// 显示的时间换成毫秒数: 时:分:秒(.毫秒) 格式, 或指定单位的数值
        /// </summary>
        public static long GetTimeFromDispaly(string text, Unit.UnitIndex u)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }
            double seconds;
            if (text.Contains(":"))
            {
                seconds = 0;
                foreach (string part in text.Split(':'))
                {
                    // Each colon-separated part multiplies the running total by 60 before being
                    // added, so "1:02:03.5" gives 1, then 62, then 3723.5 seconds. The unit u is
                    // ignored on this path, and a non-numeric part throws FormatException.
                    seconds = seconds * 60 + double.Parse(part, CultureInfo.CurrentCulture);
                }
            }
            else
            {
                // A plain number is multiplied by the scale of u, and the product is taken as
                // seconds.
                seconds = double.Parse(text, CultureInfo.CurrentCulture) * Unit.GetScale(u);
            }
            // Rounded to whole milliseconds: 3723.5 s becomes 3723500.
            return (long)Math.Round(seconds * 1000);
        }

        /// <summary>
        /// 显示值(文字)换成基本单位的值(文字); 不是数字时原样返回
        /// </summary>
        public static string ToBaseValueStr(string value, Unit.UnitIndex u)
        {
            double v;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return value;
            }
            // Works like the instance version, except that the unit is passed in instead of being
            // taken from the settings.
            return ToBaseValue(value, u).ToString("R", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 基本单位的值显示为指定单位的文字; 时:分:秒 格式的单位把值当作毫秒数
        /// </summary>
        public static string ToDisplayValueStr(double value, Unit.UnitIndex u, double currRange, bool bTrimZero)
        {
            // Only this four-argument overload checks for the hours:minutes:seconds unit, reading
            // the value as milliseconds and always showing hours and milliseconds; the
            // five-argument overloads format such a value as a plain number.
            if (u == Unit.UnitIndex.eHourMinSecond)
            {
                return SetTimeDispaly(value, true, true);
            }
            return Format(value / Unit.GetScale(u), bTrimZero, -1);
        }

        public static string ToDisplayValueStr(string value, Unit.UnitIndex u, double currRange, bool bTrimZero)
        {
            // Passing -1 selects up to six decimals; the target overload returns "" on non-numeric
            // text and does not check for eHourMinSecond.
            return ToDisplayValueStr(value, u, currRange, bTrimZero, -1);
        }

        /// <summary>
        /// 基本单位的值显示为指定单位的文字, decimalNum 位小数
        /// </summary>
        public static string ToDisplayValueStr(double value, Unit.UnitIndex u, double currRange = 0, bool bTrimZero = true, int decimalNum = -1)
        {
            // bTrimZero only matters when decimalNum is 0 or more; with -1, Format's pattern
            // already drops trailing zeros.
            return Format(value / Unit.GetScale(u), bTrimZero, decimalNum);
        }

        /// <summary>
        /// 基本单位的值(文字)显示为指定单位的文字, decimals 位小数; 不是数字时为空
        /// </summary>
        public static string ToDisplayValueStr(string value, Unit.UnitIndex u, double currRange, bool bTrimZero, int decimals)
        {
            double v;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                return "";
            }
            return Format(v / Unit.GetScale(u), bTrimZero, decimals);
        }

        private static string Format(double v, bool bTrimZero, int decimals)
        {
            if (decimals < 0)
            {
                // "0.######" drops trailing zeros by itself and shows at most six decimals: 2.5
                // gives "2.5" and 1/3 gives "0.333333".
                return v.ToString("0.######", CultureInfo.CurrentCulture);
            }
            string s = v.ToString("F" + decimals, CultureInfo.CurrentCulture);
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // The separator check keeps integer results whole; without it, "F0" output such as
            // "100" would lose its zeros to TrimEnd. Example: 2.0 with decimals 2 gives "2.00",
            // then "2.", then "2".
            if (bTrimZero && s.Contains(sep))
            {
                s = s.TrimEnd('0').TrimEnd(sep.ToCharArray());
            }
            return s;
        }

        /// <summary>
        /// 毫秒数显示为 时:分:秒；bMs 带毫秒，bShowZeroHour 小时为 0 时也显示
        /// </summary>
        public static string SetTimeDispaly(double ms, bool bMs, bool bShowZeroHour)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds(ms);
            // Casting TotalHours to long keeps counting past a day instead of wrapping: 90000000
            // ms shows "25:00:00".
            long hours = (long)ts.TotalHours;
            // With no whole hour and bShowZeroHour false, only minutes and seconds appear, so
            // 65000 ms gives "01:05".
            string s = (hours > 0 || bShowZeroHour) ? string.Format("{0:00}:{1:00}:{2:00}", hours, ts.Minutes, ts.Seconds)
                : string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            if (bMs)
            {
                // Milliseconds always take three digits: 3723500 ms with bMs gives "01:02:03.500".
                s += string.Format(".{0:000}", ts.Milliseconds);
            }
            return s;
        }
    }
}
