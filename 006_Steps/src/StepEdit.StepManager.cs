/*
 * Manages the library of step files shown beside the step editor. A root directory holds project
 * subfolders, and each subfolder lists its .xml and .job files in dataGridViewStep.
 * InitStepManager fills the folder combo from the configured root and remembers the chosen folder
 * through BTSAuto under "DefaultStepManagerFolder". Changing the combo refills the grid, and
 * selecting a row loads that file into the editor through XmlStep and SetStep. Menu and keyboard
 * handlers copy, paste, rename, delete and reveal files, with the copy source kept in
 * _copyFilePath. Other members check channels against step items, mark the step as changed, open
 * the test-name and protection dialogs, and pass steps supplied from outside onto the UI thread.
 */
#region using

using Common;
using Common.Nda;
using Common.Resource;
using Steps.PopUp;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

#endregion

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx, IStepDownloadStepGuidFile, Common.ISubStep
    {
        #region CheckXwjVer

        /// <summary>
        /// 检查选择通道是否符合工步控制要求
        /// </summary>
        private List<StepErr> CheckXwjVer(Step step, List<Channel> listChl)
        {
            // The result is always a list, never null. When either early return below applies, the
            // list is empty and the caller sees no errors.
            List<StepErr> listStepErr = new List<StepErr>();
            // Plus device types skip both checks below.
            if (DevType.IsPlus(_devType))
            {
                return listStepErr;
            }
            // Without a client no device can be looked up, so no error can be reported.
            if (_client == null)
            {
                return listStepErr;
            }

            #region 负电压
            foreach (StepItem item in step.ListStep)
            {                
                // For a step item of this type, channels are scanned until the first one whose
                // device entry fails IsXwjSlope.
                if (item.StepTypee == StepType.type.CRC_MTR_CODE)
                {
                    foreach (Channel chl in listChl)
                    {
                        // A channel whose device is not found is skipped and cannot produce an
                        // error.
                        Device dev = _client.LookForDev(chl.DevType, chl.DevID);
                        if (dev == null)
                        {
                            continue;
                        }
                        // DicXwjInfo is looked up under XwjID + 1, so a channel with XwjID 0 uses
                        // key 1. A missing key means no error for that channel.
                        if (dev.DicXwjInfo.ContainsKey(chl.XwjID + 1) && !NdaDefine.IsXwjSlope(dev.DicXwjInfo[chl.XwjID + 1].XwjFunction))
                        {
                            listStepErr.Add(new StepErr(false, SysStepLimit.type.XWJ_CANNOT_USED_IN_SLOPE, item.StepID.ToString(), item.StepTypee));
                            // break stops at the first failing channel, so each step item adds at
                            // most one error for this rule. For example, three failing channels
                            // still give a single StepErr.
                            break;
                        }
                    }
                }

                // limitVolt is a string and is parsed only when it is not blank. For example,
                // "-2.5" parses to -2.5, which is below 0, so the channels are checked. A value
                // double.Parse cannot read throws out of this method, because there is no catch
                // here.
                if (!string.IsNullOrWhiteSpace(item.Limit.limitVolt) && double.Parse(item.Limit.limitVolt) < 0)
                {
                    foreach (Channel chl in listChl)
                    {
                        Device dev = _client.LookForDev(chl.DevType, chl.DevID);
                        if (dev == null)
                        {
                            continue;
                        }
                        // Uses the same XwjID + 1 lookup as the check above, but tests
                        // NdaDefine.IsNegativeVolt.
                        if (dev.DicXwjInfo.ContainsKey(chl.XwjID + 1) && !NdaDefine.IsNegativeVolt(dev.DicXwjInfo[chl.XwjID + 1].XwjFunction))
                        {
                            listStepErr.Add(new StepErr(false, SysStepLimit.type.CannotUseNegativeVolt, item.StepID.ToString(), item.StepTypee));
                            break;
                        }
                    }
                }
            }
            #endregion

            // The two rules are checked independently for each item, so one item can add up to two
            // errors.
            return listStepErr;
        }

        #endregion CheckXwjVer
        #region InitStepManager 初始化步骤管理器相关设置
        /// <summary>
        /// 初始化步骤管理器相关设置
        /// </summary>
        private void InitStepManager()
        {        
            try
            {
                // The configured directory is shown when it is set. Otherwise the text box falls
                // back to StepManager under the startup path.
                txtStepRoot.Text = _sysConfig.sysSet.StepManagerDir;
                if (string.IsNullOrWhiteSpace(txtStepRoot.Text))
                {
                    txtStepRoot.Text = Application.StartupPath + "\\StepManager";
                }

                // The folder list is built only from the configured directory, not from the
                // fallback path shown in the text box. With no configured directory, the combo and
                // grid keep whatever they held before.
                if (!string.IsNullOrWhiteSpace(_sysConfig.sysSet.StepManagerDir))
                {
                    DirectoryInfo dInfo = new DirectoryInfo(_sysConfig.sysSet.StepManagerDir);
                    // Create does nothing when the directory already exists, so a missing root is
                    // created before it is listed.
                    dInfo.Create();
                    DirectoryInfo[] dInfos = dInfo.GetDirectories();
                    // Both lists are cleared before the refill, so calling this again after the
                    // root changes leaves no entries from the previous root.
                    comboBaoxStepFolder.Items.Clear();
                    dataGridViewStep.Rows.Clear();
                    if (dInfos.Count() > 0)
                    {
                        foreach (DirectoryInfo item in dInfos)
                        {
                            comboBaoxStepFolder.Items.Add(item.Name);
                            // A folder whose name matches the remembered default becomes the combo
                            // text. If no folder matches, nothing is selected until the check
                            // below.
                            if (item.Name == BTSAuto.Read("DefaultStepManagerFolder", "", 1024))
                            {
                                comboBaoxStepFolder.Text = item.Name;
                            }
                        }
                    }
                    else
                    {
                        // An empty root gets a "Test" subfolder, so the combo has at least one
                        // entry to select.
                        DirectoryInfo subDir = new DirectoryInfo(_sysConfig.sysSet.StepManagerDir + "\\Test");
                        subDir.Create();
                        comboBaoxStepFolder.Items.Add("Test");
                    }
                    // Falls back to the first folder when no remembered name matched. Setting
                    // SelectedIndex raises the combo's SelectedIndexChanged event.
                    if (comboBaoxStepFolder.SelectedIndex < 0)
                    {
                        comboBaoxStepFolder.SelectedIndex = 0;
                    }
                    // Writes back the folder that ended up selected, including one chosen by the
                    // fallback.
                    BTSAuto.Write("DefaultStepManagerFolder", comboBaoxStepFolder.Text);
                }
                #region 如果在 开发-BTS-Steps-bin-Debug目录中存在	Template目录时文件中如果存在Template目录会被删除；但Template中的内容不会被清空。
                // 防止Template目录被删除   
                string templateDir = _sysConfig.sysSet.StepManagerDir + "\\Template";
                string srcFile = Application.StartupPath + "\\StepManager\\Template";
                // Template is copied only when all three hold: the configured Template path
                // differs from the startup one, the startup Template exists, and the configured
                // Template does not exist yet. An existing configured Template is never
                // overwritten. The name is added to the combo here because the folder did not
                // exist when the list above was built.
                if (templateDir != srcFile && Directory.Exists(srcFile) && !Directory.Exists(templateDir))
                {
                    DirectoryInfo templateInfo = new DirectoryInfo(templateDir);
                    templateInfo.Create();
                    comboBaoxStepFolder.Items.Add("Template");
                    DirectoryInfo srcDir = new DirectoryInfo(srcFile);
                    // Only the top-level files are copied; subdirectories of the source Template
                    // are not.
                    foreach (FileInfo files in srcDir.GetFiles())
                    {
                        string dstPath = System.IO.Path.Combine(templateDir, files.Name);                        
                        File.Copy(files.FullName, dstPath);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any file-system failure is logged and the remaining steps are skipped, so the
                // controls can be left partly filled.
                LogFile.LogErr(ex.ToString());
            }            
        }
        #endregion

        private void comboBoxStepFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is cleared first, so a blank folder name or a failed listing leaves it
                // empty.
                this.dataGridViewStep.Rows.Clear();
                if (string.IsNullOrWhiteSpace(comboBaoxStepFolder.Text))
                {
                    return;
                }
                // The folder path is built from the configured directory, while the other handlers
                // build paths from txtStepRoot.Text.
                DirectoryInfo dInfo = new DirectoryInfo(_sysConfig.sysSet.StepManagerDir + "\\" + comboBaoxStepFolder.Text);
                foreach (FileInfo item in dInfo.GetFiles())
                {
                    // The extension is lowercased before comparing, so ".XML" and ".Job" files are
                    // listed too.
                    string fileExt = Path.GetExtension(item.Name).ToLower();
                    if (fileExt != ".xml" && fileExt != ".job")
                    {
                        continue;
                    }
                    dataGridViewStep.Rows.Add();
                    // The cell holds only the file name. Other handlers join it with the root and
                    // folder to form the full path.
                    dataGridViewStep.Rows[dataGridViewStep.RowCount - 1].Cells[0].Selected = false;
                    dataGridViewStep.Rows[dataGridViewStep.RowCount - 1].Cells[0].Value = item.Name;
                }
                // Stores the newly chosen folder so InitStepManager selects it again next time.
                BTSAuto.Write("DefaultStepManagerFolder", comboBaoxStepFolder.Text);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewStep_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Selection changes are ignored while _isStepRowAdd is set.
                if (this._isStepRowAdd)
                {
                    return;
                }
                if (this.dataGridViewStep.SelectedCells.Count <= 0)
                {
                    return;
                }
                if (this.dataGridViewStep.SelectedCells[0].Value == null || string.IsNullOrWhiteSpace(this.dataGridViewStep.SelectedCells[0].Value.ToString()))
                {
                    return;
                }
                // The full path is built from the root text box, the folder combo and the selected
                // file name.
                string file = txtStepRoot.Text + "\\" + comboBaoxStepFolder.Text + "\\" + this.dataGridViewStep.SelectedCells[0].Value.ToString();
                // Selecting the file that is already loaded does nothing, so it does not go
                // through the save check again.
                if (file == StepFilePath)
                {
                    return;
                }
                // If CheckStepSave returns false, the load stops. The grid selection has still
                // moved, but the editor keeps its current step.
                if (!CheckStepSave())
                {
                    return;
                }
                XmlStep xmlStep = new XmlStep();
                // LoadFile returns null on failure, and the reason is then read from
                // XmlStep.ErrCode for the message.
                Step step = xmlStep.LoadFile(file, _sysConfig.sysSet.ByteCodePath);
                if (step == null)
                {
                    MessageBox.Show(Common.Resource.Resource.loadStepFileFailed + ":" + XmlStep.ErrCode);
                    return;
                }
                // IsLoadXml and StepFilePath are set before SetStep, and RefreshTitle runs last,
                // after the path has been updated.
                IsLoadXml = true;
                StepFilePath = file;
                SetStep(step, false);
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewStep_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                #region 处理行不满的情况
                // A click below the last row clears the current cell. GetRowDisplayRectangle
                // returns an empty rectangle (Bottom 0) when that row is scrolled out of view, so
                // the Bottom > 0 test stops every click from counting as below the rows.
                if (this.dataGridViewStep.RowCount > 0)
                {
                    Rectangle dgvRec = dataGridViewStep.GetRowDisplayRectangle(this.dataGridViewStep.RowCount - 1, false);
                    if (dgvRec.Bottom > 0 && e.Y > dgvRec.Bottom)
                    {
                        dataGridView1LoseFouse();
                        return;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridView1LoseFouse()
        {
            try
            {
                // Clearing CurrentCell removes the highlight in this grid, and then _wnd9s is told
                // to do the same when it exists.
                this.dataGridViewStep.CurrentCell = null;
                if (_wnd9s != null)
                {
                    _wnd9s.dataGridViewStepLoseFouse();
                }
            }
            catch { }
        }

        /// <summary>
        /// A click on the form focuses the control that was clicked and clears the current cell in
        /// this grid, the barcode grid and the step list panel.
        /// </summary>
        private void StepEdit_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Control cntr = sender as Control;
                if (cntr != null)
                {
                    cntr.Focus();
                }
                dataGridView1LoseFouse();
                dataGridViewBarcodeLoseFouse();
                stepListPanelNormal.dataGridView1LoseFouse();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnStepSelectRoot_Click(object sender, EventArgs e)
        {
            try
            {
                CommonOpenFileDialog dlg = new CommonOpenFileDialog();
                dlg.IsFolderPicker = true;
                // The current root is preselected. The last root saved in BTS.ini is used as the
                // starting folder only if it still exists.
                dlg.DefaultFileName = txtStepRoot.Text;
                string str = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "StepEditRoot", "", 1024);
                if (!string.IsNullOrWhiteSpace(str) && Directory.Exists(str))
                {
                    dlg.InitialDirectory = str;
                }
                if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    try
                    {
                        // Order matters: the choice is saved to BTS.ini and to the config first,
                        // and then InitStepManager rebuilds the folder list from the new
                        // directory.
                        IniFile.WriteDocuments("BTS.ini", "DefaultDir", "StepEditRoot", dlg.FileName);
                        _sysConfig.sysSet.StepManagerDir = dlg.FileName;
                        SaveConfig();
                        InitStepManager();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnStepFolderAdd_Click(object sender, EventArgs e)
        {
            try
            {
                CreateStepProject cs = new CreateStepProject(txtStepRoot.Text);
                if (cs.ShowDialog() == DialogResult.OK)
                {
                    // The project name is trimmed before it is used for both the directory and the
                    // combo entry. Selecting the new last item switches the grid to the new, empty
                    // folder.
                    DirectoryInfo dInfo = new DirectoryInfo(txtStepRoot.Text + "\\" + cs.ProjectName.Trim());
                    dInfo.Create();
                    dataGridViewStep.Rows.Clear();
                    comboBaoxStepFolder.Items.Add(cs.ProjectName.Trim());
                    comboBaoxStepFolder.SelectedIndex = comboBaoxStepFolder.Items.Count - 1;
                }
            }
            catch (Exception ex)
            {
                // Failures here are shown to the user in a message box rather than logged.
                MessageBox.Show(string.Format(Resource1.createProjectFailed, ex.Message));
            }
        }

        private void btnStepFolderDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(comboBaoxStepFolder.Text))
                {
                    return;
                }
                if (MessageBox.Show(Resource.makesureToDelProject, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // The folder goes to the Recycle Bin, and the shell shows a dialog only
                        // when an error occurs.
                        FileSystem.DeleteDirectory(txtStepRoot.Text + "\\" + comboBaoxStepFolder.Text, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                        dataGridViewStep.Rows.Clear();
                        // After the removal, the item that moved into the same index is selected,
                        // or else the one before it. For example, deleting index 2 of three items
                        // leaves two, so index 1 is chosen. Deleting the only item sets
                        // SelectedIndex to -1, which clears the selection.
                        int index = comboBaoxStepFolder.SelectedIndex;
                        comboBaoxStepFolder.Items.RemoveAt(index);
                        if (index < comboBaoxStepFolder.Items.Count)
                        {
                            this.comboBaoxStepFolder.SelectedIndex = index;
                        }
                        else if (index - 1 < comboBaoxStepFolder.Items.Count)
                        {
                            this.comboBaoxStepFolder.SelectedIndex = index - 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format(Resource1.deleteFailed, ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnStepFolderSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(comboBaoxStepFolder.Text))
                {
                    return;
                }
                ResetStepProject rs = new ResetStepProject(txtStepRoot.Text);
                rs.ProjectName = this.comboBaoxStepFolder.Text;
                if (rs.ShowDialog() == DialogResult.OK)
                {
                    // Keeping the same name closes the dialog with no action.
                    if (rs.ProjectName.Trim() == this.comboBaoxStepFolder.Text)
                    {
                        return;
                    }
                    string oldPath = txtStepRoot.Text + "\\" + this.comboBaoxStepFolder.Text;
                    string newPath = txtStepRoot.Text + "\\" + rs.ProjectName.Trim();
                    // Rename moves the directory and replaces the combo entry in place, so the
                    // selected index stays the same.
                    if (rs.Resultt == ResetStepProject.Result.rename)
                    {
                        Directory.Move(oldPath, newPath);
                        comboBaoxStepFolder.Items[this.comboBaoxStepFolder.SelectedIndex] = rs.ProjectName.Trim();
                    }
                    else if (rs.Resultt == ResetStepProject.Result.copy)
                    {
                        // Copy creates the new folder and copies only the .xml and .job files.
                        // File.Copy without overwrite throws if a target file already exists, and
                        // that exception is shown by the message box below.
                        DirectoryInfo oldInfo = new DirectoryInfo(oldPath);
                        DirectoryInfo newInfo = new DirectoryInfo(newPath);
                        newInfo.Create();
                        foreach (FileInfo item in oldInfo.GetFiles())
                        {
                            string exten = System.IO.Path.GetExtension(item.Name).ToLower();
                            if (exten != ".xml" && exten != ".job")
                            {
                                continue;
                            }
                            string strOldPath = oldPath + "\\" + item.Name;
                            string strNewPath = newPath + "\\" + item.Name;
                            File.Copy(strOldPath, strNewPath);
                        }
                        dataGridViewStep.Rows.Clear();
                        comboBaoxStepFolder.Items.Add(rs.ProjectName.Trim());
                        comboBaoxStepFolder.SelectedIndex = comboBaoxStepFolder.Items.Count - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Resource1.setProjectFailed, ex.Message));
            }
        }

        private void contextMenuStripStepManager_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // With no root or no folder the menu does not open at all.
                if (string.IsNullOrWhiteSpace(txtStepRoot.Text) || string.IsNullOrWhiteSpace(comboBaoxStepFolder.Text))
                {
                    e.Cancel = true;
                    return;
                }
                // Paste is enabled only after a copy source has been recorded.
                if (string.IsNullOrWhiteSpace(_copyFilePath))
                {
                    MenuItemPaseStep.Enabled = false;
                }
                else
                {
                    MenuItemPaseStep.Enabled = true;
                }
                // The file-specific items need a current cell that holds a value.
                if (dataGridViewStep.CurrentCell == null || dataGridViewStep.CurrentCell.Value == null)
                {
                    MenuItemCopyStep.Enabled = false;
                    MenuItemOpenDir.Enabled = false;
                    MenuItemModifyStepName.Enabled = false;
                    MenuItemDeleteStep.Enabled = false;
                }
                else
                {
                    MenuItemCopyStep.Enabled = true;
                    MenuItemOpenDir.Enabled = true;
                    MenuItemModifyStepName.Enabled = true;
                    MenuItemDeleteStep.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemDeleteStep_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridViewStep.SelectedCells.Count == 0)
                {
                    return;
                }
                if (this.dataGridViewStep.SelectedCells[0].Value == null || string.IsNullOrWhiteSpace(this.dataGridViewStep.SelectedCells[0].Value.ToString()))
                {
                    return;
                }
                if (MessageBox.Show(Resource.makeSureDelete, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // The path is built and the row index is captured before the file is deleted.
                string stepFilePath = txtStepRoot.Text + "\\" + this.comboBaoxStepFolder.Text + "\\" + this.dataGridViewStep.SelectedCells[0].Value.ToString();
                int index = dataGridViewStep.SelectedCells[0].RowIndex;
                FileSystem.DeleteFile(stepFilePath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                // The grid row is removed only after DeleteFile returns without throwing.
                dataGridViewStep.Rows.RemoveAt(index);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemModifyStepName_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridViewStep.SelectedCells.Count == 0)
                {
                    return;
                }
                if (this.dataGridViewStep.SelectedCells[0].Value == null || string.IsNullOrWhiteSpace(this.dataGridViewStep.SelectedCells[0].Value.ToString()))
                {
                    return;
                }
                // Every cell value in the grid is passed to the dialog as the list of existing
                // names.
                List<string> list = new List<string>();
                foreach (DataGridViewRow row in this.dataGridViewStep.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        list.Add(cell.Value.ToString());
                    }
                }
                RenameStep d = new RenameStep();
                d.ListExistStepFileName = list;
                d.StepName = this.dataGridViewStep.SelectedCells[0].Value.ToString();
                if (d.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string oldPath = txtStepRoot.Text + "\\" + this.comboBaoxStepFolder.Text + "\\" + this.dataGridViewStep.SelectedCells[0].Value.ToString();
                        string newPath = txtStepRoot.Text + "\\" + this.comboBaoxStepFolder.Text + "\\" + d.StepName;
                        // File.Move throws if the new name already exists, and that is reported
                        // through the message box below.
                        File.Move(oldPath, newPath);
                        this.dataGridViewStep.SelectedCells[0].Value = d.StepName;
                        // If the renamed file is the one loaded in the editor, StepFilePath
                        // follows it and the title is refreshed.
                        if (StepFilePath == oldPath)
                        {
                            StepFilePath = newPath;
                            RefreshTitle();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format(Resource1.modifyStepFailed, ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewStep_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Comparing Control.ModifierKeys to Keys.Control matches Ctrl held alone, so
                // Ctrl+Shift+C is not treated as copy.
                if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.C)
                {
                    OnCopyStep();
                    return;
                }
                else if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.V)
                {
                    OnPaseStep();
                    return;
                }
                // Any other key pressed with a modifier is ignored.
                if (e.Control || e.Alt || e.Shift)
                {
                    return;
                }

                // Type-ahead search: it finds the next row whose name starts with the character
                // typed.
                int findIndex = -1;
                if (dataGridViewStep.CurrentCell != null)
                {
                    for (int i = 0; i < dataGridViewStep.RowCount; i++)
                    {
                        // The search starts one row after the current row and wraps around, and
                        // the current row is checked last. For example, with 5 rows and current
                        // row 3, the order is 4, 0, 1, 2, 3. Pressing the same key again therefore
                        // cycles through the matching rows.
                        int index = dataGridViewStep.CurrentCell.RowIndex + i + 1;
                        index %= dataGridViewStep.RowCount;
                        if (dataGridViewStep.Rows[index].Cells[colStep.Index].Value != null)
                        {
                            // Names are uppercased to match Key, which returns uppercase letters
                            // or digits.
                            string step = dataGridViewStep.Rows[index].Cells[colStep.Index].Value.ToString().ToUpper();
                            if (step.Length > 0 && step.Substring(0, 1) == Key(e.KeyCode))
                            {
                                findIndex = index;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without a current cell, the search starts at row 0.
                    for (int i = 0; i < dataGridViewStep.RowCount;i++)
                    {
                        if (dataGridViewStep.Rows[i].Cells[colStep.Index].Value != null)
                        {
                            string step = dataGridViewStep.Rows[i].Cells[colStep.Index].Value.ToString().ToUpper();
                            if (step.Length > 0 && step.Substring(0, 1) == Key(e.KeyCode))
                            {
                                findIndex = i;
                                break;
                            }
                        }
                    }
                }
                // When no row matches, the current cell is left unchanged.
                if (findIndex >= 0)
                {
                    this.dataGridViewStep.CurrentCell = dataGridViewStep.Rows[findIndex].Cells[colStep.Index];
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private string Key(Keys key)
        {
            // Maps a key to the character it would type. For example, D5 gives "5", NumPad7 gives
            // "7", and Keys.Q gives "Q" through its enum name.
            if (key >= Keys.D0 && key <= Keys.D9)
            {
                return (key - Keys.D0).ToString();
            }
            else if (key >= Keys.A && key <= Keys.Z)
            {
                return key.ToString();
            }
            else if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
            {
                return (key - Keys.NumPad0).ToString();
            }
            // Any other key gives an empty string. A one-character prefix never equals it, so such
            // keys select nothing.
            return "";
        }

        private void MenuItemCopyStep_Click(object sender, EventArgs e)
        {
            try
            {
                OnCopyStep();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void OnCopyStep()
        {
            if (this.dataGridViewStep.CurrentCell != null
                && this.dataGridViewStep.CurrentCell.Value != null
                && !string.IsNullOrWhiteSpace(txtStepRoot.Text)
                && !string.IsNullOrWhiteSpace(comboBaoxStepFolder.Text)
                )
            {
                // Only the path is recorded here. The file is read at paste time, so a later
                // change to the source or its deletion affects the paste.
                _copyFilePath = txtStepRoot.Text + "\\" + comboBaoxStepFolder.Text + "\\" +  this.dataGridViewStep.CurrentCell.Value.ToString();
            }            
        }

        private void MenuItemPaseStep_Click(object sender, EventArgs e)
        {
            try
            {
                OnPaseStep();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void OnPaseStep()
        {
            // By the end, dir holds the path of a newly added file, or an empty string when the
            // grid needs no new row.
            string dir = string.Empty;
            if (!string.IsNullOrWhiteSpace(_copyFilePath) 
                   && !string.IsNullOrWhiteSpace(txtStepRoot.Text)
                   && !string.IsNullOrWhiteSpace(comboBaoxStepFolder.Text))
            {
                string pastePath = txtStepRoot.Text + "\\" + comboBaoxStepFolder.Text;
                string copyPath = Path.GetDirectoryName(_copyFilePath);
                // Pasting into the same folder always writes a new "counterpart" name, so the
                // source file is never overwritten.
                if (pastePath == copyPath)
                {
                    dir = GetCounterpartPath(_copyFilePath);
                    File.Copy(_copyFilePath, dir);
                }
                else
                {
                    dir = pastePath + "\\" + Path.GetFileName(_copyFilePath);
                    // In another folder, an existing file is overwritten only if the user
                    // confirms. Either way dir is cleared, because that file already has a row.
                    if (File.Exists(dir))
                    {                        
                        if (MessageBox.Show(Resource.overWriteExistFile,
                            Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {   
                            File.Copy(_copyFilePath, dir, true);
                        }
                        dir = string.Empty;
                    }
                    else
                    {
                        File.Copy(_copyFilePath, dir);
                    }
                }
                // A row is added only for a file that did not exist before.
                if (!string.IsNullOrWhiteSpace(dir))
                {
                    dataGridViewStep.Rows.Add();
                    dataGridViewStep.Rows[dataGridViewStep.RowCount - 1].Cells[0].Value = Path.GetFileName(dir);
                }                
            }
        }

        private string GetCounterpartPath(string strPath)
        {
            // Builds the name from the path without its extension plus " - " and
            // Resource.counterpart. For example, "a.xml" becomes "a - {counterpart}.xml".
            string ext = Path.GetExtension(strPath);
            string path = strPath.Substring(0, strPath.Length - ext.Length);
            path = path + " - " + Resource.counterpart;
            string filePath = path + ext;
            if (!File.Exists(filePath))
            {
                return filePath;
            }
            // index is raised before its first use, so the next name tried is "... (2)", then
            // "(3)", until a free name is found.
            int index = 1;
            while (File.Exists(filePath))
            {
                index += 1;
                filePath = path + " (" + index.ToString() + ")" + ext;
            }
            return filePath;
        }

        /// <summary>
        /// 打开所在目录
        /// </summary>
        private void MenuItemOpenDir_Click(object sender, EventArgs e)
        {
            try
            {
                string file = txtStepRoot.Text + "\\" + comboBaoxStepFolder.Text + "\\" + this.dataGridViewStep.SelectedCells[0].Value.ToString();
                if (File.Exists(file))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = "explorer";//资源管理器
                    if (File.Exists(file))
                    {
                        // "/select," makes Explorer open the folder with the file highlighted.
                        p.StartInfo.Arguments = "/select," + file;//打开选中文件
                    }
                    else
                    {
                        p.StartInfo.Arguments = Path.GetDirectoryName(file);
                    }
                    p.Start();
                }
                else if (Directory.Exists(Path.GetDirectoryName(file)))
                {
                    // If the file is gone but its folder exists, the folder itself is opened.
                    Process.Start("explorer.exe", Path.GetDirectoryName(file));
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            // Changes made while _isLoading is set do not mark the step as edited.
            if (this._isLoading)
            {
                return;
            }
            this._isStepChanged = true;
            // Every edit gives the step a new GUID and clears StepFileName, so the edited step is
            // no longer tied to its earlier GUID or file name.
            this._stepGuid = Guid.NewGuid();
            StepFileName = string.Empty;
            RefreshTitle();
        }

        protected override void OnSetClick(object sender, EventArgs e)
        {
            // The menu opens in form coordinates at the settings box's X, with a Y equal to the
            // box's client height.
            contextMenuStripSet.Show(this, new System.Drawing.Point(this.PictureBox_Set.Location.X, this.PictureBox_Set.ClientRectangle.Bottom));
            base.OnSetClick(sender, e);
        }

        private void contextMenuStripSet_Opened(object sender, EventArgs e)
        {
            try
            {
                // SetMenuOpened stays true from the moment the settings menu opens until it
                // closes.
                SetMenuOpened = true;
                dataGridView1LoseFouse();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void contextMenuStripSet_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                SetMenuOpened = false;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnTestName_Click(object sender, EventArgs e)
        {
            try
            {
                SetTestName tn = new SetTestName();
                tn.sysConfig = _sysConfig;
                tn.TestNameRoot = _sysConfig.sysSet.ExistLgTestNameRoot;
                tn.TestName = _testName;
                tn.TestNameDir = _testNameDir;
                tn.ListAllChl = _listChl;
                tn.ListSelChl = _listSelChl;
                tn.UseLastTestBarcode = _useLastTestBarcode;
                if (tn.ShowDialog() == DialogResult.OK)
                {
                    _testName = tn.TestName;
                    _testNameDir = tn.TestNameDir;
                    _useLastTestBarcode = tn.UseLastTestBarcode;
                    // When the last test barcode is reused and the first selected channel's remark
                    // contains "#up#" in any case, the upload box is checked. It is never
                    // unchecked here. With no selected channel, the index throws and the error is
                    // logged.
                    if (_useLastTestBarcode && MySql.GetRemark(_listSelChl[0], 0).ToLower().IndexOf("#up#") >= 0)
                    {
                        checkBoxUpload.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 高级保护设置
        /// </summary>
        private void btnPrtSet_Click(object sender, EventArgs e)
        {
            try
            {
                // In PopUp mode, the dialog starts from the saved _popupParam and the MultCap of
                // the current step from GetStep(true). The result is kept only when the user
                // confirms.
                if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.PopUp)
                {
                    PopUpWnd puw = new PopUpWnd(_sysConfig.sysSet.PopUp);
                    if (this._popupParam != null)
                    {
                        puw.Popup = this._popupParam;
                    }
                    Step s = GetStep(true);
                    puw.MultCap = s.MultCap;
                    puw.Client = Client;
                    puw.CheckPwd = OnCheckPwd;
                    if (puw.ShowDialog() == DialogResult.OK)
                    {
                        this._popupParam = puw.PopupResult;
                    }
                }
                else if (SystemSet.IsTelletia(_sysConfig.sysSet.StartModee) || SystemSet.IsALDETOR(_sysConfig.sysSet.StartModee))
                {
                    AdvancedInStep advanced = new AdvancedInStep(true);
                    advanced.StartMode = _sysConfig.sysSet.StartModee;
                    if (this._telletiaPrt != null)
                    {
                        advanced.PrtParam = this._telletiaPrt;
                    }
                    if (advanced.ShowDialog() == DialogResult.OK)
                    {
                        this._telletiaPrt = advanced.PrtParam;
                        this.txt_TextChanged(null, null);
                    }
                }
                else
                {
                    // Other start modes only write a log entry.
                    LogFile.LogErr(string.Format("当前启动模式暂不支持保护设置功能:{0}", _sysConfig.sysSet.StartModee));
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr("btnPrtSet_Click " + ex.ToString());
            }
        }

        public void RefreshDisplayStep(object step)
        {
            // Arguments that are not a Step are ignored.
            if (step is Step)
            {
                try
                {
                    // Invoke runs OnRefreshDisplayStep on the UI thread and blocks the caller
                    // until it finishes. It is skipped once the form is disposed or before its
                    // handle exists.
                    if (!this.IsDisposed && this.IsHandleCreated)
                    {
                        DelegateRefreshDisplayStep hand = new DelegateRefreshDisplayStep(OnRefreshDisplayStep);
                        this.Invoke(hand, new object[] { step });
                    }
                }
                catch (Exception ex)
                {
                    Common.LogFile.LogErr(ex.ToString());
                }
            }
        }

        private void OnRefreshDisplayStep(Step step)
        {
            // An outside refresh is refused while the form or the step list panel holds unsaved
            // changes, so those edits are not overwritten. The refusal is only logged.
            if (this._isStepChanged || this.stepListPanelNormal.IsStepChanged)
            {
                LogFile.LogErr("刷新GUID文件数据时，工步信息已发生更改");
                return;
            }
            SetStep(step, true);
        }
    }
}
