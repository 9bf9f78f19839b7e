namespace Common
{
    /// <summary>
    /// 工步的判断条件: 比较的参数, 比较后的跳转
    /// </summary>
    public class ConditionStep
    {
        public enum type
        {
            None,
            SetUser_Condition,
            WaterCooler_Condition,
            VoltRate_Condition,
            TempRate_Condition,
            Environment_Condition,
            SetVar_Condition,
            BMSStatus_Condition,
            OCV_Condition,
            ACR_Condition,
            PCSAuxStatus_Condition,
            CurrentValveOrder_Condition,
            VoltageValveOrder_Condition,
            POCStatus_Condition,
            PolarStatus_Condition,
            PolarityStatus_Condition,
            Resistance_Condition,
            InstrumentStatus_Condition,
            AuxChlVoltage_Condition,
            AuxChlAll_Condition,
            Current,
            Volt,
            RefVolt,
            ACVRMS,
            FeedbackVolt,
            Power,
            DigitalIn,
            IRQCStatus,
            BMSSettFlag,
            Temp,
            IR,
            TemperatureC3xxx,
            ResTemp,
            FuncGenOut,
            PwrFuncGenOut,
            LithiumCellTemp,
            LithiumCellVolt,
            LithiumCellPos,
            SOC,
            INPUTUSM,
            OUTPUTUSM,
            INPUTU,
            OUTPUTU,
            INPUTVA,
            OUTPUTVA,
            INPUTPhase,
            OUTPUTPhase,
            I,
            NAH,
            NAH24H,
            TemperatureC3xxxHot,
            VH
        }

        public enum jumpType
        {
            None,
            Next,
            And,
            Execute_Abort,
            Execute_Continue,
            Execute_GoumpLabel,
            Execute_StepNumber
        }

        public enum SetType
        {
            Temporary,
            Save
        }

        public static string Text(type t)
        {
            return EnumText.Get("Condition_", t);
        }

        public static string Text(jumpType t)
        {
            return EnumText.Get("Jump_", t);
        }

        public string Expression { get; set; } = string.Empty;
        public string ExpressionName { get; set; } = string.Empty;

        /// <summary>
        /// 判断参数的物理量
        /// </summary>
        public static Unit.type UnitType(type t)
        {
            switch (t)
            {
                case type.Current:
                case type.I:
                    return Unit.type.Curr;
                case type.Volt:
                case type.RefVolt:
                case type.FeedbackVolt:
                case type.ACVRMS:
                case type.LithiumCellVolt:
                case type.AuxChlVoltage_Condition:
                    return Unit.type.Volt;
                case type.Power:
                    return Unit.type.Pow;
                case type.Temp:
                case type.LithiumCellTemp:
                case type.ResTemp:
                case type.TemperatureC3xxx:
                case type.TemperatureC3xxxHot:
                    return Unit.type.Temp;
                case type.IR:
                case type.Resistance_Condition:
                    return Unit.type.IR;
            }
            return Unit.type.noType;
        }

        /// <summary>
        /// 由显示文字得到跳转方式, 没有对应的为None
        /// </summary>
        public static jumpType TextToJumpType(string text)
        {
            foreach (jumpType t in System.Enum.GetValues(typeof(jumpType)))
            {
                if (Text(t) == text)
                    return t;
            }
            return jumpType.None;
        }
    }
}
