/*
 * Keeps one upgrade session for a list of device rows (UpdateDevInfo), from adding a device and
 * reading its current version, through starting upgrades a few at a time, to reporting when every
 * selected row is done. AddMiddleDevRow fills _listUpgradeInfo. NextZwj starts rows that are
 * waiting, up to Count at once, through InitUpgradeClient. SetStatus moves each row to its next
 * state, and when a row reaches Finish or Failed it calls NextZwj again to fill the freed slot.
 * CheckFinish latches _isUpdateFinished and tells the parent once. The version helpers parse
 * strings such as "4S_2.15.9" and throw when a version pair is not allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Common;
using Common.Resource;
using BTSZip;
using System.IO;
using System.Windows.Forms;
using Tftp.Net;

namespace Upgrade
{
    public partial class ZwjUpgrade : Common.IStepDownloadStepGuidFile
    {
        /// <summary>
        /// Session kind. Checks such as Typee &gt;= Type.reserveWait depend on the declared order
        /// of the Type members, so the reserve states must stay at or after reserveWait.
        /// </summary>
        protected Type _type = Type.undefine;

        public Type Typee
        {
            get { return _type; }
            set { _type = value; }
        }

        public ZwjUpgrade.StartUpFTPDelegate _StartUpFTP;
        /// <summary>
        /// Raised by SendUpgradeResult, with the current FixID copied into each result.
        /// </summary>
        public event UpgradeResultHandle OnUpgradeResult;
        protected readonly Network.Client _client;
        public Network.Client Client { get { return _client; } }
        protected readonly Device _device;
        public Device Device { get { return _device; } }

        protected const int MAX_REPEAT_COUNT = 3;
        /// <summary>
        /// Set by NextZwj. SetStatus refuses any status above Wait until this is true.
        /// </summary>
        protected bool _isRunningUpdate;
        /// <summary>
        /// Latched by CheckFinish so that _parent.ShowTip runs only once per session.
        /// </summary>
        protected bool _isUpdateFinished;
        private bool _noMessageBox;
        /// <summary>
        /// Most rows NextZwj lets run at once, measured with GetUpgradingCount.
        /// </summary>
        private int _count = 10;    // 默认支持10个同时设备升级
        public int Count { get { return _count; } set { _count = value; } }

        public bool IsRunningUpdate { get { return _isRunningUpdate; } }
        public bool IsUpdateFinished { get { return _isUpdateFinished; } }
        private string _svrIP="127.0.0.1";
        public string SvrIP { get { return _svrIP; } set { _svrIP = value; } }
        /// <summary>
        /// 升级过程中出现错误时,不需要弹出提示框
        /// </summary>
        public bool NoMessageBox { get { return _noMessageBox; } set { _noMessageBox = value; } }
        public string User { get; set; } = string.Empty;
          
        /// <summary>
        /// Set as soon as any row is marked Failed. Nothing in this class clears it.
        /// </summary>
        protected bool _isFailed;
        public bool IsFailed { get { return _isFailed; } }
        /// <summary>
        /// Copied into every EventUpgradeResult so that listeners can match results to a request.
        /// </summary>
        private int _fixID = 0;
        public int FixID { get { return _fixID; } set { _fixID = value; } }

        /// <summary>
        /// One row per device. LookForRow scans it in order, and AddMiddleDevRow checks it so the
        /// same type and id pair is not added twice.
        /// </summary>
        private List<UpdateDevInfo> _listUpgradeInfo = new List<UpdateDevInfo>();
        public List<UpdateDevInfo> ListUpgradeInfo{get{return _listUpgradeInfo;}}

        public event EventHandler OnRefresh;
        public const int TFTP_PORT = 69;
        private bool _isClosed;
        private IUpgrade _parent;
        private List<string> _listVersionName = new List<string>();
        private Thread _threadTimer;
        protected Thread _threadTimeOut = null;
        private int _runTimeOutCount;
        private string _RecoverSvrVersion = string.Empty;
        private Dictionary<Tftp.Net.ITftpTransfer, UpdateDevInfo> dicTftpClient = new Dictionary<ITftpTransfer, UpdateDevInfo>();
        protected Dictionary<uint, DateTime> _dicLastRecDf = new Dictionary<uint, DateTime>();
        private Dictionary<int, int> dicDevGetZWJcount = new Dictionary<int, int>();
        private Dictionary<uint, int> _dicProgress = new Dictionary<uint, int>();
        private Dictionary<String, TempBoxMapTeam> _dicMap = new Dictionary<string, TempBoxMapTeam>();
        private Dictionary<String, TempBoxMapTeam> _dicFaildTempMap = new Dictionary<string, TempBoxMapTeam>();
        private Dictionary<long, List<Channel>> _dicParalChl = new Dictionary<long, List<Channel>>();
        private Dictionary<long, List<Channel>> _dicFaildeParalChl = new Dictionary<long, List<Channel>>();
        private Dictionary<int, Channel> _dicMoveChl = new Dictionary<int, Channel>();
        private List<Channel> _listFailedMoveChl = new List<Channel>();

        /// <summary>
        /// client must be non-null, because its OnLineMsg event is hooked here. device is optional
        /// and is only stored.
        /// </summary>
        public ZwjUpgrade(Network.Client client, IUpgrade parent, Device device = null)
        {
            _client = client;
            _parent = parent;
            _device = device;
            _client.OnLineMsg += new Network.NetMsg(_client_OnLineMsg);
        } 

        /// <summary>
        /// Gives the localised status text for the three reserve progress states and an empty
        /// string for plain reserve. Any other kind falls back to the default object text.
        /// </summary>
        public override string ToString()
        {
            string strRet = string.Empty;
            switch (Typee)
            {
                case Type.reserveWait:
                    strRet = Resource.wait;
                    break;
                      
                case Type.reserveRunning:
                    strRet = Resource.Upgrading;
                    break;
                         
                case Type.reserveFinish:
                    strRet = Resource.upgradeFinish;
                    break;
                      
                case Type.reserve:
                    strRet = "";
                    break;

                default:
                    strRet = base.ToString();
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// Returns the existing row for this device type and id unchanged, so bChecked is ignored
        /// for a duplicate. For a new row, types above dev24_4sV8X_samba take their version and
        /// GUID from the Device object. Older types instead send IP and version requests through
        /// the client, with this object as the receiver.
        /// </summary>
        public UpdateDevInfo AddMiddleDevRow(Device dev, bool bChecked)
        {
            UpdateDevInfo row = LookForRow((byte)dev.DevType, dev.DevID);
            if (row == null)
            {
                row = new UpdateDevInfo(dev);
                _listUpgradeInfo.Add(row);
                // The row is already in the list here, so if GetZwjVerType throws on an unknown
                // prefix, the row stays listed with the remaining fields unset.
                row.OldZwjVer = GetZwjVerType(dev.ZwjVer);
                row.IsChecked = bChecked;

                // Relies on the enum order of DevType.type, so every type declared after
                // dev24_4sV8X_samba takes this branch.
                if (dev.DevType > DevType.type.dev24_4sV8X_samba)
                {
                    row.OldVerStr = dev.ZwjVer;
                    row.GUID = dev.ZwjGuid;
                    foreach (Channel chl in _client.LookForChls(dev.DevType, dev.DevID))
                    {
                        // One running channel is enough to mark the row ChlWorking. The loop stops
                        // at the first one.
                        if (chl.IsRunning)
                        {
                            row.UpgradeStatus = UpdateZwjStatus.type.ChlWorking;
                            break;
                        }
                    }
                }
                else
                {
                    _client.SendGetZwjIP(dev.DevType, dev.DevID, this);
                    _client.SendGetZwjVer(dev.DevType, dev.DevID, this);
                }
            }

            return row;
        }

        public void RefreshDisplayStep(object step)
        {
        }

        /// <summary>
        /// Raises OnRefresh on whatever thread changed the state. Handlers that touch UI controls
        /// run on that thread.
        /// </summary>
        private void Refresh()
        {
            if (OnRefresh != null)
            {
                OnRefresh(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns false to keep the form open. Reserve runs at or past reserveRunning always
        /// refuse. Otherwise closing is refused while an upgrade has started but some selected row
        /// is still below Finish. The user is told with a message box, or only by a log line when
        /// NoMessageBox is set. Only an allowed close releases the row resources and sets
        /// _isClosed.
        /// </summary>
        public bool ZwjUpgrade_FormClosing()
        {
            if (Typee >= Type.reserveRunning)
            {
                return false;
            }

            if (_isRunningUpdate && !_isUpdateFinished && !IsFinish())
            {
                if (!NoMessageBox)
                {
                    MessageBox.Show(Resource.canNotCloseBeforeFinish);
                    return false;
                }
                else
                {
                    LogFile.LogErr(Resource.canNotCloseBeforeFinish);
                    return false;
                }
            }

            Release();
            _isClosed = true;
            LogFile.LogHit("退出升级中位机"); 
            return true;
        }

        /// <summary>
        /// Disposes each row's upgrade connection and closes its temp file handles. Each field is
        /// set to null after closing, so a second call skips what is already released.
        /// </summary>
        public void Release()
        {
            foreach (UpdateDevInfo row in _listUpgradeInfo)
            {
                if (row.ClientUpgrade != null)
                {
                    row.ClientUpgrade.Dispose();
                    row.ClientUpgrade = null;
                }

                ReleaseTempFile(row);
            }
        }

        /// <summary>
        /// Closes the writer and the reader before their underlying stream, then clears each
        /// reference so later checks see them as released.
        /// </summary>
        protected void ReleaseTempFile(UpdateDevInfo row)
        {
            if (row.FileWriter != null)
            {
                row.FileWriter.Close();
                row.FileWriter = null;
            }

            if (row.FileReader != null)
            {
                row.FileReader.Close();
                row.FileReader = null;
            }
                    
            if (row.FStream != null)
            {
                row.FStream.Close();
                row.FStream = null;
            }
        }

        /// <summary>
        /// IsFinish is true when every checked row is at Finish or beyond, and also when no row is
        /// checked. A reserve run then moves to reserveFinish, and ShowTip fires only the first
        /// time.
        /// </summary>
        protected void CheckFinish()
        {
            if (IsFinish())
            {
                if (Typee >= Type.reserveWait)
                {
                    Typee = Type.reserveFinish;
                }

                if (!_isUpdateFinished)
                {
                    _isUpdateFinished = true;
                    _parent.ShowTip();
                }
            }
        }

        /// <summary>
        /// Maps the current version family and the target family to an upgrade kind. A 1X unit
        /// gives 1X_To_2X only for a 2X target. A 2X unit gives 2X_To_2X for a 2X target and
        /// 2X_To_8X for any other target. 8X and N units give their same-family kind only for the
        /// same target. Every other pairing, including a 4X or 5X current version, falls back to
        /// ZWJ_4S_1X_To_1X.
        /// </summary>
        public UpdateDevInfo.UpdateType GetUpdateType(ZWjVersion currVerType, ZWjVersion newVerType)
        {

            switch (currVerType)
            {
                case ZWjVersion.ZWJ_4S_1X:
                    if (ZWjVersion.ZWJ_4S_2X == newVerType)
                    {
                        return UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X;
                    }

                    return UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X;

                case ZWjVersion.ZWJ_4S_2X:
                    if (ZWjVersion.ZWJ_4S_2X == newVerType)
                    {
                        return UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X;
                    }

                    return UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X;

                case ZWjVersion.ZWJ_4S_8X:
                    if (ZWjVersion.ZWJ_4S_8X == newVerType)
                    {
                        return UpdateDevInfo.UpdateType.ZWJ_4S_8X_To_8X;
                    }

                    return UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X;

                case ZWjVersion.ZWJ_4S_N:
                    if (ZWjVersion.ZWJ_4S_N == newVerType)
                    {
                        return UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N;
                    }

                    return UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X;

                default:
                    return UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X;

            }

        }

       

        /// <summary>
        /// Converts a file's numeric version to a device type: 4 gives dev22, 5 and 6 give dev23,
        /// and 7 to 11 give dev24. For example, 9 gives dev24_4sV8X_samba. Other numbers are looked
        /// up in TestSimuIni, and the method throws when that lookup yields a type ordered before
        /// dev22_4sV1X_samba.
        /// </summary>
        public DevType.type GetNewDevType(uint zwjBinVer)
        {
            switch (zwjBinVer)
            {
                case 4:
                    return DevType.type.dev22_4sV1X_samba;
                case 5:
                case 6:
                    return DevType.type.dev23_4sV2X_samba;
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    return DevType.type.dev24_4sV8X_samba;
                default:
                    DevType.type devType = TestSimuIni.ZwjBinVerDevType(zwjBinVer);
                    if (devType < DevType.type.dev22_4sV1X_samba)
                    {
                        throw new Exception(Resource.invalidFileVersion + ":" + zwjBinVer);
                    }

                    return devType;
            }
        }

        /// <summary>
        /// A blank string counts as 1X. Otherwise only the file-name part is used, and its first
        /// four characters are compared without regard to case. For example, "C:\\a\\4s_2.15.9.bin"
        /// gives "4s_2", which is 2X. A file name shorter than four characters makes Substring
        /// throw ArgumentOutOfRangeException, and an unknown prefix throws the undefined-version
        /// error.
        /// </summary>
        public ZWjVersion GetZwjVerType(string strVer)
        {
            if (string.IsNullOrWhiteSpace(strVer))
            {
                return ZWjVersion.ZWJ_4S_1X;
            }

            string strType = Path.GetFileName(strVer).Substring(0, 4);

            if (strType.ToUpper() == "4S_2")
            {
                return ZWjVersion.ZWJ_4S_2X;
            }
            else if (strType.ToUpper() == "4S_8")
            {
                return ZWjVersion.ZWJ_4S_8X;
            }
            else if (strType.ToUpper() == "4S_N")
            {
                return ZWjVersion.ZWJ_4S_N;
            }
            else if (strType.ToUpper() == "4S_1")
            {
                return ZWjVersion.ZWJ_4S_1X;
            }
            else if (strType.ToUpper() == "4S_4")
            {
                return ZWjVersion.ZWJ_4S_4X;
            }
            else if (strType.ToUpper() == "4S_5")
            {
                return ZWjVersion.ZWJ_4S_5X;
            }
            else
            {
                throw (new Exception(Resource.undefineUpgradeFileVer));
            }
        }



        /// <summary>
        /// Reads the row's stored old version string, treating a blank one as 1X, as GetZwjVerType
        /// also does.
        /// </summary>
        public ZWjVersion GetZwjOldVerType(UpdateDevInfo row)
        {
            if (string.IsNullOrWhiteSpace(row.OldVerStr))
            {
                return ZWjVersion.ZWJ_4S_1X;
            }

            string strType = row.OldVerStr;

            return GetZwjVerType(strType);
        }
       
        /// <summary>
        /// Returns the second dot-separated field as an int. For example, "4S_2.15.9" gives 15. The
        /// result is 0 when there is no dot or the field is not numeric. The family check runs
        /// first, so an unknown prefix throws before the split.
        /// </summary>
        public int GetBinSubVer(string strVer)
        {
            ZWjVersion verType = GetZwjVerType(strVer);
            string[] split = strVer.Split('.');
            if (split.Count() < 2)
            {
                return 0;
            }

            if (ZWjVersion.ZWJ_4S_1X == verType || ZWjVersion.ZWJ_4S_2X == verType
                || ZWjVersion.ZWJ_4S_8X == verType
                || ZWjVersion.ZWJ_4S_4X == verType
                || ZWjVersion.ZWJ_4S_5X == verType
                || ZWjVersion.ZWJ_4S_N == verType)
            {
                int nSubVer = 0;
                int.TryParse(split[1], out nSubVer);
                return nSubVer;
            }

            return 0;
        }

        /// <summary>
        /// Minor number of the version the device reported before the upgrade, parsed by
        /// GetBinSubVer.
        /// </summary>
        protected int GetZwjOldSubVer(UpdateDevInfo row)
        {
            string strZwjVer = row.OldVerStr;
            return GetBinSubVer(strZwjVer);
        }

        /// <summary>
        /// Localised label for the four action kinds. Any other kind gives an empty string.
        /// TextToType is the inverse for those four labels.
        /// </summary>
        public static string Text(Type t)
        {
            string strRet = string.Empty;
            switch (t)
            {
                case Type.UpgradeDirect:
                    strRet = Resource.upgradeDirect;
                    break;

                case Type.UpgradeSmooth:
                    strRet = Resource.upgradeSmooth;
                    break;

                case Type.BackupData:
                    strRet = Resource.backupData;
                    break;

                case Type.Recovery:
                    strRet = Resource.recoveryData;
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// Compares the label with the current resource strings exactly. Any other text, including
        /// a label in another language, gives Type.undefine.
        /// </summary>
        public static Type TextToType(string str)
        {
            Type ret = Type.undefine;
            if (str == Common.Resource.Resource.upgradeDirect)
            {
                ret = Type.UpgradeDirect;
            }
            else if (str == Common.Resource.Resource.upgradeSmooth)
            {
                ret = Type.UpgradeSmooth;
            }
            else if (str == Common.Resource.Resource.backupData)
            {
                ret = Type.BackupData;
            }
            else if (str == Common.Resource.Resource.recoveryData)
            {
                ret = Type.Recovery;
            }

            return ret;
        }

        /// <summary>
        /// Matches on the device id alone, ignoring device type. When bChecked is true, unchecked
        /// rows are skipped. The first match in list order wins.
        /// </summary>
        protected UpdateDevInfo LookForRow(ushort sDevID, bool bChecked)
        {
            foreach (UpdateDevInfo row in _listUpgradeInfo)
            {
                if (bChecked && !row.IsChecked)
                {
                    continue;
                }

                if (row.DevId == sDevID)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on the device's original type, cast to a byte, together with its id, which is
        /// the same key AddMiddleDevRow uses to avoid duplicates.
        /// </summary>
        public UpdateDevInfo LookForRow(byte btDevType, ushort sDevID)
        {
            foreach (UpdateDevInfo row in _listUpgradeInfo)
            {
                if ((byte)row.OldDevType == btDevType && row.DevId == sDevID)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a row by the identity of its upgrade connection. A miss is logged and returns
        /// null, so callers must handle null.
        /// </summary>
        protected UpdateDevInfo LookForRow(Network.OnLine client)
        {
            foreach (UpdateDevInfo row in _listUpgradeInfo)
            {
                if (row.ClientUpgrade == client)
                {
                    return row;
                }
            }

            LogFile.LogErr("LookForRow By Client null");
            
            return null;
        }

        /// <summary>
        /// Builds a new list on each call, so changing the result does not change _listUpgradeInfo.
        /// </summary>
        public List<UpdateDevInfo> GetSelectRows()
        {
            List<UpdateDevInfo> select = new List<UpdateDevInfo>();
            foreach (UpdateDevInfo row in _listUpgradeInfo)
            {
                if (row.IsChecked)
                {
                    select.Add(row);
                }
            }

            return select;
        }

        /// <summary>
        /// Counts the slots in use. For smooth, backup and recovery runs, any status strictly
        /// between Wait and Finish takes a slot. For other kinds, only SendFile does. For example,
        /// in a direct upgrade a row in a later non-final state no longer blocks NextZwj from
        /// starting another.
        /// </summary>
        protected int GetUpgradingCount()
        {
            int nCount = 0;
            List<UpdateDevInfo> listSelect = GetSelectRows();
            foreach (UpdateDevInfo rowSelect in listSelect)
            {
                if (_type == Type.UpgradeSmooth || _type == Type.BackupData || _type == Type.Recovery)
                {
                    if (rowSelect.UpgradeStatus > UpdateZwjStatus.type.Wait
                        && rowSelect.UpgradeStatus < UpdateZwjStatus.type.Finish)
                    {
                        ++nCount;
                    }
                }
                else if (rowSelect.UpgradeStatus == UpdateZwjStatus.type.SendFile)
                {
                    ++nCount;
                }
            }

            return nCount;
        }

        /// <summary>
        /// Checks every checked row against the enum order, so Failed counts as done only if it is
        /// declared at or after Finish.
        /// </summary>
        protected bool IsFinish()
        {
            List<UpdateDevInfo> listSelect = GetSelectRows();
            bool bFinish = true;
            foreach (UpdateDevInfo rowSelect in listSelect)
            {
                if (rowSelect.UpgradeStatus < UpdateZwjStatus.type.Finish)
                {
                    bFinish = false;
                }
            }

            return bFinish;
        }

        /// <summary>
        /// Returns the checked rows whose status is exactly Failed, or an empty list when nothing
        /// is checked.
        /// </summary>
        public List<UpdateDevInfo> GetFailedRow()
        {
            List<UpdateDevInfo> listFailed = new List<UpdateDevInfo>();
            List<UpdateDevInfo> listSelect = GetSelectRows();
            if (listSelect == null || listSelect.Count <= 0)
            {
                return listFailed;
            }

            var resultFailed = listSelect.FindAll(p => p.UpgradeStatus == UpdateZwjStatus.type.Failed);
            if (resultFailed != null || resultFailed.Count() > 0)
            {
                listFailed.AddRange(resultFailed);
            }

            return listFailed;
        }

        /// <summary>
        /// strOldSubVers is the old version split on '.'. Only exactly "4S_1.2.26" (the prefix in
        /// any case) may go to 2X. For example, "4S_1.2.25" throws with the actual version in the
        /// message. The row must also carry a Zwj4SBinVer value.
        /// </summary>
        public void Check1XTo2XVersion(string[] strOldSubVers, Device dev, UpdateDevInfo updateInfo)
        {
            if (strOldSubVers.Count() < 3)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                , "4S_1", "4S_2"));
            }

            if ((strOldSubVers[0].ToUpper() != "4S_1") || (strOldSubVers[1] != "2") || (strOldSubVers[2] != "26"))
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , (strOldSubVers[0] + "." + strOldSubVers[1] + "." + strOldSubVers[2]).ToString(), "4S_2"));
            }

            if (string.IsNullOrWhiteSpace(updateInfo.Zwj4SBinVer))
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                , "4S_1", updateInfo.NewVerInfo.Version));
            }
        }

        /// <summary>
        /// A 2X unit may take only another 2X version.
        /// </summary>
        public void Check2XTo2XVersion(string[] strOldSubVers, Device dev, UpdateDevInfo updateInfo)
        {
            if (strOldSubVers.Count() < 3)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_2", "4S_2"));
            }

            // The new version is split on '.', so its first field must be "4S_2" on its own, in
            // any case.
            string[] strNewSubVers = updateInfo.NewVerInfo.Version.Split('.');
            if ((strOldSubVers[0].ToUpper() != "4S_2") || (strNewSubVers[0].ToUpper() != "4S_2"))
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , strOldSubVers[0], strNewSubVers[0]));
            }
        }

        public void Check2XTo4XVersion(string[] strOldSubVers, Device dev, UpdateDevInfo updateInfo)
        {
            if (strOldSubVers.Count() < 3)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                , "4S_2", "4S_4"));
            }

            string[] strNewVers = updateInfo.NewVerInfo.Version.Split('_');
            if (strNewVers.Count() < 2)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_2", "4S_4"));
            }

            string[] strNewSubVers = strNewVers[1].Split('.');
            if (strNewSubVers.Count() < 4)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_2", "4S_4"));
            }

            string strNewVer = strNewVers[0] + "_" + strNewSubVers[0];

            if ((strOldSubVers[0].ToUpper() != "4S_2") || (strNewVer.ToUpper() != "4S_4"))
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , strOldSubVers[0], strNewVer));
            }

            int nOldSubVers1 = int.Parse(strOldSubVers[1]);
            int nOldSubVers2 = int.Parse(strOldSubVers[2]);

            // The old minor version must be above 15, or exactly 15 with a patch of at least 9.
            // For example, 4S_2.15.9 and 4S_2.16.0 pass, while 4S_2.15.8 and 4S_2.14.20 throw.
            if (nOldSubVers1 <= 15)
            {
                if (!(nOldSubVers1 == 15 && nOldSubVers2 >= 9))
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                        , (strOldSubVers[0] + "." + strOldSubVers[1] + "." + strOldSubVers[2]).ToString(), "4.X"));
                }
            }

            int nNewSubVers0 = int.Parse(strNewSubVers[1]);
            int nNewSubVers1 = int.Parse(strNewSubVers[2]);
            int nNewSubVers2 = int.Parse(strNewSubVers[3]);
            // When the new major is 0, either its second field must be at least 1 or its third
            // field must be at least 8. For example, 0.0.8 and 0.1.0 pass, while 0.0.7 throws. Any
            // major of 1 or more passes.
            if (nNewSubVers0 < 1)
            {
                if (!(nNewSubVers0 == 0 && nNewSubVers1 >= 1))
                {
                    if (!(nNewSubVers0 == 0 && nNewSubVers1 == 0 && nNewSubVers2 >= 8))
                    {
                        throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                            , "2.X", (strNewVer + "." + strNewSubVers[1] + "." + strNewSubVers[2] + "." + strNewSubVers[3]).ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Same parsing as Check2XTo4XVersion, with a "4S_5" target. The old version must be above
        /// 15, or 15 with a patch of at least 10, so 4S_2.15.9 is refused here.
        /// </summary>
        public void Check2XTo5XVersion(string[] strOldSubVers, Device dev, UpdateDevInfo updateInfo)
        {
            if (strOldSubVers.Count() < 3)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_2", "4S_5"));
            }

            string[] strNewVers = updateInfo.NewVerInfo.Version.Split('_');
            if (strNewVers.Count() < 2)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_2", "4S_5"));
            }

            string[] strNewSubVers = strNewVers[1].Split('.');
            if (strNewSubVers.Count() < 4)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_2", "4S_5"));
            }

            string strNewVer = strNewVers[0] + "_" + strNewSubVers[0];

            if ((strOldSubVers[0].ToUpper() != "4S_2") || (strNewVer.ToUpper() != "4S_5"))
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , strOldSubVers[0], strNewVer));
            }

            int nOldSubVers1 = int.Parse(strOldSubVers[1]);
            int nOldSubVers2 = int.Parse(strOldSubVers[2]);

            if (nOldSubVers1 <= 15)
            {
                if (!(nOldSubVers1 == 15 && nOldSubVers2 >= 10))
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                        , (strOldSubVers[0] + "." + strOldSubVers[1] + "." + strOldSubVers[2]).ToString(), "5.X"));
                }
            }
        }

        /// <summary>
        /// Same parsing as Check2XTo4XVersion, but for a 4X source. The old version must be above
        /// 3, or 3 with a patch of at least 1. For example, 4S_4.3.0 throws and 4S_4.3.1 passes.
        /// </summary>
        public void Check4XTo5XVersion(string[] strOldSubVers, Device dev, UpdateDevInfo updateInfo)
        {
            if (strOldSubVers.Count() < 3)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_4", "4S_5"));
            }

            string[] strNewVers = updateInfo.NewVerInfo.Version.Split('_');
            if (strNewVers.Count() < 2)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_4", "4S_5"));
            }

            string[] strNewSubVers = strNewVers[1].Split('.');
            if (strNewSubVers.Count() < 4)
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , "4S_4", "4S_5"));
            }

            string strNewVer = strNewVers[0] + "_" + strNewSubVers[0];

            if ((strOldSubVers[0].ToUpper() != "4S_4") || (strNewVer.ToUpper() != "4S_5"))
            {
                throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                    , strOldSubVers[0], strNewVer));
            }

            int nOldSubVers1 = int.Parse(strOldSubVers[1]);
            int nOldSubVers2 = int.Parse(strOldSubVers[2]);
            
            if (nOldSubVers1 <= 3)
            {
                if (!(nOldSubVers1 == 3 && nOldSubVers2 >= 1))
                {
                    throw new Exception(string.Format(ResourceN.ZwjUpgradeEnable, dev.DevType, dev.DevID
                        , (strOldSubVers[0] + "." + strOldSubVers[1] + "." + strOldSubVers[2]).ToString(), "5.X"));
                }
            }
        }

        /// <summary>
        /// Extracts every entry of the archive, one index at a time, into the upgrade temp
        /// directory joined with strZWjAcceptCatalog by a backslash.
        /// </summary>
        public void DecompressionUpgradeFile(string strZWjAcceptCatalog, string strUpgradeFilePath)
        {
            string strDecompressionFoleder = string.Format("{0}\\{1}", BTS.ZwjUpgradeTempDir(), strZWjAcceptCatalog);
            LogFile.LogHit(string.Format("解压升级文件{0}到{1}", strUpgradeFilePath,strZWjAcceptCatalog));
            using (SevenZipExtractor zipExg = new SevenZipExtractor(strUpgradeFilePath))
            {
                int nFileCount = zipExg.ArchiveFileData.Count;
                for (int i = 0; i < nFileCount; ++i)
                {
                    zipExg.ExtractFiles(strDecompressionFoleder, zipExg.ArchiveFileData[i].Index);
                }
            }
        }

        /// <summary>
        /// Reads the whole file into memory, which requires more than 28 bytes. The byte at offsets
        /// 3, 7, 11, 15, 19 and 27 (offset 23 is skipped) must each equal one of two fixed marker
        /// values, or the file is rejected. The reader and the stream are closed in finally,
        /// including on a throw. The (int) cast limits the file to what fits in one array.
        /// </summary>
        public byte[] LoadZwjFile(string strUpgradeFilePath)
        {
            FileStream fsZwj = null;
            BinaryReader binRead = null;
            try
            {
                fsZwj = new FileStream(strUpgradeFilePath, FileMode.Open, FileAccess.Read);
                binRead = new BinaryReader(fsZwj);

                long lSize = fsZwj.Length;

                // 判断文件是否为空
                if (lSize <= 28)
                {
                    throw (new Exception(Resource.upgradeFileEmpty));
                }

                // 判断文件是否单位为 字节
                byte[] buf = binRead.ReadBytes((int)lSize);
                for (int i = 3; i < 28; i += 4)
                {
                    if ((i != 23) && buf[i] != 0xea && buf[i] != 0xe5)
                    {
                        throw (new Exception(Resource.upgradeFileInvalid));
                    }
                }

                return buf;
            }
            finally
            {
                if (binRead != null)
                {
                    binRead.Close();
                }

                if (fsZwj != null)
                {
                    fsZwj.Close();
                }
            }
        }

        public void SetStatus(UpdateDevInfo row, UpdateZwjStatus.type t, string strToolTip = "")
        {
            // No status above Wait is accepted before NextZwj has started the session. Such a call
            // is only logged.
            if (t > UpdateZwjStatus.type.Wait && !_isRunningUpdate)
            {
                LogFile.LogErr(string.Format("设置设备{0} 状态为{1}失败，当前未启动升级", row.DevId, row.UpgradeStatus)); 
                return;
            }

            bool bFirst = false;           
 
            if (row.UpgradeStatus != t)
            {
                bFirst = true;
            }

            row.UpgradeStatus = t;
            row.ToolTip = strToolTip;
            // Finish sets progress to 100 and Failed, ChlRunning and ChlWorking leave it as it is,
            // while every other status resets it to 0.
            if ((t != UpdateZwjStatus.type.Failed) && (t != UpdateZwjStatus.type.ChlRunning)
                && (t != UpdateZwjStatus.type.ChlWorking))
            {
                if (t == UpdateZwjStatus.type.Finish)
                {
                    row.Progress = 100;
                    CheckFinish();
                }
                else
                {
                    row.Progress = 0;
                }
            }

            if (bFirst)
            {
                LogFile.LogHit(string.Format("设备{0} 设置状态为{1} {2}", row.DevId, row.UpgradeStatus, strToolTip));
            }

            // A row that has ended frees its slot. NextZwj runs first, while this row's connection
            // still exists, and only then is the connection disposed.
            if (t == UpdateZwjStatus.type.Finish || t == UpdateZwjStatus.type.Failed)
            {
                NextZwj();

                if(row.ClientUpgrade!=null)
                {  
                    row.ClientUpgrade.Dispose();
                    row.ClientUpgrade = null;
                }
            }

            // A failure marks the whole session as failed. The session can still finish once all
            // rows reach a final state.
            if (t == UpdateZwjStatus.type.Failed)
            {
                _isFailed = true;
                CheckFinish();    
            }
            
            Refresh();
        }

        /// <summary>
        /// A failure is logged locally before it is reported. Listeners get the FixID, the success
        /// flag and the error code.
        /// </summary>
        protected void SendUpgradeResult(bool bSuccess, string strErrCode = "")
        {
            if (!bSuccess)
            {
                LogFile.LogErr(strErrCode);
            }

            if (OnUpgradeResult != null)
            {
                EventUpgradeResult eventResult = new EventUpgradeResult();
                eventResult.FixID = _fixID;
                eventResult.Success = bSuccess;
                eventResult.ErrCode = strErrCode;
                OnUpgradeResult(this, eventResult);
            }
        }

        /// <summary>
        /// Only values above 100 are clamped. A negative value is stored as it is.
        /// </summary>
        protected void UpdateProgress(UpdateDevInfo row, int nProgress)
        {
            if (nProgress > 100)
            {
                nProgress = 100;
            }
            
            row.Progress = nProgress;
            Refresh();
        }

        /// <summary>
        /// Marks the session as running and then starts Wait rows in selection order until the
        /// active count reaches _count. For example, with _count 10, 8 active rows and 5 waiting,
        /// two rows start. The 200 ms sleep after each start blocks the calling thread. The final
        /// CheckFinish finishes the session when no selected row is left unfinished.
        /// </summary>
        public void NextZwj()
        {
            _isRunningUpdate = true;
            Refresh();

            if (Typee >= Type.reserveWait)
            {
                Typee = Type.reserveRunning;
            }

            List<UpdateDevInfo> listSelect = GetSelectRows();
            int nCount = GetUpgradingCount();

            foreach (UpdateDevInfo rowSelect in listSelect)
            {
                if (nCount >= _count)
                {
                    break;
                }

                if (rowSelect.UpgradeStatus == UpdateZwjStatus.type.Wait)
                {
                    ++nCount;
                    LogFile.LogHit(string.Format("设备{0} 启动升级", rowSelect.DevId));
                    InitUpgradeClient(rowSelect);
                    System.Threading.Thread.Sleep(200);
                }

            }

            CheckFinish();
        }
    }
}
