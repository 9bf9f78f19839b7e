/*
 * Defines every step type known across the supported device families as one enum, together with
 * the per-model lists of offered types. Helpers convert a type to and from its text and classify
 * it as charge, discharge or constant power/resistance. Members take implicit values counted up
 * from None = 0 in declaration order, and callers compare types by size (e.g. t > EXP). Inserting
 * or moving a member therefore changes the meaning of such comparisons and of any stored number.
 */
using System;

namespace Common
{
    /// <summary>
    /// 工步类型
    /// </summary>
    public class StepType
    {
        /// <summary>
        /// START is 1, END 2, Rest 3, CCChg 4 and so on; appending after the last member keeps
        /// every existing value.
        /// </summary>
        public enum type
        {
            /// <summary>
            /// Zero, so it is the default of an unset field and what GetStepType returns for
            /// unknown text.
            /// </summary>
            None = 0,
            START,
            END,
            Rest,
            CCChg,
            CCDChg,
            CCCVChg,
            CCCVDChg,
            CVChg,
            CVDChg,
            CPChg,
            CPDChg,
            CPCVChg,
            CPCVDChg,
            CRChg,
            CRDChg,
            CRCVChg,
            CRCVDChg,
            Cycle,
            Pulse,
            Slope,
            Follow,
            Ctrl,
            SubStep,
            Pause,
            Goto,
            DCR,
            Sim,
            SetVar,
            Atl,
            AuxCtrl,
            BmsCtrl,
            CCCR_Chg,
            CRC_MTR_CODE,
            CUR_CHANGE_OR_VOLT_GET,
            CUR_CHANGE_OR_WAIT,
            CapTest,
            CycleJump,
            CycleRestart,
            CycleStart,
            DCC,
            DIR,
            DJ,
            DURA_CHANGE,
            DpuPress,
            EIS,
            EndCtrl,
            Err,
            FormationRecord,
            Function,
            Gen,
            If,
            If2,
            IrTest,
            JUMP_TARGET,
            LOOP_CHARGE_DCHARGE,
            LimitAdd,
            Listen,
            Mix,
            Normal,
            OCV,
            PCCCVChg,
            Record,
            SEGMENT,
            SELFDEFINE,
            SOCAdjustStep,
            Sleep,
            StopIf,
            TML,
            UserStep,
            ZW,
            chg_dchg,
            dc_dchg,
            dcirCtrl,
            step,
            valueSet,
            work,
            /// <summary>
            /// Identifiers with non-ASCII letters are ordinary enum names here; Text returns them
            /// unchanged and GetStepType matches them by exact spelling.
            /// </summary>
            排程,
            批次分割,
            片間ENRAINS,
            片間DISRAINS,
            容能測定,
            自動設定煩送,
            絶縁抵抗測定,
            ＨＶチェック,
            前処理CC充電,
            前処理CC放電,
            充電,
            放電,
            前処理CCCV充電,
            /// <summary>
            /// 010 工步编辑器的工步: 流程图节点、IF 表达式、设置循环时间、消息与控制类工步
            /// </summary>
            Automation,
            Moudle,
            Flow,
            Time,
            IfExpress,
            SetCycleTime,
            CommonMessage,
            CustomMessage,
            DelayByCycle,
            ActivePowerDown,
            TextMessage,
            LedControl,
            /// <summary>
            /// 9s设备工步: 循环开始/结束、IF结束、整体条件行、测试与阻抗类工步
            /// </summary>
            Loop,
            LoopEnd,
            IFEnd,
            wholecondition,
            CVCur,
            ITest,
            GroundTest,
            ImpedanceTest,
            ACR,
            IMP,
            AuxV,
            SetConstantPressure,
            CV_CCCV_Charge,
            LoopTest,
            BinaryTest,
            PWR,
            PPS,
            DCIR_Charge,
            DCIR_Discharge,
            MCMR,
            EndCtrlPanel1,
            EndCtrlPanel2,
            Other,
            电池,
            设备放气,
            壳压测试,
            msr等待充电,
            风扇等待充电,
            电池转open,
            预留灌液,
            后加液,
            后加手动,
            结束Log为OFF,
            设定调试项,
            设定研发log开关,
            化成前max与min计算,
            FlowContrl_Else,
            CloseTask,
            CloseTask_Name,
            ChamberCommand,
            /// <summary>
            /// 以下为扩展工步, 调用者以大小比较判断 (t > EXP, t > DBC, t >= JSON ...)
            /// </summary>
            EXP,
            DBC,
            JSON,
            BackOff,
            AUXTEMPGET,
            PLC_CAN_CMD,
            tempDiffOut,
            /// <summary>
            /// 控制工步: CtrlIr 之后依次对应 ControlStep.CtrlType
            /// </summary>
            CtrlIr,
        }

        /// <summary>
        /// Each array is a fixed list of types in the order shown. END is last in each except
        /// NormalStepTypeColleges, where Pulse and Slope follow it.
        /// </summary>
        public static type[] DefaulStepTypeColleges = {
            type.Rest, type.CCChg, type.CCDChg, type.CVChg, type.Cycle, type.Pause, type.END
        };

        public static type[] NormalStepTypeColleges = {
            type.Rest, type.CCChg, type.CCDChg, type.CCCVChg, type.CVChg, type.Cycle, type.Pause, type.END, type.Pulse, type.Slope
        };

