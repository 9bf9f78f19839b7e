/*
 * Backs a borderless WinForms panel where the user edits a Common.BackupParam: the local and
 * network backup folders, how backup files are named, which file type is written, and when backups
 * run. A caller builds the form with a SysConfigParam, sets IsStartTest, EnableEdit and
 * EnableModify, then calls Set to copy a clone of a parameter object into the controls; Load later
 * fills the folder drop-downs or, if editing is off, disables every input. OnApply validates the
 * controls, creates the chosen folders, writes the values back into the clone exposed by
 * BackupParam, and saves up to five recent folders per list to BTS.ini. Two child dialogs edit the
 * report options and the custom-name parts directly on that clone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Steps
{
    public partial class BackupSet : Form
    {
        /// <summary>
        /// Returns the working clone that Set replaces and that OnApply, btnExcelSet_Click and
        /// btnCustomSet_Click change in place, so read it only after OnApply has returned true.
        /// </summary>
        public Common.BackupParam BackupParam { get { return _backupParam; } }
        public bool EnableEdit { get { return _enableEdit; } set { _enableEdit = value; } }
        /// <summary>
        /// Must be set before Set, which reads it to decide whether the network folder and the
        /// custom file name are blanked.
        /// </summary>
        public bool IsStartTest { get { return _isStartTest; } set { _isStartTest = value; } }
        public bool EnableModify { get { return _enableModify; } set { _enableModify = value; } }

        /// <summary>
        /// Starts as a fresh default so RefreshLanguage can build the custom-name tooltip before
        /// Set is ever called.
        /// </summary>
        private Common.BackupParam _backupParam = new Common.BackupParam();
        private bool _enableEdit = true;
        private bool _isStartTest = false;
        private bool _enableModify = false;
        /// <summary>
        /// Only forwarded to ExportSet.Is9s when the report dialog is opened.
        /// </summary>
        private bool _is9s = false;
        /// <summary>
        /// Dereferenced by RefreshLanguage in the constructor and again by Set and OnApply, so a
        /// null config throws a NullReferenceException while the form is being built.
        /// </summary>
        private Common.SysConfigParam _sysConfig;
        public BackupSet(Common.SysConfigParam sysConfig, bool bIs9s = false)
        {
            InitializeComponent();
            _sysConfig = sysConfig;
            _is9s = bIs9s;
            // Runs after InitializeComponent because it overwrites the designer's fixed captions
            // with resource strings.
            RefreshLanguage();

            this.Icon = Common.ProgramImage.Icon;
        }

        /// <summary>
        /// Runs when the form is first shown, which is after the caller's Set, so the editing mode
        /// chosen through EnableEdit is applied on top of the loaded values.
        /// </summary>
        private void BackupSet_Load(object sender, EventArgs e)
        {
            try
            {
                // In read-only mode the folder drop-downs are left without history entries; only
                // the text put there by Set is shown.
                if (!_enableEdit)
                {
                    SetEnable(false);
                }
                else
                {
                    List<string> backupDirList = new List<string>();
                    List<string> remoteDirList = new List<string>();
                    // Reads keys dir1..dir5 and remote1..remote5 in order, skipping blank ones, so
                    // the drop-down order follows the key numbers and gaps are closed up.
                    for (int i = 0; i < 5; i++)
                    {
                        string backDir = Common.IniFile.ReadDocuments("BTS.ini", "Backup", string.Format("dir{0}", i + 1), "");
                        if (!string.IsNullOrWhiteSpace(backDir))
                        {
                            backupDirList.Add(backDir);
                        }

                        backDir = Common.IniFile.ReadDocuments("BTS.ini", "Backup", string.Format("remote{0}", i + 1), "");
                        if (!string.IsNullOrWhiteSpace(backDir))
                        {
                            remoteDirList.Add(backDir);
                        }
                    }

                    foreach (string dir in backupDirList)
                    {
                        comboBackupDir.Items.Add(dir);
                    }

                    foreach (string dir in remoteDirList)
                    {
                        comboRemoteDir.Items.Add(dir);
                    }
                }

                // The modify button is hidden by the designer and only shown here, which lets a
                // read-only view be switched to editing by btnModify_Click.
                if (_enableModify)
                {
                    btnModify.Visible = true;
                }
            }
            catch (Exception exception)
            {
                Common.LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Toggles every input at once; when enabling, the three text boxes become writable only if
        /// the option that owns them is currently checked, matching what the CheckedChanged
        /// handlers do.
        /// </summary>
        private void SetEnable(bool bEnable)
        {
            btnBackupDir.Enabled = bEnable;
            btnRemoteDir.Enabled = bEnable;

            radioButtonFileNameDefault.Enabled = bEnable;
            radioButtonFileNameBarcode.Enabled = bEnable;
            radioButtonFileNameCustom.Enabled = bEnable;
            radioButtonBatchAndDefault.Enabled = bEnable;
            checkBoxFileNameRepeat.Enabled = bEnable;
            cbCreateFolderRemark.Enabled = bEnable;
            checkBoxCreateFolder.Enabled = bEnable;

            radioButtonFileTypeNda.Enabled = bEnable;
            radioButtonFileTypeExcel.Enabled = bEnable;
            radioButtonFileTypeCSV.Enabled = bEnable;

            checkBoxBackupOnTime.Enabled = bEnable;
            checkBoxBackupFree.Enabled = bEnable;
            checkBoxBackupFinish.Enabled = bEnable;
            txtBackupOnTime.Enabled = bEnable;

            checkBoxBackupFixedTime.Enabled = bEnable;
            txtBackupFixedTime.Enabled = bEnable;

            comboBackupDir.Enabled = bEnable;
            comboRemoteDir.Enabled = bEnable;
            txtFileNameCustom.Enabled = bEnable;

            // Disabling leaves ReadOnly unchanged, because a disabled box cannot be edited anyway.
            if (bEnable)
            {
                if (radioButtonFileNameCustom.Checked)
                {
                    txtFileNameCustom.ReadOnly = false;
                }

                if (checkBoxBackupOnTime.Checked)
                {
                    txtBackupOnTime.ReadOnly = false;
                }

                if (checkBoxBackupFixedTime.Checked)
                {
                    txtBackupFixedTime.ReadOnly = false;
                }
            }
        }

        private void BackupSet_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Also sets the tooltips that preview file names; the Default tooltip is built from
        /// svrIPTestID unless the config selects DeviceIDTestID, and the Batch tooltip joins the
        /// batch text and that default text with an underscore before the extension.
        /// </summary>
        private void RefreshLanguage()
        {
            this.Text = Common.Resource.Resource.backupSet;
            lblBackupDir.Text = Common.Resource.Resource.backupDir;
            groupBoxFileName.Text = Common.Resource.Resource.fileName;
            lblRemoteDir.Text = Common.Resource.Resource.RemoteDir;
            radioButtonFileNameDefault.Text = Common.Resource.Resource.Default;
            radioButtonFileNameBarcode.Text = Common.Resource.Resource.barcode;
            radioButtonFileNameCustom.Text = Common.Resource.Resource.custom;
            radioButtonBatchAndDefault.Text = Common.Resource.Resource.batchDefault;
            checkBoxFileNameRepeat.Text = Common.Resource.Resource.ifFileRepeat;
            // The same checkbox keeps its CreateDirByRemark meaning; only its caption changes for
            // the Process9 and ProcessTech start modes.
            if (_sysConfig.sysSet.StartModee == Common.SystemSet.StartMode.Process9 ||
                _sysConfig.sysSet.StartModee == Common.SystemSet.StartMode.ProcessTech
                )
            {
                cbCreateFolderRemark.Text = Common.Resource.Resource.createFolderByTestName;
            }
            else
            {
                cbCreateFolderRemark.Text = Common.Resource.Resource.createFolderByRemark;
            }
            checkBoxCreateFolder.Text = Common.Resource.Resource.CreatFolderByDate;
            btnCustomSet.Text = Common.Resource.Resource.customSet;

            string DefaultText = Common.Resource.Resource.svrIPTestID;
            if (_sysConfig.sysSet.BackupDefaultFileNameType == Common.SystemSet.DefaultFileNameType.DeviceIDTestID)
            {
                DefaultText = Common.Resource.Resource.devIDTestID;
            }
            toolTip1.SetToolTip(radioButtonFileNameDefault, DefaultText + ".nda");
            toolTip1.SetToolTip(radioButtonFileNameBarcode, string.Format("{0}({1}).nda", Common.Resource.Resource.barcode, Common.Resource.Resource.ifNoBarcode));
            toolTip1.SetToolTip(radioButtonBatchAndDefault, string.Format("{0}_{1}.nda", Common.Resource.Resource.batchDefault, DefaultText));
            // Builds the custom-name tooltip from whatever _backupParam holds at this point, which
            // before Set is the default instance.
            ResetCustomToolTip();

            btnExcelSet.Text = Common.Resource.Resource.reportSet;
            groupBoxFileType.Text = Common.Resource.Resource.fileType;
            groupBoxBackupStyle.Text = Common.Resource.Resource.backupStyle;
            checkBoxBackupOnTime.Text = Common.Resource.Resource.backupOnTimeTime;
            checkBoxBackupFree.Text = Common.Resource.Resource.backupFree;
            checkBoxBackupFinish.Text = Common.Resource.Resource.backupFinish;
            checkBoxBackupFixedTime.Text = Common.Resource.Resource.fixedTimeBackup;
            btnModify.Text = Common.Resource.Resource.modify;
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
        }

        /// <summary>
        /// 工序流程中不可选择excel
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetEnableExcel(bool bEnable)
        {
            // Enabling never overrides read-only mode: with EnableEdit false the Excel and CSV
            // buttons stay disabled.
            if (bEnable)
            {
                if (_enableEdit)
                {
                    radioButtonFileTypeExcel.Enabled = true;
                    radioButtonFileTypeCSV.Enabled = true;
                }
            }
            else //不可选择excel
            {
                // Disabling always greys out Excel and CSV, but only an editable form has its
                // selection moved to NDA; a read-only form keeps showing the stored type.
                radioButtonFileTypeExcel.Enabled = false;
                radioButtonFileTypeCSV.Enabled = false;
                if (_enableEdit)
                {
                    if (radioButtonFileTypeExcel.Checked || radioButtonFileTypeCSV.Checked)
                    {
                        radioButtonFileTypeNda.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// A null argument is ignored and leaves the previous values and controls untouched.
        /// </summary>
        public void Set(Common.BackupParam backupParam)
        {
            if (null == backupParam)
            {
                return;
            }
            // The form edits this clone, not the caller's object; the caller sees changes only by
            // reading BackupParam after OnApply.
            _backupParam = backupParam.Clone(true);
            // Tests the caller's object rather than the clone, and gives the clone a freshly
            // initialised report setting so btnExcelSet_Click can call Clone on it.
            if (null == backupParam.CustomReport)
            {
                _backupParam.CustomReport = new Common.CustomReportParam();
                _backupParam.CustomReport.Init();
            }

            comboBackupDir.Text = _backupParam.BackupDir;
            // When a test is being started and the config asks for it, the network folder is
            // blanked, so a config that also demands a network path makes OnApply reject the form
            // until one is picked.
            if (_isStartTest && _sysConfig.sysSet.BackupClearNetPath)
            {
                comboRemoteDir.Text = "";
            }
            else
            {
                comboRemoteDir.Text = _backupParam.RemoteDir;
            }

            #region 文件名称
            // Checking a radio button fires its CheckedChanged handler, so choosing Custom here
            // also enables btnCustomSet and, when editable, unlocks the custom-name box; a value
            // outside the four cases leaves the radio buttons unchanged.
            switch (_backupParam.FileNameTypee)
            {
                case Common.BackupParam.FileNameType.Default:
                    radioButtonFileNameDefault.Checked = true;
                    break;
                case Common.BackupParam.FileNameType.Barcode:
                    radioButtonFileNameBarcode.Checked = true;
                    break;
                case Common.BackupParam.FileNameType.Custom:
                    radioButtonFileNameCustom.Checked = true;
                    break;
                case Common.BackupParam.FileNameType.BatchAndDefault:
                    radioButtonBatchAndDefault.Checked = true;
                    break;
            }

            // Same start-test rule as the network folder: the stored custom name is discarded when
            // BackupClearCustomName is set.
            if (_isStartTest && _sysConfig.sysSet.BackupClearCustomName)
            {
                txtFileNameCustom.Text = "";
            }
            else
            {
                txtFileNameCustom.Text = _backupParam.CustomFileName;
            }

            checkBoxFileNameRepeat.Checked = _backupParam.AddTimeWhenRepeat;
            checkBoxCreateFolder.Checked = _backupParam.CreateDirByDate;
            cbCreateFolderRemark.Checked = _backupParam.CreateDirByRemark;
            #endregion

            #region 文件类型
            // Any file type other than the three known ones falls back to NDA, so the form always
            // shows exactly one file type.
            switch (_backupParam.FileTypee)
            {
                case Common.BackupParam.FileType.Ndax:
                    radioButtonFileTypeNda.Checked = true;
                    break;
                case Common.BackupParam.FileType.Excel:
                    radioButtonFileTypeExcel.Checked = true;
                    break;
                case Common.BackupParam.FileType.Csv:
                    radioButtonFileTypeCSV.Checked = true;
                    break;
                default:
                    radioButtonFileTypeNda.Checked = true;
                    break;
            }
            #endregion

            #region 备份方式
            // The Finish flag is read back into checkBoxBackupFinish like the others.
            checkBoxBackupFinish.Checked = (_backupParam.BackupTypee & Common.BackupParam.BackupType.Finish) == Common.BackupParam.BackupType.Finish;
            if ((_backupParam.BackupTypee & Common.BackupParam.BackupType.OnTime) == Common.BackupParam.BackupType.OnTime)
            {
                checkBoxBackupOnTime.Checked = true;
            }
            else
            {
                checkBoxBackupOnTime.Checked = false;
            }

            if ((_backupParam.BackupTypee & Common.BackupParam.BackupType.FixedTime) == Common.BackupParam.BackupType.FixedTime)
            {
                checkBoxBackupFixedTime.Checked = true;
            }
            else
            {
                checkBoxBackupFixedTime.Checked = false;
            }

            if ((_backupParam.BackupTypee & Common.BackupParam.BackupType.Free) == Common.BackupParam.BackupType.Free)
            {
                checkBoxBackupFree.Checked = true;
            }
            else
            {
                checkBoxBackupFree.Checked = false;
            }

            // Both numbers are shown even when their checkbox is off; OnApply only reads them back
            // when the matching box is checked.
            txtBackupOnTime.Text = _backupParam.OnTimeInterval.ToString();
            txtBackupFixedTime.Text = _backupParam.FixedTime.ToString();
            #endregion

            ResetCustomToolTip();
        }

        /// <summary>
        /// Returns false without touching _backupParam if any check fails; the checks run in order
        /// (backup folder, required network folder, empty interval, empty fixed time, interval
        /// below 60) and only the first failure is reported.
        /// </summary>
        public bool OnApply()
        {
            try
            {
                #region 检测
                if (string.IsNullOrWhiteSpace(comboBackupDir.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, lblBackupDir.Text));
                    return false;
                }

                // The network folder is only required when the system config sets
                // BackupMustSetNetPath; otherwise an empty one is accepted and stored as empty.
                if (_sysConfig.sysSet.BackupMustSetNetPath &&
                    string.IsNullOrWhiteSpace(comboRemoteDir.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, lblRemoteDir.Text));
                    return false;
                }

                if (checkBoxBackupOnTime.Checked && string.IsNullOrWhiteSpace(txtBackupOnTime.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, checkBoxBackupOnTime.Text));
                    return false;
                }

                if (checkBoxBackupFixedTime.Checked && string.IsNullOrWhiteSpace(txtBackupFixedTime.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, checkBoxBackupFixedTime.Text));
                    return false;
                }
                #endregion

                // An interval such as 30 is rejected and 60 passes; text that int.Parse cannot
                // read throws and is handled by the catch below, which shows the exception message
                // and returns false.
                if (checkBoxBackupOnTime.Checked && int.Parse(txtBackupOnTime.Text) < 60)
                {
                    MessageBox.Show(Common.Resource.Resource.backupOnTime);
                    return false;
                }

                // DirectoryInfo.Create does nothing for a folder that already exists; a path that
                // cannot be created throws into the catch, before any field of _backupParam has
                // been written.
                DirectoryInfo backupDirectory = new DirectoryInfo(comboBackupDir.Text);
                backupDirectory.Create();
                _backupParam.BackupDir = comboBackupDir.Text;

                // If creating the network folder throws, BackupDir has already been stored on the
                // line above while every later field keeps its old value.
                if (!string.IsNullOrWhiteSpace(comboRemoteDir.Text))
                {
                    DirectoryInfo remoteDirectory = new DirectoryInfo(comboRemoteDir.Text);
                    remoteDirectory.Create();
                }
                _backupParam.RemoteDir = comboRemoteDir.Text;

                #region 文件名称
                // No else branch, so if no radio button is checked the previous file-name type is
                // kept.
                if (radioButtonFileNameDefault.Checked)
                {
                    _backupParam.FileNameTypee = Common.BackupParam.FileNameType.Default;
                }
                else if (radioButtonFileNameBarcode.Checked)
                {
                    _backupParam.FileNameTypee = Common.BackupParam.FileNameType.Barcode;
                }
                else if (radioButtonFileNameCustom.Checked)
                {
                    _backupParam.FileNameTypee = Common.BackupParam.FileNameType.Custom;
                }
                else if (radioButtonBatchAndDefault.Checked)
                {
                    _backupParam.FileNameTypee = Common.BackupParam.FileNameType.BatchAndDefault;
                }

                _backupParam.CustomFileName = txtFileNameCustom.Text;
                _backupParam.AddTimeWhenRepeat = checkBoxFileNameRepeat.Checked;
                _backupParam.CreateDirByDate = checkBoxCreateFolder.Checked;
                _backupParam.CreateDirByRemark = cbCreateFolderRemark.Checked;

                #endregion

                #region 文件类型
                if (radioButtonFileTypeNda.Checked)
                {
                    _backupParam.FileTypee = Common.BackupParam.FileType.Ndax;
                }
                else if (radioButtonFileTypeExcel.Checked)
                {
                    _backupParam.FileTypee = Common.BackupParam.FileType.Excel;
                }
                else if (radioButtonFileTypeCSV.Checked)
                {
                    _backupParam.FileTypee = Common.BackupParam.FileType.Csv;
                }
                #endregion

                #region 备份方式
                // Rebuilt from zero so boxes the user unchecked drop their flags; for example
                // OnTime and Free checked gives OnTime | Free.
                _backupParam.BackupTypee = Common.BackupParam.BackupType.None;
                if (checkBoxBackupOnTime.Checked)
                {
                    _backupParam.BackupTypee = _backupParam.BackupTypee | Common.BackupParam.BackupType.OnTime;
                }

                if (checkBoxBackupFixedTime.Checked)
                {
                    _backupParam.BackupTypee = _backupParam.BackupTypee | Common.BackupParam.BackupType.FixedTime;
                }

                if (checkBoxBackupFree.Checked)
                {
                    _backupParam.BackupTypee = _backupParam.BackupTypee | Common.BackupParam.BackupType.Free;
                }

                if (checkBoxBackupFinish.Checked)
                {
                    _backupParam.BackupTypee = _backupParam.BackupTypee | Common.BackupParam.BackupType.Finish;
                }

                // Interval and fixed time are only overwritten when their option is on; otherwise
                // the earlier stored values survive.
                if (checkBoxBackupOnTime.Checked)
                {
                    _backupParam.OnTimeInterval = int.Parse(txtBackupOnTime.Text);
                }

                if (checkBoxBackupFixedTime.Checked)
                {
                    _backupParam.FixedTime = uint.Parse(txtBackupFixedTime.Text);
                }
                #endregion

                // Moves the chosen folder to the front of the history list; with items [A, B, C]
                // and text B the list becomes [B, A, C], and a new folder D is simply put in
                // front.
                List<string> backupDirList = new List<string>();
                foreach (var item in comboBackupDir.Items)
                {
                    backupDirList.Add(item.ToString());
                }
                if (!string.IsNullOrWhiteSpace(comboBackupDir.Text))
                {
                    //调整位置
                    if (backupDirList.Contains(comboBackupDir.Text))
                    {
                        backupDirList.Remove(comboBackupDir.Text);
                    }
                    backupDirList.Insert(0, comboBackupDir.Text);
                }

                List<string> remoteDirList = new List<string>();
                foreach (var item in comboRemoteDir.Items)
                {
                    remoteDirList.Add(item.ToString());
                }
                if (!string.IsNullOrWhiteSpace(comboRemoteDir.Text))
                {
                    //调整位置
                    if (remoteDirList.Contains(comboRemoteDir.Text))
                    {
                        remoteDirList.Remove(comboRemoteDir.Text);
                    }
                    remoteDirList.Insert(0, comboRemoteDir.Text);
                }

                // Only the first five entries are written as dir1..dir5, so with six entries the
                // last one is dropped; keys beyond the list length are not written here.
                for (int i = 0; i < Math.Min(5, backupDirList.Count); i++)
                {
                    Common.IniFile.WriteDocuments("BTS.ini", "Backup", string.Format("dir{0}", i + 1), backupDirList[i]);
                }

                for (int i = 0; i < Math.Min(5, remoteDirList.Count); i++)
                {
                    Common.IniFile.WriteDocuments("BTS.ini", "Backup", string.Format("remote{0}", i + 1), remoteDirList[i]);
                }

                return true;
            }
            catch (Exception exception)
            {
                // Both file-system errors and parse errors end up here, shown to the user and
                // logged, with false returned so btnOK_Click keeps the form open.
                MessageBox.Show(exception.Message);
                Common.LogFile.LogErr(exception.ToString());
                return false;
            }
        }

        /// <summary>
        /// The dialog starts in the last folder picked through this button, stored under the BTS
        /// section's BackupDir key with ReadLocal/WriteLocal, separate from the dir1..dir5 history
        /// written by OnApply.
        /// </summary>
        private void btnBackupDir_Click(object sender, EventArgs e)
        {
            try
            {
                Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog ch = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
                ch.IsFolderPicker = true;
                string lastDir = Common.IniFile.ReadLocal("BTS.ini", "BTS", "BackupDir", "");
                if (!string.IsNullOrWhiteSpace(lastDir) && Directory.Exists(lastDir))
                {
                    ch.InitialDirectory = lastDir;
                }

                if (ch.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                {
                    comboBackupDir.Text = ch.FileName;
                    Common.IniFile.WriteLocal("BTS.ini", "BTS", "BackupDir", ch.FileName);
                }
                // Returns focus to this form once the folder picker has closed.
                this.Focus();
            }
            catch (Exception exception)
            {
                Common.LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Fires both when Custom is checked and when it is unchecked by another radio button, so
        /// the settings button and the writable state follow the current selection.
        /// </summary>
        private void radioButtonFileNameCustom_CheckedChanged(object sender, EventArgs e)
        {
            btnCustomSet.Enabled = radioButtonFileNameCustom.Checked;

            if (_enableEdit)
            {
                txtFileNameCustom.ReadOnly = !radioButtonFileNameCustom.Checked;
                if (radioButtonFileNameCustom.Checked)
                {
                    txtFileNameCustom.Focus();
                }
            }
        }

        /// <summary>
        /// In read-only mode the interval box stays locked whatever the checkbox shows.
        /// </summary>
        private void checkBoxBackupOnTime_CheckedChanged(object sender, EventArgs e)
        {
            if (_enableEdit)
            {
                txtBackupOnTime.ReadOnly = !checkBoxBackupOnTime.Checked;
            }
        }

        private void checkBoxBackupFixedTime_CheckedChanged(object sender, EventArgs e)
        {
            if (_enableEdit)
            {
                txtBackupFixedTime.ReadOnly = !checkBoxBackupFixedTime.Checked;
            }
        }

        private void btnRemoteDir_Click(object sender, EventArgs e)
        {
            try
            {
                Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog ch = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
                ch.IsFolderPicker = true;
                string lastDir = Common.IniFile.ReadLocal("BTS.ini", "BTS", "RemoteDir", "");
                if (!string.IsNullOrWhiteSpace(lastDir) && Directory.Exists(lastDir))
                {
                    ch.InitialDirectory = lastDir;
                }

                if (ch.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                {
                    comboRemoteDir.Text = ch.FileName;
                    Common.IniFile.WriteLocal("BTS.ini", "BTS", "RemoteDir", ch.FileName);
                }
                this.Focus();
            }
            catch (Exception exception)
            {
                Common.LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Shared by the Excel and CSV radio buttons; the report settings button is usable only
        /// while one of those two is selected.
        /// </summary>
        private void radioButtonFileTypeExcel_CheckedChanged(object sender, EventArgs e)
        {
            btnExcelSet.Enabled = (radioButtonFileTypeExcel.Checked || radioButtonFileTypeCSV.Checked);
        }

        /// <summary>
        /// Hands the dialog copies of the current report options and copies its results back only
        /// on OK, so cancelling leaves _backupParam unchanged.
        /// </summary>
        private void btnExcelSet_Click(object sender, EventArgs e)
        {
            try
            {
                ExportSet exportSet = new ExportSet();
                exportSet.EnableEdit = _enableEdit;
                exportSet.ExportTypee = _backupParam.ExportTypee;
                exportSet.ExportAux = _backupParam.ExportAux;
                exportSet.ExportMainAuxMerge = _backupParam.ExportMainAuxMerge;
                exportSet.StartMode = _sysConfig.sysSet.StartModee;

                if (radioButtonFileTypeCSV.Checked)
                {
                    exportSet.FileType = Common.BackupParam.FileType.Csv;
                }
                else
                {
                    exportSet.FileType = Common.BackupParam.FileType.Excel;
                }
                // CustomReport is cloned in both directions, so the dialog and _backupParam never
                // share one instance.
                exportSet.CustomReport = _backupParam.CustomReport.Clone();
                exportSet.Is9s = _is9s;

                if (exportSet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _backupParam.ExportTypee = exportSet.ExportTypee;
                    _backupParam.ExportAux = exportSet.ExportAux;
                    _backupParam.ExportMainAuxMerge = exportSet.ExportMainAuxMerge;
                    _backupParam.CustomReport = exportSet.CustomReport.Clone();
                }
            }
            catch (Exception exception)
            {
                Common.LogFile.LogErr("btnExcelSet_Click " + exception.ToString());
            }
        }

        /// <summary>
        /// The dialog's lists are filled from _backupParam, and on OK both lists in _backupParam
        /// are cleared and refilled from the dialog, so they replace the old selection instead of
        /// adding to it.
        /// </summary>
        private void btnCustomSet_Click(object sender, EventArgs e)
        {
            try
            {
                BackupCustomName backupSet = new BackupCustomName();
                backupSet.AllCustomFileNameTypee.AddRange(_backupParam.AllCustomFileNameTypee);
                backupSet.SelectCustomFileNameType.AddRange(_backupParam.SelectCustomFileNameType);
                backupSet.SaveFileNameMiddleLine = _backupParam.SaveFileNameMiddleLine;
                backupSet.EnableEdit = _enableEdit;
                if (backupSet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _backupParam.AllCustomFileNameTypee.Clear();
                    _backupParam.AllCustomFileNameTypee.AddRange(backupSet.AllCustomFileNameTypee);
                    _backupParam.SelectCustomFileNameType.Clear();
                    _backupParam.SelectCustomFileNameType.AddRange(backupSet.SelectCustomFileNameType);

                    _backupParam.SaveFileNameMiddleLine = backupSet.SaveFileNameMiddleLine;
                    ResetCustomToolTip();
                }
            }
            catch (Exception exception)
            {
                Common.LogFile.LogErr("btnCustomSet_Click " + exception.ToString());
            }
        }

        /// <summary>
        /// Builds the preview shown on the Custom radio button: the fixed prefix, then each
        /// selected name part joined by an underscore, or by a dash when SaveFileNameMiddleLine is
        /// true, then .nda; with two selected parts P and Q and underscores it reads as the prefix,
        /// _P, _Q and .nda.
        /// </summary>
        private void ResetCustomToolTip()
        {
            string showText = "XXXX";
            string splitText = "_";
            if (_backupParam.SaveFileNameMiddleLine)
            {
                splitText = "-";
            }
            foreach (var item in _backupParam.SelectCustomFileNameType)
            {
                // showText starts non-empty, so every part, the first one included, is preceded by
                // the separator.
                if (!string.IsNullOrWhiteSpace(showText))
                {
                    showText += splitText;
                }
                showText += Common.SystemSet.Text(item);
            }
            showText += ".nda";
            toolTip1.SetToolTip(radioButtonFileNameCustom, showText);
        }

        /// <summary>
        /// Switches a read-only view to editing and swaps the modify button for OK and Cancel; the
        /// folder drop-downs keep the state Load gave them, without history entries.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            _enableEdit = true;
            SetEnable(true);
            btnOK.Visible = true;
            btnCancel.Visible = true;
            btnModify.Visible = false;
        }

        /// <summary>
        /// Closes only when OnApply succeeds; after a failed check the user stays on the form to
        /// correct it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!OnApply())
            {
                return;
            }
            // Close is called before DialogResult is set to OK.
            this.Close();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This handler and the next keep the date and remark folder options exclusive: checking
        /// one unchecks the other, whose own handler then sees an unchecked box and stops.
        /// </summary>
        private void cbCreateFolderRemark_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCreateFolderRemark.Checked)
            {
                checkBoxCreateFolder.Checked = false;
            }
        }

        private void checkBoxCreateFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCreateFolder.Checked)
            {
                cbCreateFolderRemark.Checked = false;
            }
        }

    }
}
