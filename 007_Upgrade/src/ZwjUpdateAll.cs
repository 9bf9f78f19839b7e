/*
 * Runs a window that lists devices in a virtual grid and, for the checked rows, drives direct or
 * smooth firmware upgrade, data backup, data recovery or a conversion to HXD8, through one shared
 * ZwjUpgrade object. Rows come from the client's device list, and the user picks a .bin or .zip
 * file and a mode before pressing the action button. File-based modes load the file on a
 * background thread and then return to the UI thread to check each row's version pair and ask for
 * confirmation. After that they either start the run with NextZwj or hand a reserved task to the
 * OnAddTask listener. The loaded image, boot image, target device type, bin version value and TFTP
 * folder stay in fields that every row of a run shares, and are exposed through public getters and
 * properties; the form passes itself to the ZwjUpgrade constructor.
 */
namespace Upgrade
{
    using Common;
    using Common.Resource;
    using Network;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using Tftp.Net;

    /// <summary>
    /// Implements IUpgrade. The ZwjUpgrade built in the constructor holds the row list, the mode
    /// (Typee), the client connection and the run state. This form holds the chosen file, the data
    /// loaded from it and the controls that show progress.
    /// </summary>
    public class ZwjUpdateAll : Form, IUpgrade
    {
        private IContainer components;
        private CommonCtrl.DataGridViewNF dataGridViewProgress;
        private DataGridViewTextBoxColumn colIndexx;
        private DataGridViewCheckBoxColumn colCheck;
        private DataGridViewTextBoxColumn colDevType;
        private DataGridViewTextBoxColumn colDevID;
        private DataGridViewTextBoxColumn colDevIP;
        private DataGridViewTextBoxColumn colGuid;
        private DataGridViewTextBoxColumn colOldVer;
        private DataGridViewTextBoxColumn colNewVer;
        private DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn colProrress;
        private DataGridViewTextBoxColumn colStatus;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem StripMenuItemSelect;
        private ToolStripMenuItem StripMenuItemCancel;
        private Label lblSvrStatus;
        private Label lblSvrIP;
        private TextBox txtSvrIP;
        private Button btnUpdate;
        private Button btnSelZwjFile;
        private Label lblFile;
        private TextBox txtZwjFile;
        private ToolStripMenuItem StripMenuItemShowAllDev;
        /// <summary>
        /// Device IDs the caller asked for. Only devices whose type equals _currDevType and whose
        /// ID is in this list are added when the form opens, and they are checked again when all
        /// devices are shown.
        /// </summary>
        private List<ushort> _listDevID;
        /// <summary>
        /// Device type the caller passed in, used with _listDevID to pick the rows that start out
        /// checked.
        /// </summary>
        private Common.DevType.type _currDevType;
        /// <summary>
        /// Version text read from the first line of checkv.img in an unpacked zip.
        /// CompareUpgradeVersionTypes requires a .zip file name to equal it; Load_BinFile never
        /// sets it, so for .bin files it keeps its previous value.
        /// </summary>
        private string _Zwj4SBinVer;
        /// <summary>
        /// Package image from the last load. Null or empty means nothing is cached, so
        /// Load_UpgradeFile reads the file again. It is cleared when a new file is picked, when a
        /// confirmation is declined and on any error after loading.
        /// </summary>
        private byte[] _zwjBuf;
        /// <summary>
        /// Boot image, filled only for HXD2B zip packages from u-boot.bin; otherwise it stays null
        /// after a new file is picked.
        /// </summary>
        private byte[] _bootBuf;
        /// <summary>
        /// Unsigned 32-bit value read at byte offset 512 of a loaded .bin file. Only Load_BinFile
        /// writes it, so loading a zip for another family leaves the previous value in place.
        /// </summary>
        private uint _ZwjBinVer;
        /// <summary>
        /// Device type the selected package targets, set from the bin value or the package family,
        /// or forced to HXD8 for the 8X conversion. RunNextZwj copies it onto each row.
        /// </summary>
        private Common.DevType.type _newDevType;
        /// <summary>
        /// Created empty and only exposed through DicFixPrepared.
        /// </summary>
        private Dictionary<int, bool> _dicFixPrepared;
        /// <summary>
        /// Set from outside through StartMode. In auto line start mode the form hides the show-all
        /// menu item and keeps the direct mode when it loads.
        /// </summary>
        private SystemSet.StartMode _startMode;
        /// <summary>
        /// Package family read from the selected file name. It decides which loader runs and which
        /// branch of CompareUpgradeVersionTypes applies; the default ZWJ_4S_1X sends an unset form
        /// down the .bin path.
        /// </summary>
        private ZWjVersion _upgradeFile4SVer;
        /// <summary>
        /// Shared upgrade engine. It is created before the controls because control events read it
        /// while the form is being built.
        /// </summary>
        private ZwjUpgrade _upgrade;
        /// <summary>
        /// Completion tip, created at most once by ShowTip and closed when the form really closes.
        /// </summary>
        protected Tip _tip;
        /// <summary>
        /// Timer started by ShowTip; it releases the upgrade after the run ends.
        /// </summary>
        private System.Timers.Timer _timerVer;
        /// <summary>
        /// Relative folder named ZWJ/ followed by the hex text of a new GUID, which lives under the
        /// Liunx directory. A new one is made for each zip load, recovery or 8X conversion, and
        /// GetTftpPath returns it for every row.
        /// </summary>
        private string _tftpPath;
        private Panel panelTask;
        private Label lblUpgradeStyle;
        private ComboBox comboBoxUpgradeStyle;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// Raised when a reserved task is ready to queue. If nothing subscribes, the reservation is
        /// dropped and the form closes.
        /// </summary>
        public event EventHandler OnAddTask;

        public ZwjUpdateAll(Network.Client client, Common.DevType.type devType, List<ushort> listDevID)
        {
            this._ZwjBinVer = 0;
            this._listDevID = new List<ushort>();
            this._Zwj4SBinVer = string.Empty;
            this._dicFixPrepared = new Dictionary<int, bool>();
            this._upgradeFile4SVer = ZWjVersion.ZWJ_4S_1X;
            this._tftpPath = string.Empty;
            // _upgrade must exist before InitializeComponent and RefreshLanguage: setting the
            // combo's SelectedIndex fires comboBoxUpgradeStyle_SelectedIndexChanged, and that
            // handler reads _upgrade.Typee and the row list.
            this._upgrade = new ZwjUpgrade(client, this, null);
            this._upgrade.OnRefresh += _Upgrade_OnRefresh;
            this.InitializeComponent();
            this.RefreshLanguage();
            this.Icon = ProgramImage.Icon;
            // Both filter values must be set before InitDevList runs, because it selects rows by
            // device type and ID.
            this._currDevType = devType;
            this._listDevID = listDevID;
            this.InitDevList();
        }

        /// <summary>
        /// Reapplies the localized texts. It rebuilds the four mode entries in a fixed order
        /// (direct, smooth, backup, recovery), which ZwjUpgrade.TextToType later maps back to a
        /// type from the shown text.
        /// </summary>
        private void RefreshLanguage()
        {
            this.Text = Resource.upgradeZwj;
            this.lblSvrIP.Text = Resource.svrIP;
            this.lblSvrStatus.Text = Resource.disconnect;
            this.lblFile.Text = Resource.upgradeFile + ":";
            this.lblUpgradeStyle.Text = Resource.UpgradeStyle;
            // Clearing the items resets the selection to -1, so the old index is saved first. When
            // nothing was selected it falls back to 0, the direct entry.
            int selectedIndex = this.comboBoxUpgradeStyle.SelectedIndex;
            if (selectedIndex < 0)
            {
                selectedIndex = 0;
            }
            this.comboBoxUpgradeStyle.Items.Clear();
            this.comboBoxUpgradeStyle.Items.Insert(0, Resource.upgradeDirect);
            this.comboBoxUpgradeStyle.Items.Insert(1, Resource.upgradeSmooth);
            this.comboBoxUpgradeStyle.Items.Insert(2, Resource.backupData);
            this.comboBoxUpgradeStyle.Items.Insert(3, Resource.recoveryData);
            // Setting the index fires SelectedIndexChanged, which sets _upgrade.Typee from the
            // item text and recomputes the row states.
            this.comboBoxUpgradeStyle.SelectedIndex = selectedIndex;
            this.btnUpdate.Text = Resource.upgrade;
            this.colIndexx.HeaderText = Resource.index;
            this.colCheck.HeaderText = Resource.select;
            this.colDevType.HeaderText = Resource.devType;
            this.colDevID.HeaderText = Resource.devID;
            this.colDevIP.HeaderText = Resource.zwjIP;
            this.colOldVer.HeaderText = Resource.oldVer;
            this.colNewVer.HeaderText = Resource.newVer;
            this.colProrress.HeaderText = Resource.progress;
            this.colStatus.HeaderText = Resource.upgradeStatus;
            this.StripMenuItemSelect.Text = Resource.select;
            this.StripMenuItemCancel.Text = Resource.cancel;
            this.StripMenuItemShowAllDev.Text = Resource.showAllDev;
        }

