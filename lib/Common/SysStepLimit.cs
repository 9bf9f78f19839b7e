using System.Linq;

namespace Common
{
    /// <summary>
    /// 工步参数的限值项
    /// </summary>
    public class SysStepLimit
    {
        public enum type
        {
            None,
            RecordTimeValue,
            PRT_Range_1,
            Plat_Range,
            AuxCtrlTempStart1,
            Ocv_Range_1,
            RecordStartVoltValue,
            RecordEndVoltValue,
            RecordAbsVoltValue,
            BattInternalTestStartVoltValue,
            BattInternalTestEndVoltValue,
            BattInternalTestPulseCurrValue,
            TempCtrlTempValue,
            CapacityCutoffValue,
            TemperatureCutoffValue,
            ControlCurrValue,
            ControlVoltValue,
            CurrValue,
            Current,
            RefVolt,
            FeedVolt,
            Volt,
            ACVRMS,
            PCCV,
            Power,
            IR,
            VoltLimit,
            SOCLimit,
            ACVRMSLimit,
            PCCVLimit,
            PowerLimit,
            CurrentLimit,
            IRLimit,
            VoltH,
            VoltL,
            CurH,
            CurL,
            CapH,
            EngH,
            VolSingleH,
            VolSingleL,
            TempH,
            TempL,
            Tim,
            Vol,
            Cur,
            AuxTim,
            VoltAux,
            TempAux
        }

        public static string Text(type t)
        {
            return EnumText.Get("StepLimit_", t);
        }

        /// <summary>
        /// 由显示文字得到限值项, 不认识的文字为 None
        /// </summary>
        public static type TextToType(string text)
        {
            foreach (type t in AllType)
            {
                if (Text(t) == text)
                    return t;
            }
            return type.None;
        }

        public static readonly type[] AllType = ((type[])System.Enum.GetValues(typeof(type))).Where(t => t != type.None).ToArray();

        /// <summary>
        /// 保护项(可设为必须设置)
        /// </summary>
        public static readonly type[] AllPrtType = {
            type.VoltH, type.VoltL, type.CurH, type.CurL, type.CapH, type.EngH, type.VolSingleH, type.VolSingleL, type.TempH, type.TempL
        };

        /// <summary>
        /// 工步列表默认显示的列, 前三列(状态 电流 电压)固定
        /// </summary>
        public static readonly type[] DefaultShowLimitType = {
            type.Tim, type.Cur, type.Vol, type.CurrValue, type.Volt, type.Power, type.CapacityCutoffValue, type.RecordTimeValue,
            type.VoltH, type.VoltL, type.CurH, type.CurL, type.TempH, type.TempL
        };

        public static readonly type[] DefaultShowLimitTypeMiniCell352 = {
            type.Tim, type.Cur, type.Vol, type.CurrValue, type.Volt, type.RecordTimeValue, type.VoltH, type.VoltL
        };

        public static readonly type[] DefaultShowLimitTypeN2 = {
            type.Tim, type.Cur, type.Vol, type.CurrValue, type.Volt, type.CapacityCutoffValue, type.RecordTimeValue, type.VoltH, type.VoltL, type.CurH, type.CurL
        };

        public static readonly type[] DefaultShowLimitTypeWX = {
            type.Tim, type.Cur, type.Vol, type.CurrValue, type.Volt, type.Power, type.RecordTimeValue, type.VoltH, type.VoltL, type.TempH
        };

        /// <summary>
        /// 限值项的物理量
        /// </summary>
        public static Unit.type UnitType(type t)
        {
            string name = t.ToString();
            if (name.StartsWith("Temp") || name.Contains("Temperature") || name == "AuxCtrlTempStart1")
                return Unit.type.Temp;
            if (name.StartsWith("Cur") || name.Contains("Curr") || name.StartsWith("Current"))
                return Unit.type.Curr;
            if (name.StartsWith("Cap") || name.StartsWith("Capacity"))
                return Unit.type.Cap;
            if (name.StartsWith("Eng"))
                return Unit.type.Eng;
            if (name.StartsWith("Power"))
                return Unit.type.Pow;
            if (name.StartsWith("IR"))
                return Unit.type.IR;
            if (name == "Tim" || name == "AuxTim" || name.Contains("Time"))
                return Unit.type.Time;
            if (name.Contains("Vol") || name.Contains("PCCV") || name == "ACVRMS" || name == "ACVRMSLimit")
                return Unit.type.Volt;
            return Unit.type.noType;
        }
    }
}
