/*
 * Validates a start request and loads step programs into the step editor form. CheckBarcode,
 * CheckQuavilorIsBindMes and CheckPrtChl each return false to block a start, showing a message and
 * often switching the left bar to the barcode manager. SetStep resets the form from a Common.Step,
 * then hands the step list to stepListPanelNormal through SetStepListToStepPanel. The settings and
 * language handlers snapshot the current step with GetStep(false), rebuild the UI, and call
 * SetStep again. The _isLoading flag is shared state: text-change handlers return early while it
 * is set, so refilling controls during SetStep does not loop back into the panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using CommonCtrl;
using Common;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Media;
using DevComponents.AdvTree;
using Microsoft.WindowsAPICodePack.Dialogs;
using DevComponents.DotNetBar;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection.Emit;
namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx,Common.IStepDownloadStepGuidFile,Common.ISubStep
    {
        /// <summary>
        /// 条码检测
        /// </summary>
        /// <returns></returns>
        private bool CheckBarcode()
        {
            // Only the step-entry window runs barcode checks; the other window types skip straight
            // to success.
            if (_wndType != type.wndStep)//录入流程和 工步重置不用关系
            {
                return true;
            }
            // Pairs each ticked channel with its trimmed barcode; an empty cell becomes an empty
            // string, so later checks can tell "no barcode" from "wrong barcode".
            List<Tuple<Channel, string>> listChlBarcode = new List<Tuple<Channel, string>>();
            foreach (DataGridViewRow Row in dataGridViewBarcode.Rows)
            {
                string strBarcode = string.Empty;
                if (Row.Cells[colBarcode.Name].Value != null)
                {
                    strBarcode = Row.Cells[colBarcode.Name].Value.ToString().Trim();
                }
                // Only rows whose check cell is true are collected, so unticked channels are never
                // validated below.
                if ((bool)Row.Cells[colBarcodeCheck.Name].Value)
                {
                    listChlBarcode.Add(new Tuple<Channel, string>(((StepChl)Row.Cells[colBarcodeChl.Name].Value).Chl, strBarcode));
                }
            }
            /*---------是否选择上传--------------*/
            if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.zenravo)
            {
                // In this start mode a filled-in AppleTestName ticks the upload box by itself,
                // before the user is asked.
                if (!string.IsNullOrWhiteSpace(AppleTestName))
                {
                    checkBoxUpload.Checked = true;
                }
                // Asks about uploading only when upload is still off and the system setting
                // requests the question; answering Yes ticks the box.
                if (!IsUpload && _sysConfig.sysSet.TipWhetherUploadApple)
                {
                    if (MessageBox.Show(Common.Resource.Resource.whetherUpload, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        checkBoxUpload.Checked = true;
                    }
                }
                if (IsUpload)
                {
                    // Uploading needs a test name unless the last test's barcodes are being
                    // reused; the name is then copied into _startStep.Creator.
                    if (!UseLastTestBarcode && string.IsNullOrWhiteSpace(AppleTestName))
                    {
                        MessageBox.Show(Common.Resource.Resource.fileNameEmpty);
                        if (barLeft.Items.Contains(dockContainerItemBarcodeManager))
                        {
                            barLeft.SelectedDockContainerItem = dockContainerItemBarcodeManager;
                        }
                        return false;
                    }
                    _startStep.Creator = AppleTestName;
                }
            }
            //****若条码长度不等于0,检查各启动通道的条码长度是否都符合条码长度设置，不符合禁止启动

            if (_sysConfig.sysSet.BarcodeLength != 0)
            {
                // The length rule only applies to non-blank barcodes; blank ones are left to the
                // empty-barcode check below. Example: with BarcodeLength 12, "ABC" fails and ""
                // passes here.
                List<Tuple<Channel, string>> ListErrorChl = listChlBarcode.Where(table => !string.IsNullOrWhiteSpace(table.Item2) && table.Item2.Length != _sysConfig.sysSet.BarcodeLength).ToList();
                if (ListErrorChl.Count > 0)
                {
                    string strChl = string.Empty;
                    for (int i = 0; i < ListErrorChl.Count; i++)
                    {
                        // Lists at most the first 33 channels (indices 0 to 32) plus the last one,
                        // with ",..." between them. For 40 entries: indices 0 to 32 are printed,
                        // 33 to 38 are skipped, ",..." is added at index 38, and index 39 is
                        // printed. For 34 entries nothing is skipped.
                        if (i > 32 &&  i != ListErrorChl.Count - 1 )
                        {
                            if (i == ListErrorChl.Count - 2)
                            {
                                strChl += ",...";
                            }
                            continue;
                        }
                        Tuple<Channel, string> Value = ListErrorChl[i];
                        if (!string.IsNullOrWhiteSpace(strChl))
                        {
                            strChl += ",";
                        }
                        strChl += string.Format("{0}-{1}-{2}", Value.Item1.DevID, Value.Item1.UnitIDDisplay, Value.Item1.ChlIDDisplay); 
                    }
                    // Builds "chl:" + channel list + the length error text. Each channel shows as
                    // DevID-UnitIDDisplay-ChlIDDisplay.
                    strChl = Common.Resource.Resource.chl + ":" + strChl + "," + Common.Resource.Resource.barcodeLengthErr;
                    MessageBox.Show(strChl, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (barLeft.Items.Contains(dockContainerItemBarcodeManager))
                    {
                        barLeft.SelectedDockContainerItem = dockContainerItemBarcodeManager;
                    }
                    return false;
                }
            }
            /*-------------条码检查--------------------*/
            SystemSet.TipType tipBarcode = _sysConfig.sysSet.NoBarcodeWhenStart;
            //上传模式下强制条码必须扫描
            if (tipBarcode !=Common.SystemSet.TipType.Forbidden &&  SystemSet.IsQuavilor(_sysConfig.sysSet.StartModee) && IsUpload)
            {
                tipBarcode = Common.SystemSet.TipType.Forbidden;
            }
            if (tipBarcode != SystemSet.TipType.Ignore)
            {
                // 取得没有条码的启动通道
                List<Channel> listErrorChl = new List<Channel>();
                // A second pass over the grid. This one works on the raw cell values rather than
                // on listChlBarcode, so whitespace-only cells also count as empty.
                foreach (DataGridViewRow Row in dataGridViewBarcode.Rows)
                {
                    if ((bool)Row.Cells[colBarcodeCheck.Name].Value)
                    {
                        StepChl stepChl = Row.Cells[colBarcodeChl.Name].Value as StepChl;
                        if (stepChl != null
                            && (bool)Row.Cells[colBarcodeCheck.Name].Value
                            && string.IsNullOrWhiteSpace(Row.Cells[colBarcode.Name].Value as string)
                            )
                        {
                            // When reusing the last test's barcode, a channel only counts as
                            // missing if the database also has no barcode stored for it.
                            if (_useLastTestBarcode)
                            {
                                // 查询通道条码
                                if (string.IsNullOrWhiteSpace(MySql.GetBarcode(stepChl.Chl, 0)))
                                {
                                    listErrorChl.Add(stepChl.Chl);
                                }
                            }
                            else
                            {
                                listErrorChl.Add(stepChl.Chl);
                            }
                        }
                    }
                }
                // The channel list uses the same 33-plus-last truncation as the length check
                // above.
                if (listErrorChl.Count > 0)
                {
                    string strChl = string.Empty;
                    for (int i = 0; i < listErrorChl.Count; i++)
                    {
                        if (i > 32 &&  i != listErrorChl.Count - 1)
                        {
                            if (i == listErrorChl.Count - 2)
                            {
                                strChl += ",...";
                            }
                            continue;
                        }
                        Channel chl = listErrorChl[i];
                        if (!string.IsNullOrWhiteSpace(strChl))
                        {
                            strChl += ",";
                        }
                        strChl += string.Format("{0}-{1}-{2}", chl.DevID, chl.UnitIDDisplay, chl.ChlIDDisplay);
                    }
                    // Forbidden refuses the start outright. UserTip lets the user go on with OK or
                    // stop with Cancel. No other tip value shows anything here.
                    if (tipBarcode == Common.SystemSet.TipType.Forbidden)
                    {
                        strChl = Common.Resource.Resource.chl + ":" + strChl + "," + Common.Resource.Resource.barcodeEmptyForbitStart;
                        MessageBox.Show(strChl, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (barLeft.Items.Contains(dockContainerItemBarcodeManager))
                        {
                            barLeft.SelectedDockContainerItem = dockContainerItemBarcodeManager;
                        }
                        return false;
                    }
                    else if (tipBarcode == Common.SystemSet.TipType.UserTip)
                    {
                        strChl = Common.Resource.Resource.chl + ":" + strChl + "," + Common.Resource.Resource.barcodeEmptyQueryStart;
                        if (MessageBox.Show(strChl, Common.Resource.Resource.ask, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            if (barLeft.Items.Contains(dockContainerItemBarcodeManager))
                            {
                                barLeft.SelectedDockContainerItem = dockContainerItemBarcodeManager;
                            }
                            return false;
                        }
                    }
                }
            }
            // Looks up each non-blank barcode in the history of that channel's server (SvrIP).
            // Channels whose barcode was used before are gathered for one combined message.
            if (_sysConfig.sysSet.CheckHisBarcodeRepeate)
            {
                List<Channel> listChlExists = new List<Channel>();
                foreach (Tuple<Channel, string> Value in listChlBarcode)
                {
                    if (!string.IsNullOrWhiteSpace(Value.Item2))
                    {
                        if (MySql.IsBarcodeExistInHistory(Value.Item1.SvrIP, Value.Item2))
                        {
                            listChlExists.Add(Value.Item1);
                        }
                    }
                }
                if (listChlExists.Count > 0)
                {
                    // The text starts with the "chl:" prefix, so commas are placed by index (i !=
                    // 0) rather than by checking whether the string is empty.
                    string strChl = Common.Resource.Resource.chl + ":";
                    for (int i = 0; i < listChlExists.Count; i++)
                    {
                        if (i > 32 && i != listChlExists.Count - 1)
                        {
                            if (i == listChlExists.Count - 2)
                            {
                                strChl += ",...";
                            }
                            continue;
                        }
                        Channel chl = listChlExists[i];
                        if (i != 0)
                        {
                            strChl += ",";
                        }
                        strChl += string.Format("{0}-{1}-{2}", chl.DevID, chl.UnitIDDisplay, chl.ChlIDDisplay);
                    }
                    strChl = strChl + "," + Common.Resource.Resource.HisBarcodeRepeated + ",";
                    // Forbidden shows a plain message and returns without switching to the barcode
                    // manager. Any other RepeatWhenHisBarcode value asks for OK/Cancel.
                    if (_sysConfig.sysSet.RepeatWhenHisBarcode == SystemSet.TipType.Forbidden)
                    {
                        strChl += Common.Resource.Resource.forbitStartt;
                        MessageBox.Show(strChl);
                        return false;
                    }
                    strChl += Common.Resource.Resource.makeSureToStart;
                    if (MessageBox.Show(strChl, Common.Resource.Resource.ask, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        if (barLeft.Items.Contains(dockContainerItemBarcodeManager))
                        {
                            barLeft.SelectedDockContainerItem = dockContainerItemBarcodeManager;
                        }
                        return false;
                    }
                }
            }
            // Reaching here means every enabled check passed or was accepted by the user.
            return true;
        }
        /// <summary>
        /// 起动时检查是否绑定了mes
        /// </summary>
        /// <returns></returns>
        private bool CheckQuavilorIsBindMes(List<Channel> listChl)
        {
            // Checks that each starting channel has a lot bound in the MES binding table. Returns
            // true for sub-step windows, for other start modes, and when StartNoMesInfo is Ignore.
            try
            {
                if (_wndType == type.SubStep)
                {
                    return true;
                }
                if (_sysConfig.sysSet.StartModee != SystemSet.StartMode.zenravo)
                {
                    return true;
                }
                SystemSet.TipType tipType = _sysConfig.sysSet.StartNoMesInfo;
                if (tipType == SystemSet.TipType.Ignore)
                {
                    return true;
                }
                string errChl = string.Empty;
                string cmd = string.Empty;
                // Tests whether the binding table exists at all. If it does not, every channel in
                // listChl is reported as unbound.
                cmd = "show tables like 'QuavilorMesBindinfo'";
                DataView dv = MySqlHelper.Execute(_svrIP, cmd, false);
                if (dv.Count == 0)
                {
                    foreach (Channel chl in listChl)
                    {
                        // Channels are reported by Index + 1, each followed by a comma. For
                        // example, indexes 0 and 4 give "1,5,".
                        errChl = errChl + (chl.Index + 1).ToString() + ",";
                    };
                }
                else
                {
                    // An empty channel list passes here. This guard is only reached when the table
                    // exists.
                    if (listChl.Count < 1)
                    {
                        return true;
                    }
                    // The device uid comes from the first channel's DevType and DevID only, so
                    // only that device's binding rows are fetched and matched.
                    cmd = string.Format("SELECT * FROM quavilormesbindinfo WHERE dev_uid='{0}'", ValueValidate.MakeDevUid((byte)listChl[0].DevType, listChl[0].DevID));
                    dv = MySqlHelper.Execute(_svrIP, cmd, false);
                    foreach (Channel chl in listChl)
                    {
                        DataView dataView = new DataView();
                        dataView.Table = dv.Table;
                        // Each channel is matched on unit_id and chl_id within the fetched rows. A
                        // channel with no row at all is not reported; only a row with a blank
                        // lot_id counts as unbound.
                        dataView.RowFilter = string.Format("unit_id={0} and chl_id={1}", chl.UnitID, chl.ChlID);
                        if (dataView.Count > 0)
                        {
                            if (string.IsNullOrWhiteSpace(Sql.ParseStr(dataView, 0, "lot_id")))
                            {
                                errChl = errChl + (chl.Index + 1).ToString() + ",";
                            }
                        }
                    }
                }
                if (string.IsNullOrWhiteSpace(errChl))
                {
                    return true;
                }
                // Forbidden blocks the start with an error. UserTip asks OK/Cancel. Any other
                // value falls through to true.
                if (tipType == SystemSet.TipType.Forbidden)
                {
                    errChl = Common.Resource.Resource.chl + ":" + errChl + ";未绑定MES信息,禁止启动";
                    MessageBox.Show(errChl, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (tipType == SystemSet.TipType.UserTip)
                {
                    errChl = Common.Resource.Resource.chl + ":" + errChl + ";未绑定MES信息,确定启动?";
                    if (MessageBox.Show(errChl, Common.Resource.Resource.ask, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // A database or parsing failure is logged and treated as a pass, so it never stops
                // the start.
                Common.LogFile.LogErr("检查Contoso项目是否绑定mes异常:" + ex.ToString());
                return true;
            }
        }
        /// <summary>
        /// Handles channels whose WorkTypee is logging, OCV or cup. Outside the step-entry window,
        /// and when no such channel is present, it returns true.
        /// </summary>
        private bool CheckPrtChl(List<Channel> listChl)
        {
            if (_wndType != type.wndStep)//录入流程和 工步重置不用关系
            {
                return true;
            }
            if (listChl.Where(table => table.WorkTypee == WorkType.type.logging || table.WorkTypee == WorkType.type.OCV
                || table.WorkTypee == WorkType.type.cup).Count() > 0)
            {
                if (_sysConfig.sysSet.StartIfProtected == SystemSet.TipType.Forbidden)
                {
                    MessageBox.Show(Common.Resource.Resource.prtForbitStart, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (_sysConfig.sysSet.StartIfProtected == SystemSet.TipType.UserTip)
                {
                    // Even after the user says Yes, the cqltlc start mode still refuses. So in
                    // that mode UserTip ends in a refusal either way.
                    if (MessageBox.Show(Common.Resource.Resource.prtQueryStart, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                    /*----------强制客户的cup/历史/保护通道不能启动----------*/
                    if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.cqltlc)
                    {
                        MessageBox.Show(Common.Resource.Resource.prtForbitStart, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            // Reached when no such channel exists or when StartIfProtected is neither Forbidden
            // nor UserTip.
            return true;
        }
        //排除通道
        private void btnSelChl_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the channel-exclusion dialog with the editor's current channel lists, the
                // current channel and the device type. The dialog result is not read here.
                StepCopyChl stepCopyChl = new StepCopyChl();
                stepCopyChl.SysSet = _sysConfig.sysSet;
                stepCopyChl.ListChl = _listChl;
                stepCopyChl.CurrChl = _currChl;
                stepCopyChl.ListCopyChl = _listCopyChl;
                stepCopyChl.DeviceType = _devType;
                stepCopyChl.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // When the 9s editor is shown, creating a new step is handed to it entirely.
                if (_isShow9s)
                {
                    _wnd9s.NewStep();
                    return;
                }
                stepListPanelNormal.dataGridView1LoseFouse();
                // If CheckStepSave returns false, the current step and its file path stay as they
                // are.
                if (CheckStepSave() == false)
                {
                    return;
                }
                // Clearing the path makes the title, and anything else reading _stepFilePath,
                // treat the new step as never saved.
                _stepFilePath = string.Empty;
                RefreshTitle();
                Common.Step step = new Common.Step();
                // A new Common.Step has no list entries, so SetStep's rule of appending END does
                // not apply to it.
                SetStep(step);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1LoseFouse();
                // SetStep clears _isStepChanged, so both change flags are saved here and restored
                // at the end. This keeps an unsaved-edit state alive across the settings dialog,
                // whether or not it was confirmed.
                bool isStepChanged = _isStepChanged;
                bool stepListPanelNormalIsStepChanged = stepListPanelNormal.IsStepChanged;
                stepListPanelNormal.dataGridView1LoseFouse();
                StepConfigSet stepSet = new StepConfigSet();
                stepSet.SysConfig = _sysConfig;
                
                Step9 step9 = null;
                if (_wnd9s != null)
                {
                    step9 = _wnd9s.GetStep();
                }
                // Snapshots the step from the form before the dialog, so it can be reloaded under
                // the new settings.
                Common.Step stepClone = GetStep(false);
                if (stepSet.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's configuration replaces the editor's and is saved before units,
                    // language and list headers are rebuilt.
                    _sysConfig = stepSet.SysConfig;
                    SaveConfig();
                    InitUnit();
                    RefreshLanguage();
                    stepListPanelNormal.SysConfig(_sysConfig);
                    stepListPanelNormal.SubStepLevel = SubStepLevel;
                    stepListPanelNormal.ParentWnd(this);
                    stepListPanelNormal.InitListHead();
                    stepListPanelNormal.ClearSelect();
                    // SetStep still pushes the old ranges to the panel. Lines below copy the new
                    // ranges from the config and push them to the panel again.
                    SetStep(stepClone,true);
                    _voltRange = _sysConfig.sysSet.VoltRange;
                    _currRange = _sysConfig.sysSet.CurrRange;
                    _listStepRange.Clear();
                    foreach (float currRange in _sysConfig.sysSet.ListCurrRange)
                    {
                        _listStepRange.Add(currRange);
                    }
                    _auxVoltRange = _sysConfig.sysSet.AuxVoltRange;
                    _auxTempRange = _sysConfig.sysSet.AuxTempRange;
                    if (_sysConfig.sysSet.DisableChgPTNInStepManager)
                    {
                        btnStepSelectRoot.Visible = false;
                    }
                    else
                    {
                        btnStepSelectRoot.Visible = true;
                    }
                    txtStepRoot.Text = _sysConfig.sysSet.StepManagerDir;
                    // The rate-mode and multiple-capacity controls show only when MultCap_dcir or
                    // MultCap_temp is enabled. SetStep uses the same test when it sets
                    // checkBoxRateMode.
                    if (!_sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.MultCap_dcir)
                        && !_sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.MultCap_temp))
                    {
                        checkBoxRateMode.Visible = false;
                        lblCapMult.Visible = false;
                        txtMultCap.Visible = false;
                        lblMultCapUnit.Visible = false;
                    }
                    else
                    {
                        checkBoxRateMode.Visible = true;
                        lblCapMult.Visible = true;
                        txtMultCap.Visible = true;
                        lblMultCapUnit.Visible = true;
                    }

                    stepListPanelNormal.CurrRange = _currRange;
                    stepListPanelNormal.VoltRange = _voltRange;
                    stepListPanelNormal.AuxVoltRange = _auxVoltRange;
                    stepListPanelNormal.AuxTempRange = _auxTempRange;
                    SetControlsVisibleByStartMode();
                    RemoveDockItem();
                    RefreshZwj9s();
                    // The 9s editor is reconfigured first and then given back the step it held
                    // before the dialog.
                    if (_wnd9s != null)
                    {
                        _wnd9s.ResetConfig();
                        _wnd9s.SetStep(step9);
                    }
                }
                _isStepChanged = isStepChanged;
                stepListPanelNormal.IsStepChanged = stepListPanelNormalIsStepChanged;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void MenuItemViewHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A relative path, so it resolves against the process's current directory.
                // Process.Start opens it with the viewer associated with .chm files.
                string FilePath = @"Specification\BuildTest8.0.chm";
                if (!File.Exists(FilePath))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.helpFileNotExist,FilePath));
                    return;
                }
                System.Diagnostics.Process.Start(FilePath);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void MenuItemChineseSimplified_Click(object sender, EventArgs e)
        {
            try
            {
                // Each language handler follows the same order: set the language, refresh the
                // display, then save the config. If the save throws, the new language still shows
                // and the error is only logged.
                _sysConfig.Language = global::Common.SysConfigParam.Language_Tpye.Chinese;
                RefreshDisplayLanguage();
                SaveConfig();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemChineseTraditional_Click(object sender, EventArgs e)
        {
            try
            {
                _sysConfig.Language = Common.SysConfigParam.Language_Tpye.ChineseTraditional;
                RefreshDisplayLanguage();
                SaveConfig();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemEnglish_Click(object sender, EventArgs e)
        {
            try
            {
                _sysConfig.Language = Common.SysConfigParam.Language_Tpye.English;
                RefreshDisplayLanguage();
                SaveConfig();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void MenuItemKorean_Click(object sender, EventArgs e)
        {
            try
            {
                _sysConfig.Language = Common.SysConfigParam.Language_Tpye.Korean;
                RefreshDisplayLanguage();
                SaveConfig();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void btnJapanese_Click(object sender, EventArgs e)
        {
            try
            {
                _sysConfig.Language = Common.SysConfigParam.Language_Tpye.Japanese;
                RefreshDisplayLanguage();
                SaveConfig();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void RefreshDisplayLanguage()
        {
            // Saves both change flags and both step snapshots. The reload below through SetStep
            // would otherwise reset _isStepChanged.
            bool isStepChanged = _isStepChanged;
            bool stepListPanelNormalIsStepChanged = stepListPanelNormal.IsStepChanged;
            Step9 step9 = null;
            if (_wnd9s != null)
            {
                step9 = _wnd9s.GetStep();
            }
            Common.Step stepClone = GetStep(false);
            // The global language switch runs before the list headers are rebuilt and the step is
            // reloaded, so both pick up the new resource texts.
            global::Common.BTS.RefreshLanguage(_sysConfig.Language, null, true);
            stepListPanelNormal.InitListHead();
            stepListPanelNormal.ClearSelect();
            SetStep(stepClone,true);
            RefreshLanguage();
            _isStepChanged = isStepChanged;
            stepListPanelNormal.IsStepChanged = stepListPanelNormalIsStepChanged;
            if (_wnd9s != null)
            {
                _wnd9s.SetStep(step9);
            }
        }
        private void txtMultCap_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // SetStep fills txtMultCap while _isLoading is true. This guard stops that fill
                // from rebuilding the panel in the middle of a load.
                if (_isLoading)
                {
                    return;
                }
                Common.Step stepCopy = GetStep(false);
                // Rebuilds the panel from the form's current values, with the flag telling
                // SetStepLimit to refresh for the changed capacity rate.
                SetStepListToStepPanel(stepCopy, true);
                txt_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void txtBatteryMass_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isLoading)//防止stepListPanelNormal.MultCap设为defaultCap导致的SetStepListToStepPanel(step, false)
                {
                    // Battery mass only changes the panel's values when nominal specific capacity
                    // is on. The shared text-changed handling runs whenever the form is not
                    // loading.
                    if (_sysConfig.sysSet.IsNominalSpecificCap)
                    {
                        Common.Step stepCopy = GetStep(false);
                        SetStepListToStepPanel(stepCopy, true);
                    }
                    txt_TextChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void checkBoxRateMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The panel's RateType is derived from three inputs: the battery mass unit index,
                // the rate-mode checkbox and the specific-capacity setting.
                stepListPanelNormal.RateType =Step.GetRateType(Unit.GetIndex(cbBatteryMassUnit.Text), checkBoxRateMode.Checked,_sysConfig.sysSet.IsNominalSpecificCap);
                RefreshRateMode();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("checkBoxRateMode_CheckedChanged {0}", ex.ToString()));
            }
        }
        private void RefreshRateMode()
        {
            // Sub-step windows never toggle the multiple-capacity box; other windows enable it
            // only in rate mode.
            if (_wndType != type.SubStep)
            {
                txtMultCap.Enabled = checkBoxRateMode.Checked;
            }
            stepListPanelNormal.InitStepBackgroundColor();
        }
        public void SetStep(Common.Step9 step)
        {
            // Does nothing when no 9s editor exists.
            if (_wnd9s != null)
            {
                _wnd9s.SetStep(step);
            }
        }

        /// <summary>
        /// This overload changes the passed step itself: it may append END and reset Atl.Whole. The
        /// caller's object is therefore altered.
        /// </summary>
        public void SetStep(Common.Step step,bool bRefreshAuto = false)
        {
            // While editing is enabled, a non-empty list always ends with an END step. For
            // example, [charge, rest] becomes [charge, rest, END].
            if (_enableEdit && step.ListStep.Count > 0)//启用编辑时,最后一道工步如果不是结束
            {
                if (step.ListStep[step.ListStep.Count - 1].StepTypee != Common.StepType.type.END)
                {
                    step.ListStep.Add(new Common.StepItem(StepType.type.END));
                }
            }
            if (_enableEdit)
            {
                ClearAtlWholePrt(step);
            }
            // Remembers the caller's loading state. A nested call made during an outer load then
            // leaves _isLoading set for the outer caller to clear.
            bool bLoading = _isLoading;
            _isLoading = true;
            _isStepChanged = false;
            // Every load gets a fresh step Guid, even when the same step is reloaded after a
            // settings or language change.
            _stepGuid = Guid.NewGuid();
            // Step-reset windows initialise with false, all other windows with true.
            if (_wndType == type.stepReset)
            {
                Init(false);
            }
            else
            {
                Init(true);
            }
            if (step.WholePrt != null)
            {
                SetPrt(step.WholePrt);
            }
            if (step.StepGlobalPrt != null)
            {
                SetGlobal(step.StepGlobalPrt);
            }
            _stepListNormal = step.ListStep;

            InitListDbc(step.ListDbc);
            InitSmbus(step.Smbus);
            InitAdapterConfigInfo(step.Adapter);
            // Sub-step windows skip the rate, battery mass and capacity fields entirely.
            if (_wndType != type.SubStep)
            {
                if (_sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.MultCap_dcir)
                    || _sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.MultCap_temp))
                {
                    checkBoxRateMode.Checked = step.IsRateMode;
                }
                else
                {
                    checkBoxRateMode.Checked = false;
                }
                // The mass unit shown in the combo box is derived from the step's RateTypee, and
                // the same unit is used to format the mass value.
                cbBatteryMassUnit.Text = Unit.GetUnit(Step.GetBatteryMassUnit(step.RateTypee));
                if (!string.IsNullOrWhiteSpace(step.BatteryMass))
                {
                    txtBatteryMass.Text = SystemUnit.ToDisplayValueStr(step.BatteryMass, Step.GetBatteryMassUnit(step.RateTypee), 1000, true, 0);
                }
                if (_sysConfig.sysSet.IsNominalSpecificCap)
                {
                    if (!string.IsNullOrWhiteSpace(step.SpecificCap))
                    {
                        // For rate types up to mWh_kg, the specific capacity is read as kWh,
                        // turned into a base value, and shown in engineering units. Higher rate
                        // types show the stored string unchanged.
                        if (step.RateTypee <= Common.Step.RateType.mWh_kg)
                        {
                            txtMultCap.Text = _sysConfig.SysUnit.ToDisplayValueStr(
                                SystemUnit.ToBaseValue(step.SpecificCap, Unit.UnitIndex.kWh), Unit.type.Eng, 1000, true, 0);
                        }
                        else
                        {
                            txtMultCap.Text = step.SpecificCap;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(step.MultCap))
                    {
                        // Without specific capacity, MultCap is formatted as a capacity using the
                        // current range.
                        txtMultCap.Text = _sysConfig.SysUnit.ToDisplayCapStr(step.MultCap, _currRange, true);
                    }
                }
            }
            StepListPanel my = stepListPanelNormal;
            my.DeviceType = _devType;
            my.CurrRange = _currRange;
            my.VoltRange = _voltRange;
            my.HaveAux = _haveAux;
            my.CurrChl = CurrChl;
            my.AuxVoltRange = _auxVoltRange;
            my.AuxTempRange = _auxTempRange;
            my.ListStepRange(_listStepRange);
            my.SysConfig(_sysConfig);
            my.ParentWnd(this);
            my.SubStepLevel = SubStepLevel;
            // The panel's ranges, channel and configuration are all set before the step list is
            // loaded. The false flag means this load does not refresh on a capacity-rate change.
            SetStepListToStepPanel(step, false);
            // A reset always starts from step 0. Otherwise the control is only touched when the
            // step has a positive StartStepID.
            if (_wndType == type.stepReset)
            {
                numericUpDownStartStepID.Minimum = 0;
                numericUpDownStartStepID.Value = 0;
            }
            else if (step.StartStepID > 0)
            {
                int startID = step.StartStepID;                
                // The file counted IDs without control steps, but the editor counts them, so the
                // ID must grow by the number of control steps before it. A control step is
                // dcirCtrl or any type above tempDiffOut. Example: [charge, dcirCtrl, rest] with
                // StartStepID 2: at i=1 the count becomes 1, and at i=2 we get 2+1 == 3, so
                // startID is 3.
                if (step.HideCtrlStep && !_sysConfig.sysSet.HideCtrlStepID)//隐藏控制步骤开启时,编辑器关闭控制步骤ID的隐藏功能(兼容旧版本老文件),需要修改ID
                {
                    int ctrlCound = 0;
                    for (int i = 0; i < step.ListStep.Count; i++)
                    {
                        if (step.ListStep[i].StepTypee == StepType.type.dcirCtrl || step.ListStep[i].StepTypee > StepType.type.tempDiffOut)
                        {
                            ctrlCound++;
                        }
                        if (step.StartStepID + ctrlCound == i + 1)
                        {
                            startID = i + 1;
                            break;
                        }
                    }
                }
                else if (!step.HideCtrlStep && _sysConfig.sysSet.HideCtrlStepID)//高级老文件,隐藏控制步骤开启时,编辑器开启控制步骤ID的隐藏功能,需要修改ID
                {
                    int ctrlCound = 0;
                    for (int i = 0; i < step.ListStep.Count; i++)
                    {
                        if (step.StartStepID == i + 1)
                        {
                            startID = (i + 1) - ctrlCound;
                            break;
                        }
                        if (step.ListStep[i].StepTypee == StepType.type.dcirCtrl || step.ListStep[i].StepTypee > StepType.type.tempDiffOut)
                        {
                            ctrlCound++;
                        }
                    }
                }
                // If no position matched in either loop, the stored StartStepID is used unchanged.
                numericUpDownStartStepID.Value = startID;
            }
            txtCreator.Text = step.Creator;
            txtSN.Text = step.SN;
            if (_wndType == type.SubStep)
            {
                // Sub-step remarks combine the file name without extension and the remark. For
                // example, cycle.stp with remark "A" gives "cycle_A". If only one of the two is
                // present, that one is used; with neither, the box is left as it was.
                if (!string.IsNullOrWhiteSpace(step.Remark) && !string.IsNullOrWhiteSpace(StepFilePath))
                {
                    txtRemark.Text = Path.GetFileNameWithoutExtension(StepFilePath) + "_" + step.Remark;
                }
                else if (!string.IsNullOrWhiteSpace(step.Remark))
                {
                    txtRemark.Text = step.Remark;
                }
                else if (!string.IsNullOrWhiteSpace(StepFilePath))
                {
                    txtRemark.Text = Path.GetFileNameWithoutExtension(StepFilePath);
                }
            }
            else
            {
                // Line breaks are removed so the remark fits a single-line box.
                txtRemark.Text = step.Remark.Replace("\r\n", "");
            }
            txtPrePressure.Text = step.PrePressure;
            txtPreTemperature.Text = step.PreTemperature;
            txtPressTolerance.Text = step.PressTolerance;
            txtTempTolerance.Text = step.TempTolerance;
            _atlPrt = step.AtlPrt;
            // Only the outermost SetStep clears the loading flag.
            if (!bLoading)
            {
                _isLoading = false;
            }
        }
        /// <summary>
        /// Assigns the capacity values, mass and list to the panel, then calls SetStepLimit on the
        /// same list. SetStep passes false for the refresh flag, and the capacity and mass text
        /// handlers pass true.
        /// </summary>
        private void SetStepListToStepPanel(Common.Step step, bool bRefreshWhenCapRateChanged)
        {
            StepListPanel my = stepListPanelNormal;
            my.MultCap = step.MultCap;
            my.SpecificCap = step.SpecificCap;
            my.BatteryMass = step.BatteryMass;
            my.StepList = step.ListStep;
            my.SetCustomVarGroup(step.CusVarGroup);
            my.SetStepLimit(step.ListStep, true, bRefreshWhenCapRateChanged);
        }
        /// <summary>
        /// 当不启用编辑时,防止外部原因导致原子工步库没有绑定工序信息
        /// 当启用编辑时,保存全局工序信息,层叠工序信息,清除原子工步的工序信息
        /// </summary>
        /// <param name="step"></param>
        private void ClearAtlWholePrt(Common.Step step)
        {
            // A null step or an empty list leaves nothing to clear.
            try
            {
                if (step == null || step.ListStep.Count <= 0)
                {
                    return;
                }
                foreach (Common.StepItem stepItem in step.ListStep)
                {
                    // Only items that already carry a whole-process object get it replaced with a
                    // fresh, empty one. Items whose Whole is null stay null.
                    if (stepItem != null && stepItem.Atl != null && stepItem.Atl.Whole != null)
                    {
                        stepItem.Atl.Whole = new Common.TelletiaPrtWhole();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so items before the failing one stay cleared and
                // later ones keep their data.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void txtIsSimpProExists_MouseDown(object sender, MouseEventArgs e)
        {
            // Applies only to 4S normal device types, minus one type that is excluded by name.
            if (_devType != Common.DevType.type.iTECH && Common.DevType.Is4SNormal(_devType))
            {
                TextBox tb = sender as TextBox;
                if (tb == null)
                { return; }
                // The previous tooltip is disposed first, so only one of these tooltips exists at
                // a time.
                if (_tipSimpPro != null)
                {
                    _tipSimpPro.Dispose();
                    _tipSimpPro = null;
                }
                // The hint appears for 2000 ms, and only when IsSimpProExists reports a match for
                // this text box's name.
                if (IsSimpProExists(tb.Name))
                {
                    _tipSimpPro = new ToolTip();
                    string text = Common.Resource.Resource.ParaWorkSimpGlobal;
                    _tipSimpPro.Show(text, tb, 2000);
                }
            }
       }
    }
}