        /// <summary>
        /// Handles ZwjUpgrade.OnRefresh, which can be raised off the UI thread, so the work is
        /// marshalled with Invoke. It is skipped when the form is disposed or has no handle yet,
        /// because Invoke needs a live handle. Errors are logged and not rethrown.
        /// </summary>
        private void _Upgrade_OnRefresh(object sender, EventArgs e)
        {
            try
            {
                if (!(this.IsDisposed || !this.IsHandleCreated))
                {
                    this.Invoke(new Action(delegate
                    {
                        if ((this._upgrade.Client != null) && this._upgrade.Client.Connected)
                        {
                            this.lblSvrStatus.Text = Resource.connect;
                        }
                        else
                        {
                            this.lblSvrStatus.Text = Resource.disconnect;
                        }
                        // Once a run has started, the mode is locked. Nothing in this handler
                        // enables the combo again.
                        if (this._upgrade.IsRunningUpdate)
                        {
                            this.comboBoxUpgradeStyle.Enabled = false;
                        }
                        // The grid is virtual, so Invalidate makes it call CellValueNeeded again,
                        // and progress, status and colours repaint from ListUpgradeInfo.
                        this.dataGridViewProgress.Invalidate();
                    }));
                }
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Release runs on every Dispose call, including the non-disposing path, after the
            // designer components are freed.
            this._upgrade.Release();
            base.Dispose(disposing);
        }

        /// <summary>
        /// ZwjUpgrade_FormClosing returning false vetoes the close. For modes ordered at or after
        /// reserveWait, the window is hidden instead, so the form and its upgrade object stay alive
        /// in the background.
        /// </summary>
        private void ZwjUpdateAll_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this._upgrade.ZwjUpgrade_FormClosing())
            {
                if (this._upgrade.Typee >= ZwjUpgrade.Type.reserveWait)
                {
                    this.Hide();
                }
                e.Cancel = true;
            }
            else
            {
                // The tip is only hidden and closed while it still exists and is shown, which
                // avoids touching a disposed form.
                if ((this._tip != null) && (!this._tip.IsDisposed && this._tip.Visible))
                {
                    this._tip.Hide();
                    this._tip.Close();
                }
            }
        }

        /// <summary>
        /// Fits the controls to the mode already set on _upgrade, shows the connection state, then
        /// runs the optional FTP start-up and the upgrade's thread.
        /// </summary>
        private void ZwjUpdate_Load(object sender, EventArgs e)
        {
            this.txtSvrIP.Text = this._upgrade.SvrIP;
            if (SystemSet.IsAutoLineStartMode(this._startMode))
            {
                this.StripMenuItemShowAllDev.Visible = false;
            }
            // Reserved modes turn the action button into OK and lock the mode choice.
            if (this._upgrade.Typee >= ZwjUpgrade.Type.reserve)
            {
                this.btnUpdate.Text = Resource.ok;
                this.comboBoxUpgradeStyle.Enabled = false;
            }
            else if (this._upgrade.Typee == ZwjUpgrade.Type.Smooth8X)
            {
                this.lblUpgradeStyle.Visible = false;
                this.comboBoxUpgradeStyle.Visible = false;
                this.lblFile.Visible = false;
                this.txtZwjFile.Visible = false;
                this.btnSelZwjFile.Visible = false;
                this.colCheck.ReadOnly = true;
            }
            if (this._upgrade.Client.Connected)
            {
                this.lblSvrStatus.Text = Resource.connect;
            }
            else
            {
                this.lblSvrStatus.Text = Resource.disconnect;
            }
            // Choosing index 1 (smooth) fires SelectedIndexChanged, which replaces the
            // UpgradeDirect type with the smooth type. In auto line start mode direct upgrade
            // stays selected.
            if ((this._upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect) && (!SystemSet.IsAutoLineStartMode(this._startMode)))
            {
                this.comboBoxUpgradeStyle.SelectedIndex = 1;
            }
            // The null-conditional call skips the FTP start-up when no delegate is set.
            // StartThread always runs afterwards.
            this._upgrade._StartUpFTP?.Invoke();
            this._upgrade.StartThread();
        }

        /// <summary>
        /// Adds a checked row for each device of the requested type whose ID is in the list;
        /// devices of other types are skipped. Because the grid is virtual, RowCount must be set to
        /// ListUpgradeInfo.Count before any row shows.
        /// </summary>
        public void InitDevList()
        {
            List<Device> list = this._upgrade.Client.LookForAllDev(Common.DevType.type.undefined);
            foreach (Device device in list)
            {
                if ((device.DevType == this._currDevType) && this._listDevID.Contains(device.DevID))
                {
                    this._upgrade.AddMiddleDevRow(device, true);
                }
            }
            this.dataGridViewProgress.RowCount = this._upgrade.ListUpgradeInfo.Count;
            this.dataGridViewProgress.Invalidate();
        }