        /// <summary>
        /// The full set behind most lists below; DisplayStepType is this set with EIS added before
        /// END.
        /// </summary>
        public static type[] AllStepTypeColleges = {
            type.Rest, type.CCChg, type.CCDChg, type.CCCVChg, type.CCCVDChg, type.CVChg, type.CVDChg, type.CPChg, type.CPDChg,
            type.CPCVChg, type.CPCVDChg, type.CRChg, type.CRDChg, type.CRCVChg, type.CRCVDChg, type.Cycle, type.Pulse, type.Slope,
            type.Follow, type.Ctrl, type.SubStep, type.Pause, type.Goto, type.DCR, type.Sim, type.SetVar, type.END
        };

        /// <summary>
        /// 工步设置中列出的工步类型(可启用/改名/改色); 9s设备, 各启动模式各有一份
        /// </summary>
        public static type[] DisplayStepType = {
            type.Rest, type.CCChg, type.CCDChg, type.CCCVChg, type.CCCVDChg, type.CVChg, type.CVDChg, type.CPChg, type.CPDChg,
            type.CPCVChg, type.CPCVDChg, type.CRChg, type.CRDChg, type.CRCVChg, type.CRCVDChg, type.Cycle, type.Pulse, type.Slope,
            type.Follow, type.Ctrl, type.SubStep, type.Pause, type.Goto, type.DCR, type.Sim, type.SetVar, type.EIS, type.END
        };

        /// <summary>
        /// The 9s list adds Sleep and leaves out the CP-CV and CR forms as well as Pulse, Slope,
        /// Follow and the other control types.
        /// </summary>
        public static type[] DisplayStepType9s = {
            type.Rest, type.CCChg, type.CCDChg, type.CCCVChg, type.CCCVDChg, type.CVChg, type.CVDChg, type.CPChg, type.CPDChg,
            type.Cycle, type.Pause, type.Sleep, type.END
        };

        public static type[] DisplayStepTypeLg = {
            type.Rest, type.CCChg, type.CCDChg, type.CCCVChg, type.CVChg, type.Cycle, type.Pulse, type.EIS, type.END
        };

        public static type[] DisplayStepTypeMiniCell352 = {
            type.Rest, type.CCChg, type.CCDChg, type.CCCVChg, type.CVChg, type.Cycle, type.END
        };

        public static type[] DisplayStepTypeWX = {
            type.Rest, type.CCChg, type.CCDChg, type.CCCVChg, type.CCCVDChg, type.CVChg, type.CPChg, type.CPDChg, type.Cycle, type.Pause, type.END
        };

        /// <summary>
        /// 类型的显示文字
        /// </summary>
        public static string Text(type t)
        {
            // The enum name itself, e.g. CCCVChg gives "CCCVChg", so Text and GetStepType
            // round-trip.
            return t.ToString();
        }

        /// <summary>
        /// 由显示文字得到类型，不认识的文字为 None
        /// </summary>
        public static type GetStepType(string str)
        {
            type t;
            // The text is trimmed and matched case-sensitively: " CCChg " gives CCChg, and "ccchg"
            // gives None. Enum.TryParse also accepts digits, so "4" gives CCChg, and any integer
            // text succeeds even when no member has that value.
            if (!string.IsNullOrWhiteSpace(str) && Enum.TryParse(str.Trim(), out t))
            {
                return t;
            }
            return type.None;
        }

        /// <summary>
        /// 中位机执行并编号的工步(除了空行与开始)
        /// </summary>
        public static bool IsZwjStep(type t)
        {
            // END and every other non-empty type counts.
            return t != type.None && t != type.START;
        }

        public static bool IsCharge(type t)
        {
            // Only the CC, CV, CP and CR charge forms qualify. Types outside this list return
            // false, even with Chg in their names, such as PCCCVChg or CCCR_Chg.
            switch (t)
            {
                case type.CCChg:
                case type.CCCVChg:
                case type.CVChg:
                case type.CPChg:
                case type.CPCVChg:
                case type.CRChg:
                case type.CRCVChg:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsDisCharge(type t)
        {
            // Mirrors IsCharge for the discharge forms; no type is in both lists.
            switch (t)
            {
                case type.CCDChg:
                case type.CCCVDChg:
                case type.CVDChg:
                case type.CPDChg:
                case type.CPCVDChg:
                case type.CRDChg:
                case type.CRCVDChg:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 恒功率、恒阻工步
        /// </summary>
        public static bool IsCPCR(type t)
        {
            // Covers both directions, so CPDChg and CRCVChg are both true, while CCChg is false.
            switch (t)
            {
                case type.CPChg:
                case type.CPDChg:
                case type.CPCVChg:
                case type.CPCVDChg:
                case type.CRChg:
                case type.CRDChg:
                case type.CRCVChg:
                case type.CRCVDChg:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 是否充电或放电工步
        /// </summary>
        public static bool IsChargeOrDisCharge(type t)
        {
            // Step9.CheckStep uses this to decide whether a step needs a setpoint. Rest, Cycle and
            // every type outside the fourteen listed forms give false.
            return IsCharge(t) || IsDisCharge(t);
        }
    }
}
