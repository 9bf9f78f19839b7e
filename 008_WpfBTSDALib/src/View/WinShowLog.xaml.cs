/*
 * Loads the device log records of a test data file, merges in the records of the files listed in
 * an NdcFile's ListMoveNdcFile, and shows them in a popup filtered by level. RefreshLog reads raw
 * records through GetLogData, numbers them, removes duplicates with FilterLog, shifts sequence IDs
 * across the moved files and, for an NdcFile, builds each message text. RefreshDisplayLog then
 * copies the records whose level is switched on into the bound DisplayLogList. The four level
 * switches read and write the shared SysConfig.SysDA settings, so a change here also changes the
 * stored configuration and triggers a config refresh notice. Double-clicking a row raises
 * OnDoubleClickLog with that record's SeqID.
 */
using Common;
using Common.Nda;
using static Common.Nda.Curve;
using Common.Ndc;
using Common.Ndf;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfControl.Controls;

namespace WpfBTSDALib.View
{
    /// <summary>
    /// WinShowLog.xaml 的交互逻辑
    /// </summary>
    public partial class WinShowLog : WindowPopup, INotifyPropertyChanged
    {

        /// <summary>
        /// Handler signature for OnDoubleClickLog; the event argument carries the SeqID of the
        /// double-clicked record.
        /// </summary>
        public delegate void LogDoubleClickEventHandler(object sender, BTSDALib.EventLogDoubleClick e); 

        public event LogDoubleClickEventHandler OnDoubleClickLog;//显示在curve 对应行

        public event PropertyChangedEventHandler PropertyChanged;

        private IBTSFile _file;

        /// <summary>
        /// Shared runtime configuration object; the level switches below store their state in its
        /// SysDA section rather than in this window.
        /// </summary>
        SysConfigParam _sysConfig = WpfCommon.RuntimeData.SysConfig;

        /// <summary>
        /// 文件日志列表
        /// </summary>
        private List<DevLogData> _listAllLog = new List<DevLogData>();

        /// <summary>
        /// Backing list for DisplayLogList; RefreshDisplayLog clears and refills this same
        /// instance, so bound views update through collection notifications without the setter
        /// being called.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<DevLogData> _lstLog = new System.Collections.ObjectModel.ObservableCollection<DevLogData>();

        /// <summary>
        /// 显示日志列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DevLogData> DisplayLogList
        {
            get { return _lstLog; }
            set
            {
                // Skips the notification when the same collection instance is assigned again.
                if (Equals(DisplayLogList, value))
                {
                    return;
                }
                _lstLog = value;
                OnPropertyChanged(nameof(DisplayLogList));
            }
        }
        
        /// <summary>
        /// 显示记录日志
        /// </summary>
        public bool IsDisplayRecordLog
        {
            get { return _sysConfig.SysDA.IsDisplayRecordLog; }
            set
            {
                // Returning early on an unchanged value avoids a needless refilling of the list
                // and a config refresh notice.
                if (IsDisplayRecordLog == value)
                {
                    return;
                }
                _sysConfig.SysDA.IsDisplayRecordLog = value;
                // The visible list is rebuilt and the config notice sent before PropertyChanged is
                // raised, so listeners see the new list by then.
                OnShowOperationChanged();
                OnPropertyChanged(nameof(IsDisplayRecordLog));
            }
        }

        /// <summary>
        /// 显示提示日志
        /// </summary>
        public bool IsDisplayTipLog
        {
            get { return _sysConfig.SysDA.IsDisplayTipLog; }
            set
            {
                if (IsDisplayTipLog == value)
                {
                    return;
                }
                _sysConfig.SysDA.IsDisplayTipLog = value;
                OnShowOperationChanged();
                OnPropertyChanged(nameof(IsDisplayTipLog));
            }
        }

        /// <summary>
        /// 显示警告日志
        /// </summary>
        public bool IsDisplayWarningLog
        {
            get { return _sysConfig.SysDA.IsDisplayWarningLog; }
            set
            {
                if (IsDisplayWarningLog == value)
                {
                    return;
                }
                _sysConfig.SysDA.IsDisplayWarningLog = value;
                OnShowOperationChanged();
                OnPropertyChanged(nameof(IsDisplayWarningLog));
            }
        }

        /// <summary>
        /// 显示错误日志
        /// </summary>
        public bool IsDisplayErrLog
        {
            get { return _sysConfig.SysDA.IsDisplayErrLog; }
            set
            {
                if (IsDisplayErrLog == value)
                {
                    return;
                }
                _sysConfig.SysDA.IsDisplayErrLog = value;
                OnShowOperationChanged();
                OnPropertyChanged(nameof(IsDisplayErrLog));
            }
        }

