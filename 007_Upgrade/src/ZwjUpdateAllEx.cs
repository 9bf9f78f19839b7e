/*
 * A Windows Forms window drives firmware upgrades of "middle" devices, working with a ZwjUpgrade
 * instance that owns the device rows, their status and the actual transfer. On load it lists the
 * online devices, asks the version server for the newest build of each, and fills a virtual-mode
 * grid from ZwjUpgrade.ListUpgradeInfo. Pressing the button checks channel and upload state, then
 * a background thread downloads each distinct version file into the DevVersion folder. Back on the
 * UI thread, every selected row is unpacked and validated and its status set to Wait before
 * ZwjUpgrade.NextZwj starts the sequence. Through the IUpgrade members, ZwjUpgrade calls back for
 * validation, for running each device and for the image buffers and unpack paths cached per
 * version.
 */
namespace Upgrade
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Timers;
    using System.Threading.Tasks;
    using Common;
    using Network;
    using Common.SysSet;
    using Common.Helper;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Net.NetworkInformation;
    using Common.Resource;

    public class ZwjUpdateAllEx : Form, IUpgrade
    {
        /// <summary>
        /// Created in the constructor and never replaced; the form reads and changes its Typee,
        /// rows and client state, and that object calls back into this form.
        /// </summary>
        private ZwjUpgrade _upgrade;
        /// <summary>
        /// Finish notice created by ShowTip at most once; FormClosing hides and closes it if it is
        /// still visible.
        /// </summary>
        protected Tip _tip;
        /// <summary>
        /// Two-minute one-shot timer started by ShowTip; its Elapsed handler releases the upgrade
        /// object once all updates are finished.
        /// </summary>
        private System.Timers.Timer _timerVer = null;
        /// <summary>
        /// 本方主控外单设备升级管理类
        /// </summary>
        public ZwjUpgrade Upgrade
        {
            get { return _upgrade; }
        }
        /// <summary>
        /// 手动下载程序文件路径
        /// </summary>
        private string _devVersionDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DevVersion");
        /// <summary>
        /// 可升级程序缓存
        /// </summary>
        private Dictionary<string, byte[]> _bootBufDic = new Dictionary<string, byte[]>();
        /// <summary>
        /// Main image bytes keyed by version string; a row whose version is already cached is not
        /// read from disk again.
        /// </summary>
        private Dictionary<string, byte[]> _zwjBufDic = new Dictionary<string, byte[]>();
        /// <summary>
        /// Unpack folder for each version, stored with forward slashes; GetTftpPath hands it to the
        /// upgrade object.
        /// </summary>
        private Dictionary<string, string> _tftpPathDic = new Dictionary<string, string>();

        /// <summary>
        /// The refresh handler is attached before InitializeComponent, so the handler checks
        /// IsHandleCreated before it touches controls; RefreshLanguage must come after
        /// InitializeComponent because it writes to them.
        /// </summary>
        public ZwjUpdateAllEx(Network.Client client, Device device = null)
        {
            _upgrade = new ZwjUpgrade(client, this, device);
            _upgrade.OnRefresh += new EventHandler(_upgrade_OnRefresh);
            InitializeComponent();
            RefreshLanguage();
            Icon = ProgramImage.Icon;
        }
        private void RefreshLanguage()
        {
            Text = Resource.upgradeZwj;
            lblSvrIP.Text = Resource.svrIP;
            lblSvrStatus.Text = Resource.disconnect;
            lblUpgradeStyle.Text = Resource.UpgradeStyle;
            // The current choice survives a language refresh; with nothing selected yet it
            // defaults to index 1, the smooth upgrade.
            int index = comboBoxUpgradeStyle.SelectedIndex;
            if (index < 0)
            {
                index = 1;
            }
            // Item order has to match the ZwjUpgrade.Type values, because the change handler casts
            // SelectedIndex straight to that enum (0 direct, 1 smooth).
            comboBoxUpgradeStyle.Items.Clear();
            comboBoxUpgradeStyle.Items.Insert(0, Resource.upgradeDirect);
            comboBoxUpgradeStyle.Items.Insert(1, Resource.upgradeSmooth);
            // Setting SelectedIndex raises SelectedIndexChanged, which writes Typee and recomputes
            // every row's channel status.
            comboBoxUpgradeStyle.SelectedIndex = index;
            btnUpdate.Text = Resource.upgrade;

            labDownloadProgress.Text = Resource.downloadProgress;

            colIndexx.HeaderText = Resource.index;
            colCheck.HeaderText = Resource.select;
            colDevType.HeaderText = Resource.devType;
            colDevID.HeaderText = Resource.devID;
            colDevIP.HeaderText = Resource.zwjIP;
            colOldVer.HeaderText = Resource.oldVer;
            colNewVer.HeaderText = Resource.newVer;
            colProrress.HeaderText = Resource.progress;
            colStatus.HeaderText = Resource.upgradeStatus;
        }
        /// <summary>
        /// Raised by the upgrade object, possibly off the UI thread, so the work is marshalled
        /// through Invoke and skipped once the form is disposed or has no handle.
        /// </summary>
        private void _upgrade_OnRefresh(object sender, EventArgs e)
        {
            try
            {
                if (!IsDisposed && IsHandleCreated)
                {
                    Invoke(new Action(() =>
                    {
                        if (null != _upgrade.Client && _upgrade.Client.Connected)
                        {
                            lblSvrStatus.Text = Resource.connect;
                        }
                        else
                        {
                            lblSvrStatus.Text = Resource.disconnect;
                        }
                        // The upgrade style is locked as soon as an update runs; nothing in this
                        // handler enables it again.
                        if (_upgrade.IsRunningUpdate)
                        {
                            comboBoxUpgradeStyle.Enabled = false;
                        }
                        dataGridViewProgress.Invalidate();
                    }));
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Builds the rows only while connected and idle. Offline devices get no row. A row is made
        /// read-only and unchecked when the server gives no version, or when the device already
        /// runs the newest one. Otherwise it gets the new version info and an update type derived
        /// from the old and new version families.
        /// </summary>
        private void InitDevList()
        {
            if (null == _upgrade.Client || !_upgrade.Client.Connected)
            {
                return;
            }
            if (_upgrade.IsRunningUpdate)
            {
                return;
            }
            dataGridViewProgress.Rows.Clear();
            List<Device> allDev;
            // With no device given to the constructor, every device the client knows about is
            // listed; otherwise only that one device.
            if (null == _upgrade.Device)
            {
                allDev = _upgrade.Client.LookForAllDev();
            }
            else
            {
                allDev = new List<Device>() { _upgrade.Device };
            }
            foreach (Device device in allDev)
            {
                if (device.IsOnline)
                {
                    UpdateDevInfo info = _upgrade.AddMiddleDevRow(device, true);
                    string retMsg;
                    // The first four characters of the current version are sent as the type, so
                    // ZwjVer must be at least four characters long or Substring throws.
                    VersionInfoModel model = GetNewestVersion(device.ZwjVer, device.ZwjVer.Substring(0, 4), out retMsg);
                    if (null == model)
                    {
                        SetInvalidRow(info, true, retMsg);
                        continue;
                    }
                    // An exact string match with the server version means the device is current:
                    // the row stays Undefine but is locked with a "no update" tip.
                    if (device.ZwjVer == model.Version)
                    {
                        SetInvalidRow(info, false, Resource.noUpdateVersion);
                        continue;
                    }
                    info.NewVerStr = model.Version;
                    ZWjVersion zwjver = _upgrade.GetZwjVerType(device.ZwjVer);
                    ZWjVersion newVer = _upgrade.GetZwjVerType(model.Version);
                    info.NewVerInfo = model;
                    info.OldZwjVer = zwjver;
                    info.UpdateTypee = _upgrade.GetUpdateType(zwjver, newVer);
                    _upgrade.SetStatus(info, UpdateZwjStatus.type.Undefine, "");
                }
            }
            // The grid is in VirtualMode, so setting RowCount is all that creates rows; the cell
            // values come from CellValueNeeded reading ListUpgradeInfo by index.
            Invoke(new Action(() =>
            {
                dataGridViewProgress.RowCount = _upgrade.ListUpgradeInfo.Count;
                dataGridViewProgress.Invalidate();
            }));
        }
        private void ZwjUpdateAll_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The upgrade object decides whether the window may close; when it refuses, closing is
            // cancelled and the tip stays open.
            if (!_upgrade.ZwjUpgrade_FormClosing())
            {
                e.Cancel = true;
                return;
            }
            if (null != _tip && !_tip.IsDisposed && _tip.Visible)
            {
                _tip.Hide();
                _tip.Close();
            }
        }
        /// <summary>
        /// Order matters here: the FTP start delegate runs first if one is set, then the worker
        /// thread is started, and only then are the device rows built.
        /// </summary>
        private void ZwjUpdate_Load(object sender, EventArgs e)
        {
            txtSvrIP.Text = _upgrade.SvrIP;
            // Values at or above BackupData mark backup or recovery work, not firmware: the button
            // becomes OK and the upgrade style can no longer be changed.
            if (_upgrade.Typee >= ZwjUpgrade.Type.BackupData)
			{
                btnUpdate.Text = Resource.ok;
                comboBoxUpgradeStyle.Enabled = false;
			}
            if (_upgrade.Client.Connected)
            {
                lblSvrStatus.Text = Resource.connect;
            }
            else
            {
                lblSvrStatus.Text = Resource.disconnect;
            }
            if (null != _upgrade._StartUpFTP)
            {
                _upgrade._StartUpFTP();
            }
            _upgrade.StartThread();
            InitDevList();
        }
        /// <summary>
        /// Asks the version server for the newest build for a current version and type. It returns
        /// null with retMsg set when HTTP fails, when the body is not JSON, when success is false,
        /// or when the new version needs negative range and the client does not allow it.
        /// </summary>
        private VersionInfoModel GetNewestVersion(string currVer, string type, out string retMsg)
        {
            retMsg = string.Empty;
            UpdateConfig setting = UpdateConfig.Instance;
            string url = string.Format("http://{0}:{1}/api/Version/MiddleDevice", setting.ServerIp, setting.Port);

            HttpHelper helper = new HttpHelper();
            HttpReturnPack ret = helper.Get(url, $"version={currVer}&type={type}", Encoding.UTF8, 5 * 1000);
            if (ret.retCode != HttpStatusCode.OK)
            {
                retMsg = $"{Resource.apiError}:{ret.retCode}";
                return null;
            }
            // The body must be a JSON object carrying success, msg and, on success, response; a
            // different shape throws here.
            JObject retJson = (JObject)JsonConvert.DeserializeObject(ret.retStatus);
            if (null == retJson)
            {
                retMsg = Resource.apiError + ":" + ret.retStatus;
                return null;
            }
            VersionInfoModel verModel = null;
            if ((bool)retJson["success"])
            {
                verModel = JsonConvert.DeserializeObject<VersionInfoModel>(retJson["response"].ToString());
                if (null != verModel)
                {
                    // A temporary Device is filled only so that its EnableNegativeRange can be
                    // evaluated for the new version string.
                    Device device = new Device();
                    device.ZwjVer = verModel.Version;
                    if (device.EnableNegativeRange && !_upgrade.Client.AllowNegativeRange)
                    {
                        verModel = null;
                        retMsg = Resource.upgradeVerTip;
                        return verModel;
                    }
                }
            }
            // On every path that reaches here, retMsg is replaced with the server's msg, even when
            // a model is returned.
            retMsg = retJson["msg"].ToString();
            return verModel;
        }
		/// <summary>
		/// Downloads the given file names one after another into DevVersion, skipping files already
		/// on disk. It returns true or rethrows the first failure. It must run off the UI thread:
		/// Wait blocks the caller while the progress callbacks Invoke onto the UI thread.
		/// </summary>
		private bool DownloadFiles(List<string> files)
		{
			UpdateConfig updateConfig = UpdateConfig.Instance;
            // A single WebClient serves every file, so the completion handler learns which file
            // finished from this captured variable, which the loop updates before each download.
            string currFile = string.Empty;
            WebClient client = new WebClient();
            client.DownloadProgressChanged += (sender, e) =>
            {
                DownloadProcess(e.BytesReceived, e.TotalBytesToReceive);
            };
            client.DownloadDataCompleted += (sender, e) =>
            {
                if (null != e.Error)
                {
                    return;
                }
                string filePath = GetVersionFilePath(currFile);
                byte[] buffer = e.Result;
                BinaryWriter writer = new BinaryWriter(new FileStream(filePath, FileMode.OpenOrCreate));
                writer.Write(buffer);
                writer.Flush();
                writer.Close();
                // The count shows the file's place in the list, not how many files have finished:
                // the second of three names gives "2/3".
                RefreshDownloadCount(Array.IndexOf(files.ToArray(), currFile) + 1, files.Count());
            };

			try
			{
                RefreshDownloadCount(0, files.Count());
                // Each download is awaited before the next one starts, so currFile never changes
                // while a download is still running.
                Task.Run(async () =>
                {
                    foreach (string file in files)
                    {
                        currFile = file;
                        string filePath = GetVersionFilePath(currFile);
                        if (File.Exists(filePath))
                        {
                            RefreshDownloadCount(Array.IndexOf(files.ToArray(), currFile) + 1, files.Count());
                            continue;
                        }
					
						string url = $"http://{updateConfig.ServerIp}:{updateConfig.Port}/api/Version/Download?fileName={currFile}";
                        await client.DownloadDataTaskAsync(new Uri(url));
                    }
                }).Wait();

                return true;
			}
			catch (Exception e)
			{
				// Wait wraps failures in an AggregateException; the inner exception is rethrown so
				// that callers show the server or IO message itself.
				throw e.InnerException ?? e;
			}
		}
        /// <summary>
        /// Resolves a server-supplied file name inside DevVersion. A name that resolves outside
        /// that folder, such as "..\\x", or to the folder itself throws unableUpgradeFile. A null
        /// name becomes the folder and therefore throws too.
        /// </summary>
        private string GetVersionFilePath(string fileName)
        {
            string baseDir = Path.GetFullPath(_devVersionDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName ?? string.Empty));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= baseDir.Length)
            {
                throw new Exception(Resource.unableUpgradeFile);
            }
            return fullPath;
        }
        private void DownloadProcess(long current, long total)
        {
            // The total is not positive when the server sends no content length, and the bar is
            // then left as it is, which also avoids dividing by zero.
            if (total <= 0)
            {
                return;
            }
            Invoke(new Action(() =>
            {
                // The percentage is computed in float and then truncated: 512 of 2048 bytes gives
                // 25.
                progressBar1.Value = (int)((float)current * 100 / total);
            }));
        }
        /// <summary>
        /// Uses Invoke, so it works from the download thread; the counter label stays hidden until
        /// the first call.
        /// </summary>
        private void RefreshDownloadCount(int complete, int total)
        {
            Invoke(new Action(() =>
            {
                if (!downloadCount.Visible)
                {
                    downloadCount.Visible = true;
                }
                downloadCount.Text = string.Format("{0}/{1}", complete, total);
            }));
        }
        /// <summary>
        /// Entry point of the background thread started by StartUpgrade. It collects each distinct
        /// file name of the selected rows, so rows sharing a version download once, then downloads
        /// and hands over to the UI thread. Any failure enables the controls again and is shown to
        /// the user.
        /// </summary>
        private void RunDownloadUpgradeFileThread()
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language);
                if (!Directory.Exists(_devVersionDir))
                {
                    Directory.CreateDirectory(_devVersionDir);
                }
                List<string> listFiles = new List<string>();
                List<UpdateDevInfo> listRows = _upgrade.GetSelectRows();
                foreach (UpdateDevInfo row in listRows)
                {
                    VersionInfoModel model = row.NewVerInfo;
                    if (!listFiles.Contains(model.FileName))
                    {
                        listFiles.Add(model.FileName);
                    }
                }
                DownloadFiles(listFiles);
                FinishDownload();
            }
            catch (Exception ex)
            {
                SetEnable(true);
                LogFile.LogErr(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The handle check keeps Invoke from throwing when the window closed during the download.
        /// </summary>
        private void FinishDownload()
        {
            if (!IsDisposed && IsHandleCreated)
            {
                Invoke(new Action(() =>
                {
                    progressBar1.Value = 100;
                    OnFinishDownloadFile();
                }));
            }
        }
        /// <summary>
        /// Runs on the UI thread once all files are present. Each selected row is unpacked and
        /// validated; a row that fails is unchecked and marked Failed, the others are set to Wait.
        /// Input stays disabled while the sequence runs.
        /// </summary>
        private void OnFinishDownloadFile()
        {
			try
			{
                List<UpdateDevInfo> selList = _upgrade.GetSelectRows();
                foreach (UpdateDevInfo updateItem in selList)
                {
                    LoadUpdateFileInfo(updateItem);
                    string message = string.Empty;
                    if (!CompareUpgradeVersionTypes(updateItem, out message))
                    {
                        SetInvalidRow(updateItem, true, message);
                        continue;
                    }
                    _upgrade.SetStatus(updateItem, UpdateZwjStatus.type.Wait);
                }
                SetEnable(false);
                // In reserve mode nothing is started here: the type passes through reserveWait to
                // undefine and the window hides and closes. Any other mode starts the first device
                // through NextZwj.
                if (_upgrade.Typee == ZwjUpgrade.Type.reserve)
				{
                    _upgrade.Typee = ZwjUpgrade.Type.reserveWait;
                    btnUpdate.Enabled = false;
                    Hide();
                    LogFile.LogHit(string.Format("无消息回调"));
                    _upgrade.Typee = ZwjUpgrade.Type.undefine;
                    Close();
				}
				else
				{
					_upgrade.NextZwj();
				}
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                MessageBox.Show(ex.Message);
                SetEnable(true);
            }
        }
        /// <summary>
        /// Fills ZwjBinVer and NewDevType from the downloaded file, choosing by update type. An
        /// unknown type is only logged and the row is left as it is, so the later validation
        /// reaches its final else branch.
        /// </summary>
        private void LoadUpdateFileInfo(UpdateDevInfo updateItem)
        {
            VersionInfoModel versionItem = updateItem.NewVerInfo;
            UpdateDevInfo.UpdateType updateType = updateItem.UpdateTypee;
            switch (updateType)
            {
                case UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X:
                    {
                        string currFile = GetVersionFilePath(versionItem.FileName);
                        byte[] buffer;
                        if (_zwjBufDic.ContainsKey(versionItem.Version))
                        {
                            buffer = _zwjBufDic[versionItem.Version];
                        }
                        else
                        {
                            buffer = _upgrade.LoadZwjFile(currFile);
                            _zwjBufDic.Add(versionItem.Version, buffer);
                        }
                        // The UInt32 at byte offset 512 of the image is taken as the binary
                        // version, and it decides the new device type.
                        int pos = 512;
                        updateItem.ZwjBinVer = EncodeDecodeBase.DecodeUInt32(buffer.ToList(), ref pos);
                        updateItem.NewDevType = _upgrade.GetNewDevType(updateItem.ZwjBinVer);
                    }
                    break;
                // Both 2X targets unpack the same kind of package and always become ZWJ_C5S; the
                // 8X and N families use the same loader but map to C6S and ZWJ_CCSP.
                case UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X:
                case UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X:
                    {
                        Load_4S_2XFile(updateItem, versionItem);
                        updateItem.NewDevType = DevType.type.ZWJ_C5S;
                    }
                    break;
                case UpdateDevInfo.UpdateType.ZWJ_4S_8X_To_8X:
                    {
                        Load_4S_2XFile(updateItem, versionItem);
                        updateItem.NewDevType = DevType.type.C6S;
                    }
                    break;
                case UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N:
                    {
                        Load_4S_2XFile(updateItem, versionItem);
                        updateItem.NewDevType = DevType.type.ZWJ_CCSP;
                    }
                    break;
                default:
                    LogFile.LogErr(string.Format("暂不支持的升级类型:{0}", updateType));
                    break;
            }
        }
        /// <summary>
        /// Refuses to start while disconnected or with nothing selected. For firmware modes, below
        /// BackupData, it also refuses while a selected device still has busy channels, or while
        /// one of them had an entry in DicLastRecDf within the last 60 seconds.
        /// </summary>
        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            if (!_upgrade.Client.Connected)
            {
                MessageBox.Show(Resource.noConnectSvr);
                return;
            }
            List<UpdateDevInfo> selRows = _upgrade.GetSelectRows();
            if (selRows.Count <= 0)
            {
                MessageBox.Show(Resource.notSelectZwj);
                return;
            }
            if (_upgrade.Typee < ZwjUpgrade.Type.BackupData)
			{
                List<int> listZwjDevIds = new List<int>();
                foreach (UpdateDevInfo row in selRows)
                {
                    if (row.UpgradeStatus == UpdateZwjStatus.type.ChlRunning
                        || row.UpgradeStatus == UpdateZwjStatus.type.ChlWorking)
                    {
                        MessageBox.Show(Resource.chlNotFinishWhenUpgradeZwj);
                        return;
                    }
                    Device dev = row.OldDev;
                    if (null != dev && _upgrade.DicLastRecDf.ContainsKey(dev.DevUid))
                    {
                        TimeSpan span = DateTime.Now - _upgrade.DicLastRecDf[dev.DevUid];
                        // Each device ID is listed once, however many rows share it.
                        if (span.TotalSeconds <= 60 && !listZwjDevIds.Contains((int)dev.DevID))
                        {
                            listZwjDevIds.Add((int)dev.DevID);
                        }
                    }
                }
                if (listZwjDevIds.Count > 0)
                {
                    // The IDs are joined with "、" and the trailing separator is trimmed: IDs 3 and
                    // 7 give "3、7".
                    string hg = string.Empty;
                    for (int i = 0; i < listZwjDevIds.Count; i++)
                    {
                        hg += listZwjDevIds[i] + "、";
                    }
                    MessageBox.Show(string.Format(Resource1.dfUploading, hg.TrimEnd('、')));
                    return;
                }
            }
            StartUpgrade();
        }
        /// <summary>
        /// Stores the chosen style as Typee and reclassifies every row that has not progressed past
        /// Wait: it becomes ChlRunning when a channel blocks that style, otherwise Undefine. Failed
        /// and finished rows are left alone, and backup or recovery modes skip the whole handler.
        /// </summary>
        private void ComboBoxUpgradeStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (_upgrade.Typee >= ZwjUpgrade.Type.BackupData) return;
                _upgrade.Typee = (ZwjUpgrade.Type)comboBoxUpgradeStyle.SelectedIndex;
                foreach (UpdateDevInfo row in _upgrade.ListUpgradeInfo)
                {
                    if (row.UpgradeStatus != UpdateZwjStatus.type.Undefine
                        && row.UpgradeStatus != UpdateZwjStatus.type.ChlRunning
                        && row.UpgradeStatus != UpdateZwjStatus.type.ChlWorking
                        && row.UpgradeStatus != UpdateZwjStatus.type.Wait)
                    {
                        continue;
                    }
                    Device dev = row.OldDev;
                    if (null == dev)
                    {
                        continue;
                    }
                    List<Channel> allChl = _upgrade.Client.LookForChls(dev.DevType, dev.DevID);
                    bool chlRunning = false;
                    ZWjVersion zwjVer = _upgrade.GetZwjVerType(dev.ZwjVer);
                    foreach (Channel chl in allChl)
                    {
                        // A direct upgrade of a 4S_1X device is blocked by any channel whose work
                        // type WorkType.AllowUpdate rejects, even an idle one. For other versions,
                        // and for smooth upgrades, only a running channel blocks.
                        if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                        {
                            if (zwjVer == ZWjVersion.ZWJ_4S_1X)
                            {
                                if (WorkType.AllowUpdate(chl.WorkTypee)) continue;
                                chlRunning = true;
                                break;
                            }
                            if (!chl.IsRunning) continue;
                            chlRunning = true;
                            break;
                        }
                        else if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)
                        {
                            if (!chl.IsRunning) continue;
                            chlRunning = true;
                            break;
                        }
                    }
                    if (chlRunning)
                    {
                        _upgrade.SetStatus(row, UpdateZwjStatus.type.ChlRunning);
                    }
                    else
                    {
                        _upgrade.SetStatus(row, UpdateZwjStatus.type.Undefine);
                    }
                }
                dataGridViewProgress.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Runs the same guards again, so that it is correct when called directly, then disables
        /// input before the download thread starts, so the selection cannot change while files are
        /// fetched.
        /// </summary>
        private void StartUpgrade()
        {
            try
            {
                if (_upgrade.IsRunningUpdate)
                {
                    return;
                }
                if (!_upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                if (_upgrade.GetSelectRows().Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                SetEnable(false);
                Thread thread = new Thread(RunDownloadUpgradeFileThread) { IsBackground = true };
                thread.Start();
            }
            catch (Exception ex)
            {
                SetEnable(true);
                LogFile.LogErr(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Unpacks a version's package once into a folder named from a fresh GUID and remembers
        /// that folder per version. It then caches the update image and u-boot image bytes per
        /// version, reads ZwjBinVer from offset 512 of the boot image, and reads the first line of
        /// checkv.img as Zwj4SBinVer when that file exists.
        /// </summary>
        private void Load_4S_2XFile(UpdateDevInfo updateItem, VersionInfoModel verModel)
        {
            string verStr = updateItem.NewVerInfo.Version;
			string filePath;
			if (_tftpPathDic.ContainsKey(verStr))
			{
				filePath = _tftpPathDic[verStr];
			}
			else
			{
				// The GUID bytes rendered by StrChg.BufToStr16 give each version its own folder;
				// only the form with forward slashes is stored and reused.
				filePath = string.Format("ZWJ\\{0}", StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false));
				string currFile = GetVersionFilePath(verModel.FileName);
				_upgrade.DecompressionUpgradeFile(filePath, currFile);
				filePath = filePath.Replace("\\", "/");
				_tftpPathDic.Add(verStr, filePath);
			}
            FileStream fs = null;
            BinaryReader reader = null;
            try
            {
                // The path is relative, so it resolves against the process's current directory,
                // not against the DevVersion folder.
                string strFile = "Liunx\\" + filePath + "/release/update/update.img";
                fs = new FileStream(strFile, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(fs);
                long len = fs.Length;
                // An empty update image throws upgradeFileEmpty, which OnFinishDownloadFile shows
                // to the user, stopping the whole batch.
                if (len <= 0)
                {
                    throw new Exception(Resource.upgradeFileEmpty);
                }
                if (!_zwjBufDic.ContainsKey(verModel.Version))
                {
                    _zwjBufDic.Add(verModel.Version, reader.ReadBytes((int)len));
                }
                strFile = "Liunx\\" + filePath + "/release/cross_update/u-boot.bin";
                byte[] bootBuf;
                if (_bootBufDic.ContainsKey(verModel.Version))
                {
                    bootBuf = _bootBufDic[verModel.Version];
                }
                else
                {
                    bootBuf = _upgrade.LoadZwjFile(strFile);
                    _bootBufDic.Add(verModel.Version, bootBuf);
                }
                int pos = 512;
                updateItem.ZwjBinVer = EncodeDecodeBase.DecodeUInt32(bootBuf.ToList(), ref pos);

                // A missing or unreadable checkv.img is only logged; CompareUpgradeVersionTypes
                // then rejects zip packages whose Zwj4SBinVer stays empty.
                StreamReader sr = null;
                try
                {
                    strFile = "Liunx\\" + filePath + "/release/checkv.img";
                    if (File.Exists(strFile))
                    {
                        sr = new StreamReader(strFile, System.Text.Encoding.Default);
                        updateItem.Zwj4SBinVer = sr.ReadLine();
                    }
                }
                catch (Exception ex)
                {
                    LogFile.LogErr(string.Format("Load4SCheckv {0}", ex.ToString()));
                }
                finally
                {
                    if (null != sr) sr.Close();
                }
            }
            finally
            {
                if (null != reader) reader.Close();
                if (null != fs) fs.Close();
            }
        }
        
        #region IUpdate 成员
        /// <summary>
        /// Called for each selected row after its files are loaded, and returns false with a
        /// message for the first rule the row breaks. Smooth mode refuses a lower device type and a
        /// ZwjBinVer of 0x64. A type change is refused while another online device already has the
        /// new type and the same ID. Negative range must be allowed, a zip's checkv version must
        /// equal the server version, and finally the update type's own rules apply.
        /// </summary>
        public bool CompareUpgradeVersionTypes(UpdateDevInfo row, out string message)
        {
            message = string.Empty;
            Device dev = row.OldDev;
            if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)
            {
                if (row.NewDevType < dev.DevType)
                {
                    message = string.Format(Resource.UpgradeUnable, dev.DevType, row.NewDevType);
                    return false;
                }
                if (row.ZwjBinVer == 0x64)
                {
                    message = Resource.binFileCanNotUpgrade;
                    return false;
                }
            }
            
            if (dev.DevType != row.NewDevType)
            {
                // Changing the type keeps the device ID, so an online device that already has the
                // target type and ID would clash.
                Device checkDev = _upgrade.Client.LookForDev(row.NewDevType, dev.DevID);
                if (null != checkDev && checkDev.IsOnline)
                {
                    message = string.Format(Resource.devExist, dev.DevType, dev.DevID, row.NewDevType, dev.DevID);
                    return false;
                }
            }
            if (null == row.NewVerInfo)
            {
                message = Resource.noUpdateVersion;
                return false;
            }
            Device check = new Device();
            check.ZwjVer = row.NewVerInfo.Version;
            if (check.EnableNegativeRange && !_upgrade.Client.AllowNegativeRange)
            {
                message = Resource.upgradeVerTip;
                return false;
            }
            // The extension test ignores case, so ".zip" and ".ZIP" both require a matching checkv
            // line.
            if (Path.GetExtension(row.NewVerInfo.FileName).ToUpper() == ".ZIP")
            {
                if (string.IsNullOrWhiteSpace(row.Zwj4SBinVer))
                {
                    message = Resource.unableUpgradeFile;
                    return false;
                }
                if (row.NewVerInfo.Version != row.Zwj4SBinVer)
                {
                    message = Resource.unableUpgradeFile;
                    return false;
                }
            }
            bool allowed = true;
            if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X)
            {
                // When both of these 1X checks fail, the version message below replaces the
                // smooth-mode message, because the second assignment wins.
                if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth
                    && row.NewDevType < dev.DevType)
                {
                    message = string.Format(ResourceN.ZwjUpgradeSmoothEnable, dev.DevType, dev.DevID, dev.DevType, row.NewDevType);
                    allowed = false;
                }
                if (_upgrade.GetZwjVerType(row.NewVerInfo.Version) != ZWjVersion.ZWJ_4S_1X
                    || row.OldZwjVer != ZWjVersion.ZWJ_4S_1X)
                {
                    message = Resource.invalidFileVersion;
                    allowed = false;
                }
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X)
            {
                if (dev.DevType != row.NewDevType)
                {
                    message = string.Format(ResourceN.ZwjUpgradeSmoothEnable, dev.DevType, dev.DevID, dev.DevType, row.NewDevType);
                    allowed = false;
                }
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X)
            {
                // The old version string is split on dots for Check1XTo2XVersion; any return value
                // of that call is not used, and allowed stays true unless it throws.
                string[] strs = row.OldVerStr.Split('.');
                _upgrade.Check1XTo2XVersion(strs, dev, row);
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_8X_To_8X)
            {
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N)
            {
            }
            else
            {
                message = Resource.invalidFileVersion;
                allowed = false;
            }
            return allowed;
        }
		/// <summary>
		/// Called back by the upgrade object for each row in turn. A missing device or version
		/// fails the row; otherwise smooth mode sends device info for the current type and direct
		/// mode upgrades at once, and the action is logged with the file name. Exceptions are only
		/// logged and leave the row's status unchanged.
		/// </summary>
		public void RunNextZwj(UpdateDevInfo row)
		{
			try
			{
                Device dev = row.OldDev;
                if (null == dev)
                {
                    _upgrade.SetStatus(row, UpdateZwjStatus.type.Failed, Resource.devNull);
                    return;
                }
                if (null == row?.NewVerInfo)
                {
                    _upgrade.SetStatus(row, UpdateZwjStatus.type.Failed, Resource.VersionFilePathNotExists);
                    return;
                }
				if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)
				{
					_upgrade.RunSetDevInfo(row, dev.DevType);
				}
				else
				{
					_upgrade.RunUpgradeDirect(row);
                }
                LogAction.WriteLine(LogAction.LogType.LOG_OTHER_BY_IP, _upgrade.User, $"{dev.DevType}-{dev.DevID}", new List<Channel>(), row.NewVerInfo.FileName);
			}
			catch (Exception ex)
			{
				LogFile.LogErr(string.Format("RunNextZwj {0}", ex.ToString()));
			}
		}
        /// <summary>
        /// This getter and the two below look up the caches filled by the file loaders, keyed by
        /// the row's version string; each returns null, or an empty path, when nothing was cached
        /// for that version.
        /// </summary>
        public byte[] GetBoostBuf(UpdateDevInfo updateInfo)
        {
            string keyId = string.Empty;
            if (null != updateInfo.NewVerInfo)
            {
                keyId = updateInfo.NewVerInfo.Version;
            }
            if (_bootBufDic.ContainsKey(keyId))
            {
                return _bootBufDic[keyId];
            }
            return null;
        }
        public string GetTftpPath(UpdateDevInfo updateInfo)
        {
            string keyId = string.Empty;
            if (null != updateInfo.NewVerInfo)
            {
                keyId = updateInfo.NewVerInfo.Version;
            }
            if (_tftpPathDic.ContainsKey(keyId))
            {
                return _tftpPathDic[keyId];
            }
            return string.Empty;
        }
        public byte[] GetZwjBuf(UpdateDevInfo updateInfo)
        {
            string keyId = string.Empty;
            if (null != updateInfo.NewVerInfo)
            {
                keyId = updateInfo.NewVerInfo.Version;
            }
            if (_zwjBufDic.ContainsKey(keyId))
            {
                return _zwjBufDic[keyId];
            }
            return null;
        }
        #endregion
        /// <summary>
        /// The upgrade object is released on every Dispose call, including finalizer-driven calls
        /// where disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components?.Dispose();
            }
            _upgrade.Release();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Failed rows show as errors; non-failed ones stay Undefine with a tip. Either way the row
        /// is unchecked and its checkbox made read-only, so it cannot be chosen again.
        /// </summary>
        private void SetInvalidRow(UpdateDevInfo row, bool isFailed, string msg)
        {
            if (isFailed)
            {
                row.UpgradeStatus = UpdateZwjStatus.type.Failed;
            }
            else
            {
                row.UpgradeStatus = UpdateZwjStatus.type.Undefine;
            }
            row.ToolTip = msg;
            row.IsChecked = false;
            row.ReadOnly = true;
        }
        /// <summary>
        /// Uses Invoke, so it works from the download thread as well as from the UI thread; passing
        /// false blocks the button and all grid editing.
        /// </summary>
        public void SetEnable(bool bEnable)
        {
            Invoke(new Action(() =>
            {
                btnUpdate.Enabled = bEnable;
                dataGridViewProgress.ReadOnly = !bEnable;
            }));
        }
        /// <summary>
        /// Supplies every cell of the virtual grid from ListUpgradeInfo, setting colours and
        /// tooltips as it goes. Rows past the list's end are ignored, which covers a RowCount that
        /// is briefly ahead of the list.
        /// </summary>
        private void dataGridViewProgress_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (e.RowIndex >= _upgrade.ListUpgradeInfo.Count)
                {
                    return;
                }
                UpdateDevInfo rowUpdateInfo = _upgrade.ListUpgradeInfo[e.RowIndex];

                DataGridViewCell cell = this.dataGridViewProgress.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (e.ColumnIndex == colIndexx.Index)
                {
                    e.Value = e.RowIndex + 1;
                    return;
                }
                if (e.ColumnIndex == colCheck.Index)
                {
                    e.Value = rowUpdateInfo.IsChecked;
                    cell.ReadOnly = rowUpdateInfo.ReadOnly;
                    return;
                }
                if (e.ColumnIndex == colDevType.Index)
                {
                    // A row whose type will change shows both types as "old->new".
                    if (rowUpdateInfo.NewDevType == rowUpdateInfo.OldDevType)
                    {
                        e.Value = rowUpdateInfo.OldDevType.ToString();
                    }
                    else
                    {
                        e.Value = string.Format("{0}->{1}", rowUpdateInfo.OldDevType, rowUpdateInfo.NewDevType);
                    }
                    return;
                }
                if (e.ColumnIndex == colDevID.Index)
                {
                    // The cell holds the row object itself; the grid shows it through ToString,
                    // and CellValidating reads it back to find the row behind an edit.
                    e.Value = rowUpdateInfo;
                    return;
                }
                if (e.ColumnIndex == colDevIP.Index)
                {
                    e.Value = rowUpdateInfo.DevIP;
                    return;
                }
                if (e.ColumnIndex == colGuid.Index)
                {
                    e.Value = rowUpdateInfo.GUID;
                    if (!string.IsNullOrWhiteSpace(rowUpdateInfo.GuidTip))
                    {
                        cell.ToolTipText = rowUpdateInfo.GuidTip;
                        cell.Style.ForeColor = Color.Red;
                        cell.Style.SelectionForeColor = Color.Red;
                    }
                    else
                    {
                        cell.ToolTipText = string.Empty;
                        cell.Style.ForeColor = this.dataGridViewProgress.DefaultCellStyle.ForeColor;
                        cell.Style.SelectionForeColor = this.dataGridViewProgress.DefaultCellStyle.SelectionForeColor;
                    }
                    return;
                }
                if (e.ColumnIndex == colOldVer.Index)
                {
                    e.Value = rowUpdateInfo.OldVerStr;
                    return;
                }
                if (e.ColumnIndex == colNewVer.Index)
                {
                    e.Value = rowUpdateInfo.NewVerStr;
                    return;
                }
                if (e.ColumnIndex == colProrress.Index)
                {
                    e.Value = rowUpdateInfo.Progress;
                    return;
                }
                if (e.ColumnIndex == colStatus.Index)
                {
                    e.Value = UpdateZwjStatus.Text(rowUpdateInfo.UpgradeStatus);
                    cell.ToolTipText = rowUpdateInfo.ToolTip;
                    // A tooltip alone turns the status red, so rows locked with a "no update"
                    // message show red even while Undefine; Finish shows green when there is no
                    // tooltip.
                    if (!string.IsNullOrWhiteSpace(rowUpdateInfo.ToolTip)
                        || rowUpdateInfo.UpgradeStatus == UpdateZwjStatus.type.ChlRunning
                        || rowUpdateInfo.UpgradeStatus == UpdateZwjStatus.type.ChlWorking
                        || rowUpdateInfo.UpgradeStatus == UpdateZwjStatus.type.Failed)
                    {
                        cell.Style.ForeColor = Color.Red;
                        cell.Style.SelectionForeColor = Color.Red;
                    }
                    else if (rowUpdateInfo.UpgradeStatus == UpdateZwjStatus.type.Finish)
                    {
                        cell.Style.ForeColor = Color.Green;
                        cell.Style.SelectionForeColor = Color.Green;
                    }
                    else
                    {
                        cell.Style.ForeColor = this.dataGridViewProgress.DefaultCellStyle.ForeColor;
                        cell.Style.SelectionForeColor = this.dataGridViewProgress.DefaultCellStyle.SelectionForeColor;
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        private delegate void DelegateCheckFinish();
        /// <summary>
        /// Posts itself to the UI thread when called from another thread. Each call starts a new
        /// two-minute timer (2 * 60 * 1000 = 120000 ms). Unless message boxes are suppressed, it
        /// shows one finish notice titled by mode; later calls find _tip set and skip it.
        /// </summary>
        public void ShowTip()
        {
            if (IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateCheckFinish(this.ShowTip));
                return;
            }
            _timerVer = new System.Timers.Timer(2 * 60 * 1000);
            _timerVer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            _timerVer.Enabled = true;
            if (!_upgrade.NoMessageBox)
            {
                if (null != _tip)
                {
                    return;
                }
                _tip = new Tip();
				if (_upgrade.Typee == ZwjUpgrade.Type.BackupData)
				{
                    _tip.Text = Resource.backupData;
                    _tip.TipMsg = Resource.BackupDataFinish;
                }
                else if (_upgrade.Typee == ZwjUpgrade.Type.Recovery)
                {
                    _tip.Text = Resource.recoveryData;
                    _tip.TipMsg = Resource.RecoveryFinish;
                }
				else
				{
                    _tip.Text = Resource.upgradeZwj;
                    _tip.TipMsg = Resource.upgradeFinish;
                }
                // 60 * 60 * 1000 * 24 = 86400000, that is 24 hours, assuming Tip.Timer is in
                // milliseconds like the timer above.
                _tip.Timer = 60 * 60 * 1000 * 24;
                this._tip.Show();
                LogFile.LogHit(Resource.upgradeFinish);
                return;
            }
            LogFile.LogHit(Resource.upgradeFinish);
        }
        /// <summary>
        /// System.Timers raises Elapsed on a pool thread, so the handler re-enters itself on the UI
        /// thread. It stops the timer on either outcome, so it acts only once; when the updates are
        /// not finished by then, Release is not called.
        /// </summary>
        private void Timer_Elapsed(object source, ElapsedEventArgs e)
        {
            try
            {
                if (IsDisposed)
                {
                    return;
                }
                if (this.InvokeRequired)
                {
                    // Invokes the delegate on the main thread.
                    this.Invoke(new ElapsedEventHandler(Timer_Elapsed), new object[] { source, e });
                    return;
                }
                
                bool isFinish = _upgrade.IsUpdateFinished;
                if (isFinish)
				{
                    _upgrade.Release();
                }
                _timerVer.Stop();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        private void dataGridViewProgress_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // The row is found through the object stored in the device-ID cell, not through
                // the row index into the list.
                UpdateDevInfo rowUpdateInfo = this.dataGridViewProgress.Rows[e.RowIndex].Cells[colDevID.Index].Value as UpdateDevInfo;
                if (null == rowUpdateInfo)
                {
                    return;
                }
                // Only checkbox cells carry a bool formatted value; for any other cell this cast
                // throws, and the catch below only logs it.
                rowUpdateInfo.IsChecked = (bool)e.FormattedValue;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Commits a checkbox click at once, so validation runs and IsChecked updates immediately
        /// instead of waiting until the cell loses focus.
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
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Holds designer components and is disposed only when Dispose is called with disposing set
        /// to true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout. The grid is put in VirtualMode and wired to its value, validation and
        /// dirty-state handlers, the combo box to its change handler, and the form to Load and
        /// FormClosing. The Chinese texts set here are replaced by RefreshLanguage, except for the
        /// GUID header.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.downloadCount = new Label();
            this.labDownloadProgress = new Label();
            this.progressBar1 = new ProgressBar();
            this.lblUpgradeStyle = new Label();
            this.comboBoxUpgradeStyle = new ComboBox();
            this.panelTask = new Panel();
            this.dataGridViewProgress = new CommonCtrl.DataGridViewNF();
            this.colIndexx = new DataGridViewTextBoxColumn();
            this.colCheck = new DataGridViewCheckBoxColumn();
            this.colDevType = new DataGridViewTextBoxColumn();
            this.colDevID = new DataGridViewTextBoxColumn();
            this.colDevIP = new DataGridViewTextBoxColumn();
            this.colGuid = new DataGridViewTextBoxColumn();
            this.colOldVer = new DataGridViewTextBoxColumn();
            this.colNewVer = new DataGridViewTextBoxColumn();
            this.colProrress = new DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn();
            this.colStatus = new DataGridViewTextBoxColumn();
            this.btnUpdate = new Button();
            this.lblSvrStatus = new Label();
            this.lblSvrIP = new Label();
            this.txtSvrIP = new TextBox();
            this.panelEx1.SuspendLayout();
            this.panelTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.downloadCount);
            this.panelEx1.Controls.Add(this.labDownloadProgress);
            this.panelEx1.Controls.Add(this.progressBar1);
            this.panelEx1.Controls.Add(this.lblUpgradeStyle);
            this.panelEx1.Controls.Add(this.comboBoxUpgradeStyle);
            this.panelEx1.Controls.Add(this.panelTask);
            this.panelEx1.Controls.Add(this.btnUpdate);
            this.panelEx1.Controls.Add(this.lblSvrStatus);
            this.panelEx1.Controls.Add(this.lblSvrIP);
            this.panelEx1.Controls.Add(this.txtSvrIP);
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(1076, 512);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = SystemColors.Control;
            this.panelEx1.Style.BackColor2.Color = SystemColors.Control;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // downloadCount
            // 
            this.downloadCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.downloadCount.AutoSize = true;
            this.downloadCount.Location = new Point(816, 470);
            this.downloadCount.Name = "downloadCount";
            this.downloadCount.Size = new Size(23, 12);
            this.downloadCount.TabIndex = 14;
            this.downloadCount.Text = "1/1";
            this.downloadCount.Visible = false;
            // 
            // labDownloadProgress
            // 
            this.labDownloadProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labDownloadProgress.AutoSize = true;
            this.labDownloadProgress.Location = new Point(626, 469);
            this.labDownloadProgress.Name = "labDownloadProgress";
            this.labDownloadProgress.Size = new Size(59, 12);
            this.labDownloadProgress.TabIndex = 13;
            this.labDownloadProgress.Text = "下载进度:";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.progressBar1.Location = new Point(710, 464);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(100, 23);
            this.progressBar1.TabIndex = 12;
            // 
            // lblUpgradeStyle
            // 
            this.lblUpgradeStyle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblUpgradeStyle.AutoSize = true;
            this.lblUpgradeStyle.Location = new Point(347, 470);
            this.lblUpgradeStyle.Name = "lblUpgradeStyle";
            this.lblUpgradeStyle.Size = new Size(59, 12);
            this.lblUpgradeStyle.TabIndex = 11;
            this.lblUpgradeStyle.Text = "升级方式:";
            // 
            // comboBoxUpgradeStyle
            // 
            this.comboBoxUpgradeStyle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.comboBoxUpgradeStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUpgradeStyle.FormattingEnabled = true;
            this.comboBoxUpgradeStyle.ItemHeight = 12;
            this.comboBoxUpgradeStyle.Location = new Point(438, 467);
            this.comboBoxUpgradeStyle.Name = "comboBoxUpgradeStyle";
            this.comboBoxUpgradeStyle.Size = new Size(127, 20);
            this.comboBoxUpgradeStyle.TabIndex = 10;
            this.comboBoxUpgradeStyle.SelectedIndexChanged += new EventHandler(this.ComboBoxUpgradeStyle_SelectedIndexChanged);
            // 
            // panelTask
            // 
            this.panelTask.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelTask.Controls.Add(this.dataGridViewProgress);
            this.panelTask.Location = new Point(12, 12);
            this.panelTask.Name = "panelTask";
            this.panelTask.Size = new Size(1052, 433);
            this.panelTask.TabIndex = 9;
            // 
            // dataGridViewProgress
            // 
            this.dataGridViewProgress.AllowUserToAddRows = false;
            this.dataGridViewProgress.AllowUserToResizeRows = false;
            this.dataGridViewProgress.BackgroundColor = Color.FromArgb(240, 240, 240);
            this.dataGridViewProgress.bIntervalColor = false;
            this.dataGridViewProgress.bNeedDisableGray = false;
            this.dataGridViewProgress.bWhetherWrap = DataGridViewTriState.True;
            this.dataGridViewProgress.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = Color.FromArgb(232, 232, 232);
            columnHeadersStyle.Font = new Font("微软雅黑", 9F);
            columnHeadersStyle.ForeColor = Color.FromArgb(36, 47, 68);
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewProgress.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dataGridViewProgress.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProgress.Columns.AddRange(new DataGridViewColumn[] {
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
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("微软雅黑", 9F);
            defaultStyle.ForeColor = Color.FromArgb(36, 47, 68);
            defaultStyle.SelectionBackColor = Color.FromArgb(255, 170, 5);
            defaultStyle.SelectionForeColor = Color.FromArgb(36, 47, 68);
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewProgress.DefaultCellStyle = defaultStyle;
            this.dataGridViewProgress.Dock = DockStyle.Fill;
            this.dataGridViewProgress.EnableCellValueChanged = true;
            this.dataGridViewProgress.EnableHeadersVisualStyles = false;
            this.dataGridViewProgress.Font = new Font("微软雅黑", 9F);
            this.dataGridViewProgress.GridColor = Color.FromArgb(208, 215, 229);
            this.dataGridViewProgress.Location = new Point(0, 0);
            this.dataGridViewProgress.Name = "dataGridViewProgress";
            this.dataGridViewProgress.ReDrawHead = false;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("微软雅黑", 9F);
            rowHeadersStyle.ForeColor = Color.FromArgb(36, 47, 68);
            rowHeadersStyle.SelectionBackColor = Color.FromArgb(255, 170, 5);
            rowHeadersStyle.SelectionForeColor = Color.FromArgb(36, 47, 68);
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewProgress.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dataGridViewProgress.RowHeadersVisible = false;
            this.dataGridViewProgress.RowTemplate.Height = 23;
            this.dataGridViewProgress.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewProgress.Size = new Size(1052, 433);
            this.dataGridViewProgress.TabIndex = 2;
            this.dataGridViewProgress.VirtualMode = true;
            this.dataGridViewProgress.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridViewProgress_CellValidating);
            this.dataGridViewProgress.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dataGridViewProgress_CellValueNeeded);
            this.dataGridViewProgress.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridViewProgress_CurrentCellDirtyStateChanged);
            // 
            // colIndexx
            // 
            this.colIndexx.HeaderText = "序号";
            this.colIndexx.Name = "colIndexx";
            this.colIndexx.ReadOnly = true;
            this.colIndexx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colIndexx.Width = 50;
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "选择";
            this.colCheck.Name = "colCheck";
            this.colCheck.Resizable = DataGridViewTriState.True;
            this.colCheck.Width = 50;
            // 
            // colDevType
            // 
            this.colDevType.HeaderText = "设备类型";
            this.colDevType.Name = "colDevType";
            this.colDevType.ReadOnly = true;
            this.colDevType.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDevID
            // 
            this.colDevID.HeaderText = "设备号";
            this.colDevID.Name = "colDevID";
            this.colDevID.ReadOnly = true;
            this.colDevID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colDevID.Width = 50;
            // 
            // colDevIP
            // 
            this.colDevIP.HeaderText = "设备IP";
            this.colDevIP.Name = "colDevIP";
            this.colDevIP.ReadOnly = true;
            this.colDevIP.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colGuid
            // 
            this.colGuid.HeaderText = "GUID";
            this.colGuid.Name = "colGuid";
            this.colGuid.ReadOnly = true;
            this.colGuid.Width = 120;
            // 
            // colOldVer
            // 
            this.colOldVer.HeaderText = "升级前版本";
            this.colOldVer.Name = "colOldVer";
            this.colOldVer.ReadOnly = true;
            this.colOldVer.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colOldVer.Width = 170;
            // 
            // colNewVer
            // 
            this.colNewVer.HeaderText = "升级后版本";
            this.colNewVer.Name = "colNewVer";
            this.colNewVer.ReadOnly = true;
            this.colNewVer.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colNewVer.Width = 170;
            // 
            // colProrress
            // 
            this.colProrress.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colProrress.HeaderText = "进度";
            this.colProrress.Name = "colProrress";
            this.colProrress.ReadOnly = true;
            this.colProrress.Resizable = DataGridViewTriState.True;
            this.colProrress.Text = null;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "升级状态";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colStatus.Width = 120;
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleRole = AccessibleRole.PushButton;
            this.btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUpdate.Location = new Point(990, 460);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(74, 33);
            this.btnUpdate.TabIndex = 8;
            this.btnUpdate.Text = "升级";
            this.btnUpdate.Click += new EventHandler(this.BtnUpdate_Click);
            // 
            // lblSvrStatus
            // 
            this.lblSvrStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblSvrStatus.AutoSize = true;
            this.lblSvrStatus.Location = new Point(237, 470);
            this.lblSvrStatus.Name = "lblSvrStatus";
            this.lblSvrStatus.Size = new Size(29, 12);
            this.lblSvrStatus.TabIndex = 4;
            this.lblSvrStatus.Text = "断开";
            // 
            // lblSvrIP
            // 
            this.lblSvrIP.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblSvrIP.AutoSize = true;
            this.lblSvrIP.Location = new Point(12, 469);
            this.lblSvrIP.Name = "lblSvrIP";
            this.lblSvrIP.Size = new Size(59, 12);
            this.lblSvrIP.TabIndex = 1;
            this.lblSvrIP.Text = "服务器IP:";
            // 
            // txtSvrIP
            // 
            this.txtSvrIP.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtSvrIP.Location = new Point(105, 466);
            this.txtSvrIP.Name = "txtSvrIP";
            this.txtSvrIP.ReadOnly = true;
            this.txtSvrIP.Size = new Size(126, 21);
            this.txtSvrIP.TabIndex = 0;
            // 
            // ZwjUpdateAllEx
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(227, 239, 255);
            this.ClientSize = new Size(1076, 512);
            this.Controls.Add(this.panelEx1);
            this.MinimizeBox = false;
            this.Name = "ZwjUpdateAllEx";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设备自动升级";
            this.FormClosing += new FormClosingEventHandler(this.ZwjUpdateAll_FormClosing);
            this.Load += new EventHandler(this.ZwjUpdate_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelTask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProgress)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created in InitializeComponent; column objects are compared by Index in
        /// CellValueNeeded, so reordering them needs no other change.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private CommonCtrl.DataGridViewNF dataGridViewProgress;
        private Label lblSvrStatus;
        private Label lblSvrIP;
        private TextBox txtSvrIP;
        private Button btnUpdate;
        private Panel panelTask;
        private Label lblUpgradeStyle;
        private ComboBox comboBoxUpgradeStyle;
        private Label labDownloadProgress;
        private ProgressBar progressBar1;
        private Label downloadCount;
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
    }
}
