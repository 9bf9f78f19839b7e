/*
 * Manages the step editor's file handling and step-list editing: it enables or locks controls,
 * resets and labels the parameter fields, and loads, checks and saves step files. When the form
 * closes it asks whether to save unsaved changes, then stores the dock-panel layout, or, in the 9s
 * view, the window state and size. Insert, delete, copy and paste on the step list work on the
 * step taken from GetStep(false). Each operation renumbers cycle-restart start IDs and condition
 * jump targets so references keep pointing at the same steps. SetStep then pushes the result back
 * and marks the list as changed. Open, Save and Save As go to `_wnd9s` when `_isShow9s` is set;
 * otherwise they run locally, and the unsaved-changes check goes through CheckStepSave.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonCtrl;
using Common;
using System.IO;
using Newtonsoft.Json;
using Common.Resource;
using System.Linq;

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx, IStepDownloadStepGuidFile, ISubStep
    {
        /// <summary>
        /// Jump targets equal to or above this value are left alone when steps are inserted,
        /// deleted or pasted; only targets below it are treated as step numbers and shifted.
        /// </summary>
        private const int JumpLineReservedStart = 60672;

        /// <summary>
        /// Applies the three permission flags to the UI: EnableSave drives Save and Save As,
        /// EnableLoad drives Open, and EnableEdit drives New and the read-only state of every
        /// parameter and header field.
        /// </summary>
        private void RefreshEnable()
        {
            MenuItemSave.Enabled = EnableSave;
            MenuItemSaveAs.Enabled = EnableSave;
            btnSaveStep.Enabled = EnableSave;

            MenuItemOpen.Enabled = EnableLoad;
            btnOpenStep.Enabled = EnableLoad;

            MenuItemNew.Enabled = EnableEdit;
            btnNew.Enabled = EnableEdit;

            // Editing rows in the step list needs both flags; EnableEditSingle alone cannot unlock
            // it.
            stepListPanelNormal.EnableEdit = (EnableEdit && EnableEditSingle);

            // Fields are made read-only rather than disabled, so their values stay visible and
            // selectable while editing is locked.
            txtRecordMainTime.ReadOnly = (!EnableEdit);
            txtRecordMainVolt.ReadOnly = (!EnableEdit);
            txtRecordMainCurr.ReadOnly = (!EnableEdit);
            txtPrtMainVoltL.ReadOnly = (!EnableEdit);
            txtPrtMainVoltH.ReadOnly = (!EnableEdit);
            txtPrtMainCurrL.ReadOnly = (!EnableEdit);
            txtPrtMainCurrH.ReadOnly = (!EnableEdit);
            txtPrtMainCapH.ReadOnly = (!EnableEdit);
            txtDelayTime.ReadOnly = (!EnableEdit);
            txtRecordAuxTime.ReadOnly = (!EnableEdit);
            txtRecordAuxVolt.ReadOnly = (!EnableEdit);
            txtRecordAuxTemp.ReadOnly = (!EnableEdit);
            txtPrtAuxVoltL.ReadOnly = (!EnableEdit);
            txtPrtAuxVoltH.ReadOnly = (!EnableEdit);
            txtPrtAuxTempL.ReadOnly = (!EnableEdit);
            txtPrtAuxTempH.ReadOnly = (!EnableEdit);
            txtPrtAuxDiffVolt.ReadOnly = (!EnableEdit);
            txtValidAuxCount.ReadOnly = (!EnableEdit);
            txtTempContinueL.ReadOnly = (!EnableEdit);
            txtTempContinueH.ReadOnly = (!EnableEdit);
            txtCycleIRValue.ReadOnly = (!EnableEdit);
            txtCycleIRDiffVoltAux.ReadOnly = (!EnableEdit);
            txtCycleIRMainAuxDiffVolt.ReadOnly = (!EnableEdit);
            txtCycleIRDiffCurr.ReadOnly = (!EnableEdit);
            txtDelayStep.ReadOnly = (!EnableEdit);
            txtDelayMainAux.ReadOnly = (!EnableEdit);
            txtDelayContinue.ReadOnly = (!EnableEdit);
            txtBfgsTime.ReadOnly = (!EnableEdit);
            txtBfgsVolt.ReadOnly = (!EnableEdit);
            txtPlat1.ReadOnly = (!EnableEdit);
            txtPlat2.ReadOnly = (!EnableEdit);
            txtPlat3.ReadOnly = (!EnableEdit);
            txtTempBoxTempH.ReadOnly = (!EnableEdit);
            txtTempBoxTempL.ReadOnly = (!EnableEdit);
            txtTempBoxPressH.ReadOnly = (!EnableEdit);
            txtTempBoxPressL.ReadOnly = (!EnableEdit);
            txtTempBoxDTemp.ReadOnly = (!EnableEdit);
            txtTempBoxDTime.ReadOnly = (!EnableEdit);

            txtCreator.ReadOnly = (!EnableEdit);
            txtSN.ReadOnly = (!EnableEdit);
            txtBatteryMass.ReadOnly = (!EnableEdit);
            txtRemark.ReadOnly = (!EnableEdit);
            numericUpDownStartStepID.ReadOnly = (!EnableEdit);
            txtMultCap.ReadOnly = (!EnableEdit);
        }

        /// <summary>
        /// Handles closing in two modes. The normal editor may cancel the close for unsaved steps
        /// and stores its dock layout; the 9s view passes the event to `_wnd9s` and stores the
        /// window state and size.
        /// </summary>
        private void StepEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_isShow9s == false)
                {
                    // CheckStepSave is false only when the user chose to save and the save did not
                    // go through, so the form stays open rather than dropping the edits.
                    if (!CheckStepSave())
                    {
                        e.Cancel = true;
                        Common.LogFile.LogErr(Common.Resource.Resource.notSaveStepFile);
                        return;
                    }
                    dataGridViewBarcode.CurrentCell = null;  //把光标放在一个空单元格里， 不然isCellEdit有可能是ture 会造成保存配置被跳过

                    // Step-copy windows and windows whose type was never set share one set of
                    // layout keys, and sub-step windows use a separate set, so each kind of window
                    // restores its own panel layout.
                    if (_wndType == type.stepCopy || _wndType == default(type))
                    {
                        Common.BTSAuto.Write("AutoHideStepEditManager", (barLeft.AutoHide ? 1 : 0).ToString());
                        Common.BTSAuto.Write("StepEditLeftSelectIndex", barLeft.SelectedDockTab.ToString());
                        Common.BTSAuto.Write("AutoHideStepEditPrt", (barRight.AutoHide ? 1 : 0).ToString());
                        Common.BTSAuto.Write("StepEditRightSelectIndex", barRight.SelectedDockTab.ToString());
                        Common.BTSAuto.WriteSize("StepLeftSize", barLeftDockSite.Size);
                        Common.BTSAuto.WriteSize("StepRightSize", barRightDockSite.Size);

                        if (_wndType == type.BuildTest)
                        {
                            SaveConfig();
                        }
                    }
                    else if (_wndType == type.SubStep)
                    {
                        // Same layout values as above, written under sub-step keys so they do not
                        // overwrite the main editor's layout.
                        Common.BTSAuto.Write("AutoHideSubStepManager", (barLeft.AutoHide ? 1 : 0).ToString());
                        Common.BTSAuto.Write("SubStepEditLeftBarSelectIndex", barLeft.SelectedDockTab.ToString());
                        Common.BTSAuto.Write("AutoHideSubStepPrt", (barRight.AutoHide ? 1 : 0).ToString());
                        Common.BTSAuto.Write("SubStepEditRightBarSelectIndex", barRight.SelectedDockTab.ToString());
                        Common.BTSAuto.WriteSize("SubStepLeftSize", barLeftDockSite.Size);
                        Common.BTSAuto.WriteSize("SubStepRightSize", barRightDockSite.Size);
                    }

                }
                else
                {
                    // The 9s view runs its own closing logic first; it receives the same event
                    // args, so it can also set e.Cancel.
                    _wnd9s.StepEdit9s_FormClosing(sender, e);
                    Common.BTSAuto.Write("StepEditState", ((int)WindowState).ToString());
                    // Form.Size holds the restore size only when the window is Normal, so just
                    // that size is stored. Maximized or minimized windows store a fixed 1096×639
                    // instead, and the state stored just before restores the maximized or
                    // minimized form.
                    if (WindowState == FormWindowState.Normal)
                    {
                        Common.BTSAuto.WriteSize("StepEditSize", this.Size);
                    }
                    else
                    {
                        Common.BTSAuto.WriteSize("StepEditSize", new Size(1096, 639));
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException during closing keeps the form open, so the failed
                // step is not lost silently.
                Common.LogFile.LogErr(ex.ToString());
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // Any other exception is only logged, and the form still closes.
                Common.LogFile.LogErr(ex.ToString());
            }
            finally
            {
                // Flushes the log in every case, because the application may be about to exit.
                Common.LogFile.GetInstance().Flush();
            }
        }

        /// <summary>
        /// Writes the current system configuration to BuildTestConfig.iconf in the config
        /// directory, but only for BuildTest windows. Errors are logged and not rethrown, so a
        /// failed write never blocks the caller.
        /// </summary>
        private void SaveConfig()
        {
            if (_wndType != type.BuildTest)
            {
                return;
            }

            try
            {
                using (FuncTime ft = new FuncTime("BuildTestConfig", 10))
                {
                    LogFile.LogHit("SaveSysConfig BuildTestConfig");
                    string sysConfigPath = BTS.ConfigDir() + "\\BuildTestConfig.iconf";
                    SysConfigParam.SaveSysConfig(_sysConfig, sysConfigPath);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Same write as SaveConfig but without the window-type check, so it writes the
        /// configuration for any window type.
        /// </summary>
        private void SaveConfigAutoRemark()
        {
            try
            {
                using (FuncTime ft = new FuncTime("BuildTestConfig", 10))
                {
                    LogFile.LogHit("SaveSysConfig BuildTestConfig");
                    string sysConfigPath = BTS.ConfigDir() + "\\BuildTestConfig.iconf";
                    SysConfigParam.SaveSysConfig(_sysConfig, sysConfigPath);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Resets the header fields and then the single-step protection fields to a blank state
        /// before a new or cleared step is shown.
        /// </summary>
        private void Init(bool bSetDefaultValue)
        {


            // The starting step number goes back to the first step.
            numericUpDownStartStepID.Value = 1;
            txtCreator.Text = string.Empty;
            txtSN.Text = string.Empty;

            // Sub-step windows keep battery mass and the capacity multiplier, because those belong
            // to the parent test rather than to the sub-step.
            if (_wndType != type.SubStep)
            {
                txtBatteryMass.Text = string.Empty;
                txtMultCap.Text = string.Empty;
            }
            txtRemark.Text = string.Empty;

            // Forwards the flag, so a true value also fills the record time and main
            // voltage/current limits with system defaults.
            InitSingleStepPrt(bSetDefaultValue);

        }

        /// <summary>
        /// Fills every per-step protection and record field with either empty text or configured
        /// defaults. With bSetDefaultValue true, only record time and the four main voltage/current
        /// limits get values; every other field is always cleared.
        /// </summary>
        public void InitSingleStepPrt(bool bSetDefaultValue)
        {
            //当增加新步骤时， 有些参数不初始化时候就会超上一条步骤的值， 这里先清空
            if (bSetDefaultValue)
            {
                // The default record time is converted into the currently selected display time
                // unit.
                txtRecordMainTime.Text = _sysConfig.SysUnit.ToDisplayTimeStr(_sysConfig.sysSet.DefaultRecordTime, true);
            }
            else
            {
                txtRecordMainTime.Text = string.Empty;
            }

            txtRecordMainVolt.Text = string.Empty;
            txtRecordMainCurr.Text = string.Empty;

            txtDelayStep.Text = string.Empty;
            txtDelayContinue.Text = string.Empty;
            txtDelayMainAux.Text = string.Empty;

            txtBfgsTime.Text = string.Empty;
            txtBfgsVolt.Text = string.Empty;

            if (bSetDefaultValue)
            {
                // Each default is first turned into a base-unit string, from volts or amps, and
                // then into display units, so the text box matches the unit label InitUnit sets.
                string drPrtVoltL = SystemUnit.ToBaseValueStr(_sysConfig.sysSet.DefaultVoltL, Unit.UnitIndex.V);
                txtPrtMainVoltL.Text = _sysConfig.SysUnit.ToDisplayVoltStr(drPrtVoltL, true);

                string drPrtVoltH = SystemUnit.ToBaseValueStr(_sysConfig.sysSet.DefaultVoltH, Unit.UnitIndex.V);
                txtPrtMainVoltH.Text = _sysConfig.SysUnit.ToDisplayVoltStr(drPrtVoltH, true);

                string drPrtCurrL = SystemUnit.ToBaseValueStr(_sysConfig.sysSet.DefaultCurrL, Unit.UnitIndex.A);
                // Current is formatted with `_currRange`, so the same default can appear with
                // different scaling depending on the selected current range.
                txtPrtMainCurrL.Text = _sysConfig.SysUnit.ToDisplayCurrStr(drPrtCurrL, _currRange, true);

                string drPrtCurrH = SystemUnit.ToBaseValueStr(_sysConfig.sysSet.DefaultCurrH, Unit.UnitIndex.A);
                txtPrtMainCurrH.Text = _sysConfig.SysUnit.ToDisplayCurrStr(drPrtCurrH, _currRange, true);
            }
            else
            {
                txtPrtMainVoltL.Text = string.Empty;
                txtPrtMainVoltH.Text = string.Empty;
                txtPrtMainCurrL.Text = string.Empty;
                txtPrtMainCurrH.Text = string.Empty;

            }
            // Capacity, delay, plateau, auxiliary, temperature, IR and chamber fields have no
            // configured defaults and always start empty.
            txtPrtMainCapH.Text = string.Empty;
            txtDelayTime.Text = string.Empty;
            txtPlat1.Text = string.Empty;
            txtPlat2.Text = string.Empty;
            txtPlat3.Text = string.Empty;

            txtPrtAuxVoltL.Text = string.Empty;
            txtPrtAuxVoltH.Text = string.Empty;
            txtPrtAuxTempL.Text = string.Empty;
            txtPrtAuxTempH.Text = string.Empty;
            txtPrtAuxDiffVolt.Text = string.Empty;
            txtValidAuxCount.Text = string.Empty;

            txtTempContinueL.Text = string.Empty;
            txtTempContinueH.Text = string.Empty;

            txtCycleIRValue.Text = string.Empty;
            txtCycleIRDiffVoltAux.Text = string.Empty;
            txtCycleIRMainAuxDiffVolt.Text = string.Empty;
            txtCycleIRDiffCurr.Text = string.Empty;

            txtTempBoxTempH.Text = string.Empty;
            txtTempBoxTempL.Text = string.Empty;

            txtTempBoxPressH.Text = string.Empty;
            txtTempBoxPressL.Text = string.Empty;

            txtTempBoxDTemp.Text = string.Empty;
            txtTempBoxDTime.Text = string.Empty;

            txtRecordAuxTime.Text = string.Empty;
            txtRecordAuxVolt.Text = string.Empty;
            txtRecordAuxTemp.Text = string.Empty;

        }

        /// <summary>
        /// Sets each unit label next to an input to the unit string for its quantity from the
        /// system unit settings. Call it again after the unit settings change, so the labels match
        /// the values that the ToDisplay…Str conversions put in the text boxes.
        /// </summary>
        private void InitUnit()
        {

            lblPrtMainVoltL.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblPrtMainVoltH.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblPrtMainCurrL.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
            lblPrtMainCurrH.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
            lblPrtMainCapH.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Cap);



            lblDelayStep.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblDelayContinue.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblDelayMainAux.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblDelayTime.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);

            lblBfgsTimeUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblBfgsVoltUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);

            lblRecordMainTime.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblRecordMainVolt.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblRecordMainCurr.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);

            lblPlat1.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblPlat2.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblPlat3.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);

            lblPrtAuxVoltL.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblPrtAuxVoltH.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblPrtAuxTempL.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
            lblPrtAuxTempH.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
            lblPrtAuxDiffVolt.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);

            lblTempContinueUnitL.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
            lblTempContinueUnitH.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);

            lblCycleIRUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.IR);
            lblCycleIRDiffVoltAuxUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblCycleIRDiffVoltUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblCycleIRDiffCurrUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);

            lblTempBoxTempHUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
            lblTempBoxTempLUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
            lblTempBoxDTempUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
            lblTempBoxDTimeUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblTempBoxPressHUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Pa);
            lblTempBoxPressLUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Pa);

            lblRecordAuxTime.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblRecordAuxVolt.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblRecordAuxTemp.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);


            // The capacity-multiplier unit is refreshed separately by RefreshMultCapUnit.
            RefreshMultCapUnit();
        }


        /// <summary>
        /// Repaints the whole form after a resize so custom-drawn areas are redrawn at the new
        /// size.
        /// </summary>
        private void StepEdit_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Runs the step-list context-menu commands on a working copy from GetStep(false), then
        /// redisplays it with SetStep(st, true) and flags the list as changed. Copy only stores
        /// rows and changes nothing. Any exception is logged and the list stays as it was last set.
        /// </summary>
        private void StepListPanelNormal_MenuItemClicked(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                StepListPanel obj = sender as StepListPanel;
                if (obj == null)
                {
                    return;
                }
                // Steps are read without the flag SaveStep passes (true), so the list operations
                // work on the editor's current contents.
                Common.Step st = GetStep(false);
                // Clear empties the whole list even when no row is selected, so it is handled
                // before the selection check.
                if (e.t == MenuItemClickEventArgs.type.clear)
                {
                    st.ListStep.Clear();
                    SetStep(st, true);

                    stepListPanelNormal.IsStepChanged = true;
                    return;
                }

                // Every other command needs at least one selected row.
                if (e.ListStepIndex.Count <= 0)
                {
                    return;
                }
                if (e.t == MenuItemClickEventArgs.type.insert)
                {
                    // The new step goes in at the first selected row; ListStepIndex is 0-based,
                    // while start IDs and jump targets are compared as 1-based step numbers.
                    int nIndex = e.ListStepIndex[0];
                    // When the list already holds the device maximum, the insert is skipped with
                    // no message.
                    if (st.ListStep.Count < Common.Step.MaxStepCount(_devType))
                    {
                        //所有StartStepID大于nIndex的StartStepID + 1

                        for (int i = 0; i < st.ListStep.Count; i++)
                        {
                            // A reference to step number k (1-based) with k > nIndex points at or
                            // after the insert point and moves up by one. Example: insert at row
                            // 2; a restart that pointed to step 3 (the old row 2) now points to 4,
                            // where that step has moved, while a reference to step 2 stays.
                            if (st.ListStep[i].StepTypee == StepType.type.CycleRestart
                                && i > nIndex && st.ListStep[i].Limit.StartStepIDInt > nIndex)
                            {
                                st.ListStep[i].Limit.startStepID = (st.ListStep[i].Limit.StartStepIDInt + 1).ToString();
                            }
                            foreach (ConditionStep co in st.ListStep[i].Limit.ListCondition)
                            {
                                // Jump targets follow the same rule: zero and reserved values are
                                // skipped, and targets above nIndex are incremented.
                                if (co.JumpLine > 0
                                    && (int)co.JumpLine < JumpLineReservedStart
                                    && nIndex < (int)co.JumpLine)
                                {
                                    co.JumpLine++;
                                }
                            }
                        }

                        // Inserting above any row but the last duplicates the selected step.
                        // Inserting at the last row adds a fresh Normal step instead.
                        if (nIndex < st.ListStep.Count - 1)
                        {
                            //深拷贝
                            StepItem tightCopy = Newtonsoft.Json.JsonConvert.DeserializeObject<StepItem>(Newtonsoft.Json.JsonConvert.SerializeObject(st.ListStep[nIndex]));
                            // The JSON round trip gives an independent copy, so editing the new
                            // step cannot change the original. The copy is taken after
                            // renumbering, so its references already hold the shifted numbers.
                            st.ListStep.Insert(nIndex, tightCopy);
                        }
                        else
                        {
                            st.ListStep.Insert(nIndex, new StepItem(StepType.type.Normal));
                        }
                        // SetStep(st, true) redisplays the list, and AddSelectedRow then selects
                        // the rows at the original indices again.
                        SetStep(st, true);
                        obj.AddSelectedRow(e.ListStepIndex);

                        stepListPanelNormal.IsStepChanged = true;
                    }
                }
                else if (e.t == MenuItemClickEventArgs.type.delete)
                {
                    // Keeps the selected item objects so they can be removed after renumbering,
                    // when their indices no longer matter.
                    List<StepItem> rt = new List<StepItem>();
                    // Items are collected from the last selection to the first.
                    for (int i = e.ListStepIndex.Count - 1; i >= 0; i--)
                    {
                        rt.Add(st.ListStep[e.ListStepIndex[i]]);
                    }
                    //所有StartStepID大于nIndex的StartStepID - 1
                    for (int n = e.ListStepIndex.Count - 1; n >= 0; n--)
                    {
                        // Renumbering runs once per deleted row while the list is still unchanged,
                        // so each reference drops by one for every deleted step before it. With
                        // ascending indices, walking from the last matters: deleting rows 1 and 3
                        // turns a jump to 5 into 4 and then 3, whereas the forward order would
                        // stop at 4.
                        for (int i = 0; i < st.ListStep.Count; i++)
                        {
                            // Only references past the deleted step number (index+1) shift; a
                            // reference to the deleted step itself keeps its number.
                            if (st.ListStep[i].StepTypee == StepType.type.CycleRestart
                            && i > e.ListStepIndex[n]
                            && st.ListStep[i].Limit.StartStepIDInt > (e.ListStepIndex[n] + 1))
                            {
                                st.ListStep[i].Limit.startStepID = (st.ListStep[i].Limit.StartStepIDInt - 1).ToString();
                            }

                            // Targets of 1 are never decremented, so a jump cannot fall to zero;
                            // reserved values are skipped as in insert.
                            foreach (ConditionStep co in st.ListStep[i].Limit.ListCondition)
                            {
                                //跳转步骤大于nIndex的跳转步骤 - 1
                                if ((int)co.JumpLine > 1
                                    && (int)co.JumpLine < JumpLineReservedStart
                                    && (e.ListStepIndex[n] + 1) < (int)co.JumpLine)
                                {
                                    co.JumpLine--;
                                }
                            }
                        }
                    }
                    // Removal goes by item rather than by index, so earlier removals do not shift
                    // the rows still to be removed.
                    foreach (StepItem si in rt)
                    {
                        st.ListStep.Remove(si);
                    }
                    SetStep(st, true);
                    stepListPanelNormal.IsStepChanged = true;
                }
                else if (e.t == MenuItemClickEventArgs.type.copy)
                {
                    // Copy stores the selected steps on the panel in selection order; deep copies
                    // are made only when pasting.
                    List<StepItem> rt = new List<StepItem>();
                    foreach (int i in e.ListStepIndex)
                    {
                        rt.Add(st.ListStep[i]);
                    }
                    // The stored list stays on the panel, so the same rows can be pasted more than
                    // once.
                    obj.SetCopyStepData(rt);
                }
                else if (e.t == MenuItemClickEventArgs.type.pause)
                {
                    // Pasted steps go directly after the last selected row.
                    int nIndex = e.ListStepIndex[e.ListStepIndex.Count - 1];
                    List<StepItem> rt = obj.GetCopyStepData();
                    if (rt.Count <= 0)
                    {
                        return;
                    }

                    //看是否有足够的空间粘贴
                    int copyCount = rt.Count;
                    // When the paste would exceed the device maximum, the user can accept a
                    // shortened paste or cancel. Example: maximum 100, 98 steps, 5 copied; Yes
                    // pastes only the first 2.
                    if (rt.Count + st.ListStep.Count > Common.Step.MaxStepCount(_devType))
                    {
                        if (MessageBox.Show(string.Format(Common.Resource.Resource1.stepTooMuch, Common.Step.MaxStepCount(_devType)),
                            Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }

                        copyCount = Common.Step.MaxStepCount(_devType) - st.ListStep.Count;
                    }
                    // A full list gives copyCount 0 after truncation, so nothing is pasted.
                    if (copyCount <= 0)
                    {
                        return;
                    }

                    //满足跳转条件的都去加
                    for (int i = 0; i < st.ListStep.Count; i++)
                    {
                        // New steps take numbers nIndex+2 onward, so any reference above nIndex+1
                        // moves up by copyCount. Example: paste 2 after row 2 (step 3); a jump to
                        // step 4 becomes 6.
                        if (st.ListStep[i].StepTypee == StepType.type.CycleRestart
                            && i > nIndex && st.ListStep[i].Limit.StartStepIDInt > nIndex + 1)
                        {
                            st.ListStep[i].Limit.startStepID = (st.ListStep[i].Limit.StartStepIDInt + copyCount).ToString();
                        }
                        foreach (ConditionStep co in st.ListStep[i].Limit.ListCondition)
                        {
                            // Same shift for jump targets, skipping zero and reserved values.
                            if (co.JumpLine > 0
                                && (int)co.JumpLine < JumpLineReservedStart
                                && (int)co.JumpLine > (nIndex + 1))
                            {
                                co.JumpLine = co.JumpLine + copyCount;
                            }
                        }
                    }

                    // Each pasted step is a fresh JSON deep copy, in copied order, so several
                    // pastes of the same rows never share objects.
                    for (int i = 0; i < copyCount; i++)
                    {
                        //深拷贝
                        StepItem tightCopy = Newtonsoft.Json.JsonConvert.DeserializeObject<StepItem>(Newtonsoft.Json.JsonConvert.SerializeObject(rt[i]));
                        st.ListStep.Insert(nIndex + 1 + i, tightCopy);
                    }
                    SetStep(st, true);
                    // The original selection is selected again; the pasted rows themselves are not
                    // selected.
                    obj.AddSelectedRow(e.ListStepIndex);

                    stepListPanelNormal.IsStepChanged = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the list keeps whatever was last passed to SetStep.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Current-row changes need no action here; the handler is empty.
        /// </summary>
        private void stepListPanel_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
        }




        /// <summary>
        /// Opens a step file. In 9s mode the open is passed to `_wnd9s`. Otherwise the user may
        /// first save pending changes, then picks a file; the last used folder is remembered, and a
        /// load that returns null only shows an error with XmlStep.ErrCode.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isShow9s)
                {
                    _wnd9s.LoadStep();
                }
                else
                {
                    // Takes focus off the grid before the unsaved-changes check, so a cell edit in
                    // progress is included in the changed state and in any save.
                    this.stepListPanelNormal.dataGridView1LoseFouse();
                    // A false result means the user wanted to save and the save did not go
                    // through, so the open is cancelled.
                    if (!CheckStepSave())
                    {
                        return;
                    }

                    OpenFileDialog dlg = new OpenFileDialog();
                    // The stored folder is used only if it is non-blank and still exists;
                    // otherwise the dialog picks its own start folder.
                    string dir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", "StepEditDir", "");
                    if (!string.IsNullOrWhiteSpace(dir))
                    {
                        if (Directory.Exists(dir))
                        {
                            dlg.InitialDirectory = dir;
                        }
                    }

                    dlg.Filter = "*.xml,*.job|*.xml;*.job";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The folder is remembered as soon as a file is chosen, even if loading
                        // then fails.
                        Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir", "StepEditDir", Path.GetDirectoryName(dlg.FileName));

                        // Loading also uses the configured byte-code path; a null result means the
                        // file could not be parsed.
                        Common.Step st = new Common.XmlStep().LoadFile(dlg.FileName,_sysConfig.sysSet.ByteCodePath);
                        if (st == null)
                        {
                            MessageBox.Show(Common.Resource.Resource.loadStepFileFailed + ":" + XmlStep.ErrCode);
                            return;
                        }
               
                        // Both flags are set before SetStep so code it triggers can tell the step
                        // came from a file.
                        IsLoadXml = true;
                        _isRestDbcMap = true;

                        // In ALDETOR start mode, subscribers get the loaded step before it is
                        // displayed, so any changes they make to it appear in the editor.
                        if (Common.SystemSet.IsALDETOR(_sysConfig.sysSet.StartModee))
                        {
                            if (StepEditstartMergeCtrlStepAldetor != null)
                            {
                                StepEditstartMergeCtrlStepAldetor(st);
                            }
                        }

                        // The path is stored before SetStep and RefreshTitle so the title shows
                        // the new file.
                        StepFilePath = dlg.FileName;

                            SetStep(st, false);
                       
                        RefreshTitle();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// Saves to the current file; in the normal editor, grid focus is dropped first so a cell
        /// being edited is included.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isShow9s)
                {
                    _wnd9s.SaveStep(false);
                }
                else
                {
                    this.stepListPanelNormal.dataGridView1LoseFouse();
                    SaveStep(false);
                }

            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        /// <summary>
        /// Same as Save but passes true, so SaveStepAfterCheck sees `_isSaveAs` set.
        /// </summary>
        private void MenuItemSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isShow9s)
                {
                    _wnd9s.SaveAsStep();
                }
                else
                {
                    this.stepListPanelNormal.dataGridView1LoseFouse();
                    SaveStep(true);
                }

            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Returns whether the caller may discard the current steps, prompting to save first when
        /// there are changes.
        /// </summary>
        private bool CheckStepSave()
        {
            // Sub-step windows never prompt and always allow discarding.
            if (_wndType == type.SubStep)
            {
                return true;
            }

            // The terms short-circuit: with no changes it returns true without asking; answering
            // No returns true without saving; only Yes runs SaveStep, and the result is false only
            // when that save fails validation.
            if ((!_isStepChanged && !stepListPanelNormal.IsStepChanged)
                || (MessageBox.Show(Common.Resource.Resource.WhetherSaveStep, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                || SaveStep(false))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the steps, validates them and passes them on for writing; returns false only when
        /// validation fails.
        /// </summary>
        private bool SaveStep(bool bSaveAs)
        {
            // `_startStep` and `_isSaveAs` are stored in fields rather than passed on, because
            // SaveStepAfterCheck takes no arguments.
            _startStep = GetStep(true);
            _isSaveAs = bSaveAs;

            // When CheckStep rejects the step, nothing is written and CheckStepSave keeps the form
            // or the open pending.
            if (!CheckStep(_startStep, false))
            {
                return false;
            }
            SaveStepAfterCheck();

            // True means validation passed and SaveStepAfterCheck has returned.
            return true;
        }

    }
}
