/*
 * Groups enumeration values from Common into fixed lists that step-editing code can offer as
 * choices: limit types for current, voltage, auxiliary-limit voltage, power and IR settings,
 * condition types for If steps, abort limit sets, comparison operators and jump actions. There are
 * no methods; each list is built by a static field initializer before the class is first used, and
 * every reader then gets that same shared instance. Several lists are subsets or near-copies of
 * one another, so an edit to one entry may call for the same edit in its siblings.
 */
using System.Collections.Generic;
using Common;

namespace WpfCommon.Models.Step
{
    public static class StepParamTypes
    {
        /// <summary>
        /// Current can be given directly, as a limit rate or as an expression, and the three
        /// entries keep that order.
        /// </summary>
        public static readonly List<SysStepLimit.type> CurrentParamTypes = new List<SysStepLimit.type>
        {
            SysStepLimit.type.Current,
            SysStepLimit.type.LimitRate,
            SysStepLimit.type.CurrExpression
        };

        /// <summary>
        /// Voltage counterpart of the current list, with no rate entry.
        /// </summary>
        public static readonly List<SysStepLimit.type> VoltParamTypes = new List<SysStepLimit.type>
        {
            SysStepLimit.type.Volt,
            SysStepLimit.type.VoltExpression
        };

        /// <summary>
        /// Holds a single entry; the power and IR lists below have the same one-entry form.
        /// </summary>
        public static readonly List<SysStepLimit.type> PCCVParamTypes = new List<SysStepLimit.type>
        {
            SysStepLimit.type.AuxLimitVolt
        };

        public static readonly List<SysStepLimit.type> PowerParamTypes = new List<SysStepLimit.type>
        {
            SysStepLimit.type.Power
        };

        public static readonly List<SysStepLimit.type> IRParamTypes = new List<SysStepLimit.type>
        {
            SysStepLimit.type.IR
        };

        /// <summary>
        /// Full set of 32 If-condition types. Its first ten entries, in the same order, form
        /// IfParamTypes below. It is the only list here that holds the other 22, such as IR, SOC
        /// and the INPUT/OUTPUT groups.
        /// </summary>
        public static readonly List<ConditionStep.type> AllIfParamTypes = new List<ConditionStep.type>
        {
            ConditionStep.type.Current,
            ConditionStep.type.Volt,
            ConditionStep.type.RefVolt,
            ConditionStep.type.ACVRMS,
            ConditionStep.type.FeedbackVolt,
            ConditionStep.type.Power,
            ConditionStep.type.DigitalIn,
            ConditionStep.type.AuxChlVoltage_Condition,
            ConditionStep.type.AuxChlAll_Condition,
            ConditionStep.type.Temp,
            ConditionStep.type.IR,
            ConditionStep.type.TemperatureC3xxx,
            ConditionStep.type.ResTemp,
            ConditionStep.type.FuncGenOut,
            ConditionStep.type.PwrFuncGenOut,
            ConditionStep.type.LithiumCellTemp,
            ConditionStep.type.LithiumCellVolt,
            ConditionStep.type.LithiumCellPos,
            ConditionStep.type.SOC,
            ConditionStep.type.INPUTUSM,
            ConditionStep.type.OUTPUTUSM,
            ConditionStep.type.INPUTU,
            ConditionStep.type.OUTPUTU,
            ConditionStep.type.INPUTVA,
            ConditionStep.type.OUTPUTVA,
            ConditionStep.type.INPUTPhase,
            ConditionStep.type.OUTPUTPhase,
            ConditionStep.type.I,
            ConditionStep.type.NAH,
            ConditionStep.type.NAH24H,
            ConditionStep.type.TemperatureC3xxxHot,
            ConditionStep.type.VH,
        };

        /// <summary>
        /// Exactly the first ten entries of AllIfParamTypes in the same order; adding a type to one
        /// list does not add it to the other.
        /// </summary>
        public static readonly List<ConditionStep.type> IfParamTypes = new List<ConditionStep.type>
        {
            ConditionStep.type.Current,
            ConditionStep.type.Volt,
            ConditionStep.type.RefVolt,
            ConditionStep.type.ACVRMS,
            ConditionStep.type.FeedbackVolt,
            ConditionStep.type.Power,
            ConditionStep.type.DigitalIn,
            ConditionStep.type.AuxChlVoltage_Condition,
            ConditionStep.type.AuxChlAll_Condition,
            ConditionStep.type.Temp,
        };

        //辅助通道
        public static readonly List<ConditionStep.type> IfAuxParamTypes = new List<ConditionStep.type>
        {
            ConditionStep.type.AuxChlVoltage_Condition,
            ConditionStep.type.AuxChlAll_Condition,
        };

        //温控盒
        public static readonly List<ConditionStep.type> IfTempBoxParamTypes = new List<ConditionStep.type>
        {
            ConditionStep.type.Temp,
            ConditionStep.type.TemperatureC3xxx
        };