        /// <summary>
        /// Only keeps the file; reading the logs waits for the Loaded event.
        /// </summary>
        public WinShowLog(IBTSFile file)
        {
            InitializeComponent();
            _file = file;
            Loaded += WinShowLog_Loaded;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void WinShowLog_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshLog();
            // DataContext is set after RefreshLog, so the first binding already sees the filled
            // list and the current level switches.
            DataContext = this;
        }

        /// <summary>
        /// 影响日志显示的改变，刷新日志
        /// </summary>
        void OnShowOperationChanged()
        {
            RefreshDisplayLog();
            WpfCommon.SysconfigInit.NoticeRefreshConfigDA();
        }

        /// <summary>
        /// 刷新显示
        /// </summary>
        public void RefreshLog()
        {
            try
            {
                // Clearing first makes RefreshLog safe to call again; every record is reread from
                // the file.
                _listAllLog.Clear();
                var ndcFile = _file as NdcFile;
                // RealID is a running number over all files read here, starting at 1; the moved
                // files continue the count after the main file.
                uint realID = 1;
                var curdata = GetLogData(_file);
                // Numbers are assigned before FilterLog, so a removed duplicate leaves a gap in
                // the RealID sequence.
                for (var j = 0; j < curdata.Count; j++) curdata[j].RealID = realID++;
                // When _file is not an NdcFile, ndcFile is null and FilterLog always removes
                // duplicates.
                _listAllLog.AddRange(FilterLog(ndcFile, curdata));
                if (ndcFile != null)
                {
                    //校正循环划分会影响SeqID,校正时比较上一个循环划分的数据
                    for (var i = ndcFile.ListMoveNdcFile.Count - 1; i >= 0; i--)
                    {
                        // Item1 is an earlier file whose records go in front of the current ones;
                        // Item2 is its SeqID offset.
                        var deltaLog = GetLogData(ndcFile.ListMoveNdcFile[i].Item1);
                        for (var j = 0; j < deltaLog.Count; j++) deltaLog[j].RealID = realID++;//默认日志序号是0,需要重新计算

                        foreach (var history in _listAllLog)
                        {
                            // Every record already collected is moved up by the offset; e.g. with
                            // Item2 = 3, SeqID 1 becomes 4, freeing 1 to 3 for the earlier file.
                            history.SeqID += ndcFile.ListMoveNdcFile[i].Item2;
                        }
                        deltaLog = FilterLog(ndcFile.ListMoveNdcFile[i].Item1, deltaLog);
                        // Walking backwards while inserting at index 0 leaves the kept records at
                        // the front in their original order.
                        for (var j = deltaLog.Count - 1; j >= 0; j--)
                        {
                            // Only records up to the offset are kept; with Item2 = 3, a record
                            // with SeqID 4 is dropped because that range belongs to the later
                            // file.
                            if (deltaLog[j].SeqID > ndcFile.ListMoveNdcFile[i].Item2)
                            {
                                continue;
                            }
                            _listAllLog.Insert(0, deltaLog[j]);
                        }
                    }

                    //plus文件的summary和日志与机种无关	移动到此
                    foreach (var log in _listAllLog)
                    {
                        // Message text is built only for an NdcFile; for other files Message is
                        // not set here.
                        string logToStr = string.Empty;
                        var logcode = log.LogCode;
                        // The dictionary is picked by file kind: plus-format records first, then
                        // files reported as 9s, then the general dictionary.
                        if (Common.Ndc.NdcDefine.IsPlus(log.NdcVersion))
                        {
                            if (Common.DevLog.GetInstance().DicLogsPlus.ContainsKey(logcode))
                            {
                                logToStr = Common.DevLog.GetInstance().DicLogsPlus[logcode].
                                    Text(logcode, _sysConfig.Language, log.Value1, log.Value2, log.Value3, log.Value4, log.Value5, Common.SystemSet.StartMode.启动模块化调整BMS);
                            }
                            else
                            {
                                // Codes missing from the plus dictionary are shown as the
                                // undefined-log text followed by the decimal code.
                                logToStr = $"{Common.Resource.Resource.undefineLog}：{logcode}";
                            }
                        }
                        else if (_file.Is9s())
                        {
                            if (Common.DevLog.GetInstance().DicLogs9.ContainsKey(logcode))
                            {
                                logToStr = Common.DevLog.GetInstance().DicLogs9[logcode].
                                    Text(logcode, _sysConfig.Language, log.Value1, log.Value2, log.Value3, log.Value4, log.Value5, Common.SystemSet.StartMode.启动模块化调整BMS);
                            }
                            else
                            {
                                logToStr = $"{Common.Resource.Resource.undefineLog}：{logcode}";
                            }
                        }
                        else
                        {
                            if (Common.DevLog.GetInstance().DicLogs.ContainsKey(logcode))
                            {
                                // The general dictionary's Text takes the energy, voltage and
                                // current fields, which GetLogData fills only for non-plus,
                                // non-NdfFile data.
                                logToStr = Common.DevLog.GetInstance().DicLogs[logcode].
                                    Text(logcode, _sysConfig.Language, log.CEng, log.DEng, log.Volt, log.Curr, true, Common.WorkType.type.Invalid, Common.SystemSet.StartMode.启动模块化调整BMS);
                            }
                            else
                            {
                                // Codes not found in the dictionary may be SMBus entries of the
                                // file; their text is looked up by code and RealID, which is why
                                // RealID must be unique.
                                if (ndcFile != null && ndcFile.Smbus.Exists(log.LogCode))
                                {
                                    logToStr = ndcFile.SmbusStingValue(log.LogCode, log.RealID);
                                }
                                if (string.IsNullOrWhiteSpace(logToStr))
                                {
                                    // Still unresolved codes are shown in hexadecimal, e.g. code
                                    // 255 becomes "0xFF".
                                    logToStr = $"{Resource.undefineLog}：0x{logcode:X}";
                                }
                            }
                        }
                        log.Message = logToStr;
                    }



                }

                // Runs only when reading succeeded; after an exception the visible list keeps its
                // old content.
                RefreshDisplayLog();
            }
            catch (Exception expt)
            {
                // Any failure while reading or formatting is only logged; the window stays open.
                LogFile.LogErr($"ViewLog_Load {expt.ToString()}");
            }
        }



