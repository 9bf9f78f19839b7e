using System;

namespace Common
{
    /// <summary>
    /// 工步的一个条件：变量、比较、数值，满足后的动作与跳转工步
    /// </summary>
    public class ConditionStep
    {
        /// <summary>
        /// 设置的对象：工步变量、表达式、全局变量、SMBUS
        /// </summary>
        public enum SetType
        {
            Step,
            Expression,
            Groble,
            Smbus,
        }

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

        public string Variable = "";
        public string Compare = "";
        public string Value = "";
        public string Action = "";
        public string StepID = "";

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
