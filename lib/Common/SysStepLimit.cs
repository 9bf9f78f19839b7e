/*
 * Defines every step limit, record, protection and setting item as one enum, with helpers built on
 * its order and names. Marker members split the enum into groups. IsMark and Range use these
 * markers to build item lists, such as AllLimitType for the other-parameters page. Text and
 * TextToType map items to and from display text through EnumText. UnitType derives each item's
 * physical quantity from its member name, and IsVisableInStep uses that to drop current, capacity
 * and energy items from steps with no current. The static arrays fix the default columns and
 * window items for different device families.
 */
using System.Linq;

namespace Common
{
    /// <summary>
    /// 工步参数的限值项
    /// </summary>
    public class SysStepLimit
    {
        /// <summary>
        /// Members have no explicit values, so each equals its position. Inserting one in the
        /// middle shifts the numbers of all later members, changes which members fall inside each
        /// Range, and changes the numbers GetMap shows. Renaming a member can also change its
        /// UnitType, since that reads names.
        /// </summary>
        public enum type
        {
            /// <summary>
            /// None is 0, the value of an unset field. StepValueParam.Type starts as None,
            /// TextToType returns it for unknown text, and AllType leaves it out.
            /// </summary>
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
            TempAux,
            /// <summary>
            /// 工步表的列与工步值，以下各项按调用者的大小比较排列
            /// </summary>
            PropI,
            CurrentRange,
            EndT,
            EndV,
            PropC,
            PropS,
            UCtrlDef,
            Expression,
            DataTimeRec,
            DataVoltRec,
            DataCurrentRec,
            DataCapRec,
            DataTempRec,
            ExpressionLimit,
            Smart,
            TempProtectLimit,
            PropIsCheckCANStatus,
            DataDCRRec,
            DataT2TRec,
            DataT3TRec,
            StepSteps,
            AuxTempBalanceCheckEnable,
            EndC,
            StepStartRange,
            StepStartValue,
            PropV,
            VoltageRange,
            EndVoltType,
            PropWActionV,
            WaitTime,
            PropVCutoffCondition,
            EndSocLimit,
            TimeGoto,
            SimeSignal,
            TerminateSignal,
            PropTime,
            PropGoto,
            GotoUploadChl,
            StepEndRange,
            StepEndValue,
            HideUBackUp,
            ExpressionMax,
            ExpressionMin,
            PropWAction,
            PropTemperatureMode,
            PropSmartSet,
            PropRelaxLogUploadGatherType,
            WaitSoc,
            WaitSoh,
            PropRelaxLogUploadActionType,
            PropLogUploadType,
            CabinetSignalAction,
            PropSmartMode,
            AdvParam23Value,
            HideU,
            ListControlS,
            ListControlU,
            Hide,
            ControlS,
            PropIRestrict,
            PropDCRRecord,
            AssignProp,
            OCV_V1_delta,
            PropLogStartVoltageAbsolute,
            PropLogInterval,
            PropVCutoffConditionValue,
            PropVCutoffConditionDif,
            StepNo,
            CSetCu,
            CSetVo,
            r_rate,
            r_resis,
            StepToVo,
            StepToCu,
            SetVo,
            StepToCa,
            StepToCp,
            Rate,
            VloV,
            VhiV,
            IloA,
            IhiA,
            CorrV,
            CorrC,
            VloOffsetV,
            StepToEa,
            IhiOffsetA,
            VhiOffsetV,
            StepToEp,
            StepToTime,
            TempLo,
            IloOffsetA,
            TempHi,
            Time,
            Chmd,
            SetPw,
            Resis,
            ICorr,
            LoopCount,
            StepToPw,
            V_Range_Hi,
            V_Range_Lo,
            Priority_info,
            Guid,
            PowerMeterPriority,
            CSetAccu_Action,
            PatternGenDelay,
            Delta_V_Time,
            FAN_Action,
            CSetInequityVo,
            CSetInequityCu,
            CALoaderVLoVCheck,
            CALoaderVHiVCheck,
            DeviceSyncStepNo,
            BufferStepCount,
            LgcySyncType,
            SyncSetDelta_T,
            MDSyncMasterOnly,
            CSetHrsVo,
            CSetHrsCu,
            PreStepAlwaysRebalance,
            Memo,
            ItemStart,
            ItemEnd,
            CCCV_Chg_ItemStart,
            CCCV_Chg_ItemEnd,
            CPD_Chg_ItemStart,
            CPD_Chg_ItemEnd,
            PwLimit,
            UNDEF,
            Rate_i,
            delay,
            Condition_DaC,
            Condition_Current,
            Capacity,
            OriginalCapacity,
            DaC,
            Voltage_UL,
            Voltage_LL,
            Current_UL,
            Current_LL,
            DaC_UL,
            DaC_LL,
            Voltage_Safety,
            DaC_Safety,
            Current_Safety,
            Power_Safety,
            Capacity_Safety,
            HoldOff_Safety,
            Condition_Voltage,
            Voltage,
            Cut_CV,
            Rate_cv,
            Def_Capacity,
            VUpper,
            Cutoff_V,
            dV_dt_SS,
            Cutoff_I,
            VUpperTime,
            LowPowRestart,
            Power_UL,
            Power_LL,
            Delta_Voltage,
            Cut_IL,
            Bounce_DV,
            HOT,
            COT,
            UV,
            Main_DaC,
            Main_Current,
            Loop_Cnt,
            sec,
            Delta_DaC,
            Delta_Current,
            Jump_Step,
            hour,
            Jump_Threshold,
            min,
            Delta_Time,
            Bounce_DI,
            Pattern_Count,
            Pattern_Step,
            Current_Rate,
            End_Current,
            End_Current_Rate,
            Mode,
            Limit_Voltage,
            Limit_Current,
            Limit_Power,
            Compare,
            Compare_Value,
            NormalNextStepID,
            Repeat,
            DV_TIME,
            DI_TIME,
            CCCV_MEA_LIMT_CURR,
            FINISH_SHOW_FORM,
            UPPER_VOLTAGE_PROTECTION,
            LOWER_VOLTAGE_PROTECTION,
            PERCENTN,
            Load_Resistance,
            Catalog,
            Limit_Capacity,
            Limit_Energy,
            LimitTime,
            IR_CURR_SLOPE,
            Compare_Or_And,
            CcApprovePolarity,
            CCCV_Any_EndCurrent,
            CP_CONST_CURRENT_SIGNAL,
            Skip_For_Single_BMS_CalMea,
            Ctrl_ModeChange,
            Limit_Deltat,
            Clear,
            EDITABLE_VALUE_TOGGLE_BUTTON,
            Delete_Voltage,
            Limit_Value_SOC,
            Limit_Value_CVC,
            Limit_Value_MCR,
            Limit_Value_NoData,
            Set_Capacity,
            Button_VChg,
            Button_VChgEx,
            Button_DChgTime,
            SMU_Cmd_type,
            SMU_Out,
            Button_Normal_Capacity,
            Button_ChgCapacity,
            Button_DChgCapacity,
            Button_ChgTime,
            Button_Clear,
            EDITABLE_STEP_TOGGLE_BUTTON,
            Ctrl_Start_Step_ID,
            Ctrl_Repeat,
            ACLoadStep_ID,
            CELL_TYPE,
            StopTimeGoTo,
            BagWeight,
            CutoffRate,
            BagPressure,
            GroupPauseSoc,
            StepDensity,
            GroupPauseVolt,
            ParamStableTime,
            Rt,
            Other,
            Curr,
            CutoffCurr,
            CurrExpression,
            VoltExpression,
            Cap,
            CapExpression,
            Range,
            CycleCap,
            SubRecord1,
            SubRecord2,
            SubRecord3,
            BmsCommTime,
            dVdt,
            CapEnergyEngineer,
            Cutoff,
            Limit,
            Endcut,
            ChgDchgHoldTime,
            PressDiffVolt,
            LowLimit,
            HighLimit,
            LowLimitMult,
            HighLimitMult,
            IfExpressionLimit,
            AtlExpressionLimit,
            AtlHighLimit,
            BmsExpressionLimit,
            BmsHighLimit,
            LimitCurr,
            LimitVolt,
            LIMIT_VOLT_H,
            EDIT_POINT_VOLT,
            EDIT_POINT_CURR,
            ADJUST_RANGE_AUTO,
            LimitPow,
            AUX_VOLT_L,
            AUX_VOLT_H,
            AUX_VOLT,
            AUX_TEMP_L,
            AUX_TEMP_H,
            ACR_VOLT,
            IF_VOLT,
            IF_VOLT2,
            VAR_VOLT,
            VAR_VOLT2,
            DCC_PRT_VOLT_L,
            DCC_PRT_VOLT_H,
            DCC_SCAN_VOLT,
            DCC_SCAN_VOLT2,
            ACR_VOLT_L,
            ACR_CURR,
            IF_CURR,
            IF_CURR2,
            VAR_CURR,
            VAR_CURR2,
            ACR_AUXV,
            IF_AUXV,
            IF_AUXV2,
            VAR_AUXV,
            ACR_AUXT,
            IF_AUXT,
            IF_AUXT2,
            VAR_AUXT,
            VAR_AUXT2,
            DCC_PRT_AUXT_L,
            DCC_PRT_AUXT_H,
            EDIT_POINT_IR,
            ACR_AUX,
            VAR_AUXV2,
            DCC_PRT_AUXV_L,
            DCC_PRT_AUXV_H,
            限界値1,
            限界値2,
            途中EXIT,
            LimitWaterCooler,
            LimitEnvironment,
            SignalLimit,
            BmsPrtValue,
            StepMinDuration,
            LimitdVdtEng,
            LimitCapEngValue,
            CutoffVolt,
            FormationPressure,
            CutoffSOC,
            ChangeCVPre,
            LimitRate,
            LimitCap,
            LimitEng,
            CutoffDeltaVolt,
            LimitIr,
            AuxLimitVoltH,
            AuxLimitVoltL,
            AuxLimitTempH,
            AuxLimitTempL,
            AuxLimitVolt,
            step,
            LimitTemp,
            LimitPress,
            LimitdVdt,
            StepType,
            STEP_NAME,
            OtherValue,
            RCD,
            TimeOrGoTo,
            CalRef_Vdative,
            CalRef_Cnstant,
            SingleStepCompareValue,
            Cell_Limit_Cnstant,
            SingleStepCompareRefValue,
            Cell_Limit_Vdative,
            CalRef_Freq,
            CalRef_AM,
            CalRef_Step_Fuc,
            CalRef_Proba_List,
            CalRef_Proba_Value,
            CalRef_Last2Value,
            AdpowerCode,
            CONDITIONS_EXPRESSION,
            PV_CHARGE_VOLT_STEP_DOWN_EXPRESSION,
            WATER_COOLER_PARAM,
            CHIENVIRONMENT,
            BMS_CHG_DCHG_SIG_LIMIT,
            BMS_TIMEOUT,
            DVDT_PARAM,
            CAPENG_START_PARAM,
            CVDC,
            CCDC,
            CRATE,
            ETA,
            TVDC,
            POWERDC,
            CUDC,
            OFFLINE_CAP,
            CCCV_VBATCUTOFF,
            STEP_TOLERANCE,
            SINE_U,
            AUX_CVDC,
            AUX_TVDC,
            AUX_COMPLEX_PWR,
            AUX_TEMPDC,
            AUX_SIM_TEMP,
            MAX_VOLT_PROTECT,
            MCV_VOLT_FLUC_THRES_MIN,
            MCV_VOLT_FLUC_THRES_MAX,
            SAFE_MIN_VOLT,
            SAFE_MAX_VOLT,
            CCV_EXCEPTION_MIN_VOLT,
            CCV_EXCEPTION_MAX_VOLT,
            PSU_OUTPUT_A,
            PSU_OUTPUT_B,
            PSU_ACTUAL_OUTPUT,
            MAX_CURR_PROTEACT,
            SAFE_MIN_CURR,
            SAFE_MAX_CURR,
            ACTUAL_CHG_POWER,
            ACTUAL_DCHG_POWER,
            AUX_OVER_VOLT,
            AUX_BELOW_VOLT,
            SAFE_MAX_AUXVOLT,
            SAFE_MIN_AUXVOLT,
            AUX_OVER_TEMP,
            AUX_BELOW_TEMP,
            SAFE_MAX_AUXTEMP,
            SAFE_MIN_AUXTEMP,
            STEADY_TEMP_BAND_MIN,
            STEADY_TEMP_BAND_MAX,
            SIM_TEMP_FOLLOW_AUX,
            AUX_CAPACITY,
            AUX_FORMULA_SETTING,
            CVC_SLOPE_PRE_TIME,
            CVC_SLOPE_PRE_RES,
            STEP_PERCENT,
            STEP_MS,
            NULL,
            SMB2,
            SMB3,
            SMB3_2,
            MIV3,
            MIV3_2,
            MI4,
            MI4_2,
            MOV3,
            MOV3_2,
            MO4,
            MO4_2,
            DBC_Bits,
            Depdv,
            MC,
            Finish,
            Rest,
            SwPump,
            Fire,
            Tvdvy,
            AhcDis,
            DeptwAhc,
            RateEndChg,
            DI,
            LogName,
            Tvdvt,
            AhTimeChg,
            AhcChg,
            AvgChg,
            Rc,
            AhTimeDis,
            AvgDis,
            Rd,
            DepdvAhc,
            DepdvCurr,
            RateChg,
            RE,
            VarVre,
            ChgwAhc,
            ChgwVol,
            DeptwVol,
            Last_RateCyc,
            Tvdayt,
            BatCurr,
            TemUp,
            ProtectTemDecrease,
            MainVoltDiffRange,
            Energy,
            SideEnergy,
            CycleIRCtrl,
            NoCheck,
            BAK,
            BFGSFall,
            DTDT,
            JoinResultCondition,
            构建校准曲线工步,
            构建脉冲电阻曲线,
            StepTimeExisted,
            ParamCount,
            Step_CapHigh,
            CVChgVoltAbsL,
            VoltLowCut,
            CurrHigh,
            EndLowTime,
            EndStartVolt,
            VoltRiseSpeed1,
            VoltDescend1,
            TbcPercentC,
            TbcPercentD,
            TempBoxH,
            TempBoxL,
            MultCap_dcir,
            MultCap_temp,
            XWJ_CANNOT_USED_IN_SLOPE,
            CannotUseNegativeVolt,
            adapterNoSupport,
            /// <summary>
            /// A group marker. IsMark keeps it out of every Range result.
            /// </summary>
            stepValueMax,
            /// <summary>
            /// 记录条件 (小于 recordValueMax)
            /// </summary>
            RecordTime,
            RecordVolt,
            RecordCurr,
            AuxRecordTime,
            AuxRecordVolt,
            AuxRecordTemp,
            Record1,
            Record2,
            Record3,
            /// <summary>
            /// A group marker. Range(stepValueMax, recordValueMax) would give RecordTime through
            /// Record3, the members between the two markers.
            /// </summary>
            recordValueMax,
            /// <summary>
            /// 保护条件 (小于 prtValueMax)
            /// </summary>
            PrtVoltL,
            PrtVoltLContinueTime,
            PrtVoltH,
            PrtEndVoltL,
            PrtEndVoltH,
            PrtCVContinueTime,
            PrtCurrL,
            PrtCurrH,
            PrtCapH,
            PrtCapL,
            PrtContinueTime,
            AuxPrtVoltL,
            AuxPrtVoltH,
            AuxPrtTempL,
            AuxPrtTempH,
            AuxPrtDiffVolt,
            DelayTime,
            DelayContinue,
            DelayMainAux,
            AuxTempContinueH,
            AuxTempContinueL,
            BoxTempH,
            BoxTempL,
            BoxPressH,
            BoxPressL,
            JumpValue,
            VoltInspect,
            VoltInspectCnd,
            DeltaVUpper,
            DeltaVLower,
            DeltaIUpper,
            DeltaILower,
            JumpDiff,
            StartDelay,
            StepStartVoltDelay,
            StepStartCurrDelay,
            StepStartCurrLowerDelay,
            ChgDchgTimePrt,
            CycleCCapChange,
            CycleDCapChange,
            CycleEndCCap,
            PowerBandPrtH,
            PowerBandPrtL,
            tapingBat,
            SwitchAuxE,
            CycleIRPrt,
            DtInvalid,
            BoxTemp,
            PressRate,
            VoltIntervalDiff,
            ChgDchgStartVoltRate,
            CycleCapTemp,
            CapCountEnable,
            VoltWiringPrt,
            prtInvalid,
            /// <summary>
            /// A group marker. The protection items are the members between recordValueMax and this
            /// one.
            /// </summary>
            prtValueMax,
            /// <summary>
            /// 平台电压 (小于 platValueMax)
            /// </summary>
            PlatVolt1,
            PlatVolt2,
            PlatVolt3,
            /// <summary>
            /// A group marker. Range(prtValueMax, platValueMax) would give PlatVolt1, PlatVolt2,
            /// PlatVolt3.
            /// </summary>
            platValueMax,
            /// <summary>
            /// The exclusive lower bound of AllLimitType: every member after this one, but not this
            /// one, is a limit item on the other-parameters page.
            /// </summary>
            pCurrRange,
            /// <summary>
            /// 其他设置
            /// </summary>
            weight,
            sohStep,
            switchJump,
            dataInvalid,
            calcuCapAndIR,
            WaterCooler,
            Environment,
            BmsLimit,
            BmsChgDchgLimit,
            BmsPrtSet,
            BmsCommTimeSet,
            CutoffAbsTime,
            dVdtInvalid,
            CapEngData,
            CapEngDot,
            Remark,
            /// <summary>
            /// 其他参数窗口(010): 一般(分组)行, 子记录, 循环容量启用, 特殊控制, 进液浓度, 温差时间截止, 电压容差
            /// </summary>
            General,
            Record,
            CycleCapacityEnable,
            SpecialControl,
            InSubConcentration,
            TempDiffTimeEnableCut,
            VoltTolerance,
            StepWaterValveSel,
            DmmRangeVal,
            /// <summary>
            /// 流程图工步窗口(010): 充电/放电容量与能量记录, 充电/放电最大电压
            /// </summary>
            StepChgCapacity,
            StepDchgCapacity,
            StepChgEnergy,
            StepDchgEnergy,
            充电最大电压,
            /// <summary>
            /// AllLimitType's upper bound is int.MaxValue, so members added after this one join
            /// that list automatically.
            /// </summary>
            放电最大电压
        }

