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
