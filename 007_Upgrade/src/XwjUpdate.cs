/*
 * Keeps a table of UpdateXwjStatus rows, one per Xwj unit of a device identified by DevType and
 * DevID, and moves those rows through their upgrade states as NetEvent messages arrive from a
 * Network.Client. The constructor attaches _client_OnLineMsg to the client's OnLineMsg and
 * OnClosing detaches it. In between, the dispatcher hands each message to a handler: before a run
 * (IsRunningUpdate false) the handlers list units and their versions; during a run they track
 * sending, restart, failure and new versions. Every status change goes through SetStatus, which
 * raises OnRefresh, and CheckFinish ends the run once no checked row remains between LoadGuid and
 * UpdateSuccess. _dicRepeatGuidXwj queues rows per device key, so OnUpdateDev can drop the head of
 * a device's queue and ask the IXwjUpgrade parent to go on through NextZwj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Common;
using Network;
using Resource = Common.Resource;

namespace Upgrade
{
    /// <summary>
    /// Callbacks an XwjUpdate makes on its owner. The same owner object is also accepted as the
    /// request context when replies to channel-view and version queries come back.
    /// </summary>
    public interface IXwjUpgrade
    {
        /// <summary>
        /// CheckFinish passes bIcon true only when some checked row failed, and CheckXwjGUID always
        /// passes true; both give an Interval much larger than the 10000 default.
        /// </summary>
        void ShowTip(string strTitle, string strContent, int Interval = 10000, bool bIcon = false);
        /// <summary>
        /// Invoked from OnSendUpDateXwj when a device's package transfer ends or is refused, once
        /// per timeout in OnUpdateXwjTimeOut, and in OnUpdateDev right after RemoveRepeatGuidFirst.
        /// </summary>
        void NextZwj();
        /// <summary>
        /// The dispatcher passes UpdateXwjProgress events here unchanged; this class does not
        /// update row progress for them itself.
        /// </summary>
        void OnUpdateXwjProgress(NetEvent e);
        /// <summary>
        /// Called by OnGetXwjVer and OnGetXwjVerEx for each row created or refreshed while no
        /// upgrade is running, after its OldVer has been set.
        /// </summary>
        void AskGetNewestVersion(UpdateXwjStatus row);
    }

    /// <summary>
    /// Owns the rows for one upgrade session and the flags that decide how incoming messages are
    /// treated. Version handlers add rows only while IsRunningUpdate is false; otherwise they only
    /// record NewVer on finished rows. OnUpdateDev acts only while IsRunningUpdate is true and
    /// IsUpdateFinished is false.
    /// </summary>
    public class XwjUpdate
    {
        /// <summary>
        /// Within this class only normal is tested. It decides whether the running-channel check
        /// runs, and whether CheckFinish and OnServerOffline switch the value to reserveFinish; no
        /// other member is assigned here.
        /// </summary>
        public enum Type
        {
            undefine,
            normal, //正常升级
            reserve, //预约升级
            reserveWait, //等待预约升级
            reserveRunning, //正在预约升级
            reserveFinish, //预约升级结束
            EditSelect, //编辑选择
            UpgradeNext, //升级下一个
            UpgradeByIpAddr, //按IP地址升级
            UpgradeByIpAddrReady //按IP地址升级就绪
        }
        /// <summary>
        /// When true nothing pops up: OnClosing logs instead of cancelling the close,
        /// OnServerOffline and CheckFinish log instead of showing a message or tip, and
        /// CheckXwjGUID skips its duplicate-GUID scan entirely.
        /// </summary>
        private bool _noMessageBox=false;
        public bool NoMessageBox
        {
            get { return _noMessageBox; }
            set { _noMessageBox = value; }
        }

        /// <summary>
        /// Holds the very list object passed to the constructor, so changes the caller later makes
        /// to that list are visible through ListDevID.
        /// </summary>
        private List<ushort> _listDevID = new List<ushort>();
        protected Common.DevType.type _currDevType;
        public Common.DevType.type CurrDevType
        {
            get { return _currDevType; }
        }

        /// <summary>
        /// Switches the handlers from listing mode to tracking mode. OnServerOffline and OnClosing
        /// treat a run as interrupted when this is true and IsUpdateFinished is false.
        /// </summary>
        protected bool _isRunningUpdate;
        public bool IsRunningUpdate//是否正在升级
        {
            get { return _isRunningUpdate; }
            set { _isRunningUpdate = value; }
        }

        /// <summary>
        /// Set to true by CheckFinish or OnServerOffline, and no member here sets it back. Once it
        /// is true, OnUpdateDev ignores device replies and CheckFinish no longer shows its summary.
        /// </summary>
        protected bool _isUpdateFinished;
        public bool IsUpdateFinished
        {
            get { return _isUpdateFinished; }
        }

        protected Network.Client _client;
        public Network.Client Client
        {
            get { return _client; }
        }

        public List<ushort> ListDevID
        {
            get { return _listDevID; }
        }

        protected string _user=string.Empty;
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Copied into every EventUpgradeResult raised by SendUpgradeResult, so listeners receive
        /// it with each success or failure report.
        /// </summary>
        private int _fixID;
        public int FixID
        {
            get { return _fixID; }
            set { _fixID = value; }
        }

        /// <summary>
        /// Becomes true the first time SetStatus records a Failed status; nothing in this class
        /// clears it.
        /// </summary>
        private bool _isFailed;
        public bool IsFailed
        {
            get { return _isFailed; }
            protected set { _isFailed = value; }
        }

        private Type _type=Type.normal;
        public Type Typee
        {
            get { return _type; }
            // The setter raises OnTypeChanged on every assignment, even when the new value equals
            // the old one. CheckFinish assigns reserveFinish on each call after finishing, so
            // listeners can see repeated events.
            set
            {
                _type = value;
                if (OnTypeChanged != null)
                    OnTypeChanged(this, new EventArgs());
            }
        }
        public event EventHandler OnTypeChanged;

        /// <summary>
        /// The table that every lookup, count and sort works on. Index is set to Count+1 just
        /// before each Add, so the numbers follow insertion order. The Order* methods assign a new
        /// sorted List to this field, so a reference taken from ListXwjInfo before a sort keeps the
        /// old order and does not see later additions.
        /// </summary>
        private List<UpdateXwjStatus> _listXwjInfo=new List<UpdateXwjStatus>();
        public List<UpdateXwjStatus> ListXwjInfo
        {
            get { return _listXwjInfo; }
        }

        /// <summary>
        /// Maps the key ValueValidate.MakeDevUid builds from device type and ID to the rows
        /// SetRepeatGuidXwj registered for that device, in registration order. The head of each
        /// list is the entry RemoveRepeatGuidFirst removes next.
        /// </summary>
        private Dictionary<uint, List<UpdateXwjStatus>> _dicRepeatGuidXwj = new Dictionary<uint, List<UpdateXwjStatus>>();
        public Dictionary<uint, List<UpdateXwjStatus>> DicRepeatGuidXwj
        {
            get { return _dicRepeatGuidXwj; }
        }

        private IXwjUpgrade _parent;

        /// <summary>
        /// OnUpgradeResult fires once per SendUpgradeResult call. OnRefresh fires from Refresh,
        /// which SetStatus and most handlers call after changing rows.
        /// </summary>
        public event UpgradeResultHandle OnUpgradeResult;
        public event EventHandler OnRefresh;

        /// <summary>
        /// The client must be an OnLine, or the cast throws InvalidCastException. The handler stays
        /// attached until OnClosing runs, so messages keep updating this object until then.
        /// </summary>
        public XwjUpdate(Network.Client client, Common.DevType.type devType, List<ushort> listDevID, IXwjUpgrade parent)
        {
            _client = client;
            ((OnLine)_client).OnLineMsg += new NetMsg(_client_OnLineMsg);
            _currDevType = devType;
            _listDevID = listDevID;
            _parent = parent;
        }

        /// <summary>
        /// The close is refused only when all of these hold: a run is active, it is not marked
        /// finished, IsFinish still sees a checked row in flight, and message boxes are allowed.
        /// With NoMessageBox the same case is only logged and the handler is still detached.
        /// Removing with a new NetMsg instance works because delegate equality compares target and
        /// method.
        /// </summary>
        internal void OnClosing(FormClosingEventArgs e)//窗口关闭
        {
            if (_isRunningUpdate && !_isUpdateFinished && !IsFinish())//还未升级结束不允许退出
            {
                if (!NoMessageBox)
                {
                    MessageBox.Show(Resource.Resource.canNotCloseBeforeFinish);
                    e.Cancel = true;
                    return;
                }
                LogFile.LogErr(Resource.Resource.canNotCloseBeforeFinish);
            }
            ((OnLine)_client).OnLineMsg -= new NetMsg(_client_OnLineMsg);
            LogFile.LogHit("退出升级下位机");
        }
        
        private void Refresh()
        {
            if (OnRefresh!=null)
                OnRefresh(this, new EventArgs());
        }

        /// <summary>
        /// 按设备分组
        /// </summary>
        /// <param name="listRows"></param>
        /// <returns></returns>
        public Dictionary<string, List<UpdateXwjStatus>> SplitRowsByDev(List<UpdateXwjStatus> listRows)
        {
            // Groups keep the order of listRows. The key joins the enum name and the ID; for
            // example, a row of a type named X with DevID 5 goes under "X-5", so equal IDs on
            // different device types stay apart.
            Dictionary<string, List<UpdateXwjStatus>> dicGroup = new Dictionary<string, List<UpdateXwjStatus>>();
            foreach (UpdateXwjStatus p in listRows)
            {
                string strKey = p.DevType.ToString() + '-' + p.DevID;
                if (!dicGroup.ContainsKey(strKey))
                    dicGroup[strKey] = new List<UpdateXwjStatus>();
                dicGroup[strKey].Add(p);
            }
            return dicGroup;
        }

        /// <summary>
        /// Returns a new list of the checked rows in the current order of _listXwjInfo, which is
        /// the order left by the last sort. The list is empty when nothing is checked.
        /// </summary>
        public List<UpdateXwjStatus> GetSelectRows()
        {
            List<UpdateXwjStatus> list = new List<UpdateXwjStatus>();
            foreach (UpdateXwjStatus row in _listXwjInfo)
            {
                if (row.IsCheck)
                    list.Add(row);
            }
            return list;
        }
        /// <summary>
        /// 查找某下位机行
        /// </summary>
        /// <param name="btDevType"></param>
        /// <param name="sDevID"></param>
        /// <param name="nXwjID"></param>
        /// <returns></returns>
        protected UpdateXwjStatus LookForRow(byte btDevType, ushort sDevID, int nXwjID)
        {
            // Returns the first row, in list order, that matches all three values, or null. The
            // byte device type is compared after casting the row's enum to int, and the checked
            // flag is ignored.
            foreach (UpdateXwjStatus row in _listXwjInfo)
            {
                if ((int)row.DevType == btDevType && row.DevID == sDevID && row.XwjID == nXwjID)
                    return row;
            }
            return null;
        }
        /// <summary>
        /// With bChecked true only ticked rows are considered. The result is never null, may be
        /// empty and keeps list order.
        /// </summary>
        public List<UpdateXwjStatus> LookForRow(byte btDevType, ushort sDevID,bool bChecked)
        {
            List<UpdateXwjStatus> list = new List<UpdateXwjStatus>();
            foreach (UpdateXwjStatus row in _listXwjInfo)
            {
                if (bChecked&&!row.IsCheck)
                    continue;
                if ((int)row.DevType == btDevType && row.DevID == sDevID)
                    list.Add(row);
            }
            return list;
        }

        /// <summary>
        /// Copies each input row into a new UpdateXwjStatus rather than adding the given object, so
        /// later changes to the inputs do not reach the table. Inputs are taken by ascending XwjID,
        /// and OrderBy keeps ties in input order. Example: with 3 rows already present and inputs
        /// XwjID 5 then 2, XwjID 2 gets Index 4 and XwjID 5 gets Index 5. Copies are always
        /// checked; GUID, ToolTip and IsXwjEx are not copied.
        /// </summary>
        public void AddRows(List<UpdateXwjStatus> listRows)
        {
            foreach (UpdateXwjStatus p in listRows.OrderBy(table => table.XwjID))
            {
                UpdateXwjStatus row = new UpdateXwjStatus();
                row.Index = _listXwjInfo.Count+1;
                _listXwjInfo.Add(row);
                row.IsCheck = true;
                row.DevType = p.DevType;
                row.DevID = p.DevID;
                row.XwjID = p.XwjID;
                row.ChlType = p.ChlType;
                row.ListChlTypePlus.Clear();
                row.ListChlTypePlus.AddRange(p.ListChlTypePlus);
                row.OldVer = p.OldVer;
                row.NewVer = p.NewVer;
                row.Progress = p.Progress;
                row.UpdateStatus = p.UpdateStatus;
            }
            Refresh();
        }

        
        /// <summary>
        /// Counts device groups among the checked rows whose first row is in SendFile. Both
        /// branches of the inner loop break after one row, so later rows of a group are not
        /// examined. Example: device A with rows [SendFile, Update] counts and device B with rows
        /// [Update, SendFile] does not, giving 1.
        /// </summary>
        public int GetSendFileCount()
        {
            int count = 0;
            List<UpdateXwjStatus> selectRows = GetSelectRows();
            foreach (KeyValuePair<string, List<UpdateXwjStatus>> p in SplitRowsByDev(selectRows))
            {
                bool isSendFile = false;
                foreach (UpdateXwjStatus row in p.Value)
                {
                    if (row.UpdateStatus != UpdateXwjStatus.type.SendFile)
                        break;
                    isSendFile = true;
                    break;
                }
                if (isSendFile)
                    count++;
            }
            return count;
        }
        /// <summary>
        /// 设置下位机行的状态
        /// </summary>
        /// <param name="row"></param>
        /// <param name="t"></param>
        /// <param name="strToolTip"></param>
        public void SetStatus(UpdateXwjStatus row, UpdateXwjStatus.type t, string strToolTip = "")
        {
            // Overwrites the status and tooltip without checking the previous state, so any
            // transition is accepted, and the default empty tooltip clears an earlier one. A
            // Failed status also sets IsFailed. Each call raises OnRefresh and writes a log line.
            row.UpdateStatus = t;
            row.ToolTip = strToolTip;
            if (t == UpdateXwjStatus.type.Failed)
                _isFailed = true;
            Refresh();
            LogFile.LogHit(string.Format("DevType:{0},DevID:{1},XwjID:{2},UpdateXwjStatus:{3}", row.DevType, row.DevID, row.XwjID, row.ToString()));
        }
        /// <summary>
        /// 处理GUID重复的下位机 熏成功后需要依次调用该方法预处理，进入下位机GUID重复数据格式。如果是后缀的不要调用
        /// </summary>
        /// <param name="devType"></param>
        /// <param name="sDevID"></param>
        /// <param name="row"></param>
        public void SetRepeatGuidXwj(Common.DevType.type devType, ushort sDevID, UpdateXwjStatus row)
        {
            // Any exception is logged and swallowed, and the row is then simply not queued.
            try
            {
                // Rows of one device share a key. A row already in that key's list is not added a
                // second time, so calling this twice for the same row keeps one entry.
                uint uGuid = ValueValidate.MakeDevUid((byte)devType, sDevID);
                if(_dicRepeatGuidXwj==null)
                    _dicRepeatGuidXwj = new Dictionary<uint, List<UpdateXwjStatus>>();
                if (!_dicRepeatGuidXwj.ContainsKey(uGuid))
                {
                    _dicRepeatGuidXwj[uGuid] = new List<UpdateXwjStatus>();
                    _dicRepeatGuidXwj[uGuid].Add(row);
                }
                else if (!_dicRepeatGuidXwj[uGuid].Contains(row))
                    _dicRepeatGuidXwj[uGuid].Add(row);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Returns the rows of the running transfer, in the order of the units' progress index: a
        /// unit already reported done (UpdateSuccess) keeps its place; finished or failed rows and
        /// rows still waiting in a duplicate-GUID queue are dropped. An empty or null input is
        /// returned as it is. If an error occurs, the input is returned unfiltered.
        /// </summary>
        public List<UpdateXwjStatus> Distinct(List<UpdateXwjStatus> listRow)
        {
            // Keeps input order and compares rows only against the queue, never with each other. A
            // row stays when its status value is at or below UpdateSuccess and it is not held in
            // its device's list in _dicRepeatGuidXwj. Example: two UpdateSuccess rows of one
            // device, the second still queued, yield only the first.
            try
            {
                if (listRow == null || listRow.Count <= 0)
                    return listRow;
                List<UpdateXwjStatus> list = new List<UpdateXwjStatus>();
                int nCount = listRow.Count;
                for (int i = 0; i < nCount; i++)
                {
                    UpdateXwjStatus row = listRow[i];
                    if ((int) row.UpdateStatus <= (int) UpdateXwjStatus.type.UpdateSuccess)
                    {
                        uint uGuid = ValueValidate.MakeDevUid((byte) row.DevType, row.DevID);
                        // Reads as: the dictionary is null, or the device key is missing, or that
                        // key's list does not contain this row.
                        if (_dicRepeatGuidXwj==null
                            || (_dicRepeatGuidXwj!=null && (!_dicRepeatGuidXwj.ContainsKey(uGuid)
                            || (_dicRepeatGuidXwj.ContainsKey(uGuid) && !_dicRepeatGuidXwj[uGuid].Contains(row)))))
                            list.Add(row);
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return listRow;
            }
        }

        /// <summary>
        /// True only while the row is still held in its device's list. A missing dictionary, a
        /// missing key or any exception yields false.
        /// </summary>
        public bool IsRepeat(UpdateXwjStatus row)
        {
            try
            {
                if (_dicRepeatGuidXwj == null)
                    return false;
                uint uGuid = ValueValidate.MakeDevUid((byte)row.DevType, row.DevID);
                if (!_dicRepeatGuidXwj.ContainsKey(uGuid))
                    return false;
                if (_dicRepeatGuidXwj[uGuid].Contains(row))//检查升级下位机GUID是否相同
                    return true;
                return false;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Removes just this row. The key stays in the dictionary even when its list becomes empty,
        /// and it still counts toward the dictionary's Count that OnUpdateDev checks.
        /// </summary>
        public void RemoveRepeatGuid(UpdateXwjStatus row)
        {
            try
            {
                uint uGuid = ValueValidate.MakeDevUid((byte)row.DevType, row.DevID);
                if (_dicRepeatGuidXwj!=null&&_dicRepeatGuidXwj.ContainsKey(uGuid) && _dicRepeatGuidXwj[uGuid].Contains(row))
                    _dicRepeatGuidXwj[uGuid].Remove(row);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Drops the head of the device's list, which is the earliest row SetRepeatGuidXwj
        /// registered that is still present. An empty or absent list leaves everything unchanged.
        /// </summary>
        public void RemoveRepeatGuidFirst(byte devType, ushort sDevID)
        {
            try
            {
                uint uGuid = ValueValidate.MakeDevUid(devType, sDevID);
                if (_dicRepeatGuidXwj!=null && _dicRepeatGuidXwj.ContainsKey(uGuid) && _dicRepeatGuidXwj[uGuid].Count>0)
                    _dicRepeatGuidXwj[uGuid].RemoveAt(0);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }
        
        /// <summary>
        /// Recognises the image with BinGuid probes tried in a fixed order (Atmel, then GD, then
        /// Atmel SMBus) and acts on the first that matches. For the first two, a GUID struct is
        /// written into the buffer only when EnableGuid returns true for that format's argument;
        /// for SMBus one is always written. The caller's buf is changed in place and then sent for
        /// the units in listXwj through SendUpdateXwj. An unrecognised image throws before anything
        /// is sent.
        /// </summary>
        public void StartOneZwj(byte[] buf,List<byte> listXwj, Common.DevType.type devType, ushort sDevID, ChlType.type chlType)
        {
            BinGuid bge = new BinGuid();
            if (bge.IsAtmelFile(buf))
            {
                if (bge.EnableGuid(buf, 348))
                {
                    BinGuid.stBtsGuid stGuid = bge.GetGuid();
                    // Copies the first 27 bytes of the serialized struct over buf at a fixed
                    // position. buf must reach at least that position plus 27, or Array.Copy
                    // throws.
                    Array.Copy(StructChange.StructToBytes(stGuid), 0, buf, 260, 27);
                    LogFile.LogHit(string.Format("设备{0}-{1}自动生成GUID:{2}", devType, sDevID, StrChg.BufToStr16(stGuid.btGuid)));
                }
            }
            else if (bge.IsGDFile(buf))
            {
                // Same steps as the Atmel branch, using the GD file's own argument and position.
                if (bge.EnableGuid(buf, 1116))
                {
                    BinGuid.stBtsGuid stGuid = bge.GetGuid();
                    Array.Copy(StructChange.StructToBytes(stGuid), 0, buf, 1028, 27);
                    LogFile.LogHit(string.Format("设备{0}-{1}自动生成GUID:{2}", devType, sDevID, StrChg.BufToStr16(stGuid.btGuid)));
                }
            }
            else if (bge.IsAtmelSmbusFile(buf))
            {
                // There is no EnableGuid step here, so every SMBus image sent has a GUID written
                // into it.
                BinGuid.stBtsGuid stGuid = bge.GetGuid();
                Array.Copy(StructChange.StructToBytes(stGuid), 0, buf, 1028, 27);
                LogFile.LogHit(string.Format("设备{0}-{1}自动生成GUID:{2}", devType, sDevID, StrChg.BufToStr16(stGuid.btGuid)));
            }
            else
            {
                LogFile.LogErr("下位机升级文件校验失败");
                // The exception propagates to the caller; this method does not catch it the way
                // the message handlers do.
                throw new Exception(Resource.Resource.upgradeFileInvalid);
            }
            // If EnableGuid returned false, buf goes out without a GUID written into it.
            _client.SendUpdateXwj((byte)devType, sDevID, listXwj, buf, chlType);
        }
        /// <summary>
        /// True when no checked row has a status from LoadGuid up to, but not including,
        /// UpdateSuccess. An empty selection counts as finished, and a single checked row at
        /// LoadGuid makes the result false.
        /// </summary>
        protected bool IsFinish()
        {
            List<UpdateXwjStatus> selectRows = GetSelectRows();
            bool isFinish = true;
            foreach (UpdateXwjStatus row in selectRows)
            {
                if (row.UpdateStatus >= UpdateXwjStatus.type.LoadGuid && row.UpdateStatus < UpdateXwjStatus.type.UpdateSuccess)
                {
                    isFinish = false;
                    break;
                }
            }
            return isFinish;
        }

        /// <summary>
        /// 获取失败设备
        /// </summary>
        /// <returns></returns>
        protected List<UpdateXwjStatus> GetFailedRow()
        {
            // Returns the checked rows whose status is Failed, in list order, or a new empty list
            // when nothing is checked or nothing failed.
            List<UpdateXwjStatus> listRow = new List<UpdateXwjStatus>();
            List<UpdateXwjStatus> selectRows = GetSelectRows();
            if (selectRows == null || selectRows.Count <= 0)
                return listRow;
            List<UpdateXwjStatus> listFailed = selectRows.FindAll(p => p.UpdateStatus == UpdateXwjStatus.type.Failed);
            if (listFailed != null || listFailed.Count > 0)
                listRow.AddRange(listFailed);
            return listRow;
        }

        /// <summary>
        /// Message types not listed fall through and are ignored. Any exception from a handler is
        /// logged here and not rethrown, so a handler that throws midway leaves the rows it already
        /// changed as they are.
        /// </summary>
        void _client_OnLineMsg(NetEvent e)//处理服务器返回消息
        {
            try
            {
                switch (e.MsgType)
                {
                    // A server coming back online only triggers a redraw; rows failed by
                    // OnServerOffline stay Failed.
                    case NetEvent.type.OnLine://上线刷新
                        Refresh();
                        break;

                    case NetEvent.type.OffLine://服务器连接断开
                        OnServerOffline();
                        break;

                    case NetEvent.type.GetChlView:
                        OnGetChlView(e);
                        break;

                    case NetEvent.type.UpdateDev:
                        OnUpdateDev(e);
                        break;

                    case NetEvent.type.GetXwjVer:
                        OnGetXwjVer(e);
                        break;
                    case NetEvent.type.GetXwjVerEx:
                        OnGetXwjVerEx(e);
                        break;

                    case NetEvent.type.GetXwjSn://获取下位机GUID
                        OnGetXwjSn(e);
                        break;

                    case NetEvent.type.SendUpDateXwj://发送升级包
                        OnSendUpDateXwj(e);
                        break;

                    case NetEvent.type.UpdateXwjTimeOut://下位机升级超时
                        OnUpdateXwjTimeOut(e);
                        break;

                    case NetEvent.type.UpdateXwjProgress:
                        _parent.OnUpdateXwjProgress(e);
                        break;

                    case NetEvent.type.DevInfoPlus:
                        OnDevInfoPlus(e);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 服务器连接断开
        /// </summary>
        private void OnServerOffline()
        {
            // Does nothing beyond a redraw unless a run is active and unfinished. In that case
            // each checked row from LoadGuid up to, but not including, UpdateSuccess is reported
            // failed, set to Failed with the offline tooltip and removed from its queue. The run
            // is then marked finished directly rather than through CheckFinish, so no finish
            // summary tip is shown; the disconnect message is shown or logged instead.
            Refresh();
            if (_isRunningUpdate&&!_isUpdateFinished)//正在升级&&未升级结束
            {
                List<UpdateXwjStatus> selectRows = GetSelectRows();
                foreach (UpdateXwjStatus row in selectRows)
                {
                    if (row.UpdateStatus >= UpdateXwjStatus.type.LoadGuid && row.UpdateStatus < UpdateXwjStatus.type.UpdateSuccess)
                    {
                        SendUpgradeResult(false,
                            string.Format("设备类型:{0},设备号:{1},下位机号:{2},通道类型:{3},当前状态{4},服务器掉线，升级失败",
                                row.DevType, row.DevID, row.XwjID, row.ChlTypeStr, row.UpdateStatus));
                        SetStatus(row, UpdateXwjStatus.type.Failed, Resource.Resource.svrOffline);
                        RemoveRepeatGuid(row);
                    }
                }
                _isUpdateFinished = true;
                if (Typee != Type.normal)
                    Typee = Type.reserveFinish;
                Refresh();
                if (!NoMessageBox)
                    MessageBox.Show(Resource.Resource.svrDisconnect);
                else
                    LogFile.LogErr(Resource.Resource.svrDisconnect);
            }
        }

        /// <summary>
        /// Failures are logged with the calling method's type and name taken from stack frame 1;
        /// for example, a call from OnUpdateXwjTimeOut logs "Upgrade.XwjUpdate.OnUpdateXwjTimeOut"
        /// followed by strErrCode. Successes are not logged. The event is raised only when someone
        /// has subscribed.
        /// </summary>
        public void SendUpgradeResult(bool bSuccess,string strErrCode=""){
            if (!bSuccess)
            {
                StackFrame stackFrame = new StackTrace().GetFrame(1);//获取堆栈
                LogFile.GetInstance().WriteLine(Common.Log.Leaver.NOTICE, string.Format("{0}.{1} {2}", stackFrame.GetMethod().DeclaringType.FullName, stackFrame.GetMethod().Name, strErrCode));
            }
            if (OnUpgradeResult != null)
            {
                EventUpgradeResult e = new EventUpgradeResult();
                e.FixID = FixID;
                e.Success = bSuccess;
                e.ErrCode = strErrCode;
                OnUpgradeResult(this, e);
            }
			
        }

        /// <summary>
        /// Handles a device's report after a restart, with Msg1 as its boolean result. On true,
        /// rows waiting in RestartZwj become Finish and their new version is obtained according to
        /// the device family. On false, rows still in flight are failed. Either way the table is
        /// redrawn and CheckFinish runs, but nothing happens unless a run is active and unfinished.
        /// </summary>
        private void OnUpdateDev(NetEvent e)
        {
            if (!_isRunningUpdate)
                return;
            if (_isUpdateFinished)//升级结束后不在进行处理
                return;
            // A Msg1 that is not a bool throws InvalidCastException, which the dispatcher logs.
            bool jg = (bool)(e.Msg1);
            List<UpdateXwjStatus> listRow = LookForRow(e.DevType, e.DevID, true);
            Device dev = _client.LookForDev((Common.DevType.type)e.DevType, e.DevID);
            if (jg)
            {
                bool bAskGetXwjVerEx = false;
                foreach (UpdateXwjStatus row in listRow)
                {
                    // Only rows in RestartZwj are completed; other rows of the same device are
                    // left for their own messages.
                    if (row.UpdateStatus != UpdateXwjStatus.type.RestartZwj)
                        continue;
                    SetStatus(row, UpdateXwjStatus.type.Finish, string.Empty);
                    RemoveRepeatGuid(row);
                    // Extended rows are collected and queried once per device after the loop,
                    // instead of sending one request per row.
                    if (row.IsXwjEx)
                    {
                        bAskGetXwjVerEx = true;
                    }
                    else
                    {
                        int xwjID = row.XwjID;
                        Common.DevType.type devType = row.DevType;
                        // Plus devices already hold the new versions in DevInfoPlus, so versions
                        // are read locally instead of requested. The row's unit number is matched
                        // against the plain, SMBus and GUI module lists; the SMBus and GUI lists
                        // only match rows of the corresponding ChlType.
                        if (Common.DevType.IsPlus(devType))
                        {
                            if (dev.DevInfoPlus != null)
                            {
                                foreach (BTSPLUS.TProtoXwjInfo p in dev.DevInfoPlus.DeviceInfo.XwjInfoList)
                                {
                                    if (xwjID == p.XwjNo)
                                    {
                                        // OnGetXwjVerEx builds ChlType by adding this same
                                        // constant to XwjType, so rows created there with a
                                        // non-negative XwjType are excluded from this match.
                                        if ((int)row.ChlType < 1879048192)
                                            row.NewVer = StrChg.ByteToStr(p.SoftVersion.ToArray(), true);//取软件版本号
                                    }
                                }
                                foreach (BTSPLUS.TProtoSMBusXwjInfo p in dev.DevInfoPlus.DeviceInfo.SMBusXwjInfoList)
                                {
                                    if (xwjID == p.XwjNo && (uint)row.ChlType == (uint)ChlType.type.XwjAtmelSmbus)
                                    {
                                        row.NewVer = StrChg.ByteToStr(p.SoftVersion.ToArray(), true);//取软件版本号
                                    }
                                }
                                foreach (BTSPLUS.TProtoGUIModuleInfo p in dev.DevInfoPlus.DeviceInfo.GUIModuleInfoList)
                                {
                                    if (xwjID == p.GUINo && (uint)row.ChlType == (uint)ChlType.type.Gui2Xwj)
                                    {
                                        row.NewVer = StrChg.ByteToStr(p.SoftVersion.ToArray(), true);//取软件版本号
                                    }
                                }
                                CheckXwjGUID(e.DevType, e.DevID);
                            }
                        }
                        else if (devType>=Common.DevType.type.XAV08F)
                        {
                            if (dev.DevInfoPlus != null)
                            {
                                foreach (BTSPLUS.TProtoXwjInfo83 p in dev.DevInfoPlus.DeviceInfo83.XwjInfoList)
                                {
                                    if (xwjID == p.XwjNo)
                                    {
                                        row.NewVer = StrChg.ByteToStr(p.SoftVersion.ToArray(), true);//取软件版本号
                                    }
                                }
                                CheckXwjGUID(e.DevType, e.DevID);
                            }
                        }
                        else
                        {
                            // Passing this as context lets OnGetXwjVer accept the reply, and
                            // because the row is now Finish, that reply fills NewVer.
                            _client.SendGetXwjVer((Common.DevType.type)e.DevType, e.DevID, (byte)xwjID,this);
                        }
                    }
                }
                if (bAskGetXwjVerEx)
                    _client.SendGetXwjVerEx((Common.DevType.type)e.DevType, e.DevID);
                // Count counts keys, including those whose lists have been emptied. So once any
                // row has been queued for any device, this branch runs on every successful
                // restart: it drops this device's head entry (or nothing) and calls NextZwj.
                if (_dicRepeatGuidXwj != null && _dicRepeatGuidXwj.Count > 0)
                {
                    RemoveRepeatGuidFirst(e.DevType, e.DevID);
                    _parent.NextZwj();
                }
            }
            else
            {
                // A failed restart fails a row in two cases: its status is from LoadGuid up to,
                // but not including, Update and it is not waiting in the queue; or it is in Update
                // with progress below 100. Example: a row in Update at 40 fails, the same row at
                // 100 is left alone, and a queued row at LoadGuid is left alone.
                foreach (UpdateXwjStatus row in listRow)
                {
                    int iProgress = row.Progress;
                    if ((row.UpdateStatus >= UpdateXwjStatus.type.LoadGuid && row.UpdateStatus < UpdateXwjStatus.type.Update
                        && !IsRepeat(row)) || (row.UpdateStatus==UpdateXwjStatus.type.Update&&iProgress<100))
                    {
                        LogFile.LogErr(string.Format("DevType:{0},DevID:{1},XwjID:{2},UpdateXwjStatus:{3},progress:{4}",
                            row.DevType, row.DevID, row.XwjID, row.ToString(), iProgress));
                        SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},下位机号:{2},通道类型:{3},当前状态{4},中位机掉线，升级失败",
                            row.DevType, row.DevID, row.XwjID, row.ChlTypeStr, row.UpdateStatus));
                        SetStatus(row, UpdateXwjStatus.type.Failed, Resource.Resource.devOffline);
                        RemoveRepeatGuid(row);
                    }
                }
            }
            Refresh();
            CheckFinish();
        }
        /// <summary>
        /// 检查升级是否结束
        /// </summary>
        public void CheckFinish()
        {
            // The Typee change runs on every call once the run is finished, but the summary is
            // built and shown only on the first call, guarded by _isUpdateFinished. This method
            // does not look at _isRunningUpdate, so a call with no checked row in flight finishes
            // the session at once. Failed rows are listed by their Info() text joined with commas.
            if (IsFinish())
            {
                if (Typee != Type.normal)
                    Typee = Type.reserveFinish;
                if (!_isUpdateFinished)
                {
                    List<UpdateXwjStatus> errRow = GetFailedRow();
                    _isUpdateFinished = true;
                    string strMsg = string.Empty;
                    bool isErr = false;
                    if (errRow.Count > 0)
                    {
                        strMsg = string.Format(Resource.Resource1.UpgradeFinishFailedDev,
                            string.Join(",", errRow.Select(p => p.Info()).ToArray()));
                        isErr = true;
                    }
                    else
                        strMsg = Resource.Resource.upgradeFinish;
                    if (!_noMessageBox)
                        _parent.ShowTip(Resource.Resource.upgradeXwj, strMsg, 86400000, isErr);
                    else
                        LogFile.LogHit(Resource.Resource.upgradeFinish);
                }

            }
        }

        /// <summary>
        /// Adds one unchecked row per entry in DeviceInfo83.XwjInfoList without checking for rows
        /// already present, so a second call adds duplicates. With Typee normal, a row whose main
        /// or auxiliary channels are running is set to ChlRunning. The GUID sync and scan run once,
        /// after all rows are in.
        /// </summary>
        public void AddXwj83(Device dev)
        {
            foreach (BTSPLUS.TProtoXwjInfo83 pro in dev.DevInfoPlus.DeviceInfo83.XwjInfoList)
            {
                UpdateXwjStatus row = new UpdateXwjStatus();
                row.Index = _listXwjInfo.Count + 1;
                _listXwjInfo.Add(row);
                row.IsCheck = false;
                row.DevType = dev.DevType;
                row.DevID = dev.DevID;
                row.XwjID = (int)pro.XwjNo;
                row.ChlType = (ChlType.type)pro.ChlType;
                row.GUID = StrChg.BufToStr16(pro.GuidNo.ToArray());//取GUID
                row.OldVer = StrChg.ByteToStr(pro.SoftVersion.ToArray(), true);//取软件版本号
                if (Typee == Type.normal)
                {
                    List<Channel> listChl = _client.LookForChlsByXwjID(dev.DevType, dev.DevID, (int)pro.XwjNo);
                    CheckChlRuning(row, listChl);
                    listChl = _client.LookForChlsByAuxXwjID(dev.DevType, dev.DevID, (int)pro.XwjNo);
                    CheckChlRuning(row, listChl);
                }
            }
            CheckXwjGUID((byte)dev.DevType, dev.DevID);
            Refresh();
        }

        /// <summary>
        /// Adds unchecked rows from three DevInfoPlus lists: plain units; SMBus units with ChlType
        /// XwjAtmelSmbus; and GUI modules with ChlType Gui2Xwj, numbered by GUINo. Only plain units
        /// get the running-channel check. Existing rows are not looked up, so a repeated call adds
        /// duplicates.
        /// </summary>
        public void AddPlusXwj(Device dev)
        {
            foreach (BTSPLUS.TProtoXwjInfo pro in dev.DevInfoPlus.DeviceInfo.XwjInfoList)
            {
                UpdateXwjStatus row = new UpdateXwjStatus();
                row.Index = _listXwjInfo.Count + 1;
                _listXwjInfo.Add(row);
                row.IsCheck = false;
                row.DevType = dev.DevType;
                row.DevID = dev.DevID;
                row.XwjID = (int)pro.XwjNo;
                // A unit whose only data type is video gets ChlType Video. Otherwise each data
                // type is stored in ListChlTypePlus shifted by 100 (data types 3 and 5 become 103
                // and 105), and ChlType is left unassigned.
                if (pro.DataTypeList.Count == 1 && pro.DataTypeList[0].DataType == BTSPLUS.TDataType.DataVideo)
                    row.ChlType = ChlType.type.Video;//CS、MD
                else
                    foreach (BTSPLUS.TAuxData p in pro.DataTypeList)
                        row.ListChlTypePlus.Add((ChlType.type)((int)p.DataType + 100));
                row.GUID = StrChg.BufToStr16(pro.GuidNo.ToArray());//取GUID
                row.OldVer = StrChg.ByteToStr(pro.SoftVersion.ToArray(), true);//取软件版本号
                if (Typee == Type.normal)
                {
                    List<Channel> listChl = _client.LookForChlsByXwjID(dev.DevType, dev.DevID, (int)pro.XwjNo);
                    CheckChlRuning(row, listChl);
                    listChl = _client.LookForChlsByAuxXwjID(dev.DevType, dev.DevID, (int)pro.XwjNo);
                    CheckChlRuning(row, listChl);
                }
            }
            foreach (BTSPLUS.TProtoSMBusXwjInfo pro in dev.DevInfoPlus.DeviceInfo.SMBusXwjInfoList)
            {
                UpdateXwjStatus row = new UpdateXwjStatus();
                row.Index = _listXwjInfo.Count + 1;
                _listXwjInfo.Add(row);
                row.IsCheck = false;
                row.DevType = dev.DevType;
                row.DevID = dev.DevID;
                row.XwjID = (int)pro.XwjNo;
                row.ChlType = ChlType.type.XwjAtmelSmbus;
                row.GUID = StrChg.BufToStr16(pro.GuidNo.ToArray());//取GUID
                row.OldVer = StrChg.ByteToStr(pro.SoftVersion.ToArray(), true);//取软件版本号
            }
            foreach (BTSPLUS.TProtoGUIModuleInfo pro in dev.DevInfoPlus.DeviceInfo.GUIModuleInfoList)
            {
                UpdateXwjStatus row = new UpdateXwjStatus();
                row.Index = _listXwjInfo.Count + 1;
                _listXwjInfo.Add(row);
                row.IsCheck = false;
                row.DevType = dev.DevType;
                row.DevID = dev.DevID;
                row.XwjID = (int)pro.GUINo;
                row.ChlType = ChlType.type.Gui2Xwj;
                row.GUID = StrChg.BufToStr16(pro.GuidNo.ToArray());//取GUID
                row.OldVer = StrChg.ByteToStr(pro.SoftVersion.ToArray(), true);//取软件版本号
            }
            CheckXwjGUID((byte)dev.DevType, dev.DevID);
            Refresh();
        }

        /// <summary>
        /// Marks the row ChlRunning at the first running channel and stops. If no channel is
        /// running, the status is left untouched. listChl must not be null, since foreach would
        /// throw.
        /// </summary>
        protected void CheckChlRuning(UpdateXwjStatus row, List<Channel> listChl)
        {
            foreach (Channel chl in listChl)
            {
                if (chl.IsRunning)//判断下位机对应的通道是否正在运行，如果正在运行的话不能升级
                {
                    SetStatus(row, UpdateXwjStatus.type.ChlRunning, string.Empty);
                    break;
                }
            }
        }


        /// <summary>
        /// Refreshes NewVer only for rows already in Finish, and only from the plain XwjInfoList,
        /// so SMBus and GUI module rows are not touched here. OnRefresh fires only when at least
        /// one version string actually changed.
        /// </summary>
        private void OnDevInfoPlus(NetEvent e)
        {
            Device dev = _client.LookForDev((Common.DevType.type)e.DevType, e.DevID);
            if (dev == null)
                return;
            if (dev.DevInfoPlus == null)
                return;
            bool isRefresh = false;
            foreach (BTSPLUS.TProtoXwjInfo p in dev.DevInfoPlus.DeviceInfo.XwjInfoList)
            {
                UpdateXwjStatus row = LookForRow(e.DevType, e.DevID, (int)p.XwjNo);
                if (row != null && row.UpdateStatus == UpdateXwjStatus.type.Finish)
                {
                    string oldVer = row.NewVer;
                    row.NewVer = StrChg.ByteToStr(p.SoftVersion.ToArray(), true);//取软件版本号
                    if (!isRefresh && !oldVer.Equals(row.NewVer))
                        isRefresh = true;
                }
            }
            if (isRefresh)
                Refresh();
        }

        /// <summary>
        /// Msg1 is the device's result code, Msg2 the bytes sent so far and Msg3 the package size.
        /// Only checked rows of this device in SendFile are handled, iterating over a snapshot so
        /// SetStatus cannot disturb the loop. A nonzero result fails each such row; otherwise
        /// progress is updated, and a row whose package is fully sent moves to Update.
        /// </summary>
        private void OnSendUpDateXwj(NetEvent e)
        {
            uint result = (uint)e.Msg1;//响应结果
            int iSend = (int)e.Msg2;//已发送数据长度
            int iSum = (int)e.Msg3;//升级包大小
            bool bok = false;
            List<UpdateXwjStatus> listRow = LookForRow(e.DevType, e.DevID, true);
            foreach (UpdateXwjStatus row in listRow.Where(item => item.UpdateStatus == UpdateXwjStatus.type.SendFile).ToList())//发送升级包
            {
                if (result!=0)
                {
                    SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},下位机号:{2},通道类型:{3},当前状态{4},发送升级包中位机返回错误:{5},升级失败", row.DevType, row.DevID, row.XwjID, row.ChlTypeStr, row.UpdateStatus, result));
                    SetStatus(row, UpdateXwjStatus.type.Failed, Resource.Resource.sendUpgradePackageFailed);
                    RemoveRepeatGuid(row);
                    bok = true;
                }
                else
                {
                    // Example: 3000 of 12000 bytes gives 25, and any value over 100 is capped at
                    // 100. The product is an int, so iSend must stay below int.MaxValue / 100 for
                    // the result to hold. An iSum of zero throws DivideByZeroException, which the
                    // dispatcher logs.
                    int iProgress = (iSend * 100) / iSum;//计算xmd md gui单片机升级进度
                    if (iProgress > 100)
                        iProgress = 100;
                    row.Progress = iProgress;
                    bool isFinsh = false;
                    // The end test differs by family: a Plus device is done when iSend reaches
                    // iSum, any other device only when iSend exceeds iSum + 1. For a 12000-byte
                    // package that means 12000 versus 12002 or more.
                    if (Common.DevType.IsPlus(e.DevType))
                    {
                        if (iSend >= iSum)
                            isFinsh = true;
                    }
                    else
                    {
                        if (iSend > iSum + 1)
                            isFinsh = true;
                    }
                    if (isFinsh)
                    {
                        SetStatus(row, UpdateXwjStatus.type.Update, string.Empty);
                        // Progress is reset to 0 as the row enters Update; OnUpdateDev reads this
                        // value when judging a failed restart.
                        row.Progress = 0;
                        // bok is raised when every checked row of the device, not just the
                        // SendFile ones, has reached Update or beyond.
                        if (listRow.All(item => item.UpdateStatus >= UpdateXwjStatus.type.Update))
                            bok = true;
                    }
                }
                // bok is not cleared inside the loop, so once it is set, NextZwj is called for
                // this row and for each later row of the snapshot.
                if (bok)//升级包发送结束
                {
                    _parent.NextZwj();
                }
            }
            Refresh();
            CheckFinish();
        }

        /// <summary>
        /// Replies meant for another requester are dropped: Msg1 must be this object or the parent.
        /// Msg2 is read as up to 32 slots of 8 bytes; a nonzero first byte marks a unit numbered
        /// slot+1 whose ChlType is that byte. Example: byte 16 equal to 5 adds XwjID 3 with ChlType
        /// 5. Each unit found is added unchecked, without a duplicate check, and gets a version
        /// request.
        /// </summary>
        private void OnGetChlView(NetEvent e)
        {
            Device dev = _client.LookForDev((Common.DevType.type)e.DevType,e.DevID);
            if (e.Msg1 != this && e.Msg1 != _parent)
                return;
            byte[] aChlView = e.Msg2 as byte[];
            for (int i = 0; i < 32; i++)
            {
                if ((aChlView.Count() > (i) * 8) && (aChlView[(i) * 8] != 0))
                {
                    UpdateXwjStatus row = new UpdateXwjStatus();
                    row.Index = _listXwjInfo.Count + 1;
                    _listXwjInfo.Add(row);
                    row.IsCheck = false;
                    row.DevType = (Common.DevType.type)e.DevTypee;
                    row.DevID = e.DevID;
                    row.XwjID = i + 1;
                    row.ChlType = (ChlType.type)aChlView[(i) * 8];
                    // The GUID is taken from the device cache when it has an entry for the unit;
                    // otherwise it is left unset.
                    if (dev != null && dev.DicXwjInfo.ContainsKey(i + 1))
                        row.GUID = dev.DicXwjInfo[i + 1].Guid;
                    _client.SendGetXwjVer((Common.DevType.type)e.DevType, e.DevID, (byte)(i + 1),this);
                }
            }
            CheckXwjGUID(e.DevType, e.DevID);
            Refresh();
            // The array must be at least 257 bytes long here. A zero at index 256 adds a version
            // request for unit 32, while unit 33 is queried in every case.
            if (aChlView[256] == 0)//小网络模块
                _client.SendGetXwjVer((Common.DevType.type)e.DevType, e.DevID, (byte)32, this);//下载获取下位机软件的命令
            _client.SendGetXwjVer((Common.DevType.type)e.DevType, e.DevID, (byte)33, this);//下载获取下位机软件的命令
            // The extended query is sent only when both the client and the device allow SMBus
            // upgrades; its answer arrives in OnGetXwjVerEx.
            if (_client.AllowUpgradeSmbus && dev.EnableUpgradeSmbus)
                _client.SendGetXwjVerEx((Common.DevType.type)e.DevType, e.DevID);
        }

        /// <summary>
        /// Msg1 must be a List of ProXwjInfo, or the message is ignored. Before a run, a missing
        /// unit gets an unchecked row marked IsXwjEx, an existing one gets its OldVer updated, and
        /// then the parent is asked for the newest version. During a run, only rows in Finish take
        /// the reported version as NewVer, and other states are logged.
        /// </summary>
        private void OnGetXwjVerEx(NetEvent e)
        {
            List<BTSCS.ProXwjInfo> list = e.Msg1 as List<BTSCS.ProXwjInfo>;
            if (list == null)
                return;
            foreach (BTSCS.ProXwjInfo pro in list)
            {
                // XwjID is narrowed to byte for the lookup, so an ID above 255 wraps (300 is
                // looked up as 44), while a new row stores the full value.
                UpdateXwjStatus row = LookForRow(e.DevType, e.DevID, (byte)pro.XwjID);
                if (!_isRunningUpdate)//未升级
                {
                    if (row == null)
                    {
                        row = new UpdateXwjStatus();
                        row.Index = _listXwjInfo.Count + 1;
                        _listXwjInfo.Add(row);
                        row.IsCheck = false;
                        row.DevType = (Common.DevType.type)e.DevTypee;
                        row.DevID = e.DevID;
                        row.XwjID = pro.XwjID;
                        // ChlType for these rows is XwjType shifted by the same constant that
                        // OnUpdateDev tests against.
                        row.ChlType = (ChlType.type)((int)pro.XwjType + 1879048192);
                        row.OldVer = pro.Ver;//取软件版本号
                        row.IsXwjEx = true;
                    }
                    else
                    {
                        row.OldVer = pro.Ver;
                    }
                    _parent.AskGetNewestVersion(row);
                }
                else
                {
                    if (row != null)
                    {
                        if (row.UpdateStatus == UpdateXwjStatus.type.Finish)
                            row.NewVer = pro.Ver;
                        else
                            LogFile.LogErr(string.Format("{0}-{1}-{2}当前升级状态:{3}", (Common.DevType.type)e.DevType, e.DevID, pro.XwjID, row.UpdateStatus));
                    }
                }
            }
            Refresh();
        }
        /// <summary>
        /// Msg2 is the requester and must be this object or the parent; Msg3 is the unit number. A
        /// version text of "error!" drops the reply without touching the row.
        /// </summary>
        private void OnGetXwjVer(NetEvent e)
        {
            if (e.Msg2 != this && e.Msg2 != _parent)
                return;
            string strXwjVer = StrChg.ByteToStr(e.Msg1 as byte[], true);//取软件版本号
            if (strXwjVer == "error!")
                return;
            byte btXwjId = (byte)e.Msg3;
            UpdateXwjStatus row = LookForRow(e.DevType, e.DevID, btXwjId);
            if (!_isRunningUpdate)//未升级
            {
                if (row == null)
                {
                    row = new UpdateXwjStatus();
                    row.Index = _listXwjInfo.Count + 1;
                    _listXwjInfo.Add(row);
                    row.IsCheck = false;
                    row.DevType = (Common.DevType.type)e.DevType;
                    row.DevID = e.DevID;
                    row.XwjID = btXwjId;
                    // New rows created from this reply get a fixed ChlType value that is not read
                    // from any message.
                    row.ChlType = (ChlType.type)2147483646;
                    row.OldVer = strXwjVer;
                }
                else
                {
                    row.OldVer = strXwjVer;
                }
                // As in the listing methods, the running-channel check is skipped unless Typee is
                // normal.
                if (Typee == Type.normal)
                {
                    List<Channel> listChl = _client.LookForChlsByXwjID((Common.DevType.type) e.DevType, e.DevID, btXwjId);
                    CheckChlRuning(row, listChl);
                    listChl = _client.LookForChlsByAuxXwjID((Common.DevType.type) e.DevType, e.DevID, btXwjId);
                    CheckChlRuning(row, listChl);
                }
                // Called for every row handled before a run, whether it was just created or
                // already existed.
                _parent.AskGetNewestVersion(row);
            }
            else
            {
                if (row != null)
                {
                    if(row.UpdateStatus==UpdateXwjStatus.type.Finish)
                        row.NewVer = strXwjVer;
                    else
                        LogFile.LogErr(string.Format("{0}-{1}-{2}当前升级状态:{3}", (Common.DevType.type)e.DevType, e.DevID, btXwjId, row.UpdateStatus));
                }
            }
            Refresh();
        }

        /// <summary>
        /// No GUID value is read from this message; the rows are re-synced from the device cache
        /// instead.
        /// </summary>
        private void OnGetXwjSn(NetEvent e)//获取下位机GUID
        {
            CheckXwjGUID(e.DevType, e.DevID);
        }

        /// <summary>
        /// 检查下位机GUID是否有变化
        /// </summary>
        /// <returns>true:GUID无重复 false:设备不存在或GUID重复</returns>
        private bool CheckXwjGUID(byte btDevType, ushort sDevID)
        {
            // Returns false without changes when the device is unknown. Otherwise each cached
            // unit's GUID is copied onto the matching row: a blank row GUID is filled in, and a
            // different one is replaced, with the old value kept in GuidToolTip. The pairwise
            // duplicate scan then runs only if some row matched and message boxes are allowed; in
            // every other case the result is true.
            Device dev = _client.LookForDev((Common.DevType.type)btDevType, sDevID);
            if (dev == null)
                return false;
            bool bXwjGuid = false;
            foreach (KeyValuePair<int, Device.XwjInfo> p in dev.DicXwjInfo)//查找该下位机
            {
                // The dictionary key is narrowed to byte for the lookup, so a key above 255 wraps.
                UpdateXwjStatus row = LookForRow(btDevType, sDevID, (byte)p.Key);
                if (row != null)
                {
                    if (!string.IsNullOrWhiteSpace(row.GUID))//判断GUID变化
                    {
                        if (row.GUID != p.Value.Guid)
                        {
                            LogFile.LogHit(string.Format("设备{0}下位机{1}原GUID为{2},升级后GUID为{3}", sDevID, (byte)p.Key, row.GUID, p.Value.Guid));
                            row.GuidToolTip = string.Format(Resource.Resource1.guidChanged, row.GUID);
                            row.GUID = p.Value.Guid;
                        }
                    }
                    else
                    {
                        row.GUID = p.Value.Guid;
                    }
                    bXwjGuid = true;
                }
            }

            //查找GUID重复行 //不能在刚添加下位机时检查 要等所有需要添加的下位机都添加之后才可以检查
            bool isGuidOk = true;
            if (bXwjGuid && !NoMessageBox)
            {
                List<UpdateXwjStatus> listRows;
                // During a run only checked rows are compared; before a run the whole table is.
                if (_isRunningUpdate)
                    listRows = GetSelectRows();
                else
                    listRows = _listXwjInfo;
                // Compares every pair once (i before j) and skips blank GUIDs; with GUIDs A, B, A
                // the first and third rows get the repeat tooltip. This method does not clear a
                // tooltip it set when the duplicate later goes away.
                for (int i = 0; i < listRows.Count; i++)
                {

                    if (!string.IsNullOrWhiteSpace(listRows[i].GUID))
                    {
                        string guid1 = listRows[i].GUID;
                        for (int j = i + 1; j < listRows.Count; j++)
                        {
                            if (!string.IsNullOrWhiteSpace(listRows[j].GUID))
                            {
                                string guid2 = listRows[j].GUID;
                                if (guid1 == guid2)
                                {
                                    listRows[i].GuidToolTip = Resource.Resource.xwjGuidRepeat;
                                    listRows[j].GuidToolTip = Resource.Resource.xwjGuidRepeat;
                                    isGuidOk = false;
                                }
                            }
                        }
                    }
                }
                // The tip appears only during a run; before a run a repeat shows up only as
                // tooltips.
                if (!isGuidOk && _isRunningUpdate)
                {
                    _parent.ShowTip(Resource.Resource.upgradeXwj, Resource.Resource.UpgradeFinishXwjGuidRepeat, 86400000, true);
                }
            }
            Refresh();
            return isGuidOk;
        }
        /// <summary>
        /// A timeout fails every checked row of the device, whatever its current state, and reports
        /// each one through SendUpgradeResult. It then calls NextZwj once and runs CheckFinish. A
        /// device with no checked rows is ignored without logging.
        /// </summary>
        private void OnUpdateXwjTimeOut(NetEvent e)
        {
            List<UpdateXwjStatus> listRow = LookForRow(e.DevType, e.DevID, true);
            if (listRow.Count == 0)
                return;
            LogFile.LogErr(string.Format("{0}-{1}发送升级数据包回应超时", (Common.DevType.type)e.DevType, e.DevID));
            foreach (UpdateXwjStatus row in listRow)
            {
                SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},下位机号:{2},通道类型:{3},当前状态{4},超时，升级失败", row.DevType, row.DevID, row.XwjID, row.ChlTypeStr, row.UpdateStatus));
                SetStatus(row, UpdateXwjStatus.type.Failed, string.Empty);
            }
            Refresh();
            _parent.NextZwj();
            CheckFinish();
        }

        /// <summary>
        /// Checks run in order, and each failure throws an Exception carrying a resource message:
        /// blank path, missing file, zero-length file, then format. The image must be Atmel, GD or
        /// Atmel SMBus. XwjAtmelSmbus and XwjMemory accept only SMBus images, Gui2Xwj accepts only
        /// GUI images, and SMBus or GUI images are refused for every other ChlType. Example: an
        /// SMBus image for a Video row fails the later SMBus check.
        /// </summary>
        public byte[] LoadXwjFile(ChlType.type chlType,string filePath = "")
        {
            if (string.IsNullOrWhiteSpace(filePath))
                throw new Exception(Resource.Resource.upgradeFilePathEmpty);
            if (!File.Exists(filePath))
                throw new Exception(Resource.Resource.upgradeFileNotExist);
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fileStream);
            long iFileLen = fileStream.Length;
            if (iFileLen <= 0)
                throw new Exception(Resource.Resource.upgradeFileEmpty);
            // The whole file is read into a single array of the stream's length.
            byte[] buf = br.ReadBytes((int)iFileLen);
            BinGuid bge = new BinGuid();
            if (!bge.IsAtmelFile(buf) && !bge.IsGDFile(buf) && !bge.IsAtmelSmbusFile(buf))
            {
                LogFile.LogErr("下位机升级文件校验失败");
                throw new Exception(Resource.Resource.upgradeFileInvalid);
            }
            if (chlType == ChlType.type.XwjAtmelSmbus || chlType == ChlType.type.XwjMemory)
            {
                if (!bge.IsAtmelSmbusFile(buf))
                {
                    LogFile.LogErr(string.Format("下位机类型:{0},升级文件不是SMB", chlType));
                    throw new Exception(Resource.Resource.XwjUpgradeFileTypeErr);
                }
            }
            else if (chlType == ChlType.type.Gui2Xwj)
            {
                if (!bge.IsGUI(buf))
                {
                    LogFile.LogErr(string.Format("下位机类型:{0},升级文件不是gui module", chlType));
                    throw new Exception(Resource.Resource.XwjUpgradeFileTypeErr);
                }
            }
            if (bge.IsAtmelSmbusFile(buf) && chlType != ChlType.type.XwjAtmelSmbus && chlType != ChlType.type.XwjMemory)
            {
                LogFile.LogErr(string.Format("升级文件为SMB，下位机类型:{0}", chlType));
                throw new Exception(Resource.Resource.XwjUpgradeFileTypeErr);
            }
            if (bge.IsGUI(buf) && chlType != ChlType.type.Gui2Xwj)
            {
                LogFile.LogErr(string.Format("升级文件为gui module，下位机类型:{0}", chlType));
                throw new Exception(Resource.Resource.XwjUpgradeFileTypeErr);
            }
            return buf;
        }

        /// <summary>
        /// One flag is shared by every Order* method and flipped after each call, so the direction
        /// alternates across methods too: OrderByIndex sorts ascending, and a following
        /// OrderByDevID sorts descending.
        /// </summary>
        private bool _isAscending = true;
        public void OrderByIndex()
        {
            if (_isAscending )
            {
                // LINQ orderby is stable, so rows with equal keys keep their relative order from
                // the current list.
                var sorted = from table in _listXwjInfo orderby table.Index ascending select table;
                _listXwjInfo= sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.Index descending select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }

        public void OrderByChecked()
        {
            if (_isAscending)
            {
                // false sorts before true, so ascending puts unchecked rows first. Ties are broken
                // by DevType, DevID and XwjID, all ascending.
                var sorted = from table in _listXwjInfo orderby table.IsCheck ascending, table.DevType, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.IsCheck descending, table.DevType, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }
        public void OrderByDevType()
        {
            if (_isAscending)
            {
                // The trailing ascending applies only to XwjID; every key sorts ascending anyway.
                var sorted = from table in _listXwjInfo orderby table.DevType, table.DevID, table.XwjID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                // Only DevType is reversed; DevID and XwjID stay ascending within each type.
                var sorted = from table in _listXwjInfo orderby table.DevType descending, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }

        public void OrderByDevID()
        {
            if (_isAscending)
            {
                // DevID leads, so rows with the same ID on different device types sit together,
                // ordered by type and then by unit.
                var sorted = from table in _listXwjInfo orderby table.DevID, table.DevType, table.XwjID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.DevID descending, table.DevType, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }

        public void OrderByXwjID()
        {
            if (_isAscending)
            {
                // Groups units with the same number across devices, for example every unit 1
                // before every unit 2.
                var sorted = from table in _listXwjInfo orderby table.XwjID, table.DevType, table.DevID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.XwjID descending, table.DevType, table.DevID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }

        public void OrderByChlType()
        {
            if (_isAscending)
            {
                // ChlTypeStr is compared as text, so the order follows the displayed names, not
                // the enum values.
                var sorted = from table in _listXwjInfo orderby table.ChlTypeStr, table.DevType, table.DevID, table.XwjID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.ChlTypeStr descending, table.DevType, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }
        
        public void OrderByGuid()
        {
            if (_isAscending)
            {
                // GUIDs are compared as strings. Null and empty text sort before any other text
                // with the default comparer, so rows without a GUID come first in ascending order.
                var sorted = from table in _listXwjInfo orderby table.GUID, table.DevType, table.DevID, table.XwjID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.GUID descending, table.DevType, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }

        public void OrderByOldVer()
        {
            if (_isAscending)
            {
                // Versions are compared as strings character by character, so "1.10" sorts before
                // "1.9".
                var sorted = from table in _listXwjInfo orderby table.OldVer, table.DevType, table.DevID, table.XwjID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.OldVer descending, table.DevType, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }

        public void OrderByNewVer()
        {
            if (_isAscending)
            {
                // Rows that have no NewVer text yet gather at the start in ascending order, since
                // null or empty text sorts first.
                var sorted = from table in _listXwjInfo orderby table.NewVer, table.DevType, table.DevID, table.XwjID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.NewVer descending, table.DevType, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }

        public void OrderByStatus()
        {
            if (_isAscending)
            {
                // Status is sorted by its numeric enum value, the same order the range checks in
                // IsFinish and OnUpdateDev rely on.
                var sorted = from table in _listXwjInfo orderby table.UpdateStatus, table.DevType, table.DevID, table.XwjID ascending select table;
                _listXwjInfo = sorted.ToList();
            }
            else
            {
                var sorted = from table in _listXwjInfo orderby table.UpdateStatus descending, table.DevType, table.DevID, table.XwjID select table;
                _listXwjInfo = sorted.ToList();
            }
            _isAscending = !_isAscending;
        }
    }
}