        /// <summary>
        /// 根据设置显示日志
        /// </summary>
        private void RefreshDisplayLog()
        {
            // The visible list is refilled from _listAllLog, so changing a level switch does not
            // reread the file.
            DisplayLogList.Clear();
            var ndcFile = _file as NdcFile;
            foreach (var log in _listAllLog)
            {
                // -100 marks a code whose level could not be found; such records are always shown,
                // whatever the switches.
                Common.DevLogItem.LogLeaver leaver = (Common.DevLogItem.LogLeaver)(-100);
                // Level lookup follows the same dictionary order as the message text but checks
                // the file's version rather than the record's.
                if (ndcFile != null && Common.Ndc.NdcDefine.IsPlus(ndcFile.RealNdcVersion))
                {
                    if (Common.DevLog.GetInstance().DicLogsPlus.ContainsKey(log.LogCode))
                        leaver = Common.DevLog.GetInstance().DicLogsPlus[log.LogCode].LogLeaverr;
                }
                else if (_file.Is9s())
                {
                    if (Common.DevLog.GetInstance().DicLogs9.ContainsKey(log.LogCode))
                    {
                        leaver = Common.DevLog.GetInstance().DicLogs9[log.LogCode].LogLeaverr;
                    }
                }
                else if (Common.DevLog.GetInstance().DicLogs.ContainsKey(log.LogCode))
                {
                    leaver = Common.DevLog.GetInstance().DicLogs[log.LogCode].LogLeaverr;
                }
                else if (ndcFile != null && ndcFile.Smbus.Exists(log.LogCode))
                {
                    // SMBus codes have no dictionary level and are treated as tip level.
                    leaver = Common.DevLogItem.LogLeaver.提示;
                }
                if (leaver == Common.DevLogItem.LogLeaver.记录 && _sysConfig.SysDA.IsDisplayRecordLog)
                    DisplayLogList.Add(log);
                else if (leaver == Common.DevLogItem.LogLeaver.提示 && _sysConfig.SysDA.IsDisplayTipLog)
                    DisplayLogList.Add(log);
                else if (leaver == Common.DevLogItem.LogLeaver.警告 && _sysConfig.SysDA.IsDisplayWarningLog)
                    DisplayLogList.Add(log);
                else if (leaver >= Common.DevLogItem.LogLeaver.错误 && _sysConfig.SysDA.IsDisplayErrLog)
                    DisplayLogList.Add(log);
                else if ((int)leaver == -100)
                    DisplayLogList.Add(log);
            }
            if (DisplayLogList.Count > 0)
            {
                // Index is the 1-based row number within the visible list and is renumbered on
                // each refresh, so it changes when filters change.
                for (var i = 0; i < DisplayLogList.Count; i++) DisplayLogList[i].Index = (uint)(i + 1); //用recid导致没有日志时显示了recid=7		
            }
        }

