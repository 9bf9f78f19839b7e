using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 一套显示单位: 每个物理量的单位和小数位数(Radio*)
    /// </summary>
    public class SystemUnit
    {
        public Unit.UnitIndex Time { get; set; } = Unit.UnitIndex.HMS;
        public Unit.UnitIndex StepEditTime { get; set; } = Unit.UnitIndex.HMS;
        public Unit.UnitIndex Volt { get; set; } = Unit.UnitIndex.V;
        public Unit.UnitIndex Curr { get; set; } = Unit.UnitIndex.A;
        public Unit.UnitIndex Cap { get; set; } = Unit.UnitIndex.Ah;
        public Unit.UnitIndex Eng { get; set; } = Unit.UnitIndex.Wh;
        public Unit.UnitIndex Pow { get; set; } = Unit.UnitIndex.W;
        public Unit.UnitIndex IR { get; set; } = Unit.UnitIndex.mOhm;
        public Unit.UnitIndex Temp { get; set; } = Unit.UnitIndex.DegC;
        public Unit.UnitIndex Weight { get; set; } = Unit.UnitIndex.mAhPerg;
        public Unit.UnitIndex F { get; set; } = Unit.UnitIndex.Farad;
        public Unit.UnitIndex Pa { get; set; } = Unit.UnitIndex.kPa;
        public Unit.UnitIndex Length { get; set; } = Unit.UnitIndex.mm;

        public string RadioTime { get; set; } = "3";
        public string RadioVolt { get; set; } = "4";
        public string RadioCurr { get; set; } = "4";
        public string RadioCap { get; set; } = "4";
        public string RadioEng { get; set; } = "4";
        public string RadioPow { get; set; } = "4";
        public string RadioIR { get; set; } = "3";
        public string RadioTemp { get; set; } = "1";
        public string RadioWeight { get; set; } = "3";
        public string RadioF { get; set; } = "3";
        public string RadioPa { get; set; } = "3";
        public string RadioLength { get; set; } = "3";
        public Unit.UnitIndex DisplayTime { get; set; } = Unit.UnitIndex.HMS;
        public Unit.UnitIndex CapRate { get; set; } = Unit.UnitIndex.C_Ah;
        public string RadioCapRate { get; set; } = "3";

        /// <summary>
        /// 预设单位: Cus1 为 V/A/Ah, Cus2 为 V/mA/mAh, Cus3 为 mV/mA/mAh
        /// </summary>
        public static SystemUnit GetDefUnit(Unit.UnitIndex index)
        {
            SystemUnit unit = new SystemUnit();
            switch (index)
            {
                case Unit.UnitIndex.Cus2:
                    unit.Curr = Unit.UnitIndex.mA;
                    unit.Cap = Unit.UnitIndex.mAh;
                    unit.Eng = Unit.UnitIndex.mWh;
                    unit.Pow = Unit.UnitIndex.mW;
                    break;
                case Unit.UnitIndex.Cus3:
                    unit.Volt = Unit.UnitIndex.mV;
                    unit.Curr = Unit.UnitIndex.mA;
                    unit.Cap = Unit.UnitIndex.mAh;
                    unit.Eng = Unit.UnitIndex.mWh;
                    unit.Pow = Unit.UnitIndex.mW;
                    unit.RadioVolt = "1";
                    break;
            }
            return unit;
        }

        public Unit.UnitIndex GetUnitIndex(Unit.type t)
        {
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
            }
            return Unit.BaseUnit(t);
        }

        public Unit.UnitIndex GetUnit(Unit.type t)
        {
            return GetUnitIndex(t);
        }

        /// <summary>
        /// 设置物理量的显示单位; 固定单位的量不能设置
        /// </summary>
        public void SetUnit(Unit.type t, Unit.UnitIndex u)
        {
            switch (t)
            {
                case Unit.type.Time: Time = u; break;
                case Unit.type.StepTime: StepEditTime = u; break;
                case Unit.type.Volt: Volt = u; break;
                case Unit.type.Curr: Curr = u; break;
                case Unit.type.Cap: Cap = u; break;
                case Unit.type.Eng: Eng = u; break;
                case Unit.type.Pow: Pow = u; break;
                case Unit.type.IR: IR = u; break;
                case Unit.type.Temp: Temp = u; break;
                case Unit.type.Weight: Weight = u; break;
                case Unit.type.F: F = u; break;
                case Unit.type.Pa: Pa = u; break;
                case Unit.type.Length: Length = u; break;
            }
        }

        public int GetRadio(Unit.type t)
        {
            string radio = null;
            switch (t)
            {
                case Unit.type.Time:
                case Unit.type.StepTime: radio = RadioTime; break;
                case Unit.type.Volt: radio = RadioVolt; break;
                case Unit.type.Curr: radio = RadioCurr; break;
                case Unit.type.Cap: radio = RadioCap; break;
                case Unit.type.Eng: radio = RadioEng; break;
                case Unit.type.Pow: radio = RadioPow; break;
                case Unit.type.IR: radio = RadioIR; break;
                case Unit.type.Temp: radio = RadioTemp; break;
                case Unit.type.Weight: radio = RadioWeight; break;
                case Unit.type.F: radio = RadioF; break;
                case Unit.type.Pa: radio = RadioPa; break;
                case Unit.type.Length: radio = RadioLength; break;
            }
            int result;
            return int.TryParse(radio, out result) ? result : 3;
        }

        public string GetUnitStr(Unit.type t)
        {
            return Unit.GetUnit(GetUnitIndex(t));
        }

        /// <summary>
        /// 基本单位的值换成显示单位的值
        /// </summary>
        public double ToDisplayValue(double value, Unit.type t)
        {
            Unit.UnitIndex index = GetUnitIndex(t);
            if (t == Unit.type.Temp && index == Unit.UnitIndex.DegF)
                return value * 9 / 5 + 32;
            if (index == Unit.UnitIndex.HMS || index == Unit.UnitIndex.DHMS)
                return value;
            return value * Unit.GetScale(Unit.BaseUnit(t)) / Unit.GetScale(index);
        }

        /// <summary>
        /// 显示单位的值换成基本单位的值
        /// </summary>
        public double ToBaseValue(double value, Unit.type t)
        {
            Unit.UnitIndex index = GetUnitIndex(t);
            if (t == Unit.type.Temp && index == Unit.UnitIndex.DegF)
                return (value - 32) * 5 / 9;
            if (index == Unit.UnitIndex.HMS || index == Unit.UnitIndex.DHMS)
                return value;
            return value * Unit.GetScale(index) / Unit.GetScale(Unit.BaseUnit(t));
        }

        /// <summary>
        /// 显示文字: 按小数位数格式化, 时分秒格式的时间显示为 h:mm:ss.fff
        /// </summary>
        public string ToDisplayValueStr(double value, Unit.type t, bool withUnit = false)
        {
            Unit.UnitIndex index = GetUnitIndex(t);
            string text;
            if (index == Unit.UnitIndex.HMS || index == Unit.UnitIndex.DHMS)
            {
                TimeSpan span = TimeSpan.FromSeconds(value);
                text = index == Unit.UnitIndex.DHMS
                    ? string.Format("{0}-{1:D2}:{2:D2}:{3:D2}.{4:D3}", span.Days, span.Hours, span.Minutes, span.Seconds, span.Milliseconds)
                    : string.Format("{0}:{1:D2}:{2:D2}.{3:D3}", (long)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds);
                return text;
            }
            text = ToDisplayValue(value, t).ToString("F" + GetRadio(t));
            return withUnit ? text + GetUnitStr(t) : text;
        }

        /// <summary>
        /// 基本单位的值(文字)换成显示文字; fixedRadio为真时按小数位数设置, 否则去掉末尾的0, addRadio为多保留的位数
        /// </summary>
        public string ToDisplayValueStr(string value, Unit.type t, float currRange, bool fixedRadio, int addRadio = 0)
        {
            double d;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return value;
            return ToDisplayValueStr(d, t, currRange, fixedRadio, addRadio);
        }

        public string ToDisplayValueStr(double value, Unit.type t, float currRange, bool fixedRadio, int addRadio = 0)
        {
            Unit.UnitIndex index = GetUnitIndex(t);
            if (index == Unit.UnitIndex.HMS || index == Unit.UnitIndex.DHMS)
                return ToDisplayValueStr(value, t);
            string format = (fixedRadio ? "F" : "0.") + (fixedRadio ? (GetRadio(t) + addRadio).ToString() : new string('#', GetRadio(t) + addRadio));
            return ToDisplayValue(value, t).ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 显示值(文字)换成基本单位的值; 空或不是数字为0
        /// </summary>
        public double ToBaseValue(string value, Unit.type t)
        {
            double d;
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return ToBaseValue(d, t);
        }

        public static double ToBaseValue(string value, Unit.UnitIndex index)
        {
            double d;
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return ToBaseValue(d, index);
        }

        public string ToDisplayTempStr(string value, bool fixedRadio)
        {
            return ToDisplayValueStr(value, Unit.type.Temp, 0, fixedRadio);
        }

        public string ToDisplayCurrStr(string value, float currRange, bool fixedRadio)
        {
            return ToDisplayValueStr(value, Unit.type.Curr, currRange, fixedRadio);
        }

        public string ToDisplayVoltStr(string value, bool fixedRadio)
        {
            return ToDisplayValueStr(value, Unit.type.Volt, 0, fixedRadio);
        }

        public string ToDisplayTemp(double value)
        {
            return ToDisplayValueStr(value, Unit.type.Temp, 0, true);
        }

        /// <summary>
        /// 秒数的显示文字
        /// </summary>
        public string ToDisplayTime(double seconds)
        {
            return seconds.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 显示单位的值(文字)换成基本单位的值(文字); 不是数字时原样返回
        /// </summary>
        public string ToBaseValueStr(string value, Unit.type t)
        {
            double d;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return value;
            return ToBaseValue(d, t).ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 基本单位的值换成指定单位的值
        /// </summary>
        public static string ToDisplayValueStr(double value, Unit.UnitIndex index)
        {
            return (value / Unit.GetScale(index)).ToString(CultureInfo.InvariantCulture);
        }

        public static double ToDisplayValue(string value, Unit.UnitIndex index)
        {
            double d;
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return d / Unit.GetScale(index);
        }

        /// <summary>
        /// 指定单位的值换成基本单位的值
        /// </summary>
        public static double ToBaseValue(double value, Unit.UnitIndex index)
        {
            return value * Unit.GetScale(index);
        }

        /// <summary>
        /// 秒数显示为 时:分:秒, withMs 带毫秒, withHour 小时不足时也显示
        /// </summary>
        public static string SetTimeDispaly(double seconds, bool withMs, bool withHour)
        {
            TimeSpan span = TimeSpan.FromSeconds(seconds);
            string text = (withHour || span.TotalHours >= 1)
                ? string.Format("{0:D2}:{1:D2}:{2:D2}", (long)span.TotalHours, span.Minutes, span.Seconds)
                : string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
            if (withMs)
                text += "." + span.Milliseconds.ToString("D3");
            return text;
        }

        /// <summary>
        /// 显示的时间换成秒: 时:分:秒 格式, 或指定单位的数值
        /// </summary>
        public static double GetTimeFromDispaly(string text, Unit.UnitIndex index)
        {
            if (string.IsNullOrWhiteSpace(text))
                return 0;
            if (text.Contains(":"))
            {
                double seconds = 0;
                foreach (string part in text.Split(':'))
                    seconds = seconds * 60 + double.Parse(part, CultureInfo.InvariantCulture);
                return seconds;
            }
            return double.Parse(text, CultureInfo.InvariantCulture) * Unit.GetScale(index);
        }

        public SystemUnit Clone()
        {
            return JsonConvert.DeserializeObject<SystemUnit>(JsonConvert.SerializeObject(this));
        }
    }
}
