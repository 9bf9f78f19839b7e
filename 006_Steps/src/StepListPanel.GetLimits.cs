/*
 * Validates edited cells of the step grid against the device's voltage, current, power and
 * auxiliary ranges, and turns the grid rows into a list of StepItem objects. CheckRange runs per
 * edited cell. It reads the row's current range through GetSingleStepRange and the shared fields
 * _listStepRange, _currRange, _devType and _sysConfig, shows message boxes, and may write a new
 * current range back into the row. GetStepLimit walks the rows top-down and builds each item
 * through GetSingleLimit, which dispatches to the per-type readers before the common value and
 * OtherValue readers. When control step IDs are hidden, jump targets are then remapped, and nested
 * sub-steps get their rate and current pairs recomputed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Common;
using Common.Resource;
using CommonCtrl;

namespace Steps
{
    public partial class StepListPanel:Panel
    {
        /// <summary>
        /// Returns false to reject the edited value and true to accept it. Every path that is not
        /// an explicit rejection returns true, including values with no matching case and any
        /// exception.
        /// </summary>
        private bool CheckRange(DataGridViewCell cell, Common.StepType.type stepType, SysStepLimit.type colType)
        {
            try
            {
                // With editing disabled, any value is accepted without checks.
                if (!_enableEdit)
                {
                    return true;
                }
                // While _isInitListHead is set, validation is skipped, so no dialogs appear.
                if (_isInitListHead)
                {
                    return true;
                }
                // These step types accept any value in any column.
                switch (stepType)
                {
                    case StepType.type.None:
                    case StepType.type.Cycle:
                    case StepType.type.END:
                    case StepType.type.DCC:
                    case StepType.type.SubStep:
                        return true;
                    default:
                        break;
                }

                // For Pulse, Slope, Sim, SetVar and any step type numbered above 30, columns whose
                // type is numbered at or below LimitCurr pass unchecked. Later columns of those
                // steps, and all columns of other step types, go on to the range checks.
                switch (stepType)
                {
                    case StepType.type.Cycle:
                    case StepType.type.Pulse:
                    case StepType.type.Slope:
                    case StepType.type.Sim:
                    case StepType.type.SetVar:
                        if ((int)colType <= (int)SysStepLimit.type.LimitCurr)
                        {
                            return true;
                        }
                        break;
                    default:
                        if ((int)stepType > 30 && (int)colType <= (int)SysStepLimit.type.LimitCurr)
                        {
                            return true;
                        }
                        break;
                }
                // A null edited value is accepted.
                if (cell.EditedFormattedValue == null) return true;
                // The row's range starts as the panel default _currRange and is replaced by the
                // row's ADJUST_RANGE_AUTO value when GetSingleStepRange finds one. Its boolean
                // result is ignored, so the default simply stays when nothing is found.
                float fCurrRange = _currRange;
                GetSingleStepRange(cell.RowIndex, ref fCurrRange);
                double dCurrRange = Unit.GetCurrRange(fCurrRange);
                // minCurrRange becomes the smallest converted range among the row's range and
                // every entry of _listStepRange. It drives the "too small" thresholds. For
                // example, with a row range of 10 and list ranges 10, 1 and 0.1, the result is
                // 0.1.
                double minCurrRange = dCurrRange;

                foreach (float fRange in _listStepRange)
                {
                    double curr = Unit.GetCurrRange(fRange);
                    if (curr < minCurrRange)
                        minCurrRange = curr;
                }
                // dCurrScale is the scale factor of the row's range for this device type. The
                // current and IR checks below multiply or divide by it.
                double dCurrScale = Unit.GetCurrScale(fCurrRange, _devType);
                Common.Unit.type valueType = SysStepLimit.UnitType(colType);

                // The displayed text is converted to a base-unit string and then parsed. A failed
                // parse leaves value at 0. Math.Abs means negative entries are checked by
                // magnitude only.
                string strValue = _sysConfig.SysUnit.ToBaseValueStr(cell.EditedFormattedValue.ToString(), valueType);
                double value = 0;
                double.TryParse(strValue, out value);
                value = Math.Abs(value);
                switch (colType)
                {
                    // Voltage columns are divided by 10000 before being compared with VoltRange.
                    // For example, an entry of 50000 becomes 5. Above VoltRange the value is
                    // rejected. Below Precision * VoltRange the tip setting decides: Forbidden
                    // rejects, Tip warns but accepts, and any other setting accepts silently.
                    case SysStepLimit.type.LimitVolt:
                    case SysStepLimit.type.LIMIT_VOLT_H:
                    case SysStepLimit.type.EDIT_POINT_VOLT:
                        value = value / 10000;
                        if (value > VoltRange)
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.volt));
                            return false;
                        }
                        else if (value < _sysConfig.sysSet.Precision * VoltRange)
                        {
                            if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.volt));
                                return false;
                            }
                            else if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.volt));
                            }
                        }
                        break;
                    // Current columns are checked against the row's range, with extra
                    // range-suggestion logic for device types below BTS5.
                    case SysStepLimit.type.LimitCurr:
                    case SysStepLimit.type.EDIT_POINT_CURR:
                        // Zero is detected on the base string before any scaling, so a zero entry
                        // bypasses the too-small checks further down.
                        bool isZero = BTS.IsZero(strValue);
                        // The upper bound is not applied to read-only cells.
                        if (!IsReadOnly(cell) && value > dCurrRange)
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.curr));
                            return false;
                        }
                        else if ((int)_devType < (int)DevType.type.BTS5 && value * dCurrScale < 1)
                        {
                            float fValueRange = 0;
                            // The scan runs from the last list entry to the first. Each entry
                            // whose scaled value reaches 1 overwrites fValueRange, and the scan
                            // stops at the first entry (from the end) where the value meets
                            // Precision times that range. A result of 0 means no entry qualified.
                            for (int i = _listStepRange.Count - 1; i >= 0; i--)
                            {
                                double scale = Unit.GetCurrScale(_listStepRange[i], _devType);
                                if (value * scale >= 1)
                                {
                                    fValueRange = _listStepRange[i];
                                }
                                if (value >= _sysConfig.sysSet.Precision * Unit.GetCurrRange(_listStepRange[i]))
                                {
                                    fValueRange = _listStepRange[i];
                                    break;
                                }
                            }
                            // A zero entry is accepted even when no range fits.
                            if (isZero)
                            {
                                return true;
                            }
                            else if (BTS.IsZero(fValueRange))
                            {
                                if (!BTS.IsZero(value))
                                {
                                    MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmallRange, Common.Resource.Resource.curr));
                                    return false;
                                }
                            }
                            else
                            {
                                // Otherwise the user is offered the suggested range, shown in
                                // display units. The No button is the default, and No rejects the
                                // edit.
                                string strRange = string.Format(Common.Resource.Resource2.tooSmallRange, Common.Resource.Resource.curr,
                                    _sysConfig.SysUnit.ToDisplayCurrStr(Unit.GetCurrRange(fValueRange).ToString(), -1, true) + _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr));
                                if (MessageBox.Show(strRange, Common.Resource.Resource.ask,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    // When ADJUST_RANGE_AUTO is not among the configured limit
                                    // columns, the new range is stored in the row's OtherValue,
                                    // which is created if the cell holds none. Otherwise it is
                                    // written through SetSingleValue into the column itself.
                                    if (!_sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.ADJUST_RANGE_AUTO))
                                    {
                                        OtherValue otherValue = dataGridView1.Rows[cell.RowIndex].Cells[_colOther.Index].Value as OtherValue;
                                        if (otherValue == null)
                                        {
                                            otherValue = new OtherValue(_sysConfig, _currRange);
                                        }
                                        StepPrtParam stepPrt = null;
                                        // The loop does not break, so if several ADJUST_RANGE_AUTO
                                        // entries exist, the last one is updated.
                                        foreach (StepPrtParam param in otherValue.ListStepPrt)
                                        {
                                            if (param.Type == SysStepLimit.type.ADJUST_RANGE_AUTO)
                                            {
                                                stepPrt = param;
                                            }
                                        }
                                        if (stepPrt == null)
                                        {
                                            stepPrt = new StepPrtParam();
                                            stepPrt.Type = SysStepLimit.type.ADJUST_RANGE_AUTO;
                                            otherValue.ListStepPrt.Add(stepPrt);
                                        }
                                        double fCurr = Unit.GetCurrRange(fValueRange);
                                        // Value1 holds display-unit text. GetSingleStepRange later
                                        // converts it back with ToBaseValue.
                                        stepPrt.Value1 = _sysConfig.SysUnit.ToDisplayValueStr(fCurr, Unit.type.Curr, -1, true, 0);
                                        SetOtherValueDisplay(dataGridView1.Rows[cell.RowIndex].Cells[_colOther.Index], otherValue);
                                    }
                                    else
                                    {
                                        StepItem stepItem = new StepItem();
                                        stepItem.Prt.CurrRange = fValueRange.ToString();
                                        SetSingleValue(cell.RowIndex, stepType, fValueRange, stepItem, false);
                                    }

                                    // Accepted once the row has been switched to the suggested
                                    // range.
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }

                        // This general lower bound uses the smallest list range, not the row's
                        // range. It is reached whenever the BTS5 branch above did not return, and
                        // it follows the same Forbidden and Tip handling as voltage.
                        if (value < _sysConfig.sysSet.Precision * minCurrRange && !isZero)
                        {
                            if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.curr));
                                return false;
                            }
                            else if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.curr));
                            }
                        }
                        break;
                    // Power is bounded above by dCurrRange * VoltRange and below by Precision *
                    // minCurrRange * VoltRange. Unlike voltage, the value is not divided first.
                    case SysStepLimit.type.LimitPow:
                        if (value > dCurrRange * VoltRange)
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.pow));
                            return false;
                        }
                        else if (value < _sysConfig.sysSet.Precision * minCurrRange * VoltRange)
                        {
                            if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.pow));
                                return false;
                            }
                            else if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.pow));
                            }
                        }
                        break;
                    case SysStepLimit.type.AUX_VOLT_L:
                    case SysStepLimit.type.AUX_VOLT_H:
                    case SysStepLimit.type.AUX_VOLT:
                        // Auxiliary voltage is only checked when aux channels exist. An
                        // AuxVoltRange of 0 disables the upper bound, and it also makes the lower
                        // threshold 0, which a non-negative value can never fall below.
                        if (_haveAux)
                        {
                            value = value / 10000;
                            if (value > AuxVoltRange && AuxVoltRange != 0)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.auxVolt));
                                return false;
                            }
                            else if (value < _sysConfig.sysSet.Precision * AuxVoltRange)
                            {
                                if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                                {
                                    MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.auxVolt));
                                    return false;
                                }
                                else if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                                {
                                    MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.auxVolt));
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.AUX_TEMP_L:
                    case SysStepLimit.type.AUX_TEMP_H:
                        if (_haveAux)
                        {
                            // Auxiliary temperature entries are divided by 10. Otherwise they
                            // follow the same rules as auxiliary voltage, with AuxTempRange as the
                            // limit.
                            value = value / 10;
                            if (value > AuxTempRange && AuxTempRange != 0)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.auxTemp));
                                return false;
                            }
                            else if (value < _sysConfig.sysSet.Precision * AuxTempRange)
                            {
                                if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                                {
                                    MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.auxTemp));
                                    return false;
                                }
                                else if (_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                                {
                                    MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmall, Common.Resource.Resource.auxTemp));
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.ACR_VOLT:
                    case SysStepLimit.type.IF_VOLT:
                    case SysStepLimit.type.IF_VOLT2:
                    case SysStepLimit.type.VAR_VOLT:
                    case SysStepLimit.type.VAR_VOLT2:
                    case SysStepLimit.type.DCC_PRT_VOLT_L:
                    case SysStepLimit.type.DCC_PRT_VOLT_H:
                    case SysStepLimit.type.DCC_SCAN_VOLT:
                    case SysStepLimit.type.DCC_SCAN_VOLT2:
                    case SysStepLimit.type.ACR_VOLT_L:
                        // Protection and condition voltages are capped at PrtRange percent of
                        // VoltRange. For example, with VoltRange 5 and PrtRange 110, the cap is
                        // 5.5 after dividing by 10000. No lower bound applies.
                        value = value / 10000;
                        if (value > VoltRange * _sysConfig.sysSet.PrtRange / 100)
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.volt));
                            return false;
                        }
                        break;
                    case SysStepLimit.type.ACR_CURR:
                    case SysStepLimit.type.IF_CURR:
                    case SysStepLimit.type.IF_CURR2:
                    case SysStepLimit.type.VAR_CURR:
                    case SysStepLimit.type.VAR_CURR2:
                        // This current cap of PrtRange percent of dCurrRange is only enforced when
                        // _haveAux is set.
                        if (_haveAux && value > dCurrRange * _sysConfig.sysSet.PrtRange / 100)
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.curr));
                            return false;
                        }
                        break;
                    case SysStepLimit.type.ACR_AUXV:
                    case SysStepLimit.type.IF_AUXV:
                    case SysStepLimit.type.IF_AUXV2:
                    case SysStepLimit.type.VAR_AUXV:
                        // Auxiliary protection voltages are checked only with aux present and a
                        // nonzero AuxVoltRange, using the same PrtRange percentage cap.
                        if (_haveAux && AuxVoltRange != 0)
                        {
                            value = value / 10000;
                            if (value > AuxVoltRange * _sysConfig.sysSet.PrtRange / 100)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.auxVolt));
                                return false;
                            }
                        }
                        break;
                    case SysStepLimit.type.ACR_AUXT:
                    case SysStepLimit.type.IF_AUXT:
                    case SysStepLimit.type.IF_AUXT2:
                    case SysStepLimit.type.VAR_AUXT:
                    case SysStepLimit.type.VAR_AUXT2:
                    case SysStepLimit.type.DCC_PRT_AUXT_L:
                    case SysStepLimit.type.DCC_PRT_AUXT_H:
                        // Auxiliary protection temperatures are divided by 10 and capped at
                        // PrtRange percent of AuxTempRange, when aux is present and the range is
                        // nonzero.
                        if (_haveAux && AuxTempRange != 0)
                        {
                            value = value / 10;
                            if (value > AuxTempRange * _sysConfig.sysSet.PrtRange / 100)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.outofRange, Common.Resource.Resource.auxTemp));
                                return false;
                            }
                        }
                        break;
                    case SysStepLimit.type.EDIT_POINT_IR:
                        // On 4S normal devices, an IR value is rejected when dividing it by
                        // dCurrScale gives less than 1.
                        if (DevType.Is4SNormal(_devType))
                        {
                            if (value / dCurrScale < 1)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.tooSmallRange, Common.Resource.Resource.ir));
                                return false;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // An exception is only logged. Control then reaches the final return true, so the
                // edited value is accepted.
                LogFile.LogErr(string.Format("StepListPanel.CheckRange:{0}", e.ToString()));
            }
            return true;
        }

        /// <summary>
        /// Warns when a value is entered in any auxiliary column while the device has no aux
        /// channels. It never blocks the edit. Blank input and non-auxiliary columns are ignored.
        /// </summary>
        private void CheckAuxValue(string strValue, SysStepLimit.type colType)
        {
            if (_haveAux == false)
            {
                if (string.IsNullOrWhiteSpace(strValue))
                    return;
                switch (colType)
                {
                    case SysStepLimit.type.AUX_VOLT_L:
                    case SysStepLimit.type.AUX_VOLT_H:
                    case SysStepLimit.type.AUX_VOLT:
                    case SysStepLimit.type.AUX_TEMP_L:
                    case SysStepLimit.type.AUX_TEMP_H:
                    case SysStepLimit.type.ACR_AUX:
                    case SysStepLimit.type.ACR_AUXV:
                    case SysStepLimit.type.ACR_AUXT:
                    case SysStepLimit.type.IF_AUXV:
                    case SysStepLimit.type.IF_AUXV2:
                    case SysStepLimit.type.IF_AUXT:
                    case SysStepLimit.type.IF_AUXT2:
                    case SysStepLimit.type.VAR_AUXV:
                    case SysStepLimit.type.VAR_AUXV2:
                    case SysStepLimit.type.VAR_AUXT:
                    case SysStepLimit.type.VAR_AUXT2:
                    case SysStepLimit.type.DCC_PRT_AUXT_L:
                    case SysStepLimit.type.DCC_PRT_AUXT_H:
                    case SysStepLimit.type.DCC_PRT_AUXV_L:
                    case SysStepLimit.type.DCC_PRT_AUXV_H:
                        MessageBox.Show(Common.Resource.Resource.noAux);
                        break;
                }
            }
        }

        /// <summary>
        /// Rows are read in grid order until the first None row, which is excluded, or the first
        /// END row, which is included. Step IDs are assigned 1, 2, 3 in that order.
        /// </summary>
        public List<StepItem> GetStepLimit()
        {
            List<StepItem> list = new List<StepItem>();
            int id = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                StepType.type stepType = GetStepType(i);
                if (stepType == Common.StepType.type.None)
                {
                    break;
                }
                StepItem item = new StepItem();
                item.StepTypee = stepType;
                item.StepID = id + 1;
                GetSingleLimit(i, stepType, item);
                // Sub-step contents get their rate and current pairs reconciled for the panel's
                // current rate mode.
                if (stepType == StepType.type.SubStep)
                {
                    ResetSubStepCRate(item.SubStep);
                }
                id++;
                list.Add(item);
                if (stepType == Common.StepType.type.END)
                {
                    break;
                }
            }
            // With HideCtrlStepID set, jump targets hold visible step numbers that do not count
            // control steps, and they are mapped back to real step IDs. The counter rises for each
            // step that is not SetVar and is numbered below 30. Control steps reuse the previous
            // number, and the first step with each number wins. For example, CC(ID 1), SetVar(ID
            // 2), CV(ID 3) gives {1:1, 2:3}.
            if (_sysConfig.sysSet.HideCtrlStepID)
            {
                Dictionary<int, int> dictStepID = new Dictionary<int, int>();
                int iIndex = 0;
                foreach (StepItem item in list)
                {
                    if (item.StepTypee != StepType.type.SetVar &&
                        (int)item.StepTypee < 30)
                    {
                        iIndex++;
                    }
                    if (!dictStepID.ContainsKey(iIndex))
                        dictStepID[iIndex] = item.StepID;
                }
                foreach (StepItem stepItem in list)
                {
                    foreach (ConditionStep step in stepItem.Limit.ListCondition)
                    {
                        // Only jump values between 0 and STOP, exclusive, are treated as step
                        // numbers. STOP and the other special values stay unchanged, as do numbers
                        // with no mapping.
                        if ((int)step.JumpLine > 0 && (int)step.JumpLine < (int)ConditionStep.jumpType.STOP)
                        {
                            if (dictStepID.ContainsKey((int)step.JumpLine))
                            {
                                step.JumpLine = (ConditionStep.jumpType)dictStepID[(int)step.JumpLine];
                            }
                            else
                            {
                                step.JumpLine = step.JumpLine;
                            }
                        }
                    }
                    foreach (DBCcndStep step in stepItem.Limit.ListDBC)
                    {
                        // DBC and SMBus conditions are remapped through GetHideCtrlStepID using
                        // the same dictionary.
                        step.JumpLine = GetHideCtrlStepID(step.JumpLine, dictStepID);
                    }
                    foreach (SmbusCnd step in stepItem.Limit.ListSmbusCnd)
                    {
                        step.JumpLine = GetHideCtrlStepID(step.JumpLine, dictStepID);
                    }
                    // A Cycle's start step ID is stored as text. It is remapped only when it
                    // parses as an integer found in the dictionary.
                    if (stepItem.StepTypee == StepType.type.Cycle)
                    {
                        int id1 = 0;
                        if (int.TryParse(stepItem.Limit.startStepID, out id1) && dictStepID.ContainsKey(id1))
                        {
                            stepItem.Limit.startStepID = dictStepID[id1].ToString();
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Recurses through nested sub-steps and does nothing when this panel is itself a sub-step
        /// window. In rate mode, each current is recomputed as rate * MultCapDouble in base
        /// amperes; otherwise each rate is derived from its current by GetRate. Empty fields are
        /// skipped, and double.Parse throws on non-numeric rate text.
        /// </summary>
        private void ResetSubStepCRate(Common.Step step)
        {
            if (_isSubStepWnd)
                return;
            foreach (StepItem item in step.ListStep)
            {
                if (item.StepTypee == Common.StepType.type.SubStep)
                {
                    ResetSubStepCRate(item.SubStep);
                }
                else if (Step.IsRateModee(_rateType))
                {
                    if (!string.IsNullOrWhiteSpace(item.Limit.limitRate))
                    {
                        double value = double.Parse(item.Limit.limitRate) * MultCapDouble;
                        item.Limit.limitCurr = SystemUnit.ToBaseValueStr(value.ToString(), Unit.UnitIndex.A);
                    }
                    if (!string.IsNullOrWhiteSpace(item.Limit.cutoffRate))
                    {
                        double value = double.Parse(item.Limit.cutoffRate) * MultCapDouble;
                        item.Limit.cutoffCurr = SystemUnit.ToBaseValueStr(value.ToString(), Unit.UnitIndex.A);
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(item.Limit.limitCurr))
                        item.Limit.limitRate = GetRate(item.Limit.limitCurr);
                    if (!string.IsNullOrWhiteSpace(item.Limit.cutoffCurr))
                        item.Limit.cutoffRate = GetRate(item.Limit.cutoffCurr);
                }
            }
        }

        /// <summary>
        /// Looks for the row's ADJUST_RANGE_AUTO value, first in the grid columns from LIMIT onward
        /// and then in the row's OtherValue. On a find it sets fCurrRange and returns true.
        /// Otherwise it leaves fCurrRange untouched and returns false.
        /// </summary>
        bool GetSingleStepRange(int nRow, ref float fCurrRange)
        {
            DataGridViewRow row = dataGridView1.Rows[nRow];
            for (int i = (int)SubColumn.TextColumn.LIMIT; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn col = dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type cellType = Common.SysStepLimit.TextToType(col.Name);
                if (cellType == SysStepLimit.type.ADJUST_RANGE_AUTO)
                {
                    // The column value comes back from GetValue already in base units. A blank
                    // value does not end the search, so the scan continues to the OtherValue list.
                    string strValue = GetValue(cell, SysStepLimit.UnitType(cellType));
                    if (!string.IsNullOrWhiteSpace(strValue))
                    {
                        double value = double.Parse(strValue);
                        fCurrRange = Unit.GetBaseCurrRange(value, _currRange < 0);
                        return true;
                    }
                }
            }
            OtherValue otherValue = row.Cells[_colOther.Index].Value as OtherValue;
            if (otherValue != null)
            {
                foreach (StepPrtParam param in otherValue.ListStepPrt)
                {
                    if (param.Type == SysStepLimit.type.ADJUST_RANGE_AUTO)
                    {
                        // OtherValue stores display-unit text, so it is converted to base units
                        // before GetBaseCurrRange. A negative _currRange is passed on as that
                        // call's flag.
                        double value = double.Parse(param.Value1);
                        value = _sysConfig.SysUnit.ToBaseValue(value, Unit.type.Curr);
                        fCurrRange = Unit.GetBaseCurrRange(value, _currRange < 0);
                        return true;
                    }
                }
            }
            return false;
        }

        void GetSingleLimit(int nRow, Common.StepType.type t, StepItem stepItem)
        {
            // The condition list is cleared first, so reading the same StepItem twice does not
            // duplicate conditions.
            stepItem.Limit.ListCondition.Clear();

            if (t == StepType.type.Cycle)
            {
                GetCycleValue(nRow, stepItem.Limit);
            }
            else if (t == StepType.type.Pulse)
            {
                GetPulseValue(nRow, stepItem.Limit);
            }
            else if (t == StepType.type.Slope)
            {
                GetSlopeValue(nRow, stepItem.Limit);
            }

            else if (t == StepType.type.Sim)
            {
                // For Sim and Follow steps, a LIMIT cell that is not the expected type yields
                // null.
                stepItem.Limit.simStep = (dataGridView1.Rows[nRow].Cells[(int)SubColumn.TextColumn.LIMIT].Value as SimStepParam);
            }
            else if (t == StepType.type.SetVar ||
                (int)t > 30)
            {
                // Control steps, meaning SetVar and types above 30, store the cell's ControlStep.
                // The two abnormal control types are stored as a Clone(), while the others share
                // the cell's object itself.
                ControlStep step = dataGridView1.Rows[nRow].Cells[(int)SubColumn.TextColumn.LIMIT].Value as ControlStep;
                if (step != null && (step.ControlType == ControlStep.CtrlType.CtrlIfAbnormal ||
                    step.ControlType == ControlStep.CtrlType.CtrlVarSetAbnormal))
                {
                    stepItem.Limit.ctrlValue = step.Clone();
                }
                else
                {
                    stepItem.Limit.ctrlValue = (dataGridView1.Rows[nRow].Cells[(int)SubColumn.TextColumn.LIMIT].Value as ControlStep);
                }
            }
            else if (t == StepType.type.SubStep)
            {
                // If the LIMIT cell holds no SubStepParam, the item's SubStep is left as
                // constructed.
                SubStepParam param = dataGridView1.Rows[nRow].Cells[(int)SubColumn.TextColumn.LIMIT].Value as SubStepParam;
                if (param != null)
                {
                    stepItem.SubStep = param.Step;
                }
            }
            else if (t == StepType.type.Follow)
            {
                stepItem.Limit.followValue = (dataGridView1.Rows[nRow].Cells[(int)SubColumn.TextColumn.LIMIT].Value as FollowStep);
            }

            // Common values are read for every step type. The OtherValue extras below apply only
            // to step types other than END, None, Cycle, DCC and SubStep, and only when the row
            // has an OtherValue.
            GetSingleValue(nRow, t, stepItem);
            switch (t)
            {
                case StepType.type.END:
                case StepType.type.None:
                case StepType.type.Cycle:
                case StepType.type.DCC:
                case StepType.type.SubStep:
                    break;
                default:
                    OtherValue otherValue = dataGridView1.Rows[nRow].Cells[_colOther.Index].Value as OtherValue;
                    if (otherValue != null)
                    {
                        GetOtherStepValue(otherValue, stepItem.Limit);
                        GetSingleStepPrtValue(otherValue, stepItem);
                        GetIfStepValue(otherValue, stepItem.Limit);
                        GetDBCStepValue(otherValue, stepItem.Limit);
                        GetSmbusCndValue(otherValue, stepItem.Limit);
                        // When ATL protection per step is disabled, an empty StepTelletiaPrtItem
                        // replaces any stored one.
                        if (_sysConfig.sysSet.AllowAtlPrtInSingleStep)
                        {
                            if (otherValue.AtlPrt != null)
                                stepItem.Atl = otherValue.AtlPrt.Clone();
                        }
                        else
                        {
                            stepItem.Atl = new StepTelletiaPrtItem();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A pulse type whose text differs from the CURR label is treated as POW. A pulse count
        /// that fails to parse becomes 0. Each pulse value is converted to base current or base
        /// power according to the type, and its time is truncated to int.
        /// </summary>
        private void GetPulseValue(int nRow, StepLimitItem limitItem)
        {
            PulseDisplay pd = dataGridView1.Rows[nRow].Cells[(int)SubColumn.TextColumn.LIMIT].Value as PulseDisplay;
            if (pd != null)
            {
                limitItem.pulseValue = new PulseStep();
                if (pd._pulseType == PulseStep.Text(PulseStep.type.CURR))
                {
                    limitItem.pulseValue.PulseType = PulseStep.type.CURR;
                }
                else
                {
                    limitItem.pulseValue.PulseType = PulseStep.type.POW;
                }
                limitItem.pulseValue.VoltL = _sysConfig.SysUnit.ToBaseVoltStr(pd._voltL);
                limitItem.pulseValue.VoltH = _sysConfig.SysUnit.ToBaseVoltStr(pd._voltH);
                uint count = 0;
                uint.TryParse(pd._pulseCount, out count);
                limitItem.pulseValue.Cycle = count;
                foreach (PulseDisplayItem item in pd._listPulse)
                {
                    PulseStep.PulseItem pulseItem = new PulseStep.PulseItem();
                    if (limitItem.pulseValue.PulseType == PulseStep.type.CURR)
                    {
                        pulseItem.Value = _sysConfig.SysUnit.ToBaseCurr(item._value);
                    }
                    else
                    {
                        pulseItem.Value = _sysConfig.SysUnit.ToBasePow(item._value);
                    }
                    pulseItem.PulseTime = (int)item._time;
                    limitItem.pulseValue.ListPulse.Add(pulseItem);
                }
            }
        }

        /// <summary>
        /// The slope type comes from its text. Every type other than slopeCurr converts its start
        /// and end values as voltage, and an unparsable count becomes 0.
        /// </summary>
        private void GetSlopeValue(int nRow, StepLimitItem limitItem)
        {
            SlopeDisplay pd = dataGridView1.Rows[nRow].Cells[(int)SubColumn.TextColumn.LIMIT].Value as SlopeDisplay;
            if (pd != null)
            {
                limitItem.SlopeValue = new SlopeStep();
                limitItem.SlopeValue.SlopeType = SlopeStep.GetTypeFromText(pd._SlopeType);
                uint count = 0;
                uint.TryParse(pd._slopeCount, out count);
                limitItem.SlopeValue.Cycle = count;
                foreach (SlopeDisplayItem item in pd._listSlope)
                {
                    SlopeStep.SlopeItem slopeItem = new SlopeStep.SlopeItem();
                    if (limitItem.SlopeValue.SlopeType == SlopeStep.type.slopeCurr)
                    {
                        slopeItem.StartValue = _sysConfig.SysUnit.ToBaseCurr(item._start);
                        slopeItem.EndValue = _sysConfig.SysUnit.ToBaseCurr(item._end);
                    }
                    else
                    {
                        slopeItem.StartValue = _sysConfig.SysUnit.ToBaseVolt(item._start);
                        slopeItem.EndValue = _sysConfig.SysUnit.ToBaseVolt(item._end);
                    }
                    slopeItem.SlopeValue = item._slope;
                    limitItem.SlopeValue.ListSlopeItem.Add(slopeItem);
                }
            }
        }

        /// <summary>
        /// The LIMIT cell holds the cycle's start step and the END cell holds its repeat count.
        /// Each is stored only when ValueValidate.IsCycle accepts it (argument 1 for the start
        /// step, 2 for the count); otherwise the existing field keeps its value.
        /// </summary>
        void GetCycleValue(int nRow, StepLimitItem limitItem)
        {
            DataGridViewRow row = dataGridView1.Rows[nRow];
            DataGridViewCell cell = row.Cells[(int)SubColumn.TextColumn.LIMIT];
            if (cell.Value != null)
            {
                if (Common.ValueValidate.IsCycle(cell.Value.ToString(), 1))
                {
                    limitItem.startStepID = Common.ValueValidate.GetCycleValue(cell.Value.ToString(), 1);
                }
            }
            cell = row.Cells[(int)SubColumn.TextColumn.END];
            if (cell.Value != null)
            {
                if (Common.ValueValidate.IsCycle(cell.Value.ToString(), 2))
                {
                    limitItem.cycleCount = Common.ValueValidate.GetCycleValue(cell.Value.ToString(), 2);
                }
            }
        }
    }
}
