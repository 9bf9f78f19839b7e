/*
 * Models one condition row of a test step: the quantity checked (ConditionType, a Variable,
 * VarType with VarNumber, or an expression), its comparison (Compare or CompareType) with Value,
 * and where control goes when it holds (JumpLine, StepID or a list of N2 goto targets). Nested
 * enums name the condition kinds, sources, limit kinds and jump kinds, and static arrays give the
 * fixed menus used when editing. Static Text and TextTo pairs convert each enum to display text
 * and back by scanning its members. The parameter objects for compound conditions stay null until
 * set, and Clone copies them by reference.
 */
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
            /// <summary>
            /// Step is member 0 and also the initial value of GlobleType.
            /// </summary>
            Step,
            Expression,
            Groble,
            Smbus,
            /// <summary>
            /// 设置全局变量(由条件写入)
            /// </summary>
            ISGloble,
            user,
        }

        /// <summary>
        /// 条件值的函数: 无、空(不取函数)、随机数
        /// </summary>
        public enum FuncType
        {
            /// <summary>
            /// None (0) is the initial value of Function; Empty is left out of DefaultFuncType, so
            /// it cannot be picked from that menu.
            /// </summary>
            None,
            Empty,
            Random,
        }

        /// <summary>
        /// 限制条件的种类
        /// </summary>
        public enum LimitConditionType
        {
            /// <summary>
            /// None (0) is the initial value of LimitExpressionType.
            /// </summary>
            None,
            cycle,
            LimitVoltExpression,
            LimitCurrExpression,
            LimitTemp,
            LimitPress,
            LimitdVdt,
            CompareHigh,
            CompareLow,
            途中EXIT,
            限界値1,
            限界値2,
        }

        public enum type
        {
            /// <summary>
            /// None is 0, so a new ConditionStep has ConditionType None until it is set; TextToType
            /// also returns None for unknown text, so None can mean either case.
            /// </summary>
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
            計数,
            /// <summary>
            /// 设置电流参数、设置电压参数(010 条件行)
            /// </summary>
            SetCurrParam,
            SetVolParam,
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
            /// <summary>
            /// None is 0; it is both the initial JumpLine and the result of TextToJumpType for
            /// unknown text.
            /// </summary>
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
            Goto10PPMFaildList,
            /// <summary>
            /// 不认识、无效与跳过
            /// </summary>
            Unknown,
            Invalid,
            ifSkip,
            True,
            JumpLast,
            StepUp,
            /// <summary>
            /// 以下由调用者以大小比较判断：DBG 之后到 KeySightComm 为仪器通讯，BmsTrigger 之后到 CloseHotTest 为 BMS 触发，
            /// STOP 之前为跳转，Last 与 Run 之间为工步号
            /// </summary>
            DBG,
            KeySightComm,
            BmsTrigger,
            CloseHotTest,
            STOP,
            Last,
            Run,
            /// <summary>
            /// 跳回所在IF组合自身(流程图中目标为IF本身)
            /// </summary>
            SELECTED,
            /// <summary>
            /// 010 流程图: 否则如果分支、跳到结束工步
            /// </summary>
            IfElseIf,
            End
        }

        /// <summary>
        /// These public fields start as empty strings rather than null, and Value starts at 0.
        /// </summary>
        public string Variable = "";
        public string Compare = "";
        public double Value;
        public string Action = "";
        public string StepID = "";
        public string Comment = "";

        public static string Text(type t)
        {
            return EnumText.Get("Condition_", t);
        }

        public SetType GlobleType { get; set; } = SetType.Step;
        /// <summary>
        /// 写入的全局变量与比较的全局变量
        /// </summary>
        public Expression.ValueType ISGlobleVarID { get; set; }
        public Expression.ValueType GlobleVarUserID { get; set; }
        public FuncType Function { get; set; } = FuncType.None;
        public IfFuncationParam FuncParam { get; set; }
        /// <summary>
        /// 自定义变量: 类型字母与编号, 如 V12
        /// </summary>
        public char VarType { get; set; }
        /// <summary>
        /// VarNumber is a ushort, so numbers run from 0 to 65535; an unset VarType is the char
        /// '\0'.
        /// </summary>
        public ushort VarNumber { get; set; }
        public int AuxID { get; set; }
        /// <summary>
        /// Compare (text) and CompareType are separate members; setting one does not change the
        /// other.
        /// </summary>
        public CompareBase.compareType CompareType { get; set; } = CompareBase.compareType.None;
        public LimitConditionType LimitExpressionType { get; set; } = LimitConditionType.None;
        public bool TimeGoTo { get; set; }
        /// <summary>
        /// 复合条件的参数
        /// </summary>
        public WaterParam WaterParamm { get; set; }
        /// <summary>
        /// These parameter objects, like FuncParam and WaterParamm above, start null, and Clone
        /// shares them with the copy instead of duplicating them.
        /// </summary>
        public EnvironmentParam Environment { get; set; }
        public BmsTriggerSendSignal BmsSendSignal { get; set; }
        public RateParam VoltRate { get; set; }
        public RateParam TempRate { get; set; }
        public RateParam PressRate { get; set; }
        public AdapterCondition AdapterCnd { get; set; }
        public ConvertFunCondition ConvertFunCnd { get; set; }
        public AdapterParamSetCondition AdapterParamSetCnd { get; set; }
        public PlcStatusCond PlcCnd { get; set; }

        /// <summary>
        /// 条件编辑中可选的条件：一般、LG 与 CLAB 启动方式
        /// </summary>
        public static type[] DefaultType = {
            type.Time, type.Current, type.Volt, type.Power, type.Temp, type.IR, type.SOC, type.VoltRate_Condition, type.TempRate_Condition,
            type.PressRate, type.Environment_Condition, type.WaterCooler_Condition, type.SetVar_Condition, type.Expression, type.BmsSendSignal,
            type.Adapter, type.ConvertFun, type.AdapterParamSet, type.PlcData, type.AND
        };

        /// <summary>
        /// A subset of DefaultType: time, the basic measurements and expression, ending with AND.
        /// </summary>
        public static type[] DefaultLgType = {
            type.Time, type.Current, type.Volt, type.Power, type.Temp, type.Expression, type.AND
        };

        /// <summary>
        /// DefaultType without PressRate, WaterCooler_Condition, Adapter, ConvertFun,
        /// AdapterParamSet and PlcData.
        /// </summary>
        public static type[] DefaultClabType = {
            type.Time, type.Current, type.Volt, type.Power, type.Temp, type.IR, type.SOC, type.VoltRate_Condition, type.TempRate_Condition,
            type.Environment_Condition, type.SetVar_Condition, type.Expression, type.BmsSendSignal, type.AND
        };

        /// <summary>
        /// Execute_GoumpLabel and every member after Execute_StepNumber are left out, so none of
        /// them can be picked from this menu.
        /// </summary>
        public static jumpType[] DefaultJumpType = {
            jumpType.Next, jumpType.And, jumpType.Execute_Abort, jumpType.Execute_Continue, jumpType.Execute_StepNumber
        };

        public static FuncType[] DefaultFuncType = { FuncType.None, FuncType.Random };

        /// <summary>
        /// The overload is chosen by the argument's enum type, and each enum uses its own text
        /// prefix, so the same member name, such as None, maps to different texts.
        /// </summary>
        public static string Text(FuncType t)
        {
            return EnumText.Get("Func_", t);
        }

        /// <summary>
        /// 由显示文字得到条件类型, 不认识的为 None
        /// </summary>
        public static type TextToType(string text)
        {
            // Scans members in numeric order and returns the first whose text equals the input, so
            // when two texts are equal the lower value wins.
            foreach (type t in System.Enum.GetValues(typeof(type)))
            {
                if (Text(t) == text)
                    return t;
            }
            return type.None;
        }

        public static FuncType TextToFuncType(string text)
        {
            // Calls the FuncType overload of Text because t is declared as FuncType; unknown text
            // gives None, not Empty.
            foreach (FuncType t in System.Enum.GetValues(typeof(FuncType)))
            {
                if (Text(t) == text)
                    return t;
            }
            return FuncType.None;
        }


        public static string Text(jumpType t)
        {
            return EnumText.Get("Jump_", t);
        }

        /// <summary>
        /// Both start empty, so ToString returns an empty string rather than null for a new object.
        /// </summary>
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
            // Joins with a bare comma. GetGotoList trims each piece, so this output parses back to
            // the same list as long as every goto text is known and contains no comma.
            get { return string.Join(",", ListN2Goto.Select(g => ExpressionN2Group.Text(g))); }
        }

        /// <summary>
        /// 由逗号分隔的去向文字得到去向, 不认识的略去
        /// </summary>
        public static List<ExpressionN2Group.GotoType> GetGotoList(string text)
        {
            List<ExpressionN2Group.GotoType> list = new List<ExpressionN2Group.GotoType>();
            // Null input is treated as empty. Each piece is trimmed, so two known texts separated
            // by a comma and a space give two entries in that order, and repeated texts stay
            // repeated.
            foreach (string item in (text ?? string.Empty).Split(','))
            {
                ExpressionN2Group.GotoType t = ExpressionN2Group.TextToGotoType(item.Trim());
                // Text that TextToGotoType does not know comes back as None and is dropped, so the
                // result may be shorter than the number of pieces.
                if (t != ExpressionN2Group.GotoType.None)
                {
                    list.Add(t);
                }
            }
            return list;
        }

        public string ToolTip()
        {
            // Example: ExpressionName "N1", Expression "V>4.2" and one goto give "N1: V>4.2 Goto:
            // " followed by that goto's text.
            return ExpressionName + ": " + Expression + " Goto: " + N2GotoStr;
        }

        public ConditionStep Clone()
        {
            // MemberwiseClone copies every field, so parameter objects such as FuncParam,
            // WaterParamm and PlcCnd stay shared with the original. Only ListN2Goto is replaced on
            // the next line, so editing the copy's gotos leaves the original untouched.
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
            // Only the kinds listed below map to a unit; rates, SOC, time and every other kind
            // return noType. Example: type.I gives Curr, type.SOC gives noType.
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
            // Calls the jumpType overload of Text. Unknown text gives None, which is also what an
            // unset JumpLine holds.
            foreach (jumpType t in System.Enum.GetValues(typeof(jumpType)))
            {
                if (Text(t) == text)
                    return t;
            }
            return jumpType.None;
        }
    }
}
