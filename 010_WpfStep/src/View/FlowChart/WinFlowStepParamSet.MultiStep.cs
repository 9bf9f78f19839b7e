/*
 * Merges the settings of the steps in SelectedStepList into one StepItemModel held in CurrentStep
 * for editing. A single selected step is used as it is. For two or more, a new step of the first
 * step's type is created. One pass over neighbouring pairs then clears a flag for each setting
 * that differs, and a second section copies from the first step only the settings whose flag
 * survived. The pulse, slope, simulation and control groups end up null unless every step has
 * them. SelectedStepList must be set before CombineMultiStepParam runs, and ControlType names
 * OnCtrlTypeChanged as its change handler through a PropertyChanged attribute.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WpfCommon.Models.Step;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// WinFlowStepParamSet.xaml 的交互逻辑
    /// </summary>
    public partial class WinFlowStepParamSet : WpfControl.Controls.WindowPopup
    {
        /// <summary>
        /// 当前参数配置的工步
        /// </summary>
        public StepItemModel CurrentStep { get; set; }
        /// <summary>
        /// 一次配置的多个选中工步
        /// </summary>
        public List<StepItemModel> SelectedStepList { get; set; }
        /// <summary>
        /// Slope工步类型
        /// </summary>
        public SlopeStep.type SlopeType { get; set; }
        /// <summary>
        /// Pulse工步类型
        /// </summary>
        public PulseStep.type PulseType { get; set; }
        /// <summary>
        /// Control工步类型
        /// </summary>
        [PropertyChanged.OnChangedMethod(nameof(OnCtrlTypeChanged))]
        public ControlStep.CtrlType ControlType { get; set; }
        /// <summary>
        /// 仿真倍率
        /// </summary>
        public string SimMult { get; set; }
        /// <summary>
        /// vap 工步使用的仿真文件
        /// </summary>
        public string SimPath { get; set; }

        /// <summary>
        /// 合并多个工步参数
        /// </summary>
        private void CombineMultiStepParam()
        {
            // Builds CurrentStep from SelectedStepList so several steps can be edited at once. A
            // null or empty list returns at once and leaves CurrentStep as it was.
            if (this.SelectedStepList == null || this.SelectedStepList.Count == 0)
            {
                // This branch assigns nothing, so a caller that wants a blank editor for an empty
                // selection has to reset CurrentStep itself around this call.
                return;
            }
            else if (this.SelectedStepList.Count == 1)
            {
                // With one selected step the popup edits that step object itself, not a copy, so
                // changes go straight to the selected step.
                this.CurrentStep = this.SelectedStepList[0];
            }
            else
            {
                //依据第一工步类型来新建一工步配置,减少参数类型判断
                this.CurrentStep = new StepItemModel(this.SelectedStepList[0].StepType);

                //异常结束条件
                bool blTheSameFlagAbortParamList = true;
                // Each flag starts true and is only ever set to false. A setting is carried into
                // the combined step only if its flag is still true after every step has been
                // compared. Without this, unequal values would be shown as if they were shared.
                bool blTheSameFlagAbortParamType = true;
                bool blTheSameFlagAbortParamValue = true;
                bool blTheSameFlagCurrRangeParam = true;
                // Despite their names, this flag follows the V_Range_Hi limit and
                // blTheSameFlagOCVRangeParam below follows V_Range_Lo. The four flags after them
                // follow, in order, the two limit types written in Chinese, then VoltL and VoltH.
                // This matches both the comparisons in the loop and the OtherLimits entries added
                // in the copy section.
                bool blTheSameFlagVoltRangeParam = true;
                bool blTheSameFlagOCVRangeParam = true;
                bool blTheSameFlagMaxChgVoltage = true;
                bool blTheSameFlagMaxDChgVoltage = true;
                bool blTheSameFlagMinVoltage = true;
                bool blTheSameFlagMaxVoltage = true;

                //条件值个数不超过3
                //条件值1
                bool blTheSameFlagStepParamValue1 = true;
                // StepParamValue2 has this flag for the cycle group and another one with an S
                // suffix for the stop-condition group, as StepParamValue1 does. Each of the two
                // flags is read only by the copy inside its own group, so one group's result never
                // decides what the other group carries over.
                bool blTheSameFlagStepParamValue2 = true;
                bool blTheSameFlagStepParam1List = true;
                bool blTheSameFlagStepParamType1 = true;
                bool blTheSameFlagStepParamValue1S = true;
                // This flag is cleared by comparing LimitExpressionStr1 values, and it is read
                // when LimitCurrExpression is copied from the first step. Unlike the two
                // voltage-expression copies, that copy does not also check the type of its
                // condition.
                bool blTheSameFlagLimitCurrExpression1S = true;
                //条件值2
                bool blTheSameFlagStepParam2List = true;
                bool blTheSameFlagStepParamType2 = true;
                bool blTheSameFlagStepParamValue2S = true;
                // Cleared by comparing LimitExpressionStr2 values. It allows LimitVoltExpression
                // to be copied, but only when the first step's StepParamType2 is VoltExpression.
                bool blTheSameFlagLimitVoltExpression1S = true;
                //条件值3
                bool blTheSameFlagStepParam3List = true;
                bool blTheSameFlagStepParamType3 = true;
                bool blTheSameFlagStepParamValue3S = true;
                // Cleared by comparing LimitExpressionStr3 values. It gates the same
                // LimitVoltExpression as the condition 2 flag, this time when the first step's
                // StepParamType3 is VoltExpression, so either condition can bring the expression
                // across.
                bool blTheSameFlagLimitVoltExpression2S = true;

                //PulseStep 脉冲类型时配置的参数
                bool blTheSameFlagPulseParam = true;
                // blTheSameFlagPulseParam only records that every step has a PulseParam. The five
                // flags after it record whether single pulse fields agree, and they are read only
                // while the group flag stays true. The slope, simulation and control groups below
                // use the same two-level pattern.
                bool blTheSameFlagPulseParamType = true;
                bool blTheSameFlagPulseParamCycle = true;
                bool blTheSameFlagPulseParamVoltH = true;
                bool blTheSameFlagPulseParamVoltL = true;
                bool blTheSameFlagPulseParamListPulse = true;

                //SlopeStep 斜波类型配置的参数
                bool blTheSameFlagSlopeParam = true;
                // The type and cycle flags decide which of those two values reach the combined
                // SlopeParam. For example, two steps with the same SlopeType but cycles 3 and 4
                // carry the type and leave Cycle as a new SlopeStep has it.
                bool blTheSameFlagSlopeParamType = true;
                bool blTheSameFlagSlopeParamCycle = true;
                bool blTheSameFlagSlopeParamListSlopeItem = true;

                //SIM_AD 仿真工步中配置的参数
                bool blTheSameFlagVapParam = true;
                // Each flag after this one names the SimStepParam member that clears it. To add a
                // simulation field to the merge, it needs a flag here, a comparison in the loop
                // and a guarded copy in the Vap section. Without them, the field keeps the new
                // object's default.
                bool blTheSameFlagVapParamStartRow = true;
                bool blTheSameFlagVapParamEndRow = true;
                bool blTheSameFlagVapParamSimMult = true;
                bool blTheSameFlagVapParamSimMode = true;
                bool blTheSameFlagVapParamTimeUnit = true;
                bool blTheSameFlagVapParamValueUnit = true;
                bool blTheSameFlagVapParamTimeCol = true;
                bool blTheSameFlagVapParamValueCol = true;
                bool blTheSameFlagVapParamTimeTypee = true;
                bool blTheSameFlagVapParamResourceTypee = true;
                bool blTheSameFlagVapParamOldSimPath = true;
                bool blTheSameFlagVapParamSimPath = true;
                bool blTheSameFlagVapParamListSimData = true;

                //ControlStep 设备控制工步
                bool blTheSameFlagControlParam = true;
                // Most control flags name the ControlStep field they follow, with these
                // exceptions: blTheSameFlagControlParamValue follows TempCtrlF,
                // blTheSameFlagControlParamPressChange follows PressChangeF, and
                // blTheSameFlagControlParamVacuumN2 follows VacuumN2TriggerValue. The five
                // Environment flags follow Temp, Flow, Press, AirPress and Bar of
                // ControlParam.Environment.
                bool blTheSameFlagControlParamControlType = true;
                bool blTheSameFlagControlParamWaitTime = true;
                bool blTheSameFlagControlParamVacuumTypee = true;
                bool blTheSameFlagControlParamVacuumValueF = true;
                bool blTheSameFlagControlParamVacuumStylee = true;
                bool blTheSameFlagControlParamOpenTime = true;
                bool blTheSameFlagControlParamCloseTime = true;
                bool blTheSameFlagControlParamPressChange = true;
                bool blTheSameFlagControlParamValue = true;
                bool blTheSameFlagControlParamHumidityValueF = true;
                bool blTheSameFlagControlParamModeOpenClose = true;
                bool blTheSameFlagControlParamFlow = true;
                bool blTheSameFlagControlParamVoc = true;
                bool blTheSameFlagControlParamOcvTestMode = true;
                // Like the other control field flags, these environment flags are only updated for
                // pairs that share ControlType. The copy section reads them only when every pair
                // shared it, so whenever they are used they describe every selected step.
                bool blTheSameFlagControlParamEnvironmentTemp = true;
                bool blTheSameFlagControlParamEnvironmentFlow = true;
                bool blTheSameFlagControlParamEnvironmentPress = true;
                bool blTheSameFlagControlParamOcvMaxTestCount = true;
                bool blTheSameFlagControlParamThickAction = true;
                bool blTheSameFlagControlParamVacuumN2 = true;
                bool blTheSameFlagControlParamEnvironmentAirPress = true;
                bool blTheSameFlagControlParamEnvironmentBar = true;

                // Each step is compared only with the one before it. Because plain equality
                // carries through the chain, every step then matches the first. Example: values 5,
                // 5, 6 clear the flag at the second pair, while 5, 5, 5 leave it set.
                StepItemModel perStep = null;
                // The loop covers the whole list with no early exit. Once every flag is false, the
                // remaining pairs are still compared, so the cost is one full set of comparisons
                // for each neighbouring pair.
                foreach (StepItemModel currentStep in this.SelectedStepList)
                {
                    // The first step has nothing before it, so it only seeds perStep and is never
                    // compared.
                    if (perStep != null)
                    {
                        // The abort settings and CurrRangeParam are compared on every pair,
                        // whatever the step types. The cycle and stop-condition groups below
                        // instead depend on the display checks.
                        if (perStep.AbortParamList != currentStep.AbortParamList)
                        {
                            blTheSameFlagAbortParamList = false;
                        }
                        if (perStep.AbortParamType != currentStep.AbortParamType)
                        {
                            blTheSameFlagAbortParamType = false;
                        }
                        if (perStep.AbortParamValue != currentStep.AbortParamValue)
                        {
                            blTheSameFlagAbortParamValue = false;
                        }
                        if (perStep.CurrRangeParam != currentStep.CurrRangeParam)
                        {
                            blTheSameFlagCurrRangeParam = false;
                        }
                        // Limits are looked up by their type instead of by position, because the
                        // steps may hold their OtherLimits in a different order.
                        var perLimit1 = perStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.V_Range_Hi).FirstOrDefault();
                        // Every selected step needs a non-null OtherLimits, because Where is
                        // called on it for each pair. If a step holds more than one entry of the
                        // same type, FirstOrDefault picks the first, here and in the copy section,
                        // and the others play no part in the merge.
                        var curLimit1 = currentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.V_Range_Hi).FirstOrDefault();
                        // A missing limit compares as null. Two steps that both lack the limit
                        // count as equal; a step that has it next to one that lacks it counts as
                        // different.
                        if (perLimit1?.Value != curLimit1?.Value)
                        {
                            blTheSameFlagVoltRangeParam = false;
                        }
                        var perLimit2 = perStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.V_Range_Lo).FirstOrDefault();
                        var curLimit2 = currentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.V_Range_Lo).FirstOrDefault();
                        if (perLimit2?.Value != curLimit2?.Value)
                        {
                            blTheSameFlagOCVRangeParam = false;
                        }
                        var perLimit3 = perStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.充电最大电压).FirstOrDefault();
                        var curLimit3 = currentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.充电最大电压).FirstOrDefault();
                        if (perLimit3?.Value != curLimit3?.Value)
                        {
                            blTheSameFlagMaxChgVoltage = false;
                        }
                        var perLimit4 = perStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.放电最大电压).FirstOrDefault();
                        var curLimit4 = currentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.放电最大电压).FirstOrDefault();
                        if (perLimit4?.Value != curLimit4?.Value)
                        {
                            blTheSameFlagMaxDChgVoltage = false;
                        }
                        var perLimit5 = perStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.VoltL).FirstOrDefault();
                        var curLimit5 = currentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.VoltL).FirstOrDefault();
                        if (perLimit5?.Value != curLimit5?.Value)
                        {
                            blTheSameFlagMinVoltage = false;
                        }
                        var perLimit6 = perStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.VoltH).FirstOrDefault();
                        var curLimit6 = currentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.VoltH).FirstOrDefault();
                        if (perLimit6?.Value != curLimit6?.Value)
                        {
                            blTheSameFlagMaxVoltage = false;
                        }

                        // IsDisplayCycleParam and IsDisplayChgDChgParam read CurrentStep, which
                        // here is the new step built from the first selected step's type. So these
                        // groups are compared only when the first step is of a matching type,
                        // whatever types the other steps have.
                        if (this.IsDisplayCycleParam)
                        {
                            // Once the flag is cleared, the && stops the comparison, so later
                            // pairs cannot set it back.
                            if (blTheSameFlagStepParamValue1 && perStep.StepParamValue1 != currentStep.StepParamValue1)
                            {
                                blTheSameFlagStepParamValue1 = false;
                            }
                            if (blTheSameFlagStepParamValue2 && perStep.StepParamValue2 != currentStep.StepParamValue2)
                            {
                                blTheSameFlagStepParamValue2 = false;
                            }
                        }
                        // StepParamValue1 to 3 are also compared here, under separate flags from
                        // the cycle group. This way each group keeps its own result even though
                        // both read the same fields.
                        if (this.IsDisplayChgDChgParam)
                        {
                            //停止条件
                            if (blTheSameFlagStepParam1List && perStep.StepParamList1 != currentStep.StepParamList1)
                            {
                                blTheSameFlagStepParam1List = false;
                            }
                            if (blTheSameFlagStepParamType1 && perStep.StepParamType1 != currentStep.StepParamType1)
                            {
                                blTheSameFlagStepParamType1 = false;
                            }
                            if (blTheSameFlagStepParamValue1S && perStep.StepParamValue1 != currentStep.StepParamValue1)
                            {
                                blTheSameFlagStepParamValue1S = false;
                            }
                            if (blTheSameFlagLimitCurrExpression1S && perStep.LimitExpressionStr1 != currentStep.LimitExpressionStr1)
                            {
                                blTheSameFlagLimitCurrExpression1S = false;
                            }
                            //停止条件2
                            if (blTheSameFlagStepParam2List && perStep.StepParamList2 != currentStep.StepParamList2)
                            {
                                blTheSameFlagStepParam2List = false;
                            }
                            if (blTheSameFlagStepParamType2 && perStep.StepParamType2 != currentStep.StepParamType2)
                            {
                                blTheSameFlagStepParamType2 = false;
                            }
                            if (blTheSameFlagStepParamValue2S && perStep.StepParamValue2 != currentStep.StepParamValue2)
                            {
                                blTheSameFlagStepParamValue2S = false;
                            }
                            if (blTheSameFlagLimitVoltExpression1S && perStep.LimitExpressionStr2 != currentStep.LimitExpressionStr2)
                            {
                                blTheSameFlagLimitVoltExpression1S = false;
                            }
                            //停止条件3
                            if (blTheSameFlagStepParam3List && perStep.StepParamList3 != currentStep.StepParamList3)
                            {
                                blTheSameFlagStepParam3List = false;
                            }
                            if (blTheSameFlagStepParamType3 && perStep.StepParamType3 != currentStep.StepParamType3)
                            {
                                blTheSameFlagStepParamType3 = false;
                            }
                            if (blTheSameFlagStepParamValue3S && perStep.StepParamValue3 != currentStep.StepParamValue3)
                            {
                                blTheSameFlagStepParamValue3S = false;
                            }
                            if (blTheSameFlagLimitVoltExpression2S && perStep.LimitExpressionStr3 != currentStep.LimitExpressionStr3)
                            {
                                blTheSameFlagLimitVoltExpression2S = false;
                            }
                        }

                        //Pulse
                        if (perStep.PulseParam == null || currentStep.PulseParam == null)
                        {
                            // One null PulseParam on either side of any pair clears the group flag
                            // for good. So a single step without pulse settings removes the pulse
                            // group from the combined step, whatever the other steps hold.
                            blTheSameFlagPulseParam = false;
                        }
                        else
                        {
                            // PulseType, Cycle, VoltH and VoltL each have their own flag. For two
                            // steps with VoltH "4.2" and "4.2" but VoltL "2.5" and "3.0", the
                            // combined PulseParam gets VoltH "4.2" and keeps VoltL empty.
                            if (perStep.PulseParam.PulseType != currentStep.PulseParam.PulseType)
                            {
                                blTheSameFlagPulseParamType = false;
                            }
                            if (perStep.PulseParam.Cycle != currentStep.PulseParam.Cycle)
                            {
                                blTheSameFlagPulseParamCycle = false;
                            }
                            if (perStep.PulseParam.VoltH != currentStep.PulseParam.VoltH)
                            {
                                blTheSameFlagPulseParamVoltH = false;
                            }
                            if (perStep.PulseParam.VoltL != currentStep.PulseParam.VoltL)
                            {
                                blTheSameFlagPulseParamVoltL = false;
                            }
                            // Item counts are compared first. The loop below then runs only when
                            // the counts match, so indexing into the current step's list cannot go
                            // past its end.
                            if (perStep.PulseParam.ListPulse.Count != currentStep.PulseParam.ListPulse.Count)
                            {
                                blTheSameFlagPulseParamListPulse = false;
                            }
                            // ListPulse.Count is read on both sides without a null check, so each
                            // step's PulseParam needs a non-null ListPulse. The same holds for
                            // ListSlopeItem and ListSimData in the slope and simulation blocks
                            // below.
                            if (blTheSameFlagPulseParamListPulse)
                            {
                                for (int i = 0; i < perStep.PulseParam.ListPulse.Count; i++)
                                {
                                    PulseStep.PulseItem perPulseStepItem = perStep.PulseParam.ListPulse[i];
                                    PulseStep.PulseItem currPulseStepItem = currentStep.PulseParam.ListPulse[i];
                                    // Items are compared with EqualsValue, one position at a time.
                                    // The same items in a different order therefore count as
                                    // different.
                                    if (!perPulseStepItem.EqualsValue(currPulseStepItem))
                                    {
                                        blTheSameFlagPulseParamListPulse = false;
                                        // One differing item is enough to clear the flag, so the
                                        // loop stops there.
                                        break;
                                    }
                                }
                            }
                        }

                        //Slope
                        if (perStep.SlopeParam == null || currentStep.SlopeParam == null)
                        {
                            blTheSameFlagSlopeParam = false;
                        }
                        else
                        {
                            // Slope type and cycle are compared whether or not the item lists
                            // match, so a shared type or cycle can still carry over when the items
                            // differ.
                            if (perStep.SlopeParam.SlopeType != currentStep.SlopeParam.SlopeType)
                            {
                                blTheSameFlagSlopeParamType = false;
                            }
                            if (perStep.SlopeParam.Cycle != currentStep.SlopeParam.Cycle)
                            {
                                blTheSameFlagSlopeParamCycle = false;
                            }
                            // Count check before the index loop, for the same reason as with the
                            // pulse items.
                            if (perStep.SlopeParam.ListSlopeItem.Count != currentStep.SlopeParam.ListSlopeItem.Count)
                            {
                                blTheSameFlagSlopeParamListSlopeItem = false;
                            }
                            if (blTheSameFlagSlopeParamListSlopeItem)
                            {
                                for (int i = 0; i < perStep.SlopeParam.ListSlopeItem.Count; i++)
                                {
                                    SlopeStep.SlopeItem perSlopeStepItem = perStep.SlopeParam.ListSlopeItem[i];
                                    SlopeStep.SlopeItem currSlopeStepItem = currentStep.SlopeParam.ListSlopeItem[i];
                                    if (!perSlopeStepItem.EqualsValue(currSlopeStepItem))
                                    {
                                        blTheSameFlagSlopeParamListSlopeItem = false;
                                        break;
                                    }
                                }
                            }
                        }

                        //Vap
                        if (perStep.SimStepParam == null || currentStep.SimStepParam == null)
                        {
                            blTheSameFlagVapParam = false;
                        }
                        else
                        {
                            if (perStep.SimStepParam.StartRow != currentStep.SimStepParam.StartRow)
                            {
                                blTheSameFlagVapParamStartRow = false;
                            }
                            if (perStep.SimStepParam.EndRow != currentStep.SimStepParam.EndRow)
                            {
                                blTheSameFlagVapParamEndRow = false;
                            }
                            if (perStep.SimStepParam.SimMult != currentStep.SimStepParam.SimMult)
                            {
                                blTheSameFlagVapParamSimMult = false;
                            }
                            if (perStep.SimStepParam.SimMode != currentStep.SimStepParam.SimMode)
                            {
                                blTheSameFlagVapParamSimMode = false;
                            }
                            if (perStep.SimStepParam.TimeUnit != currentStep.SimStepParam.TimeUnit)
                            {
                                blTheSameFlagVapParamTimeUnit = false;
                            }
                            if (perStep.SimStepParam.ValueUnit != currentStep.SimStepParam.ValueUnit)
                            {
                                blTheSameFlagVapParamValueUnit = false;
                            }
                            if (perStep.SimStepParam.TimeCol != currentStep.SimStepParam.TimeCol)
                            {
                                blTheSameFlagVapParamTimeCol = false;
                            }
                            if (perStep.SimStepParam.ValueCol != currentStep.SimStepParam.ValueCol)
                            {
                                blTheSameFlagVapParamValueCol = false;
                            }
                            if (perStep.SimStepParam.TimeTypee != currentStep.SimStepParam.TimeTypee)
                            {
                                blTheSameFlagVapParamTimeTypee = false;
                            }
                            if (perStep.SimStepParam.ResourceTypee != currentStep.SimStepParam.ResourceTypee)
                            {
                                blTheSameFlagVapParamResourceTypee = false;
                            }
                            // OldSimPath and SimPath are compared as two separate values. For
                            // steps that share SimPath but not OldSimPath, only SimPath reaches
                            // the combined step.
                            if (perStep.SimStepParam.OldSimPath != currentStep.SimStepParam.OldSimPath)
                            {
                                blTheSameFlagVapParamOldSimPath = false;
                            }
                            if (perStep.SimStepParam.SimPath != currentStep.SimStepParam.SimPath)
                            {
                                blTheSameFlagVapParamSimPath = false;
                            }
                            // ListSimData counts must match before the items are compared by
                            // position.
                            if (perStep.SimStepParam.ListSimData.Count != currentStep.SimStepParam.ListSimData.Count)
                            {
                                blTheSameFlagVapParamListSimData = false;
                            }
                            if (blTheSameFlagVapParamListSimData)
                            {
                                for (int i = 0; i < perStep.SimStepParam.ListSimData.Count; i++)
                                {
                                    SimDataItem perSimDataItem = perStep.SimStepParam.ListSimData[i];
                                    SimDataItem currSimDataItem = currentStep.SimStepParam.ListSimData[i];
                                    if (!perSimDataItem.EqualsValue(currSimDataItem))
                                    {
                                        blTheSameFlagVapParamListSimData = false;
                                        break;
                                    }
                                }
                            }
                        }

                        //Control
                        if (perStep.ControlParam == null || currentStep.ControlParam == null)
                        {
                            blTheSameFlagControlParam = false;
                        }
                        else
                        {
                            if (perStep.ControlParam.ControlType != currentStep.ControlParam.ControlType)
                            {
                                blTheSameFlagControlParamControlType = false;
                            }
                            // The other control fields are compared only while every pair so far
                            // has had the same ControlType. Once the types differ, these fields
                            // are no longer compared.
                            if (blTheSameFlagControlParamControlType)
                            {
                                if (perStep.ControlParam.WaitTime != currentStep.ControlParam.WaitTime)
                                {
                                    blTheSameFlagControlParamWaitTime = false;
                                }
                                if (perStep.ControlParam.VacuumTypee != currentStep.ControlParam.VacuumTypee)
                                {
                                    blTheSameFlagControlParamVacuumTypee = false;
                                }
                                if (perStep.ControlParam.VacuumValueF != currentStep.ControlParam.VacuumValueF)
                                {
                                    blTheSameFlagControlParamVacuumValueF = false;
                                }
                                if (perStep.ControlParam.VacuumStylee != currentStep.ControlParam.VacuumStylee)
                                {
                                    blTheSameFlagControlParamVacuumStylee = false;
                                }
                                if (perStep.ControlParam.OpenTime != currentStep.ControlParam.OpenTime)
                                {
                                    blTheSameFlagControlParamOpenTime = false;
                                }
                                if (perStep.ControlParam.CloseTime != currentStep.ControlParam.CloseTime)
                                {
                                    blTheSameFlagControlParamCloseTime = false;
                                }
                                if (perStep.ControlParam.PressChangeF != currentStep.ControlParam.PressChangeF)
                                {
                                    blTheSameFlagControlParamPressChange = false;
                                }
                                if (perStep.ControlParam.TempCtrlF != currentStep.ControlParam.TempCtrlF)
                                {
                                    blTheSameFlagControlParamValue = false;
                                }
                                if (perStep.ControlParam.HumidityValueF != currentStep.ControlParam.HumidityValueF)
                                {
                                    blTheSameFlagControlParamHumidityValueF = false;
                                }
                                if (perStep.ControlParam.ModeOpenClose != currentStep.ControlParam.ModeOpenClose)
                                {
                                    blTheSameFlagControlParamModeOpenClose = false;
                                }
                                if (perStep.ControlParam.Flow != currentStep.ControlParam.Flow)
                                {
                                    blTheSameFlagControlParamFlow = false;
                                }
                                if (perStep.ControlParam.Voc != currentStep.ControlParam.Voc)
                                {
                                    blTheSameFlagControlParamVoc = false;
                                }
                                if (perStep.ControlParam.OcvMaxTestCount != currentStep.ControlParam.OcvMaxTestCount)
                                {
                                    blTheSameFlagControlParamOcvMaxTestCount = false;
                                }
                                if (perStep.ControlParam.OcvTestMode != currentStep.ControlParam.OcvTestMode)
                                {
                                    blTheSameFlagControlParamOcvTestMode = false;
                                }
                                if (perStep.ControlParam.ThickAction != currentStep.ControlParam.ThickAction)
                                {
                                    blTheSameFlagControlParamThickAction = false;
                                }
                                if (perStep.ControlParam.VacuumN2TriggerValue != currentStep.ControlParam.VacuumN2TriggerValue)
                                {
                                    blTheSameFlagControlParamVacuumN2 = false;
                                }
                                // If either side has no Environment, all five environment flags
                                // are cleared together, because none of its values can be
                                // compared.
                                if (perStep.ControlParam.Environment == null
                                    || currentStep.ControlParam.Environment == null)
                                {
                                    blTheSameFlagControlParamEnvironmentTemp = false;
                                    blTheSameFlagControlParamEnvironmentFlow = false;
                                    blTheSameFlagControlParamEnvironmentPress = false;
                                    blTheSameFlagControlParamEnvironmentAirPress = false;
                                    blTheSameFlagControlParamEnvironmentBar = false;
                                }
                                else
                                {
                                    // Environment values are compared one field at a time. For
                                    // example, Flow 5 against 6 clears only the Flow flag and
                                    // leaves Temp, Press, AirPress and Bar free to carry over.
                                    if (perStep.ControlParam.Environment.Flow != currentStep.ControlParam.Environment.Flow)
                                    {
                                        blTheSameFlagControlParamEnvironmentFlow = false;
                                    }
                                    if (perStep.ControlParam.Environment.Temp != currentStep.ControlParam.Environment.Temp)
                                    {
                                        blTheSameFlagControlParamEnvironmentTemp = false;
                                    }
                                    if (perStep.ControlParam.Environment.Press != currentStep.ControlParam.Environment.Press)
                                    {
                                        blTheSameFlagControlParamEnvironmentPress = false;
                                    }
                                    if (perStep.ControlParam.Environment.AirPress != currentStep.ControlParam.Environment.AirPress)
                                    {
                                        blTheSameFlagControlParamEnvironmentAirPress = false;
                                    }
                                    if (perStep.ControlParam.Environment.Bar != currentStep.ControlParam.Environment.Bar)
                                    {
                                        blTheSameFlagControlParamEnvironmentBar = false;
                                    }
                                }
                            }
                        }
                    }

                    // perStep moves forward only after the comparison, so each step is compared
                    // with the step just before it in the list.
                    perStep = currentStep;
                }

                // When the abort lists agree, the abort type first defaults to the list's first
                // entry. The check below then replaces it with the shared type if all steps agree
                // on one. Swapping the two blocks would let the default overwrite the shared type.
                if (blTheSameFlagAbortParamList)
                {
                    // Example: both steps hold an equal abort list [A, B] but abort types A and B.
                    // The list flag sets the combined type to A, the type flag is false, and A
                    // stays. With types B and B, the type flag then replaces A with B.
                    this.CurrentStep.AbortParamList = this.SelectedStepList[0].AbortParamList;
                    // The null and empty check keeps the fallback from indexing into a missing or
                    // empty list. In that case AbortParamType keeps what the new step started
                    // with, unless the type flag below sets it.
                    if (this.CurrentStep.AbortParamList != null && this.CurrentStep.AbortParamList.Count > 0)
                    {
                        this.CurrentStep.AbortParamType = this.CurrentStep.AbortParamList[0];
                    }
                }
                if (blTheSameFlagAbortParamType)
                {
                    this.CurrentStep.AbortParamType = this.SelectedStepList[0].AbortParamType;
                    // The abort value is only carried over when the abort type also matches,
                    // because a value means nothing without its type.
                    if (blTheSameFlagAbortParamValue)
                    {
                        this.CurrentStep.AbortParamValue = this.SelectedStepList[0].AbortParamValue;
                    }
                }

                if (blTheSameFlagCurrRangeParam)
                {
                    // The base value is copied together with the range setting, though only
                    // CurrRangeParam was compared.
                    this.CurrentStep.CurrRangeParamBaseValue = this.SelectedStepList[0].CurrRangeParamBaseValue;
                    this.CurrentStep.CurrRangeParam = this.SelectedStepList[0].CurrRangeParam;
                }
                // The entries are appended in a fixed order: V_Range_Hi, V_Range_Lo, the two types
                // written in Chinese, VoltL, then VoltH. This order holds whatever order the
                // source steps kept their limits in.
                if (blTheSameFlagVoltRangeParam)
                {
                    // A limit entry is added only for agreed limits, so unshared limits are left
                    // out of the combined step. The value can be null when no step had that limit.
                    this.CurrentStep.OtherLimits.Add(new OtherParamItem() { ParamType = SysStepLimit.type.V_Range_Hi, Value = this.SelectedStepList[0].OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.V_Range_Hi).FirstOrDefault()?.Value });
                }
                if (blTheSameFlagOCVRangeParam)
                {
                    this.CurrentStep.OtherLimits.Add(new OtherParamItem() { ParamType = SysStepLimit.type.V_Range_Lo, Value = this.SelectedStepList[0].OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.V_Range_Lo).FirstOrDefault()?.Value });
                }
                if (blTheSameFlagMaxChgVoltage)
                {
                    this.CurrentStep.OtherLimits.Add(new OtherParamItem() { ParamType = SysStepLimit.type.充电最大电压, Value = this.SelectedStepList[0].OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.充电最大电压).FirstOrDefault()?.Value });
                }
                if (blTheSameFlagMaxDChgVoltage)
                {
                    this.CurrentStep.OtherLimits.Add(new OtherParamItem() { ParamType = SysStepLimit.type.放电最大电压, Value = this.SelectedStepList[0].OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.放电最大电压).FirstOrDefault()?.Value });
                }
                if (blTheSameFlagMinVoltage)
                {
                    this.CurrentStep.OtherLimits.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltL, Value = this.SelectedStepList[0].OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.VoltL).FirstOrDefault()?.Value });
                }
                // If none of the six limit flags survives, this section adds nothing. The combined
                // OtherLimits then holds only what the new StepItemModel already had.
                if (blTheSameFlagMaxVoltage)
                {
                    this.CurrentStep.OtherLimits.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltH, Value = this.SelectedStepList[0].OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.VoltH).FirstOrDefault()?.Value });
                }

                // Only cycle steps get the loop values; other step types keep their defaults.
                if (this.IsDisplayCycleParam)
                {
                    // Example: StepParamValue1 of 10 and 10 across the steps is copied. Values of
                    // 10 and 20 clear the flag, and the combined step keeps the value of its newly
                    // created instance.
                    if (blTheSameFlagStepParamValue1)
                    {
                        this.CurrentStep.StepParamValue1 = this.SelectedStepList[0].StepParamValue1;
                    }
                    if (blTheSameFlagStepParamValue2)
                    {
                        this.CurrentStep.StepParamValue2 = this.SelectedStepList[0].StepParamValue2;
                    }
                }
                // The three stop conditions are carried over field by field. A list, type or value
                // can be shared even when the other parts of the same condition differ. The one
                // voltage expression of a step is carried only by a condition that uses it.
                if (this.IsDisplayChgDChgParam)
                {
                    //停止条件
                    if (blTheSameFlagStepParam1List)
                    {
                        // Example for one condition: two steps with the same StepParamList1 and
                        // StepParamType1 but values 3.65 and 3.7 give a combined step that has
                        // that list and type, and the new step's own StepParamValue1.
                        this.CurrentStep.StepParamList1 = this.SelectedStepList[0].StepParamList1;
                    }
                    if (blTheSameFlagStepParamType1)
                    {
                        this.CurrentStep.StepParamType1 = this.SelectedStepList[0].StepParamType1;
                    }
                    if (blTheSameFlagStepParamValue1S)
                    {
                        this.CurrentStep.StepParamValue1 = this.SelectedStepList[0].StepParamValue1;
                    }
                    if (blTheSameFlagLimitCurrExpression1S)
                    {
                        this.CurrentStep.LimitCurrExpression = this.SelectedStepList[0]?.LimitCurrExpression;
                    }
                    //停止条件2
                    if (blTheSameFlagStepParam2List)
                    {
                        this.CurrentStep.StepParamList2 = this.SelectedStepList[0].StepParamList2;
                    }
                    if (blTheSameFlagStepParamType2)
                    {
                        this.CurrentStep.StepParamType2 = this.SelectedStepList[0].StepParamType2;
                    }
                    if (blTheSameFlagStepParamValue2S)
                    {
                        this.CurrentStep.StepParamValue2 = this.SelectedStepList[0].StepParamValue2;
                    }
                    // Example: both steps have equal LimitExpressionStr2 and the first step's
                    // StepParamType2 is VoltExpression, so LimitVoltExpression is copied. If that
                    // type is anything else, the expression is not copied, even though the strings
                    // match.
                    if (blTheSameFlagLimitVoltExpression1S && this.SelectedStepList[0].StepParamType2 == SysStepLimit.type.VoltExpression)
                    {
                        this.CurrentStep.LimitVoltExpression = this.SelectedStepList[0]?.LimitVoltExpression;
                    }
                    //停止条件3
                    if (blTheSameFlagStepParam3List)
                    {
                        this.CurrentStep.StepParamList3 = this.SelectedStepList[0].StepParamList3;
                    }
                    if (blTheSameFlagStepParamType3)
                    {
                        this.CurrentStep.StepParamType3 = this.SelectedStepList[0].StepParamType3;
                    }
                    if (blTheSameFlagStepParamValue3S)
                    {
                        this.CurrentStep.StepParamValue3 = this.SelectedStepList[0].StepParamValue3;
                    }
                    // When conditions 2 and 3 both qualify, both assignments take
                    // LimitVoltExpression from the same first step, so the second changes nothing.
                    // The expression is carried over if either condition qualifies.
                    if (blTheSameFlagLimitVoltExpression2S && this.SelectedStepList[0].StepParamType3 == SysStepLimit.type.VoltExpression)
                    {
                        this.CurrentStep.LimitVoltExpression = this.SelectedStepList[0]?.LimitVoltExpression;
                    }
                }

                //Pulse
                if (!blTheSameFlagPulseParam)
                {
                    // null tells the editor that the selected steps do not all have pulse
                    // settings.
                    this.CurrentStep.PulseParam = null;
                }
                else
                {
                    // A new PulseStep is used so that editing the combined step never writes into
                    // the first selected step.
                    this.CurrentStep.PulseParam = new PulseStep();
                    // The voltages are cleared first, so a voltage that the steps do not share
                    // shows as blank instead of a default.
                    this.CurrentStep.PulseParam.VoltH = string.Empty;
                    this.CurrentStep.PulseParam.VoltL = string.Empty;
                    // The group flag is true only when every step had a PulseParam, so this value
                    // is non-null whenever this branch runs. The check keeps the copy from
                    // depending on that.
                    PulseStep pulseParam = this.SelectedStepList[0].PulseParam;
                    if (pulseParam != null)
                    {
                        // A pulse type the steps do not share leaves PulseType as the new
                        // PulseStep has it, for example after merging one step of each pulse type.
                        if (blTheSameFlagPulseParamType)
                        {
                            this.CurrentStep.PulseParam.PulseType = pulseParam.PulseType;
                        }
                        if (blTheSameFlagPulseParamCycle)
                        {
                            this.CurrentStep.PulseParam.Cycle = pulseParam.Cycle;
                        }
                        if (blTheSameFlagPulseParamVoltH)
                        {
                            this.CurrentStep.PulseParam.VoltH = pulseParam.VoltH;
                        }
                        if (blTheSameFlagPulseParamVoltL)
                        {
                            this.CurrentStep.PulseParam.VoltL = pulseParam.VoltL;
                        }
                        if (blTheSameFlagPulseParamListPulse)
                        {
                            List<PulseStep.PulseItem> listDuplicatePulseItem = new List<PulseStep.PulseItem>();
                            foreach (PulseStep.PulseItem item in pulseParam.ListPulse)
                            {
                                // Each item is cloned, so edits to the combined list do not change
                                // the first step's own list items.
                                listDuplicatePulseItem.Add(Serializer.CloneObject<PulseStep.PulseItem>(item));
                            }
                            // If the item lists differ in count or at any position, ListPulse
                            // keeps whatever the new PulseStep was created with.
                            this.CurrentStep.PulseParam.ListPulse = listDuplicatePulseItem;
                        }
                    }
                }
                //Slope
                if (!blTheSameFlagSlopeParam)
                {
                    // null tells the editor that the selected steps do not all have slope
                    // settings.
                    this.CurrentStep.SlopeParam = null;
                }
                else
                {
                    // A new SlopeStep is used; only the shared type and cycle are copied into it.
                    this.CurrentStep.SlopeParam = new SlopeStep();
                    SlopeStep SlopeParam = this.SelectedStepList[0].SlopeParam;
                    // As with pulse, the group flag means every step had a SlopeParam, so this
                    // check only matters if the flag logic above changes.
                    if (SlopeParam != null)
                    {
                        if (blTheSameFlagSlopeParamType)
                        {
                            this.CurrentStep.SlopeParam.SlopeType = SlopeParam.SlopeType;
                        }
                        if (blTheSameFlagSlopeParamCycle)
                        {
                            this.CurrentStep.SlopeParam.Cycle = SlopeParam.Cycle;
                        }
                    }
                }
                //Vap
                if (!blTheSameFlagVapParam)
                {
                    // null tells the editor that the selected steps do not all have simulation
                    // settings.
                    this.CurrentStep.SimStepParam = null;
                }
                else
                {
                    // A new SimStepParam is used. Fields the steps do not share keep the defaults
                    // of a new object.
                    this.CurrentStep.SimStepParam = new SimStepParam();
                    // The first step's simulation settings are the only source for the values
                    // copied below. The other steps take part only through the flags.
                    SimStepParam SimStepParam = this.SelectedStepList[0].SimStepParam;
                    if (SimStepParam != null)
                    {
                        // Example: start rows 1 and 1 with end rows 100 and 200 give a combined
                        // StartRow of 1, while EndRow stays as a new SimStepParam sets it.
                        if (blTheSameFlagVapParamStartRow)
                        {
                            this.CurrentStep.SimStepParam.StartRow = SimStepParam.StartRow;
                        }
                        if (blTheSameFlagVapParamEndRow)
                        {
                            this.CurrentStep.SimStepParam.EndRow = SimStepParam.EndRow;
                        }
                        if (blTheSameFlagVapParamSimMult)
                        {
                            // The window's own SimMult and SimPath properties are not written by
                            // this method. Only the combined SimStepParam receives the shared
                            // values.
                            this.CurrentStep.SimStepParam.SimMult = SimStepParam.SimMult;
                        }
                        if (blTheSameFlagVapParamSimMode)
                        {
                            this.CurrentStep.SimStepParam.SimMode = SimStepParam.SimMode;
                        }
                        if (blTheSameFlagVapParamTimeUnit)
                        {
                            this.CurrentStep.SimStepParam.TimeUnit = SimStepParam.TimeUnit;
                        }
                        if (blTheSameFlagVapParamValueUnit)
                        {
                            this.CurrentStep.SimStepParam.ValueUnit = SimStepParam.ValueUnit;
                        }
                        if (blTheSameFlagVapParamTimeCol)
                        {
                            this.CurrentStep.SimStepParam.TimeCol = SimStepParam.TimeCol;
                        }
                        if (blTheSameFlagVapParamValueCol)
                        {
                            this.CurrentStep.SimStepParam.ValueCol = SimStepParam.ValueCol;
                        }
                        if (blTheSameFlagVapParamTimeTypee)
                        {
                            this.CurrentStep.SimStepParam.TimeTypee = SimStepParam.TimeTypee;
                        }
                        if (blTheSameFlagVapParamResourceTypee)
                        {
                            this.CurrentStep.SimStepParam.ResourceTypee = SimStepParam.ResourceTypee;
                        }
                        if (blTheSameFlagVapParamOldSimPath)
                        {
                            this.CurrentStep.SimStepParam.OldSimPath = SimStepParam.OldSimPath;
                        }
                        if (blTheSameFlagVapParamSimPath)
                        {
                            this.CurrentStep.SimStepParam.SimPath = SimStepParam.SimPath;
                        }
                    }
                }
                //Control
                if (!blTheSameFlagControlParam)
                {
                    // null tells the editor that the selected steps do not all have device-control
                    // settings.
                    this.CurrentStep.ControlParam = null;
                }
                else
                {
                    // A new ControlStep is used. Fields the steps do not share keep the defaults
                    // of a new object.
                    this.CurrentStep.ControlParam = new ControlStep();
                    // This local holds the first step's control settings and is the only source
                    // for every control value copied below. The target is the new ControlStep, so
                    // edits never reach the first step's object.
                    ControlStep ControlStep = this.SelectedStepList[0].ControlParam;
                    // The type flag is part of this condition because the field flags below were
                    // only updated for pairs that shared ControlType. Example: with types A, A, B,
                    // WaitTime was compared for the first pair only, so its flag may still be true
                    // although the third step differs. This guard keeps such a value from being
                    // copied.
                    if (ControlStep != null && blTheSameFlagControlParamControlType)
                    {
                        // The control type is copied only when every step has the same one.
                        if (blTheSameFlagControlParamControlType)
                        {
                            this.CurrentStep.ControlParam.ControlType = ControlStep.ControlType;
                        }
                        // Each control field is copied on its own flag. WaitTime 30 and 30 is
                        // carried, while OpenTime 2 and 3 leaves OpenTime as the new ControlStep
                        // has it.
                        if (blTheSameFlagControlParamWaitTime)
                        {
                            this.CurrentStep.ControlParam.WaitTime = ControlStep.WaitTime;
                        }
                        if (blTheSameFlagControlParamVacuumTypee)
                        {
                            this.CurrentStep.ControlParam.VacuumTypee = ControlStep.VacuumTypee;
                        }
                        if (blTheSameFlagControlParamVacuumValueF)
                        {
                            this.CurrentStep.ControlParam.VacuumValueF = ControlStep.VacuumValueF;
                        }
                        if (blTheSameFlagControlParamVacuumStylee)
                        {
                            this.CurrentStep.ControlParam.VacuumStylee = ControlStep.VacuumStylee;
                        }
                        if (blTheSameFlagControlParamOpenTime)
                        {
                            this.CurrentStep.ControlParam.OpenTime = ControlStep.OpenTime;
                        }
                        if (blTheSameFlagControlParamCloseTime)
                        {
                            this.CurrentStep.ControlParam.CloseTime = ControlStep.CloseTime;
                        }
                        if (blTheSameFlagControlParamPressChange)
                        {
                            this.CurrentStep.ControlParam.PressChangeF = ControlStep.PressChangeF;
                        }
                        if (blTheSameFlagControlParamValue)
                        {
                            this.CurrentStep.ControlParam.TempCtrlF = ControlStep.TempCtrlF;
                        }
                        if (blTheSameFlagControlParamHumidityValueF)
                        {
                            this.CurrentStep.ControlParam.HumidityValueF = ControlStep.HumidityValueF;
                        }
                        if (blTheSameFlagControlParamModeOpenClose)
                        {
                            this.CurrentStep.ControlParam.ModeOpenClose = ControlStep.ModeOpenClose;
                        }
                        if (blTheSameFlagControlParamFlow)
                        {
                            this.CurrentStep.ControlParam.Flow = ControlStep.Flow;
                        }
                        if (blTheSameFlagControlParamVoc)
                        {
                            this.CurrentStep.ControlParam.Voc = ControlStep.Voc;
                        }
                        if (blTheSameFlagControlParamOcvMaxTestCount)
                        {
                            this.CurrentStep.ControlParam.OcvMaxTestCount = ControlStep.OcvMaxTestCount;
                        }
                        if (blTheSameFlagControlParamOcvTestMode)
                        {
                            this.CurrentStep.ControlParam.OcvTestMode = ControlStep.OcvTestMode;
                        }
                        if (blTheSameFlagControlParamThickAction)
                        {
                            this.CurrentStep.ControlParam.ThickAction = ControlStep.ThickAction;
                        }
                        if (blTheSameFlagControlParamVacuumN2)
                        {
                            this.CurrentStep.ControlParam.VacuumN2TriggerValue = ControlStep.VacuumN2TriggerValue;
                        }
                        // The environment values are copied one by one, each under its own flag
                        // from the Environment comparison.
                        if (blTheSameFlagControlParamEnvironmentTemp)
                        {
                            // A true environment flag here means every step had a non-null
                            // Environment, because the type flag ensures that every pair reached
                            // the Environment check. So ControlStep.Environment can be read at
                            // this point.
                            this.CurrentStep.ControlParam.Environment.Temp = ControlStep.Environment.Temp;
                        }
                        if (blTheSameFlagControlParamEnvironmentFlow)
                        {
                            this.CurrentStep.ControlParam.Environment.Flow = ControlStep.Environment.Flow;
                        }
                        if (blTheSameFlagControlParamEnvironmentPress)
                        {
                            this.CurrentStep.ControlParam.Environment.Press = ControlStep.Environment.Press;
                        }
                        if (blTheSameFlagControlParamEnvironmentAirPress)
                        {
                            this.CurrentStep.ControlParam.Environment.AirPress = ControlStep.Environment.AirPress;
                        }
                        if (blTheSameFlagControlParamEnvironmentBar)
                        {
                            this.CurrentStep.ControlParam.Environment.Bar = ControlStep.Environment.Bar;
                        }
                    }
                }
            }
        }
    }
}
