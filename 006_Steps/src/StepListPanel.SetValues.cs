/*
 * Fills one DataGridView row of the step list from a step's limit and protection settings, and
 * converts between current values and rate values using MultCapDouble. SetSingleValue walks the
 * row's columns, asks each column for its limit type, and formats the matching field through
 * SetValue, GetRate or GetCurrByRate. SetOtherStepValue collects values for limit types that have
 * no configured column, so they are still carried as StepValueParam entries. SetHideCtrlStepID
 * maps jump targets to display step numbers. InitStepTypeCombBox and ResetStepTypeComboBox fill
 * the step-type and time-goto combo columns and hook owner drawing. _allStepType is kept in the
 * same order as the step-type combo items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Steps
{
    public partial class StepListPanel : Panel
    {
        /// <summary>
        /// Writes the display text or object for every limit column of row nRow from stepItem.Limit
        /// and stepItem.Prt. t picks which columns are skipped or blanked, and fRange is the
        /// current range passed to unit formatting. bRefreshWhenCapRateChanged only affects the
        /// LimitRate and CutoffRate columns. Cells whose source field is empty get null from
        /// SetValue. Cells that a branch skips keep whatever value they already held.
        /// </summary>
        private void SetSingleValue(int nRow, StepType.type t, float fRange, StepItem stepItem, bool bRefreshWhenCapRateChanged)
        {
            // For ZW and DJ steps the row is left exactly as it is, and no column is touched.
            if (t == StepType.type.ZW || t == StepType.type.DJ)
            {
                return;
            }

            DataGridViewRow row = dataGridView1.Rows[nRow];
            StepLimitItem item = stepItem.Limit;
            StepPrtItem prtValue = stepItem.Prt;
            // Columns 0 and 1 are never written here. The loop covers every column from index 2 to
            // the last.
            for (int i = 2; i < dataGridView1.Columns.Count; ++i)
            {
                // For these step types the first three value columns (indexes 2, 3 and 4) are
                // skipped and keep their current content. For example, a Ctrl step starts writing
                // at column 5.
                if (t == StepType.type.DJ || t == StepType.type.DIR || t == StepType.type.UserStep || t == StepType.type.Mix
                    || t == StepType.type.EndCtrl || t == StepType.type.Ctrl || t == StepType.type.SOCAdjustStep
                    || t >= StepType.type.BackOff)
                {
                    if (i <= 4)
                    {
                        continue;
                    }
                }

                DataGridViewColumn column = dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];

                // Every column from index 2 onward must implement IStepColumn. Its T decides which
                // field is shown, and the unit type ut is derived from T for the generic SetValue
                // calls below.
                SysStepLimit.type ct = ((IStepColumn)column).T;
                Unit.type ut = SysStepLimit.UnitType(ct);
                // The two columns are not cleared here, only left unwritten, so any earlier value
                // in those cells stays visible.
                if (!(t == StepType.type.SOCAdjustStep && (ct == SysStepLimit.type.CutoffVolt || ct == SysStepLimit.type.LimitPow))) //调soc把截止电压和限制功率空着
                {
                    switch (ct)
                    {
                        case SysStepLimit.type.LimitTime:
                            // Time is formatted with the DisplayTime unit directly, not with ut,
                            // and ignores fRange.
                            cell.Value = _sysConfig.SysUnit.ToDisplayValueStr(item.limitTime, Unit.type.DisplayTime, 0, true, 0);
                            break;

                        case SysStepLimit.type.TimeGoto:
                            // Every condition that is a Time condition with a greater-or-equal
                            // compare and a jump to Next is taken. If several match, the last
                            // one's values stay in the cells. If none match, neither cell is
                            // changed.
                            foreach (ConditionStep condition in item.ListCondition)
                            {
                                if (condition.ConditionType == ConditionStep.type.Time && condition.CompareType == CompareBase.compareType.type_great_equal
                                    && condition.JumpLine == ConditionStep.jumpType.Next)
                                {
                                    // This marks the condition object itself, so loading the row
                                    // changes the step model as well as the grid.
                                    condition.TimeGoTo = true;
                                    // The time value goes into column 2 of the row, not into the
                                    // TimeGoto cell. The TimeGoto cell gets the jump text.
                                    row.Cells[2].Value = _sysConfig.SysUnit.ToDisplayValueStr(condition.Value, Unit.type.DisplayTime, 0, true, 0);
                                    cell.Value = ConditionStep.Text(condition.JumpLine);
                                }
                            }
                            break;

                        case SysStepLimit.type.LimitWaterCooler:
                            // The step's own object is placed in the cell. Its SysUnit is first
                            // set to the current system unit so it formats with the active units.
                            // A null object is still stored, which empties the cell.
                            if (item.WaterCooler != null)
                            {
                                item.WaterCooler.SysUnit = _sysConfig.SysUnit;
                            }
                            cell.Value = item.WaterCooler;
                            break;
                        case SysStepLimit.type.LimitEnvironment:
                            if (item.Environment != null)
                            {
                                item.Environment.SysUnit = _sysConfig.SysUnit;
                            }
                            cell.Value = item.Environment;
                            break;
                        case SysStepLimit.type.BmsLimit:
                            cell.Value = item.BmsLimit;
                            break;
                        case SysStepLimit.type.SignalLimit:
                            cell.Value = item.SignalLimit;
                            break;
                        case SysStepLimit.type.BmsPrtValue:
                            cell.Value = item.BmsPrtValue;
                            break;
                        case SysStepLimit.type.BmsCommTime:
                            cell.Value = item.BmsCommTime;
                            break;
                        case SysStepLimit.type.StepMinDuration:
                            cell.Value = item.StepMinDuration;
                            break;
                        case SysStepLimit.type.CutoffAbsTime:
                            cell.Value = item.CutoffAbsTime;
                            break;
                        case SysStepLimit.type.LimitTemp:
                            // The expression slot is chosen by its LimitExpressionType, not by
                            // position. Slot 1 wins if both match. If neither matches, the cell
                            // keeps its old value.
                            if (item.LimitExpression1 != null && item.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitTemp)
                            {
                                cell.Value = item.LimitExpression1;
                            }
                            else if (item.LimitExpression2 != null && item.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitTemp)
                            {
                                cell.Value = item.LimitExpression2;
                            }
                            break;
                        case SysStepLimit.type.LimitPress:
                            if (item.LimitExpression1 != null && item.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitPress)
                            {
                                cell.Value = item.LimitExpression1;
                            }
                            else if (item.LimitExpression2 != null && item.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitPress)
                            {
                                cell.Value = item.LimitExpression2;
                            }
                            break;
                        case SysStepLimit.type.LimitdVdt:
                            if (item.LimitExpression1 != null && item.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitdVdt)
                            {
                                cell.Value = item.LimitExpression1;
                            }
                            else if (item.LimitExpression2 != null && item.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitdVdt)
                            {
                                cell.Value = item.LimitExpression2;
                            }
                            break;
                        case SysStepLimit.type.LimitdVdtEng:
                            if (item.dVdtValue != null)
                            {
                                item.dVdtValue.SysUnit = _sysConfig.SysUnit;
                            }
                            cell.Value = item.dVdtValue;
                            break;
                        case SysStepLimit.type.LimitCapEngValue://输入能量状态触发时的参考容量值
                            if (item.CapEngStartValue != null)
                            {
                                item.CapEngStartValue.SysUnit = _sysConfig.SysUnit;
                            }
                            cell.Value = item.CapEngStartValue;
                            break;
                        case SysStepLimit.type.LimitVolt:
                            {
                                // For these step types the voltage-limit cell is not written. The
                                // continue moves to the next column, because continue inside a
                                // switch applies to the enclosing for loop.
                                if (t == StepType.type.IrTest || t == StepType.type.Rest || t == StepType.type.FormationRecord || t == StepType.type.CapTest)
                                {
                                    continue;
                                }
                                cell.Value = SetValue(item.limitVolt, Unit.type.Volt, fRange);
                            }
                            break;

                        case SysStepLimit.type.CutoffVolt:
                            cell.Value = SetValue(item.cutoffVolt, Unit.type.Volt, fRange);
                            break;

                        case SysStepLimit.type.FormationPressure:
                            cell.Value = item.FormationPressure;
                            break;

                        case SysStepLimit.type.ChangeCVPre:
                            cell.Value = item.ChangeCVPre;
                            break;

                        case SysStepLimit.type.LimitCurr:
                            // Unlike LimitVolt above, this branch actively clears the cell before
                            // skipping to the next column.
                            if (StepType.IsCPCR(t))
                            {
                                cell.Value = null;  //CP或者cr工步不显示限制电流
                                continue;
                            }

                            // In rate mode the current shown comes from the stored rate when one
                            // exists, by computing rate times MultCapDouble. Otherwise the stored
                            // current is formatted.
                            if (Step.IsRateModee(_rateType))
                            {
                                if (String.IsNullOrWhiteSpace(item.limitRate))
                                {
                                    cell.Value = SetValue(item.limitCurr, ut, fRange);
                                }
                                else
                                {
                                    cell.Value = GetCurrByRate(item.limitRate, fRange);
                                }
                            }
                            else
                            {
                                cell.Value = SetValue(item.limitCurr, ut, fRange);
                            }
                            break;

                        case SysStepLimit.type.LimitCap:
                            cell.Value = SetValue(item.limitCap, ut, fRange);
                            break;

                        case SysStepLimit.type.LimitEng:
                            cell.Value = SetValue(item.limitEng, ut, fRange);
                            break;

                        case SysStepLimit.type.CutoffDeltaVolt:
                            cell.Value = SetValue(item.cutoffDV, ut, fRange);
                            break;

                        case SysStepLimit.type.LimitPow:
                            cell.Value = SetValue(item.limitPow, ut, fRange);
                            break;

                        case SysStepLimit.type.LimitIr:
                            cell.Value = SetValue(item.limitIr, ut, fRange);
                            break;

                        case SysStepLimit.type.CutoffCurr:
                            {
                                // Local copies are used so the fallback to the limit rate and
                                // current for CP/CR steps never writes back into item.
                                string strRate = item.cutoffRate;
                                string strCurr = item.cutoffCurr;
                                if (string.IsNullOrWhiteSpace(strRate) && StepType.IsCPCR(t))
                                {
                                    strRate = item.limitRate; //没倍率就用原来的倍率
                                }

                                if (string.IsNullOrWhiteSpace(strCurr) && StepType.IsCPCR(t))
                                {
                                    strCurr = item.limitCurr; //没电流就用原来的电流
                                }

                                // The same rate-first choice as LimitCurr. For example, a CP step
                                // with blank cutoff fields and limitRate "0.5" shows the current
                                // for 0.5 times MultCapDouble.
                                if (Step.IsRateModee(_rateType))
                                {
                                    if (String.IsNullOrWhiteSpace(strRate))
                                    {
                                        cell.Value = SetValue(strCurr, ut, fRange);
                                    }
                                    else
                                    {
                                        cell.Value = GetCurrByRate(strRate, fRange);
                                    }
                                }
                                else
                                {
                                    cell.Value = SetValue(strCurr, ut, fRange);
                                }
                            }
                            break;

                        case SysStepLimit.type.AuxLimitVoltH:
                            cell.Value = SetValue(item.auxLimitVoltH, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxLimitVoltL:
                            cell.Value = SetValue(item.auxLimitVoltL, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxLimitTempH:
                            cell.Value = SetValue(item.auxLimitTempH, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxLimitTempL:
                            cell.Value = SetValue(item.auxLimitTempL, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxLimitVolt:
                            cell.Value = SetValue(item.auxLimitVolt, ut, fRange);
                            break;

                        case SysStepLimit.type.LimitRate:
                            if (StepType.IsCPCR(t))
                            {
                                cell.Value = null;  //CP或者cr工步不显示限制电流倍率
                                continue;
                            }

                            if (Step.IsRateModee(_rateType))
                            {
                                // When the stored rate is blank, the rate is derived from the
                                // current, except during a capacity-rate refresh. In that case the
                                // stored rate is shown even if blank, so the cell is emptied
                                // rather than recomputed from the old current.
                                if (String.IsNullOrWhiteSpace(item.limitRate) && !bRefreshWhenCapRateChanged)
                                {
                                    cell.Value = GetRate(item.limitCurr);
                                }
                                else
                                {
                                    // The stored rate string is shown as stored, without
                                    // reformatting.
                                    cell.Value = item.limitRate;
                                }
                            }
                            else
                            {
                                // Outside rate mode the rate is always computed from the current,
                                // so it follows any change in MultCapDouble.
                                cell.Value = GetRate(item.limitCurr);
                            }

                            break;

                        case SysStepLimit.type.CutoffRate:
                            {
                                // Same fallback and refresh rules as LimitRate, applied to the
                                // cutoff pair. For a CP/CR step with blank cutoffRate and
                                // cutoffCurr, the limit values stand in.
                                string strRate = item.cutoffRate;
                                string strCurr = item.cutoffCurr;
                                if (string.IsNullOrWhiteSpace(strRate) && StepType.IsCPCR(t))
                                {
                                    strRate = item.limitRate;    //没倍率就用原来的倍率
                                }

                                if (string.IsNullOrWhiteSpace(strCurr) && StepType.IsCPCR(t))
                                {
                                    strCurr = item.limitCurr;    //没电流就用原来的电流
                                }

                                if (Step.IsRateModee(_rateType))
                                {
                                    if (String.IsNullOrWhiteSpace(strRate) && !bRefreshWhenCapRateChanged)
                                    {
                                        cell.Value = GetRate(strCurr);
                                    }
                                    else
                                    {
                                        cell.Value = strRate;
                                    }
                                }
                                else
                                {
                                    cell.Value = GetRate(strCurr);
                                }
                            }
                            break;
                        case SysStepLimit.type.CutoffSOC:
                            cell.Value = item.cutoffSOC;
                            break;

                        case SysStepLimit.type.RecordTime:
                            // The record and protection columns below read from stepItem.Prt
                            // rather than from the Limit object.
                            cell.Value = SetValue(prtValue.recordTime, ut, fRange);
                            break;

                        case SysStepLimit.type.RecordVolt:
                            cell.Value = SetValue(prtValue.recordVolt, ut, fRange);
                            break;

                        case SysStepLimit.type.RecordCurr:
                            cell.Value = SetValue(prtValue.recordCurr, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxRecordTime:
                            cell.Value = SetValue(prtValue.auxRecordTime, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxRecordVolt:
                            cell.Value = SetValue(prtValue.auxRecordVolt, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxRecordTemp:
                            cell.Value = SetValue(prtValue.auxRecordTemp, ut, fRange);
                            break;
                        case SysStepLimit.type.Record1:
                            // Record1 to Record3 are placed as raw values without unit formatting.
                            cell.Value = item.record1;
                            break;
                        case SysStepLimit.type.Record2:
                            cell.Value = item.record2;
                            break;
                        case SysStepLimit.type.Record3:
                            cell.Value = item.record3;
                            break;
                        case SysStepLimit.type.BoxTemp:
                            cell.Value = prtValue.TempFloww;    //流通式温箱的流量判断
                            break;

                        case SysStepLimit.type.PrtVoltL:
                            cell.Value = SetValue(prtValue.prtVoltL, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtVoltH:
                            cell.Value = SetValue(prtValue.prtVoltH, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtEndVoltL:
                            cell.Value = SetValue(prtValue.prtEndVoltL, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtCVContinueTime:
                            // The PrtCVContinueTime column shows the prtCVDeltaIDelay field.
                            cell.Value = SetValue(prtValue.prtCVDeltaIDelay, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtEndVoltH:
                            cell.Value = SetValue(prtValue.prtEndVoltH, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtCurrL:
                            cell.Value = SetValue(prtValue.prtCurrL, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtCurrH:
                            cell.Value = SetValue(prtValue.prtCurrH, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtCapH:
                            cell.Value = SetValue(prtValue.prtCapH, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtCapL:
                            cell.Value = SetValue(prtValue.prtCapL, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtContinueTime:
                            // The PrtContinueTime column is filled from delayTime, and the
                            // DelayTime column below from delayStep.
                            cell.Value = SetValue(prtValue.delayTime, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxPrtVoltL:
                            cell.Value = SetValue(prtValue.auxPrtVoltL, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxPrtVoltH:
                            cell.Value = SetValue(prtValue.auxPrtVoltH, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxPrtTempL:
                            cell.Value = SetValue(prtValue.auxPrtTempL, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxPrtTempH:
                            cell.Value = SetValue(prtValue.auxPrtTempH, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxPrtDiffVolt:
                            cell.Value = SetValue(prtValue.auxPrtDiffVolt, ut, fRange);
                            break;

                        case SysStepLimit.type.DelayTime:
                            cell.Value = SetValue(prtValue.delayStep, ut, fRange);
                            break;

                        case SysStepLimit.type.DelayContinue:
                            cell.Value = SetValue(prtValue.delayContinue, ut, fRange);
                            break;

                        case SysStepLimit.type.DelayMainAux:
                            cell.Value = SetValue(prtValue.delayMainAux, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxTempContinueH:
                            cell.Value = SetValue(prtValue.auxTempContinueH, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxTempContinueL:
                            cell.Value = SetValue(prtValue.auxTempContinueL, ut, fRange);
                            break;

                        case SysStepLimit.type.BoxTempH:
                            cell.Value = SetValue(prtValue.TempBoxTempH, ut, fRange); //高温限制温度
                            break;

                        case SysStepLimit.type.BoxTempL:
                            cell.Value = SetValue(prtValue.TempBoxTempL, ut, fRange); //低温限制温度
                            break;

                        case SysStepLimit.type.BoxPressH:
                            cell.Value = SetValue(prtValue.TempBoxPressH, ut, fRange); //高压限制压力
                            break;

                        case SysStepLimit.type.BoxPressL:
                            cell.Value = SetValue(prtValue.TempBoxPressL, ut, fRange); //低压限制压力
                            break;

                        case SysStepLimit.type.JumpValue:
                            cell.Value = SetValue(prtValue.voltJumpValue, ut, fRange);
                            break;

                        case SysStepLimit.type.JumpDiff:
                            cell.Value = SetValue(prtValue.VoltJumpDiff, ut, fRange);
                            break;

                        case SysStepLimit.type.VoltInspect:
                            cell.Value = SetValue(prtValue.voltInspect, ut, fRange);
                            break;

                        case SysStepLimit.type.VoltInspectCnd:
                            cell.Value = SetValue(prtValue.voltInspectCnd, ut, fRange);
                            break;

                        case SysStepLimit.type.PrtVoltLContinueTime:
                            cell.Value = SetValue(prtValue.prtVoltLContinueDelayTime, ut, fRange);
                            break;

                        case SysStepLimit.type.DeltaVUpper:
                            cell.Value = SetValue(prtValue.DeltaVUpper, ut, fRange);
                            break;

                        case SysStepLimit.type.DeltaVLower:
                            cell.Value = SetValue(prtValue.DeltaVLower, ut, fRange);
                            break;

                        case SysStepLimit.type.DeltaIUpper:
                            cell.Value = SetValue(prtValue.DeltaIUpper, ut, fRange);
                            break;

                        case SysStepLimit.type.DeltaILower:
                            cell.Value = SetValue(prtValue.DeltaILower, ut, fRange);
                            break;

                        case SysStepLimit.type.StartDelay:
                            cell.Value = SetValue(prtValue.PresetReserveTimePause, ut, fRange);
                            break;

                        case SysStepLimit.type.VoltIntervalDiff:
                            // These two values are placed raw, without SetValue conversion.
                            cell.Value = prtValue.VoltIntervalDiff;
                            break;

                        case SysStepLimit.type.PressRate:
                            cell.Value = prtValue.PressRate;
                            break;

                        case SysStepLimit.type.StepStartVoltDelay:
                            cell.Value = SetValue(prtValue.StepStartVoltDelay, ut, fRange);
                            break;
                        case SysStepLimit.type.StepStartCurrDelay:
                            cell.Value = SetValue(prtValue.StepStartCurrDelay, ut, fRange);
                            break;
                        case SysStepLimit.type.StepStartCurrLowerDelay:
                            cell.Value = SetValue(prtValue.StepStartCurrLowerDelay, ut, fRange);
                            break;
                        case SysStepLimit.type.ChgDchgTimePrt:
                            cell.Value = SetValue(prtValue.ChgDchgTimePrt, ut, fRange);
                            break;
                        case SysStepLimit.type.ChgDchgStartVoltRate:
                            cell.Value = SetValue(prtValue.ChgDchgStartVoltRate, ut, fRange);
                            break;
                        case SysStepLimit.type.CycleCCapChange:
                            cell.Value = SetValue(prtValue.CycleCCapChange, ut, fRange);
                            break;
                        case SysStepLimit.type.CycleDCapChange:
                            cell.Value = SetValue(prtValue.CycleDCapChange, ut, fRange);
                            break;
                        case SysStepLimit.type.CycleEndCCap:
                            cell.Value = SetValue(prtValue.CycleEndCCap, ut, fRange);
                            break;
                        case SysStepLimit.type.PlatVolt1:
                            cell.Value = SetValue(prtValue.platVolt1, ut, fRange);
                            break;
                        case SysStepLimit.type.PlatVolt2:
                            cell.Value = SetValue(prtValue.platVolt2, ut, fRange);
                            break;
                        case SysStepLimit.type.PlatVolt3:
                            cell.Value = SetValue(prtValue.platVolt3, ut, fRange);
                            break;
                        case SysStepLimit.type.PowerBandPrtH:
                            cell.Value = SetValue(prtValue.prtPowerH, ut, fRange);
                            break;
                        case SysStepLimit.type.PowerBandPrtL:
                            cell.Value = SetValue(prtValue.prtPowerL, ut, fRange);
                            break;
                        case SysStepLimit.type.pCurrRange:
                            if (!string.IsNullOrWhiteSpace(prtValue.CurrRange))
                            {
                                // CurrRange must parse as a number, because double.Parse throws
                                // otherwise. The value is truncated to int before the range
                                // lookup, so "2.7" looks up range 2.
                                double temp = double.Parse(prtValue.CurrRange);
                                cell.Value = SetValue(Unit.GetCurrRange((int)temp).ToString(), ut, fRange);
                            }
                            else
                            {
                                cell.Value = string.Empty;
                            }                            
                            break;
                        case SysStepLimit.type.CycleCapTemp:
                            // These Prt values are placed raw into the cell.
                            cell.Value = prtValue.CycleCapEnable;
                            break;
                        case SysStepLimit.type.CapCountEnable:
                            cell.Value = prtValue.CapCountEnable;
                            break;
                        case SysStepLimit.type.Remark:
                            cell.Value = prtValue.Remark;
                            break;

                        // Any column type not listed keeps its current cell value.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a stored current string into a rate string by dividing by MultCapDouble. It
        /// returns an empty string when the current is blank or MultCapDouble is zero, and the zero
        /// check also prevents a division by zero.
        /// </summary>
        public String GetRate(String strCurr)
        {
            if (String.IsNullOrWhiteSpace(strCurr))
            {
                return String.Empty;
            }

            if (MultCapDouble == 0)
            {
                return String.Empty;
            }

            // The current is converted with the A unit index, divided, rounded to four decimals,
            // and then trailing zeros and a trailing dot are trimmed. For example, 5 / 10 gives
            // "0.5000", which becomes "0.5". 20 / 10 gives "2.0000", which becomes "2".
            return (SystemUnit.ToDisplayValue(strCurr, Unit.UnitIndex.A) / MultCapDouble).ToString("f4").TrimEnd('0').TrimEnd('.');
        }

        /// <summary>
        /// The inverse of GetRate: it multiplies a rate by MultCapDouble and formats the result as
        /// a current string for fRange. It returns an empty string for a blank rate, a zero
        /// MultCapDouble, or a rate that does not parse or is not positive.
        /// </summary>
        private String GetCurrByRate(String strRate, float fRange)
        {
            if (String.IsNullOrWhiteSpace(strRate))
            {
                return String.Empty;
            }

            if (MultCapDouble == 0)
            {
                return String.Empty;
            }

            double rateDouble = 0;
            // The parse result is ignored. Text that fails to parse leaves rateDouble at 0, which
            // the next check turns into an empty string.
            Double.TryParse(strRate, out rateDouble);

            // Rates at or below 1e-6, including zero and negative values, give no current.
            if (rateDouble < 1e-6)
            {
                return String.Empty;
            }

            // For example, a rate of 0.5 with MultCapDouble 10 gives 5, which is then treated as a
            // value in the A unit index.
            double currDouble = rateDouble * MultCapDouble;

            // The value is converted to the base unit first, because ToDisplayCurrStr takes a
            // base-unit string and applies the range formatting.
            return _sysConfig.SysUnit.ToDisplayCurrStr(SystemUnit.ToBaseValue(currDouble, Unit.UnitIndex.A).ToString(), fRange, true);
        }


        /// <summary>
        /// 将系统没有的限制条件
        /// </summary>
        private List<StepValueParam> SetOtherStepValue(StepItem stepItem, float fRange)
        {
            // Walks every known limit type and keeps only those missing from the system's
            // configured column list. For each one it reads the step's value from stepItem.Limit
            // into either a formatted string (Value) or an object (Value2). Types with no case
            // here, and the TimeGoto, LimitRate and CutoffRate cases, produce nothing. Prt fields
            // are never read.
            List<StepValueParam> listSet = new List<StepValueParam>();
            foreach (SysStepLimit.type item in SysStepLimit.AllType)
            {
                // Types that are configured as columns are skipped, because SetSingleValue already
                // shows them in the grid.
                if (!_sysConfig.sysSet.ListSysStepLimit.Contains(item))
                {
                    StepLimitItem limitItem = stepItem.Limit;

                    Unit.type ut = SysStepLimit.UnitType(item);
                    string strValue = string.Empty;
                    //特殊类型用到
                    object objValue = null;
                    // strValue stays empty and objValue stays null unless a case sets one of them.
                    // The check after the switch uses these defaults to drop types that have no
                    // value.
                    switch (item)
                    {
                        case SysStepLimit.type.LimitCap:
                            strValue = SetValue(limitItem.limitCap, ut, fRange);
                            break;

                        case SysStepLimit.type.LimitEng:
                            strValue = SetValue(limitItem.limitEng, ut, fRange);
                            break;

                        case SysStepLimit.type.CutoffDeltaVolt:
                            strValue = SetValue(limitItem.cutoffDV, ut, fRange);
                            break;

                        case SysStepLimit.type.LimitPow:
                            strValue = SetValue(limitItem.limitPow, ut, fRange);
                            break;

                        case SysStepLimit.type.LimitIr:
                            strValue = SetValue(limitItem.limitIr, ut, fRange);
                            break;

                        case SysStepLimit.type.CutoffCurr:
                            // The step's own StepTypee decides the CP/CR fallback here. When
                            // cutoffCurr is blank on such a step, the limit current is reported as
                            // the cutoff current.
                            if (String.IsNullOrWhiteSpace(limitItem.cutoffCurr) && StepType.IsCPCR(stepItem.StepTypee))
                            {
                                strValue = SetValue(limitItem.limitCurr, ut, fRange);
                            }
                            else
                            {
                                strValue = SetValue(limitItem.cutoffCurr, ut, fRange);
                            }
                            break;
                        case SysStepLimit.type.CutoffVolt:
                            strValue = SetValue(limitItem.cutoffVolt, ut, fRange);
                            break;
                        case SysStepLimit.type.AuxLimitVoltH:
                            strValue = SetValue(limitItem.auxLimitVoltH, ut, fRange);
                            break;
                        case SysStepLimit.type.AuxLimitVoltL:
                            strValue = SetValue(limitItem.auxLimitVoltL, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxLimitTempH:
                            strValue = SetValue(limitItem.auxLimitTempH, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxLimitTempL:
                            strValue = SetValue(limitItem.auxLimitTempL, ut, fRange);
                            break;

                        case SysStepLimit.type.AuxLimitVolt:
                            strValue = SetValue(limitItem.auxLimitVolt, ut, fRange);
                            break;
                        case SysStepLimit.type.FormationPressure:
                            // These three values are copied as stored strings, without unit
                            // conversion.
                            strValue = limitItem.FormationPressure;
                            break;
                        case SysStepLimit.type.CutoffSOC:
                            strValue = limitItem.cutoffSOC;
                            break;
                        case SysStepLimit.type.ChangeCVPre:
                            strValue = limitItem.ChangeCVPre;
                            break;
                        case SysStepLimit.type.LimitTemp:
                            if (limitItem.LimitExpression1 != null && limitItem.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitTemp)
                            {
                                objValue = limitItem.LimitExpression1;
                            }
                            else if (limitItem.LimitExpression2 != null && limitItem.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitTemp)
                            {
                                objValue = limitItem.LimitExpression2;
                            }
                            break;
                        case SysStepLimit.type.LimitWaterCooler:
                            if (stepItem.Limit.WaterCooler != null)
                            {
                                stepItem.Limit.WaterCooler.SysUnit = _sysConfig.SysUnit;
                            }
                            objValue = stepItem.Limit.WaterCooler;
                            break;
                        case SysStepLimit.type.LimitEnvironment:
                            if (stepItem.Limit.Environment != null)
                            {
                                stepItem.Limit.Environment.SysUnit = _sysConfig.SysUnit;
                            }
                            objValue = stepItem.Limit.Environment;
                            break;
                        case SysStepLimit.type.BmsLimit:
                            objValue = stepItem.Limit.BmsLimit;
                            break;
                        case SysStepLimit.type.SignalLimit:
                            objValue = stepItem.Limit.SignalLimit;
                            break;
                        case SysStepLimit.type.BmsPrtValue:
                            objValue = stepItem.Limit.BmsPrtValue;
                            break;
                        case SysStepLimit.type.BmsCommTime:
                            objValue = stepItem.Limit.BmsCommTime;
                            break;
                        case SysStepLimit.type.StepMinDuration:
                            // StepMinDuration goes into the string Value here, while
                            // SetSingleValue puts the same field into the cell as an object.
                            strValue = stepItem.Limit.StepMinDuration;
                            break;
                        case SysStepLimit.type.CutoffAbsTime:
                            objValue = stepItem.Limit.CutoffAbsTime;
                            break;
                        case SysStepLimit.type.LimitPress:
                            if (limitItem.LimitExpression1 != null && limitItem.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitPress)
                            {
                                objValue = limitItem.LimitExpression1;
                            }
                            else if (limitItem.LimitExpression2 != null && limitItem.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitPress)
                            {
                                objValue = limitItem.LimitExpression2;
                            }
                            break;
                        case SysStepLimit.type.LimitdVdt:
                            if (limitItem.LimitExpression1 != null && limitItem.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.LimitdVdt)
                            {
                                objValue = limitItem.LimitExpression1;
                            }
                            else if (limitItem.LimitExpression2 != null && limitItem.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.LimitdVdt)
                            {
                                objValue = limitItem.LimitExpression2;
                            }
                            break;
                        case SysStepLimit.type.LimitdVdtEng:
                            if (stepItem.Limit.dVdtValue != null)
                            {
                                stepItem.Limit.dVdtValue.SysUnit = _sysConfig.SysUnit;
                            }
                            objValue = stepItem.Limit.dVdtValue;
                            break;
                        case SysStepLimit.type.LimitCapEngValue:
                            if (stepItem.Limit.CapEngStartValue != null)
                            {
                                stepItem.Limit.CapEngStartValue.SysUnit = _sysConfig.SysUnit;
                            }
                            objValue = stepItem.Limit.CapEngStartValue;
                            break;
                        // No value is collected for these three types, so they never appear in the
                        // returned list.
                        case SysStepLimit.type.TimeGoto:
                            break;
                        case SysStepLimit.type.LimitRate:
                            break;
                        case SysStepLimit.type.CutoffRate:
                            break;
                    }

                    // An entry is added only if it has a non-blank string or a non-null object. An
                    // empty step therefore yields an empty list.
                    if (!string.IsNullOrWhiteSpace(strValue) || objValue != null)
                    {
                        StepValueParam param = new StepValueParam();
                        param.Type = item;
                        param.Value = strValue;
                        param.Value2 = objValue;
                        listSet.Add(param);
                    }
                }
            }
            return listSet;
        }

        /// <summary>
        /// Converts a stored value string to its display string for unit type t. Blank input
        /// returns null, which clears a grid cell. fCurrRange is used only by the general
        /// formatting path at the end.
        /// </summary>
        private String SetValue(String strValue, Unit.type t, float fCurrRange)
        {
            if (String.IsNullOrWhiteSpace(strValue))
            {
                return null;
            }

            // For BCTS devices and those at or above BTS25, the value is converted to a double and
            // rounded to at most eight decimals instead of going through range formatting.
            if (_devType == DevType.type.BCTS || _devType >= DevType.type.BTS25)
            {
                double dValue = _sysConfig.SysUnit.ToDisplayValue(strValue, t);
                if (dValue >= 0)
                {
                    // The 0.1 nudge absorbs floating error before the long cast truncates. For
                    // example, 0.3 times 1e8 is 29999999.999999996, plus 0.1 truncates to
                    // 30000000, which gives "0.300000000" and then "0.3" after trimming. Integers
                    // such as 100 keep their digits because trimming stops at the dot.
                    return ((long)(dValue * 100000000 + 0.1) / 100000000.0).ToString("f9").TrimEnd('0').TrimEnd('.');
                }
                else
                {
                    // For negatives the nudge is subtracted, since the long cast truncates toward
                    // zero. For example, -0.5 gives -50000000 and then "-0.5".
                    return ((long)(dValue * 100000000 - 0.1) / 100000000.0).ToString("f9").TrimEnd('0').TrimEnd('.');
                }
            }

            // All other devices use the unit formatter with the current range applied.
            return _sysConfig.SysUnit.ToDisplayValueStr(strValue, t, fCurrRange, true, 0);
        }

        /// <summary>
        /// Maps a jump target that is a step number (1 to listStep.Count) to its display step
        /// number when control step IDs are hidden. Any other jump value, or a disabled setting,
        /// returns jumpLine unchanged.
        /// </summary>
        public ConditionStep.jumpType SetHideCtrlStepID(ConditionStep.jumpType jumpLine, List<StepItem> listStep, ref List<int> listDisplayStepID)
        {
            ConditionStep.jumpType jumpGoTo = jumpLine;
            try
            {
                // Only numbered jumps between the Last and Run markers that do not pass the step
                // count are remapped. Special jump values are returned as they are.
                if (_sysConfig.sysSet.HideCtrlStepID && jumpLine > ConditionStep.jumpType.Last
                    && jumpLine < ConditionStep.jumpType.Run && jumpLine >= ConditionStep.jumpType.Last && jumpLine <= (ConditionStep.jumpType)listStep.Count)
                {
                    // The display ID list is built once and handed back through ref, so callers
                    // that remap many jumps can pass the same list and avoid rebuilding it.
                    if (listDisplayStepID == null)
                    {
                        listDisplayStepID = GetDisplayStepIDs(listStep);
                    }
                    // The jump value is a 1-based step number. For example, a jump to step 3
                    // returns listDisplayStepID[2].
                    jumpGoTo = (ConditionStep.jumpType)listDisplayStepID[(int)(jumpLine - 1)];
                }
                return jumpGoTo;
            }
            catch (Exception ex)
            {
                // On any exception, such as an index outside a shorter display list, the error is
                // logged and the value computed so far is returned. That value is the original
                // jumpLine if the lookup failed.
                LogFile.LogErr(ex.ToString());
                return jumpGoTo;
            }
        }

        /// <summary>
        /// Refills the combo columns found by header name. The step-type column gets the configured
        /// step types, and the time-goto column gets its fixed option texts. _allStepType is
        /// rebuilt so that its index i matches item i of the step-type combo.
        /// </summary>
        private void InitStepTypeCombBox()
        {
            // Clearing first keeps _allStepType aligned with the combo items, which are cleared
            // and rebuilt below.
            _allStepType.Clear();
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                DataGridViewComboBoxColumn cbColumn = column as DataGridViewComboBoxColumn;
                if (cbColumn != null)
                {
                    if (cbColumn.Name == SysStepLimit.Text(SysStepLimit.type.StepType))
                    {
                        cbColumn.Items.Clear();
                        // Starts true and becomes false if any default control type lacks a
                        // matching configured step type. With an empty DefaultCtlType it stays
                        // true, and EndCtrl is hidden.
                        bool bAllControl = true;
                        foreach (ControlStep.CtrlType item in ControlStep.DefaultCtlType)
                        {
                            // A control type is mapped to a step type by offset, so control type
                            // value n becomes step type value 199 + n. For example, value 1 maps
                            // to step type 200.
                            StepType.type tt = (StepType.type)(200 + item - 1);
                            if (!_sysConfig.sysSet.ListStepType.Contains(tt))
                            {
                                bAllControl = false;
                            }
                        }

                        foreach (StepType.type item in _sysConfig.sysSet.ListStepType)
                        {
                            // Ctrl is not offered at sub-step level 4 or deeper, nor on 4S-normal
                            // devices other than BCTS.
                            if (item == StepType.type.Ctrl && (SubStepLevel >= 4 || (_devType != DevType.type.BCTS && Common.DevType.Is4SNormal(_devType))))
                            {
                                continue; //非I/O，三次以下的子工步
                            }

                            // EndCtrl is not offered when every default control type is available
                            // as a step type.
                            if (item == StepType.type.EndCtrl && bAllControl)
                            {
                                //将条件和上次分开的地方统一加一个条件结束,在打开时自动忽略
                                continue;
                            }

                            string strText = Text(item);
                            // Types with no display text are skipped in both the combo and
                            // _allStepType, so the two lists stay index-aligned.
                            if (!string.IsNullOrWhiteSpace(strText))
                            {
                                cbColumn.Items.Add(strText);
                                _allStepType.Add(item);
                            }
                        }
                    }
                    else if (cbColumn.Name == SysStepLimit.Text(SysStepLimit.type.TimeGoto))
                    {
                        cbColumn.Items.Clear();
                        // The time-goto options are listed in DefaultTimeGoToType order, one text
                        // per type.
                        foreach (SysStepLimit.TimeToToType tmType in SysStepLimit.DefaultTimeGoToType)
                        {
                            string strText = SysStepLimit.Text(tmType);
                            cbColumn.Items.Add(strText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the grid's editing-control-showing event and sets up the combo box used for
        /// editing the current cell. Non-combo editors are ignored.
        /// </summary>
        private void ResetStepTypeComboBox(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (!(e.Control is ComboBox))
            {
                return;
            }

            ComboBox combo = (ComboBox)e.Control;
            // The grid reuses its editing ComboBox across cells, so both handlers are removed
            // first. Delegates built from the same method and target compare equal, so these
            // removals detach earlier subscriptions and re-adding below never stacks duplicates.
            combo.SelectedIndexChanged -= new EventHandler(OnStepTypeComboBoxIndexChanged);
            combo.DrawItem -= new DrawItemEventHandler(comboBox_DrawItem);

            int cbColIndex = dataGridView1.CurrentCell.ColumnIndex;
            if (SysStepLimit.Text(SysStepLimit.type.StepType) == dataGridView1.Columns[cbColIndex].Name)
            {
                // Removing from the editing control's items changes only this dropdown. The
                // column's own item list keeps the ZW text.
                combo.Items.Remove(Text(StepType.type.ZW));    //缺勤工步不在工步新建添加页面显示，在编辑页面才可编辑
                // Owner drawing is turned on so comboBox_DrawItem paints the entries, and
                // OnStepTypeComboBoxIndexChanged reacts to step-type picks only in this column.
                combo.DrawMode = DrawMode.OwnerDrawFixed;
                combo.SelectedIndexChanged += new EventHandler(OnStepTypeComboBoxIndexChanged);
                combo.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            }
            else if (SysStepLimit.Text(SysStepLimit.type.TimeGoto) == dataGridView1.Columns[cbColIndex].Name)
            {
                // The time-goto column uses the same owner drawing but no selection handler, so
                // picking an option here does not run the step-type change logic.
                combo.DrawMode = DrawMode.OwnerDrawFixed;
                combo.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            }
        }
    }
}
