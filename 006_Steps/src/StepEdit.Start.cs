/*
 * Saves the edited step file and runs the start sequence of the step editor. SaveStepAfterCheck
 * writes _startStep to XML and keeps the step-file grid in step with the folder it was saved to.
 * btnStart_Click fixes the start channel list and calls OnAllpyStart, which handles unsaved
 * changes, unusable channels, duplicate barcodes and the backup panel. It then builds a Step,
 * attaches backup settings and merges protection values through MergePrt and SetStepLimit. Next
 * comes a chain of checks, where any false result aborts the start. StartAfterCheck can then swap
 * _startStep for a clone carrying a searched BMS id, and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Resource;
using Network;
using CommonCtrl;

namespace Steps
{
    /// <summary>
    /// 编辑
    /// </summary>
    public partial class StepEdit : FormEx, IStepDownloadStepGuidFile, ISubStep
    {
        #region 文件
        /// <summary>
        /// Writes _startStep to disk. The user is asked for a path only in save-as mode, or when
        /// the current path is blank, missing or does not end in .xml; otherwise the existing file
        /// is overwritten. After a successful write, the change flags are cleared and the step grid
        /// is updated.
        /// </summary>
        private void SaveStepAfterCheck()
        {
            string stepFile = this.StepFilePath;
            // Built from the root text box and the folder combo. The same string sets the dialog's
            // starting folder and later decides whether the saved file belongs in the grid, so
            // both uses must agree.
            string autoSavePath = this.txtStepRoot.Text + "\\" + this.comboBaoxStepFolder.Text;
            // The extension is lowered before the test, so "a.XML" counts as XML and is saved in
            // place without a dialog.
            if (_isSaveAs || string.IsNullOrWhiteSpace(stepFile) || !File.Exists(stepFile) || Path.GetExtension(stepFile).ToLower() != ".xml")
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // The last folder picked is kept in BTS.ini and written back once the user
                // confirms a name, so the next dialog opens there.
                string strPath = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "StepEditDir", "");
                if (!string.IsNullOrWhiteSpace(strPath) && Directory.Exists(strPath))
                {
                    sfd.InitialDirectory = strPath;
                }
                sfd.Filter = "*.xml|*.xml";
                sfd.Title = Resource.save;
                //指定编辑器路径下的文件
                if (Directory.Exists(autoSavePath))
                {
                    // Assigned after the ini folder, so the editor folder wins whenever it exists.
                    sfd.InitialDirectory = autoSavePath;
                }

                if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // Cancelling leaves the path, the change flags and the grid untouched.
                    return;
                }
                stepFile = sfd.FileName;
                IniFile.WriteDocuments("BTS.ini", "DefaultDir", "StepEditDir", Path.GetDirectoryName(sfd.FileName));
            }

            string strVersion = GetVersion();

            // In these start modes the Creator text gets a timestamp suffix on every save.
            if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.Sorter ||
                Common.SystemSet.IsL52AutoProject(_sysConfig.sysSet.StartModee) ||
                Common.SystemSet.IsC2AutoProject(_sysConfig.sysSet.StartModee) ||
                _sysConfig.sysSet.StartModee == SystemSet.StartMode.E1HK ||
                _sysConfig.sysSet.StartModee == SystemSet.StartMode.E150E1 ||
                _sysConfig.sysSet.StartModee == SystemSet.StartMode.E150J2 ||
                Common.SystemSet.IsQHAutoProject(_sysConfig.sysSet.StartModee))
            {
                if (!string.IsNullOrWhiteSpace(_startStep.Creator))
                {
                    //当有职员信息时，需要加上时间戳信息，用于判断是否需要重置工步状态
                    int splitIndex = _startStep.Creator.IndexOf("#");
                    // With "abc#old", everything from the first '#' on is replaced, giving "abc#"
                    // plus the current time. If '#' is missing, or sits at index 0 (for example
                    // "#x"), the suffix is appended instead, so "#x" becomes "#x#" plus the time.
                    if (splitIndex > 0)
                    {
                        _startStep.Creator = _startStep.Creator.Substring(0, splitIndex) + "#" + DateTime.Now.ToString();
                    }
                    else
                    {
                        _startStep.Creator += "#" + DateTime.Now.ToString();
                    }
                }
            }

            // A failed write returns before the path and flags are updated, so the editor still
            // reports unsaved changes.
            if (!new XmlStep().SaveFile(stepFile, _startStep, strVersion))
            {
                MessageBox.Show(Resource.saveStepFileFailed);
                return;
            }

            this.StepFilePath = stepFile;
            _isStepChanged = false;
            this.stepListPanelNormal.IsStepChanged = false;    
            RefreshTitle();

            // Only files saved directly in the editor folder are mirrored in the grid. A save
            // anywhere else just clears the grid's current cell.
            if (Path.GetDirectoryName(stepFile) == autoSavePath)
            {
                //更新当前文件，但不重新加载
                string stepfilename = Path.GetFileName(stepFile);
                bool isCurChange = false;
                // Looks for a row whose file-name cell matches the saved name. A plain save
                // selects that row; a save-as marks it as found but leaves the selection
                // unchanged.
                foreach (DataGridViewRow row in dataGridViewStep.Rows)
                {
                    string filename = row.Cells[colStep.Name].Value.ToString();
                    if (stepfilename == filename)
                    {
                        isCurChange = true;
                        if (_isSaveAs)
                        {
                            break;
                        }
                        row.Cells[colStep.Name].Selected = true;
                        break;
                    }
                }
                if (!isCurChange)
                {
                    // The flag is true only while this one Rows.Add call runs and is reset right
                    // after it.
                    _isStepRowAdd = true;
                    dataGridViewStep.Rows.Add();
                    _isStepRowAdd = false;
                    // The added row is the last one, so RowCount - 1 addresses it. It is selected
                    // first and then given the file name.
                    dataGridViewStep.Rows[dataGridViewStep.RowCount - 1].Cells[colStep.Name].Selected = true;
                    dataGridViewStep.Rows[dataGridViewStep.RowCount - 1].Cells[colStep.Name].Value = stepfilename;
                }
            }
            else
            {
                this.dataGridViewStep.CurrentCell = null;
            }
            LogAction.WriteLine(LogAction.LogType.ST_FileSave, _user, stepFile);
        }
        /// <summary>
        /// In a BuildTest window, the text is built from a resource label, the assembly product
        /// version and fixed tags. Every other window type uses ClientVersion. Both SaveFile and
        /// the start path stamp this text.
        /// </summary>
        private string GetVersion()
        {
            string strVersion = string.Empty;
            if (_wndType == type.BuildTest)
            {
                strVersion = string.Format("{0} {1}({2})(R3)", Resource.buildTest, base.ProductVersion.ToString(), "2023.12.19");
            }
            else
            {
                strVersion = this.ClientVersion;
            }
            return strVersion;
        }
        #endregion

        /// <summary>
        /// Holds the step that was finally accepted. After a successful start this may be the clone
        /// with the searched BMS id that StartAfterCheck stored.
        /// </summary>
        public Step StartStep
        {
            get { return _startStep; }
        }

        #region 启动
        /// <summary>
        /// Runs the start pipeline in a fixed order. Each check shows its own message and returns
        /// false to stop, leaving the form open. Exceptions are only logged, and the form stays
        /// open.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // A copy window starts the channels it was given; other windows use the grid
                // selection. OnAllpyStart receives this same list object, and in Normal windows it
                // removes unusable channels from it in place.
                if (_wndType == type.stepCopy)
                {
                    _listStartChl = ListCopyChl;
                }
                else
                {
                    _listStartChl = GetSelChl();
                }
                if (!OnAllpyStart(_listStartChl))
                {
                    return;
                }
                stepListPanelNormal.dataGridView1LoseFouse();
                Step step = GetStep(true);
                // In E7 mode a backup task is built from the step file name even when the backup
                // box is unchecked; that task may be null. In other modes, backup settings are
                // cloned only when backup is enabled.
                if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.E7)
                {
                    step.BackupParam = GetHcBackupTask(step.StepFileName);
                }
                else if (this.IsSetBackup)
                {
                    step.BackupParam = this.BackupParam.Clone(true);
                }
                // A null BackupParam, from either an unchecked box or a rejected E7 file name,
                // skips the path check.
                if (step.BackupParam != null)
                {
                    if (!CheckBackupPath(step.BackupParam))
                    {
                        return;
                    }
                }
                if (!GetFromCap(step))
                {
                    return;
                }
                // Assigned before the remaining checks because CheckStartSearchBmsID reads the bus
                // list from _startStep. If a later check fails, _startStep still holds this new
                // step.
                this._startStep = step;                                                                          
                step.ClientVersion = GetVersion();
                if (!CheckStartSearchBmsID(_listStartChl))
                {
                    return;
                }
                if (!MergePrt(step))
                {
                    return;
                }
                if (!CheckLgStart())
                {
                    return;
                }
                if (!CheckBarcode())
                {
                    return;
                }
                if (!CheckQuavilorIsBindMes(_listStartChl))
                {
                    return;
                }
                if (!CheckPrtChl(_listStartChl))
                {
                    return;
                }
                if (!CheckLgApp())
                {
                    return;
                }
                if (!CheckRemark(step, this._listStartChl))
                {
                    return;
                }
                if (!MergePopUpPrt(step))
                {
                    return;
                }
                if (!CheckStep(step, true))
                {
                    return;
                }
                // Only these two modes reconfigure the baud rate before starting. strFail receives
                // the failure text shown to the user.
                if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.ALDETOR80 || _sysConfig.sysSet.StartModee == SystemSet.StartMode.HNREGU)
                {
                    string strFail = string.Empty;
                    if (!UsrWnd.SetBaudReboot(_listStartChl, _startStep, Client, ref strFail))
                    {
                        MessageBox.Show(string.Format(Resource1.CommBoxSetBaudFail, strFail), Resource.error);
                        return;
                    }
                }
                StartAfterCheck();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 即便未勾选保存备份设置，也自动添加备份设置任务
        /// </summary>
        private BackupParam GetHcBackupTask(string strStepFileName)
        {
            // All path changes are made on the object returned by Clone(true), and that object is
            // what gets returned.
            BackupParam backParam = this.BackupParam.Clone(true);
            string fileName = Path.GetFileNameWithoutExtension(strStepFileName);
            // Without the marker text in the file name, no E7 backup task is made. The method then
            // returns null and the start continues without a backup.
            if (string.IsNullOrWhiteSpace(fileName) ||  fileName.IndexOf("循环") < 0)
            {
                LogFile.LogHit(string.Format("工步文件名{0},不包含“循环”字样，不自动添加备份任务", fileName));
                return null;
            }
            // A date folder is appended first and the two name parts after it. For BackupDir
            // "D:\bk" and file "A B.xml" the result is D:\bk\<yyyy.MM.dd>\A\B. RemoteDir gets the
            // same treatment only when it is set.
            backParam.BackupDir = Path.Combine(backParam.BackupDir, DateTime.Now.ToString("yyyy.MM.dd"));
            if (!string.IsNullOrWhiteSpace(backParam.RemoteDir))
            {
                backParam.RemoteDir = Path.Combine(backParam.RemoteDir, DateTime.Now.ToString("yyyy.MM.dd"));
            }
            // Only outer spaces are trimmed. "A  B" splits into three parts, one of them empty,
            // and is rejected, just like a name with no space.
            string[] arrStr = fileName.Trim().Split(' ');
            if (arrStr.Count() != 2)
            {
                LogFile.LogHit(string.Format("工步文件名{0},空格数量不为1，不自动添加备份任务", fileName));
                return null;
            }
            foreach (string strSub in arrStr)
            {
                backParam.BackupDir = Path.Combine(backParam.BackupDir, strSub);
                if (!string.IsNullOrWhiteSpace(backParam.RemoteDir))
                {
                    backParam.RemoteDir = Path.Combine(backParam.RemoteDir, strSub);
                }
            }
            // Creates the local and, if set, the remote folder tree. Existing folders are left as
            // they are. An I/O exception propagates to btnStart_Click's catch, which logs it and
            // aborts the start.
            DirectoryInfo directoryinfo = new DirectoryInfo(backParam.BackupDir);
            directoryinfo.Create();
            if (!string.IsNullOrWhiteSpace(backParam.RemoteDir))
            {
                DirectoryInfo directoryinfo2 = new DirectoryInfo(backParam.RemoteDir);
                directoryinfo2.Create();
            }
            return backParam;
        }

        /// <summary>
        /// Returns true when start-time BMS id search is off, or when no bus in the step asks for
        /// the serial map. When the map is used, it requires exactly one channel, a device type no
        /// lower than DevType.iTemp, and a database map with at least one CAN bus index for the
        /// first entry. Any exception yields false.
        /// </summary>
        private bool CheckStartSearchBmsID(List<Channel> listChl)
        {
            try
            {
                if (!_sysConfig.sysSet.IsStartSearchBmsID)
                {
                    return true;
                }
                List<Channel> listChlBms = new List<Channel>();
                // Falls back to the current channel when no start channels were picked.
                if (listChl.Count > 0)
                {
                    listChlBms.AddRange(listChl);
                }
                else if (_currChl != null)
                {
                    listChlBms.Add(_currChl);
                }
                if (listChlBms.Count <= 0)
                {
                    MessageBox.Show(Resource.noStartChl);
                    return false;
                }
                List<Tuple<byte, bool>> listTuple = GetStartSearchBmsBus();

                bool bUseSerMap = false;
                if (listTuple.Count > 0)
                {
                    // A tuple whose Item2 is true marks a bus that needs the serial map. Item1 is
                    // passed unchanged to the search window.
                    if (listTuple.FindIndex(delegate (Tuple<byte, bool> p) { return p.Item2; }) != -1)
                    { bUseSerMap = true; }
                }
                if (!bUseSerMap)
                {
                    return true;
                }

                // Written as a difference, so the test fails whenever the channel's DevType orders
                // below DevType.iTemp.
                if ((DevType.iTemp - listChlBms[0].DevType) > 0)
                {
                    MessageBox.Show(string.Format(Resource2.DevUnsupportedFunction, listChlBms[0].DevType, Resource.StartSearchBmsID));
                    MessageBox.Show(Resource.pleaseUpdateZwj);
                    return false;
                }

                if (listChlBms.Count > 1)
                {
                    MessageBox.Show(Resource.chlTooMuch);
                    return false;
                }

                List<BusIndexMap> listMap = MySql.GetListBusIndexMap(_client.SvrIP, listChlBms);
                if (listMap == null || listMap.Count <= 0 || listMap[0].ListCanBusIndex.Count <= 0)
                {
                    MessageBox.Show(String.Format(Resource1.UseBmsSearchNoSerMap, listChlBms[0].ToString()));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns an empty list on any exception. Callers then treat the step as having no
        /// serial-mapped bus and skip the search.
        /// </summary>
        private List<Tuple<byte, bool>> GetStartSearchBmsBus()
        {
            try
            {
                return this._startStep.GetStartSearchBmsBus();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return new List<Tuple<byte, bool>>();
            }
        }

        /// <summary>
        /// Clears both change flags first, so even a cancelled search leaves the editor marked as
        /// unchanged. When the search runs, only the first id found is applied, to a clone.
        /// _startStep is replaced only after DBC validation passes and any empty-signal prompt is
        /// confirmed. AdapterValidating is the last gate before the form closes with OK.
        /// </summary>
        private void StartAfterCheck()
        {
            try
            {
                this.stepListPanelNormal.IsStepChanged = false;
                _isStepChanged = false;
                if (_sysConfig.sysSet.IsStartSearchBmsID)
                {
                    bool bUseSerMap = false;
                    List<Tuple<byte, bool>> listTuple = GetStartSearchBmsBus();
                    if (listTuple.FindIndex(delegate (Tuple<byte, bool> p) { return p.Item2; }) != -1)
                    { bUseSerMap = true; }
                    if (bUseSerMap)
                    {
                        SearchBmsIdWnd wndSearchBms = new SearchBmsIdWnd(_client, _listStartChl, listTuple);
                        if (wndSearchBms.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        //如果使用了启动前搜索ID,将会根据找到的ID重新调整工步文件
                        if (wndSearchBms.ListStartBmsID == null || wndSearchBms.ListStartBmsID.Count <= 0)
                        {
                            string szMsg = string.Format(Resource.SearchIDEmpty);
                            LogFile.LogHit(szMsg);
                            System.Windows.Forms.MessageBox.Show(szMsg, Resource.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            return;
                        }
                        Step sp = this._startStep.Clone();
                        sp.SetStartBmsID(wndSearchBms.ListStartBmsID[0]);
                        // OnAllpyStart passed false to this validation whenever the search was
                        // enabled. Here it runs with true, after the searched id has been set on
                        // the clone.
                        if (!DbcSmbusValidating(true))
                        {
                            return;
                        }
                        // The clone's DBC list is checked; the original step is not. A count of
                        // zero lets the user continue only after a Yes.
                        if (Grouping.GetAllDbcSignalCount(sp.ListDbc) <= 0)
                        {
                            DialogResult dr = MessageBox.Show(Resource.MatchBmsIdSignalEmpty,
                                Resource.tip, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr != System.Windows.Forms.DialogResult.Yes)
                            {
                                return;
                            }
                            LogFile.LogHit("将搜索结果与工步文件DBC匹配, 剔除搜索结果ID之外的信号后, 信号个数为0，继续启动测试。");
                        }
                        _startStep = sp;
                    }
                }
                if (!AdapterValidating(_listStartChl))
                {
                    return;
                }
                base.Close();
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Applies only to XHKN020 and XHKV020 modes in a Normal window. Every checked barcode row
        /// whose upper-cased remark contains "#UP#" must end with that token. The text before it
        /// must be non-blank, end in "V", and be unique across rows.
        /// </summary>
        private bool CheckLgApp()
        {
            if (_sysConfig.sysSet.StartModee != SystemSet.StartMode.XHKN020 && _sysConfig.sysSet.StartModee != SystemSet.StartMode.XHKV020)
            {
                return true;
            }
            if (_wndType != StepEdit.type.Normal)
            {
                return true;
            }
            List<string> listAppValue = new List<string>();
            foreach (DataGridViewRow row in this.dataGridViewBarcode.Rows)
            {
                // The cell is cast straight to bool, so every row must hold a boolean check value.
                if ((bool)row.Cells[colBarcodeCheck.Name].Value)
                {
                    Channel chl = ((StepChl)row.Cells[colBarcodeChl.Name].Value).Chl;
                    string strAppValue = row.Cells[colRemark.Name].Value.ToString().Trim().ToUpper();
                    int index = strAppValue.IndexOf("#UP#");
                    if(index >= 0)
                    {
                        string strStr = strAppValue.Substring(0, index).Trim();
                        // Example: the remark "abc v #up#" becomes "ABC V #UP#", with test name
                        // "ABC V" and tail "#UP#", which passes. "ABC#UP#X" gives the tail "#UP#X"
                        // and is rejected.
                        string strStr2 = strAppValue.Substring(index).Trim();
                        if (strStr2 != "#UP#")
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(Resource1.upPosErr, chl.ToString(false)));
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(strStr))
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(Resource1.upTestNameEmpty, chl.ToString(false)));
                            return false;
                        }
                        if (strStr.Substring(strStr.Length - 1) != "V")
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(Resource1.upNoV, chl.ToString(false)));
                            return false;
                        }
                        // Test names are compared with the names collected from earlier checked
                        // rows. Rows without "#UP#" never add a name.
                        for (int i = 0; i < listAppValue.Count; i++)
                        {
                            if (listAppValue[i] == strStr)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Resource2.upTestNameRepeated, ListSelChl[i].ToString(false), chl.ToString(false)));
                                return false;
                            }
                        }
                        listAppValue.Add(strStr);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the text contains "#UP#" in any letter case and has non-blank text
        /// before its first occurrence.
        /// </summary>
        private bool CheckApp(string str)
        {
            int index = str.ToUpper().IndexOf("#UP#");
            if (index < 0)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(str.Substring(0, index).Trim()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prepares the channel list and settings before the step is built. The DBC/SMBus check is
        /// passed false when start-time search is on; StartAfterCheck repeats it with true after
        /// the search. In a Normal window, unsaved edits are handled according to AutoSaveFileType,
        /// and channels that cannot start may be dropped. In every window type, duplicate barcodes
        /// are then rejected and the backup panel is applied.
        /// </summary>
        private bool OnAllpyStart(List<Channel> listChl)
        {
            if (!DbcSmbusValidating(!_sysConfig.sysSet.IsStartSearchBmsID))
            {
                return false;
            }
            if (_wndType == StepEdit.type.stepCopy)//复制的状态下启动
            {
                if (ListCopyChl.Count <= 0)
                {
                    MessageBox.Show(Resource.copyChlEmpty);
                    return false;
                }
            }
            else if (_wndType == type.Normal)//非复制状态下启动
            {
                bool bSave = false;
                if (_isStepChanged || stepListPanelNormal.IsStepChanged)
                {
                    // DontSave only asks whether to start anyway. Ask offers Yes to save, No to
                    // start without saving, or Cancel to abort. Save saves without asking.
                    if (_sysConfig.sysSet.AutoSaveFileType == Common.SystemSet.AutoSaveFile.DontSave)//保存：不保存
                    {
                        if (MessageBox.Show(Resource.stepFileChangedStart, Resource.ask, MessageBoxButtons.YesNo
                       , MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                    else if (_sysConfig.sysSet.AutoSaveFileType == Common.SystemSet.AutoSaveFile.Ask)//保存：询问
                    {
                        DialogResult dr = MessageBox.Show(Resource.stepFileChangedSave, Resource.ask, System.Windows.Forms.MessageBoxButtons.YesNoCancel
                        , MessageBoxIcon.Question);
                        if (dr == DialogResult.Cancel)
                        {
                            return false;
                        }
                        else if (dr == DialogResult.Yes)
                        {
                            bSave = true;
                        }
                    }
                    else if (_sysConfig.sysSet.AutoSaveFileType == Common.SystemSet.AutoSaveFile.Save)//保存：保存
                    {
                        bSave = true;
                    }
                }
                if (bSave)
                {
                    // A failed save aborts the start.
                    if (!SaveStep(false))
                    {
                        return false;
                    }
                }
                if (listChl.Count <= 0)
                {
                    MessageBox.Show(Resource.noStartChl);
                    return false;
                }
                string strText = string.Empty;
                List<Channel> listCanNotStart = new List<Channel>();
                foreach (Channel chl in listChl)
                {
                    // A channel is excluded when it is offline, its work type does not allow a
                    // start, or it is locked.
                    if (!chl.IsOnline || !WorkType.AllowStart(chl.WorkTypee) || chl.Locked) //未联机或非正常工作模式或锁定联机
                    {
                        // Builds a comma-separated list, for example "1,3" in Quavilor mode or
                        // channel names otherwise. The confirmation defaults to No.
                        if (listCanNotStart.Count > 0)
                        {
                            strText += ",";
                        }
                        if (SystemSet.IsQuavilor(_sysConfig.sysSet.StartModee))
                        {
                            // Quavilor mode shows 1-based positions in the full channel list
                            // instead of channel names.
                            strText += (_listChl.IndexOf(chl) + 1).ToString();
                        }
                        else
                        {
                            strText += chl.ToString(false);
                        }
                        listCanNotStart.Add(chl);
                    }
                }
                if (listCanNotStart.Count > 0)
                {
                    if (MessageBox.Show(string.Format(Resource1.chlCanNotStart, strText),
                        Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                // Removal changes the caller's list, which is _listStartChl, so every later check
                // sees only the channels that can start.
                foreach(Channel chl in listCanNotStart)
                {
                    listChl.Remove(chl);
                }
            }
            // Compares every ordered pair of channels by trimmed barcode, ignoring blanks, and
            // stops at the first match. Quavilor mode reports 1-based positions in the full
            // channel list.
            for (int i = 0; i < listChl.Count; i++)
            {
                for (int j = 0; j < listChl.Count; j++)
                {
                    if (i != j)
                    {
                        if (!string.IsNullOrWhiteSpace(listChl[i].Barcode.Trim()) && listChl[i].Barcode.Trim() == listChl[j].Barcode.Trim())
                        {
                            if (SystemSet.IsQuavilor(_sysConfig.sysSet.StartModee))
                            {
                                MessageBox.Show(string.Format(Resource2.barcodeRepeated
                                , _listChl.IndexOf(listChl[i]) + 1, _listChl.IndexOf(listChl[j]) + 1));
                            }
                            else
                            {
                                MessageBox.Show(string.Format(Resource2.barcodeRepeated, listChl[i].ToString(false), listChl[j].ToString(false)));
                            }
                            return false;
                        }
                    }
                }
            }
            // Stores the checkbox state here. When it is checked, the panel's settings are
            // accepted through OnApply, and a rejection aborts the start.
            _isSetBackup = this.checkBoxBackup.Checked;
            if (_isSetBackup)
            {
                if (!_backup.OnApply())
                {
                    return false;
                }
                _backupParam = _backup.BackupParam;
            }
            
            return true;
        }

        #region 合并补偿
        /// <summary>
        /// Builds the protection values used at start. SubStep windows skip it entirely. The method
        /// loads a start protection set unless protection comes from the step, then lets certain
        /// modes merge control steps. It then merges whole-device, range, step-level and loaded
        /// protections, in that order, before global ones.
        /// </summary>
        private bool MergePrt(Step step)
        {
            if (_wndType == type.SubStep)
            {
                return true;
            }
            //检查启动方式导致的二次补偿是否正确
            if ((SystemSet.StartMode.Normal == _sysConfig.sysSet.StartModee 
                && SystemSet.AdvancedType.ALDETOR == _sysConfig.sysSet.PrtWhenSingleStartt)
                || (SystemSet.StartMode.ALDETOR == _sysConfig.sysSet.StartModee
                  && SystemSet.AdvancedType.Normal == _sysConfig.sysSet.PrtWhenSingleStartt))
            {
                System.Windows.Forms.MessageBox.Show(Resource.loadAtlPrtModeErr);
                return false;
            }
            StepAtlPrt atlPrt = null;
            //启动时加载补偿
            if (_sysConfig.sysSet.PrtWhenSingleStartt != SystemSet.AdvancedType.CameFromStep)
            {
                string strFail;
                StepAtlPrt atlPrtNormal;
                StepAtlPrt atlPrtAldetor;
                // The key puts the device type in the top byte and ORs in the device id. For
                // device type 3 and id 5 this gives 0x03000005, passed as the decimal string
                // "50331653".
                uint uId = (uint)((byte)this._devType << 24); 
                uId = (uId | _devID);
                if (!XmlProtect.LoadAtlPrt(_sysConfig.AtlPrtApplyToAll, uId.ToString(), out atlPrtNormal, out atlPrtAldetor, out strFail))
                {
                    MessageBox.Show(string.Format(Resource1.loadAtlPrtFailed, XmlProtect.ErrCode));
                    return false;
                }
                // The configured protection type picks which of the two loaded sets is used.
                if (_sysConfig.sysSet.PrtWhenSingleStartt == SystemSet.AdvancedType.ALDETOR)
                {
                    atlPrt = atlPrtAldetor;
                }
                else if (_sysConfig.sysSet.PrtWhenSingleStartt == SystemSet.AdvancedType.Normal)
                {
                    atlPrt = atlPrtNormal;
                }
            }
            else
            {
                atlPrt = new StepAtlPrt();
            }
            if (!SystemSet.IsALDETOR(_sysConfig.sysSet.StartModee))
            {
                // The N2 group list is only kept for ALDETOR modes.
                atlPrt.Atl.Safe.ListN2Group.Clear();
            }
            // In these modes an external handler may merge control steps into the step. A
            // non-empty returned message is shown as an error and stops the start.
            if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.Sorter || _sysConfig.sysSet.StartModee == SystemSet.StartMode.HNJWD || (_sysConfig.sysSet.StartModee == SystemSet.StartMode.E2)
                 || _sysConfig.sysSet.StartModee == SystemSet.StartMode.E1HK || Common.SystemSet.IsL52AutoProject(_sysConfig.sysSet.StartModee)
                 || _sysConfig.sysSet.StartModee == SystemSet.StartMode.E150E1 || Common.SystemSet.IsC2AutoProject(_sysConfig.sysSet.StartModee)
                 || _sysConfig.sysSet.StartModee == SystemSet.StartMode.E150J2 || _sysConfig.sysSet.StartModee == SystemSet.StartMode.Auto_BEIT_IV
                 || _sysConfig.sysSet.StartModee == SystemSet.StartMode.E1 || Common.SystemSet.IsQHAutoProject(_sysConfig.sysSet.StartModee))
            {
                if (StepEditstartMergeCtrlStep != null)
                {
                    string strMsg = StepEditstartMergeCtrlStep(step);
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        MessageBox.Show(strMsg, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            //一阶补偿时，
            //单体各个量程中电压补偿分配是不一样的，此补偿量在加载4各量程后再算，
            //不然会存在补偿后已超限
            if (DevType.Is4SNormal(_devType))
            {
                // The reset-window flag is forced off when the step came from an XML load.
                bool bIsRestParamChlLargeCapTestThis = _wndType == type.stepReset;
                if (_isLoadXml)
                {
                    bIsRestParamChlLargeCapTestThis = false;
                }
                //大容量测试补偿SetChlPrt加载,补偿值保存在step中
                step.MergeWholePrt(_sysConfig.sysSet, bIsRestParamChlLargeCapTestThis);
            }
            // CC/CV ranges follow the first start channel's paralleled ranges. They are skipped
            // when no channel is selected.
            if (this._listStartChl.Count > 0)
            {
                step.SetCCCVRange(this._sysConfig.sysSet, this._listStartChl[0].ListParalRange);
            }
            // The step's own protection set is merged first, with the ALDETOR-step flag fixed at
            // false. The loaded set is merged afterwards with the window's flag.
            if (step.AtlPrt != null)
            {
                step.MergeAtlPrt(step.AtlPrt, _sysConfig.sysSet, this._currRange, false);
            }
            // Adjusts the loaded set's whole-device limits from the step values before that set is
            // merged, so the merge sees the adjusted limits.
            SetStepLimit(step, atlPrt.Atl);
            if (atlPrt != null)
            {
                //传启动模式及关联的补偿值
                step.MergeAtlPrt(atlPrt, _sysConfig.sysSet, this._currRange, this._enableAldetorStep);
            }
            step.MergeStepGlobalPrt();
            return true;
        }

        /// <summary>
        /// Active only in ACTIVE mode. It derives whole-device limits from the step list plus the
        /// configured deviations. High voltage is the largest voltage plus its deviation, and low
        /// voltage the smallest minus its deviation. High current is the largest charge current
        /// plus its deviation. Low current is the negated largest discharge current plus its
        /// deviation.
        /// </summary>
        private void SetStepLimit(Step step, StepTelletiaPrtItem wholePrt)
        {
            if (_sysConfig.sysSet.StartModee != SystemSet.StartMode.ACTIVE)
            {
                return;
            }
            List<string> listStrVolt = new List<string>();
            List<string> listStrChgCurr = new List<string>();
            List<string> listStrDisChgCurr = new List<string>();
            foreach (StepItem sp in step.ListStep)
            {
                // Both limit and cutoff voltages feed the same list, so either can set the maximum
                // or the minimum.
                if (!string.IsNullOrWhiteSpace(sp.Limit.limitVolt))
                {
                    listStrVolt.Add(sp.Limit.limitVolt);
                }
                if (!string.IsNullOrWhiteSpace(sp.Limit.cutoffVolt))
                {
                    listStrVolt.Add(sp.Limit.cutoffVolt);
                }
                if (StepType.IsCharge(sp.StepTypee))
                {
                    listStrChgCurr.Add(sp.Limit.limitCurr);
                }
                else if (StepType.IsDisCharge(sp.StepTypee))
                {
                    listStrDisChgCurr.Add(sp.Limit.limitCurr);
                }
            }

            // Example: voltages "4200" and "2800" with high deviation "50" give prtVoltH "4250",
            // and a low deviation of "100" gives prtVoltL "2700". Each limit is set only when its
            // deviation text is non-blank.
            if (listStrVolt != null && listStrVolt.Count > 0 && !string.IsNullOrWhiteSpace(wholePrt.Whole.prtDeviationVoltH))
            {
                wholePrt.Whole.prtVoltH = CombPrt(listStrVolt.Max(s => ToInt(s)).ToString(), wholePrt.Whole.prtDeviationVoltH, true);
            }
            if (listStrVolt != null && listStrVolt.Count > 0 && !string.IsNullOrWhiteSpace(wholePrt.Whole.PrtDeviationVoltL))
            {
                wholePrt.Whole.prtVoltL = CombPrt(listStrVolt.Min(s => ToInt(s)).ToString(), wholePrt.Whole.PrtDeviationVoltL, false);
            }
            if (listStrChgCurr != null && listStrChgCurr.Count > 0 && !string.IsNullOrWhiteSpace(wholePrt.Whole.prtDeviationCurrH))
            {
                wholePrt.Whole.prtCurrH = CombPrt(listStrChgCurr.Max(s => ToInt(s)).ToString(), wholePrt.Whole.prtDeviationCurrH, true);
            }
            if (listStrDisChgCurr != null && listStrDisChgCurr.Count > 0 && !string.IsNullOrWhiteSpace(wholePrt.Whole.PrtDeviationCurrL))
            {
                // Discharge currents "1000" and "2000" with deviation "100" give prtCurrL "-2100".
                // The sign is added as text.
                wholePrt.Whole.prtCurrL = "-" + CombPrt(listStrDisChgCurr.Max(s => ToInt(s)).ToString(), wholePrt.Whole.PrtDeviationCurrL, true);
            }
        }
        /// <summary>
        /// Unparseable text becomes 0, so a bad entry can still win the Min over valid positive
        /// values.
        /// </summary>
        private static int ToInt(string str)
        {
            int value = 0;
            int.TryParse(str, out value);
            return value;
        }
        /// <summary>
        /// Parses both values, treating failures as 0, then adds them or subtracts the whole value
        /// from the step value. Any exception is logged and the partly built text is returned.
        /// </summary>
        private string CombPrt(string strStep, string strWhole,bool bAdd)
        {
            string strValue = string.Empty;
            try
            {
                int intStep = 0;
                int intWhole = 0;
                int.TryParse(strStep, out intStep);
                int.TryParse(strWhole, out intWhole);
                if (bAdd)
                {
                    strValue = (intStep + intWhole).ToString();
                }
                else
                {
                    strValue = (intStep - intWhole).ToString();
                }
                return strValue;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("CombPrt" + ex.ToString());
                return strValue;
            }
        }
        #endregion

        #endregion
    }
}
