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
            string name = Resource.Resource.ResourceManager.GetString("Condition_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }

        public static string Text(jumpType t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Jump_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