        /// <summary>
        /// Lets the user pick a .bin or .zip file. It remembers the folder in BTS.ini under
        /// DefaultDir/ZwjBin and sets the package family from the file name without its extension.
        /// </summary>
        private void btnSelZwjFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            string str = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "ZwjBin", "", 0x400);
            // The stored folder is used only when it is non-blank and still exists; otherwise the
            // dialog opens at its default location.
            if (!string.IsNullOrWhiteSpace(str) && Directory.Exists(str))
            {
                dialog.InitialDirectory = str;
            }
            dialog.Filter = "*.bin,*.zip|*.bin;*.zip";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                IniFile.WriteDocuments("BTS.ini", "DefaultDir", "ZwjBin", Path.GetDirectoryName(dialog.FileName));
                this.UpgradeFile4SVer = this._upgrade.GetZwjVerType(Path.GetFileNameWithoutExtension(dialog.FileName));
                this.txtZwjFile.Text = dialog.FileName;
                // Both buffers are dropped because Load_UpgradeFile skips loading while _zwjBuf is
                // non-empty. Without this, picking another file would reuse the bytes of the
                // previous one.
                this._zwjBuf = null;
                this._bootBuf = null;
            }
        }

        /// <summary>
        /// Direct upgrade. It sets Count to 10 (backup and recovery use 1) and lets StartUpgrade
        /// validate and load. On any exception the controls are enabled again and the message is
        /// shown.
        /// </summary>
        private void StartUpgradeDirect()
        {
            try
            {
                this._upgrade.Count = 10;
                this.StartUpgrade(true);
            }
            catch (Exception exception)
            {
                this.SetEnable(true);
                LogFile.LogErr(exception.ToString());
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Smooth upgrade. It checks the connection and selection itself and records each selected
        /// row's running channels before the file is loaded on the same worker path as a direct
        /// upgrade.
        /// </summary>
        private void StartUpgradeSmooth()
        {
            try
            {
                this._upgrade.Count = 10;
                // While a run is active the click does nothing, and no message is shown.
                if (this._upgrade.IsRunningUpdate)
                {
                    return;
                }
                if (!this._upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> list = this._upgrade.GetSelectRows();
                if (list.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                foreach (UpdateDevInfo info in list)
                {
                    // Channels are captured before the upgrade starts, so the list reflects the
                    // state at the moment of the click.
                    this.GetAllRunningChl(info);
                }
                this.SetEnable(false);
                // The path is read on the UI thread and passed as the thread argument, since the
                // text box belongs to the UI thread. IsBackground lets the process exit while a
                // load is still running.
                new Thread(new ParameterizedThreadStart(this.RunLoadUpgradeFileThread)) { IsBackground = true }.Start(this.UpgradeFilePath);
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Converts the selected rows to HXD8 without any file. It asks first, with No as the
        /// default, then marks each row Wait with update type ZWJ_4S_2X_To_8X, creates a fresh TFTP
        /// folder and starts the chain with NextZwj.
        /// </summary>
        private void StartSmooth8X()
        {
            try
            {
                if (this._upgrade.IsRunningUpdate)
                {
                    return;
                }
                if (!this._upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> list = this._upgrade.GetSelectRows();
                if (list.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                if (MessageBox.Show(Resource.upgrade3XTip, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
                this.SetEnable(false);
                foreach (UpdateDevInfo info in list)
                {
                    this._upgrade.SetStatus(info, UpdateZwjStatus.type.Wait, "");
                    // The form-wide target is also set, because RunNextZwj overwrites each row's
                    // NewDevType with _newDevType.
                    this._newDevType = Common.DevType.type.HXD8;
                    info.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X;
                    info.NewDevType = Common.DevType.type.HXD8;
                    this.GetAllRunningChl(info);
                }
                // Builds ZWJ\ plus the text BufToStr16 makes from a new GUID's 16 bytes, swaps
                // backslashes for forward slashes and creates the folder under Liunx/. Each
                // conversion run gets its own empty folder.
                this._tftpPath = string.Format("ZWJ\\{0}", Common.StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false));
                this._tftpPath = this._tftpPath.Replace(@"\", "/");
                DirectoryInfo tftpDir = new DirectoryInfo("Liunx/" + this._tftpPath);
                tftpDir.Create();
                this._upgrade.NextZwj();
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Rebuilds row.ListAllMoveChl from the old device's channels that are online and whose
        /// work type is not Online. Each copy keeps the server IP, device, unit and channel IDs and
        /// the charge current range; parallel channels are copied with only their range. A row
        /// without OldDev ends up with an empty list.
        /// </summary>
        private void GetAllRunningChl(UpdateDevInfo row)
        {
            // Clearing first keeps repeated starts from adding the same channels twice.
            row.ListAllMoveChl.Clear();
            if (row.OldDev != null)
            {
                List<Channel> list = this._upgrade.Client.LookForChls(row.OldDevType, row.DevId);
                foreach (Channel channel in list)
                {
                    if (channel.IsOnline && (channel.WorkTypee != WorkType.type.Online))
                    {
                        Channel item = new Channel {
                            SvrIP = this._upgrade.Client.SvrIP,
                            DevType = channel.DevType,
                            DevID = channel.DevID,
                            UnitID = channel.UnitID,
                            ChlID = channel.ChlID,
                            RealChlID = channel.RealChlID
                        };
                        item.ChgCurrRange = channel.ChgCurrRange;
                        foreach (Channel parallChl in channel.ParallChls)
                        {
                            Channel parallCopy = new Channel {
                                ChgCurrRange = parallChl.ChgCurrRange
                            };
                            item.ParallChls.Add(parallCopy);
                        }
                        row.ListAllMoveChl.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Backup of the selected rows' data. Every row is checked before any state changes, so one
        /// refused row leaves all rows untouched. Count is 1 here.
        /// </summary>
        private void StartBackupData()
        {
            try
            {
                this._upgrade.Count = 1;
                if (this._upgrade.IsRunningUpdate)
                {
                    return;
                }
                if (!this._upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> list = this._upgrade.GetSelectRows();
                if (list.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                foreach (UpdateDevInfo info in list)
                {
                    // The negated condition is true when the status is ChlRunning or ChlWorking. A
                    // row with channels still running or working stops the whole backup.
                    if (!((info.UpgradeStatus != UpdateZwjStatus.type.ChlRunning) && (info.UpgradeStatus != UpdateZwjStatus.type.ChlWorking)))
                    {
                        throw new Exception(Resource.chlWorkingWhenBackup);
                    }
                    string oldVerStr = info.OldVerStr;
                    ZWjVersion zwjVerType = this._upgrade.GetZwjVerType(oldVerStr);
                    int binSubVer = this._upgrade.GetBinSubVer(oldVerStr);
                    // 4S_2X firmware with a sub-version below 11 cannot be backed up. For example,
                    // an old version whose sub-version is 10 throws ZwjBackupEnable with its type,
                    // ID and version.
                    if ((zwjVerType == ZWjVersion.ZWJ_4S_2X) && (binSubVer < 11))
                    {
                        throw new Exception(string.Format(ResourceN.ZwjBackupEnable, info.OldDevType, info.DevId, oldVerStr));
                    }
                }
                this.SetEnable(false);
                // All rows are set to Wait and NextZwj takes them in turn.
                foreach (UpdateDevInfo info in list)
                {
                    this._upgrade.SetStatus(info, UpdateZwjStatus.type.Wait, "");
                }
                this._upgrade.NextZwj();
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Recovery of one device's data. It allows exactly one selected row, repeats the channel
        /// and version checks from backup, prepares a fresh TFTP folder and hands the row to
        /// InitUpgradeClient instead of NextZwj.
        /// </summary>
        private void StartRecovery()
        {
            try
            {
                this._upgrade.Count = 1;
                if (this._upgrade.IsRunningUpdate)
                {
                    return;
                }
                if (!this._upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> list = this._upgrade.GetSelectRows();
                if (list.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                // Two or more selected rows throw selectOneZwjRecovery, so only list[0] is ever
                // recovered.
                if (list.Count > 1)
                {
                    throw new Exception(Resource.selectOneZwjRecovery);
                }
                foreach (UpdateDevInfo info in list)
                {
                    if (!((info.UpgradeStatus != UpdateZwjStatus.type.ChlRunning) && (info.UpgradeStatus != UpdateZwjStatus.type.ChlWorking)))
                    {
                        throw new Exception(Resource.chlNotFinishWhenRecoveryZwj);
                    }
                    string oldVerStr = info.OldVerStr;
                    ZWjVersion zwjVerType = this._upgrade.GetZwjVerType(oldVerStr);
                    int binSubVer = this._upgrade.GetBinSubVer(oldVerStr);
                    if ((zwjVerType == ZWjVersion.ZWJ_4S_2X) && (binSubVer < 11))
                    {
                        throw new Exception(string.Format(ResourceN.ZwjRecoveryEnable, info.OldDevType, info.DevId, oldVerStr));
                    }
                }
                // Same folder scheme as the 8X conversion: ZWJ/ plus GUID text under Liunx/,
                // created empty for this recovery.
                this._tftpPath = string.Format("ZWJ\\{0}", Common.StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false));
                this._tftpPath = this._tftpPath.Replace(@"\", "/");
                DirectoryInfo tftpDir = new DirectoryInfo("Liunx/" + this._tftpPath);
                tftpDir.Create();
                LogFile.LogHit(string.Format("设备{0} 开始恢复数据", list[0].DevId));
                this._upgrade.InitUpgradeClient(list[0]);
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Action button. Non-reserved modes first refuse devices that recorded data recently.
        /// File-based modes then check the file and the negative-range rule. Finally the click is
        /// dispatched on Typee.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Only modes ordered before reserve run the recent-data check; reserved tasks skip it.
            if (this._upgrade.Typee < ZwjUpgrade.Type.reserve)
            {
                List<UpdateDevInfo> list = this._upgrade.GetSelectRows();
                List<int> uploadingDevIDs = new List<int>();
                foreach (UpdateDevInfo info in list)
                {
                    Device oldDev = info.OldDev;
                    if ((oldDev != null) && this._upgrade.DicLastRecDf.ContainsKey(oldDev.DevUid))
                    {
                        // A device counts when its Uid has an entry in DicLastRecDf no more than
                        // 60 seconds old. For example, 45 s ago blocks and 61 s ago passes. Each
                        // ID is listed only once.
                        if (((DateTime.Now - this._upgrade.DicLastRecDf[oldDev.DevUid]).TotalSeconds <= 60.0) && !uploadingDevIDs.Contains((int) oldDev.DevID))
                        {
                            uploadingDevIDs.Add((int) oldDev.DevID);
                        }
                    }
                }
                if (uploadingDevIDs.Count > 0)
                {
                    string str = string.Empty;
                    // Each ID is followed by 、 and the last one is trimmed, so IDs 3 and 5 give
                    // "3、5" in the dfUploading message.
                    for (int j = 0; j < uploadingDevIDs.Count; j++)
                    {
                        str = str + uploadingDevIDs[j].ToString() + "、";
                    }
                    MessageBox.Show(string.Format(Resource1.dfUploading, str.TrimEnd(new char[] { '、' })));
                    return;
                }
            }
            // Direct, smooth and reserve need a file. Backup, recovery and the HXD8 conversion do
            // not reach these checks.
            if (((this._upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect) || (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)) || (this._upgrade.Typee == ZwjUpgrade.Type.reserve))
            {
                if (string.IsNullOrWhiteSpace(this.txtZwjFile.Text))
                {
                    MessageBox.Show(Resource.upgradeFilePathEmpty);
                    return;
                }
                if (!File.Exists(this.txtZwjFile.Text))
                {
                    MessageBox.Show(Resource.upgradeFileNotExist);
                    return;
                }
                // A temporary Device is given the file name, without extension, as ZwjVer. If its
                // EnableNegativeRange is true while the client's AllowNegativeRange is false, the
                // upgrade stops with upgradeVerTip.
                string path = Path.GetFileNameWithoutExtension(this.txtZwjFile.Text);
                Device device = new Device {
                    ZwjVer = path
                };
                if (device.EnableNegativeRange && !this._upgrade.Client.AllowNegativeRange)
                {
                    MessageBox.Show(Resource.upgradeVerTip);
                    return;
                }
            }
            if (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
            {
                this.StartUpgradeDirect();
            }
            else if (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)
            {
                this.StartUpgradeSmooth();
            }
            else if (this._upgrade.Typee == ZwjUpgrade.Type.BackupData)
            {
                this.StartBackupData();
            }
            else if (this._upgrade.Typee == ZwjUpgrade.Type.Recovery)
            {
                this.StartRecovery();
            }
            else if (this._upgrade.Typee == ZwjUpgrade.Type.Smooth8X)
            {
                this.StartSmooth8X();
            }
            else
            {
                this.StartUpgradeDirect();
            }
        }

        /// <summary>
        /// Loads a file with LoadZwjFile and reads the unsigned 32-bit value at byte offset 512
        /// into _ZwjBinVer. A null buffer returns null and leaves _ZwjBinVer unchanged. With
        /// bLoadDevType, _newDevType is also derived from that value.
        /// </summary>
        private byte[] Load_BinFile(string strUpgradeFilePath, bool bLoadDevType)
        {
            byte[] buffer = this._upgrade.LoadZwjFile(strUpgradeFilePath);
            if (buffer == null)
            {
                return null;
            }
            // The offset is passed by ref to the decoder; its value after the call is not used.
            // The buffer is copied into a List for the decoder, and the array itself is returned.
            int startIndex = 512;
            this._ZwjBinVer = Common.EncodeDecodeBase.DecodeUInt32(buffer.ToList<byte>(), ref startIndex, false);
            if (!bLoadDevType)
            {
                return buffer;
            }
            this._newDevType = this._upgrade.GetNewDevType(this._ZwjBinVer);
            return buffer;
        }

        /// <summary>
        /// Unpacks a zip package into the folder named by a new TFTP path and maps the package
        /// family to the target device type. It then reads release/update/update.img into _zwjBuf,
        /// for HXD2B also reads release/cross_update/u-boot.bin into _bootBuf, and takes the
        /// version text from the first line of release/checkv.img.
        /// </summary>
        private void Load_4S_2XFile(string strUpgradeFilePath)
        {
            // The path keeps its backslash for the decompression call and gets forward slashes
            // only afterwards. Later reads join Liunx\ with the slashed path, and Windows accepts
            // the mixed separators.
            this._tftpPath = string.Format("ZWJ\\{0}", Common.StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false));
            this._upgrade.DecompressionUpgradeFile(this._tftpPath, strUpgradeFilePath);
            this._tftpPath = this._tftpPath.Replace(@"\", "/");
            if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_2X)
            {
                this._newDevType = Common.DevType.type.HXD2B;
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_8X)
            {
                this._newDevType = Common.DevType.type.HXD8;
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_4X)
            {
                this._newDevType = Common.DevType.type.HXD4;
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_5X)
            {
                this._newDevType = Common.DevType.type.HXD5;
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_N)
            {
                // The ZWJ_4S_N family maps to Unknown as its target type.
                this._newDevType = Common.DevType.type.Unknown;
            }
            else
            {
                // Any other family throws. The worker thread turns this into an error message
                // shown after the load.
                throw new Exception(string.Format("暂不支持的升级文件版本:{0}", this.UpgradeFile4SVer));
            }
            string str = "Liunx\\" + this._tftpPath + "/release/update/update.img";
            FileStream input = new FileStream(str, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(input);
            long length = input.Length;
            // A zero-length update.img throws upgradeFileEmpty before any bytes are read.
            if (length <= 0L)
            {
                throw new Exception(Resource.upgradeFileEmpty);
            }
            // The file length is cast to int for ReadBytes, so the whole image is read in one
            // call.
            this._zwjBuf = reader.ReadBytes((int) length);
            if (this._newDevType == Common.DevType.type.HXD2B)
            {
                str = "Liunx\\" + this._tftpPath + "/release/cross_update/u-boot.bin";
                // Passing false keeps _newDevType. The call still overwrites _ZwjBinVer with the
                // value at offset 512 of u-boot.bin.
                this._bootBuf = this.Load_BinFile(str, false);
            }
            // A missing checkv.img leaves _Zwj4SBinVer as it was. Read errors are only logged, and
            // the reader is closed in finally. An empty value later makes
            // CompareUpgradeVersionTypes refuse the .zip.
            StreamReader checkvReader = null;
            try
            {
                str = "Liunx\\" + this._tftpPath + "/release/checkv.img";
                if (File.Exists(str))
                {
                    checkvReader = new StreamReader(str, Encoding.Default);
                    this._Zwj4SBinVer = checkvReader.ReadLine();
                }
            }
            catch (Exception exception)
            {
                LogFile.LogErr("Load4SCheckv " + exception.ToString());
            }
            finally
            {
                if (checkvReader != null)
                {
                    checkvReader.Close();
                }
            }
        }

        /// <summary>
        /// Loads only when no image is cached, so a repeat start with the same file reuses the
        /// bytes. ZWJ_4S_1X goes through Load_BinFile with the device type; the five zip families
        /// go through Load_4S_2XFile.
        /// </summary>
        private void Load_UpgradeFile(string strUpgradeFilePath)
        {
            if ((this._zwjBuf == null) || (this._zwjBuf.Count<byte>() <= 0))
            {
                if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_1X)
                {
                    this._zwjBuf = this.Load_BinFile(strUpgradeFilePath, true);
                }
                else if (((this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_2X) || (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_8X)) || (((this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_4X) || (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_5X)) || (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_N)))
                {
                    this.Load_4S_2XFile(strUpgradeFilePath);
                }
                else
                {
                    // An unknown family is only logged, so _zwjBuf stays null and the checks that
                    // follow decide what happens.
                    LogFile.LogErr(string.Format("暂不支持的文件类型:{0}", this.UpgradeFile4SVer));
                }
            }
        }

        /// <summary>
        /// Checks one row's old version against the new file and sets row.UpdateTypee for the move,
        /// throwing to stop the whole start. bVerBack is only ever set to true here, so after the
        /// loop it is true if any row would go back.
        /// </summary>
        private void CompareUpgradeVersionTypes(UpdateDevInfo row, ref bool bVerBack)
        {
            Device oldDev = row.OldDev;
            string oldVerStr = row.OldVerStr;
            string[] curArr = oldVerStr.Split(new char[] { '.' });
            string newVerStr = Path.GetFileNameWithoutExtension(this.txtZwjFile.Text);
            // A .zip must have produced a checkv version, and the file name without extension must
            // equal it exactly. For example, renaming the zip makes this throw
            // donotRenameUpgradeFileName.
            if (Path.GetExtension(this.txtZwjFile.Text).ToUpper() == ".ZIP")
            {
                if (string.IsNullOrWhiteSpace(this._Zwj4SBinVer))
                {
                    throw new Exception(string.Format(Resource.unableUpgradeFile, new object[0]));
                }
                if (newVerStr != this._Zwj4SBinVer)
                {
                    throw new Exception(string.Format(Resource.donotRenameUpgradeFileName, new object[0]));
                }
            }
            ZWjVersion zwjVerType = this._upgrade.GetZwjVerType(oldVerStr);
            ZWjVersion newVerType = this._upgrade.GetZwjVerType(newVerStr);
            int binSubVer = this._upgrade.GetBinSubVer(oldVerStr);
            int newBinSubVer = this._upgrade.GetBinSubVer(newVerStr);
            // A downgrade is a new family ordered below the old one, or the same family with a
            // smaller sub-version. For example, old 2X sub-version 12 and new 2X sub-version 11
            // set bVerBack.
            if (newVerType < zwjVerType)
            {
                bVerBack = true;
            }
            else if ((newVerType == zwjVerType) && (newBinSubVer < binSubVer))
            {
                bVerBack = true;
            }
            // 1X file: the device must run 1X. Smooth upgrade also refuses a target type ordered
            // below the device's current type.
            if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_1X)
            {
                if (zwjVerType != ZWjVersion.ZWJ_4S_1X)
                {
                    throw new Exception(string.Format(Resource2.UpgradePackageTypeInconsistent, oldDev.DevType, oldDev.DevID));
                }
                if ((this._upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth) && (this._newDevType < oldDev.DevType))
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeSmoothEnable, oldDev.DevType, oldDev.DevID, oldDev.DevType, this._newDevType));
                }
                row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X;
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_2X)
            {
                if (oldDev.DevType != this._newDevType)
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeSmoothEnable, oldDev.DevType, oldDev.DevID, oldDev.DevType, this._newDevType));
                }
                if (newBinSubVer < 11)
                {
                    throw new Exception(string.Format(global::Common.Resource.Resource1.unableUpgradeFile, newVerStr));
                }
                if (zwjVerType == ZWjVersion.ZWJ_4S_1X)
                {
                    row.NewVerInfo = new VersionInfoModel {
                        Version = newVerStr
                    };
                    this._upgrade.Check1XTo2XVersion(curArr, oldDev, row);
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X;
                }
                else
                {
                    if (zwjVerType != ZWjVersion.ZWJ_4S_2X)
                    {
                        throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, new object[] { oldDev.DevType, oldDev.DevID, curArr[0], "4S_2" }));
                    }
                    // Check2XTo2XVersion runs only for old device types ordered after HXD2C, and
                    // it runs before the old sub-version check below.
                    if(row.OldDevType > Common.DevType.type.HXD2C)
                    {
                        row.NewVerInfo = new VersionInfoModel
                        {
                            Version = newVerStr
                        };
                        this._upgrade.Check2XTo2XVersion(curArr, oldDev, row);
                    }
                    if (binSubVer < 11)
                    {
                        throw new Exception(string.Format(ResourceN.unableUpgradeVer, oldDev.DevType, oldDev.DevID, oldVerStr));
                    }
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X;
                }
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_8X)
            {
                // 8X and N files accept only devices already on the same family.
                if (zwjVerType != ZWjVersion.ZWJ_4S_8X)
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, new object[] { oldDev.DevType, oldDev.DevID, curArr[0], "4S_3" }));
                }
                row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_8X_To_8X;
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_N)
            {
                if (zwjVerType != ZWjVersion.ZWJ_4S_N)
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, new object[] { oldDev.DevType, oldDev.DevID, curArr[0], "4S_N" }));
                }
                row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N;
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_4X)
            {
                if (zwjVerType == ZWjVersion.ZWJ_4S_4X)
                {
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_4X;
                }
                else
                {
                    if (zwjVerType != ZWjVersion.ZWJ_4S_2X)
                    {
                        throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, new object[] { oldDev.DevType, oldDev.DevID, curArr[0], "4S_4" }));
                    }
                    row.NewVerInfo = new VersionInfoModel {
                        Version = newVerStr
                    };
                    this._upgrade.Check2XTo4XVersion(curArr, oldDev, row);
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X;
                }
            }
            else if (this.UpgradeFile4SVer == ZWjVersion.ZWJ_4S_5X)
            {
                if (zwjVerType == ZWjVersion.ZWJ_4S_5X)
                {
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_5X_To_5X;
                }
                else
                {
                    if (zwjVerType != ZWjVersion.ZWJ_4S_4X)
                    {
                        throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, new object[] { oldDev.DevType, oldDev.DevID, curArr[0], "4S_5" }));
                    }
                    row.NewVerInfo = new VersionInfoModel {
                        Version = newVerStr
                    };
                    this._upgrade.Check4XTo5XVersion(curArr, oldDev, row);
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X;
                }
            }
            else
            {
                // Any other family, such as one not recognized from the file name, throws
                // invalidFileVersion.
                throw new Exception(Resource.invalidFileVersion);
            }
        }

        /// <summary>
        /// Validates the connection, selection and file, then disables the controls. It either
        /// loads the file on a background thread or goes straight to OnFinishLoadUpgradeFile with
        /// no error, using whatever buffers are cached. It does nothing while a run is active, and
        /// validation failures throw to the caller.
        /// </summary>
        public void StartUpgrade(bool bLoadUpgradeFile = true)
        {
            if (!this._upgrade.IsRunningUpdate)
            {
                if (!this._upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                if (this._upgrade.GetSelectRows().Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                if (string.IsNullOrWhiteSpace(this.txtZwjFile.Text))
                {
                    throw new Exception(Resource.upgradeFilePathEmpty);
                }
                if (!File.Exists(this.txtZwjFile.Text))
                {
                    throw new Exception(Resource.upgradeFileNotExist);
                }
                this.SetEnable(false);
                if (bLoadUpgradeFile)
                {
                    new Thread(new ParameterizedThreadStart(this.RunLoadUpgradeFileThread)) { IsBackground = true }.Start(this.UpgradeFilePath);
                }
                else
                {
                    // Without a load this runs on the caller's thread at once, so _zwjBuf and
                    // _bootBuf must already hold the package.
                    this.OnFinishLoadUpgradeFile(null);
                }
            }
        }

        /// <summary>
        /// Worker body. It first calls BTS.RefreshLanguage with the current language on this
        /// thread, then loads the file and reports null on success or the exception message on
        /// failure.
        /// </summary>
        private void RunLoadUpgradeFileThread(object objUpgradeFilePath)
        {
            try
            {
                BTS.RefreshLanguage(global::Common.BTS.Language, null, false);
                this.Load_UpgradeFile((string) objUpgradeFilePath);
                this.OnFinishLoad(null);
            }
            catch (Exception exception)
            {
                this.OnFinishLoad(exception.Message);
                LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Sends the result to the UI thread with a blocking Invoke. If the form was disposed
        /// meanwhile, the result is dropped and the controls stay disabled.
        /// </summary>
        private void OnFinishLoad(string strErr)
        {
            try
            {
                if (!(this.IsDisposed || !this.IsHandleCreated))
                {
                    DelegateUpdateCurve method = new DelegateUpdateCurve(this.OnFinishLoadUpgradeFile);
                    this.Invoke(method, new object[] { strErr });
                }
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// UI-thread continuation after loading. It validates the package against the selected
        /// rows, stamps each row, checks version pairs, asks for confirmation, then queues a
        /// reserved task or starts the run. Every refusal or error clears both buffers and enables
        /// the controls again, so the next start reloads the file.
        /// </summary>
        private void OnFinishLoadUpgradeFile(object errorText)
        {
            try
            {
                // The worker thread passes its error text, or null. Throwing it here sends it
                // through the shared catch, which clears the buffers, shows the message and
                // enables the controls again.
                if (errorText != null)
                {
                    throw new Exception((string) errorText);
                }
                List<UpdateDevInfo> list = this._upgrade.GetSelectRows();
                // Direct: rows with running or working channels stop everything. When the target
                // type differs from the old one, an online device that already holds the new type
                // with the same ID blocks the upgrade.
                if (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                {
                    foreach (UpdateDevInfo info in list)
                    {
                        if ((info.UpgradeStatus == UpdateZwjStatus.type.ChlRunning) || (info.UpgradeStatus == UpdateZwjStatus.type.ChlWorking))
                        {
                            throw new Exception(Resource.chlNotFinishWhenUpgradeZwj);
                        }
                        if (info.OldDevType != this._newDevType)
                        {
                            Device device = this._upgrade.Client.LookForDev(this._newDevType, info.DevId);
                            if ((device != null) && device.IsOnline)
                            {
                                throw new Exception(string.Format(ResourceN.devExist, new object[] { info.OldDevType, info.DevId, this._newDevType, info.DevId }));
                            }
                        }
                    }
                }
                else if (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)
                {
                    // Smooth upgrade refuses a loaded bin value of exactly 100, before any row is
                    // checked.
                    if (this._ZwjBinVer == 100)
                    {
                        throw new Exception(Resource.binFileCanNotUpgrade);
                    }
                    foreach (UpdateDevInfo info in list)
                    {
                        if ((info.UpgradeStatus == UpdateZwjStatus.type.ChlRunning) || (info.UpgradeStatus == UpdateZwjStatus.type.ChlWorking))
                        {
                            throw new Exception(Resource.chlWorkingWhenUpgradeSmooth);
                        }
                        // Smooth upgrade cannot move a device to a type ordered below its current
                        // one; otherwise it applies the same online-device clash check as direct.
                        if (this._newDevType < info.OldDevType)
                        {
                            throw new Exception(string.Format(Resource2.UpgradeUnable, info.OldDevType, this._newDevType));
                        }
                        if (info.OldDevType != this._newDevType)
                        {
                            Device device = this._upgrade.Client.LookForDev(this._newDevType, info.DevId);
                            if ((device != null) && device.IsOnline)
                            {
                                throw new Exception(string.Format(ResourceN.devExist, new object[] { info.OldDevType, info.DevId, this._newDevType, info.DevId }));
                            }
                        }
                    }
                }
                // Shared load results are copied onto every selected row before any version check,
                // so rows carry them even if a later row throws.
                foreach (UpdateDevInfo info in list)
                {
                    info.NewDevType = this._newDevType;
                    info.ZwjBinVer = this._ZwjBinVer;
                    info.Zwj4SBinVer = this._Zwj4SBinVer;
                }
                bool bVerBack = false;
                // The first row that fails throws and aborts the start. Rows checked before it
                // keep the UpdateTypee just set.
                foreach (UpdateDevInfo info in list)
                {
                    this.CompareUpgradeVersionTypes(info, ref bVerBack);
                }
                if (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                {
                    bool needConfirm = false;
                    foreach (UpdateDevInfo info in list)
                    {
                        UpdateDevInfo.UpdateType updateTypee = info.UpdateTypee;
                        // Confirmation is needed when any row's update type is undefined,
                        // 1X_To_2X, 2X_To_8X or 2X_To_2X. The dialog defaults to No.
                        if (((updateTypee == UpdateDevInfo.UpdateType.undefined) || (updateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X)) || ((updateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X) || (updateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X)))
                        {
                            needConfirm = true;
                            break;
                        }
                    }
                    if (needConfirm && (MessageBox.Show(Resource.UpgradeDirectTip, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes))
                    {
                        this._zwjBuf = null;
                        this._bootBuf = null;
                        this.SetEnable(true);
                        return;
                    }
                }
                if (bVerBack)
                {
                    // Reserved tasks never ask about a downgrade; it is only logged. Other modes
                    // ask, and declining cancels.
                    if (this._upgrade.Typee == ZwjUpgrade.Type.reserve)
                    {
                        LogFile.LogHit(string.Format("预约升级版本回退", new object[0]));
                    }
                    else if (MessageBox.Show(Resource.zwjVerBackTip, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        this._zwjBuf = null;
                        this._bootBuf = null;
                        this.SetEnable(true);
                        return;
                    }
                }
                this.SetEnable(false);
                foreach (UpdateDevInfo info in list)
                {
                    this._upgrade.SetStatus(info, UpdateZwjStatus.type.Wait, "");
                }
                // Reserve becomes reserveWait, the form hides and OnAddTask is raised. Without a
                // listener the type is reset to undefine and Close runs, which FormClosing may
                // still veto.
                if (this._upgrade.Typee == ZwjUpgrade.Type.reserve)
                {
                    this._upgrade.Typee = ZwjUpgrade.Type.reserveWait;
                    this.btnUpdate.Enabled = false;
                    this.Hide();
                    if (this.OnAddTask != null)
                    {
                        this.OnAddTask(this, new EventArgs());
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("无消息回调", new object[0]));
                        this._upgrade.Typee = ZwjUpgrade.Type.undefine;
                        this.Close();
                    }
                }
                else
                {
                    // Other modes start processing the Wait rows through NextZwj.
                    this._upgrade.NextZwj();
                }
            }
            catch (Exception exception)
            {
                this._zwjBuf = null;
                this._bootBuf = null;
                LogFile.LogHit(exception.ToString());
                MessageBox.Show(exception.Message);
                this.SetEnable(true);
            }
        }

        /// <summary>
        /// Checks the selected rows. During a run only rows still Undefine are checked and queued
        /// as Wait; before a run only the check flag changes. The row object comes from the
        /// colDevID cell, which CellValueNeeded fills with the UpdateDevInfo itself.
        /// </summary>
        private void StripMenuItemSelect_Click(object sender, EventArgs e)
        {
            if (!this._upgrade.IsUpdateFinished)
            {
                foreach (DataGridViewRow row in this.dataGridViewProgress.SelectedRows)
                {
                    UpdateDevInfo info = row.Cells[this.colDevID.Index].Value as UpdateDevInfo;
                    if (info != null)
                    {
                        if (this._upgrade.IsRunningUpdate)
                        {
                            if (info.UpgradeStatus == UpdateZwjStatus.type.Undefine)
                            {
                                info.IsChecked = true;
                                this._upgrade.SetStatus(info, UpdateZwjStatus.type.Wait, "");
                            }
                        }
                        else
                        {
                            info.IsChecked = true;
                        }
                    }
                }
                this.dataGridViewProgress.Invalidate();
            }
        }

        /// <summary>
        /// Adds a row for every online device, checking only those that match the initial type and
        /// ID filter. It runs only while connected and idle, then hides its menu item so it cannot
        /// add rows a second time.
        /// </summary>
        private void StripMenuItemShowAllDev_Click(object sender, EventArgs e)
        {
            if ((this._upgrade.Client != null) && this._upgrade.Client.Connected)
            {
                if (!this._upgrade.IsRunningUpdate)
                {
                    List<Device> list = this._upgrade.Client.LookForAllDev(Common.DevType.type.undefined);
                    foreach (Device device in list)
                    {
                        if (device.IsOnline)
                        {
                            UpdateDevInfo item = this._upgrade.AddMiddleDevRow(device, false);
                            if ((device.DevType == this._currDevType) && this._listDevID.Contains(device.DevID))
                            {
                                item.IsChecked = true;
                            }
                        }
                    }
                    this.StripMenuItemShowAllDev.Visible = false;
                    this.dataGridViewProgress.RowCount = this._upgrade.ListUpgradeInfo.Count;
                    this.dataGridViewProgress.Invalidate();
                }
            }
        }

        /// <summary>
        /// Unchecks the selected rows. During a run only rows still in Wait are unchecked and set
        /// back to Undefine, so rows already in progress are not affected.
        /// </summary>
        private void StripMenuItemCancel_Click(object sender, EventArgs e)
        {
            if (!this._upgrade.IsUpdateFinished)
            {
                foreach (DataGridViewRow row in this.dataGridViewProgress.SelectedRows)
                {
                    UpdateDevInfo info = row.Cells[this.colDevID.Index].Value as UpdateDevInfo;
                    if (info != null)
                    {
                        if (this._upgrade.IsRunningUpdate)
                        {
                            if (info.UpgradeStatus == UpdateZwjStatus.type.Wait)
                            {
                                info.IsChecked = false;
                                this._upgrade.SetStatus(info, UpdateZwjStatus.type.Undefine, "");
                            }
                        }
                        else
                        {
                            info.IsChecked = false;
                        }
                    }
                }
                this.dataGridViewProgress.Invalidate();
            }
        }

        /// <summary>
        /// The menu never opens for the HXD8 conversion or after the run has finished. In reserved
        /// modes it is blocked while running; otherwise it opens without the show-all item.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (this._upgrade.Typee == ZwjUpgrade.Type.Smooth8X)
            {
                e.Cancel = true;
            }
            else if (this._upgrade.IsUpdateFinished)
            {
                e.Cancel = true;
            }
            else if (this._upgrade.Typee >= ZwjUpgrade.Type.reserve)
            {
                if (this._upgrade.IsRunningUpdate)
                {
                    e.Cancel = true;
                }
                else
                {
                    this.StripMenuItemShowAllDev.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets Typee from the selected text unless a reserved mode is locked in, and turns file
        /// selection off for backup and recovery. It then recomputes ChlRunning or Undefine for
        /// rows that are Undefine, ChlRunning, ChlWorking or Wait, by scanning the old device's
        /// channels under the rules of the new mode.
        /// </summary>
        private void comboBoxUpgradeStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this._upgrade.Typee >= ZwjUpgrade.Type.reserve)
                {
                    return;
                }
                this._upgrade.Typee = ZwjUpgrade.TextToType(this.comboBoxUpgradeStyle.Text);
                if ((this._upgrade.Typee == ZwjUpgrade.Type.BackupData) || (this._upgrade.Typee == ZwjUpgrade.Type.Recovery))
                {
                    // Backup and recovery use no file, so the path is cleared and the button reads
                    // OK.
                    this.btnSelZwjFile.Enabled = false;
                    this.txtZwjFile.Text = "";
                    this.btnUpdate.Text = Resource.ok;
                }
                else
                {
                    this.btnSelZwjFile.Enabled = true;
                    this.btnUpdate.Text = Resource.upgrade;
                }
                foreach (UpdateDevInfo info in this._upgrade.ListUpgradeInfo)
                {
                    if (((info.UpgradeStatus == UpdateZwjStatus.type.Undefine) || (info.UpgradeStatus == UpdateZwjStatus.type.ChlRunning)) || ((info.UpgradeStatus == UpdateZwjStatus.type.ChlWorking) || (info.UpgradeStatus == UpdateZwjStatus.type.Wait)))
                    {
                        Device oldDev = info.OldDev;
                        if (oldDev == null)
                        {
                            continue;
                        }
                        List<Channel> list = this._upgrade.Client.LookForChls(oldDev.DevType, oldDev.DevID);
                        bool bRunningChl = false;
                        ZWjVersion zwjOldVerType = this._upgrade.GetZwjOldVerType(info);
                        foreach (Channel channel in list)
                        {
                            // Direct: for a 1X device, channels whose work type allows an update
                            // are skipped and any other channel blocks. For later versions only a
                            // running channel blocks.
                            if (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                            {
                                if ((zwjOldVerType == ZWjVersion.ZWJ_4S_1X) && WorkType.AllowUpdate(channel.WorkTypee))
                                {
                                    continue;
                                }
                                if (zwjOldVerType != ZWjVersion.ZWJ_4S_1X)
                                {
                                    if (!channel.IsRunning)
                                    {
                                        continue;
                                    }
                                    bRunningChl = true;
                                    break;
                                }
                                bRunningChl = true;
                                break;
                            }
                            // Recovery: any channel whose work type does not allow an update
                            // blocks the row.
                            if (this._upgrade.Typee == ZwjUpgrade.Type.Recovery)
                            {
                                if (WorkType.AllowUpdate(channel.WorkTypee))
                                {
                                    continue;
                                }
                                bRunningChl = true;
                                break;
                            }
                            // Smooth and backup block only on a running channel. Any other mode,
                            // such as the HXD8 conversion, never blocks.
                            if ((this._upgrade.Typee != ZwjUpgrade.Type.UpgradeSmooth) && (this._upgrade.Typee != ZwjUpgrade.Type.BackupData))
                            {
                                continue;
                            }
                            if (channel.IsRunning)
                            {
                                bRunningChl = true;
                                break;
                            }
                        }
                        // Rows that were in Wait also end up ChlRunning or Undefine, so changing
                        // the mode takes them out of the queue.
                        if (bRunningChl)
                        {
                            this._upgrade.SetStatus(info, UpdateZwjStatus.type.ChlRunning, "");
                            continue;
                        }
                        this._upgrade.SetStatus(info, UpdateZwjStatus.type.Undefine, "");
                    }
                }
                this.dataGridViewProgress.Invalidate();
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Runs one row's step for the current mode. A row without OldDev fails with devNull.
        /// Backup, smooth and the HXD8 conversion use RunSetDevInfo with the old type; recovery
        /// uses RunSetCurSvrFileVersion; direct and any other mode use RunUpgradeDirect.
        /// </summary>
        public void RunNextZwj(UpdateDevInfo row)
        {
            try
            {
                if (row.OldDev == null)
                {
                    this._upgrade.SetStatus(row, UpdateZwjStatus.type.Failed, Resource.devNull);
                    return;
                }
                // The form-wide target type overwrites the row's value before the step runs.
                row.NewDevType = this._newDevType;
                if ((this._upgrade.Typee == ZwjUpgrade.Type.BackupData) || (this._upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth) || (this._upgrade.Typee == ZwjUpgrade.Type.Smooth8X))
                {
                    this._upgrade.RunSetDevInfo(row, row.OldDev.DevType, false);
                }
                else if (this._upgrade.Typee == ZwjUpgrade.Type.Recovery)
                {
                    this._upgrade.RunSetCurSvrFileVersion(row);
                }
                else
                {
                    this._upgrade.RunUpgradeDirect(row);
                }
                // The action log entry, with type-ID and file name, is written only when the step
                // returns without throwing. Exceptions are logged and not rethrown.
                LogAction.WriteLine(LogAction.LogType.upgradeDev, this._upgrade.User, string.Format("{0}-{1}", row.OldDev.DevType, row.OldDev.DevID), new List<Channel>(), Path.GetFileName(this.txtZwjFile.Text));
            }
            catch (Exception exception)
            {
                LogFile.LogErr(string.Format("RunNextZwj {0}", exception.ToString()));
            }
        }

        /// <summary>
        /// These getters ignore their row argument and return form-wide values, so every row in one
        /// run gets the same boot image, package image and TFTP folder.
        /// </summary>
        public byte[] GetBoostBuf(UpdateDevInfo updateInfo)
        {
            return this._bootBuf;
        }

        public string GetTftpPath(UpdateDevInfo updateInfo)
        {
            return this._tftpPath;
        }

        public byte[] GetZwjBuf(UpdateDevInfo updateInfo)
        {
            return this._zwjBuf;
        }

        /// <summary>
        /// Uses Invoke so it can be called from either thread; it needs a created handle.
        /// </summary>
        public void SetEnable(bool bEnable)
        {
            base.Invoke(new Action(delegate {
                if ((this._upgrade.Typee == ZwjUpgrade.Type.BackupData) || (this._upgrade.Typee == ZwjUpgrade.Type.Recovery))
                {
                    this.btnSelZwjFile.Enabled = false;
                }
                else
                {
                    this.btnSelZwjFile.Enabled = bEnable;
                }
                this.btnSelZwjFile.Enabled = bEnable;
                this.btnUpdate.Enabled = bEnable;
                // While disabled, the grid is read-only, so check boxes cannot change during a
                // load or a run.
                this.dataGridViewProgress.ReadOnly = !bEnable;
            }));
        }

        /// <summary>
        /// Virtual-mode cell provider that reads ListUpgradeInfo by row index. Negative indices and
        /// rows past the end of the list are ignored. Errors are logged so one bad cell does not
        /// break painting.
        /// </summary>
        private void dataGridViewProgress_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (!(((e.RowIndex < 0) || (e.ColumnIndex < 0)) || (e.RowIndex >= this._upgrade.ListUpgradeInfo.Count)))
                {
                    UpdateDevInfo info = this._upgrade.ListUpgradeInfo[e.RowIndex];
                    DataGridViewCell cell = this.dataGridViewProgress.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (e.ColumnIndex == this.colIndexx.Index)
                    {
                        // The index column is 1-based, so row 0 shows 1.
                        e.Value = e.RowIndex + 1;
                    }
                    else if (e.ColumnIndex == this.colCheck.Index)
                    {
                        e.Value = info.IsChecked;
                    }
                    else if (e.ColumnIndex == this.colDevType.Index)
                    {
                        // Shows "Old->New" when the types differ, for example HXD2B->HXD8, and the
                        // single type otherwise.
                        if (info.NewDevType == info.OldDevType)
                        {
                            e.Value = info.OldDevType.ToString();
                        }
                        else
                        {
                            e.Value = string.Format("{0}->{1}", info.OldDevType, info.NewDevType);
                        }
                    }
                    else if (e.ColumnIndex == this.colDevID.Index)
                    {
                        // The UpdateDevInfo itself is the cell value; the grid shows its ToString.
                        // The menu and validation handlers read this cell to get the row back.
                        e.Value = info;
                    }
                    else if (e.ColumnIndex == this.colDevIP.Index)
                    {
                        e.Value = info.DevIP;
                    }
                    else if (e.ColumnIndex == this.colGuid.Index)
                    {
                        // A GuidTip turns the GUID red and sets a tooltip. The style is reset to
                        // the grid defaults otherwise, because cell styles persist between
                        // requests.
                        e.Value = info.GUID;
                        if (!string.IsNullOrWhiteSpace(info.GuidTip))
                        {
                            cell.ToolTipText = info.GuidTip;
                            cell.Style.ForeColor = Color.Red;
                            cell.Style.SelectionForeColor = Color.Red;
                        }
                        else
                        {
                            cell.ToolTipText = string.Empty;
                            cell.Style.ForeColor = this.dataGridViewProgress.DefaultCellStyle.ForeColor;
                            cell.Style.SelectionForeColor = this.dataGridViewProgress.DefaultCellStyle.SelectionForeColor;
                        }
                    }
                    else if (e.ColumnIndex == this.colOldVer.Index)
                    {
                        e.Value = info.OldVerStr;
                    }
                    else if (e.ColumnIndex == this.colNewVer.Index)
                    {
                        e.Value = info.NewVerStr;
                    }
                    else if (e.ColumnIndex == this.colProrress.Index)
                    {
                        e.Value = info.Progress;
                    }
                    else if (e.ColumnIndex == this.colStatus.Index)
                    {
                        // With a tooltip the status reads status(tip); without one, only the
                        // status text.
                        if (!string.IsNullOrWhiteSpace(info.ToolTip))
                        {
                            e.Value = UpdateZwjStatus.Text(info.UpgradeStatus) + "(" + info.ToolTip + ")";
                        }
                        else
                        {
                            e.Value = UpdateZwjStatus.Text(info.UpgradeStatus);
                        }
                        cell.ToolTipText = info.ToolTip;
                        // Red for any tooltip, a failure or a blocking channel; green for Finish;
                        // grid defaults otherwise.
                        if ((!string.IsNullOrWhiteSpace(info.ToolTip) || (info.UpgradeStatus == UpdateZwjStatus.type.Failed)) || ((info.UpgradeStatus == UpdateZwjStatus.type.ChlRunning) || (info.UpgradeStatus == UpdateZwjStatus.type.ChlWorking)))
                        {
                            cell.Style.ForeColor = Color.Red;
                            cell.Style.SelectionForeColor = Color.Red;
                        }
                        else if (info.UpgradeStatus == UpdateZwjStatus.type.Finish)
                        {
                            cell.Style.ForeColor = Color.Green;
                            cell.Style.SelectionForeColor = Color.Green;
                        }
                        else
                        {
                            cell.Style.ForeColor = this.dataGridViewProgress.DefaultCellStyle.ForeColor;
                            cell.Style.SelectionForeColor = this.dataGridViewProgress.DefaultCellStyle.SelectionForeColor;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Reports the end of a run. Off the UI thread it re-posts itself with BeginInvoke. It
        /// starts a 120 s (120000 ms) timer, and unless NoMessageBox is set it shows one Tip that
        /// lists the failed rows' Info() joined by commas in red, or a success text.
        /// </summary>
        public void ShowTip()
        {
            if (!this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    base.BeginInvoke(new DelegateCheckFinish(this.ShowTip));
                }
                else
                {
                    // A new timer is created on every call and assigned to the same field.
                    this._timerVer = new System.Timers.Timer(120000);
                    this._timerVer.Elapsed += new System.Timers.ElapsedEventHandler(this.Timer_Elapsed);
                    this._timerVer.Enabled = true;
                    if (!this._upgrade.NoMessageBox)
                    {
                        // The tip is built only once per form, so a later call starts the timer
                        // but shows no new tip.
                        if (this._tip == null)
                        {
                            this._tip = new Tip();
                            if (this._upgrade.Typee == ZwjUpgrade.Type.BackupData)
                            {
                                string tipMsg = string.Empty;
                                List<UpdateDevInfo> failedRows = this._upgrade.GetFailedRow();
                                if (failedRows.Count > 0)
                                {
                                    tipMsg = string.Format(Resource1.BackupDataFinishFailedDev, string.Join(",", from p in failedRows select p.Info()));
                                    this._tip.TipMsgColor = Color.Red;
                                }
                                else
                                {
                                    tipMsg = Resource.BackupDataFinish;
                                }
                                this._tip.Text = Resource.backupData;
                                this._tip.TipMsg = tipMsg;
                            }
                            else if (this._upgrade.Typee == ZwjUpgrade.Type.Recovery)
                            {
                                string tipMsg = string.Empty;
                                List<UpdateDevInfo> failedRows = this._upgrade.GetFailedRow();
                                if (failedRows.Count > 0)
                                {
                                    tipMsg = string.Format(Resource1.RecoveryFinishFailedDev, string.Join(",", from p in failedRows select p.Info()));
                                    this._tip.TipMsgColor = Color.Red;
                                }
                                else
                                {
                                    tipMsg = Resource.RecoveryFinish;
                                }
                                this._tip.Text = Resource.recoveryData;
                                this._tip.TipMsg = tipMsg;
                            }
                            else
                            {
                                string tipMsg = string.Empty;
                                List<UpdateDevInfo> failedRows = this._upgrade.GetFailedRow();
                                if (failedRows.Count > 0)
                                {
                                    tipMsg = string.Format(Resource1.UpgradeFinishFailedDev, string.Join(",", from p in failedRows select p.Info()));
                                    this._tip.TipMsgColor = Color.Red;
                                }
                                else
                                {
                                    tipMsg = Resource.upgradeFinish;
                                }
                                this._tip.Text = Resource.upgradeZwj;
                                this._tip.TipMsg = tipMsg;
                            }
                            // 24 * 60 * 60 * 1000 = 86,400,000 ms, so the tip's timer is set to
                            // one day.
                            this._tip.Timer = 24 * 60 * 60 * 1000;
                            this._tip.Show();
                            LogFile.LogHit(Resource.upgradeFinish);
                        }
                    }
                    else
                    {
                        LogFile.LogHit(Resource.upgradeFinish);
                    }
                }
            }
        }

        /// <summary>
        /// Timer ticks arrive on a pool thread, so the handler re-enters itself on the UI thread
        /// with Invoke. There it releases the upgrade if the run has finished and stops the timer,
        /// so only the first tick does anything.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        base.Invoke(new System.Timers.ElapsedEventHandler(this.Timer_Elapsed), new object[] { sender, e });
                    }
                    else
                    {
                        if (this._upgrade.IsUpdateFinished)
                        {
                            this._upgrade.Release();
                        }
                        this._timerVer.Stop();
                    }
                }
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Copies the check box's formatted value into the row's IsChecked. The cast assumes the
        /// check column, which always yields a bool.
        /// </summary>
        private void dataGridViewProgress_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == this.colCheck.Index)
                {
                    UpdateDevInfo info = this.dataGridViewProgress.Rows[e.RowIndex].Cells[this.colDevID.Index].Value as UpdateDevInfo;
                    if (info != null)
                    {
                        info.IsChecked = (bool) e.FormattedValue;
                    }
                }
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Commits a check box edit as soon as the cell becomes dirty, instead of waiting for the
        /// user to leave the cell.
        /// </summary>
        private void dataGridViewProgress_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridViewProgress.IsCurrentCellDirty)
                {
                    this.dataGridViewProgress.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception exception)
            {
                LogFile.LogErr(exception.ToString());
            }
        }

        /// <summary>
        /// Designer layout. The grid runs in VirtualMode with columns in the order CellValueNeeded
        /// serves, and this method wires the context menu, grid, button, combo and form events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ZwjUpdateAll));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.lblUpgradeStyle = new System.Windows.Forms.Label();
            this.comboBoxUpgradeStyle = new System.Windows.Forms.ComboBox();
            this.panelTask = new System.Windows.Forms.Panel();
            this.dataGridViewProgress = new CommonCtrl.DataGridViewNF();
            this.colIndexx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDevType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOldVer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewVer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProrress = new DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.StripMenuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemShowAllDev = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnSelZwjFile = new System.Windows.Forms.Button();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtZwjFile = new System.Windows.Forms.TextBox();
            this.lblSvrStatus = new System.Windows.Forms.Label();
            this.lblSvrIP = new System.Windows.Forms.Label();
            this.txtSvrIP = new System.Windows.Forms.TextBox();
            this.panelEx1.SuspendLayout();
            this.panelTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProgress)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.lblUpgradeStyle);
            this.panelEx1.Controls.Add(this.comboBoxUpgradeStyle);
            this.panelEx1.Controls.Add(this.panelTask);
            this.panelEx1.Controls.Add(this.btnUpdate);
            this.panelEx1.Controls.Add(this.btnSelZwjFile);
            this.panelEx1.Controls.Add(this.lblFile);
            this.panelEx1.Controls.Add(this.txtZwjFile);
            this.panelEx1.Controls.Add(this.lblSvrStatus);
            this.panelEx1.Controls.Add(this.lblSvrIP);
            this.panelEx1.Controls.Add(this.txtSvrIP);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1236, 512);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // lblUpgradeStyle
            // 
            this.lblUpgradeStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUpgradeStyle.AutoSize = true;
            this.lblUpgradeStyle.Location = new System.Drawing.Point(345, 460);
            this.lblUpgradeStyle.Name = "lblUpgradeStyle";
            this.lblUpgradeStyle.Size = new System.Drawing.Size(59, 12);
            this.lblUpgradeStyle.TabIndex = 11;
            this.lblUpgradeStyle.Text = "升级方式:";
            // 
            // comboBoxUpgradeStyle
            // 
            this.comboBoxUpgradeStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxUpgradeStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUpgradeStyle.FormattingEnabled = true;
            this.comboBoxUpgradeStyle.ItemHeight = 12;
            this.comboBoxUpgradeStyle.Location = new System.Drawing.Point(441, 455);
            this.comboBoxUpgradeStyle.Name = "comboBoxUpgradeStyle";
            this.comboBoxUpgradeStyle.Size = new System.Drawing.Size(127, 20);
            this.comboBoxUpgradeStyle.TabIndex = 10;
            this.comboBoxUpgradeStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxUpgradeStyle_SelectedIndexChanged);
            // 
            // panelTask
            // 
            this.panelTask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTask.Controls.Add(this.dataGridViewProgress);
            this.panelTask.Location = new System.Drawing.Point(12, 12);
            this.panelTask.Name = "panelTask";
            this.panelTask.Size = new System.Drawing.Size(1212, 433);
            this.panelTask.TabIndex = 9;
            // 
            // dataGridViewProgress
            // 
            this.dataGridViewProgress.AllowUserToAddRows = false;
            this.dataGridViewProgress.AllowUserToResizeRows = false;
            this.dataGridViewProgress.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewProgress.bIntervalColor = false;
            this.dataGridViewProgress.bNeedDisableGray = false;
            this.dataGridViewProgress.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewProgress.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            style.Font = new System.Drawing.Font("微软雅黑", 9F);
            style.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewProgress.ColumnHeadersDefaultCellStyle = style;
            this.dataGridViewProgress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProgress.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndexx,
            this.colCheck,
            this.colDevType,
            this.colDevID,
            this.colDevIP,
            this.colGuid,
            this.colOldVer,
            this.colNewVer,
            this.colProrress,
            this.colStatus});
            this.dataGridViewProgress.ContextMenuStrip = this.contextMenuStrip1;
            style2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = System.Drawing.SystemColors.Window;
            style2.Font = new System.Drawing.Font("微软雅黑", 9F);
            style2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            style2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            style2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            style2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewProgress.DefaultCellStyle = style2;
            this.dataGridViewProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewProgress.EnableCellValueChanged = true;
            this.dataGridViewProgress.EnableHeadersVisualStyles = false;
            this.dataGridViewProgress.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewProgress.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewProgress.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewProgress.Name = "dataGridViewProgress";
            this.dataGridViewProgress.ReDrawHead = false;
            style3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = System.Drawing.SystemColors.Control;
            style3.Font = new System.Drawing.Font("微软雅黑", 9F);
            style3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            style3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            style3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            style3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewProgress.RowHeadersDefaultCellStyle = style3;
            this.dataGridViewProgress.RowHeadersVisible = false;
            this.dataGridViewProgress.RowTemplate.Height = 23;
            this.dataGridViewProgress.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewProgress.Size = new System.Drawing.Size(1212, 433);
            this.dataGridViewProgress.TabIndex = 2;
            this.dataGridViewProgress.VirtualMode = true;
            this.dataGridViewProgress.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewProgress_CellValidating);
            this.dataGridViewProgress.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewProgress_CellValueNeeded);
            this.dataGridViewProgress.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewProgress_CurrentCellDirtyStateChanged);
            // 
            // colIndexx
            // 
            this.colIndexx.HeaderText = "序号";
            this.colIndexx.Name = "colIndexx";
            this.colIndexx.ReadOnly = true;
            this.colIndexx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIndexx.Width = 50;
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "选择";
            this.colCheck.Name = "colCheck";
            this.colCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCheck.Width = 50;
            // 
            // colDevType
            // 
            this.colDevType.HeaderText = "设备类型";
            this.colDevType.Name = "colDevType";
            this.colDevType.ReadOnly = true;
            this.colDevType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDevID
            // 
            this.colDevID.HeaderText = "设备号";
            this.colDevID.Name = "colDevID";
            this.colDevID.ReadOnly = true;
            this.colDevID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevID.Width = 50;
            // 
            // colDevIP
            // 
            this.colDevIP.HeaderText = "设备IP";
            this.colDevIP.Name = "colDevIP";
            this.colDevIP.ReadOnly = true;
            this.colDevIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colGuid
            // 
            this.colGuid.HeaderText = "GUID";
            this.colGuid.Name = "colGuid";
            this.colGuid.ReadOnly = true;
            this.colGuid.Width = 240;
            // 
            // colOldVer
            // 
            this.colOldVer.HeaderText = "升级前版本";
            this.colOldVer.Name = "colOldVer";
            this.colOldVer.ReadOnly = true;
            this.colOldVer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOldVer.Width = 170;
            // 
            // colNewVer
            // 
            this.colNewVer.HeaderText = "升级后版本";
            this.colNewVer.Name = "colNewVer";
            this.colNewVer.ReadOnly = true;
            this.colNewVer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNewVer.Width = 170;
            // 
            // colProrress
            // 
            this.colProrress.HeaderText = "进度";
            this.colProrress.MinimumWidth = 99;
            this.colProrress.Name = "colProrress";
            this.colProrress.ReadOnly = true;
            this.colProrress.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colProrress.Text = null;
            this.colProrress.Width = 99;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colStatus.HeaderText = "升级状态";
            this.colStatus.MinimumWidth = 140;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItemSelect,
            this.StripMenuItemCancel,
            this.StripMenuItemShowAllDev});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 70);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // StripMenuItemSelect
            // 
            this.StripMenuItemSelect.Name = "StripMenuItemSelect";
            this.StripMenuItemSelect.Size = new System.Drawing.Size(148, 22);
            this.StripMenuItemSelect.Text = "选择";
            this.StripMenuItemSelect.Click += new System.EventHandler(this.StripMenuItemSelect_Click);
            // 
            // StripMenuItemCancel
            // 
            this.StripMenuItemCancel.Name = "StripMenuItemCancel";
            this.StripMenuItemCancel.Size = new System.Drawing.Size(148, 22);
            this.StripMenuItemCancel.Text = "取消";
            this.StripMenuItemCancel.Click += new System.EventHandler(this.StripMenuItemCancel_Click);
            // 
            // StripMenuItemShowAllDev
            // 
            this.StripMenuItemShowAllDev.Name = "StripMenuItemShowAllDev";
            this.StripMenuItemShowAllDev.Size = new System.Drawing.Size(148, 22);
            this.StripMenuItemShowAllDev.Text = "显示所有设备";
            this.StripMenuItemShowAllDev.Click += new System.EventHandler(this.StripMenuItemShowAllDev_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(1150, 454);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(74, 49);
            this.btnUpdate.TabIndex = 8;
            this.btnUpdate.Text = "升级";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnSelZwjFile
            // 
            this.btnSelZwjFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelZwjFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelZwjFile.Location = new System.Drawing.Point(1065, 481);
            this.btnSelZwjFile.Name = "btnSelZwjFile";
            this.btnSelZwjFile.Size = new System.Drawing.Size(28, 23);
            this.btnSelZwjFile.TabIndex = 7;
            this.btnSelZwjFile.Text = "...";
            this.btnSelZwjFile.Click += new System.EventHandler(this.btnSelZwjFile_Click);
            // 
            // lblFile
            // 
            this.lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(13, 487);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(59, 12);
            this.lblFile.TabIndex = 6;
            this.lblFile.Text = "升级文件:";
            // 
            // txtZwjFile
            // 
            this.txtZwjFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZwjFile.Location = new System.Drawing.Point(103, 482);
            this.txtZwjFile.Name = "txtZwjFile";
            this.txtZwjFile.ReadOnly = true;
            this.txtZwjFile.Size = new System.Drawing.Size(959, 21);
            this.txtZwjFile.TabIndex = 5;
            // 
            // lblSvrStatus
            // 
            this.lblSvrStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSvrStatus.AutoSize = true;
            this.lblSvrStatus.Location = new System.Drawing.Point(237, 460);
            this.lblSvrStatus.Name = "lblSvrStatus";
            this.lblSvrStatus.Size = new System.Drawing.Size(29, 12);
            this.lblSvrStatus.TabIndex = 4;
            this.lblSvrStatus.Text = "断开";
            // 
            // lblSvrIP
            // 
            this.lblSvrIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSvrIP.AutoSize = true;
            this.lblSvrIP.Location = new System.Drawing.Point(13, 460);
            this.lblSvrIP.Name = "lblSvrIP";
            this.lblSvrIP.Size = new System.Drawing.Size(59, 12);
            this.lblSvrIP.TabIndex = 1;
            this.lblSvrIP.Text = "服务器IP:";
            // 
            // txtSvrIP
            // 
            this.txtSvrIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSvrIP.Location = new System.Drawing.Point(103, 454);
            this.txtSvrIP.Name = "txtSvrIP";
            this.txtSvrIP.ReadOnly = true;
            this.txtSvrIP.Size = new System.Drawing.Size(126, 21);
            this.txtSvrIP.TabIndex = 0;
            // 
            // ZwjUpdateAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(1236, 512);
            this.Controls.Add(this.panelEx1);
            this.Icon = ((System.Drawing.Icon)(manager.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ZwjUpdateAll";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中位机升级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZwjUpdateAll_FormClosing);
            this.Load += new System.EventHandler(this.ZwjUpdate_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelTask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProgress)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public List<ushort> ListDevID
        {
            get
            {
                return this._listDevID;
            }
        }

        /// <summary>
        /// Setting a non-empty buffer makes Load_UpgradeFile skip reading the file.
        /// </summary>
        public byte[] ZwjBuf
        {
            get
            {
                return this._zwjBuf;
            }
            set
            {
                this._zwjBuf = value;
            }
        }

        public byte[] BootBuf
        {
            get
            {
                return this._bootBuf;
            }
            set
            {
                this._bootBuf = value;
            }
        }

        public uint ZwjBinVer
        {
            get
            {
                return this._ZwjBinVer;
            }
            set
            {
                this._ZwjBinVer = value;
            }
        }

        public Common.DevType.type NewDevType
        {
            get
            {
                return this._newDevType;
            }
            set
            {
                this._newDevType = value;
            }
        }

        public string Zwj4SBinVer
        {
            get
            {
                return this._Zwj4SBinVer;
            }
            set
            {
                this._Zwj4SBinVer = value;
            }
        }

        public Dictionary<int, bool> DicFixPrepared
        {
            get
            {
                return this._dicFixPrepared;
            }
        }

        public SystemSet.StartMode StartMode
        {
            get
            {
                return this._startMode;
            }
            set
            {
                this._startMode = value;
            }
        }

        /// <summary>
        /// Backed directly by the text box, so it must be read on the UI thread. The start methods
        /// pass it to the worker as an argument.
        /// </summary>
        public string UpgradeFilePath
        {
            get
            {
                return this.txtZwjFile.Text;
            }
            set
            {
                this.txtZwjFile.Text = value;
            }
        }

        /// <summary>
        /// Walks the grid rows and returns the OldDev of each checked row with a device cell.
        /// Values come through CellValueNeeded, which supplies IsChecked as a bool for the cast.
        /// </summary>
        public List<Device> ListUpgradeZwj
        {
            get
            {
                List<Device> list = new List<Device>();
                foreach (DataGridViewRow row in (IEnumerable) this.dataGridViewProgress.Rows)
                {
                    if (((bool) row.Cells[this.colCheck.Name].Value) && (row.Cells[this.colDevID.Name].Value != null))
                    {
                        list.Add(((UpdateDevInfo) row.Cells[this.colDevID.Name].Value).OldDev);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Set when a file is picked; chooses the loader and the comparison branch.
        /// </summary>
        public ZWjVersion UpgradeFile4SVer
        {
            get
            {
                return this._upgradeFile4SVer;
            }
            set
            {
                this._upgradeFile4SVer = value;
            }
        }

        /// <summary>
        /// Relative TFTP folder under Liunx, with forward slashes, shared by all rows of the
        /// current run.
        /// </summary>
        public string TftpPath
        {
            get
            {
                return this._tftpPath;
            }
            set
            {
                this._tftpPath = value;
            }
        }

        public ZwjUpgrade Upgrade
        {
            get
            {
                return this._upgrade;
            }
        }

        /// <summary>
        /// Signature ShowTip uses to re-post itself with BeginInvoke.
        /// </summary>
        private delegate void DelegateCheckFinish();

        /// <summary>
        /// Signature OnFinishLoad uses to Invoke OnFinishLoadUpgradeFile with the error text, or
        /// null.
        /// </summary>
        private delegate void DelegateUpdateCurve(object obj);
    }
}