        /// <summary>
        /// The display text comes from EnumText with the "StepLimit_" prefix.
        /// </summary>
        public static string Text(type t)
        {
            return EnumText.Get("StepLimit_", t);
        }

        /// <summary>
        /// 可隐藏的倍率列: 倍率电流、倍率电阻
        /// </summary>
        public enum STEP_HideableItem
        {
            /// <summary>
            /// Each member takes the number of a type member, so a cast between the two enums gives
            /// the matching limit item, e.g. r_cset_cu to LimitRate.
            /// </summary>
            r_cset_cu = type.LimitRate,
            r_cset_vo = type.r_resis,
        }

        /// <summary>
        /// 时间到后的动作: 停止(转下一工步之外的正常结束)、转下一工步
        /// </summary>
        public enum TimeToToType
        {
            /// <summary>
            /// Stop is 0 and Next is 1. TextToTimeToType returns these numbers as int.
            /// </summary>
            Stop,
            Next,
        }

        /// <summary>
        /// The choices offered for the time-to action, in display order.
        /// </summary>
        public static TimeToToType[] DefaultTimeGoToType = { TimeToToType.Stop, TimeToToType.Next };

        public static string Text(TimeToToType t)
        {
            return EnumText.Get("TimeTo_", t);
        }

        /// <summary>
        /// 由显示文字得到时间到的动作(数值), 不认识为 Stop
        /// </summary>
        public static int TextToTimeToType(string text)
        {
            // Compares the text with each member's display text and returns the first match. Text
            // that matches nothing, including empty text, gives Stop (0).
            foreach (TimeToToType t in System.Enum.GetValues(typeof(TimeToToType)))
            {
                if (Text(t) == text)
                {
                    return (int)t;
                }
            }
            return (int)TimeToToType.Stop;
        }

