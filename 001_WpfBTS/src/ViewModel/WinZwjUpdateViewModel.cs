/*
 * Drives firmware upgrade, backup and recovery for a set of devices, through a ZwjUpgrade helper
 * that the constructor creates and that gets this view model as its IUpgrade partner. The
 * constructor fills ListUpdateInfo with matching rows, and Init must then run to copy server
 * state, settle the starting mode and start the helper's thread. UpgradeCmd checks recent data
 * uploads and the chosen file, then branches on _upgrade.Typee to one of the Start methods. Direct
 * and smooth upgrades load the file on a background thread and end in OnFinishLoadUpgradeFile,
 * which validates every selected row, asks for confirmation and hands off to NextZwj or to the
 * task event. The fields _zwjBuf, _bootBuf, _newDevType, _ZwjBinVer, _Zwj4SBinVer and _tftpPath
 * are shared between loading and running, and RunNextZwj and the Get methods read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Timers;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using Infrastructure.Core;
using Common;
using Network;
using Upgrade;
using WpfBTS.Models;
using Common.Resource;
using WpfControl.Utils;
using WpfControl;
using static WpfCommon.RuntimeData;
using WpfBTS;
using PropertyChangedArgsCache = BTS.PropertyChangedArgsCache;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// Each bound property below raises PropertyChanged only when its value really changes. Several
    /// of them also raise UpgradeCmd, so bindings read that property again and get a fresh
    /// RelayCommand.
    /// </summary>
    public class WinZwjUpdateViewModel : IUpgrade, INotifyPropertyChanged
    {
        #region 界面属性
        /// <summary>
        /// Loopback is only the starting value, because Init copies _upgrade.SvrIP into ServerIP.
        /// </summary>
        private string _serverIP = "127.0.0.1";
        public string ServerIP
        {
            get { return _serverIP; }
            set
            {
                // The static String.Equals treats two nulls as equal, so writing null over null
                // raises no notification.
                if (String.Equals(_serverIP, value)) return;
                _serverIP = value;
                RaisePropertyChanged(PropertyChangedArgsCache.ServerIP);
            }
        }

        /// <summary>
        /// The window starts as disconnected. Init and _upgrade_OnRefresh then set this from
        /// Client.Connected.
        /// </summary>
        private string _serverStatus = Resource.disconnect;
        public string ServerStatus
        {
            get { return _serverStatus; }
            set
            {
                if (String.Equals(_serverStatus, value)) return;
                _serverStatus = value;
                RaisePropertyChanged(PropertyChangedArgsCache.ServerStatus);
            }
        }

        private string upgradeFileName;
        public string UpgradeFileName
        {
            get { return upgradeFileName; }
            set
            {
                if (String.Equals(upgradeFileName, value)) return;
                upgradeFileName = value;
                // UpgradeCmd is raised first, so the command binding is read again whenever the
                // chosen file changes.
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeCmd);
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeFileName);
            }
        }

        private bool _bIsUpgradeStyleEnable = true;
        public bool IsUpgradeStyleEnable
        {
            get { return _bIsUpgradeStyleEnable; }
            set
            {
                if (_bIsUpgradeStyleEnable == value) return;
                _bIsUpgradeStyleEnable = value;
                RaisePropertyChanged(PropertyChangedArgsCache.IsUpgradeStyleEnable);
            }
        }
        /// <summary>
        /// OnUpgradeStyleChanged casts this index straight to ZwjUpgrade.Type, so index n selects
        /// the enum value with number n.
        /// </summary>
        private int _upgradeStyleSelectIndex = 0;
        public int UpgradeStyleSelectIndex
        {
            get { return _upgradeStyleSelectIndex; }
            set
            {
                if (_upgradeStyleSelectIndex == value) return;
                _upgradeStyleSelectIndex = value;
                // The side effects run before the notification. Typee, the button text and the row
                // statuses are already updated when bound views see the new index.
                OnUpgradeStyleChanged();
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeStyleSelectIndex);
            }
        }

        /// <summary>
        /// Holds Resource.upgrade for the modes that use a file, and Resource.ok for backup,
        /// recovery and scheduled modes.
        /// </summary>
        private string _btnUpdateStr = Resource.upgrade;
        public string BtnUpdateStr
        {
            get { return _btnUpdateStr; }
            set
            {
                if (String.Equals(_btnUpdateStr, value)) return;
                _btnUpdateStr = value;
                RaisePropertyChanged(PropertyChangedArgsCache.BtnUpdateStr);
            }
        }

        private bool _bIsColCheckReadOnly = false;
        public bool IsColCheckReadOnly
        {
            get { return _bIsColCheckReadOnly; }
            set
            {
                if (_bIsColCheckReadOnly == value) return;
                _bIsColCheckReadOnly = value;
                RaisePropertyChanged(PropertyChangedArgsCache.IsColCheckReadOnly);
            }
        }

        /// <summary>
        /// Init sets this together with IsColCheckReadOnly when the helper is already in Smooth8X
        /// mode.
        /// </summary>
        private bool _bIs8xMode = false;
        public bool Is8xMode
        {
            get { return _bIs8xMode; }
            set
            {
                if (_bIs8xMode == value) return;
                _bIs8xMode = value;
                RaisePropertyChanged(PropertyChangedArgsCache.Is8xMode);
            }
        }

        private bool _bIsUpgradeBtnEnable = true;
        public bool IsUpgradeBtnEnable
        {
            get { return _bIsUpgradeBtnEnable; }
            set
            {
                if (_bIsUpgradeBtnEnable == value) return;
                _bIsUpgradeBtnEnable = value;
                RaisePropertyChanged(PropertyChangedArgsCache.IsUpgradeBtnEnable);
            }
        }

        private bool _bIsSelectBtnEnable = true;
        public bool IsSelectBtnEnable
        {
            get { return _bIsSelectBtnEnable; }
            set
            {
                if (_bIsSelectBtnEnable == value) return;
                _bIsSelectBtnEnable = value;
                RaisePropertyChanged(PropertyChangedArgsCache.IsSelectBtnEnable);
            }
        }

        /// <summary>
        /// Cleared after ShowAllDevCmd has listed every online device, and never set back to true
        /// in this class.
        /// </summary>
        private bool _bIsShowAllDevVisible = true;
        public bool IsShowAllDevVisible
        {
            get { return _bIsShowAllDevVisible; }
            set
            {
                if (_bIsShowAllDevVisible == value) return;
                _bIsShowAllDevVisible = value;
                RaisePropertyChanged(PropertyChangedArgsCache.IsShowAllDevVisible);
            }
        }

        /// <summary>
        /// Each entry wraps one UpdateDevInfo row owned by _upgrade. Index numbers the entries from
        /// 1 in display order.
        /// </summary>
        private ObservableCollection<UpdateZwjInfoModel> _listUpdateInfo = new ObservableCollection<UpdateZwjInfoModel>();
        public ObservableCollection<UpdateZwjInfoModel> ListUpdateInfo
        {
            get { return _listUpdateInfo; }
            set
            {
                // Equals on two collections compares references. The new sorted collection built
                // by ShowAllDevCmd is a different object, so assigning it always notifies.
                if (Equals(ListUpdateInfo, value)) return;
                _listUpdateInfo = value;
                RaisePropertyChanged(PropertyChangedArgsCache.ShowAllDevCmd);
                RaisePropertyChanged(PropertyChangedArgsCache.ListUpdateInfo);
            }
        }
        #endregion

        #region 内部属性
        /// <summary>
        /// Image for the current upgrade. The loading code writes the field directly, so this
        /// setter notifies only when the value is assigned from outside; for arrays, Equals
        /// compares references.
        /// </summary>
        private byte[] _zwjBuf;
        public byte[] ZwjBuf
        {
            get { return _zwjBuf; }
            set
            {
                if (Equals(ZwjBuf, value)) return;
                _zwjBuf = value;
                RaisePropertyChanged(PropertyChangedArgsCache.ZwjBuf);
            }
        }

        private byte[] _bootBuf;
        public byte[] BootBuf
        {
            get { return _bootBuf; }
            set
            {
                if (Equals(BootBuf, value)) return;
                _bootBuf = value;
                RaisePropertyChanged(PropertyChangedArgsCache.BootBuf);
            }
        }

        /// <summary>
        /// Load_BinFile fills this with a UInt32 read at byte offset 512 of a .bin file. A package
        /// that goes through Load_4S_2XFile without a u-boot load leaves it unchanged.
        /// </summary>
        private UInt32 _ZwjBinVer;
        public UInt32 ZwjBinVer
        {
            get { return _ZwjBinVer; }
            set
            {
                if (_ZwjBinVer == value) return;
                _ZwjBinVer = value;
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeCmd);
                RaisePropertyChanged(PropertyChangedArgsCache.ZwjBinVer);
            }
        }

        /// <summary>
        /// First line of release/checkv.img inside an unpacked package. For a .zip file,
        /// CompareUpgradeVersionTypes requires the file name without extension to equal it.
        /// </summary>
        private string _Zwj4SBinVer = string.Empty;

        /// <summary>
        /// Device type the selected rows will have after the upgrade. Load_BinFile or
        /// Load_4S_2XFile derives it from the file, and StartSmooth8X forces it to HXD8.
        /// </summary>
        private Common.DevType.type _newDevType;
        public Common.DevType.type NewDevType
        {
            get { return _newDevType; }
            set
            {
                if (_newDevType == value) return;
                _newDevType = value;
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeCmd);
                RaisePropertyChanged(PropertyChangedArgsCache.NewDevType);
            }
        }

        private ZWjVersion _upgradeFile4SVer;
        public ZWjVersion UpgradeFile4SVer
        {
            get { return _upgradeFile4SVer; }
            set
            {
                if (_upgradeFile4SVer == value) return;
                _upgradeFile4SVer = value;
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeCmd);
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeFile4SVer);
            }
        }

        /// <summary>
        /// Relative folder of the form "ZWJ/&lt;text&gt;", made fresh for each package, recovery or
        /// 8X run. The files themselves live under "Liunx" plus this path.
        /// </summary>
        private string _tftpPath = string.Empty;
        public string TftpPath
        {
            get { return _tftpPath; }
            set
            {
                if (String.Equals(_tftpPath, value)) return;
                _tftpPath = value;
                RaisePropertyChanged(PropertyChangedArgsCache.UpgradeCmd);
                RaisePropertyChanged(PropertyChangedArgsCache.TftpPath);
            }
        }

        /// <summary>
        /// Device type the window was opened for. Together with _listDevID it decides which rows
        /// InitDevList adds and which rows ShowAllDevCmd checks.
        /// </summary>
        private Common.DevType.type _currDevType;

        /// <summary>
        /// The constructor replaces this empty list with the list the caller passed in; it does not
        /// copy it.
        /// </summary>
        private List<ushort> _listDevID=new List<ushort>();
        public List<ushort> ListDevID
        {
            get { return _listDevID; }
        }

        /// <summary>
        /// The helper that owns the row list, the client connection and the Typee mode used
        /// everywhere below.
        /// </summary>
        private ZwjUpgrade _upgrade;
        public ZwjUpgrade Upgrade
        {
            get { return _upgrade; }
        }

        /// <summary>
        /// OnAddTask and OnHideWindow are raised only from the OprUpdateVer branch of
        /// OnFinishLoadUpgradeFile, when a scheduled version update is queued as a task.
        /// </summary>
        public event EventHandler OnAddTask;
        public event EventHandler OnHideWindow;
        public event EventHandler OnCloseWindow;
        #endregion

        #region 构造函数
        /// <summary>
        /// _currDevType and _listDevID are assigned before InitDevList, because InitDevList filters
        /// on them. NoMessageBox is set on the helper, and nothing is started until Init runs.
        /// </summary>
        public WinZwjUpdateViewModel(Client client, Common.DevType.type devType, List<ushort> listDevID)
        {
            _upgrade = new ZwjUpgrade(client, this, (Device)null);
            _upgrade.NoMessageBox = true;
            _upgrade.OnRefresh += _upgrade_OnRefresh;
            _currDevType = devType;
            _listDevID = listDevID;
            InitDevList();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Runs when the helper raises OnRefresh. The handler maps the client's connection state to
        /// ServerStatus, locks the style selector once an update is running, and refreshes every
        /// row model. Exceptions are logged and not passed on to the helper.
        /// </summary>
        private void _upgrade_OnRefresh(object sender, EventArgs e)
        {
            try
            {
                if (_upgrade.Client != null && _upgrade.Client.Connected==true)
                {
                    ServerStatus = Resource.connect;
                }
                else
                {
                    ServerStatus = Resource.disconnect;
                }
                // This only ever disables the selector; nothing in this handler enables it again
                // when the run ends.
                if (_upgrade.IsRunningUpdate == true)
                {
                    IsUpgradeStyleEnable = false;
                }
                foreach (UpdateZwjInfoModel updateInfo in ListUpdateInfo)
                {
                    updateInfo.Refresh();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 初始化方法
        public void InitDevList()
        {
            // This queries every device and keeps only devices of the window's type whose
            // IDs were passed in. Rows are numbered from 1.
            List<Device> listDev = _upgrade.Client.LookForAllDev(Common.DevType.type.undefined);
            foreach (Device dev in listDev)
            {
                if (dev.DevType == _currDevType && _listDevID.Contains(dev.DevID))
                {
                    // Rows are added here with true, while ShowAllDevCmd passes false for the same
                    // call.
                    UpdateDevInfo updateInfo = _upgrade.AddMiddleDevRow(dev,true);
                    ListUpdateInfo.Add(new UpdateZwjInfoModel(updateInfo));
                }
            }
            // Example: three matching devices get Index values 1, 2 and 3 in the order the client
            // listed them.
            if (ListUpdateInfo.Count > 0)
            {
                for (int i = 0; i < ListUpdateInfo.Count; i++)
                {
                    ListUpdateInfo[i].Index = i + 1;
                    ListUpdateInfo[i].Refresh();
                }
            }
        }
        /// <summary>
        /// Must be called after construction. For modes at or above OprUpdateVer, the comparison
        /// relies on the numeric order of ZwjUpgrade.Type: those windows show OK and lock the style
        /// selector. Smooth8X instead switches to 8X mode with the check column read-only.
        /// </summary>
        public void Init()
        {
            ServerIP = _upgrade.SvrIP;
            if (_upgrade.Typee >= ZwjUpgrade.Type.OprUpdateVer)
            {
                BtnUpdateStr = Resource.ok;
                IsUpgradeStyleEnable = false;
            }
            else if (_upgrade.Typee == ZwjUpgrade.Type.Smooth8X)
            {
                Is8xMode = true;
                IsColCheckReadOnly = true;
            }
            if (_upgrade.Client.Connected == true)
            {
                ServerStatus = Resource.connect;
            }
            else
            {
                ServerStatus = Resource.disconnect;
            }
            if (_upgrade.Typee == ZwjUpgrade.Type.undefine || _upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
            {
                // Setting the index runs OnUpgradeStyleChanged, which writes (Type)1 back into
                // Typee: a window opened with no mode yet or for a direct upgrade starts in smooth
                // upgrade, as the WinForms window does.
                UpgradeStyleSelectIndex = 1;
            }
            // _StartUpFTP is a delegate on the helper and is invoked only when one has been
            // assigned.
            if (_upgrade._StartUpFTP != null)
                _upgrade._StartUpFTP();
            // The helper's thread is started last, after the mode, index and status have been
            // settled.
            _upgrade.StartThread();
        }
        #endregion

        #region 其他方法
        /// <summary>
        /// Each ShowTip call creates a new timer and overwrites this field.
        /// </summary>
        private System.Timers.Timer _timerVer;
        /// <summary>
        /// Logs that the upgrade finished and arms a timer of 120000 ms, which is two minutes. A
        /// System.Timers.Timer repeats by default, so Timer_Elapsed stops it after its first tick.
        /// </summary>
        public void ShowTip()
        {
            try
            {
                _timerVer = new System.Timers.Timer(120000);
                _timerVer.Elapsed += Timer_Elapsed;
                _timerVer.Enabled = true;
                LogFile.LogHit(Resource.upgradeFinish);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread, since the timer has no SynchronizingObject. The helper is
        /// released only if IsUpdateFinished is true at that moment, and the timer is stopped
        /// either way, so the check happens only once.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_upgrade.IsUpdateFinished==true)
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
        /// <summary>
        /// Starts the work for one row according to the mode. BackupData, UpgradeSmooth and
        /// Smooth8X call RunSetDevInfo with the device's current type, Recovery calls
        /// RunSetCurSvrFileVersion, and every other mode calls RunUpgradeDirect. A row with no
        /// OldDev is marked Failed with Resource.devNull and is not started.
        /// </summary>
        public void RunNextZwj(UpdateDevInfo row)
        {
            try
            {
                Device devInfo = row.OldDev;
                if (devInfo == null)
                {
                    _upgrade.SetStatus(row, UpdateZwjStatus.type.Failed, Resource.devNull);
                    return;
                }
                // The target type is copied onto the row before dispatch, so whichever Run method
                // is chosen sees it.
                row.NewDevType = _newDevType;
                if (_upgrade.Typee == ZwjUpgrade.Type.BackupData
                    || _upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth
                    || _upgrade.Typee == ZwjUpgrade.Type.Smooth8X)
                {
                    _upgrade.RunSetDevInfo(row, devInfo.DevType, false);
                }
                else if (_upgrade.Typee == ZwjUpgrade.Type.Recovery)
                {
                    _upgrade.RunSetCurSvrFileVersion(row);
                }
                else
                {
                    _upgrade.RunUpgradeDirect(row);
                }
                // An action record naming type-ID and the file name is written after dispatch,
                // whatever the mode was.
                LogAction.WriteLine(LogAction.LogType.Type_126_Upgrade_Dir, _upgrade.User
                    , string.Format("{0}-{1}", devInfo.DevType, devInfo.DevID)
                    , new List<Channel>()
                    , Path.GetFileName(UpgradeFileName));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("RunNextZwj {0}", ex.ToString()));
            }
        }
        /// <summary>
        /// Returns the shared boot image buffer, the same one for every row. It is loaded only for
        /// HXD2B packages.
        /// </summary>
        public byte[] GetBoostBuf(UpdateDevInfo updateInfo)
        {
            return _bootBuf;
        }
        /// <summary>
        /// Returns the folder made by the last package load, recovery or 8X start, the same one for
        /// every row.
        /// </summary>
        public string GetTftpPath(UpdateDevInfo updateInfo)
        {
            return _tftpPath;
        }
        public byte[] GetZwjBuf(UpdateDevInfo updateInfo)
        {
            return _zwjBuf;
        }
        /// <summary>
        /// Both buttons switch together. They are set to false while work runs and to true on
        /// cancel or failure.
        /// </summary>
        public void SetEnable(bool bEnable)
        {
            IsSelectBtnEnable = bEnable;
            IsUpgradeBtnEnable = bEnable;
        }
        #endregion

        #region 按钮响应
        /// <summary>
        /// Each read of this property builds a new command. The last folder used is kept in BTS.ini
        /// under DefaultDir/ZwjBin, and the dialog opens there if that folder still exists.
        /// </summary>
        public System.Windows.Input.ICommand SelectZwjFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    OpenFileDialog openfile = new OpenFileDialog();
                    string strPath = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "ZwjBin", "", 1024);
                    if (!string.IsNullOrWhiteSpace(strPath) && Directory.Exists(strPath))
                    {
                        openfile.InitialDirectory = strPath;
                    }
                    openfile.Filter = "*.bin,*.zip|*.bin;*.zip";
                    if (openfile.ShowDialog() == DialogResult.OK)
                    {
                        IniFile.WriteDocuments("BTS.ini", "DefaultDir", "ZwjBin", Path.GetDirectoryName(openfile.FileName));
                        // The version family is taken from the file name alone, so a renamed file
                        // changes how Load_UpgradeFile treats it.
                        UpgradeFile4SVer = _upgrade.GetZwjVerType(Path.GetFileNameWithoutExtension(openfile.FileName));
                        UpgradeFileName = openfile.FileName;
                        // The fields are cleared directly, without notification. Load_UpgradeFile
                        // then reads the newly chosen file instead of reusing the old buffer.
                        _zwjBuf = null;
                        _bootBuf = null;
                    }
                });
            }
        }
        /// <summary>
        /// Each read builds a new command. Its action runs pre-checks and then dispatches on
        /// _upgrade.Typee.
        /// </summary>
        public System.Windows.Input.ICommand UpgradeCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Only modes numbered below OprUpdateVer check uploads. Each selected device
                    // whose last data upload in DicLastRecDf is at most 60 seconds old is listed
                    // once, and if any are listed the command stops with a warning.
                    if (_upgrade.Typee < ZwjUpgrade.Type.OprUpdateVer)
                    {
                        List<UpdateDevInfo> listUpdateInfo = _upgrade.GetSelectRows();
                        List<int> listDataDfDev = new List<int>();
                        foreach (UpdateDevInfo info in listUpdateInfo)
                        {
                            Device dev = info.OldDev;
                            if (dev == null)
                            {
                                continue;
                            }
                            if (_upgrade.DicLastRecDf.ContainsKey(dev.DevUid))
                            {
                                // Example: an upload 45 s ago gives 45 <= 60, so the device blocks
                                // the command; an upload 61 s ago does not. If IDs 3 and 5 are
                                // blocked, the warning shows "3、5".
                                if ((DateTime.Now - _upgrade.DicLastRecDf[dev.DevUid]).TotalSeconds <= 60 && listDataDfDev.Contains(dev.DevID) == false)
                                {
                                    listDataDfDev.Add(dev.DevID);
                                }
                            }
                        }
                        if (listDataDfDev.Count > 0)
                        {
                            string devs = string.Empty;
                            for (int i = 0; i < listDataDfDev.Count; i++)
                            {
                                devs += listDataDfDev[i].ToString() + "、";
                            }
                            MessageBoxEx.ShowWarning(string.Format(Resource1.dfUploading, devs.TrimEnd('、')));
                            return;
                        }
                    }
                    // These three modes use a file, so it must be named, exist on disk, and pass
                    // the negative-range check below.
                    if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect
                        || _upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth
                        || _upgrade.Typee == ZwjUpgrade.Type.OprUpdateVer)
                    {
                        if (string.IsNullOrEmpty(UpgradeFileName))
                        {
                            MessageBoxEx.ShowWarning(Resource.upgradeFilePathEmpty);
                            return;
                        }
                        if (!File.Exists(UpgradeFileName))
                        {
                            MessageBoxEx.ShowWarning(Resource.upgradeFileNotExist);
                            return;
                        }
                        string fileName = Path.GetFileNameWithoutExtension(UpgradeFileName);
                        // A new Device is given the file name as ZwjVer, so its
                        // EnableNegativeRange property evaluates the new version. A version that
                        // enables negative range is refused when the client does not allow it.
                        Common.Device testDev = new Device();
                        testDev.ZwjVer = fileName;
                        if (testDev.EnableNegativeRange == true
                            && _upgrade.Client.AllowNegativeRange == false)
                        {
                            MessageBoxEx.ShowWarning(Resource.upgradeVerTip);
                            return;
                        }
                    }
                    // Each known mode goes to its own Start method. Any other value, OprUpdateVer
                    // and undefine included, falls through to StartUpgradeDirect at the end.
                    if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                    {
                        StartUpgradeDirect();
                        return;
                    }
                    if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)
                    {
                        StartUpgradeSmooth();
                        return;
                    }
                    if (_upgrade.Typee == ZwjUpgrade.Type.BackupData)
                    {
                        StartBackupData();
                        return;
                    }
                    if (_upgrade.Typee == ZwjUpgrade.Type.Recovery)
                    {
                        StartRecovery();
                        return;
                    }
                    if (_upgrade.Typee == ZwjUpgrade.Type.Smooth8X)
                    {
                        StartSmooth8X();
                        return;
                    }
                    StartUpgradeDirect();
                });
            }
        }
        /// <summary>
        /// Does nothing while disconnected or while an update runs. Otherwise every online device
        /// of any type gets a row, and devices this window was opened for are checked.
        /// </summary>
        public System.Windows.Input.ICommand ShowAllDevCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (_upgrade.Client == null || _upgrade.Client.Connected == false) return;
                    if (_upgrade.IsRunningUpdate == true) return;
                    List<Device> listDev = _upgrade.Client.LookForAllDev(Common.DevType.type.undefined);
                    foreach (Device dev in listDev)
                    {
                        if (dev.IsOnline == true)
                        {
                            UpdateDevInfo updateInfo = _upgrade.AddMiddleDevRow(dev, false);
                            if (dev.DevType == _currDevType && _listDevID.Contains(dev.DevID))
                            {
                                updateInfo.IsChecked = true;
                            }
                            // An UpdateDevInfo that is already wrapped (same reference) is not
                            // added again, so rows from InitDevList are not duplicated.
                            if (ListUpdateInfo.Where(item => item.UpdateInfo == updateInfo).Any() == false)
                            {
                                ListUpdateInfo.Add(new UpdateZwjInfoModel(updateInfo));
                            }
                        }
                    }
                    // Sorts by DevIP, then by DevId. Assigning a new collection raises
                    // ListUpdateInfo, and the rows are then renumbered from 1.
                    ListUpdateInfo = new ObservableCollection<UpdateZwjInfoModel>(ListUpdateInfo.OrderBy(item => item.UpdateInfo.DevIP).ThenBy(item => item.UpdateInfo.DevId).ToList());
                    for (int i = 0; i < ListUpdateInfo.Count; i++)
                    {
                        ListUpdateInfo[i].Index = i + 1;
                        ListUpdateInfo[i].Refresh();
                    }
                    IsShowAllDevVisible = false;
                });
            }
        }

        /// <summary>
        /// Scheduled modes (OprUpdateVer and above) return at once, so they keep their mode.
        /// Otherwise the index becomes Typee, the buttons are adjusted, and each row whose status
        /// is Undefine, ChlRunning or Wait is re-rated for the new mode. Rows in any other status
        /// are left as they are.
        /// </summary>
        void OnUpgradeStyleChanged()
        {
            try
            {
                if (_upgrade.Typee >= ZwjUpgrade.Type.OprUpdateVer)
                {
                    return;
                }
                _upgrade.Typee = (ZwjUpgrade.Type)UpgradeStyleSelectIndex;

                // Backup and recovery do not use a file. The file name is cleared, file selection
                // is disabled and the button reads OK.
                if (_upgrade.Typee == ZwjUpgrade.Type.BackupData
                    || _upgrade.Typee == ZwjUpgrade.Type.Recovery)
                {
                    IsSelectBtnEnable = false;
                    UpgradeFileName = "";
                    BtnUpdateStr = Resource.ok;
                }
                else
                {
                    IsSelectBtnEnable = true;
                    BtnUpdateStr = Resource.upgrade;
                }

                // Only idle or waiting rows are re-rated; rows in any other status are skipped.
                foreach (UpdateDevInfo row in _upgrade.ListUpgradeInfo)
                {
                    if (!(row.UpgradeStatus == UpdateZwjStatus.type.Undefine
                        || row.UpgradeStatus == UpdateZwjStatus.type.ChlRunning
                        || row.UpgradeStatus == UpdateZwjStatus.type.Wait
                        || row.UpgradeStatus == UpdateZwjStatus.type.Wait))
                    {
                        continue;
                    }
                    Device devInfo = row.OldDev;
                    if (devInfo == null) continue;
                    List<Channel> listCh = _upgrade.Client.LookForChls(devInfo.DevType, devInfo.DevID);
                    bool bChg = false;

                    // The row's current version family decides which channel test applies in
                    // direct mode.
                    ZWjVersion zwjVer = _upgrade.GetZwjOldVerType(row);
                    foreach (Channel ch in listCh)
                    {
                        // Rules per mode. Direct on a 4S_1X device: blocked if any channel's work
                        // type disallows update. Direct on any other device: blocked if any
                        // channel is running. Recovery: blocked by work type. Smooth or Backup:
                        // blocked by a running channel. Smooth8X gets no test, so its rows become
                        // Undefine.
                        if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                        {
                            if (zwjVer==ZWjVersion.ZWJ_4S_1X)
                            {
                                if (WorkType.AllowUpdate(ch.WorkTypee) == false)
                                {
                                    bChg = true;
                                    break;
                                }
                            }
                            else
                            {
                                if (ch.IsRunning == true)
                                {
                                    bChg = true;
                                    break;
                                }
                            }
                        }
                        else if (_upgrade.Typee == ZwjUpgrade.Type.Recovery)
                        {
                            if (WorkType.AllowUpdate(ch.WorkTypee) == false)
                            {
                                bChg = true;
                                break;
                            }
                        }
                        else if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth
                            || _upgrade.Typee == ZwjUpgrade.Type.BackupData)
                        {
                            if (ch.IsRunning == true)
                            {
                                bChg = true;
                                break;
                            }
                        }
                    }
                    // Example: in direct mode, a 4S_2X device with one running channel becomes
                    // ChlRunning. After a switch to Recovery, where that channel's work type
                    // allows update, it becomes Undefine.
                    if (bChg == true)
                    {
                        _upgrade.SetStatus(row, UpdateZwjStatus.type.ChlRunning, "");
                    }
                    else
                    {
                        _upgrade.SetStatus(row, UpdateZwjStatus.type.Undefine, "");
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Sets Count to 10, then StartUpgrade loads the file. StartUpgrade throws on its
        /// pre-checks, so the catch enables the buttons again and shows the message.
        /// </summary>
        void StartUpgradeDirect()
        {
            try
            {
                _upgrade.Count = 10;
                StartUpgrade(true);
            }
            catch (Exception ex)
            {
                SetEnable(true);
                LogFile.LogErr(ex.ToString());
                MessageBoxEx.ShowError(ex.Message);
            }
        }
        /// <summary>
        /// Sets Count to 10 and checks the connection and the selection. It then records the
        /// running channels of each selected row and loads the file on a background STA thread.
        /// UpgradeCmd has already checked the file, and OnFinishLoadUpgradeFile disables the
        /// buttons later.
        /// </summary>
        void StartUpgradeSmooth()
        {
            try
            {
                _upgrade.Count = 10;
                if (_upgrade.IsRunningUpdate == true) return;
                if (!_upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> listUpgradeInfo = _upgrade.GetSelectRows();
                if (listUpgradeInfo.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    GetAllRunningChl(row);
                }
                Thread thdCheckVer = new Thread(RunLoadUpgradeFileThread);
                thdCheckVer.IsBackground = true;
                thdCheckVer.SetApartmentState(ApartmentState.STA);
                thdCheckVer.Start(UpgradeFileName);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                MessageBoxEx.ShowError(ex.Message);
            }
        }
        /// <summary>
        /// Needs no file. After the user confirms, every selected row is marked Wait and set up for
        /// ZWJ_4S_2X_To_8X with target HXD8, and its channels are recorded. A fresh folder is made
        /// and NextZwj starts the queue.
        /// </summary>
        void StartSmooth8X()
        {
            try
            {
                if (_upgrade.IsRunningUpdate == true) return;
                if (!_upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> listUpgradeInfo = _upgrade.GetSelectRows();
                if (listUpgradeInfo.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                var tip = MessageBoxEx.ShowQuestion(Resource.upgrade3XTip, Resource.ask);
                if (tip != MessageBoxResult.Yes) return;
                SetEnable(false);
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    _upgrade.SetStatus(row, UpdateZwjStatus.type.Wait, "");
                    // This is set through the field, so it raises no NewDevType notification.
                    // Every row in an 8X smooth upgrade becomes HXD8.
                    _newDevType = Common.DevType.type.HXD8;
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X;
                    row.NewDevType = Common.DevType.type.HXD8;
                    GetAllRunningChl(row);
                }
                // The folder name is StrChg.BufToStr16 of a new GUID's bytes, so each run gets its
                // own folder. Backslashes become forward slashes, giving "ZWJ/<text>".
                _tftpPath = string.Format(@"ZWJ\{0}"
                    , StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false));
                _tftpPath = _tftpPath.Replace("\\", "/");
                // The folder is relative to the process's current directory. DirectoryInfo.Create
                // does nothing if it already exists.
                DirectoryInfo dir = new DirectoryInfo("Liunx/" + _tftpPath);
                dir.Create();
                _upgrade.NextZwj();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                MessageBoxEx.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds row.ListAllMoveChl from scratch, so repeated starts do not pile up entries.
        /// Every online channel whose work type is not Online is copied. A row with no OldDev ends
        /// with an empty list.
        /// </summary>
        void GetAllRunningChl(UpdateDevInfo row)
        {
            row.ListAllMoveChl.Clear();
            if (row.OldDev != null)
            {
                List<Channel> listChl = _upgrade.Client.LookForChls(row.OldDevType, row.DevId);
                foreach (Channel chl in listChl)
                {
                    if (chl.IsOnline == true
                        && chl.WorkTypee != WorkType.type.Online)
                    {
                        // Each copy is a new Channel holding the listed fields. SvrIP is taken
                        // from the client connection, not from the channel.
                        Channel chlAll = new Channel();
                        chlAll.SvrIP = _upgrade.Client.SvrIP;
                        chlAll.DevType = chl.DevType;
                        chlAll.DevID = chl.DevID;
                        chlAll.UnitID = chl.UnitID;
                        chlAll.ChlID = chl.ChlID;
                        chlAll.RealChlID = chl.RealChlID;
                        chlAll.ChgCurrRange = chl.ChgCurrRange;
                        // For each parallel channel only ChgCurrRange is copied into a new
                        // Channel.
                        foreach (Channel parallCh in chl.ParallChls)
                        {
                            Channel newCh = new Channel();
                            newCh.ChgCurrRange = parallCh.ChgCurrRange;
                            chlAll.ParallChls.Add(newCh);
                        }
                        row.ListAllMoveChl.Add(chlAll);
                    }
                }
            }
        }
        /// <summary>
        /// Sets Count to 1. All selected rows are validated before any status changes, so a single
        /// failure leaves every row untouched and nothing starts.
        /// </summary>
        void StartBackupData()
        {
            try
            {
                _upgrade.Count = 1;
                if (_upgrade.IsRunningUpdate == true) return;
                if (!_upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> listUpgradeInfo = _upgrade.GetSelectRows();
                if (listUpgradeInfo.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                // Rows still ChlRunning or Wait block the backup. A 4S_2X device below sub-version
                // 11 also blocks it: sub 10 throws ZwjBackupEnable, sub 11 passes.
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    if (row.UpgradeStatus == UpdateZwjStatus.type.ChlRunning
                        || row.UpgradeStatus == UpdateZwjStatus.type.Wait)
                    {
                        throw new Exception(Resource.chlWorkingWhenBackup);
                    }
                    string oldVer = row.OldVerStr;
                    ZWjVersion zwjOldVer = _upgrade.GetZwjVerType(oldVer);
                    int subOldVer = _upgrade.GetBinSubVer(oldVer);
                    if (zwjOldVer == ZWjVersion.ZWJ_4S_2X && subOldVer < 11)
                    {
                        throw new Exception(string.Format(ResourceN.ZwjBackupEnable
                            , row.OldDevType, row.DevId, oldVer));
                    }
                }
                // Buttons are disabled and every row is marked Wait before NextZwj starts on the
                // first one.
                SetEnable(false);
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    _upgrade.SetStatus(row, UpdateZwjStatus.type.Wait, "");
                }
                _upgrade.NextZwj();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                MessageBoxEx.ShowError(ex.Message);
            }
        }
        /// <summary>
        /// Sets Count to 1. Exactly one row may be selected, and it must pass the same status and
        /// sub-version 11 checks as a backup. A fresh folder is made, and the helper is started on
        /// that single row through InitUpgradeClient instead of NextZwj.
        /// </summary>
        void StartRecovery()
        {
            try
            {
                _upgrade.Count = 1;
                if (_upgrade.IsRunningUpdate == true) return;
                if (!_upgrade.Client.Connected)
                {
                    throw new Exception(Resource.noConnectSvr);
                }
                List<UpdateDevInfo> listUpgradeInfo = _upgrade.GetSelectRows();
                if (listUpgradeInfo.Count <= 0)
                {
                    throw new Exception(Resource.notSelectZwj);
                }
                // Two or more selected rows throw selectOneZwjRecovery before anything else
                // happens.
                if (listUpgradeInfo.Count > 1)
                {
                    throw new Exception(Resource.selectOneZwjRecovery);
                }
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    if (row.UpgradeStatus == UpdateZwjStatus.type.ChlRunning
                        || row.UpgradeStatus == UpdateZwjStatus.type.Wait)
                    {
                        throw new Exception(Resource.chlNotFinishWhenRecoveryZwj);
                    }
                    string oldVer = row.OldVerStr;
                    ZWjVersion zwjOldVer = _upgrade.GetZwjVerType(oldVer);
                    int subOldVer = _upgrade.GetBinSubVer(oldVer);
                    if (zwjOldVer == ZWjVersion.ZWJ_4S_2X && subOldVer < 11)
                    {
                        throw new Exception(string.Format(ResourceN.ZwjRecoveryEnable
                            , row.OldDevType, row.DevId, oldVer));
                    }
                }
                _tftpPath = string.Format(@"ZWJ\{0}"
                    , StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false));
                _tftpPath = _tftpPath.Replace("\\", "/");
                DirectoryInfo dir = new DirectoryInfo("Liunx/" + _tftpPath);
                dir.Create();
                LogFile.LogHit(string.Format("设备{0} 开始恢复数据", listUpgradeInfo[0].DevId));
                _upgrade.InitUpgradeClient(listUpgradeInfo[0]);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                MessageBoxEx.ShowError(ex.Message);
            }
        }
        /// <summary>
        /// Returns null if LoadZwjFile gives null. Otherwise it decodes a UInt32 starting at byte
        /// offset 512 into _ZwjBinVer, and when bLoadDevType is true it derives _newDevType from
        /// that value.
        /// </summary>
        byte[] Load_BinFile(string strUpgradeFilePath, bool bLoadDevType)
        {
            byte[] buf = _upgrade.LoadZwjFile(strUpgradeFilePath);


            if (buf == null)
            {
                return null;
            }
            // DecodeUInt32 takes the offset by ref and is given a copy of the buffer as a list.
            int offset = 512;
            _ZwjBinVer = EncodeDecodeBase.DecodeUInt32(buf.ToList(), ref offset, false);
            // Even with false, as for the u-boot image, _ZwjBinVer has already been overwritten
            // with the value from this file.
            if (bLoadDevType == false) return buf;

            _newDevType = _upgrade.GetNewDevType(_ZwjBinVer);
            return buf;
        }
        /// <summary>
        /// Unpacks the package into a fresh ZWJ folder and maps UpgradeFile4SVer to the target
        /// device type. It then reads release/update/update.img into _zwjBuf and, when present, the
        /// first line of release/checkv.img into _Zwj4SBinVer. Unsupported families and an empty
        /// image throw, and the loading thread reports the message.
        /// </summary>
        void Load_4S_2XFile(string strUpgradeFilePath)
        {
            _tftpPath = string.Format(@"ZWJ\{0}"
                , StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false));
            _upgrade.DecompressionUpgradeFile(_tftpPath, strUpgradeFilePath);
            _tftpPath = _tftpPath.Replace("\\", "/");
            // Mapping: 4S_2X gives HXD2B, 4S_4X gives HXD4, 4S_8X gives HXD8, 4S_5X gives HXD5,
            // 4S_N gives Unknown. Any other family throws.
            if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_2X)
            {
                _newDevType = Common.DevType.type.HXD2B;
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_4X)
            {
                _newDevType = Common.DevType.type.HXD4;
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_8X)
            {
                _newDevType = Common.DevType.type.HXD8;
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_5X)
            {
                _newDevType = Common.DevType.type.HXD5;
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_N)
            {
                _newDevType = Common.DevType.type.Unknown;
            }
            else
            {
                throw new Exception(string.Format("暂不支持的升级文件版本:{0}", UpgradeFile4SVer));
            }
            // DecompressionUpgradeFile got the backslash form of the path, and the file paths here
            // are built from the forward-slash form under "Liunx". Windows accepts both
            // separators.
            string strFilePath = "Liunx\\" + _tftpPath + "/release/update/update.img";
            FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            long fileSize = fs.Length;
            if(fileSize<=0)
            {
                throw new Exception(Resource.upgradeFileEmpty);
            }
            // The whole image is read in one call, with the stream length cast to int.
            _zwjBuf = br.ReadBytes((int)fileSize);


            // Only HXD2B packages have a u-boot image loaded. For the other families _bootBuf
            // keeps whatever it held before.
            if (_newDevType == Common.DevType.type.HXD2B)
            {
                strFilePath = "Liunx\\" + _tftpPath + "/release/cross_update/u-boot.bin";
                _bootBuf = Load_BinFile(strFilePath, false);
            }

            // A missing or unreadable checkv.img is only logged and does not stop the load.
            StreamReader reader = null;
            try
            {
                strFilePath = "Liunx\\" + _tftpPath + "/release/checkv.img";
                if (File.Exists(strFilePath))
                {
                    reader = new StreamReader(strFilePath, Encoding.Default);
                    _Zwj4SBinVer = reader.ReadLine();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("Load4SCheckv {0}", ex.ToString()));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        /// <summary>
        /// The version family from the file name picks the loader. 4S_1X files are read as raw .bin
        /// with the device type derived from them, and every package family is unpacked.
        /// </summary>
        void Load_UpgradeFile(string strUpgradeFilePath)
        {
            // A loaded buffer is reused, and the file is not read again. Choosing a file, and every
            // path that abandons an upgrade (cancel, or any error in OnFinishLoadUpgradeFile), set
            // _zwjBuf and _bootBuf to null, so the next attempt reloads from disk.
            if (_zwjBuf != null && _zwjBuf.Count() > 0)
            {
                return;
            }
            // Example: a 4S_8X package goes to Load_4S_2XFile, which sets _newDevType to HXD8.
            if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_1X)
            {
                _zwjBuf = Load_BinFile(strUpgradeFilePath, true);
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_2X
             || UpgradeFile4SVer == ZWjVersion.ZWJ_4S_8X
             || UpgradeFile4SVer == ZWjVersion.ZWJ_4S_4X
             || UpgradeFile4SVer == ZWjVersion.ZWJ_4S_5X
             || UpgradeFile4SVer == ZWjVersion.ZWJ_4S_N)
            {
                Load_4S_2XFile(strUpgradeFilePath);
            }
            else
            {
                // An unsupported family is only logged here. CompareUpgradeVersionTypes then
                // reaches its final else and throws invalidFileVersion for each row.
                LogFile.LogErr(string.Format("暂不支持的文件类型:{0}", UpgradeFile4SVer));
            }
        }
        /// <summary>
        /// Validates one row against the loaded file and sets row.UpdateTypee. Any mismatch throws,
        /// and OnFinishLoadUpgradeFile shows that as an error. bVerBack is only ever set to true,
        /// so after the loop it is true if any row would go back in version.
        /// </summary>
        void CompareUpgradeVersionTypes(UpdateDevInfo row, ref bool bVerBack)
        {
            Device dev = row.OldDev;
            string oldVer = row.OldVerStr;
            string[] arrayVer=oldVer.Split('.');
            string newVer = Path.GetFileNameWithoutExtension(UpgradeFileName);
            // The extension is compared after ToUpper, so ".zip" and ".ZIP" both count. A package
            // needs its checkv.img version, and the file name must not have been changed from it.
            if (Path.GetExtension(UpgradeFileName).ToUpper() == ".ZIP")
            {
                if (string.IsNullOrWhiteSpace(_Zwj4SBinVer))
                {
                    throw new Exception(string.Format(Resource.unableUpgradeFile));
                }
                if (newVer != _Zwj4SBinVer)
                {
                    throw new Exception(string.Format(Resource.donotRenameUpgradeFileName));
                }
            }
            ZWjVersion zwjOldVer = _upgrade.GetZwjVerType(oldVer);
            ZWjVersion zwjNewVer = _upgrade.GetZwjVerType(newVer);
            int subOldVer = _upgrade.GetBinSubVer(oldVer);
            int subNewVer = _upgrade.GetBinSubVer(newVer);
            // Example: old 4S_2X sub 12 against new 4S_2X sub 11 sets bVerBack. A lower family
            // number for the new file sets it whatever the sub-versions are.
            if (zwjNewVer < zwjOldVer)
            {
                bVerBack = true;
            }
            else if (zwjNewVer == zwjOldVer && subNewVer < subOldVer)
            {
                bVerBack = true;
            }

            ZWjVersion zwjDevVer = _upgrade.GetZwjVerType(oldVer);
            // Allowed paths: a 1X file only onto 1X devices, and in smooth mode not to a lower
            // device type. A 2X file needs the device type to equal the target and a new
            // sub-version of at least 11, and comes from 1X or from 2X at sub 11 or above. 8X and
            // N files accept only their own family, 4X comes from 4X or 2X, and 5X comes from 5X
            // or 4X.
            if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_1X)
            {
                if (zwjDevVer != ZWjVersion.ZWJ_4S_1X)
                {
                    throw new Exception(string.Format(Resource2.UpgradePackageTypeInconsistent, dev.DevType, dev.DevID));
                }
                if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth
                    && _newDevType < dev.DevType)
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeSmoothEnable,
                        dev.DevType, dev.DevID, dev.DevType, _newDevType));
                }
                row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X;
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_2X)
            {
                if (dev.DevType != _newDevType)
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeSmoothEnable,
                        dev.DevType, dev.DevID, dev.DevType, _newDevType));
                }
                if (subNewVer < 11)
                {
                    throw new Exception(string.Format(Resource1.unableUpgradeFile,
                        newVer));
                }
                if (zwjDevVer == ZWjVersion.ZWJ_4S_1X)
                {
                    row.NewVerInfo = new VersionInfoModel();
                    row.NewVerInfo.Version = newVer;
                    _upgrade.Check1XTo2XVersion(arrayVer, dev, row);
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X;
                }
                else if (zwjDevVer == ZWjVersion.ZWJ_4S_2X)
                {
                    if (subOldVer < 11)
                    {
                        throw new Exception(string.Format(ResourceN.unableUpgradeVer, dev.DevType, dev.DevID, oldVer));
                    }
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X;
                }
                else
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable,
                        dev.DevType, dev.DevID, arrayVer[0], "4S_2"));
                }
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_8X)
            {
                if (zwjDevVer != ZWjVersion.ZWJ_4S_8X)
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable,
                        dev.DevType, dev.DevID, arrayVer[0], "4S_3"));
                }
                row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_8X_To_8X;
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_N)
            {
                if (zwjDevVer != ZWjVersion.ZWJ_4S_N)
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable,
                        dev.DevType, dev.DevID, arrayVer[0], "4S_N"));
                }
                row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N;
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_4X)
            {
                if (zwjDevVer == ZWjVersion.ZWJ_4S_4X)
                {
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_4X;
                    return;
                }
                else if (zwjDevVer == ZWjVersion.ZWJ_4S_2X)
                {
                    row.NewVerInfo = new VersionInfoModel();
                    row.NewVerInfo.Version = newVer;
                    _upgrade.Check2XTo4XVersion(arrayVer, dev, row);
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X;
                }
                else
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable,
                            dev.DevType, dev.DevID, arrayVer[0], "4S_4"));
                }
            }
            else if (UpgradeFile4SVer == ZWjVersion.ZWJ_4S_5X)
            {
                if (zwjDevVer == ZWjVersion.ZWJ_4S_5X)
                {
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_5X_To_5X;
                    return;
                }
                else if (zwjDevVer == ZWjVersion.ZWJ_4S_4X)
                {
                    row.NewVerInfo = new VersionInfoModel();
                    row.NewVerInfo.Version = newVer;
                    _upgrade.Check4XTo5XVersion(arrayVer, dev, row);
                    row.UpdateTypee = UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X;
                }
                else
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable,
                            dev.DevType, dev.DevID, arrayVer[0], "4S_5"));
                }
            }
            else
            {
                throw new Exception(Resource.invalidFileVersion);
            }
        }

        /// <summary>
        /// The pre-checks throw and the caller catches them. Buttons are disabled before loading
        /// starts. With true, the file loads and validates on a background thread; with false,
        /// validation runs at once on the calling thread with whatever buffers are already in
        /// memory.
        /// </summary>
        public void StartUpgrade(bool bLoadUpgradeFile = true)
        {
            if (_upgrade.IsRunningUpdate == true) return;
            if (!_upgrade.Client.Connected)
            {
                throw new Exception(Resource.noConnectSvr);
            }
            if (_upgrade.GetSelectRows().Count <= 0)
            {
                throw new Exception(Resource.notSelectZwj);
            }
            if (string.IsNullOrWhiteSpace(UpgradeFileName))
            {
                throw new Exception(Resource.upgradeFilePathEmpty);
            }
            if (!File.Exists(UpgradeFileName))
            {
                throw new Exception(Resource.upgradeFileNotExist);
            }
            SetEnable(false);
            if (bLoadUpgradeFile == true)
            {
                // IsBackground keeps the thread from holding the process open. The thread is STA
                // and also runs OnFinishLoadUpgradeFile, so its confirmation and error dialogs
                // open on it.
                Thread thdCheckVer = new Thread(RunLoadUpgradeFileThread);
                thdCheckVer.IsBackground = true;
                thdCheckVer.SetApartmentState(ApartmentState.STA);
                thdCheckVer.Start(UpgradeFileName);
            }
            else
            {
                OnFinishLoadUpgradeFile(null);
            }
        }
        void RunLoadUpgradeFileThread(object objUpgradeFilePath)
        {
            try
            {
                // Runs first on the new thread, before any resource text is read there.
                Common.BTS.RefreshLanguage(SysConfig.Language, null, true);
                Load_UpgradeFile((string)objUpgradeFilePath);
                OnFinishLoadUpgradeFile(null);
            }
            catch (Exception ex)
            {
                // The load error is passed on as text. OnFinishLoadUpgradeFile throws it again so
                // its single catch clears the buffers, shows the message and enables the buttons.
                OnFinishLoadUpgradeFile(ex.Message);
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// With errorText null, it validates the selected rows for the mode, copies the loaded
        /// results onto them and compares versions. After the confirmations, it marks the rows Wait
        /// and either starts NextZwj or, for OprUpdateVer, queues a task through the events. Every
        /// failure goes through the catch at the end.
        /// </summary>
        void OnFinishLoadUpgradeFile(Object errorText)
        {
            try
            {
                // A load error is thrown again here so that it reaches the same cleanup as a
                // validation error.
                if (errorText != null)
                {
                    throw new Exception((string)errorText);
                }
                List<UpdateDevInfo> listUpgradeInfo = _upgrade.GetSelectRows();
                // Direct mode refuses rows still ChlRunning or Wait. When the target type differs,
                // an online device already holding that type and ID blocks the upgrade: for
                // example, HXD2B ID 7 to HXD8 is refused while HXD8 ID 7 is online.
                if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                {
                    foreach (UpdateDevInfo row in listUpgradeInfo)
                    {
                        if (row.UpgradeStatus == UpdateZwjStatus.type.ChlRunning
                            || row.UpgradeStatus == UpdateZwjStatus.type.Wait)
                        {
                            throw new Exception(Resource.chlNotFinishWhenUpgradeZwj);
                        }
                        if (row.OldDevType != _newDevType)
                        {
                            Device dev = _upgrade.Client.LookForDev(_newDevType, row.DevId);
                            if (dev != null && dev.IsOnline == true)
                            {
                                throw new Exception(string.Format(ResourceN.devExist,
                                    row.OldDevType, row.DevId, _newDevType, row.DevId));
                            }
                        }
                    }
                }
                else if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeSmooth)
                {
                    // A _ZwjBinVer of 100 is refused in smooth mode. Smooth mode also refuses a
                    // target type below the current type, besides the same status and ID-clash
                    // checks.
                    if (_ZwjBinVer == 100)
                    {
                        throw new Exception(Resource.binFileCanNotUpgrade);
                    }
                    foreach (UpdateDevInfo row in listUpgradeInfo)
                    {
                        if (row.UpgradeStatus == UpdateZwjStatus.type.ChlRunning
                            || row.UpgradeStatus == UpdateZwjStatus.type.Wait)
                        {
                            throw new Exception(Resource.chlWorkingWhenUpgradeSmooth);
                        }
                        if (_newDevType < row.OldDevType)
                        {
                            throw new Exception(string.Format(Resource2.UpgradeUnable,
                                row.OldDevType, _newDevType));
                        }
                        if (row.OldDevType != _newDevType)
                        {
                            Device dev = _upgrade.Client.LookForDev(_newDevType, row.DevId);
                            if (dev != null && dev.IsOnline == true)
                            {
                                throw new Exception(string.Format(ResourceN.devExist,
                                    row.OldDevType, row.DevId, _newDevType, row.DevId));
                            }
                        }
                    }
                }
                // The shared loading results are copied onto every selected row before the per-row
                // comparison.
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    row.NewDevType = _newDevType;
                    row.ZwjBinVer = _ZwjBinVer;
                    row.Zwj4SBinVer = _Zwj4SBinVer;
                }
                // Starts false and is passed by ref, so any row that would go back in version
                // flips it for the whole batch.
                bool bVerBack = false;
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    CompareUpgradeVersionTypes(row, ref bVerBack);
                }
                // A direct upgrade asks for confirmation when at least one row's UpdateTypee is
                // one of these four.
                if (_upgrade.Typee == ZwjUpgrade.Type.UpgradeDirect)
                {
                    bool bCheck = false;
                    foreach (UpdateDevInfo row in listUpgradeInfo)
                    {
                        if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X)
                        {
                            bCheck = true;
                            break;
                        }
                    }
                    if (bCheck == true)
                    {
                        var tip = MessageBoxEx.ShowQuestion(Resource.UpgradeDirectTip, Resource.ask);
                        if (tip != MessageBoxResult.Yes)
                        {
                            // Declining clears the buffers, so the next attempt reads the file
                            // again, and enables the buttons.
                            _zwjBuf = null;
                            _bootBuf = null;
                            SetEnable(true);
                            return;
                        }
                    }
                }
                // In scheduled mode a version step back is only logged. Every other mode asks the
                // user first.
                if (bVerBack == true)
                {
                    if (_upgrade.Typee == ZwjUpgrade.Type.OprUpdateVer)
                    {
                        LogFile.LogHit(string.Format("预约升级版本回退"));
                    }
                    else
                    {
                        var tip = MessageBoxEx.ShowQuestion(Resource.zwjVerBackTip, Resource.ask);
                        if (tip != MessageBoxResult.Yes)
                        {
                            _zwjBuf = null;
                            _bootBuf = null;
                            SetEnable(true);
                            return;
                        }
                    }
                }
                // Rows are marked Wait only after every check and confirmation has passed.
                SetEnable(false);
                foreach (UpdateDevInfo row in listUpgradeInfo)
                {
                    _upgrade.SetStatus(row, UpdateZwjStatus.type.Wait, "");
                }
                // A scheduled update switches to OprUpdateTask, hides the window and raises
                // OnAddTask.
                if (_upgrade.Typee == ZwjUpgrade.Type.OprUpdateVer)
                {
                    _upgrade.Typee = ZwjUpgrade.Type.OprUpdateTask;
                    IsUpgradeBtnEnable = false;
                    if (OnHideWindow != null)
                        OnHideWindow(this, null);
                    if (OnAddTask != null)
                    {
                        OnAddTask(this, new EventArgs());
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("无消息回调"));
                        // Without a subscriber the task cannot be queued, so Typee is reset to
                        // undefine and the window is hidden.
                        _upgrade.Typee = ZwjUpgrade.Type.undefine;
                        if (OnHideWindow != null)
                            OnHideWindow(this, null);
                    }
                }
                else
                {
                    // Every other mode starts the helper's queue at once.
                    _upgrade.NextZwj();
                }
            }
            catch (Exception ex)
            {
                // Any failure clears both buffers so the next attempt reloads, shows the message
                // and enables the buttons again.
                _zwjBuf = null;
                _bootBuf = null;
                LogFile.LogHit(ex.ToString());
                MessageBoxEx.ShowError(ex.Message);
                SetEnable(true);
            }
        }
        #endregion

        
        #region 序列化

        /// <summary>
        /// The field: target puts NonSerialized on the event's backing field, so subscribers are
        /// not serialized with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        #endregion
    }
}