        /// <summary>
        /// Creates an empty curve for one data column, appends it to the request list and returns
        /// it, so the caller can read that column after GetAllLogDataEx fills the list.
        /// </summary>
        private CurveDatas AddLine(List<CurveDatas> listCurveData, AxisType t)
        {
            CurveDatas cur = new CurveDatas(new CurveLineParam() { AxisType = t });
            listCurveData.Add(cur);
            return cur;
        }


        /// <summary>
        /// Plus files and the two listed versions are returned as the same list instance without
        /// changes. Otherwise records with equal SeqID, Time and LogCode are reduced to the first
        /// of them; e.g. two entries with SeqID 5, the same time and code 16 become one. The result
        /// is sorted by SeqID, then Time.
        /// </summary>
        private List<DevLogData> FilterLog(NdcFile ndc, List<DevLogData> listLog)
        {
            if (ndc != null)
            {
                if (Common.Ndc.NdcDefine.IsPlus(ndc.RealNdcVersion) || ndc.RealNdcVersion== Common.Ndc.NdcDefine.NdcVer.Ver_28_VS_1_00_09
                    || ndc.RealNdcVersion == Common.Ndc.NdcDefine.NdcVer.Ver_9_VS_1_01_00)
                {
                    return listLog;
                }
            }

            List<DevLogData> listFiter = new List<DevLogData>();

            // Grouping keeps the first-seen order of groups, and OrderBy/ThenBy are stable, so
            // records that tie keep their read order.
            var resultLog = from table in listLog group table by table.SeqID into newTable select newTable;
            foreach (var seqGroup in resultLog)
            {
                var resultTime = from table in seqGroup.ToList() group table by table.Time into newTable select newTable;
                foreach (var timeGroup in resultTime)
                {
                    var resultlogCode = from table in timeGroup.ToList() group table by table.LogCode into newTable select newTable;
                    foreach (var codeGroup in resultlogCode)
                    {
                        listFiter.Add(codeGroup.ToList()[0]);
                    }
                }
            }
            return listFiter.OrderBy(table => table.SeqID).ThenBy(table => table.Time).ToList();
        }

