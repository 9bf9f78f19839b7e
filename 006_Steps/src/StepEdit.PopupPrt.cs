/*
 * Applies the values from an approval popup to the protection settings of every step in a program,
 * and separately asks for a test name before a start. MergePopUpPrt gets the popup result once and
 * caches it in _popupParam. It then runs CheckPopupConflict on each step to list where stored
 * values differ from what the popup would produce, and asks the user whether to override, which
 * also needs an admin password check. Only after that does it call MergeSinglePopUpPrt for each of
 * the 11 popup item types to write the values. Both passes carry a chamber temperature forward
 * from earlier steps, so later steps' box-temperature limits are based on it. CheckLgStart, in a
 * different start mode, fills _testName and _testNameDir from a dialog when either is blank.
 */
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Network;
using CommonCtrl;
using Newtonsoft.Json;

namespace Steps
{
    public partial class StepEdit : FormEx, IStepDownloadStepGuidFile, ISubStep
    {
        #region Popup处理

        /// <summary>
        /// 弹出窗口中的数据与工步冲突的处理规则
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        private bool MergePopUpPrt(Step step)
        {
            // Popup rules apply only to the modify window in the Telnemex start mode; any other
            // window type or start mode returns true at once and leaves the steps unchanged.
            if (_wndType != type.modify) { return true; }
            if (_sysConfig.sysSet.StartModee != SystemSet.StartMode.Telnemex) { return true; }

            //审批窗口
            var dlg = new Steps.PopUp.PopUpWnd(_sysConfig.sysSet.PopUp);
            // The dialog is shown only while _popupParam is null, so the first accepted result is
            // reused by later calls on this form. Cancelling returns false and leaves _popupParam
            // null, so the next call asks again.
            if (_popupParam == null)
            {
                dlg.MultCap = step.MultCap;
                dlg.Client = _client;
                // Passing OnCheckPwd means any password check the dialog makes goes through the
                // same CheckPwd delegate as the override prompt below.
                dlg.CheckPwd = OnCheckPwd;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _popupParam = dlg.PopupResult;
                }
                else
                {
                    return false;
                }
            }

            // A failed parse leaves multCap at 0, so the capacity-based items (High and
            // EndCapacity) work out to 0. For example, "abc" with popup 110 gives 0 * 110 / 100 =
            // "0".
            double multCap = 0; double.TryParse(step.MultCap, out multCap);
            // tempCtrl carries the chamber set temperature of the latest earlier step that
            // controls temperature. It starts empty, so steps before any such step are not checked
            // for TempBoxH.
            string tempCtrl = string.Empty;
            var listConflict = new List<Tuple<int, StepType.type, PopupParam.type, SysStepLimit.type>>();
            foreach (var stepItem in step.ListStep)
            {
                // The conflict check runs before this item updates tempCtrl, so each item is
                // judged against a temperature set by a previous step, never its own.
                listConflict.AddRange(CheckPopupConflict(stepItem, multCap, tempCtrl));

                if (stepItem.StepTypee == StepType.type.step)
                {
                    // A plain step updates tempCtrl only when its control type involves
                    // temperature (Temp alone or with vibration and/or humidity). Other control
                    // types keep the carried value.
                    if (stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.Temp
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_humit
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration_humit)
                    {
                        tempCtrl = stepItem.Limit.ctrlValue.TempCtrlF.ToString();
                    }
                }

                // work and Rest steps update tempCtrl from TempCtrlF whatever their control type
                // is.
                if (stepItem.StepTypee == StepType.type.work || stepItem.StepTypee == StepType.type.Rest)
                {
                    tempCtrl = stepItem.Limit.ctrlValue.TempCtrlF.ToString();
                }
            }

