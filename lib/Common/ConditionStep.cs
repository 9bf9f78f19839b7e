using System;
using System.Collections.Generic;
using System.Linq;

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
            VH,
            /// <summary>
            /// 二级保护的组合表达式
            /// </summary>
            N2Expression,
            AND,
            Adapter,
            AdapterParamSet,
            AnodeAging,
            AnodeAgingDif,
            AnodeAgingOR,
            BmsSendSignal,
            BmsTriggerSendSignal,
            CanID,
            CompareIndex,
            Condition,
            ConditionSetValue,
            ConvertFun,
            CurrDiff,
            DBC,
            DbcData,
            DbcStart,
            DlgRun,
            ExValue,
            Expression,
            INet,
            IfCan,
            InValid,
            Network,
            PlcData,
            PlcReady,
            PlcStatusCondition,
            PressRate,
            RateBar,
            RateCurrent,
            RateVoltage,
            Run,
            Set,
            SetStart,
            SetStop,
            SimDischarge,
            SimPretreatment,
            SimRetention,
            SimurlAgingStatus,
            SmbusData,
            SmbusReceive,
            Time,
            WaterTimer,
            acr,
            adapterCommTime,
            alarm,
            bmsCommTimeAdjacencyInterval,
            bmsCommTimeTransmit,
            compSetGlobal,
            compSetThrow,
            door,
            endMode,
            endPower,
            expRate,
            line,
            mdoor,
            mode,
            modeSwitch,
            ocv,
            ocvTest,
            polar,
            pwa,
            stDuration,
            stIf,
            stOhmRegu,
            stVoltRegu,
            state,
            syncParam,
            upperCapacityG,
            upperTempG,
        }

        /// <summary>
        /// 条件的来源: 工步参数、DBC 信号、SMBUS 寄存器
        /// </summary>
        public enum CndType
        {
            STEP,
            DBC,
            SMBUS
        }

        public enum jumpType
        {
            None,
            Next,
            And,
            Execute_Abort,
            Execute_Continue,
            Execute_GoumpLabel,
            Execute_StepNumber,
            /// <summary>
            /// 转到二级保护的去向(N2 模式 / CPief 10PPM 模式)
            /// </summary>
            GotoN2FaildList,
            Goto10PPMFaildList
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
        public type ConditionType { get; set; }
        public jumpType JumpLine { get; set; }

        /// <summary>
        /// 组合表达式成立后的去向
        /// </summary>
        public List<ExpressionN2Group.GotoType> ListN2Goto { get; set; } = new List<ExpressionN2Group.GotoType>();

        /// <summary>
        /// 去向的文字, 以逗号分隔
        /// </summary>
        public string N2GotoStr
        {
            get { return string.Join(",", ListN2Goto.Select(g => ExpressionN2Group.Text(g))); }
        }

        /// <summary>
        /// 由逗号分隔的去向文字得到去向, 不认识的略去
        /// </summary>
        public static List<ExpressionN2Group.GotoType> GetGotoList(string text)
        {
            List<ExpressionN2Group.GotoType> list = new List<ExpressionN2Group.GotoType>();
            foreach (string item in (text ?? string.Empty).Split(','))
            {
                ExpressionN2Group.GotoType t = ExpressionN2Group.TextToGotoType(item.Trim());
                if (t != ExpressionN2Group.GotoType.None)
                {
                    list.Add(t);
                }
            }
            return list;
        }

        public string ToolTip()
        {
            return ExpressionName + ": " + Expression + " Goto: " + N2GotoStr;
        }

        public ConditionStep Clone()
        {
            ConditionStep step = (ConditionStep)MemberwiseClone();
            step.ListN2Goto = new List<ExpressionN2Group.GotoType>(ListN2Goto);
            return step;
        }

        /// <summary>
        /// 表格中显示组合的名字
        /// </summary>
        public override string ToString()
        {
            return ExpressionName;
        }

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
