/*
 * View model for a window that upgrades the lower units of one or more devices, wrapping an
 * XwjUpdate that receives this object as its IXwjUpgrade callback. The constructor builds the row
 * list from the given device IDs, and the OnRefresh handler keeps the connection status and the
 * displayed rows in step with the XwjUpdate rows. UpgradeCmd runs StartUpgrade, which validates
 * the selected rows, loads the upgrade file into _xwjBuf and marks the rows LoadGuid. In normal
 * mode it then calls NextZwj, which packs the selected unit IDs of each device into a bitmask and
 * starts a transfer per device. Progress reports come back through OnUpdateXwjProgress, which
 * moves row states forward, may restart a device, and then asks XwjUpdate to check for completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using Infrastructure.Utils;
using Network;
using PropertyChanged;
using Upgrade;
using WpfBTS.Models;
using MessageBox = WpfControl.Utils.MessageBoxEx;

namespace WpfBTS.ViewModel
{
    public class WinXwjUpdateViewModel : IXwjUpgrade, INotifyPropertyChanged
    {

        #region test
        /// <summary>
        /// Cap on how many devices NextZwj starts; it is compared against a running count that is
        /// seeded from GetSendFileCount.
        /// </summary>
        private int _count = 10;

        #endregion
        /// <summary>
        /// Devices whose numeric type is at or above this value, and are not plus devices, are
        /// added through AddXwj83 instead of asking for a channel view.
        /// </summary>
        private const int Xwj83MinDevType = 25;
        /// <summary>
        /// Channel type shared by every selected row; StartUpgrade resets it and fills it from the
        /// first row it checks.
        /// </summary>
        public string _currChlType = string.Empty;
        /// <summary>
        /// Upgrade file contents loaded by StartUpgrade; NextZwj hands each device its own copy.
        /// </summary>
        byte[] _xwjBuf;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler OnAddTask;
        public event EventHandler OnHideWindow;
        public event EventHandler OnCloseWindow;

        public string ServerIP { get ; set; } = "127.0.0.1";
        public string ServerStatus { get ; set; } = Resource.disconnect;
        /// <summary>
        /// A change of file name also raises notification for UpgradeCmd.
        /// </summary>
        [AlsoNotifyFor(nameof(UpgradeCmd))]
        public string UpgradeFileName { get; set; }

        public string BtnUpdateStr { get; set; } = Resource.upgrade;

        public bool IsUpgradeBtnEnable { get; set; } = true;
        public bool IsSelectBtnEnable { get; set; } = true;
        public bool IsShowAllDevVisible { get; set; } = true;

        public ThreadSafeObservableCollection<UpdateXwjInfoModel> ListUpdateInfo { get; set; } = new ThreadSafeObservableCollection<UpdateXwjInfoModel>();

        private XwjUpdate _upgrade;
        public XwjUpdate Upgrade { get { return this._upgrade; } }

        public WinXwjUpdateViewModel(Client client, DevType.type devType, List<ushort> listDevID)
        {
            this._upgrade = new XwjUpdate(client, devType, listDevID,this);
            this._upgrade.OnRefresh += _upgrade_OnRefresh;
            Init();
        }

        /// <summary>
        /// Refreshes the status text and the rows; row counts can differ because devices answering
        /// the channel-view request add rows after the list was first built.
        /// </summary>
        private void _upgrade_OnRefresh(object sender, EventArgs e)
        {
            try
            {
                if(this._upgrade.Client!=null&&this._upgrade.Client.Connected)
                {
                    this.ServerStatus = Resource.connect;
                }
                else
                {
                    this.ServerStatus = Resource.disconnect;
                }

                if(this._upgrade.ListXwjInfo.Count!= this.ListUpdateInfo.Count)
                {
                    ReloadInfoList();
                }
                foreach(UpdateXwjInfoModel model in this.ListUpdateInfo)
                {
                    model.Refresh();
                }
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Init()
        {
            // Modes other than normal show the OK caption on the button instead of the upgrade
            // caption.
            if (this._upgrade.Typee != XwjUpdate.Type.normal)
            {
                this.BtnUpdateStr = Resource.ok;
            }
            if(this._upgrade.Typee==XwjUpdate.Type.EditSelect||this._upgrade.Typee==XwjUpdate.Type.normal||this._upgrade.Typee== XwjUpdate.Type.UpgradeByIpAddr)
            {
                this.InitDevList();
            }
        }

        /// <summary>
        /// Sorts each known device by kind: plus devices and devices at or above Xwj83MinDevType
        /// are added directly, all others get a channel-view request with this object as the
        /// callback. Unknown IDs are skipped.
        /// </summary>
        public void InitDevList()
        {
            for (int i = 0; i < this._upgrade.ListDevID.Count; i++)
            {
                Device dev = this._upgrade.Client.LookForDev(this._upgrade.CurrDevType, this._upgrade.ListDevID[i]);
                if(dev==null)
                {
                    continue;
                }
                if (DevType.IsPlus(dev.DevType))
                {
                    this._upgrade.AddPlusXwj(dev);
                    continue;
                }
                else if((int)dev.DevType>=Xwj83MinDevType)
                {
                    this._upgrade.AddXwj83(dev);
                    continue;
                }

                this._upgrade.Client.SendGetChlView(dev.DevType, dev.DevID, this);
            }

            ReloadInfoList();
        }

        /// <summary>
        /// Builds a new collection and replaces the property instead of editing the old one, so
        /// bindings see one property change.
        /// </summary>
        public void ReloadInfoList()
        {
            List<UpdateXwjInfoModel> tempList = new List<UpdateXwjInfoModel>();
            foreach (UpdateXwjStatus info in this._upgrade.ListXwjInfo)
            {
                tempList.Add(new UpdateXwjInfoModel(info));
            }
            this.ListUpdateInfo = new ThreadSafeObservableCollection<UpdateXwjInfoModel>(tempList);
        }

        public void ShowTip(string strTitle, string strMsg, int nTimer = 3000, bool bErr = false)
        {
        }

        /// <summary>
        /// Msg1 is the unit count, Msg2 the zero-based unit index and Msg3 the progress of that
        /// unit. Reports are ignored when no upgrade is running or it has already finished.
        /// </summary>
        public void OnUpdateXwjProgress(NetEvent e)
        {
            if (!_upgrade.IsRunningUpdate)
                return;
            if (_upgrade.IsUpdateFinished)
                return;
            uint total = (uint)e.Msg1;
            uint index = (uint)e.Msg2;
            uint progress = (uint)e.Msg3;
            // Also keeps total - 1 below from wrapping around in unsigned arithmetic.
            if (total == 0)
                return;

            LogFile.LogDebug($"XwjCount:{total},XwjIndex:{index},progress:{progress}");
            bool isResetAll = false;
            // Duplicate rows for the same device are removed so that index addresses the same
            // ordering the device uses.
            List<UpdateXwjStatus> rows = _upgrade.LookForRow(e.DevType, e.DevID, true);
            List<UpdateXwjStatus> distinctRows = _upgrade.Distinct(rows);
            if (distinctRows.Count <= 0)
                return;
            // A progress of 200 marks the row at index as failed and reports the failure. If it
            // was the last unit, the device is restarted.
            if (progress == 200)
            {
                if (index < distinctRows.Count)
                {
                    UpdateXwjStatus info = distinctRows[(int)index];
                    _upgrade.SendUpgradeResult(false, $"设备类型:{info.DevType},设备号:{info.DevID},下位机号:{info.XwjID},通道类型:{info.ChlTypeStr},当前状态{info.UpdateStatus},中位机返回升级失败");
                    _upgrade.SetStatus(info, UpdateXwjStatus.type.Failed, "");
                    if (index >= total - 1)
                    {
                        isResetAll = true;
                    }
                }
            }
            else if (index >= total)
            {
                foreach (UpdateXwjStatus info in distinctRows)
                {
                    if (info.UpdateStatus <= UpdateXwjStatus.type.Update)  //解决文件全部发送完，设备显示100%传输，上位机显示升级中问题
                    {
                        info.Progress = 100;
                        _upgrade.SetStatus(info, UpdateXwjStatus.type.Finish, "");
                    }

                }
            }
            else if (index < distinctRows.Count)
            {
                if (index > 0 && distinctRows[(int)index - 1].UpdateStatus <= UpdateXwjStatus.type.Update) //解决最后几个包收不到100%问题
                {
                    distinctRows[(int)index - 1].Progress = 100;
                    _upgrade.SetStatus(distinctRows[(int)index - 1], UpdateXwjStatus.type.UpdateSuccess, "");
                }

                if (progress == 100)
                {
                    _upgrade.SetStatus(distinctRows[(int)index], UpdateXwjStatus.type.UpdateSuccess, "");
                    if (index >= total - 1)
                    {
                        isResetAll = true;
                    }
                }
                // Progress is written after the status change, so a 100 report shows 100 as well.
                distinctRows[(int)index].Progress = (int)progress;
            }

            if (isResetAll)
            {
                // The device is restarted once its last unit has either succeeded or failed.
                _upgrade.Client.SendRestartZwj((DevType.type)e.DevType, e.DevID);
            }

            _upgrade.CheckFinish();
            foreach (UpdateXwjInfoModel model in this.ListUpdateInfo)
            {
                model.Refresh();
            }
        }

        /// <summary>
        /// Starts transfers for rows in the LoadGuid state that are not repeats, grouped by device.
        /// Outside normal mode the type switches to UpgradeNext.
        /// </summary>
        public void NextZwj()
        {
            this._upgrade.IsRunningUpdate = true;
            if (_upgrade.Typee != XwjUpdate.Type.normal)
            {
                _upgrade.Typee = XwjUpdate.Type.UpgradeNext;
            }
            List<UpdateXwjStatus> rows = this._upgrade.GetSelectRows();
            int nRun = this._upgrade.GetSendFileCount();
            foreach(KeyValuePair< string, List< UpdateXwjStatus >> kvp in this._upgrade.SplitRowsByDev(rows))
            {
                bool isChgStatus = false;
                // Bitmask of unit IDs, starting at eight bytes (IDs 1 to 64) and growing for
                // larger IDs.
                List<byte> list = new List<byte> { 0, 0, 0, 0, 0, 0, 0, 0 };
                byte shift = 1; //比特移动位
                string names = string.Empty;
                foreach (UpdateXwjStatus info in kvp.Value)
                {
                    if (info.UpdateStatus == UpdateXwjStatus.type.LoadGuid && !_upgrade.IsRepeat(info))
                    {
                        isChgStatus = true;
                        int xwjID = info.XwjID; //下位机号
                        // Unit 10 gives index (10 - 1) / 8 = 1 and bitPos 1, so byte 1 gets bit
                        // value 2. Unit 1 sets bit value 1 in byte 0.
                        int index = (xwjID - 1) / 8; //数组索引
                        int bitPos = (xwjID - 1) % 8;  //比特索引
                        while (list.Count <= index)
                        {
                            list.Add(0);
                        }
                        list[index] |= (byte)(shift << bitPos);
                        names += string.Format("{0} ", xwjID);

                        // Moving the row to SendFile keeps a later NextZwj call from sending it
                        // again.
                        _upgrade.SetStatus(info, UpdateXwjStatus.type.SendFile, "");
                    }
                }
                if (isChgStatus)
                {
                    DevType.type devType = kvp.Value[0].DevType;
                    ushort devID = kvp.Value[0].DevID;
                    // Each device gets its own copy of the file, so a transfer never shares the
                    // buffer with another one.
                    byte[] bufXwj = new byte[_xwjBuf.Count()];
                    Array.Copy(_xwjBuf, bufXwj, _xwjBuf.Count());
                    this._upgrade.StartOneZwj(bufXwj, list, devType, devID, kvp.Value[0].ChlType);
                    nRun++;
                    LogAction.WriteLine(LogAction.LogType.WriteZwj, _upgrade.User, $"{devType}-{devID} {names}", new List<Channel>(), Path.GetFileName(UpgradeFileName));
                }
                // Stops starting devices once the running count reaches the cap. Remaining
                // LoadGuid rows stay for a later call.
                if (nRun >= _count)
                    break;
            }

        }

        public void AskGetNewestVersion(UpdateXwjStatus row)
        {
        }

        public ICommand SelectXwjFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    var ofd = new OpenFileDialog();
                    ofd.Filter = "*.bin|*.bin";
                    // The last directory a file was picked from is remembered in BTS.ini and
                    // offered next time, if it still exists.
                    string defDir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "XwjBin");
                    if (!string.IsNullOrWhiteSpace(defDir) && Directory.Exists(defDir))
                        ofd.InitialDirectory = defDir;
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        IniFile.WriteDocuments("BTS.ini", "DefaultDir", "XwjBin", Path.GetDirectoryName(ofd.FileName));
                        UpgradeFileName = ofd.FileName;
                    }
                });
            }
        }

        public ICommand UpgradeCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        // StartUpgrade either throws a message that the catch below shows, or
                        // leaves _xwjBuf null when the file failed to load. The buttons are only
                        // disabled after a successful load.
                        if (_upgrade.IsRunningUpdate)
                            return;
                        StartUpgrade();
                        if (_xwjBuf == null)
                            return;
                        IsUpgradeBtnEnable = false;
                        IsSelectBtnEnable = false;
                        // In the by-address mode nothing is sent here. The window hides and hands
                        // the job to an OnAddTask subscriber. With no subscriber, the mode falls
                        // back to EditSelect and the window closes.
                        if(_upgrade.Typee== XwjUpdate.Type.UpgradeByIpAddr)
                        {
                            _upgrade.Typee = XwjUpdate.Type.UpgradeByIpAddrReady;
                            OnHideWindow?.Invoke(this, null);
                            if (OnAddTask != null)
                            {
                                OnAddTask(this, new EventArgs());
                            }
                            else
                            {
                                LogFile.LogErr($"无消息回调");
                                _upgrade.Typee = XwjUpdate.Type.EditSelect;
                                OnCloseWindow?.Invoke(this, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                        MessageBox.ShowError(ex.Message);
                    }
                });
            }
        }

        public ICommand ShowAllDevCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (this._upgrade.Client == null || !this._upgrade.Client.Connected)
                        return;
                    if (_upgrade.IsRunningUpdate)
                        return;

                    // Adds every online device not already in the starting list, using the same
                    // sorting as InitDevList, then hides the button.
                    List<Device> devices = this._upgrade.Client.LookForAllDev(DevType.type.undefined);
                    foreach (Device dev in devices)
                    {
                        if (!dev.IsOnline)
                            continue;
                        if (dev.DevType == this._upgrade.CurrDevType && this._upgrade.ListDevID.Contains(dev.DevID))
                            continue;
                        if (DevType.IsPlus(dev.DevType))
                        {
                            this._upgrade.AddPlusXwj(dev);
                            continue;
                        }
                        else if ((int)dev.DevType >= Xwj83MinDevType)
                        {
                            this._upgrade.AddXwj83(dev);
                            continue;
                        }

                        this._upgrade.Client.SendGetChlView(dev.DevType, dev.DevID, this);
                    }
                    ReloadInfoList();
                    IsShowAllDevVisible = false;
                });
            }
        }

        /// <summary>
        /// Throws with a resource message when not connected, when nothing is selected, or when the
        /// selected rows mix channel types or device types.
        /// </summary>
        public void StartUpgrade()
        {
            if (_upgrade.IsRunningUpdate)
                return;

            if (!this._upgrade.Client.Connected)
            {
                throw new Exception(Resource.noConnectSvr);
            }
            List<UpdateXwjStatus> rows = this._upgrade.GetSelectRows();
            if (rows.Count <= 0)
            {
                throw new Exception(Resource.notSelectXwj);
            }
            List<string> listGuid = new List<string>();
            _currChlType = string.Empty;
            string devTypeStr = string.Empty;
            // The first row with a given GUID stays the normal one. Later rows with the same GUID
            // are recorded as repeats, which NextZwj then leaves out of the bitmask.
            _upgrade.DicRepeatGuidXwj.Clear();
            foreach (UpdateXwjStatus info in rows)
            {
                if (string.IsNullOrWhiteSpace(_currChlType))
                {
                    _currChlType = info.ChlTypeStr;
                }
                else if (_currChlType != info.ChlTypeStr)
                {
                    throw new Exception(Resource.chlTypeNoSame);
                }
                if (string.IsNullOrWhiteSpace(devTypeStr))
                {
                    devTypeStr = info.DevType.ToString();
                }
                else if (devTypeStr != info.DevType.ToString())
                {
                    throw new Exception(Resource.devTypeNoSame);
                }

                if (!string.IsNullOrWhiteSpace(info.GUID))
                {
                    if (listGuid.Contains(info.GUID))
                    {
                        _upgrade.SetRepeatGuidXwj(info.DevType, info.DevID, info);
                        continue;
                    }
                    listGuid.Add(info.GUID);
                }

            }

            // In normal mode, a row still loading its channel file blocks the upgrade.
            if (_upgrade.Typee == XwjUpdate.Type.normal)
            {
                foreach (UpdateXwjStatus row in rows)
                {
                    if (row.UpdateStatus == UpdateXwjStatus.type.FileLoading)
                    {
                        throw new Exception(Resource.chlNotFinishWhenUpgradeXwj);
                    }
                }
            }

            // The file is loaded for the channel type of the first row, which the checks above
            // make valid for every selected row.
            _xwjBuf = this._upgrade.LoadXwjFile(rows[0].ChlType,UpgradeFileName);

            if (_xwjBuf == null)
            {
                return;
            }

            foreach (UpdateXwjStatus info in rows)
            {
                this._upgrade.SetStatus(info, UpdateXwjStatus.type.LoadGuid, "");
            }
            // Only normal mode starts sending at once. Other modes leave the rows in LoadGuid for
            // a later NextZwj call.
            if(this._upgrade.Typee== XwjUpdate.Type.normal)
            {
                this.NextZwj();
            }
        }
    }
}