            string strConflict = string.Empty;
            // An empty list leaves strConflict empty, which skips the prompt below and goes
            // straight to merging.
            if (listConflict.Count > 0)
            {
                strConflict = Resource.popupConflictTip + "\n\n";
                int index = 0;
                foreach (var item in listConflict)
                {
                    // Because index is tested before it is incremented, at most 30 entries are
                    // listed. The 31st adds "..." and stops the loop, so 45 conflicts show 30
                    // lines plus "...".
                    if (index++ >= 30) { strConflict += "...";  break; }
                    // StepTimeExisted entries use a message without a limit name; every other
                    // entry names the differing limit through SysStepLimit.Text.
                    if (item.Item4 == SysStepLimit.type.StepTimeExisted)
                    {
                        strConflict += string.Format(Resource2.StepTimeExisted, item.Item1, StepType.Text(item.Item2) + "\t") + "\n";
                    }
                    else
                    {
                        strConflict += string.Format(ResourceN.StepParamConflict, item.Item1, StepType.Text(item.Item2) + "\t", SysStepLimit.Text(item.Item4)) + "\n";
                    }
                }
                strConflict += "\n";
                strConflict += Resource.IgnoreSend;
            }

            if (!string.IsNullOrEmpty(strConflict))
            {
                // The default button is No. Yes means overwrite despite the conflicts and still
                // needs OnCheckPwd(true) to pass. No, or a failed check, returns false before any
                // step has been modified, so the program stays as it was.
                if (MessageBox.Show(strConflict, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (!OnCheckPwd(true))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Reset so the merge pass carries the temperature forward from the start, exactly as
            // the conflict pass did.
            tempCtrl = string.Empty;
            foreach (var stepItem in step.ListStep)
            {
                // j runs through popup types 0 to 10 by cast, so ListChecked and ListItems must
                // each hold at least 11 entries in PopupParam.type order.
                for (int j = 0; j < 11; j++)
                {
                    // MergeSinglePopUpPrt writes only Prt and Telletia fields, never Limit. The
                    // tempCtrl values read below are therefore the same ones the conflict pass
                    // used, and conflicts shown to the user match what gets overwritten.
                    MergeSinglePopUpPrt(stepItem, multCap, (PopupParam.type)j, _popupParam.ListChecked[j], _popupParam.ListItems[j], tempCtrl);
                }

                if (stepItem.StepTypee == StepType.type.step)
                {
                    if (stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.Temp
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_humit
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration_humit)
                    {
                        tempCtrl = stepItem.Limit.ctrlValue.TempCtrlF.ToString();
                    }
                }

                if (stepItem.StepTypee == StepType.type.work || stepItem.StepTypee == StepType.type.Rest)
                {
                    tempCtrl = stepItem.Limit.ctrlValue.TempCtrlF.ToString();
                }
            }
            // true tells the caller the step list now holds the popup values.
            return true;
        }

        /// <summary>
        /// 审批中的项目与工步的冲突项数据
        /// </summary>
        /// <param name="stepItem"></param>
        /// <param name="dMultCap"></param>
        /// <returns></returns>
        private List<Tuple<int, StepType.type, PopupParam.type, SysStepLimit.type>> CheckPopupConflict(StepItem stepItem, double dMultCap, string strTempCtrl)
        {
            // Collects one entry per conflicting (step, popup type) pair: step ID, step type,
            // popup type and the SysStepLimit that differs. An unchecked item or a blank stored
            // value never conflicts. Equality is textual, so a computed "2200" differs from a
            // stored "2200.0".
            var listConflict = new List<Tuple<int, StepType.type, PopupParam.type, SysStepLimit.type>>();
            // Walks the same 11 popup types in the same order as the merge pass, so every conflict
            // corresponds to a value MergeSinglePopUpPrt would write.
            for (int j = 0; j < 11; j++)
            {
                var type = (PopupParam.type)j;
                var bChecked = _popupParam.ListChecked[j];
                var strPopUpValue = _popupParam.ListItems[j];

                // ParamCount is the "no conflict" marker, and only a changed limitType adds an entry.
                SysStepLimit.type limitType = SysStepLimit.type.ParamCount;
                switch (type)
                {
                    case PopupParam.type.High:
                        // Stored prtCapH is compared with multCap * popup / 100. For example,
                        // multCap 2000 with popup "110" gives "2200".
                        if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.prtCapH))
                        {
                            var dResult = double.Parse(strPopUpValue);
                            if ((dMultCap * dResult / 100).ToString() != stepItem.Prt.prtCapH)
                            {
                                limitType = SysStepLimit.type.Step_CapHigh;
                            }
                        }
                        break;
                    // The meaning of LowDelay depends on step type. CV and CCCV charge compare the
                    // popup text directly with the absolute protection voltage, while
                    // discharge-like types compare prtVoltL with cutoff voltage minus popup value.
                    case PopupParam.type.LowDelay:
                        if (stepItem.StepTypee == StepType.type.CVChg)
                        {
                            if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Telletia.CVChg.prtVoltAbs))
                            {
                                if (strPopUpValue != stepItem.Telletia.CVChg.prtVoltAbs)
                                {
                                    limitType = SysStepLimit.type.CVChgVoltAbsL;
                                }
                            }
                        }
                        else if (stepItem.StepTypee == StepType.type.CCCVChg)
                        {
                            if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Telletia.CCCVChg.prtVoltAbs))
                            {
                                if (strPopUpValue != stepItem.Telletia.CCCVChg.prtVoltAbs)
                                {
                                    limitType = SysStepLimit.type.CVChgVoltAbsL;
                                }
                            }
                        }
                        else if (stepItem.StepTypee == StepType.type.CCDChg
                            || stepItem.StepTypee == StepType.type.DCR
                            || stepItem.StepTypee == StepType.type.DCR)
                        {
                            if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.prtVoltL) && !string.IsNullOrWhiteSpace(stepItem.Limit.cutoffVolt))
                            {
                                var dCutVolt = double.Parse(stepItem.Limit.cutoffVolt);
                                var dLowVolt = double.Parse(strPopUpValue);
                                // For example, cutoff "3" with popup "0.5" gives "2.5"; a blank
                                // cutoff skips the check entirely.
                                if ((dCutVolt - dLowVolt).ToString() != stepItem.Prt.prtVoltL)
                                {
                                    limitType = SysStepLimit.type.VoltLowCut;
                                }
                            }
                        }
                        break;
                    case PopupParam.type.HighDelay:
                        // For constant-current types the expected high current limit is the limit
                        // current plus the popup margin. For example, limitCurr "10" with popup
                        // "2" gives "12".
                        if (stepItem.StepTypee == StepType.type.CCChg
                           || stepItem.StepTypee == StepType.type.CCDChg
                           || stepItem.StepTypee == StepType.type.CCCVChg)
                        {
                            if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.prtCurrH) && !string.IsNullOrWhiteSpace(stepItem.Limit.limitCurr))
                            {
                                var curr = double.Parse(stepItem.Limit.limitCurr);
                                var currH = double.Parse(strPopUpValue);

                                if ((curr + currH).ToString() != stepItem.Prt.prtCurrH)
                                {
                                    limitType = SysStepLimit.type.CurrHigh;
                                }
                            }
                        }
                        break;
                    case PopupParam.type.LowEndTime:
                        if (stepItem.StepTypee == StepType.type.CCChg
                           || stepItem.StepTypee == StepType.type.CCDChg
                           || stepItem.StepTypee == StepType.type.CCCVChg
                           || stepItem.StepTypee == StepType.type.chg_dchg)
                        {
                            if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.ChgDchgTimePrt))
                            {
                                // The expected value starts from the popup number. If limitRate is
                                // blank, the rate is derived from limitCurr by
                                // stepListPanelNormal.GetRate; if that is blank too, the popup
                                // number is used alone.
                                var dLowVolt = double.Parse(strPopUpValue);
                                string sRate = stepItem.Limit.limitRate;
                                if (string.IsNullOrWhiteSpace(sRate))
                                {
                                    sRate = stepListPanelNormal.GetRate(stepItem.Limit.limitCurr);
                                }
                                if (!string.IsNullOrWhiteSpace(sRate))
                                {
                                    double dRate = double.Parse(sRate);
                                    // The reciprocal of the rate is converted to base seconds,
                                    // shown as a percent, truncated to a whole number by the int
                                    // cast, then converted back to base before being added to the
                                    // popup value.
                                    double d1Rate = SystemUnit.ToBaseValue(1 / dRate, Unit.UnitIndex.s);
                                    d1Rate = SystemUnit.ToDisplayValue(d1Rate, Unit.UnitIndex.Percent);
                                    d1Rate = SystemUnit.ToBaseValue((float)((int)d1Rate), Unit.UnitIndex.Percent);

                                    dLowVolt += d1Rate;
                                }

                                if (dLowVolt.ToString() != stepItem.Prt.ChgDchgTimePrt)
                                {
                                    limitType = SysStepLimit.type.EndLowTime;
                                }

                                // Whether or not the time value matched, a step with limitTime set
                                // also gets a StepTimeExisted entry, so one step can be listed
                                // twice under LowEndTime.
                                if (!string.IsNullOrWhiteSpace(stepItem.Limit.limitTime))
                                {
                                    listConflict.Add(new Tuple<int, StepType.type, PopupParam.type, SysStepLimit.type>(stepItem.StepID, stepItem.StepTypee, type, SysStepLimit.type.StepTimeExisted));
                                }
                            }
                        }
                        break;
                    case PopupParam.type.HighEndStartV:
                        if (stepItem.StepTypee == StepType.type.CCChg
                        || stepItem.StepTypee == StepType.type.CCDChg
                        || stepItem.StepTypee == StepType.type.dc_dchg
                        || stepItem.StepTypee == StepType.type.DCR
                        || stepItem.StepTypee == StepType.type.CVDChg
                        || stepItem.StepTypee == StepType.type.DCR)
                        {
                            if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.ChgDchgStartVoltRate))
                            {
                                // Compares the popup text directly with the stored start-voltage
                                // rate, without parsing either side.
                                if (strPopUpValue != stepItem.Prt.ChgDchgStartVoltRate)
                                {
                                    limitType = SysStepLimit.type.EndStartVolt;
                                }
                            }
                        }
                        break;
                    case PopupParam.type.ChgDchgVolt:
                        if (stepItem.StepTypee == StepType.type.CCChg)
                        {
                            // Compared only when the voltage section object already exists. The
                            // float ValueF is turned into text, so ValueF 0.5 gives "0.5", which
                            // would not equal a popup "0.50".
                            if (bChecked && stepItem.Telletia.CCChg.chgVoltRiseSpeed1 != null)
                            {
                                if (stepItem.Telletia.CCChg.chgVoltRiseSpeed1.ValueF.ToString() != strPopUpValue)
                                {
                                    limitType = SysStepLimit.type.VoltRiseSpeed1;
                                }
                            }
                        }
                        else if (stepItem.StepTypee == StepType.type.CCDChg)
                        {
                            if (bChecked && stepItem.Telletia.CCDChg.dchgVoltDescend1 != null)
                            {
                                if (stepItem.Telletia.CCDChg.dchgVoltDescend1.ValueF.ToString() != strPopUpValue)
                                {
                                    limitType = SysStepLimit.type.VoltDescend1;
                                }
                            }
                        }
                        break;
                    case PopupParam.type.TbcPercentC:
                        if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.CycleCCapChange))
                        {
                            // The popup fraction is scaled by 100 before comparing. For example,
                            // popup "0.5" is expected as "50" in CycleCCapChange.
                            if ((double.Parse(strPopUpValue) * 100).ToString() != stepItem.Prt.CycleCCapChange)
                            {
                                limitType = SysStepLimit.type.TbcPercentC;
                            }
                        }
                        break;
                    case PopupParam.type.TbcPercentD:
                        if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.CycleDCapChange))
                        {
                            if ((double.Parse(strPopUpValue) * 100).ToString() != stepItem.Prt.CycleDCapChange)
                            {
                                limitType = SysStepLimit.type.TbcPercentD;
                            }
                        }
                        break;
                    case PopupParam.type.TempBoxH:
                        // Steps that set the chamber temperature themselves (temperature-control
                        // steps, work and Rest) are exempt. All other steps are compared against
                        // strTempCtrl carried from an earlier step.
                        if (stepItem.StepTypee == StepType.type.step
                        && (stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.Temp
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_humit
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration_humit))
                        {
                        }
                        else if (stepItem.StepTypee == StepType.type.work || stepItem.StepTypee == StepType.type.Rest)
                        {
                        }
                        else
                        {
                            // The high limit is checked first, as temperature plus popup; the low
                            // limit, as temperature minus popup, is checked only when the stored
                            // high limit is blank. For example, 25 and 5 give H "30" and L "20".
                            if (bChecked && !string.IsNullOrWhiteSpace(strTempCtrl) && !string.IsNullOrWhiteSpace(stepItem.Prt.TempBoxTempH))
                            {
                                var dTemp = double.Parse(strTempCtrl);
                                var dTempH = double.Parse(strPopUpValue);
                                var strH = (dTemp + dTempH).ToString();
                                if (stepItem.Prt.TempBoxTempH != strH)
                                {
                                    limitType = SysStepLimit.type.TempBoxH;
                                }
                            }
                            else if (bChecked && !string.IsNullOrWhiteSpace(strTempCtrl) && !string.IsNullOrWhiteSpace(stepItem.Prt.TempBoxTempL))
                            {
                                var dTemp = double.Parse(strTempCtrl);
                                var dTempL = double.Parse(strPopUpValue);
                                var strL = (dTemp - dTempL).ToString();
                                if (stepItem.Prt.TempBoxTempL != strL)
                                {
                                    limitType = SysStepLimit.type.TempBoxL;
                                }
                            }
                        }
                        break;
                    case PopupParam.type.ThermoH:
                        // Same exemptions as TempBoxH; otherwise auxPrtTempH is compared with the
                        // popup text directly.
                        if (stepItem.StepTypee == StepType.type.step
                        && (stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.Temp
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_humit
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration_humit))
                        {
                        }
                        else if (stepItem.StepTypee == StepType.type.work || stepItem.StepTypee == StepType.type.Rest)
                        {
                        }
                        else
                        {
                            if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.auxPrtTempH))
                            {
                                if (stepItem.Prt.auxPrtTempH != strPopUpValue)
                                {
                                    limitType = SysStepLimit.type.AuxPrtTempH;
                                }
                            }
                        }
                        break;
                    case PopupParam.type.EndCapacity:
                        // Uses the same percent-of-multCap rule as High. For example, multCap 2000
                        // with popup "80" expects "1600".
                        if (bChecked && !string.IsNullOrWhiteSpace(stepItem.Prt.CycleEndCCap))
                        {
                            var dEndCap = double.Parse(strPopUpValue);
                            if ((dMultCap * dEndCap / 100).ToString() != stepItem.Prt.CycleEndCCap)
                            {
                                limitType = SysStepLimit.type.CycleEndCCap;
                            }
                        }
                        break;
                }
                // Only cases that replaced the ParamCount default add an entry; the extra
                // StepTimeExisted entry above is added independently.
                if (limitType != SysStepLimit.type.ParamCount)
                {
                    listConflict.Add(new Tuple<int, StepType.type, PopupParam.type, SysStepLimit.type>(stepItem.StepID, stepItem.StepTypee, type, limitType));
                }
            }
            return listConflict;
        }

        /// <summary>
        /// 使用审批中的项目,重置工步数据
        /// </summary>
        /// <param name="stepItem"></param>
        /// <param name="dMultCap"></param>
        /// <param name="t"></param>
        /// <param name="bCheck"></param>
        /// <param name="strPopUpValue"></param>
        /// <param name="strTempCtrl"></param>
        private void MergeSinglePopUpPrt(StepItem stepItem, double dMultCap, PopupParam.type t, bool bCheck, string strPopUpValue, string strTempCtrl)
        {
            // Writes one popup item into one step. For most types an unchecked item leaves stored
            // values as they are, because only non-blank computed text is written; TempBoxH,
            // ThermoH and EndCapacity instead clear their fields when unchecked. When checked,
            // numeric items need strPopUpValue to parse as a number.
            switch (t)
            {
                case PopupParam.type.High: //容量高
                    {
                        string strCapH = string.Empty;
                        if (bCheck)
                        {
                            var dResult = double.Parse(strPopUpValue);
                            // Uses the same formula as CheckPopupConflict, so a merged step
                            // compares equal on a later conflict check.
                            strCapH = (dMultCap * dResult/100).ToString();
                        }
                        if (!string.IsNullOrWhiteSpace(strCapH))
                        {
                            stepItem.Prt.prtCapH = strCapH;
                        }
                        break;
                    }
                case PopupParam.type.LowDelay: //低压延时
                    {
                        if (stepItem.StepTypee == StepType.type.CVChg)
                        {
                            string strLow = string.Empty;
                            if (bCheck)
                            {
                                strLow = strPopUpValue;
                            }
                            // The start-voltage delay is overwritten from system settings for CV
                            // charge steps even when the item is unchecked.
                            stepItem.Prt.StepStartVoltDelay = _sysConfig.sysSet.VoltLDelayPrtTime.ToString();
                            if (!string.IsNullOrWhiteSpace(strLow))
                            {
                                stepItem.Telletia.CVChg.prtVoltAbs = strLow;
                            }
                        }
                        else if (stepItem.StepTypee == StepType.type.CCCVChg)
                        {
                            string strLow = string.Empty;
                            if (bCheck)
                            {
                                strLow = strPopUpValue;
                            }
                            // The CCCV branch behaves like the CV branch but writes into the
                            // CCCVChg protection block.
                            stepItem.Prt.StepStartVoltDelay = _sysConfig.sysSet.VoltLDelayPrtTime.ToString();
                            if (!string.IsNullOrWhiteSpace(strLow))
                            {
                                stepItem.Telletia.CCCVChg.prtVoltAbs = strLow;
                            }
                        }
                        else if (stepItem.StepTypee == StepType.type.CCDChg
                            ||stepItem.StepTypee == StepType.type.DCR
                            || stepItem.StepTypee == StepType.type.DCR)
                        {
                            string strLow = string.Empty;
                            // For discharge-like types the delay is always set; prtVoltL is
                            // recalculated only when the item is checked and a cutoff voltage
                            // exists. For example, cutoff 3 with popup 0.5 gives 2.5.
                            stepItem.Prt.StepStartVoltDelay = _sysConfig.sysSet.VoltLDelayPrtTime.ToString();
                            if (bCheck && !string.IsNullOrWhiteSpace(stepItem.Limit.cutoffVolt))
                            {
                                var dCutVolt = double.Parse(stepItem.Limit.cutoffVolt);
                                var dLowVolt = double.Parse(strPopUpValue);
                                strLow = (dCutVolt - dLowVolt).ToString();
                            }
                            if (!string.IsNullOrWhiteSpace(strLow))
                            {
                                stepItem.Prt.prtVoltL = strLow;
                            }
                        }
                        break;
                    }
                case PopupParam.type.HighDelay: //高流延时
                    {
                        if (stepItem.StepTypee == StepType.type.CCChg
                           || stepItem.StepTypee == StepType.type.CCDChg
                           || stepItem.StepTypee == StepType.type.CCCVChg)
                        {
                            string strHigh = string.Empty;
                            if (bCheck && !string.IsNullOrWhiteSpace(stepItem.Limit.limitCurr))
                            {
                                // When checked, the high limit is computed from the stored limit
                                // current; steps without one keep their current value.
                                var dCurr = double.Parse(stepItem.Limit.limitCurr);
                                var dCurrH = double.Parse(strPopUpValue);
                                strHigh = (dCurr + dCurrH).ToString();
                            }
                            if (!string.IsNullOrWhiteSpace(strHigh))
                            {
                                stepItem.Prt.prtCurrH = strHigh;
                            }
                            // The current delay is written from system settings for these step
                            // types on every call, checked or not.
                            stepItem.Prt.StepStartCurrDelay = _sysConfig.sysSet.CurrHDelayPrtTime.ToString();
                        }
                        break;
                    }
                case PopupParam.type.LowEndTime: //结束低倍
                    if (stepItem.StepTypee == StepType.type.CCChg
                           || stepItem.StepTypee == StepType.type.CCDChg
                           || stepItem.StepTypee == StepType.type.CCCVChg
                           || stepItem.StepTypee == StepType.type.chg_dchg)
                    {
                        // Computes the same value as the LowEndTime conflict check: the popup
                        // number plus the truncated rate-derived term when a rate is available.
                        string strVal = string.Empty;
                        if (bCheck)
                        {
                            var dLow = double.Parse(strPopUpValue);
                            string sRate = stepItem.Limit.limitRate;
                            if (string.IsNullOrWhiteSpace(sRate))
                            {
                                sRate = stepListPanelNormal.GetRate(stepItem.Limit.limitCurr);
                            }
                            if (!string.IsNullOrWhiteSpace(sRate))
                            {
                                double dRate = double.Parse(sRate);
                                double d1Rate = SystemUnit.ToBaseValue(1 / dRate, Unit.UnitIndex.s);
                                d1Rate = SystemUnit.ToDisplayValue(d1Rate, Unit.UnitIndex.Percent);
                                d1Rate = SystemUnit.ToBaseValue((float)((int)d1Rate), Unit.UnitIndex.Percent);

                                dLow += d1Rate;
                            }

                            strVal = dLow.ToString();
                        }
                        if (!string.IsNullOrWhiteSpace(strVal))
                        {
                            stepItem.Prt.ChgDchgTimePrt = strVal;
                        }
                        // ChgDchgStartVoltRateVolt is overwritten from system settings for these
                        // step types whether or not the item is checked.
                        stepItem.Prt.ChgDchgStartVoltRateVolt = _sysConfig.sysSet.ChgDchgStartVoltRateVolt.ToString();
                    }
                    break;
                case PopupParam.type.HighEndStartV: //结束未知电压
                    if (stepItem.StepTypee == StepType.type.CCChg
                        || stepItem.StepTypee == StepType.type.CCDChg
                        || stepItem.StepTypee == StepType.type.dc_dchg
                        || stepItem.StepTypee == StepType.type.DCR
                        || stepItem.StepTypee == StepType.type.CVDChg
                        || stepItem.StepTypee == StepType.type.DCR)
                    {
                        string strBig = string.Empty;
                        if (bCheck)
                        {
                            // The popup text is stored as-is, without parsing.
                            strBig = strPopUpValue;
                        }
                        if (!string.IsNullOrWhiteSpace(strBig))
                        {
                            stepItem.Prt.ChgDchgStartVoltRate = strBig;
                        }
                    }
                    break;
                case PopupParam.type.ChgDchgVolt: //充电放电电压百分比
                    if (stepItem.StepTypee == StepType.type.CCChg
                        || stepItem.StepTypee == StepType.type.CCDChg)
                    {
                        // A checked item builds a new section rather than editing the existing
                        // one. LowF is 0, UpperF is _voltRange converted to base volts, Interval
                        // is 0, the comparison is GreaterEqual, and only ValueF comes from the
                        // popup. Unchecked leaves any existing section in place.
                        TelletiaVoltSectionPrt vol = null;
                        if (bCheck)
                        {
                            vol = new TelletiaVoltSectionPrt();
                            vol.LowF = 0;
                            vol.UpperF = BTS.ToFloat(SystemUnit.ToBaseValue(_voltRange, Unit.UnitIndex.V));
                            vol.Interval = 0;
                            vol.Compare = TelletiaVoltSectionPrt.CompareType.GreaterEqual;

                            vol.ValueF = float.Parse(strPopUpValue);
                        }
                        if (vol != null)
                        {
                            // CCChg steps receive the section as their voltage-rise speed; CCDChg
                            // steps receive it as their voltage-descent limit.
                            if (stepItem.StepTypee == StepType.type.CCChg)
                            {
                                stepItem.Telletia.CCChg.chgVoltRiseSpeed1 = vol;
                            }
                            else
                            {
                                stepItem.Telletia.CCDChg.dchgVoltDescend1 = vol;
                            }
                        }
                    }
                    break;
                case PopupParam.type.TbcPercentC:
                    {
                        string strPercent = string.Empty;
                        if (bCheck)
                        {
                            // The popup fraction becomes a percent, so "0.5" is stored as "50",
                            // matching the conflict check.
                            strPercent = (double.Parse(strPopUpValue) * 100).ToString();
                        }
                        if (!string.IsNullOrWhiteSpace(strPercent))
                        {
                            stepItem.Prt.CycleCCapChange = strPercent;
                        }
                        break;
                    }
                case PopupParam.type.TbcPercentD:
                    {
                        string strPercent = string.Empty;
                        if (bCheck)
                        {
                            // Same scaling as TbcPercentC, applied to the discharge capacity
                            // change field.
                            strPercent = (double.Parse(strPopUpValue) * 100).ToString();
                        }
                        if (!string.IsNullOrWhiteSpace(strPercent))
                        {
                            stepItem.Prt.CycleDCapChange = strPercent;
                        }
                        break;
                    }
                case PopupParam.type.TempBoxH:
                    if (stepItem.StepTypee == StepType.type.step
                        && (stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.Temp
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_humit
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration_humit))
                    {
                    }
                    else if (stepItem.StepTypee == StepType.type.work || stepItem.StepTypee == StepType.type.Rest)
                    {
                    }
                    else
                    {
                        // Both limits come from one popup band around the carried temperature, so
                        // 25 with popup 5 writes H "30" and L "20". A checked item with no carried
                        // temperature yet leaves both untouched, while unchecked clears both.
                        if (bCheck)
                        {
                            if (!string.IsNullOrWhiteSpace(strTempCtrl))
                            {
                                var dTemp = double.Parse(strTempCtrl);
                                var dTempUp = double.Parse(strPopUpValue);
                                var dTempDown = dTemp - dTempUp;
                                dTempUp += dTemp;
                                stepItem.Prt.TempBoxTempH = dTempUp.ToString();
                                stepItem.Prt.TempBoxTempL = dTempDown.ToString();
                            }
                        }
                        else
                        {
                            stepItem.Prt.TempBoxTempH = string.Empty;
                            stepItem.Prt.TempBoxTempL = string.Empty;
                        }
                    }
                    break;
                case PopupParam.type.ThermoH:
                    if (stepItem.StepTypee == StepType.type.step
                        && (stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.Temp
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_humit
                        || stepItem.Limit.ctrlValue.ControlType == ControlStep.CtrlType.temp_vibration_humit))
                    {
                    }
                    else if (stepItem.StepTypee == StepType.type.work || stepItem.StepTypee == StepType.type.Rest)
                    {
                    }
                    else
                    {
                        // The popup text replaces auxPrtTempH for non-exempt steps; unchecked
                        // clears it.
                        if (bCheck)
                        {
                            stepItem.Prt.auxPrtTempH = strPopUpValue;
                        }
                        else
                        {
                            stepItem.Prt.auxPrtTempH = string.Empty;
                        }
                    }
                    break;
                case PopupParam.type.EndCapacity: //结束容量
                    // Unlike most items, EndCapacity applies to every step type. When checked it
                    // stores multCap * popup / 100, and when unchecked it clears CycleEndCCap.
                    if (bCheck)
                    {
                        var dEndCap = double.Parse(strPopUpValue);
                        stepItem.Prt.CycleEndCCap = (dMultCap * dEndCap / 100).ToString();
                    }
                    else
                    {
                        stepItem.Prt.CycleEndCCap = string.Empty;
                    }
                    break;
            }
        }

        /// <summary>
        /// Passes whenever no CheckPwd delegate is attached. Otherwise the delegate decides, given
        /// the admin flag, _client and _sysConfig; the override prompt asks with bAdmin true.
        /// </summary>
        private bool OnCheckPwd(bool bAdmin)
        {
            return CheckPwd == null || CheckPwd(bAdmin, _client, _sysConfig);
        }

        #endregion

        #region 测试名称

        /// <summary>
        /// Returns false only when the test-name dialog is cancelled. The prompt appears only in
        /// the modify window, in a start mode accepted by IsQuavilor, and while the test name or
        /// its directory is blank, so it is not shown again once both are filled.
        /// </summary>
        private bool CheckLgStart()
        {
            if (_wndType != type.modify) { return true; }
            if (SystemSet.IsQuavilor(_sysConfig.sysSet.StartModee))
            {
                if (string.IsNullOrWhiteSpace(_testName) || string.IsNullOrWhiteSpace(_testNameDir))
                {
                    // The dialog starts from the current name, directory and barcode choice, along
                    // with all channels and the selected channels.
                    var dlg = new SetTestName();
                    dlg.sysConfig = _sysConfig;
                    dlg.TestNameRoot = _sysConfig.sysSet.ExistLgTestNameRoot;
                    dlg.TestName = _testName;
                    dlg.TestNameDir = _testNameDir;
                    dlg.ListAllChl = _listChl;
                    dlg.ListSelChl = _listSelChl;
                    dlg.UseLastTestBarcode = _useLastTestBarcode;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        _testName = dlg.TestName;
                        _testNameDir = dlg.TestNameDir;
                        _useLastTestBarcode = dlg.UseLastTestBarcode;
                        if(_useLastTestBarcode)
                        {
                            // Requires _listSelChl to have at least one entry, because the remark
                            // of the first selected channel is read to decide about uploading.
                            var barcode = MySql.GetRemark(_listSelChl[0], 0);
                            //字符串转小写，判断是否上传
                            var lower = barcode.ToLower();
                            // The remark is lowercased first, so "#UP#" also matches. A match
                            // ticks the upload box; no match leaves the box as it was.
                            var index = lower.IndexOf("#up#");
                            if (index >= 0)
                            {
                                checkBoxUpload.Checked = true;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