        /// <summary>
        /// 获取日志
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private List<DevLogData> GetLogData(IBTSFile file)
        {
            List<DevLogData> logdatas = new List<DevLogData>();
            List<CurveDatas> listCurveData = new List<CurveDatas>();

            var curloCode = AddLine(listCurveData, AxisType.日志编号);
            var curSeqId = AddLine(listCurveData, AxisType.Index);
            var curTimeMs = AddLine(listCurveData, AxisType.Time);
            CurveDatas curCEngLower = null, curDEngLower = null, curVolt = null, curCurr = null, curWorkType = null, curCCap = null, curDCap = null;
            CurveDatas curLogIndex = null;

            var ndc = file as NdcFile;
            if (ndc != null && Common.Ndc.NdcDefine.IsPlus(ndc.RealNdcVersion))
            {
                curCEngLower= AddLine(listCurveData, AxisType.内部充电电能低位);
                curDEngLower= AddLine(listCurveData, AxisType.内部放电电能低位);
                curVolt= AddLine(listCurveData, AxisType.Voltage);
                curCurr= AddLine(listCurveData, AxisType.LineCurrent);
                curWorkType= AddLine(listCurveData, AxisType.Status);
                curLogIndex = AddLine(listCurveData, AxisType.日志索引);
            }
            else if (!(file is NdfFile))
            {
                curCEngLower = AddLine(listCurveData, AxisType.日志_充电电能_低位);
                curDEngLower = AddLine(listCurveData, AxisType.日志_放电电能_低位);
                curVolt = AddLine(listCurveData, AxisType.日志_电压);
                curCurr = AddLine(listCurveData, AxisType.日志_电流);
                curLogIndex = AddLine(listCurveData, AxisType.日志索引);
                curWorkType = AddLine(listCurveData, AxisType.日志_工步类型);
                curCCap = AddLine(listCurveData, AxisType.日志_充电容量);
                curDCap = AddLine(listCurveData, AxisType.日志_放电容量);
            }

            // Fills the ListData of each requested curve; all columns are read by the same row
            // index below.
            file.GetAllLogDataEx(listCurveData);

            // The log code column sets the row count; the other columns are assumed to have at
            // least as many entries.
            int count = curloCode.ListData.Count;

            // Time columns hold seconds since the Unix epoch; TimeZone.ToLocalTime treats this
            // unspecified-kind 1970-01-01 as UTC, so start is that moment in this machine's local
            // time.
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            var buff = new List<byte>();
            int offset = 0;

            for (var i = 0; i < count; i++)
            {
                var log = new DevLogData();
                log.LogCode = curloCode.ListData[i].ToUInt32();
                log.SeqID = curSeqId.ListData[i].ToUInt32();
                if (ndc != null && Common.Ndc.NdcDefine.IsPlus(ndc.RealNdcVersion))
                {
                    DateTime dtTime = start.AddSeconds(curTimeMs.ListData[i]);
                    // Moves the time into the zone stored in the file; e.g. local zone 8 and file
                    // zone 9 give AddHours(-(8 - 9)), one hour later.
                    dtTime = dtTime.AddHours(-(Common.ValueValidate.GetCurrTimeZone() - ndc.TimeZonee));
                    log.Time = dtTime;
                    log.Value1 = (float)curCEngLower.ListData[i];
                    log.Value2 = (float)curDEngLower.ListData[i];
                    log.Value3 =(float) curVolt.ListData[i];
                    log.Value4 = (float)curCurr.ListData[i];
                    log.Value5 = (float)curWorkType.ListData[i];
                    log.LogIndex = curLogIndex.ListData[i].ToUInt32();
                    log.NdcVersion = ndc.RealNdcVersion;
                }
                else if (!(file is NdfFile))
                {
                    DateTime dtTime = start.AddSeconds(curTimeMs.ListData[i]);
                    log.Time = dtTime;

                    // buff and offset are reset before each value, so every decode starts at the
                    // first byte of that value's encoding.
                    buff.Clear();
                    offset = 0;
                    // The stored double is encoded to bytes and read back as an unsigned 64-bit
                    // value rather than cast.
                    EncodeDecodeBase.EncodeValue(buff, curCEngLower.ListData[i], false);
                    log.CEng = EncodeDecodeBase.DecodeUInt64(buff, ref offset, false);

                    buff.Clear();
                    offset = 0;
                    EncodeDecodeBase.EncodeValue(buff, curDEngLower.ListData[i], false);
                    log.DEng = EncodeDecodeBase.DecodeUInt64(buff, ref offset, false);

                    log.Volt = (int)curVolt.ListData[i];
                    log.Curr = (int)curCurr.ListData[i];

                    buff.Clear();
                    offset = 0;
                    EncodeDecodeBase.EncodeValue(buff, curWorkType.ListData[i], false);
                    log.WorkType = EncodeDecodeBase.DecodeUInt32(buff, ref offset, false);

                    buff.Clear();
                    offset = 0;
                    EncodeDecodeBase.EncodeValue(buff, curCCap.ListData[i], false);
                    log.CCap = EncodeDecodeBase.DecodeUInt64(buff, ref offset, false);

                    buff.Clear();
                    offset = 0;
                    EncodeDecodeBase.EncodeValue(buff, curDCap.ListData[i], false);
                    log.DCap = EncodeDecodeBase.DecodeUInt64(buff, ref offset, false);

                    log.LogIndex = curLogIndex.ListData[i].ToUInt32();
                }
                else
                {
                    // An NdfFile record carries only code, SeqID and time, in local time without
                    // the file-zone shift.
                    log.Time = start.AddSeconds(curTimeMs.ListData[i]);
                }
                logdatas.Add(log);
            }
            return logdatas;
        }


        /// <summary>
        /// 双击日志显示曲线对应的行
        /// 格式不一样会绘制不了
        /// </summary>
        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Exceptions are only logged so a failed handler does not end the double-click.
            try
            {
                // With no subscriber nothing is looked up.
                if (OnDoubleClickLog != null)
                {
                    var temp = sender as DataGrid;
                    if (temp == null)
                        return;
                    int index = temp.SelectedIndex;

                    // SelectedIndex is -1 when the double-click is not on a row.
                    if (index == -1)
                        return;
                    // The grid index is used directly on DisplayLogList, which holds only while
                    // the grid shows that list in the same order without its own sorting.
                    OnDoubleClickLog(this, new BTSDALib.EventLogDoubleClick(DisplayLogList[index].SeqID));
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

    }
}