        /// <summary>
        /// LimitTime alone. Every abort list below also contains it.
        /// </summary>
        public static readonly List<SysStepLimit.type> AbortParamTypes = new List<SysStepLimit.type>
        {
            SysStepLimit.type.LimitTime,
        };

        /// <summary>
        /// Differs from AbortParamTypes5 only by the trailing CutoffDeltaVolt.
        /// </summary>
        public static readonly List<SysStepLimit.type> AbortParamTypes1 = new List<SysStepLimit.type>
        {
            SysStepLimit.type.CutoffVolt,
            SysStepLimit.type.LimitTime,
            SysStepLimit.type.LimitCap,
            SysStepLimit.type.LimitEng,
            SysStepLimit.type.CutoffDeltaVolt,
        };

        /// <summary>
        /// Unlike AbortParamTypes1 and AbortParamTypes5, this set has no CutoffVolt. It uses
        /// cutoffs by rate and by current ahead of the capacity and energy limits, and
        /// AbortParamTypes3 and AbortParamTypes4 are derived from it.
        /// </summary>
        public static readonly List<SysStepLimit.type> AbortParamTypes2 = new List<SysStepLimit.type>
        {
            SysStepLimit.type.LimitTime,
            SysStepLimit.type.CutoffRate,
            SysStepLimit.type.CutoffCurr,
            SysStepLimit.type.LimitCap,
            SysStepLimit.type.LimitEng,
        };

        /// <summary>
        /// AbortParamTypes2 with CutoffVolt inserted before LimitCap.
        /// </summary>
        public static readonly List<SysStepLimit.type> AbortParamTypes3 = new List<SysStepLimit.type>
        {
            SysStepLimit.type.LimitTime,
            SysStepLimit.type.CutoffRate,
            SysStepLimit.type.CutoffCurr,
            SysStepLimit.type.CutoffVolt,
            SysStepLimit.type.LimitCap,
            SysStepLimit.type.LimitEng,
        };

        /// <summary>
        /// AbortParamTypes2 without CutoffRate.
        /// </summary>
        public static readonly List<SysStepLimit.type> AbortParamTypes4 = new List<SysStepLimit.type>
        {
            SysStepLimit.type.LimitTime,
            SysStepLimit.type.CutoffCurr,
            SysStepLimit.type.LimitCap,
            SysStepLimit.type.LimitEng,
        };

        /// <summary>
        /// Holds CutoffVolt, LimitTime, LimitCap and LimitEng in the same order as
        /// AbortParamTypes1, so a change to these four shared entries belongs in both lists.
        /// </summary>
        public static readonly List<SysStepLimit.type> AbortParamTypes5 = new List<SysStepLimit.type>
        {
            SysStepLimit.type.CutoffVolt,
            SysStepLimit.type.LimitTime,
            SysStepLimit.type.LimitCap,
            SysStepLimit.type.LimitEng,
        };

        /// <summary>
        /// Every comparison operator this class offers; each of the three shorter lists below is a
        /// subset of these five.
        /// </summary>
        public static readonly List<CompareBase.compareType> AllCompareTypes = new List<CompareBase.compareType>
        {
            CompareBase.compareType.type_equal,
            CompareBase.compareType.type_equal_valid,
            CompareBase.compareType.type_less,
            CompareBase.compareType.type_less_equal,
            CompareBase.compareType.type_great_equal,
        };

        /// <summary>
        /// Equality plus greater-or-equal; CompareTypes3 is this list with type_less inserted
        /// between them.
        /// </summary>
        public static readonly List<CompareBase.compareType> CompareTypes = new List<CompareBase.compareType>
        {
            CompareBase.compareType.type_equal,
            CompareBase.compareType.type_great_equal
        };

        /// <summary>
        /// Pairs type_equal_valid with less-or-equal and shares no entry with CompareTypes.
        /// </summary>
        public static readonly List<CompareBase.compareType> CompareTypes2 = new List<CompareBase.compareType>
        {
            CompareBase.compareType.type_equal_valid,
            CompareBase.compareType.type_less_equal
        };

        public static readonly List<CompareBase.compareType> CompareTypes3 = new List<CompareBase.compareType>
        {
            CompareBase.compareType.type_equal,
            CompareBase.compareType.type_less,
            CompareBase.compareType.type_great_equal
        };

        /// <summary>
        /// The only list here typed by ConditionStep.jumpType; its four entries are handed out in
        /// the order written.
        /// </summary>
        public static readonly List<ConditionStep.jumpType> ExecuteTypes = new List<ConditionStep.jumpType>
        {
            ConditionStep.jumpType.Execute_Abort,
            ConditionStep.jumpType.Execute_Continue,
            ConditionStep.jumpType.Execute_GoumpLabel,
            ConditionStep.jumpType.Execute_StepNumber
        };

    }
}
