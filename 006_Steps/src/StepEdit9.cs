/*
 * Turns the step editor's controls into a Step object and back, fills empty CV limits from the CC
 * step just before them, and checks a step before it is saved or started. GetStep collects the
 * step list, the protection values (through GetPrt and GetValue, converted to base units) and the
 * header fields, then runs the four CC-to-CV passes. SetPrt goes the other way through SetValue,
 * converting stored base values into display text. CheckStep gathers errors from SimFile, the step
 * count limit, Step.CheckStep and, when starting, the server and device version checks. Any error
 * or warning opens a shared StepErrWnd and returns false; choosing Ignore in that window resumes
 * the start or the save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx, IStepDownloadStepGuidFile, ISubStep
    {
        /// <summary>
        /// Returns true as soon as any step in the list has a non-empty value in the Prt field that
        /// belongs to the text box named strName. Items whose value is blank are skipped. It
        /// returns false for an empty step list, when every item is blank, or when strName matches
        /// none of the nine box names checked here.
        /// </summary>
        public bool IsSimpProExists(string strName)
        {
            // Each branch below tests strName against one box name and reads the matching Prt
            // field, so at most one branch applies to a given strName on every item.
            foreach (StepItem item in stepListPanelNormal.GetStepLimit())
            {
                if (strName == txtRecordMainTime.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.recordTime))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (strName == txtRecordMainVolt.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.recordVolt))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (strName == txtRecordMainCurr.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.recordCurr))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (strName == txtPrtMainVoltL.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.prtVoltL))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (strName == txtPrtMainVoltH.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.prtVoltH))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (strName == txtPrtMainCurrL.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.prtCurrL))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (strName == txtPrtMainCurrH.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.prtCurrH))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (strName == txtPrtMainCapH.Name)
                {
                    if (string.IsNullOrWhiteSpace(item.Prt.prtCapH))
                    {
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }

                // The delay time test is written as one condition, but it works like the branches
                // above: a blank value simply falls through to the next item.
                if (strName == txtDelayTime.Name && !string.IsNullOrWhiteSpace(item.Prt.delayTime))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gives the Step9 from the _wnd9s window, or null while that window does not exist.
        /// </summary>
        public Step9 GetStep9()
        {
            if (_wnd9s != null)
            {
                return _wnd9s.GetStep();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a new Step from the current form state. The step list comes from
        /// stepListPanelNormal and gets an END item appended when needed. Protection values are
        /// read through GetPrt, mass and capacity are converted to base units, and the shared
        /// objects (ListDbc, Smbus, CusVarGroup, adapter, _atlPrt) are attached. When bCCToCVChange
        /// is true, empty CV limits are then filled from the CC steps before them. CheckStep and
        /// the save and start paths consume the result.
        /// </summary>
        private Step GetStep(bool bCCToCVChange = true)
        {
            Step step = new Step();
            step.GUID = _stepGuid;
            step.ListStep = stepListPanelNormal.GetStepLimit();
            // An END item is added only when the list is non-empty and its last item is not
            // already END, so an empty list stays empty and repeated calls add no second END.
            if (step.ListStep.Count > 0)
            {
                if (step.ListStep[step.ListStep.Count - 1].StepTypee != StepType.type.END)
                {
                    step.ListStep.Add(new StepItem(StepType.type.END));
                }
            }

            step.Operator = "66";

            step.WholePrt = new StepPrtItem();
            StepGlobalPrt ssPrt = new StepGlobalPrt();
            // GetPrt fills both the whole-step protection item and a fresh global block. The
            // global block is attached only when it holds at least one value, so StepGlobalPrt
            // stays null otherwise, unless the adapter branch below creates it.
            GetPrt(step.WholePrt, ssPrt);
            if (ssPrt.Count() > 0)
            {
                step.StepGlobalPrt = ssPrt;
            }

            // The start step ID is read from the numeric up-down, and its decimal value is
            // truncated to int.
            step.StartStepID = (int)numericUpDownStartStepID.Value;
            step.HideCtrlStep = _sysConfig.sysSet.HideCtrlStepID;

            step.Creator = txtCreator.Text;
            step.SN = txtSN.Text;
            // The rate type must be set before BatteryMass, because Step.GetBatteryMassUnit uses
            // step.RateTypee to pick the unit for converting the mass text.
            step.SetRateType(Unit.GetIndex(cbBatteryMassUnit.Text), checkBoxRateMode.Checked, _sysConfig.sysSet.IsNominalSpecificCap);
            if (!string.IsNullOrWhiteSpace(txtBatteryMass.Text))
            {
                step.BatteryMass = SystemUnit.ToBaseValueStr(txtBatteryMass.Text, Step.GetBatteryMassUnit(step.RateTypee));
            }

            // A blank capacity box leaves both SpecificCap and MultCap unset. Otherwise the
            // IsNominalSpecificCap setting decides which of the two fields gets the value.
            if (!string.IsNullOrWhiteSpace(txtMultCap.Text))
            {
                if (_sysConfig.sysSet.IsNominalSpecificCap)
                {
                    // For rate types up to mAh, the text is converted to base capacity and then
                    // shown again in mAh, so SpecificCap is stored as an mAh number. Larger rate
                    // types keep the text exactly as it was typed.
                    if (step.RateTypee <= Step.RateType.mAh)
                    {
                        step.SpecificCap = SystemUnit.ToDisplayValue(_sysConfig.SysUnit.ToBaseValue(txtMultCap.Text, Unit.type.Cap), Unit.UnitIndex.mAh).ToString();
                    }
                    else
                    {
                        step.SpecificCap = txtMultCap.Text;
                    }
                }
                else
                {
                    step.MultCap = _sysConfig.SysUnit.ToBaseValueStr(txtMultCap.Text, Unit.type.Cap);
                }
            }

            step.Remark = txtRemark.Text;

            step.Scale = Unit.GetCurrScale(_currRange, DevType.type.normal);

            step.ListDbc = ListDbc;
            step.Smbus = Smbus;
            step.CusVarGroup = CusVarGroup;
            step.Adapter = _adapter;
            // When the adapter read functions are in use, a global protection block is created if
            // GetPrt left none, so that ReadFuns always has a place to go.
            if (step.IsUseAdapterReadFun())
            {
                if (step.StepGlobalPrt == null)
                {
                    step.StepGlobalPrt = new StepGlobalPrt();
                }

                step.StepGlobalPrt.ReadFuns = _adapter.ReadFuns;
            }

            // This writes the SMBUS directory from the text box onto the form's Smbus object after
            // it has been assigned to step.Smbus above.
            Smbus.Path = txtDirSMBUS.Text;

            // Callers pass false to get the step exactly as it was entered. The four passes only
            // change steps whose target limit is blank, and each pass is also gated by its own
            // system setting.
            if (bCCToCVChange)
            {
                CCVoltToCV(step);
                CCCurrToCV(step);
                DCVoltToDV(step);
                DCCurrToDV(step);
            }

            step.PrePressure = txtPrePressure.Text;
            step.PreTemperature = txtPreTemperature.Text;
            step.PressTolerance = txtPressTolerance.Text;
            step.TempTolerance = txtTempTolerance.Text;

            step.AtlPrt = _atlPrt;

            // The full file path takes precedence over StepFileName. Only the path branch can mark
            // a retest.
            if (!string.IsNullOrWhiteSpace(StepFilePath))
            {
                string strFileName = System.IO.Path.GetFileName(StepFilePath);
                step.StepFileName = strFileName;
                // The match must start after index 0. For example, "Cell-R-01.xml" and
                // "cell-r.xml" both set IsRetest, while a name that begins with "-R-" does not.
                if ((strFileName.IndexOf("-R-") > 0) || (strFileName.ToLower().IndexOf("-r.xml") > 0))
                {
                    step.IsRetest = true;
                }
            }
            else if (!string.IsNullOrWhiteSpace(StepFileName))
            {
                step.StepFileName = StepFileName;
            }

            return step;
        }

        /// <summary>
        /// With IsCCToCV on, a CVChg step that directly follows a CCChg step inherits that CC
        /// step's cutoffVolt as its limitVolt. This happens only if its own limitVolt is blank and
        /// neither of its limit expressions is a cycle condition. Example: CCChg with cutoff 4.2
        /// then CVChg with a blank limit gives the CVChg a limit of 4.2. With CCChg, Rest, CVChg
        /// the CVChg is left unchanged.
        /// </summary>
        private void CCVoltToCV(Step step)
        {
            if (!_sysConfig.sysSet.IsCCToCV)
            {
                return;
            }

            StepType.type typePre = StepType.type.None;
            string strVoltPre = "";
            foreach (StepItem stepItem in step.ListStep)
            {
                // The cycle flag is computed for every item, but it only matters when the item is
                // the candidate CVChg step.
                bool bLimitFind_Cycle = false;
                if (stepItem.Limit.LimitExpression1 != null)
                {
                    if (stepItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.cycle)
                    {
                        bLimitFind_Cycle = true;
                    }
                }
                if (stepItem.Limit.LimitExpression2 != null)
                {
                    if (stepItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.cycle)
                    {
                        bLimitFind_Cycle = true;
                    }
                }
                // When several CCChg steps come in a row, each one overwrites the remembered
                // value, so only the last one counts.
                if (stepItem.StepTypee == StepType.type.CCChg)
                {
                    typePre = stepItem.StepTypee;
                    strVoltPre = stepItem.Limit.cutoffVolt;
                }
                else
                {
                    if ((stepItem.StepTypee == StepType.type.CVChg)
                        && (string.IsNullOrWhiteSpace(stepItem.Limit.limitVolt))
                        && (!bLimitFind_Cycle)
                        && (typePre == StepType.type.CCChg)
                        && (!string.IsNullOrWhiteSpace(strVoltPre)))
                    {
                        stepItem.Limit.limitVolt = strVoltPre;
                    }

                    // Any step that is not CCChg clears the remembered CC state, whether or not it
                    // was filled. This keeps the fill limited to the step that comes directly
                    // after the CC step.
                    typePre = StepType.type.None;
                    strVoltPre = "";
                }
            }
        }
        /// <summary>
        /// Works like CCVoltToCV, gated by IsCCToCVCurr, but copies the CCChg step's limitCurr into
        /// a blank limitCurr on the CVChg step directly after it. There is no cycle-condition
        /// exclusion here.
        /// </summary>
        private void CCCurrToCV(Step step)
        {
            if (!_sysConfig.sysSet.IsCCToCVCurr)
            {
                return;
            }
            StepType.type typePre = StepType.type.None;
            string strVoltPre = "";
            foreach (StepItem stepItem in step.ListStep)
            {
                if (stepItem.StepTypee == StepType.type.CCChg)
                {
                    typePre = stepItem.StepTypee;
                    strVoltPre = stepItem.Limit.limitCurr;
                }
                else
                {
                    if ((stepItem.StepTypee == StepType.type.CVChg)
                        && (string.IsNullOrWhiteSpace(stepItem.Limit.limitCurr))
                        && (typePre == StepType.type.CCChg)
                        && (!string.IsNullOrWhiteSpace(strVoltPre)))
                    {
                        stepItem.Limit.limitCurr = strVoltPre;
                    }

                    typePre = StepType.type.None;
                    strVoltPre = "";
                }
            }
        }

        /// <summary>
        /// The discharge counterpart of CCVoltToCV, gated by IsDCToDV. A CVDChg step directly after
        /// a CCDChg step gets the CC discharge cutoffVolt as its limitVolt. As before, its own
        /// limitVolt must be blank and it must have no cycle-type limit expression.
        /// </summary>
        private void DCVoltToDV(Step step)
        {
            if (!_sysConfig.sysSet.IsDCToDV)
            {
                return;
            }

            StepType.type typePre = StepType.type.None;
            string strVoltPre = "";
            foreach (StepItem stepItem in step.ListStep)
            {
                bool bLimitFind_Cycle = false;
                if (stepItem.Limit.LimitExpression1 != null)
                {
                    if (stepItem.Limit.LimitExpression1.LimitExpressionType == ConditionStep.LimitConditionType.cycle)
                    {
                        bLimitFind_Cycle = true;
                    }
                }
                if (stepItem.Limit.LimitExpression2 != null)
                {
                    if (stepItem.Limit.LimitExpression2.LimitExpressionType == ConditionStep.LimitConditionType.cycle)
                    {
                        bLimitFind_Cycle = true;
                    }
                }
                if (stepItem.StepTypee == StepType.type.CCDChg)
                {
                    typePre = stepItem.StepTypee;
                    strVoltPre = stepItem.Limit.cutoffVolt;
                }
                else
                {
                    if ((stepItem.StepTypee == StepType.type.CVDChg)
                        && (string.IsNullOrWhiteSpace(stepItem.Limit.limitVolt))
                        && (!bLimitFind_Cycle)
                        && (typePre == StepType.type.CCDChg)
                        && (!string.IsNullOrWhiteSpace(strVoltPre)))
                    {
                        stepItem.Limit.limitVolt = strVoltPre;
                    }

                    typePre = StepType.type.None;
                    strVoltPre = "";
                }
            }
        }

        /// <summary>
        /// The discharge counterpart of CCCurrToCV, gated by IsDCToDVCurr. Here strVoltPre holds
        /// the CCDChg step's limitCurr, which is copied into a blank limitCurr on the CVDChg step
        /// directly after it.
        /// </summary>
        private void DCCurrToDV(Step step)
        {
            if (!_sysConfig.sysSet.IsDCToDVCurr)
            {
                return;
            }

            StepType.type typePre = StepType.type.None;
            string strVoltPre = "";
            foreach (StepItem stepItem in step.ListStep)
            {
                if (stepItem.StepTypee == StepType.type.CCDChg)
                {
                    typePre = stepItem.StepTypee;
                    strVoltPre = stepItem.Limit.limitCurr;
                }
                else
                {
                    if ((stepItem.StepTypee == StepType.type.CVDChg)
                        && (string.IsNullOrWhiteSpace(stepItem.Limit.limitCurr))
                        && (typePre == StepType.type.CCDChg)
                        && (!string.IsNullOrWhiteSpace(strVoltPre)))
                    {
                        stepItem.Limit.limitCurr = strVoltPre;
                    }

                    typePre = StepType.type.None;
                    strVoltPre = "";
                }
            }
        }

        /// <summary>
        /// Loads a protection item into the form. Each field is converted from base units to
        /// display text for its unit type. A blank field clears its box, so boxes never keep text
        /// left over from an earlier load.
        /// </summary>
        public void SetPrt(StepPrtItem prt)
        {
            // The form's current range is the default, and a non-blank CurrRange on the item
            // overrides it. int.Parse throws FormatException when CurrRange is not integer text.
            float fCurrRange = _currRange;
            if (!string.IsNullOrWhiteSpace(prt.CurrRange))
            {
                fCurrRange = int.Parse(prt.CurrRange);
            }
            SetValue(prt.prtVoltH, txtPrtMainVoltH, Unit.type.Volt, fCurrRange);
            SetValue(prt.prtVoltL, txtPrtMainVoltL, Unit.type.Volt, fCurrRange);
            SetValue(prt.prtCurrH, txtPrtMainCurrH, Unit.type.Curr, fCurrRange);
            SetValue(prt.prtCurrL, txtPrtMainCurrL, Unit.type.Curr, fCurrRange);
            SetValue(prt.prtCapH, txtPrtMainCapH, Unit.type.Cap, fCurrRange);

            SetValue(prt.delayTime, txtDelayTime, Unit.type.noType, fCurrRange);
            SetValue(prt.delayMainAux, txtDelayMainAux, Unit.type.noType, fCurrRange);
            SetValue(prt.delayStep, txtDelayStep, Unit.type.noType, fCurrRange);
            SetValue(prt.delayContinue, txtDelayContinue, Unit.type.noType, fCurrRange);

            SetValue(prt.prtBfgsTime, txtBfgsTime, Unit.type.noType, fCurrRange);
            SetValue(prt.prtBfgsVolt, txtBfgsVolt, Unit.type.Volt, fCurrRange);

            SetValue(prt.recordTime, txtRecordMainTime, Unit.type.noType, fCurrRange);
            SetValue(prt.recordVolt, txtRecordMainVolt, Unit.type.Volt, fCurrRange);
            SetValue(prt.recordCurr, txtRecordMainCurr, Unit.type.Curr, fCurrRange);

            SetValue(prt.platVolt1, txtPlat1, Unit.type.Volt, fCurrRange);
            SetValue(prt.platVolt2, txtPlat2, Unit.type.Volt, fCurrRange);
            SetValue(prt.platVolt3, txtPlat3, Unit.type.Volt, fCurrRange);

            SetValue(prt.auxPrtVoltH, txtPrtAuxVoltH, Unit.type.Volt, fCurrRange);
            SetValue(prt.auxPrtVoltL, txtPrtAuxVoltL, Unit.type.Volt, fCurrRange);
            SetValue(prt.auxPrtTempH, txtPrtAuxTempH, Unit.type.Temp, fCurrRange);
            SetValue(prt.auxPrtTempL, txtPrtAuxTempL, Unit.type.Temp, fCurrRange);
            SetValue(prt.auxPrtDiffVolt, txtPrtAuxDiffVolt, Unit.type.Volt, fCurrRange);

            SetValue(prt.auxTempContinueL, txtTempContinueL, Unit.type.Temp, fCurrRange);
            SetValue(prt.auxTempContinueH, txtTempContinueH, Unit.type.Temp, fCurrRange);

            SetValue(prt.CycleIR, txtCycleIRValue, Unit.type.IR, fCurrRange);
            SetValue(prt.CycleIRMainAuxDiffVolt, txtCycleIRMainAuxDiffVolt, Unit.type.Volt, fCurrRange);
            SetValue(prt.CycleIRDiffVolt, txtCycleIRDiffVoltAux, Unit.type.Volt, fCurrRange);
            SetValue(prt.CycleIrDiffCurr, txtCycleIRDiffCurr, Unit.type.Curr, fCurrRange);
            // The auxiliary record time box is written only for 4S normal device types. On other
            // types it keeps its present text.
            if (DevType.Is4SNormal(_devType))
            {
                SetValue(prt.auxRecordTime, txtRecordAuxTime, Unit.type.noType, fCurrRange);
            }
            SetValue(prt.auxRecordVolt, txtRecordAuxVolt, Unit.type.Volt, fCurrRange);
            SetValue(prt.auxRecordTemp, txtRecordAuxTemp, Unit.type.Temp, fCurrRange);

            SetValue(prt.TempBoxTempH, txtTempBoxTempH, Unit.type.Temp, fCurrRange);
            SetValue(prt.TempBoxTempL, txtTempBoxTempL, Unit.type.Temp, fCurrRange);

            SetValue(prt.TempBoxPressH, txtTempBoxPressH, Unit.type.Pa, fCurrRange);
            SetValue(prt.TempBoxPressL, txtTempBoxPressL, Unit.type.Pa, fCurrRange);

            SetValue(prt.DTemp, txtTempBoxDTemp, Unit.type.Temp, fCurrRange);
            SetValue(prt.DTime, txtTempBoxDTime, Unit.type.noType, fCurrRange);
        }

        /// <summary>
        /// Shows the valid aux channel count from the global protection block, with no unit
        /// conversion.
        /// </summary>
        private void SetGlobal(StepGlobalPrt global)
        {
            txtValidAuxCount.Text = global.ValidAuxChlCount;
        }

        /// <summary>
        /// Reads every protection box back into prt, converting it to base units through GetValue,
        /// and copies the aux channel count into global when one is given. A null prt returns at
        /// once and leaves global untouched as well.
        /// </summary>
        public void GetPrt(StepPrtItem prt, StepGlobalPrt global)
        {
            if (prt == null)
            {
                return;
            }

            // Each field is overwritten. A blank or non-numeric box stores an empty string rather
            // than keeping the previous value.
            prt.prtVoltH = GetValue(txtPrtMainVoltH, true, Unit.type.Volt);
            prt.prtVoltL = GetValue(txtPrtMainVoltL, true, Unit.type.Volt);
            prt.prtCurrH = GetValue(txtPrtMainCurrH, true, Unit.type.Curr);
            prt.prtCurrL = GetValue(txtPrtMainCurrL, true, Unit.type.Curr);
            prt.prtCapH = GetValue(txtPrtMainCapH, true, Unit.type.Cap);

            prt.delayTime = GetValue(txtDelayTime, false, Unit.type.noType);
            prt.delayMainAux = GetValue(txtDelayMainAux, false, Unit.type.noType);
            prt.delayStep = GetValue(txtDelayStep, false, Unit.type.noType);
            prt.delayContinue = GetValue(txtDelayContinue, false, Unit.type.noType);

            prt.prtBfgsTime = GetValue(txtBfgsTime, false, Unit.type.noType);
            prt.prtBfgsVolt = GetValue(txtBfgsVolt, false, Unit.type.Volt);

            prt.recordTime = GetValue(txtRecordMainTime, false, Unit.type.noType);
            prt.recordVolt = GetValue(txtRecordMainVolt, false, Unit.type.Volt);
            prt.recordCurr = GetValue(txtRecordMainCurr, false, Unit.type.Curr);

            prt.platVolt1 = GetValue(txtPlat1, true, Unit.type.Volt);
            prt.platVolt2 = GetValue(txtPlat2, true, Unit.type.Volt);
            prt.platVolt3 = GetValue(txtPlat3, true, Unit.type.Volt);

            prt.auxPrtVoltH = GetValue(txtPrtAuxVoltH, true, Unit.type.Volt);
            prt.auxPrtVoltL = GetValue(txtPrtAuxVoltL, true, Unit.type.Volt);
            prt.auxPrtTempH = GetValue(txtPrtAuxTempH, true, Unit.type.Temp);
            prt.auxPrtTempL = GetValue(txtPrtAuxTempL, true, Unit.type.Temp);
            prt.auxPrtDiffVolt = GetValue(txtPrtAuxDiffVolt, false, Unit.type.Volt);

            prt.auxTempContinueL = GetValue(txtTempContinueL, true, Unit.type.Temp);
            prt.auxTempContinueH = GetValue(txtTempContinueH, true, Unit.type.Temp);

            prt.CycleIR = GetValue(txtCycleIRValue, true, Unit.type.IR);
            prt.CycleIRMainAuxDiffVolt = GetValue(txtCycleIRMainAuxDiffVolt, true, Unit.type.Volt);
            prt.CycleIRDiffVolt = GetValue(txtCycleIRDiffVoltAux, true, Unit.type.Volt);
            prt.CycleIrDiffCurr = GetValue(txtCycleIRDiffCurr, true, Unit.type.Curr);

            prt.auxRecordTime = GetValue(txtRecordAuxTime, false, Unit.type.noType);
            prt.auxRecordVolt = GetValue(txtRecordAuxVolt, false, Unit.type.Volt);
            prt.auxRecordTemp = GetValue(txtRecordAuxTemp, false, Unit.type.Temp);

            prt.TempBoxTempH = GetValue(txtTempBoxTempH, false, Unit.type.Temp);
            prt.TempBoxTempL = GetValue(txtTempBoxTempL, false, Unit.type.Temp);

            prt.TempBoxPressH = GetValue(txtTempBoxPressH, false, Unit.type.Pa);
            prt.TempBoxPressL = GetValue(txtTempBoxPressL, false, Unit.type.Pa);

            prt.DTemp = GetValue(txtTempBoxDTemp, false, Unit.type.Temp);
            prt.DTime = GetValue(txtTempBoxDTime, false, Unit.type.noType);

            // global is optional. GetStep always passes one, but then attaches it only if it ends
            // up holding values.
            if (global != null)
            {
                global.ValidAuxChlCount = txtValidAuxCount.Text;
            }
        }

        /// <summary>
        /// True only for text that is not null, empty or whitespace. No numeric check is made,
        /// because SetValue uses this on stored values.
        /// </summary>
        private bool Validate(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks a box's text: it must be non-blank and parse as a double (double.TryParse uses
        /// the current culture here). When bEnableZero is false, a value of exactly 0 is also
        /// rejected. Example: "0" passes only with bEnableZero true, and "abc" always fails.
        /// </summary>
        private bool Validate(TextBox txtBox, bool bEnableZero)
        {
            if (string.IsNullOrWhiteSpace(txtBox.Text))
            {
                return false;
            }

            double dValue = 0;
            if (!double.TryParse(txtBox.Text, out dValue))
            {
                return false;
            }

            if (!bEnableZero && (dValue == 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes strValue into txtBox as display text using the instance SysUnit converter for
        /// unit type t and range fCurrRange. Blank input empties the box, and a null box is ignored
        /// in both cases.
        /// </summary>
        private void SetValue(string strValue, TextBox txtBox, Unit.type t, float fCurrRange)
        {
            if (Validate(strValue))
            {
                if (txtBox != null)
                {
                    txtBox.Text = _sysConfig.SysUnit.ToDisplayValueStr(strValue, t, fCurrRange, true, 0);
                }
            }
            else
            {
                if (txtBox != null)
                {
                    txtBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The same as the overload above, but it converts through the static SystemUnit by
        /// explicit unit index and an integer range.
        /// </summary>
        private void SetValue(string strValue, TextBox txtBox, Unit.UnitIndex t, int nCurrRange)
        {
            if (Validate(strValue))
            {
                if (txtBox != null)
                {
                    txtBox.Text = SystemUnit.ToDisplayValueStr(strValue, t, nCurrRange, true, 0);
                }
            }
            else
            {
                if (txtBox != null)
                {
                    txtBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the box text converted to base units for type t through SysUnit. Blank or
        /// non-numeric text gives an empty string, and numeric text, zero included, is converted.
        /// </summary>
        private string GetValue(TextBox txtBox, bool bEnableZero, Unit.type t)
        {
            if (Validate(txtBox, true))
            {
                return _sysConfig.SysUnit.ToBaseValueStr(txtBox.Text, t);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The same as the overload above, but it converts by explicit unit index through the
        /// static SystemUnit.
        /// </summary>
        private string GetValue(TextBox txtBox, bool bEnableZero, Unit.UnitIndex t)
        {
            if (Validate(txtBox, true))
            {
                return Common.SystemUnit.ToBaseValueStr(txtBox.Text, t);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs every pre-save or pre-start check on step and returns true only when no error or
        /// warning remains. On any finding it shows StepErrWnd and returns false, so the caller
        /// must stop. The window's Ignore event later continues with StartAfterCheck or
        /// SaveStepAfterCheck.
        /// </summary>
        private bool CheckStep(Step step, bool bStart)
        {
            // In the step-reset window type, the checks are run in channel-reset mode.
            bool bChannelReset = false;
            if (_wndType == type.stepReset)
            {
                bChannelReset = true;
            }

            // A non-empty string from SimFile.LoadSimFile is an error message. It is shown in a
            // box and ends the check before the step's own checks run.
            string strErr = SimFile.LoadSimFile(step);
            if (!string.IsNullOrWhiteSpace(strErr))
            {
                MessageBox.Show(strErr);
                return false;
            }

            // Steps beyond the device type's maximum count are rejected before the detailed
            // checks.
            if (step.ListStep.Count > Step.MaxStepCount(_devType))
            {
                MessageBox.Show(string.Format(Common.Resource.Resource1.stepCount, Step.MaxStepCount(DeviceType)));
                return false;
            }

            // dev stays null when there is no client or the device is not found, and it is passed
            // to StepCheckCnd either way.
            Device dev = null;
            if (_client != null)
            {
                dev = _client.LookForDev(_devType, _devID);
            }
            // Step.CheckStep checks the step against the ranges and settings passed in
            // StepCheckCnd. Its findings are read below from ListCheckErr and ListCheckWarning.
            step.CheckStep(
                new StepCheckCnd(
                    _listStepRange,
                    _currRange,
                    _voltRange,
                    _haveAux,
                    _auxVoltRange,
                    _auxTempRange,
                    _sysConfig.sysSet,
                    bChannelReset,
                    _devType,
                    dev));
            // An adapter counts as selected when any adapter map entry stored in the database for
            // the start channels has a value.
            bool bAdatperSel = false;
            var listAdapterMap = MySql.GetListAdapterMapItem(SvrIP, _listStartChl);
            if (listAdapterMap.FindIndex(p => p.HaveValue()) != -1)
            {
                bAdatperSel = true;
            }
            List<StepErr> listStepErr = new List<StepErr>();
            // The server, device version and adapter support checks apply only when starting, and
            // they look at _startStep and _startDev rather than the step passed in.
            if (bStart)
            {
                listStepErr.AddRange(CheckSvrVer(_startStep, bAdatperSel));
                step.CheckZwjVer(_startDev);
                if (bAdatperSel && !_startDev.EnableAdapterFun)
                {
                    StepErr stepErr = new StepErr(true, Common.SysStepLimit.type.adapterNoSupport, "");
                    listStepErr.Add(stepErr);
                }
                listStepErr.AddRange(CheckXwjVer(_startStep, _listStartChl));
            }

            // Warnings alone also block here, so the user has to choose Ignore in the window to go
            // on.
            listStepErr.AddRange(step.ListCheckErr);
            if ((listStepErr.Count > 0)
            || (step.ListCheckErr.Count > 0)
            || (step.ListCheckWarning.Count > 0))
            {
                // One error window is reused while it is open. A new one, with its handlers wired
                // once, is created only when none exists or the old one was disposed.
                if ((_stepErrWnd == null) || _stepErrWnd.IsDisposed)
                {
                    _stepErrWnd = new StepErrWnd();
                    _stepErrWnd.CellDoubleClick += new StepErrWnd.StepErrEvent(_stepErrWnd_CellDoubleClick);
                    _stepErrWnd.OnIgnore += _stepErrWnd_OnIgnore;
                }
                _stepErrWnd.ShowErr(listStepErr, step.ListCheckWarning, this, bStart, _sysConfig.sysSet.NotCheckStepWhenSave);
                return false;
            }
            else
            {
                // A clean check closes any error window still open from an earlier attempt.
                if ((_stepErrWnd != null) && (!_stepErrWnd.IsDisposed))
                {
                    _stepErrWnd.Close();
                }
                return true;
            }
        }

        /// <summary>
        /// Ignoring the shown problems resumes whatever was checked: a start test when the window
        /// was opened for starting, otherwise a save.
        /// </summary>
        private void _stepErrWnd_OnIgnore(StepErrWnd.IgnoreEventArgs e)
        {
            if (e.Wnd.IsStartTest)
            {
                StartAfterCheck();
            }
            else
            {
                SaveStepAfterCheck();
            }
        }

        /// <summary>
        /// Double-clicking an error row selects the step it refers to. Any exception is logged
        /// instead of being raised to the UI.
        /// </summary>
        private void _stepErrWnd_CellDoubleClick(StepErrWnd.StepErrEventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(e.StepID))
                {
                    return;
                }
                // The step number is the part before the first '-'. For example, "12-3" selects
                // step 12, and text that is not an integer selects nothing.
                string[] strList = e.StepID.Split('-');
                int nStepId = 0;
                if (int.TryParse(strList[0], out nStepId))
                {
                    stepListPanelNormal.SetCurrSelectStepID(nStepId);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Scans the steps for features the server must allow and adds one StepErr for each feature
        /// that is used but disabled on Client. Any exception is logged, and the errors collected
        /// up to that point are returned.
        /// </summary>
        private List<StepErr> CheckSvrVer(Step step, bool bAdapterMap = false)
        {
            List<StepErr> listStepErr = new List<StepErr>();
            try
            {
                bool bExistsBmsData = false;
                bool bExistsFreeData = false;
                bool bExistsBmsCommTimeAdjacencyInterval = false;
                // bAdapterMap is the starting value, so an adapter mapping alone is enough to
                // require adapter support.
                bool bExistsAdapterCtrl = bAdapterMap;
                // The flags only ever switch from false to true, so any one matching step is
                // enough to turn a flag on.
                foreach (var stepItem in step.ListStep)
                {
                    if (stepItem.StepTypee == StepType.type.Ctrl
                        && stepItem.Limit != null
                        && stepItem.Limit.ctrlValue != null
                        && stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.BmsCtrlStep
                        && stepItem.Limit.ctrlValue.GetBmsDataFrameCount() > 0)
                    {
                        bExistsBmsData = true;
                    }

                    if (stepItem.StepTypee == StepType.type.Ctrl
                        && stepItem.Limit != null
                        && stepItem.Limit.ctrlValue != null
                        && stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.AdapterCtrlStep
                        && stepItem.Limit.ctrlValue.GetAdapterCtrlMsgCount() > 0)
                    {
                        bExistsAdapterCtrl = true;
                    }

                    if (stepItem.StepTypee == StepType.type.Ctrl
                        && stepItem.Limit != null
                        && stepItem.Limit.ctrlValue != null
                        && stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.AdapterCtrlFunStep
                        && stepItem.Limit.ctrlValue.AdapterCtrlFun != null
                        && stepItem.Limit.ctrlValue.AdapterCtrlFun.ListCtrlFunItem.Count > 0)
                    {
                        bExistsAdapterCtrl = true;
                    }

                    if (stepItem.StepTypee == StepType.type.valueSet
                        && stepItem.Limit != null
                        && stepItem.Limit.ctrlValue != null
                        && stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.BmsCtrlStep
                        && stepItem.Limit.ctrlValue.GetBmsDataFrameCount() > 0)
                    {
                        bExistsBmsData = true;
                    }

                    // Free data counts as used when any of the seven whole-step Atl record fields
                    // is non-blank.
                    if (!(string.IsNullOrWhiteSpace(stepItem.Atl.Whole.recordWhenPause)
                        && string.IsNullOrWhiteSpace(stepItem.Atl.Whole.recordWhenFinish)
                        && string.IsNullOrWhiteSpace(stepItem.Atl.Whole.RecordIntervalWhenStop)
                        && string.IsNullOrWhiteSpace(stepItem.Atl.Whole.RecordIntervalWhenPrt)
                        && string.IsNullOrWhiteSpace(stepItem.Atl.Whole.RecordIntervalWhenPause)
                        && string.IsNullOrWhiteSpace(stepItem.Atl.Whole.RecordIntervalWhenFinish)
                        && string.IsNullOrWhiteSpace(stepItem.Atl.Whole.WholeStopAndPrt)
                        ))
                    {
                        bExistsFreeData = true;
                    }

                    if (stepItem.Limit != null && stepItem.Limit.BmsCommTime != null && stepItem.Limit.BmsCommTime.ListBusCommTime.Count > 0)
                    {
                        bExistsBmsCommTimeAdjacencyInterval = true;
                    }

                    // The BMS comm-time and adapter comm-time condition types also count as
                    // adapter control.
                    if (stepItem.Limit != null
                        && stepItem.Limit.ListCondition!=null
                        && stepItem.Limit.ListCondition.Count>0)
                    {
                        if (stepItem.Limit.ListCondition.FindIndex(p => p.ConditionType == ConditionStep.type.bmsCommTimeAdjacencyInterval 
                            || p.ConditionType == ConditionStep.type.bmsCommTimeTransmit 
                            || p.ConditionType == ConditionStep.type.adapterCommTime) != -1)
                        {
                            bExistsAdapterCtrl = true;
                        }
                    }
                }

                if (bExistsBmsData && (!Client.AllowUpgradeBmsDataBin))
                {
                    listStepErr.Add(new StepErr(Common.Resource.Resource.SvrNotEnableBmsBit));
                }

                if (bExistsBmsCommTimeAdjacencyInterval && (!Client.AllowUpgradeBmsCommTimeAdjacentInterval))
                {
                    listStepErr.Add(new StepErr(Common.Resource.Resource.SvrNotEnableBmsBit));
                }

                if (bExistsFreeData && (!Client.AllowFreeData))
                {
                    listStepErr.Add(new StepErr(Common.Resource.Resource.svrNotEnableBmsCommTimeAdjacentInterval));
                }


                // The CAN FD check looks at the form's ListDbc, not at the step passed in, and
                // adds an error only when some DBC uses the CAN_FD send type.
                if ((ListDbc != null) && (ListDbc.Count > 0))
                {
                    if (ListDbc.FindIndex(p => p.sendType == DBC.Type.CAN_FD) != -1)
                    {
                        if (!Client.AllowCanFD)
                        {
                            listStepErr.Add(new StepErr(string.Format(Common.Resource.Resource1.VerNotEnableCanFdData, Common.Resource.Resource.ServerVersion)));
                        }
                    }
                }

                // Adapter control found in the steps, or set by the mapping flag, needs
                // Client.AllowAdapter.
                if (bExistsAdapterCtrl)
                {
                    if (!Client.AllowAdapter)
                    {
                        listStepErr.Add(new StepErr(Common.Resource.Resource.AllowAdapter));
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }

            return listStepErr;
        }
    }
}