        /// <summary>
        /// True for None and the four group markers, none of which is a real item.
        /// </summary>
        private static bool IsMark(type t)
        {
            return t == type.None || t == type.stepValueMax || t == type.recordValueMax || t == type.prtValueMax || t == type.platValueMax;
        }

        /// <summary>
        /// Walks all members in ascending value order and keeps those strictly between the bounds,
        /// so both bounds are excluded, as is any marker that lies between them.
        /// </summary>
        private static type[] Range(type from, type to)
        {
            System.Collections.Generic.List<type> list = new System.Collections.Generic.List<type>();
            foreach (type t in System.Enum.GetValues(typeof(type)))
            {
                if (t > from && t < to && !IsMark(t))
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// LG 启动方式只用主通道的记录与保护
        /// </summary>
        public static type[] LgPrtType = {
            type.RecordTime, type.RecordVolt, type.RecordCurr, type.PrtVoltH, type.PrtVoltL, type.PrtCurrH, type.PrtCurrL, type.PrtCapH, type.PrtCapL
        };

        /// <summary>
        /// 其他参数页的限制项
        /// </summary>
        public static type[] AllLimitType = Range(type.pCurrRange, (type)int.MaxValue);

        /// <summary>
        /// Three items from the other-settings group, all also in AllLimitType.
        /// </summary>
        public static type[] LgLimitType = { type.CutoffAbsTime, type.Environment, type.WaterCooler };

        /// <summary>
        /// 开发者模式下在列名后显示限值项的枚举值
        /// </summary>
        public static string GetMap(type t)
        {
            // In developer mode this gives the member name and number in brackets, for example
            // "[Tim:n]"; otherwise it gives an empty string.
            return TestSimuIni.IsDeveloperMode() ? string.Format("[{0}:{1}]", t, (int)t) : string.Empty;
        }

        /// <summary>
        /// 由显示文字得到限值项, 不认识的文字为 None
        /// </summary>
        public static type TextToType(string text)
        {
            // Searches AllType, so None is never matched by text. If two members shared a display
            // text, the earlier member would win.
            foreach (type t in AllType)
            {
                if (Text(t) == text)
                    return t;
            }
            return type.None;
        }

        /// <summary>
        /// Declared after TextToType, but static fields are set before any static method runs, so
        /// TextToType always sees the filled array.
        /// </summary>
        public static readonly type[] AllType = ((type[])System.Enum.GetValues(typeof(type))).Where(t => t != type.None).ToArray();

        /// <summary>
        /// 保护项(可设为必须设置)
        /// </summary>
        public static readonly type[] AllPrtType = {
            type.VoltH, type.VoltL, type.CurH, type.CurL, type.CapH, type.EngH, type.VolSingleH, type.VolSingleL, type.TempH, type.TempL
        };

        /// <summary>
        /// 9系列的记录/保护条件
        /// </summary>
        public static readonly type[] AllPrtType9 = {
            type.RecordTime, type.RecordVolt, type.RecordCurr, type.VoltH, type.VoltL, type.CurH, type.CurL, type.CapH, type.EngH, type.TempH, type.TempL
        };

        /// <summary>
        /// 其他参数窗口的项: 不含辅助通道的项(CollegeOtherTypes2), 含辅助通道的项(CollegeOtherTypes), 专业模式的项
        /// </summary>
        public static readonly type[] CollegeOtherTypes2 = {
            type.Record, type.Record1, type.Record2, type.BoxTemp, type.VoltIntervalDiff, type.Rate, type.CycleCap, type.CapCountEnable, type.CycleIRPrt, type.Capacity
        };

        /// <summary>
        /// Static initializers run in textual order, so this must stay below CollegeOtherTypes2.
        /// Moved above it, Concat would see null and the type initializer would throw.
        /// </summary>
        public static readonly type[] CollegeOtherTypes = CollegeOtherTypes2.Concat(new[] {
            type.AuxRecordTime, type.AuxRecordVolt, type.AuxRecordTemp
        }).ToArray();

        /// <summary>
        /// Depends on CollegeOtherTypes being set first, in the same way. The result is a superset
        /// that keeps the earlier items in front.
        /// </summary>
        public static readonly type[] CollegeOtherTypesProfessional = CollegeOtherTypes.Concat(new[] {
            type.CycleCapacityEnable, type.SpecialControl, type.InSubConcentration, type.TempDiffTimeEnableCut, type.VoltTolerance
        }).ToArray();

        /// <summary>
        /// 限值项在该类工步中是否可设: 搁置与暂停工步没有电流, 不设电流、容量、能量与倍率的项
        /// </summary>
        public static bool IsVisableInStep(type t, StepType.type stepType, DevType.type devType)
        {
            // Only Rest and Pause steps filter items. For every other step type, every item is
            // visible.
            if (stepType == StepType.type.Rest || stepType == StepType.type.Pause)
            {
                Unit.type u = UnitType(t);
                // Rate has no unit here (noType), so it is excluded by name. Example: in a Rest
                // step, PrtCapH maps to Cap and is hidden, while PrtVoltH maps to Volt and stays
                // visible.
                return u != Unit.type.Curr && u != Unit.type.Cap && u != Unit.type.Eng && t != type.Rate;
            }
            return true;
        }

        /// <summary>
        /// 工步列表默认显示的列: 第0列工步号, 第1列工步类型, 其后为工步列表读写的限值(其余在"其他"列)
        /// </summary>
        public static readonly type[] DefaultShowLimitType = {
            type.StepNo, type.StepType, type.LimitCurr, type.LimitVolt, type.CutoffVolt, type.CutoffCurr, type.LimitTime
        };

        /// <summary>
        /// Other default column sets. Unlike DefaultShowLimitType, they start with StepType and
        /// have no StepNo column.
        /// </summary>
        public static readonly type[] DefaultShowLimitTypeMiniCell352 = {
            type.StepType, type.Curr, type.Volt, type.Tim, type.RecordTimeValue, type.VoltH, type.VoltL
        };

        public static readonly type[] DefaultShowLimitTypeN2 = {
            type.StepType, type.Curr, type.Volt, type.Tim, type.CapacityCutoffValue, type.RecordTimeValue, type.VoltH, type.VoltL, type.CurH, type.CurL
        };

        public static readonly type[] DefaultShowLimitTypeWX = {
            type.StepType, type.Curr, type.Volt, type.Tim, type.Power, type.RecordTimeValue, type.VoltH, type.VoltL, type.TempH
        };

        /// <summary>
        /// 限值项的物理量
        /// </summary>
        public static Unit.type UnitType(type t)
        {
            // The checks run in order and the first match wins, so a name with several keywords
            // takes the earliest unit. Matching is case-sensitive.
            string name = t.ToString();
            // Temp comes first, so TempDiffTimeEnableCut maps to Temp even though it contains
            // "Time". AuxCtrlTempStart1 needs its own check because it does not start with Temp.
            if (name.StartsWith("Temp") || name.Contains("Temperature") || name == "AuxCtrlTempStart1")
                return Unit.type.Temp;
            // CurrValue matches the prefix, while PrtCurrH and CutoffCurr match the "Curr"
            // substring. StepStartCurrDelay also becomes Curr, since this check comes before the
            // Time check.
            if (name.StartsWith("Cur") || name.Contains("Curr") || name.StartsWith("Current"))
                return Unit.type.Curr;
            // CapH and CapacityCutoffValue both match the "Cap" prefix.
            if (name.StartsWith("Cap") || name.StartsWith("Capacity"))
                return Unit.type.Cap;
            if (name.StartsWith("Eng"))
                return Unit.type.Eng;
            // PowerLimit and Power_Safety match. LimitPow does not start with Power, so it falls
            // through.
            if (name.StartsWith("Power"))
                return Unit.type.Pow;
            // IR_CURR_SLOPE reaches this check, because the Curr checks are case-sensitive and
            // miss "CURR", and it maps to IR.
            if (name.StartsWith("IR"))
                return Unit.type.IR;
            // Time comes before Volt, so PrtVoltLContinueTime maps to Time.
            if (name == "Tim" || name == "AuxTim" || name.Contains("Time"))
                return Unit.type.Time;
            // LimitVolt and CutoffVolt match "Vol". PCCVLimit matches "PCCV", and ACVRMS is listed
            // by name.
            if (name.Contains("Vol") || name.Contains("PCCV") || name == "ACVRMS" || name == "ACVRMSLimit")
                return Unit.type.Volt;
            // Names matching no rule, such as EndV or Rate, get noType.
            return Unit.type.noType;
        }
    }
}
