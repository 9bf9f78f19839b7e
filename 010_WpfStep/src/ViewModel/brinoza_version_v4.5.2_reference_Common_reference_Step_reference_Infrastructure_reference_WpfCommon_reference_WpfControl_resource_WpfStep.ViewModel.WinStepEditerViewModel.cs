/*
 * Builds the editor's row models for a step program from step types and, optionally, stored step
 * data. CreateStepItem fills a StepItemModel's parameter lists, selected parameter kinds and
 * values from a stored StepItem's Limit and Prt, or leaves defaults when none is given.
 * CreateIfStepItem builds a condition row from a stored ConditionStep and attaches it to a parent
 * row's IfItems, so one call both creates and registers the condition. Both start the
 * auxiliary-channel ID list with an empty entry and then add the IDs from CurrentChannel. Wherever
 * no stored value applies, each selector falls back to the first entry of its StepParamTypes list.
 */
using System.Collections.Generic;
using Common;
using System;
using WpfCommon.Models.Step;
using static WpfCommon.RuntimeData;
using WpfControl.Global;
using Common.Resource;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Infrastructure;
using System.Linq;
using WpfCommon;
using System.Windows;
using BTSService;
using Network;
using WpfControl;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns a new row for stepType at position index. With originItem null the row holds
        /// only defaults; otherwise it is pre-filled from originItem.Limit and originItem.Prt,
        /// which are dereferenced without null checks by the step types that read them. msg stays
        /// empty unless a stored control type is rejected, and in that case originItem itself is
        /// also changed.
        /// </summary>
        private StepItemModel CreateStepItem(StepType.type stepType, int index, out string msg, StepItem originItem = null)
        {
            // Only the Ctrl branch below assigns msg again, so callers can test it for emptiness
            // to decide whether to show a warning.
            msg = string.Empty;
            // The unit and CurrRange are read once here and used only at the end, for the
            // current-range display and for GetOtherParam.
            var unit = SysConfig.SysUnit;
            var range = this.CurrRange;
            var item = new StepItemModel(stepType, false) { Index = index };
            item.AuxIdList = new List<string>();
            // The empty first entry lets a row select no auxiliary channel; the channel's aux IDs
            // follow it in channel order.
            item.AuxIdList.Add(string.Empty);
            // When there is no current channel, the list holds just the empty entry.
            if (this.CurrentChannel != null)
            {
                foreach (var aux in this.CurrentChannel.ListAuxChl)
                {
                    item.AuxIdList.Add(aux.AuxID.ToString());
                }
            }
            item.IsShowDetail = this.isShowDetail;
            // The first switch sets up to three main setpoint slots for the step type; the second
            // switch below sets the abort condition. A type with no case here gets neither lists
            // nor values in these slots.
            switch (stepType)
            {
                // Slot 1 is restored by priority: limitRate, then limitCurr, then a current
                // expression in LimitExpression1, then one in LimitExpression2. Only the first
                // match is kept: with limitRate "0.5" and limitCurr "10" both set, the row shows
                // LimitRate 0.5 and the current value is not carried over.
                case StepType.type.CCChg://恒流充电 	恒流放电
                case StepType.type.CCDChg:
                    {
                        item.StepParamList1 = StepParamTypes.CurrentParamTypes;
                        item.StepParamType1 = StepParamTypes.CurrentParamTypes.First();
                        if (originItem != null)
                        {
                            // IsNullOrWhiteSpace treats a value of only spaces the same as a
                            // missing one, so such a limit falls through to the next candidate.
                            if (!string.IsNullOrWhiteSpace(originItem.Limit.limitRate))
                            {
                                item.StepParamType1 = SysStepLimit.type.LimitRate;
                                item.StepParamValueBase1 = originItem.Limit.limitRate;
                            }
                            else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitCurr))
                            {
                                item.StepParamType1 = SysStepLimit.type.Current;
                                item.StepParamValueBase1 = originItem.Limit.limitCurr;
                            }
                            else if (originItem.Limit.LimitExpression1 != null &&
                                originItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitCurrExpression)
                            {
                                // An expression counts only if its LimitExpressionType is the
                                // current-expression kind; expression slot 1 is checked before
                                // slot 2.
                                item.StepParamType1 = SysStepLimit.type.CurrExpression;
                                item.LimitCurrExpression = originItem.Limit.LimitExpression1;
                            }
                            else if (originItem.Limit.LimitExpression2 != null &&
                                originItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitCurrExpression)
                            {
                                item.StepParamType1 = SysStepLimit.type.CurrExpression;
                                item.LimitCurrExpression = originItem.Limit.LimitExpression2;
                            }
                        }
                    }
                    break;
                // Voltage steps restore slot 1 from limitVolt first and otherwise from whichever
                // expression slot holds a voltage expression, slot 1 first.
                case StepType.type.CVDChg://恒压
                case StepType.type.CVChg://CV充电
                    {
                        item.StepParamList1 = StepParamTypes.VoltParamTypes;
                        item.StepParamType1 = StepParamTypes.VoltParamTypes.First();
                        if (originItem != null)
                        {
                            if (!string.IsNullOrWhiteSpace(originItem.Limit.limitVolt))
                            {
                                item.StepParamType1 = SysStepLimit.type.Volt;
                                item.StepParamValueBase1 = originItem.Limit.limitVolt;
                            }
                            else if (originItem.Limit.LimitExpression1 != null &&
                                originItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitVoltExpression)
                            {
                                item.StepParamType1 = SysStepLimit.type.VoltExpression;
                                item.LimitVoltExpression = originItem.Limit.LimitExpression1;
                            }
                            else if (originItem.Limit.LimitExpression2 != null &&
                                originItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitVoltExpression)
                            {
                                item.StepParamType1 = SysStepLimit.type.VoltExpression;
                                item.LimitVoltExpression = originItem.Limit.LimitExpression2;
                            }
                        }
                    }
                    break;
                // Slots 1 and 2 are restored by two independent chains, current then voltage. Both
                // expressions can be used at once: a current expression in LimitExpression1 and a
                // voltage expression in LimitExpression2 end up in LimitCurrExpression and
                // LimitVoltExpression respectively.
                case StepType.type.CCCVChg://PCCV充电
                case StepType.type.CCCVDChg:
                    {
                        item.StepParamList1 = StepParamTypes.CurrentParamTypes;
                        item.StepParamType1 = StepParamTypes.CurrentParamTypes.First();
                        item.StepParamList2 = StepParamTypes.VoltParamTypes;
                        item.StepParamType2 = StepParamTypes.VoltParamTypes.First();
                        if (originItem != null)
                        {
                            if (!string.IsNullOrWhiteSpace(originItem.Limit.limitRate))
                            {
                                item.StepParamType1 = SysStepLimit.type.LimitRate;
                                item.StepParamValueBase1 = originItem.Limit.limitRate;
                            }
                            else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitCurr))
                            {
                                item.StepParamType1 = SysStepLimit.type.Current;
                                item.StepParamValueBase1 = originItem.Limit.limitCurr;
                            }
                            else if (originItem.Limit.LimitExpression1 != null &&
                                originItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitCurrExpression)
                            {
                                item.StepParamType1 = SysStepLimit.type.CurrExpression;
                                item.LimitCurrExpression = originItem.Limit.LimitExpression1;
                            }
                            else if (originItem.Limit.LimitExpression2 != null &&
                                originItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitCurrExpression)
                            {
                                item.StepParamType1 = SysStepLimit.type.CurrExpression;
                                item.LimitCurrExpression = originItem.Limit.LimitExpression2;
                            }

                            if (!string.IsNullOrWhiteSpace(originItem.Limit.limitVolt))
                            {
                                item.StepParamType2 = SysStepLimit.type.Volt;
                                item.StepParamValueBase2 = originItem.Limit.limitVolt;
                            }
                            else if (originItem.Limit.LimitExpression1 != null &&
                                originItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitVoltExpression)
                            {
                                item.StepParamType2 = SysStepLimit.type.VoltExpression;
                                item.LimitVoltExpression = originItem.Limit.LimitExpression1;
                            }
                            else if (originItem.Limit.LimitExpression2 != null &&
                                originItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitVoltExpression)
                            {
                                item.StepParamType2 = SysStepLimit.type.VoltExpression;
                                item.LimitVoltExpression = originItem.Limit.LimitExpression2;
                            }
                        }
                    }
                    break;
                // Same current and voltage chains as the case above, plus a third slot restored
                // from auxLimitVolt.
                case StepType.type.PCCCVChg:
                    {

                        item.StepParamList1 = StepParamTypes.CurrentParamTypes;
                        item.StepParamType1 = StepParamTypes.CurrentParamTypes.First();
                        item.StepParamList2 = StepParamTypes.VoltParamTypes;
                        item.StepParamType2 = StepParamTypes.VoltParamTypes.First();
                        item.StepParamList3 = StepParamTypes.PCCVParamTypes;
                        item.StepParamType3 = StepParamTypes.PCCVParamTypes.First();
                        if (originItem != null)
                        {
                            if (!string.IsNullOrWhiteSpace(originItem.Limit.limitRate))
                            {
                                item.StepParamType1 = SysStepLimit.type.LimitRate;
                                item.StepParamValueBase1 = originItem.Limit.limitRate;
                            }
                            else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitCurr))
                            {
                                item.StepParamType1 = SysStepLimit.type.Current;
                                item.StepParamValueBase1 = originItem.Limit.limitCurr;
                            }
                            else if (originItem.Limit.LimitExpression1 != null &&
                                originItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitCurrExpression)
                            {
                                item.StepParamType1 = SysStepLimit.type.CurrExpression;
                                item.LimitCurrExpression = originItem.Limit.LimitExpression1;
                            }
                            else if (originItem.Limit.LimitExpression2 != null &&
                                originItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitCurrExpression)
                            {
                                item.StepParamType1 = SysStepLimit.type.CurrExpression;
                                item.LimitCurrExpression = originItem.Limit.LimitExpression2;
                            }
                            if (!string.IsNullOrWhiteSpace(originItem.Limit.limitVolt))
                            {
                                item.StepParamType2 = SysStepLimit.type.Volt;
                                item.StepParamValueBase2 = originItem.Limit.limitVolt;
                            }
                            else if (originItem.Limit.LimitExpression1 != null &&
                                originItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitVoltExpression)
                            {
                                item.StepParamType2 = SysStepLimit.type.VoltExpression;
                                item.LimitVoltExpression = originItem.Limit.LimitExpression1;
                            }
                            else if (originItem.Limit.LimitExpression2 != null &&
                                originItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitVoltExpression)
                            {
                                item.StepParamType2 = SysStepLimit.type.VoltExpression;
                                item.LimitVoltExpression = originItem.Limit.LimitExpression2;
                            }

                            // When auxLimitVolt is blank, slot 3 keeps the first entry of
                            // PCCVParamTypes and no value.
                            if (!string.IsNullOrWhiteSpace(originItem.Limit.auxLimitVolt))
                            {
                                item.StepParamType3 = SysStepLimit.type.AuxLimitVolt;
                                item.StepParamValueBase3 = originItem.Limit.auxLimitVolt;
                            }
                        }
                    }
                    break;
                // Power steps have one slot, filled only from limitPow; no expression is
                // considered.
                case StepType.type.CPChg://充电 放电
                case StepType.type.CPDChg:
                    item.StepParamList1 = StepParamTypes.PowerParamTypes;
                    item.StepParamType1 = StepParamTypes.PowerParamTypes.First();
                    if (originItem != null && !string.IsNullOrWhiteSpace(originItem.Limit.limitPow))
                    {
                        item.StepParamType1 = SysStepLimit.type.Power;
                        item.StepParamValueBase1 = originItem.Limit.limitPow;
                    }
                    break;
                // Power and voltage are restored independently, so either, both or neither may
                // carry a stored value; expressions are not checked for these types.
                case StepType.type.CPCVChg://PCPQ
                case StepType.type.CPCVDChg:
                    item.StepParamList1 = StepParamTypes.PowerParamTypes;
                    item.StepParamType1 = StepParamTypes.PowerParamTypes.First();
                    item.StepParamList2 = StepParamTypes.VoltParamTypes;
                    item.StepParamType2 = StepParamTypes.VoltParamTypes.First();
                    if (originItem != null)
                    {
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitPow))
                        {
                            item.StepParamType1 = SysStepLimit.type.Power;
                            item.StepParamValueBase1 = originItem.Limit.limitPow;
                        }
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitVolt))
                        {
                            item.StepParamType2 = SysStepLimit.type.Volt;
                            item.StepParamValueBase2 = originItem.Limit.limitVolt;
                        }
                    }
                    break;
                // Both types use the IR slot only, restored from limitIr.
                case StepType.type.DCR://充电内阻 放电内阻
                case StepType.type.DIR:
                    item.StepParamList1 = StepParamTypes.IRParamTypes;
                    item.StepParamType1 = StepParamTypes.IRParamTypes.First();
                    if (originItem != null && !string.IsNullOrWhiteSpace(originItem.Limit.limitIr))
                    {
                        item.StepParamType1 = SysStepLimit.type.IR;
                        item.StepParamValueBase1 = originItem.Limit.limitIr;
                    }
                    break;
                // IR and voltage slots are restored independently from limitIr and limitVolt.
                case StepType.type.EIS://交流内阻
                    item.StepParamList1 = StepParamTypes.IRParamTypes;
                    item.StepParamType1 = StepParamTypes.IRParamTypes.First();
                    item.StepParamList2 = StepParamTypes.VoltParamTypes;
                    item.StepParamType2 = StepParamTypes.VoltParamTypes.First();
                    if (originItem != null)
                    {
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitIr))
                        {
                            item.StepParamType1 = SysStepLimit.type.IR;
                            item.StepParamValueBase1 = originItem.Limit.limitIr;
                        }
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitVolt))
                        {
                            item.StepParamType2 = SysStepLimit.type.Volt;
                            item.StepParamValueBase2 = originItem.Limit.limitVolt;
                        }
                    }
                    break;
                // No parameter lists are assigned here. Slot 1 holds the start step ID and slot 2
                // the cycle count; a new cycle row gets a count of "1" and no start step.
                case StepType.type.Cycle://循环开始
                    {
                        if (originItem != null)
                        {
                            item.StepParamValueBase1 = originItem.Limit.startStepID;
                            item.StepParamValueBase2 = originItem.Limit.cycleCount;
                        }
                        else
                        {
                            item.StepParamValueBase2 = "1";
                        }
                    }
                    break;
                // This case and the Pulse, Follow and Sim cases below take their parameter object
                // straight from the matching Limit field, without any parameter lists or defaults.
                case StepType.type.Slope://OCCVDC 放
                    if (originItem != null)
                    {
                        item.SlopeParam = originItem.Limit.SlopeValue;
                    }
                    break;
                case StepType.type.Pulse://PulseDC 放
                    if (originItem != null)
                    {
                        item.PulseParam = originItem.Limit.pulseValue;
                    }
                    break;
                case StepType.type.Ctrl://阶梯/压控电流/流控电压/journey
                    if (originItem != null)
                    {
                        // A stored control type that CheckSupportCtrlType rejects produces the
                        // formatted warning in msg and sets originItem.Limit.ctrlValue to null.
                        // The caller's stored item is therefore modified, and the row's
                        // ControlParam becomes null.
                        if (originItem.Limit.ctrlValue != null && !CheckSupportCtrlType(originItem.Limit.ctrlValue.ControlType))
                        {
                            msg = string.Format(Resource1.UnsupportedCtrlType, ControlStep.Text(originItem.Limit.ctrlValue.ControlType));

                            originItem.Limit.ctrlValue = null;
                        }
                        item.ControlParam = originItem.Limit.ctrlValue;
                    }
                    break;
                case StepType.type.Follow://FolllowCtrl
                    if (originItem != null)
                    {
                        item.FollowParam = originItem.Limit.followValue;
                    }
                    break;
                case StepType.type.SubStep:
                    if (originItem != null)
                    {
                        // Unlike the other cases, the sub-step data is read from originItem itself
                        // rather than from its Limit.
                        item.SubStep = originItem.SubStep;
                    }
                    break;
                case StepType.type.Sim:
                    if (originItem != null)
                    {
                        item.SimStepParam = originItem.Limit.simStep;
                    }
                    break;
            }
            // Selects the abort-condition list and restores at most one stored abort value. Types
            // not listed here, such as Cycle, Slope, Pulse, Ctrl, Follow, SubStep and Sim, get no
            // abort list.
            switch (stepType)
            {
                // Rest and END rows restore only a time limit.
                case StepType.type.Rest://搁置
                case StepType.type.END://结束
                    item.AbortParamList = StepParamTypes.AbortParamTypes;
                    item.AbortParamType = StepParamTypes.AbortParamTypes.First();
                    if (originItem != null && !string.IsNullOrWhiteSpace(originItem.Limit.limitTime))
                    {
                        item.AbortParamType = SysStepLimit.type.LimitTime;
                        item.AbortParamValueBase = originItem.Limit.limitTime;
                    }
                    break;
                // Checked in this order: time, cutoff voltage, capacity, energy, delta-voltage
                // cutoff, and the first non-blank value wins. With limitTime "3600" and cutoffVolt
                // "4.2" both stored, the row shows a time limit of 3600 and the voltage cutoff is
                // not shown.
                case StepType.type.CCChg://恒流充电
                    item.AbortParamList = StepParamTypes.AbortParamTypes1;
                    item.AbortParamType = StepParamTypes.AbortParamTypes1.First();
                    if (originItem != null)
                    {
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitTime))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitTime;
                            item.AbortParamValueBase = originItem.Limit.limitTime;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffVolt))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffVolt;
                            item.AbortParamValueBase = originItem.Limit.cutoffVolt;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitCap))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitCap;
                            item.AbortParamValueBase = originItem.Limit.limitCap;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitEng))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitEng;
                            item.AbortParamValueBase = originItem.Limit.limitEng;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffDV))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffDeltaVolt;
                            item.AbortParamValueBase = originItem.Limit.cutoffDV;
                        }
                    }
                    break;
                // Same order as the constant-current charge case but without the delta-voltage
                // cutoff, using AbortParamTypes5.
                case StepType.type.CCDChg://恒流放电
                    item.AbortParamList = StepParamTypes.AbortParamTypes5;
                    item.AbortParamType = StepParamTypes.AbortParamTypes5.First();
                    if (originItem != null)
                    {
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitTime))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitTime;
                            item.AbortParamValueBase = originItem.Limit.limitTime;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffVolt))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffVolt;
                            item.AbortParamValueBase = originItem.Limit.cutoffVolt;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitCap))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitCap;
                            item.AbortParamValueBase = originItem.Limit.limitCap;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitEng))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitEng;
                            item.AbortParamValueBase = originItem.Limit.limitEng;
                        }
                    }
                    break;
                // For voltage-holding and EIS steps the order is time, cutoff rate, cutoff
                // current, capacity, energy; a cutoff voltage is never restored here.
                case StepType.type.CVDChg://恒压
                case StepType.type.CVChg:
                case StepType.type.CCCVChg:
                case StepType.type.CCCVDChg:
                case StepType.type.PCCCVChg:
                case StepType.type.CPCVChg:
                case StepType.type.CPCVDChg:
                case StepType.type.EIS:
                    item.AbortParamList = StepParamTypes.AbortParamTypes2;
                    item.AbortParamType = StepParamTypes.AbortParamTypes2.First();
                    if (originItem != null)
                    {
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitTime))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitTime;
                            item.AbortParamValueBase = originItem.Limit.limitTime;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffRate))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffRate;
                            item.AbortParamValueBase = originItem.Limit.cutoffRate;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffCurr))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffCurr;
                            item.AbortParamValueBase = originItem.Limit.cutoffCurr;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitCap))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitCap;
                            item.AbortParamValueBase = originItem.Limit.limitCap;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitEng))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitEng;
                            item.AbortParamValueBase = originItem.Limit.limitEng;
                        }
                    }
                    break;
                // Adds cutoff voltage after cutoff current to the order used by the
                // voltage-holding steps.
                case StepType.type.CPChg:
                case StepType.type.CPDChg:
                case StepType.type.DCR:
                case StepType.type.DIR:
                    item.AbortParamList = StepParamTypes.AbortParamTypes3;
                    item.AbortParamType = StepParamTypes.AbortParamTypes3.First();
                    if (originItem != null)
                    {
                        if (!string.IsNullOrWhiteSpace(originItem.Limit.limitTime))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitTime;
                            item.AbortParamValueBase = originItem.Limit.limitTime;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffRate))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffRate;
                            item.AbortParamValueBase = originItem.Limit.cutoffRate;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffCurr))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffCurr;
                            item.AbortParamValueBase = originItem.Limit.cutoffCurr;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.cutoffVolt))
                        {
                            item.AbortParamType = SysStepLimit.type.CutoffVolt;
                            item.AbortParamValueBase = originItem.Limit.cutoffVolt;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitCap))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitCap;
                            item.AbortParamValueBase = originItem.Limit.limitCap;
                        }
                        else if (!string.IsNullOrWhiteSpace(originItem.Limit.limitEng))
                        {
                            item.AbortParamType = SysStepLimit.type.LimitEng;
                            item.AbortParamValueBase = originItem.Limit.limitEng;
                        }
                    }
                    break;
            }
            // The current range is restored for every type except Moudle, and only when the stored
            // range is non-empty. IsNullOrEmpty is used here, so a range of only spaces still
            // counts as present.
            if (stepType != StepType.type.Moudle && originItem != null && !string.IsNullOrEmpty(originItem.Prt.CurrRange))
            {
                // A null CurrRangeList makes the conditional access yield null, and the comparison
                // is then false, so the raw range string goes to AutoCurrRangeParam. With a
                // non-empty list, the stored range is converted for display against the range
                // captured earlier.
                if (this.CurrRangeList?.Count > 0)
                {
                    item.CurrRangeParamValue = unit.ToDisplayCurrStr(originItem.Prt.CurrRange, range, true);
                }
                else
                {
                    item.AutoCurrRangeParam = originItem.Prt.CurrRange;
                }
            }
            // GetOtherParam is called for every type and receives originItem even when it is null.
            item.OtherLimits = GetOtherParam(originItem, range);
            // SetDisplayString runs last, after every slot, abort and range field has been
            // assigned.
            item.SetDisplayString();
            return item;
        }

        /// <summary>
        /// Builds a condition row with the parent's Index and appends it to parentItem.IfItems;
        /// calling it twice adds two rows. parentItem must not be null. With conditionItem null,
        /// the row gets the first allowed condition type and no values.
        /// </summary>
        public StepItemModel CreateIfStepItem(StepItemModel parentItem, ConditionStep conditionItem = null)
        {
            StepItemModel item = new StepItemModel(StepType.type.If, true) { Index = parentItem.Index };
            item.AuxIdList = new List<string>();
            item.AuxIdList.Add(string.Empty);
            if (this.CurrentChannel != null)
            {
                foreach (var aux in this.CurrentChannel.ListAuxChl)
                {
                    item.AuxIdList.Add(aux.AuxID.ToString());
                }
            }
            // The starting list depends on IsProfessionalMode, and entries are then removed
            // according to the display flags.
            List<ConditionStep.type> conditionList = new List<ConditionStep.type>();
            if (IsProfessionalMode)
            {
                conditionList = StepParamTypes.AllIfParamTypes.DeepCopy();

            }
            else
            {
                conditionList = StepParamTypes.IfParamTypes.DeepCopy();
            }
            // When aux is hidden, all aux condition types are removed and the temperature-box
            // types stay. Temperature-box types are removed only when aux is shown and
            // IsShowTempBox is false. For example, IsShowAux false with IsShowTempBox false
            // removes only the aux types.
            if (!IsShowAux)
            {
                foreach (var type in StepParamTypes.IfAuxParamTypes)
                {
                    conditionList.Remove(type);
                }
            }
            else
            {
                if (!IsShowTempBox)
                {
                    foreach (var type in StepParamTypes.IfTempBoxParamTypes)
                    {
                        conditionList.Remove(type);
                    }
                }
            }
            // The BMS send-signal condition is offered only when at least one goto entry comes
            // from the DBC list or the SMBus data.
            if (Grouping.GetDbcGotoStr(this.ListDbc).Count == 0 && Grouping.GetSmbusGotoStr(this.Smbus).Count == 0)
            {
                conditionList.Remove(ConditionStep.type.BmsSendSignal);
            }
            item.ComparedParamList = conditionList;
            // First throws on an empty sequence, so after the removals above the list must keep at
            // least one entry.
            item.ComparedParamType = item.ComparedParamList.First();
            if (conditionItem != null)
            {
                var unit = SysConfig.SysUnit;
                var unitType = ConditionStep.UnitType(conditionItem.ConditionType);
                // A stored type that was filtered out of the list, such as an aux condition while
                // aux is hidden, falls back to the first entry. The branches below still dispatch
                // on the stored type.
                item.ComparedParamType = item.ComparedParamList.Contains(conditionItem.ConditionType) ?
                    conditionItem.ConditionType : item.ComparedParamList.First();
                // Set-variable conditions take no compare value or goto step; ExecuteType is fixed
                // to Execute_StepNumber.
                if (conditionItem.ConditionType == ConditionStep.type.SetVar_Condition)
                {
                    item.SetType = conditionItem.GlobleType;
                    item.GlobleVarUserID = conditionItem.GlobleVarUserID;
                    item.ISGlobleVarID = conditionItem.ISGlobleVarID;

                    item.Expression = conditionItem.Expression;
                    item.ExecuteType = ConditionStep.jumpType.Execute_StepNumber;
                    // For the expression set type, the name is rebuilt from ISGlobleVarID through
                    // Common.Expression.Key; otherwise the stored name is copied.
                    if (item.SetType == ConditionStep.SetType.Expression)
                    {
                        item.ExpressionName = Common.Expression.Key(item.ISGlobleVarID);
                    }
                    else
                    {
                        item.ExpressionName = conditionItem.ExpressionName;
                    }

                }
                else if (conditionItem.ConditionType == ConditionStep.type.WaterCooler_Condition)
                {
                    // This branch and the rate, environment and BMS branches below each copy one
                    // parameter object and set no compare type, value or goto.
                    item.WaterParam = conditionItem.WaterParamm;
                }
                else if (conditionItem.ConditionType == ConditionStep.type.VoltRate_Condition)
                {
                    item.RateParam = conditionItem.VoltRate;
                }
                else if (conditionItem.ConditionType == ConditionStep.type.TempRate_Condition)
                {
                    item.RateParam = conditionItem.TempRate;
                }
                else if (conditionItem.ConditionType == ConditionStep.type.Environment_Condition)
                {
                    item.EnvironmentParam = conditionItem.Environment;
                }
                else if (conditionItem.ConditionType == ConditionStep.type.BmsSendSignal)
                {
                    item.BmsSendSignal = conditionItem.BmsSendSignal;
                }
                else
                {
                    // Expression conditions carry their text and name in addition to the compare
                    // fields that every remaining condition type receives.
                    if (conditionItem.ConditionType == ConditionStep.type.Expression)
                    {
                        item.Expression = conditionItem.Expression;
                        item.ExpressionName = conditionItem.ExpressionName;
                    }

                    item.ComparedType = conditionItem.CompareType;
                    // The stored numeric value is kept as text; the row holds it as a string.
                    item.ComparedValueBase = conditionItem.Value.ToString();
                    if (conditionItem.ConditionType == ConditionStep.type.AuxChlVoltage_Condition || conditionItem.ConditionType == ConditionStep.type.AuxChlAll_Condition)
                    {
                        // The stored aux ID is selected only if the current channel lists it. If
                        // the stored AuxID is 3 and the channel lists only 1 and 2, SelectAuxID is
                        // not assigned.
                        var auxId = item.AuxIdList.Where(c => c == conditionItem.AuxID.ToString()).FirstOrDefault();
                        if (auxId != null)
                        {
                            item.SelectAuxID = auxId;
                        }
                    }
                    // JumpLine values below 60672 are taken as step numbers and shown as decimal
                    // text, so 12 becomes "12". Larger values are kept as ExecuteType, and
                    // GotoStepIndex then holds that enum value's string form.
                    if ((int)conditionItem.JumpLine < 60672)
                    {
                        item.GotoStepIndex = ((int)conditionItem.JumpLine).ToString();
                    }
                    else
                    {
                        item.ExecuteType = conditionItem.JumpLine;
                        item.GotoStepIndex = item.ExecuteType.ToString();
                    }
                }
            }
            // The parent's list is created on first use, so a parent with no conditions may still
            // have IfItems null.
            if (parentItem.IfItems == null)
            {
                parentItem.IfItems = new List<StepItemModel>();
            }
            // The back-link and the empty child-condition list are set before the row is
            // registered with its parent.
            item.ParentItem = parentItem;
            item.ListChlidIfCnd = new List<StepItemModel>();
            parentItem.IfItems.Add(item);
            return item;
        }
    }
}
