/*
 * Finds historical test records and device or local operation logs for a search panel, and exports
 * or opens what it finds. Both search commands start one background thread held in thSearch. That
 * thread sets IsLoading, runs DoHisSelect or ThreadSearchLog, and replaces the bound collection
 * with a new one when it finishes. History rows come from SQL built for each server version, or
 * from 9s tables when CheckClientChanged has set Is9s, and are merged into one DataSet before
 * becoming HisDataRecord rows. The record commands turn SelectedHisRecord into a Channel through
 * GetChl and pass it to ChlViewRightMenuUtil.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using JalraVel.Views;
using Infrastructure.Core;
using Infrastructure.Utils;
using Microsoft.Win32;
using Network;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading;
using WpfBTS.Utils;
using WpfCommon;
using Common;
using static Common.DevLogItem;
using Common.Ndc;
using Common.Nda;
using static Common.Nda.Curve;
using Common.Resource;
using Common.Version;
using static Common.SystemDA;
using WpfControl.Utils;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// Property setters return early when the new value equals the stored one, so notifications
    /// fire only on change. Several setters also raise notifications for command properties. Each
    /// command getter builds a new RelayCommand on every read, so a binding that re-reads the
    /// property receives a fresh command object.
    /// </summary>
    public class UcSearchDataViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Device types offered in the history search filter, starting from the
        /// DevType.HisSearchDevType list.
        /// </summary>
        private List<DevType.type> _devTypes = DevType.HisSearchDevType;

        public List<DevType.type> DevTypes
        {
            get { return _devTypes; }
            // Equals on two lists compares references, so assigning a different list with the same
            // items still raises DevTypes.
            private set
            {
                if (Equals(DevTypes, value)) return;
                _devTypes = value;
                this.RaisePropertyChanged(p => p.DevTypes);
            }
        }

        /// <summary>
        /// True only while an export runs. The record export commands set it before calling
        /// ChlViewRightMenuUtil and clear it afterwards. ExportLogDataCmd clears it in a finally
        /// block, so a cancelled save dialog also resets it.
        /// </summary>
        private bool _isStaysOpen;

        public bool IsStaysOpen
        {
            get { return _isStaysOpen; }
            set
            {
                if (_isStaysOpen == value) return;
                _isStaysOpen = value;
                this.RaisePropertyChanged(p => p.IsStaysOpen);
            }
        }

        private bool _isOpen;

        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                if (_isOpen == value) return;
                _isOpen = value;
                this.RaisePropertyChanged(p => p.IsOpen);
            }
        }

        /// <summary>
        /// Set to true on the worker thread at the start of each search. The finally block of
        /// DoHisSelect or ThreadSearchLog sets it back to false, so it also drops after a failed or
        /// empty search.
        /// </summary>
        private bool _isLoading;

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                this.RaisePropertyChanged(p => p.IsLoading);
            }
        }

        /// <summary>
        /// One field serves both search commands. While a history search runs, a log search request
        /// is ignored, and the other way round. A finished thread is replaced by a new one on the
        /// next request.
        /// </summary>
        private Thread thSearch;

        /// <summary>
        /// The client seen by the last CheckClientChanged call. It is compared by reference to
        /// decide whether the results shown belong to another client and must be cleared.
        /// </summary>
        private IClient _client;

        private SearchViewType _searchType;

        public SearchViewType SearchType
        {
            get { return _searchType; }
            set
            {
                if (_searchType == value) return;
                _searchType = value;
                this.RaisePropertyChanged(p => p.SearchType);
            }
        }

        /// <summary>
        /// Query criteria for the history search. SvrIPList is overwritten with the current
        /// client's server address each time SearchHisDataCmd runs, so only that server is
        /// searched.
        /// </summary>
        private HisDataSearchModel _hisDataSearch = new HisDataSearchModel();

        public HisDataSearchModel HisDataSearch
        {
            get { return _hisDataSearch; }
            set
            {
                if (Equals(_hisDataSearch, value)) return;
                _hisDataSearch = value;
                // Re-raising SearchHisDataCmd makes a binding fetch a new command object after the
                // criteria object is swapped.
                this.RaisePropertyChanged(p => p.SearchHisDataCmd);
                this.RaisePropertyChanged(p => p.HisDataSearch);
            }
        }

        /// <summary>
        /// Cleared when a history search starts and replaced as a whole when it ends, so the grid
        /// sees one new collection per search instead of row-by-row additions.
        /// </summary>
        private ThreadSafeObservableCollection<HisDataRecord> _hisRecords = new ThreadSafeObservableCollection<HisDataRecord>();

        public ThreadSafeObservableCollection<HisDataRecord> HisRecords
        {
            get { return _hisRecords; }
            set
            {
                if (Equals(HisRecords, value)) return;
                _hisRecords = value;
                this.RaisePropertyChanged(p => p.SearchHisDataCmd);
                this.RaisePropertyChanged(p => p.HisRecords);
            }
        }

        /// <summary>
        /// Every record command works on this single selection. The setter re-raises all six record
        /// commands, so their bindings pick up fresh command objects whenever the selection
        /// changes.
        /// </summary>
        private HisDataRecord _selectedHisRecord;

        public HisDataRecord SelectedHisRecord
        {
            get { return _selectedHisRecord; }
            set
            {
                if (Equals(_selectedHisRecord, value)) return;
                _selectedHisRecord = value;
                this.RaisePropertyChanged(p => p.CheckHisDataCmd);
                this.RaisePropertyChanged(p => p.CurveCompareCmd);
                this.RaisePropertyChanged(p => p.ExportHisDataCmd);
                this.RaisePropertyChanged(p => p.ExportHisCustomDataCmd);
                this.RaisePropertyChanged(p => p.ExportGFReportCmd);
                this.RaisePropertyChanged(p => p.ChlInfoCmd);
                this.RaisePropertyChanged(p => p.SelectedHisRecord);
            }
        }

        /// <summary>
        /// Criteria for log searches. ThreadSearchLog writes SvrIP and resets DevType after each
        /// search, and QueryDevLog9s reads its realtime flag and dates directly from this object.
        /// </summary>
        private LogSearchModel _logSearch = new LogSearchModel();

        public LogSearchModel LogSearch
        {
            get { return _logSearch; }
            set
            {
                if (Equals(_logSearch, value)) return;
                _logSearch = value;
                this.RaisePropertyChanged(p => p.SearchLogDataCmd);
                this.RaisePropertyChanged(p => p.ExportLogDataCmd);
                this.RaisePropertyChanged(p => p.LogSearch);
            }
        }

        /// <summary>
        /// Rows read from local operation log files; filled only by SearchLocalLog and exported by
        /// ExportLogDataCmd when local logs are selected.
        /// </summary>
        private ThreadSafeObservableCollection<LocalLogRecord> _localLogs = new ThreadSafeObservableCollection<LocalLogRecord>();

        public ThreadSafeObservableCollection<LocalLogRecord> LocalLogs
        {
            get { return _localLogs; }
            set
            {
                if (Equals(LocalLogs, value)) return;
                _localLogs = value;
                this.RaisePropertyChanged(p => p.SearchLogDataCmd);
                this.RaisePropertyChanged(p => p.ExportLogDataCmd);
                this.RaisePropertyChanged(p => p.LocalLogs);
            }
        }

        /// <summary>
        /// Device log rows. SearchDevLog or SearchAllDevTypeLog replace them, and RefreshLogLang
        /// rewrites their text after a language change.
        /// </summary>
        private ThreadSafeObservableCollection<DevLogRecord> _devLogs = new ThreadSafeObservableCollection<DevLogRecord>();

        public ThreadSafeObservableCollection<DevLogRecord> DevLogs
        {
            get { return _devLogs; }
            set
            {
                if (Equals(DevLogs, value)) return;
                _devLogs = value;
                this.RaisePropertyChanged(p => p.SearchLogDataCmd);
                this.RaisePropertyChanged(p => p.ExportLogDataCmd);
                this.RaisePropertyChanged(p => p.DevLogs);
            }
        }

        /// <summary>
        /// The order of levels offered in the level selector. Leavers is a copy of it that is
        /// rebuilt on each language change.
        /// </summary>
        public List<LogLeaver> LogLeavers { get; } = new List<LogLeaver>
        {
            LogLeaver.ALL,
            LogLeaver.LOG_INFO,
            LogLeaver.LOG_DEBUG,
            LogLeaver.LOG_WARNING,
            LogLeaver.LOG_ERROR
        };

        /// <summary>
        /// Cleared at the start of every device log search and set only by the all-type searches.
        /// It becomes true when one device id shows up under more than one device type in the
        /// results.
        /// </summary>
        private bool _isVisibleDevType;

        public bool IsVisibleDevType
        {
            get { return _isVisibleDevType; }
            set
            {
                if (_isVisibleDevType == value) return;
                _isVisibleDevType = value;
                this.RaisePropertyChanged(p => p.IsVisibleDevType);
            }
        }

        private List<LogLeaver> _leavers;

        public List<LogLeaver> Leavers
        {
            get { return _leavers; }
            set
            {
                if (Equals(Leavers, value)) return;
                _leavers = value;
                this.RaisePropertyChanged(p => p.Leavers);
            }
        }

        /// <summary>
        /// Read afresh from the system configuration on every get; no change notification is raised
        /// for it.
        /// </summary>
        public bool IsProfessionalMode
        {
            get { return RuntimeData.SysConfig.sysSet.StartModee81 == Common.SystemSet.StartMode81.Professional; }
        }

        /// <summary>
        /// True when the current client is a Client9, as set by CheckClientChanged. It switches
        /// history search to Select9 and all-type log search to QueryDevLog9s, and its setter
        /// re-raises both search commands.
        /// </summary>
        private bool _is9s;

        public bool Is9s
        {
            get { return _is9s; }
            set
            {
                if (_is9s == value) return;
                _is9s = value;
                this.RaisePropertyChanged(p => p.SearchHisDataCmd);
                this.RaisePropertyChanged(p => p.SearchLogDataCmd);
                this.RaisePropertyChanged(p => p.Is9s);
            }
        }

        public UcSearchDataViewModel()
        {
            // Leavers starts as a copy of LogLeavers, so clearing it later leaves LogLeavers
            // intact.
            Leavers = new List<LogLeaver>(LogLeavers);
            if (Is9s)
            {
                DevTypes = DevType.HisSearchDevType9;
            }
            // The handler is attached once per view model instance. The level toggle runs before
            // the lists are rebuilt, so the bound selection sees a change even though the final
            // level is the same. RefreshLogLang then regenerates every shown message in the new
            // language.
            RuntimeData.LanguageChangedEvent += () =>
            {
                //在修改datagrid绑定内容前保存selectchange
                var tempLevel = LogSearch.DevLogLevel;
                //改变选中等级状态
                LogSearch.DevLogLevel = LogLeaver.ALL;
                //回写selectchange状态
                LogSearch.DevLogLevel = tempLevel;
                //重置显示等级列表
                Leavers.Clear();
                // A new list is needed because the setter compares references. Reassigning the
                // cleared list would return early and raise nothing.
                Leavers = new List<LogLeaver>(LogLeavers);
                //重置显示log信息
                RefreshLogLang();
            };
        }

        /// <summary>
        /// Searches the current client's server only. The work runs on a background thread so the
        /// UI stays responsive while the database is queried.
        /// </summary>
        public ICommand SearchHisDataCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Written before the running check, so even an ignored request updates the
                    // server list.
                    HisDataSearch.SvrIPList = new List<string> { RuntimeData.CurrClient.SvrIP };

                    // A second request while a search thread of either kind is alive does nothing;
                    // requests are not queued.
                    if (thSearch != null && thSearch.IsAlive) return;
                    thSearch = new Thread(() =>
                    {
                        // Runs first on the new thread with the configured language, before
                        // IsLoading changes or the search reads any Resource text.
                        Common.BTS.RefreshLanguage(RuntimeData.SysConfig.Language);
                        IsLoading = true;
                        DoHisSelect(HisDataSearch);
                    })
                    { IsBackground = true };
                    thSearch.Start();
                });
            }
        }

        /// <summary>
        /// Opens the data view for the selected record. The record is wrapped in a one-item list so
        /// the same GetChl projection as in the other commands applies, and first is that same
        /// channel. With no selection, GetChl throws on the null record, the catch logs it, and
        /// nothing opens.
        /// </summary>
        public ICommand CheckHisDataCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        var selChls = new List<HisDataRecord> { SelectedHisRecord }.Select(item => GetChl(item)).ToList();
                        var first = selChls.FirstOrDefault();
                        var downloadUtil = DownloadUtil.Instance;
                        var sysCfg = RuntimeData.SysConfig.sysSet;
                        var client = RuntimeData.CurrClient;
                        ChlViewRightMenuUtil.OnMenuViewData(RuntimeData.SysConfig, client, first, selChls);
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Opens curve comparison for the selected record. selChls always has exactly one item
        /// here, so indexing it cannot fail. Errors from GetChl or the menu call are logged.
        /// </summary>
        public ICommand CurveCompareCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        var selChls = new List<HisDataRecord> { SelectedHisRecord }.Select(item => GetChl(item)).ToList();
                        var first = selChls[0];
                        var downloadUtil = DownloadUtil.Instance;
                        var sysCfg = RuntimeData.SysConfig.sysSet;
                        var client = RuntimeData.CurrClient;
                        ChlViewRightMenuUtil.OnMenuCurveCompare(RuntimeData.SysConfig, client, selChls, false);
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Exports the selected record. The command parameter must be the text of a boolean, such
        /// as "True" or "false" in any case. Null or other text makes bool.Parse throw, and the
        /// catch logs it before anything is exported.
        /// </summary>
        public ICommand ExportHisDataCmd
        {
            get
            {
                return new RelayCommand<string>((string param) =>
                {
                    try
                    {
                        var records = new List<HisDataRecord>();
                        records.Add(SelectedHisRecord);
                        var isSaveWord = bool.Parse(param);

                        var selChls = records.Select(item => GetChl(item)).ToList();
                        var downloadUtil = DownloadUtil.Instance;
                        var sysCfg = RuntimeData.SysConfig.sysSet;
                        var client = RuntimeData.CurrClient;
                        // IsStaysOpen is raised only around the save call itself.
                        IsStaysOpen = true;
                        ChlViewRightMenuUtil.OnMenuSaveAs(RuntimeData.SysConfig, client, selChls, isSaveWord);
                        IsStaysOpen = false;
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Takes the same path as the plain export, but asks for a report of type
        /// ExportType.CUSTOM.
        /// </summary>
        public ICommand ExportHisCustomDataCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        var selChls = new List<HisDataRecord> { SelectedHisRecord }.Select(item => GetChl(item)).ToList();
                        var downloadUtil = DownloadUtil.Instance;
                        var sysCfg = RuntimeData.SysConfig.sysSet;
                        var client = RuntimeData.CurrClient;
                        IsStaysOpen = true;
                        ChlViewRightMenuUtil.OnMenuSaveAsReport(RuntimeData.SysConfig, client, selChls, ExportType.CUSTOM);
                        IsStaysOpen = false;
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Passes the selected channel to ChlViewRightMenuUtil.OnMenuGF. IsStaysOpen is not changed
        /// around this call.
        /// </summary>
        public ICommand ExportGFReportCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        var selChls = new List<HisDataRecord> { SelectedHisRecord }.Select(item => GetChl(item)).ToList();
                        var sysCfg = RuntimeData.SysConfig.sysSet;
                        var client = RuntimeData.CurrClient;
                        ChlViewRightMenuUtil.OnMenuGF(RuntimeData.SysConfig, client, selChls, false);
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Shows channel information for the selection. FirstOrDefault yields the single channel
        /// built from it.
        /// </summary>
        public ICommand ChlInfoCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        var selChls = new List<HisDataRecord> { SelectedHisRecord }.Select(item => GetChl(item)).ToList();
                        var sysCfg = RuntimeData.SysConfig.sysSet;
                        var client = RuntimeData.CurrClient;
                        ChlViewRightMenuUtil.OnMenuChlInfo(RuntimeData.SysConfig, client, selChls.FirstOrDefault(), selChls);
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Runs ThreadSearchLog on a background thread under the same single-thread guard as the
        /// history search. The server address is not set here; ThreadSearchLog copies it from the
        /// current client for device logs.
        /// </summary>
        public ICommand SearchLogDataCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (thSearch != null && thSearch.IsAlive) return;
                    thSearch = new Thread(() =>
                    {
                        Common.BTS.RefreshLanguage(RuntimeData.SysConfig.Language);
                        IsLoading = true;
                        ThreadSearchLog();
                    })
                    { IsBackground = true };
                    thSearch.Start();
                });
            }
        }

        /// <summary>
        /// Writes the shown log list to a CSV file the user picks, on the calling thread. The last
        /// used folder is kept in BTS.ini under DefaultDir/SaveLog and offered again only if it
        /// still exists.
        /// </summary>
        public ICommand ExportLogDataCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    IsStaysOpen = true;
                    try
                    {
                        var dialog = new SaveFileDialog();
                        var defaultDir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "SaveLog", "");
                        if (!string.IsNullOrWhiteSpace(defaultDir) && Directory.Exists(defaultDir))
                        {
                            dialog.InitialDirectory = defaultDir;
                        }
                        dialog.Filter = "*.csv|*.csv";
                        // ShowDialog returns null or false on cancel, and GetValueOrDefault turns
                        // both into false. The command then returns, and the finally block still
                        // resets IsStaysOpen.
                        if (!dialog.ShowDialog().GetValueOrDefault())
                        {
                            return;
                        }

                        // The folder is remembered before the file is written, so it is stored
                        // even if writing then fails.
                        IniFile.WriteDocuments("BTS.ini", "DefaultDir", "SaveLog", Path.GetDirectoryName(dialog.FileName));

                        // The writer's cells are addressed as [row, column] starting at 1. Row 1
                        // holds the headers and log i goes to row i + 2; for example, LocalLogs[0]
                        // fills row 2, columns 1 to 4.
                        var print = new CsvStreamWriter(dialog.FileName);
                        // The current IsLoaclLog setting picks the list to write: four columns for
                        // local logs, seven for device logs.
                        if (LogSearch.IsLoaclLog)
                        {
                            print[1, 1] = Resource.index;
                            print[1, 2] = Resource.time;
                            print[1, 3] = Resource.user;
                            print[1, 4] = Resource.Event;
                            for (int i = 0; i < LocalLogs.Count; i++)
                            {
                                var resLog = LocalLogs[i];
                                var log = new string[]
                                {
                                    resLog.Index.ToString(),
                                    resLog.Time,
                                    resLog.User.ToString(),
                                    resLog.Message,
                                };
                                for (int j = 0; j < log.Length; j++)
                                {
                                    print[i + 2, j + 1] = log[j];
                                }
                            }
                        }
                        else
                        {
                            print[1, 1] = Resource.index;
                            print[1, 2] = Resource.devID;
                            print[1, 3] = Resource.unitID;
                            print[1, 4] = Resource.chlID;
                            print[1, 5] = Resource.time;
                            print[1, 6] = Resource.logCode;
                            print[1, 7] = Resource.Event;
                            for (int i = 0; i < DevLogs.Count; i++)
                            {
                                var resLog = DevLogs[i];
                                // The time uses the same yyyy.MM.dd HH:mm:ss layout as the history
                                // grid; LogCodeStr supplies the code column.
                                var log = new string[]
                                {
                                    resLog.Index.ToString(),
                                    resLog.DevID.ToString(),
                                    resLog.UnitID.ToString(),
                                    resLog.ChlID.ToString(),
                                    resLog.Time.ToString("yyyy.MM.dd HH:mm:ss"),
                                    resLog.LogCodeStr,
                                    resLog.Message
                                };
                                for (int j = 0; j < log.Length; j++)
                                {
                                    print[i + 2, j + 1] = log[j];
                                }
                            }
                        }
                        print.Save(false);
                    }
                    finally
                    {
                        IsStaysOpen = false;
                    }
                });
            }
        }

        #region DoSearch

        /// <summary>
        /// Runs on the search thread. It turns the search mode into a time range, queries each
        /// server into one DataSet, and then, in the finally block, sorts by start time, trims to
        /// LimitCount and publishes HisDataRecord rows. The finally block always runs, so an early
        /// return or an error still publishes the rows gathered so far and clears IsLoading.
        /// </summary>
        private void DoHisSelect(HisDataSearchModel queryCnd)
        {
            // Empties the grid at once, before the possibly slow queries start.
            HisRecords?.Clear();

            DataSet dgv = new DataSet();
            try
            {
                // A null query returns here, and the finally block publishes an empty list.
                if (queryCnd == null)
                {
                    return;
                }

                DateTime startTime;
                DateTime endTime;
                // Mode 1 means no time limit. AddSqlCndTime skips MinValue and MaxValue, so no
                // time condition reaches the SQL, and the dated-table check below is bypassed.
                if (queryCnd.SearchMode == 1)
                {
                    startTime = DateTime.MinValue;
                    endTime = DateTime.MaxValue;
                }
                else if (queryCnd.SearchMode == 2)
                {
                    // Mode 2 needs a day count, and an empty field shows a warning and returns.
                    // Text that is not a non-negative integer makes uint.Parse throw, and the
                    // general catch logs it.
                    if (string.IsNullOrEmpty(queryCnd.NearDay))
                    {
                        MessageBoxEx.ShowWarning(string.Format(Resource1.canNotEmpty, Resource.days), Resource.warning);
                        return;
                    }
                    uint days = uint.Parse(queryCnd.NearDay);
                    // The range runs from midnight of the day N days back to now. For example,
                    // NearDay "3" at 14:30 starts at 00:00 three days earlier and ends at 14:30
                    // today.
                    startTime = DateTime.Now.AddDays(-days).Date;
                    endTime = DateTime.Now;
                }
                else
                {
                    // Any other mode uses whole days. EndTime's date plus one day minus one second
                    // is 23:59:59 on that date, so the whole end day is included.
                    startTime = queryCnd.StartTime.Date;
                    endTime = queryCnd.EndTime.Date.AddDays(1).AddSeconds(-1);
                }

                // Holds the version of the last non-9s server queried. ResetResultString later
                // applies this single value to every merged row. With only 9s servers it stays
                // V_800.
                ServerVersion svrVersion = ServerVersion.V_800;

                foreach (var svrIP in queryCnd.SvrIPList)
                {
                    // The entry "allip" is skipped rather than queried.
                    if (svrIP == "allip")
                    {
                        continue;
                    }

                    // 9s servers go through Select9, which catches its own errors, so a failing 9s
                    // server does not stop this loop.
                    if (Is9s)
                    {
                        Select9(svrIP, queryCnd, startTime, endTime, ref dgv);
                    }
                    else
                    {
                        svrVersion = Common.MySql.GetSvrVersion(svrIP);

                        List<string> tableNames = new List<string>();
                        // From V_800 on, history is split over tables whose names start with a
                        // yyyyMMdd date, as the parsing below expects. Older servers get one empty
                        // suffix, so GetSql reads plain h_test.
                        if (svrVersion >= ServerVersion.V_800)
                        {
                            tableNames = Common.MySql.GetAllTableName(svrIP);
                        }
                        else
                        {
                            tableNames.Add("");
                        }
                        // An nLimit of -1 means no limit. A positive LimitCount is passed to each
                        // query as its limit clause.
                        int nLimit = queryCnd.LimitCount > 0 ? queryCnd.LimitCount : -1;
                        bool bLimit = true;

                        // The loop treats tableNames as running from newest to oldest. The first
                        // table dated before startTime is still queried, and then bLimit stops the
                        // loop before the next table.
                        foreach (var tableName in tableNames)
                        {
                            if (!bLimit)
                            {
                                break;
                            }
                            // With startTime at MinValue, or with the blank name used for older
                            // servers, no date check is done, and every table is queried unless
                            // the limit stops the loop.
                            if (startTime != DateTime.MinValue && !string.IsNullOrWhiteSpace(tableName))
                            {
                                // The first eight characters are read as year, month and day. A
                                // name that does not start with digits throws FormatException,
                                // which the general catch logs. That ends the search for all
                                // remaining servers, but rows already merged are still shown.
                                int year = int.Parse(tableName.Substring(0, 4));
                                int month = int.Parse(tableName.Substring(4, 2));
                                int day = int.Parse(tableName.Substring(6, 2));

                                // A negative result means the table's date is earlier than
                                // startTime; for example, a table dated one day before a midnight
                                // startTime gives -1.
                                double days = (new DateTime(year, month, day) - startTime).TotalDays;
                                if (days < 0)
                                {
                                    bLimit = false;
                                }
                            }

                            DataSet tempDataSet = new DataSet();
                            var strSql = GetSql(queryCnd, startTime, endTime, svrVersion, tableName, nLimit);
                            tempDataSet = MySqlHelper.GetDataSet(svrIP, strSql);
                            Setserveripaddress(tempDataSet, svrIP);
                            // The first result set becomes dgv, and later ones are merged into it.
                            // With MissingSchemaAction.Ignore, columns absent from the first
                            // schema are dropped from merged rows instead of being added to the
                            // table.
                            if (dgv.Tables.Count == 0)
                            {
                                dgv = tempDataSet;
                            }
                            else
                            {
                                dgv.Merge(tempDataSet, false, MissingSchemaAction.Ignore);
                            }
                            // With LimitCount 100, a first table that returns 40 rows leaves 60
                            // for the next table's limit clause. A later table that returns 60 or
                            // more then ends the loop through this first branch.
                            if (nLimit >= 0 && tempDataSet.Tables[0].DefaultView.Count >= nLimit)
                            {
                                break;
                            }
                            else if (nLimit >= 0)
                            {
                                // nLimit is reduced by the rows this table gave, and the loop stops
                                // once it reaches zero.
                                nLimit -= tempDataSet.Tables[0].DefaultView.Count;
                                if (nLimit <= 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // Runs once after all servers are read. It numbers the rows, converts the text
                // columns and splits flat channel numbers for Plus types.
                ResetResultString(dgv, svrVersion);
            }
            catch (ThreadAbortException)
            {
                // An aborted search thread lands here, and the finally block still publishes
                // partial results.
                LogFile.LogErr("退出历史查询线程");
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
                List<HisDataRecord> records = new List<HisDataRecord>();
                // dgv starts as an empty DataSet, so with no results Tables.Count is 0 and an
                // empty list is published.
                if (dgv != null && dgv.Tables.Count > 0)
                {
                    DataView source = dgv.Tables[0].DefaultView;

                    // Rows from several servers or tables are sorted together, newest start time
                    // first.
                    source.Sort = "start_time desc";
                    // Trims from the end of the sorted view so that at most LimitCount rows
                    // remain, because each server and table had its own limit. For example, 150
                    // rows and LimitCount 100 delete rows 149 down to 100. Deleted rows leave the
                    // view, and walking backwards keeps the remaining indexes valid. A LimitCount
                    // of zero or less breaks at once, and row 0 is never deleted.
                    for (int i = source.Count - 1; i > 0; i--)
                    {
                        if (HisDataSearch.LimitCount <= 0 || i < HisDataSearch.LimitCount)
                        {
                            break;
                        }
                        source[i].Delete();
                    }
                    for (int i = 0; i < source.Count; i++)
                    {
                        // On MySQL servers, dev_type comes from a SQL division as decimal text
                        // such as "12.0005". It is therefore parsed as a double and truncated
                        // through byte, giving 12. RecordCount and TestID unbox straight to uint,
                        // so max_seq_id and test_id must arrive as unsigned 32-bit values. Null
                        // start or end times become empty strings.
                        records.Add(
                            new HisDataRecord
                            {
                                Index = i + 1,
                                SvrIP = source[i].Row["ser_ip"].ToString(),
                                DevType = (DevType.type)(byte)double.Parse(source[i].Row["dev_type"].ToString()),
                                DevID = source[i].Row["dev_id"].ToString(),
                                UnitID = source[i].Row["unit_id"].ToString(),
                                ChlID = source[i].Row["chl_id"].ToString(),
                                StartTime = (!Convert.IsDBNull(source[i].Row["start_time"])) ? ((DateTime)source[i].Row["start_time"]).ToString("yyyy.MM.dd HH:mm:ss") : "",
                                EndTime = (!Convert.IsDBNull(source[i].Row["end_time"])) ? ((DateTime)source[i].Row["end_time"]).ToString("yyyy.MM.dd HH:mm:ss") : "",
                                RecordCount = (uint)source[i].Row["max_seq_id"],
                                TestID = (uint)source[i].Row["test_id"],
                                Remark = source[i].Row["info"].ToString(),
                                BarCode = source[i].Row["barcode"].ToString(),
                            });
                    }
                }

                // Assigning a new collection raises HisRecords and re-raises SearchHisDataCmd.
                // IsLoading drops only after the rows are in place.
                HisRecords = new ThreadSafeObservableCollection<HisDataRecord>(records);
                IsLoading = false;
            }
        }

        /// <summary>
        /// Runs on the search thread and picks the source. That is either local log files on this
        /// machine, or device logs from the current client's server for one device type or for all
        /// of them. IsLoading is cleared in the finally block, so it also drops after an error.
        /// </summary>
        private void ThreadSearchLog()
        {
            try
            {
                if (LogSearch.IsLoaclLog)
                {
                    DateTime startTime;
                    DateTime endTime;
                    if (LogSearch.OneWeekLocalLog)
                    {
                        // One week spans from midnight seven days back to 23:59:59 today. One
                        // month uses AddMonths(-1), which clamps to the last valid day; for
                        // example, from the 31st it lands on the 30th of a 30-day month.
                        startTime = DateTime.Now.AddDays(-7).Date;
                        endTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                    }
                    else if (LogSearch.OneMonthLocalLog)
                    {
                        startTime = DateTime.Now.AddMonths(-1).Date;
                        endTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                    }
                    else
                    {
                        // Custom range: whole days from StartTime's date through the end of
                        // EndTime's date.
                        startTime = LogSearch.StartTime.Date;
                        endTime = LogSearch.EndTime.Date.AddDays(1).AddSeconds(-1);
                    }
                    SearchLocalLog(startTime, endTime);
                }
                else
                {
                    // The type column stays hidden unless an all-type search finds one device id
                    // under two types.
                    IsVisibleDevType = false;
                    LogSearch.SvrIP = RuntimeData.CurrClient.SvrIP;
                    // A chosen type queries that type only; undefined searches every type.
                    if (LogSearch.DevType != DevType.type.undefined)
                    {
                        SearchDevLog(LogSearch);
                    }
                    else
                    {
                        SearchAllDevTypeLog(LogSearch);
                    }
                }

                // DevType goes back to undefined (no type) after every search, local ones included.
                LogSearch.DevType = DevType.type.undefined;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Rebuilds a Channel from the text columns of a history row so the menu helpers can open
        /// it. Plus types hold a unit and a per-unit channel in the row, and these are folded back
        /// into one flat channel number. For example, unit 3 and channel 5 give (3 - 1) * 8 + 5 =
        /// 21, and UnitID keeps its default. Other types copy unit and channel as they are. Empty
        /// or non-numeric id text makes Parse throw, which each calling command logs.
        /// </summary>
        public Channel GetChl(HisDataRecord row)
        {
            Channel chl = new Channel();
            chl.DevType = row.DevType;
            chl.DevID = ushort.Parse(row.DevID);
            if (DevType.IsPlus(chl.DevType))
            {
                byte unidID = byte.Parse(row.UnitID);
                int realChlID = int.Parse(row.ChlID);//此处为虚拟id
                chl.ChlID = ((unidID - 1) * 8 + realChlID);//转换为真实通道
            }
            else
            {
                chl.UnitID = byte.Parse(row.UnitID);
                chl.ChlID = int.Parse(row.ChlID);
            }
            chl.TestID = row.TestID;

            var svrIP = row.SvrIP.ToString();
            // Select9 stores 9s server addresses with "(9.1)" appended. The stored ser_ip text
            // goes through Client9.Filter9sSvrIP before it becomes the channel's server.
            svrIP = Client9.Filter9sSvrIP(svrIP);
            chl.SvrIP = svrIP;
            // For 9S types, the channel also gets its Zwj entry from that server when one exists,
            // and RealChlID is set equal to ChlID.
            if (DevType.Is9S(chl.DevType))
            {
                var item = Common.MySqlHelper9.GetZwj(chl.SvrIP, chl.DevID, chl.UnitID);
                if (item != null)
                {
                    chl.Zwj = item;
                }
                chl.RealChlID = chl.ChlID;
            }

            return chl;
        }

        /// <summary>
        /// Every history query selects the literal 'ip' as ser_ip, and this method overwrites it in
        /// each row with the server actually queried. Merged rows from several servers therefore
        /// stay distinguishable. A null DataSet is skipped; otherwise Tables[0] must exist.
        /// </summary>
        private void Setserveripaddress(DataSet dgv, string serverip)
        {
            if (dgv != null)
            {
                for (var i = 0; i < dgv.Tables[0].DefaultView.Count; i++)
                {
                    dgv.Tables[0].DefaultView[i]["ser_ip"] = serverip;
                }
            }
        }

        /// <summary>
        /// 返回数据库查询语句
        /// </summary>
        /// <param name="queryCnd"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="strTableName"></param>
        /// <param name="nLimit"></param>
        /// <returns></returns>
        private string GetSql(HisDataSearchModel queryCnd, DateTime startTime, DateTime endTime, ServerVersion svrVer, string strTableName, int nLimit)
        {
            // Every branch selects the same aliased columns that DoHisSelect and ResetResultString
            // read by name. Before V_800, the query joins h_test, test_note and barcode_history
            // through WHERE conditions. From V_800 on, it reads one dated h_test table that holds
            // these columns itself. The query is then wrapped, sorted newest first and limited.
            string sql = string.Empty;
            if (svrVer < ServerVersion.V_800)
            {
                // dev_uid is split in SQL: dev_uid % 10000 gives dev_id and dev_uid / 10000 gives
                // dev_type. The constant colIndex and the literal ser_ip are overwritten later by
                // ResetResultString and Setserveripaddress.
                sql = "select 1 as colIndex,'ip' as ser_ip,(t.dev_uid % 10000) as dev_id,t.unit_id as unit_id,t.chl_id as chl_id,t.start_time as start_time,t.end_time as end_time,t.rec_num as max_seq_id,n.batch_no as test_name,";
                sql += " b.battery_code as barcode,";
                sql += "n.creator as creator,n.info as info,1 as result,t.test_id as test_id,(t.dev_uid / 10000) as dev_type from h_test as t,test_note as n ";
                sql += ",barcode_history as b ";
            }
            else
            {
                sql = "select 1 as colIndex,'ip' as ser_ip,(t.dev_uid % 10000) as dev_id,t.unit_id as unit_id,t.chl_id as chl_id,t.start_time as start_time,t.end_time as end_time,t.rec_num as max_seq_id,t.batch_no as test_name,";
                sql += " t.battery_code as barcode,";
                sql += "t.creator as creator,t.info as info,1 as result,t.test_id as test_id,(t.dev_uid / 10000) as dev_type from h_test" + strTableName + " as t ";
            }

            string sqlCnd = "";
            // A type plus an id selects one exact dev_uid. An id that fails TryParse becomes 0, so
            // the query still filters instead of throwing.
            if (queryCnd.DevType != DevType.type.undefined && !string.IsNullOrWhiteSpace(queryCnd.DevID))
            {
                int nDevID = 0;
                int.TryParse(queryCnd.DevID, out nDevID);
                uint devuid = ValueValidate.MakeDevUid((byte)queryCnd.DevType, nDevID);

                sqlCnd += " t.dev_uid = " + devuid.ToString();
            }
            else if (!string.IsNullOrWhiteSpace(queryCnd.DevID))
            {
                // An id without a type matches that id under any type, using the remainder of
                // dev_uid divided by 10000.
                sqlCnd += " t.dev_uid % 10000 = " + ToSqlNumber(queryCnd.DevID);
            }
            else if (queryCnd.DevType != DevType.type.undefined)
            {
                // A type without an id takes every uid strictly between that type's uid with id 0
                // and the next type's uid with id 0. Both bounds are exclusive.
                sqlCnd += " t.dev_uid > " + ValueValidate.MakeDevUid((byte)queryCnd.DevType, 0).ToString()
                    + " and t.dev_uid < " + ValueValidate.MakeDevUid((byte)(queryCnd.DevType + 1), 0).ToString();
            }

            if (queryCnd.DevType == DevType.type.undefined)
            {
                if (!string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    if (sqlCnd.Length > 0)
                    {
                        sqlCnd += " and ";
                    }
                    sqlCnd += "(";
                    // Device type undefined covers both layouts. Rows above 270000 match the flat
                    // chl_id built from unit and channel, e.g. unit 3, channel 5 as 21. Rows below
                    // 270000 match unit_id and chl_id separately. int.Parse here throws on
                    // non-numeric text, unlike ToSqlNumber, and that ends the search.
                    sqlCnd += "( t.dev_uid > 270000 and t.chl_id = " + (((int.Parse(queryCnd.UnitID) - 1) * 8) + int.Parse(queryCnd.ChlID)).ToString() + ")";
                    sqlCnd += " or (t.dev_uid < 270000 and t.unit_id = " + ToSqlNumber(queryCnd.UnitID) + " and t.chl_id = " + ToSqlNumber(queryCnd.ChlID) + ")";
                    sqlCnd += ")";
                }
                else if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                {
                    if (sqlCnd.Length > 0)
                    {
                        sqlCnd += " and ";
                    }
                    sqlCnd += "(";
                    // Unit only: Plus rows are matched on the unit derived from the flat chl_id,
                    // and other rows on unit_id directly.
                    sqlCnd += "( t.dev_uid > 270000 and (t.chl_id - 1) / 8 + 1 = " + ToSqlNumber(queryCnd.UnitID) + ")";
                    sqlCnd += " or (t.dev_uid < 270000 and t.unit_id = " + ToSqlNumber(queryCnd.UnitID) + ")";
                    sqlCnd += ")";
                }
                else if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    if (sqlCnd.Length > 0)
                    {
                        sqlCnd += " and ";
                    }
                    sqlCnd += "(";
                    // Channel only: for Plus rows, the channel within its unit is (chl_id - 1) % 8
                    // + 1, so a flat chl_id of 21 gives channel 5. Other rows compare chl_id
                    // directly.
                    sqlCnd += "( t.dev_uid > 270000 and (t.chl_id - 1) % 8 + 1 = " + ToSqlNumber(queryCnd.ChlID) + ")";
                    sqlCnd += " or (t.dev_uid < 270000 and t.chl_id = " + ToSqlNumber(queryCnd.ChlID) + ")";
                    sqlCnd += ")";
                }
            }
            else if (queryCnd.DevType < DevType.type.SINGLE_PLUS_SERIES)
            {
                // Types ordered below SINGLE_PLUS_SERIES keep unit and channel in separate
                // columns. A blank field adds no condition, and a non-numeric one becomes a
                // comparison with NULL that matches nothing.
                AddSqlCndInt(ref sqlCnd, queryCnd.UnitID, "t.unit_id");
                AddSqlCndInt(ref sqlCnd, queryCnd.ChlID, "t.chl_id");
            }
            else
            {
                // SINGLE_PLUS_SERIES and later types store one flat chl_id per device, so unit and
                // channel are folded as in GetChl; for example, unit 2 and channel 3 give chl_id
                // 11.
                if (!string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    if (sqlCnd.Length > 0)
                    {
                        sqlCnd += " and ";
                    }
                    sqlCnd += " t.chl_id = " + (((int.Parse(queryCnd.UnitID) - 1) * 8) + int.Parse(queryCnd.ChlID)).ToString();
                }
                else if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                {
                    if (sqlCnd.Length > 0)
                    {
                        sqlCnd += " and ";
                    }
                    sqlCnd += " (t.chl_id - 1) / 8 + 1 = " + ToSqlNumber(queryCnd.UnitID);
                }
                else if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    if (sqlCnd.Length > 0)
                    {
                        sqlCnd += " and ";
                    }
                    sqlCnd += " (t.chl_id - 1) % 8 + 1 = " + ToSqlNumber(queryCnd.ChlID);
                }
            }

            // The remark filters by substring on info. Both time bounds apply to start_time, so a
            // test is found by when it started. Mode 1's MinValue and MaxValue add nothing here.
            AddSqlCndCharEncoding(ref sqlCnd, queryCnd.Remark, "info", svrVer);
            AddSqlCndTime(ref sqlCnd, startTime, "t.start_time", " >= ");
            AddSqlCndTime(ref sqlCnd, endTime, "t.start_time", " <= ");
            if (sqlCnd.Length > 0)
            {
                sql += " where ";
                sql += sqlCnd;
            }

            // For older servers, the join conditions are appended after the filters, joined with
            // where or and depending on whether any filter was written.
            if (svrVer < ServerVersion.V_800)
            {
                if (sqlCnd.Length > 0)
                {
                    sql += " and ";
                }
                else
                {
                    sql += " where ";
                }
                sql = sql + " t.dev_uid = n.dev_uid and t.unit_id = n.unit_id  and t.chl_id = n.chl_id and t.test_id = n.test_id";
                sql = sql + " and t.dev_uid = b.dev_uid and t.unit_id = b.unit_id  and t.chl_id = b.chl_id and t.test_id = b.test_id";
                sql = sql + " ORDER BY n.update_time DESC ";
            }

            // Wrapping the query as a derived table lets the outer group by, order by and limit
            // work on the aliased column names.
            sql = "select * from (" + sql + ")b ";
            if (svrVer < ServerVersion.V_800)
            {
                // For older servers, the outer group by collapses the rows the joins repeat into
                // one per device type, device, unit, channel and test.
                sql = sql + " group by dev_type,dev_id,unit_id,chl_id,test_id ";
            }

            sql = sql + " order by start_time desc,dev_type asc, dev_id asc,unit_id asc,chl_id asc,test_id desc";
            // nLimit is -1 when no limit applies; DoHisSelect lowers it as it reads each table.
            if (nLimit >= 0)
            {
                sql += " limit " + nLimit.ToString();
            }
            return sql;
        }

        /// <summary>
        /// Builds the query for one 9s server. It is a UNION ALL over the per-channel test tables
        /// that pass the name filters, left-joined to a UNION ALL of barcode tables inside the time
        /// window. start_time and end_time are selected as now(), and ResetResultDate9 overwrites
        /// them from the start_timelong and end_timelong microsecond values. An empty string means
        /// no test table is left, and Select9 then skips the server.
        /// </summary>
        private string GetSql9(string StrSvrIP, HisDataSearchModel queryCnd, DateTime startTime, DateTime endTime, List<string> listTableNames, List<string> listBarcodeTableNames, int nLimit)
        {
            ServerVersion SvrVersion = ServerVersion.V_9_0;
            DevType.type DevType9 = DevType.type.BTS9S;
            string str = string.Format("select 1 as colIndex,'ip' as ser_ip,c.dev_id,c.unit_id,c.chl_id, now() as start_time, now() as end_time,c.max_seq_id,c.test_name,b.barcode as barcode,c.creator,c.info,1 as result,c.test_id, {0} as dev_type ,c.start_timelong,c.end_timelong from ", (byte)DevType9);

            // The condition starts with data_type=0, so it is never empty and every later clause
            // is joined with and.
            string strCnd = "data_type=0";

            DateTime startFixTime;
            long starttimelogfix;
            long endtimelogfix;
            {
                // The epoch is moved to local clock time so that local start and end times
                // subtract to elapsed milliseconds. These are truncated to whole milliseconds and
                // scaled to microseconds; for example, 1.5 s after the epoch gives 1,500,000.
                startFixTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                starttimelogfix = (long)(startTime - startFixTime).TotalMilliseconds * 1000;
                endtimelogfix = (long)(endTime - startFixTime).TotalMilliseconds * 1000;
            }

            // When device and unit are given, the table name is narrowed to the channel's Zwj
            // Nuid, passed through BTS9.BTS.ChangeNuid and written as eight lowercase hex digits.
            // An underscore and the channel are added when a channel is given. If no Zwj is found,
            // the names are not narrowed.
            if (!string.IsNullOrWhiteSpace(queryCnd.DevID) && !string.IsNullOrWhiteSpace(queryCnd.UnitID))
            {
                string tableName = "";
                var curzwj = MySqlHelper9.GetZwj(StrSvrIP, uint.Parse(queryCnd.DevID), uint.Parse(queryCnd.UnitID));
                if (curzwj != null)
                {
                    var nuid = BTS9.BTS.ChangeNuid(curzwj.Nuid);
                    tableName = $"{nuid:x8}";
                }
                if (!string.IsNullOrWhiteSpace(tableName) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    tableName += "_" + queryCnd.ChlID;
                }

                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    listTableNames = listTableNames.Where(n => n.Contains(tableName)).ToList();
                }
            }
            // A channel keeps only tables ending in an underscore plus that channel. Channel 5
            // therefore keeps names ending in _5 but not names ending in _15.
            if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
            {
                string tableName = "_" + queryCnd.ChlID;
                listTableNames = listTableNames.Where(n => n.EndsWith(tableName)).ToList();
            }
            if (listTableNames.Count == 0)
            {
                return string.Empty;
            }

            // The row filters repeat device, unit and channel on each table's columns. A device id
            // that fails TryParse becomes 0.
            if (!string.IsNullOrWhiteSpace(queryCnd.DevID))
            {
                int nDevID = 0;
                int.TryParse(queryCnd.DevID, out nDevID);

                if (strCnd.Length > 0)
                {
                    strCnd += " and ";
                }
                strCnd += " a.mid_dev_id = " + nDevID;
            }
            if (!string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
            {
                if (strCnd.Length > 0)
                {
                    strCnd += " and ";
                }
                strCnd += "a.unit_id = " + ToSqlNumber(queryCnd.UnitID) + " and a.chl_phyid = " + ToSqlNumber(queryCnd.ChlID);
            }
            else if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
            {
                if (strCnd.Length > 0)
                {
                    strCnd += " and ";
                }
                strCnd += "a.unit_id = " + ToSqlNumber(queryCnd.UnitID);
            }
            else if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
            {
                if (strCnd.Length > 0)
                {
                    strCnd += " and ";
                }
                strCnd += "a.chl_phyid = " + ToSqlNumber(queryCnd.ChlID);
            }
            AddSqlCndCharEncoding(ref strCnd, queryCnd.Remark, "a.description", SvrVersion);

            // Unlike GetSql, the 9s filter requires a test to begin at or after the start and to
            // end at or before the end, both compared as microsecond columns.
            AddSqlCndLongCompare(ref strCnd, starttimelogfix, "a.bgn_time", " >= ");
            AddSqlCndLongCompare(ref strCnd, endtimelogfix, "a.end_time", " <= ");

            // Barcode tables are picked by date. The six characters before the last two of the
            // name are read as yyyyMM, which gives the first day of that month. Names shorter than
            // eight characters, or whose date does not parse, are left out.
            List<string> LimitBarcodeTableNames = new List<string>();
            foreach (string name in listBarcodeTableNames)
            {
                var timeStr = name;
                if (timeStr.Length >= 8)
                {
                    DateTime date;
                    var provider = CultureInfo.InvariantCulture;
                    if (DateTime.TryParseExact(timeStr.Substring(timeStr.Length - 8, 6), "yyyyMM", provider, DateTimeStyles.AssumeLocal, out date))
                    {
                        // No shift when startTime is DateTime.MinValue, because
                        // MinValue.AddMonths(-1) throws ArgumentOutOfRangeException.
                        if (startTime == DateTime.MinValue)
                        {
                            if (date >= startTime && date <= endTime)
                            {
                                LimitBarcodeTableNames.Add(timeStr);
                            }
                        }
                        else
                        {
                            // The lower bound moves back one month so the month containing
                            // startTime, whose table is dated the 1st, still passes. Example: a
                            // startTime on the 15th keeps that month's table and drops the
                            // previous month's, dated the 1st of the month before.
                            if (date >= startTime.AddMonths(-1) && date <= endTime)
                            {
                                LimitBarcodeTableNames.Add(timeStr);
                            }
                        }
                    }
                }
            }
            listBarcodeTableNames = LimitBarcodeTableNames;

            // Each test table becomes one SELECT with the same condition. The pieces are joined
            // with UNION all, and the whole is aliased c.
            string testStr = "(";
            for (int i = 0; i < listTableNames.Count; i++)
            {
                string testTemp = $" SELECT a.mid_nuid as zwj_nuid,a.mid_dev_id as dev_id,a.unit_id as unit_id,a.chl_phyid as chl_id,a.test_datasn as max_seq_id,a.test_id as test_id,a.bgn_time as start_timelong,a.end_time as end_timelong,a.creator as creator,a.batch as test_name,a.description as info FROM `{listTableNames[i]}` as a WHERE {strCnd}";
                testStr += testTemp;
                if (i != (listTableNames.Count - 1))
                {
                    testStr += "UNION all ";
                }
            }
            testStr += ") as c ";

            str += testStr;
            // The LEFT JOIN keeps tests that have no barcode row, with barcode left null.
            str += " LEFT JOIN";

            string barcodeStr = "(";
            for (int i = 0; i < listBarcodeTableNames.Count; i++)
            {
                string barTemp = $" SELECT mid_nuid,unit_id,chl_phyid,test_id,barcode FROM `{listBarcodeTableNames[i]}`\r\n";
                barcodeStr += barTemp;
                if (i != (listBarcodeTableNames.Count - 1))
                {
                    barcodeStr += "UNION all ";
                }
            }
            barcodeStr += ") as b";
            // A barcode matches a test on Zwj Nuid, unit, physical channel and test id.
            barcodeStr += " ON c.zwj_nuid=b.mid_nuid and c.unit_id=b.unit_id and c.chl_id=b.chl_phyid and c.test_id=b.test_id\r\n";

            str += barcodeStr;

            // Sorted on the microsecond start, newest first, because start_time still holds now()
            // at this point.
            str += " ORDER BY c.start_timelong desc,c.dev_id asc,c.unit_id asc,c.chl_id asc,c.test_id desc";
            if (nLimit >= 0)
            {
                str += " limit " + nLimit.ToString();
            }

            return str;
        }

        /// <summary>
        /// Queries one 9s server and merges its rows into dgv. It returns without a result when the
        /// 9s database is missing on that server or no table matches. Errors are caught here, so
        /// DoHisSelect goes on with the next server.
        /// </summary>
        private void Select9(string strSvrIP, HisDataSearchModel queryCnd, DateTime startTime, DateTime endTime, ref DataSet dgv)
        {
            try
            {
                if (!MySqlHelper.DataBaseExists(strSvrIP, MySqlHelper9.UserName, MySqlHelper9.Pwd, MySqlHelper9.Port, MySqlHelper9.DbName))
                {
                    return;
                }

                List<string> listTableNames = new List<string>();
                listTableNames = MySqlHelper9.GetAllTestTableName(strSvrIP);
                List<string> Barcodelistnames = new List<string>();
                Barcodelistnames = MySqlHelper9.GetAllBarcodeTableName(strSvrIP);
                int nLimit = queryCnd.LimitCount > 0 ? queryCnd.LimitCount : -1;

                DataSet tempDataSet = new DataSet();
                var strSql = GetSql9(strSvrIP, queryCnd, startTime, endTime, listTableNames, Barcodelistnames, nLimit);
                if (string.IsNullOrWhiteSpace(strSql))
                {
                    return;
                }

                tempDataSet = MySqlHelper9.GetDataSet(strSvrIP, strSql);
                // ser_ip gets the server address with "(9.1)" appended, which GetChl later passes
                // through Client9.Filter9sSvrIP.
                Setserveripaddress(tempDataSet, strSvrIP + "(9.1)");
                // Times are converted before merging because a merge into a table from another
                // server drops the start_timelong and end_timelong columns that this conversion
                // needs.
                ResetResultDate9(tempDataSet);

                if (dgv.Tables.Count == 0)
                {
                    dgv = tempDataSet;
                }
                else
                {
                    dgv.Merge(tempDataSet, false, MissingSchemaAction.Ignore);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Overwrites the now() values with real times. The microsecond values are divided by 1000
        /// and added as milliseconds to the epoch in local clock time; for example, 1,500,000 gives
        /// 1.5 s after the epoch. An empty DataSet is left alone.
        /// </summary>
        public void ResetResultDate9(DataSet dgv)
        {
            if (dgv.Tables.Count <= 0)
            {
                return;
            }

            DateTime startFixTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            for (int i = 0; i < dgv.Tables[0].DefaultView.Count; i++)
            {
                var temp = dgv.Tables[0].DefaultView;
                long startime = Sql.ParseInt64(temp, i, "start_timelong");
                long Endtime = Sql.ParseInt64(temp, i, "end_timelong");

                var NewStartdate = startFixTime.AddMilliseconds(startime / 1000);
                var NewEndtdate = startFixTime.AddMilliseconds(Endtime / 1000);
                temp[i]["start_time"] = NewStartdate;
                temp[i]["end_time"] = NewEndtdate;
            }
        }
        /// <summary>
        /// Adds a LIKE '%value%' substring condition on strKey, using the text returned by
        /// StrChg.ChgSymbol. Servers older than V_800 also pass the text through
        /// StrChg.UnicodeToUtf8Str. Blank text adds nothing.
        /// </summary>
        private void AddSqlCndCharEncoding(ref string strCnd, string strValue, string strKey, ServerVersion svrVer)
        {
            if (!string.IsNullOrWhiteSpace(strValue))
            {
                if (strCnd.Length > 0)
                {
                    strCnd += " and ";
                }
                if (svrVer >= ServerVersion.V_800)
                {
                    strCnd += " " + strKey + " like '%" + StrChg.ChgSymbol(strValue) + "%'";
                }
                else
                {
                    strCnd += " " + strKey + " like '%" + StrChg.UnicodeToUtf8Str(StrChg.ChgSymbol(strValue)) + "%'";
                }
            }
        }

        /// <summary>
        /// Adds key = number when text is given, and nothing for blank text. Text that does not
        /// parse becomes = NULL, which matches no row because an SQL comparison with NULL is never
        /// true.
        /// </summary>
        private void AddSqlCndInt(ref string strCnd, string strValue, string strKey)
        {
            if (!string.IsNullOrWhiteSpace(strValue))
            {
                if (strCnd.Length > 0)
                {
                    strCnd += " and ";
                }
                strCnd += " " + strKey + " = " + ToSqlNumber(strValue);
            }
        }

        /// <summary>
        /// Reduces user text to a canonical integer or the word NULL before it goes into SQL. For
        /// example, " 007 " gives "7", "-3" gives "-3", and "abc" or null gives "NULL".
        /// </summary>
        private static string ToSqlNumber(string strValue)
        {
            long value;
            if (strValue != null && long.TryParse(strValue.Trim(), out value))
            {
                return value.ToString();
            }
            return "NULL";
        }

        /// <summary>
        /// 重设查询结果
        /// </summary>
        /// <param name="dgv"></param>
        private void ResetResultString(DataSet dgv, ServerVersion svrVer)
        {
            // Prepares merged history rows for display. colIndex numbers rows in the view's
            // current order, and info, test_name and barcode go through Common.MySql.Utf8ToUnicode
            // for the given server version. Plus rows have their flat chl_id split back into unit
            // and channel.
            if (dgv.Tables.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < dgv.Tables[0].DefaultView.Count; i++)
            {
                var temp = dgv.Tables[0].DefaultView;
                temp[i]["colIndex"] = i + 1;
                temp[i]["info"] = Common.MySql.Utf8ToUnicode(temp[i]["info"] as string, svrVer);
                temp[i]["test_name"] = Common.MySql.Utf8ToUnicode(temp[i]["test_name"] as string, svrVer);
                temp[i]["barcode"] = Common.MySql.Utf8ToUnicode(temp[i]["barcode"] as string, svrVer);

                // Flat channel 21 splits into unit (21 - 1) / 8 + 1 = 3 and channel (21 - 1) % 8 +
                // 1 = 5; C# integer division keeps these exact.
                if (DevType.IsPlus((DevType.type)Sql.ParseInt32(temp, i, "dev_type")))
                {
                    int realChlID = Sql.ParseInt32(temp, i, "chl_id");
                    temp[i]["unit_id"] = (realChlID - 1) / 8 + 1;
                    temp[i]["chl_id"] = (realChlID - 1) % 8 + 1;
                }
            }
        }

        #endregion

        #region search log

        #region search local log
        /// <summary>
        /// Reads local operation logs from LogData under the application folder, from files named
        /// Local*.log. A file is used only if its creation time lies strictly between startTime and
        /// endTime, so a file created exactly at a bound is skipped. Files are taken from last to
        /// first in the listed order, their records appended, and then numbered from 1 across all
        /// files. A missing folder throws, and ThreadSearchLog logs it.
        /// </summary>
        private void SearchLocalLog(DateTime startTime, DateTime endTime)
        {
            LocalLogs?.Clear();

            DirectoryInfo currentDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\LogData");
            var localLogFiles = new List<FileInfo>();
            foreach (FileInfo fileInfo in currentDirectory.GetFiles("Local*.log"))
            {
                localLogFiles.Add(fileInfo);
            }
            var listLog = new List<LocalLogRecord>();
            for (int i = localLogFiles.Count - 1; i >= 0; i--)
            {
                if (localLogFiles[i].CreationTime <= startTime)
                {
                    continue;
                }
                if (localLogFiles[i].CreationTime >= endTime)
                {
                    continue;
                }
                listLog.AddRange(GetLocalLogFromFile(localLogFiles[i].FullName));
            }
            if (listLog.Count > 0)
            {
                for (int i = 0; i < listLog.Count; i++)
                {
                    listLog[i].Index = i + 1;
                }
            }
            LocalLogs = new ThreadSafeObservableCollection<LocalLogRecord>(listLog);
        }

        /// <summary>
        /// Parses one log file into records, newest line first. FileShare.ReadWrite lets the file
        /// be read while a writer still has it open, and Encoding.Default reads it in the system's
        /// default code page. Lines are buffered and then walked backwards, so the last line gets
        /// Index 1. Any error is logged and returns an empty list for this file only.
        /// </summary>
        private List<LocalLogRecord> GetLocalLogFromFile(string strFilePath)
        {
            if (!File.Exists(strFilePath))
            {
                return new List<LocalLogRecord>();
            }

            var newDevLogList = new List<LocalLogRecord>();
            try
            {
                string strLine;
                var objReader = new StreamReader(new FileStream(strFilePath,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.ReadWrite),
                    Encoding.Default);
                strLine = objReader.ReadLine();

                List<string> listLines = new List<string>();

                while (strLine != null)    //按行读取 
                {
                    listLines.Add(strLine);
                    strLine = objReader.ReadLine();
                }
                objReader.Close();

                int nIndex = 1;
                for (int i = listLines.Count - 1; i >= 0; i--)
                {
                    var log = new LocalLogRecord(listLines[i]);
                    // The message is built from the parsed type in the current language;
                    // RefreshLogLang repeats this after a language change.
                    log.Message = GetLocalMsg(log);
                    log.Index = nIndex++;
                    newDevLogList.Add(log);
                }

                return newDevLogList;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return new List<LocalLogRecord>();
            }
        }

        /// <summary>
        /// Maps a local log record to display text. Types ordered below STOP_SINGLE_CHL carry their
        /// own text in Msg1, which is returned as is. Other types map to a Resource string read at
        /// call time, some with Msg1, Msg2, Msg3 or User added. On an error, the text stays empty.
        /// </summary>
        private string GetLocalMsg(LocalLogRecord log)
        {
            string msg = string.Empty;
            try
            {
                if (log.LogType < Common.LogAction.LogType.STOP_SINGLE_CHL)
                {
                    return log.Msg1;
                }
                switch (log.LogType)
                {
                    case Common.LogAction.LogType.STOP_SINGLE_CHL:
                        msg = Resource.singleStop;
                        break;
                    case Common.LogAction.LogType.START_SINGLE_CHL:
                        msg = Resource.singleStart;
                        break;
                    case Common.LogAction.LogType.STOP_ALL_CHL:
                        msg = Resource.allStart;
                        break;
                    case Common.LogAction.LogType.START_ALL_CHL:
                        msg = Resource.startFloor;
                        break;
                    case Common.LogAction.LogType.STOP_DEVICE_LOG:
                        msg = Resource.allStop + ":" + log.Msg1;
                        break;
                    case Common.LogAction.LogType.SET_PARALLE:
                        msg = Resource.setParal;
                        break;
                    case Common.LogAction.LogType.CLEAR_PARALLE:
                        msg = Resource.freeParal;
                        break;
                    case Common.LogAction.LogType.NEXT_STEP_LOG:
                        msg = Resource.Continue;
                        break;
                    case Common.LogAction.LogType.NEXT_STEP_NC_LOG:
                        msg = Resource.NegativePressureContinue;
                        break;
                    case Common.LogAction.LogType.JUMP_STEP_LOG:
                        msg = Resource.jumpStep;
                        break;
                    case Common.LogAction.LogType.JUMP_NEXT_LOG:
                        msg = Resource.jumpNext;
                        break;
                    case Common.LogAction.LogType.CYCLE_START_LOG:
                        msg = Resource.cycleStart;
                        break;
                    case Common.LogAction.LogType.MOVE_STEP_LOG:
                        msg = Resource.move;
                        break;
                    case Common.LogAction.LogType.RESET_STEP_LOG:
                        msg = Resource.resetStep;
                        break;
                    case Common.LogAction.LogType.COPY_CHL_LOG:
                        msg = Resource.ChlCopy;
                        break;
                    case Common.LogAction.LogType.FREE_ALARM_LOG:
                        msg = Resource.FreeAlarm;
                        break;
                    case Common.LogAction.LogType.CLEAR_FLAG:
                        msg = Resource.ClearFlag;
                        break;
                    case Common.LogAction.LogType.SETUNIT_LOG:
                        msg = Resource.unitSet;
                        break;
                    case Common.LogAction.LogType.SETMAP_LOG:
                        msg = Resource.SetMap;
                        break;
                    case Common.LogAction.LogType.START_PROCESS:
                        msg = Resource.start + " " + log.Msg1;
                        break;
                    case Common.LogAction.LogType.EXIT_PROCESS:
                        msg = Resource.exit + " " + log.Msg1;
                        break;
                    case Common.LogAction.LogType.SAVE_CFG_ADD_SERVER:
                        msg = Resource.addSvr + " " + log.Msg1 + Resource.remark + ":" + log.Msg3;
                        break;
                    case Common.LogAction.LogType.SAVE_CFG_DEL_SERVER:
                        msg = Resource.delSvr + " " + log.Msg1;
                        break;
                    case Common.LogAction.LogType.DEL_TEST_DEV_LOG:
                        msg = Resource.delOfflineDev + log.Msg1 + "-" + log.Msg3;
                        break;
                    case Common.LogAction.LogType.DEL_ALL_TEST_DEV_LOG:
                        msg = Resource.delAllOfflineDev;
                        break;
                    case Common.LogAction.LogType.RESTORE_ZWJ_LOG:
                        msg = Resource.restoreZwj + ":" + log.Msg1;
                        break;
                    case Common.LogAction.LogType.FREE_ALL_ALARM_LOG:
                        msg = Resource.FreeAlarm + ":" + log.Msg1;
                        break;
                    case Common.LogAction.LogType.SAVE_ATL_PRT_LOG:
                        msg = Resource.saveAtlPrt;
                        break;
                    case Common.LogAction.LogType.UPGRADE_ZWJ_LOG:
                        msg = Resource.upgradeZwj + ":" + log.Msg1 + " " + Resource.upgradeFile + ":" + log.Msg3;
                        break;
                    case Common.LogAction.LogType.UPGRADE_XWJ_LOG:
                        msg = Resource.upgradeXwj + ":" + log.Msg1 + " " + Resource.upgradeFile + ":" + log.Msg3;
                        break;
                    case Common.LogAction.LogType.SET_TEMP_BOX_LOG:
                        msg = Resource.setTempBox + ":" + log.Msg1;
                        break;
                    case Common.LogAction.LogType.FREE_TEMP_BOX_LOG:
                        msg = Resource.freeTempBox + ":" + log.Msg1;
                        break;
                    case Common.LogAction.LogType.DEL_HISDATA_LOG:
                        msg = Resource.delHisData;
                        break;
                    case Common.LogAction.LogType.DEL_HISDATA_RANGE_LOG:
                        msg = string.Format(Resource2.deleteRange, log.Msg1, log.Msg3);
                        break;
                    case Common.LogAction.LogType.ADD_VIRMAP_LOG:
                        msg = Resource.AddVirMap;
                        break;
                    case Common.LogAction.LogType.FREE_VIRMAP_LOG:
                        msg = Resource.freeVirMap;
                        break;
                    case Common.LogAction.LogType.SET_VIRMAP_LOG:
                        msg = Resource.setVirMap;
                        break;
                    case Common.LogAction.LogType.MODIFY_LINE_STATUS:
                        msg = $"{Resource.ModifyLineStatus} {log.Msg2}:{log.Msg3}";
                        break;
                    case Common.LogAction.LogType.MODIFY_LINE_MODE:
                        msg = $"{Resource.ModifyLineMode} {log.Msg2}:{log.Msg3}";
                        break;
                    case Common.LogAction.LogType.SAVE_STEP_FILE:
                        msg = $"{Resource.UserSaveStepFile} {log.Msg1}";
                        break;
                    case Common.LogAction.LogType.USER_LOGIN:
                        msg = $"{string.Format(Resource1.UserLoginWithName, log.User)}";
                        break;
                    case Common.LogAction.LogType.USER_LOGOUT:
                        msg = $"{string.Format(Resource1.UserLogOutWithName, log.User)}";
                        break;

                    case Common.LogAction.LogType.RESTORE_RANDOM_NUMS:
                        msg = Resource.resetBarcode;
                        break;
                    case Common.LogAction.LogType.RESTORE_SVR_CONFIG:
                        msg = Resource.ResetSvrConfig;
                        break;
                    case Common.LogAction.LogType.RESTORE_CURRENT_CONFIG:
                        msg = Resource.resetConfig;
                        break;
                    case Common.LogAction.LogType.RESTORE_AUTOLINE_CONFIG:
                        msg = Resource.resetAutoLineConfig;
                        break;
                    // Unknown types show the undefine text followed by a colon and the type's
                    // number.
                    default:
                        msg = Resource.undefine + ":" + (int)log.LogType;
                        break;
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }

            return msg;
        }

        #endregion

        #region search device log
        /// <summary>
        /// Searches device logs for one chosen type on the current server. 9S types read through
        /// QueryDevLog9s. Otherwise the source depends on the request: NDC files for realtime logs
        /// on a local V_800 or later server, the log_mid85 table for types numbered 27 and above,
        /// and log_mid or dated h_log_mid tables for the rest. Results are sorted, numbered and
        /// given messages before DevLogs is replaced.
        /// </summary>
        private void SearchDevLog(LogSearchModel queryCnd)
        {
            try
            {
                DevLogs?.Clear();
                bool bRealTimeDevLog = queryCnd.RealTimeDevLog;

                var btDevType = (byte)queryCnd.DevType;
                List<DevLogRecord> listNewDevLog = new List<DevLogRecord>();


                string svrIP = queryCnd.SvrIP;
                if (DevType.Is9S(queryCnd.DevType))
                {
                    listNewDevLog = QueryDevLog9s(queryCnd);
                    DevLogs = new ThreadSafeObservableCollection<DevLogRecord>(listNewDevLog.ToList());
                }
                else
                {
                    ServerVersion svrVersion = Common.MySql.GetSvrVersion(svrIP);

                    // Realtime logs on a V_800 or later server at the loopback address come from
                    // NDC files found through the test table, not from log tables.
                    if (bRealTimeDevLog && svrVersion >= ServerVersion.V_800 && svrIP == "127.0.0.1")
                    {
                        listNewDevLog = GetLocalLog800(queryCnd, btDevType);
                    }
                    else if (btDevType >= 27)
                    {
                        // This branch always reads log_mid85 and adds no time condition.
                        string cmd = "select * from log_mid85 where ";

                        if (!string.IsNullOrWhiteSpace(queryCnd.DevID))
                        {
                            ushort nDevID = 0;
                            ushort.TryParse(queryCnd.DevID, out nDevID);

                            cmd += " dev_uid = " + ValueValidate.MakeDevUid((byte)btDevType, nDevID).ToString();
                        }
                        else
                        {
                            cmd += " dev_uid > " + ValueValidate.MakeDevUid((byte)btDevType, 0).ToString()
                                + " and dev_uid < " + ValueValidate.MakeDevUid((byte)(btDevType + 1), 0).ToString();
                        }

                        // Unit and channel are folded into the flat chl_id. A unit or channel that
                        // is not an integer makes int.Parse throw, and the catch logs it, leaving
                        // DevLogs cleared.
                        if (!string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                        {
                            cmd += " and chl_id = " + (((int.Parse(queryCnd.UnitID) - 1) * 8) + int.Parse(queryCnd.ChlID)).ToString();
                        }
                        else if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                        {
                            cmd += " and ROUND(((chl_id - 1) / 8) + 1, 0) = " + ToSqlNumber(queryCnd.UnitID);
                        }
                        else if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                        {
                            cmd += " and (((chl_id - 1) % 8) + 1) = " + ToSqlNumber(queryCnd.ChlID);
                        }

                        LogLeaver logLevel = queryCnd.DevLogLevel;
                        var devLog = MySqlHelper.Execute(svrIP, cmd);

                        for (int i = 0; i < devLog.Count; i++)
                        {
                            uint logCode = Sql.ParseUInt32(devLog, i, "log_code");
                            var tempLogLeaver = LogLeaver.ALL;
                            if (DevLog.GetInstance().DicLogsPlus.ContainsKey(logCode))
                            {
                                tempLogLeaver = DevLog.GetInstance().DicLogsPlus[logCode].LogLeaverr;
                            }
                            // Codes missing from DicLogsPlus count as level ALL, so under a
                            // specific level filter they are dropped.
                            if (logLevel != LogLeaver.ALL && logLevel != tempLogLeaver)
                            {
                                continue;
                            }

                            var record = new DevLogRecord();

                            uint devUid = Sql.ParseUInt32(devLog, i, "dev_uid");
                            record.DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(devUid);
                            record.DevID = ValueValidate.GetDevIDFromDevUid(devUid);
                            record.ChlID = Sql.ParseInt32(devLog, i, "chl_id");
                            record.Time = Sql.ParseDateTime(devLog, i, "test_atime");
                            record.LogCode = Sql.ParseUInt32(devLog, i, "log_code");
                            record.Value1 = (float)Sql.ParseUInt64(devLog, i, "value1");
                            record.Value2 = (float)Sql.ParseUInt64(devLog, i, "value2");
                            record.Value3 = (float)Sql.ParseUInt64(devLog, i, "value3");
                            record.Value4 = (float)Sql.ParseUInt64(devLog, i, "value4");
                            record.Value5 = (float)Sql.ParseUInt64(devLog, i, "value5");
                            record.LogIndex = Sql.ParseUInt32(devLog, i, "log_seq_id");
                            listNewDevLog.Add(record);
                        }

                        // When device, unit and channel are all given, GetParalLog puts logs from
                        // channels this test was moved from in front of the list.
                        if (!string.IsNullOrWhiteSpace(queryCnd.DevID) && !string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                        {
                            GetParalLog(listNewDevLog, queryCnd);
                        }
                    }
                    else
                    {
                        // Realtime requests, or servers older than V_800, read one undated table;
                        // otherwise the dated h_log_mid tables are scanned.
                        if (bRealTimeDevLog || svrVersion < ServerVersion.V_800)
                        {
                            listNewDevLog = GetDevLog(queryCnd, btDevType);
                        }
                        else
                        {
                            listNewDevLog = GetDevLog800(queryCnd, btDevType);
                        }

                        if (!string.IsNullOrWhiteSpace(queryCnd.DevID) && !string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                        {
                            GetParalLog(listNewDevLog, queryCnd);
                        }
                    }

                    // Sorted by device type, device, unit and channel, then LogIndex descending,
                    // then SeqID and time. The query is enumerated twice, once to number the
                    // records and set messages and once by ToList. Both passes yield the same
                    // objects in the same stable order, so the numbers match the final list.
                    var query = (from table in listNewDevLog orderby table.DevType, table.DevID, table.UnitID, table.ChlID, table.LogIndex descending, table.SeqID, table.Time select table);

                    uint index = 1;
                    foreach (var t in query)
                    {
                        t.Index = index++;
                        SetDevLogLevelAndMsg(t);
                    }
                    DevLogs = new ThreadSafeObservableCollection<DevLogRecord>(query.ToList());
                }
            }
            catch (ThreadAbortException ex)
            {
                LogFile.LogErr("ThreadAbort()" + ex.ToString());
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// DevType undefined: searches every type on the current server.
        /// </summary>
        private void SearchAllDevTypeLog(LogSearchModel queryCnd)
        {
            try
            {
                DevLogs?.Clear();
                string svrip = queryCnd.SvrIP;
                bool bRealTimeDevLog = queryCnd.RealTimeDevLog;

                var listNewDevLog = new List<DevLogRecord>();
                // Is9s decides the path here, not the requested type. The 9s records arrive
                // already numbered and with messages.
                if (Is9s)
                {
                    listNewDevLog = QueryDevLog9s(queryCnd);
                    DevLogs = new ThreadSafeObservableCollection<DevLogRecord>(listNewDevLog.ToList());
                }
                else
                {
                    ServerVersion serverVer = Common.MySql.GetSvrVersion(svrip);
                    // Applies the same local NDC rule as SearchDevLog; otherwise every log table
                    // in the server's schema is read through QuerySqlAllDevLogItem.
                    if (bRealTimeDevLog && serverVer >= ServerVersion.V_800 && svrip == "127.0.0.1")
                    {
                        listNewDevLog = GetLocalLog800AllDevType(queryCnd);
                    }
                    else
                    {
                        listNewDevLog.AddRange(QuerySqlAllDevLogItem(queryCnd));
                    }

                    var query = (from table in listNewDevLog orderby table.DevType, table.DevID, table.UnitID, table.ChlID, table.LogIndex descending, table.SeqID, table.Time select table);

                    uint index = 1;
                    foreach (var t in query)
                    {
                        t.Index = index++;
                        SetDevLogLevelAndMsg(t);
                    }
                    DevLogs = new ThreadSafeObservableCollection<DevLogRecord>(query.ToList());
                }
            }
            catch (ThreadAbortException ex)
            {
                LogFile.LogErr("ThreadAbort()" + ex.ToString());
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Finds every matching test in the test table across all types, then reads each test's
        /// logs from its NDC file through GetNdcLog. Within one SQL condition, Plus rows are
        /// matched on the flat chl_id and other rows on unit_id and chl_id. Along the way it notes
        /// whether one device id appears under more than one type, which sets IsVisibleDevType.
        /// </summary>
        private List<DevLogRecord> GetLocalLog800AllDevType(LogSearchModel queryCnd)
        {
            var listNewDevLog = new List<DevLogRecord>();
            try
            {
                string cmd = "select test_id,dev_uid,unit_id,chl_id,ndc_path from test where";
                cmd += GetDevUidSqlString(queryCnd.DevType, queryCnd.DevID);
                // In MySQL, dev_uid / 10000 gives the type as a decimal. A Plus type with any id
                // therefore compares at or above the SINGLE_PLUS_SERIES value, and lower types
                // with any id stay below it.
                cmd += $" and ((dev_uid / 10000 >= {(byte)DevType.type.SINGLE_PLUS_SERIES} ";
                if (!string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    cmd += " and chl_id = " + (((int.Parse(queryCnd.UnitID) - 1) * 8) + int.Parse(queryCnd.ChlID)).ToString();
                }
                else if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                {
                    cmd += " and ROUND(((chl_id - 1) / 8) + 1, 0) = " + ToSqlNumber(queryCnd.UnitID);
                }
                else if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    cmd += " and (((chl_id - 1) % 8) + 1) = " + ToSqlNumber(queryCnd.ChlID);
                }
                cmd += $") or (dev_uid / 10000 < {(byte)DevType.type.SINGLE_PLUS_SERIES}  ";
                if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                {
                    cmd += " and unit_id = " + ToSqlNumber(queryCnd.UnitID);
                }
                if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    cmd += " and chl_id = " + ToSqlNumber(queryCnd.ChlID);
                }
                // The brackets close the two layout groups, so the full condition reads: uid
                // filter and ((Plus layout) or (other layout)).
                cmd += "))";

                var mutiDevType = new Dictionary<ushort, List<DevType.type>>();
                bool bMutiDevType = false;
                var logData = MySqlHelper.Execute(queryCnd.SvrIP, cmd);
                for (int i = 0; i < logData.Count; i++)
                {
                    uint testID = Sql.ParseUInt32(logData, i, "test_id");
                    uint devUid = Sql.ParseUInt32(logData, i, "dev_uid");
                    DevType.type devType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(devUid);
                    ushort devID = ValueValidate.GetDevIDFromDevUid(devUid);
                    byte unitID = Sql.ParseByte(logData, i, "unit_id");
                    ushort chlID = Sql.ParseUInt16(logData, i, "chl_id");
                    string NdcPath = Sql.ParseStr(logData, i, "ndc_path");

                    // mutiDevType maps a device id to the distinct types seen for it. Any id with
                    // two or more types turns bMutiDevType on.
                    if (!mutiDevType.ContainsKey(devID))
                    {
                        mutiDevType[devID] = new List<DevType.type>();
                    }
                    if (!mutiDevType[devID].Contains(devType))
                    {
                        mutiDevType[devID].Add(devType);
                    }
                    if (mutiDevType[devID].Count > 1)
                    {
                        bMutiDevType = true;
                    }
                    listNewDevLog.AddRange(GetNdcLog(queryCnd, (byte)devType, devID, unitID, chlID, testID, NdcPath));
                }
                IsVisibleDevType = bMutiDevType;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetLocalLog800 " + ex.ToString());
            }
            return listNewDevLog;
        }

        /// <summary>
        ///  查询数据位所有设备类型
        /// </summary>
        /// <param name="queryCnd"></param>
        public List<DevLogRecord> QuerySqlAllDevLogItem(LogSearchModel queryCnd)
        {
            // Reads device logs of every type directly from the server's log tables. It lists
            // tables in schema bts63 by prefix, keeps history tables dated inside the range, and
            // splits them into Plus and other tables by the number after the prefix. It queries
            // each table with the criteria and the level filter, then adds moved-from logs through
            // GetParalLog for each device, unit and channel. Errors are logged and return what was
            // gathered.
            List<DevLogRecord> listLogItems = new List<DevLogRecord>();
            try
            {
                bool bRealTimeDevLog = queryCnd.RealTimeDevLog;
                List<string> listLogTableNames = new List<string>();
                List<string> listLogPlusTableNames = new List<string>();

                string sqlTables = string.Empty;
                if (bRealTimeDevLog)
                {
                    sqlTables = "SELECT table_name FROM information_schema.tables WHERE table_schema='bts63' AND table_name LIKE 'log_mid%' ORDER BY table_name DESC";
                }
                else
                {
                    sqlTables = "SELECT table_name FROM information_schema.tables WHERE table_schema='bts63' AND table_name LIKE 'h_log_mid%' ORDER BY table_name DESC";
                }

                // Times are widened to whole hours; for example, a start at 09:40 becomes 09:00:00
                // and an end at 17:05 becomes 17:59:59.
                DateTime startTime = new DateTime(queryCnd.StartTime.Year, queryCnd.StartTime.Month, queryCnd.StartTime.Day, queryCnd.StartTime.Hour, 0, 0);
                DateTime endTime = new DateTime(queryCnd.EndTime.Year, queryCnd.EndTime.Month, queryCnd.EndTime.Day, queryCnd.EndTime.Hour, 59, 59);

                string TablePrefix = "h_log_mid";

                var tableResult = MySqlHelper.Execute(queryCnd.SvrIP, sqlTables);
                int nRow = tableResult.Count;
                // The Plus log tables are h_log_mid85<date>, the others h_log_mid<date> and h_log_mid83<date>.
                uint btPulsDevType = 85;
                for (int i = 0; i < nRow; i++)
                {
                    string tableName = Sql.ParseStr(tableResult, i, "table_name");
                    if (tableName.Length >= 8)
                    {
                        // The last eight characters of a name must parse as yyyyMMdd; names that
                        // do not are ignored.
                        string timeStr = tableName.Substring(tableName.Length - 8);
                        DateTime date = DateTime.MinValue;
                        var provider = new CultureInfo("zh-CN", true);
                        if (DateTime.TryParseExact(timeStr, "yyyyMMdd", provider, DateTimeStyles.None, out date))
                        {
                            // Realtime takes every table with a parsable date suffix. History
                            // takes only tables whose yyyyMMdd suffix lies in the range's days.
                            if (bRealTimeDevLog || (date >= startTime.Date && date <= endTime))
                            {
                                string strWithoutTime = tableName.Remove(tableName.Length - 8);
                                string strWithoutPrefix = strWithoutTime.Substring(TablePrefix.Length);
                                if (string.IsNullOrWhiteSpace(strWithoutPrefix))
                                {
                                    listLogTableNames.Add(tableName);
                                }
                                else
                                {
                                    uint nParseInt32Result = 0;
                                    // The text between the prefix and the date decides the group.
                                    // 85 or any larger number goes to the Plus list. 83, no text,
                                    // or non-numeric text goes to the other list.
                                    if (uint.TryParse(strWithoutPrefix, out nParseInt32Result))
                                    {
                                        if (nParseInt32Result >= btPulsDevType)
                                        {
                                            listLogPlusTableNames.Add(tableName);
                                        }
                                        else
                                        {
                                            listLogTableNames.Add(tableName);
                                        }
                                    }
                                    else
                                    {
                                        listLogTableNames.Add(tableName);
                                    }
                                }
                            }
                        }
                    }
                }

                var mutiDevType = new Dictionary<string, List<DevLogRecord>>();
                var mutiDevType2 = new Dictionary<ushort, List<DevType.type>>();
                bool bMutiDevType = false;
                if (listLogTableNames.Count > 0)
                {
                    nRow = listLogTableNames.Count;
                    for (int i = 0; i < nRow; i++)
                    {
                        // The unit and channel helpers always add a condition. An empty field
                        // becomes a range above 0, so rows with unit or channel 0 are left out
                        // even without a filter.
                        string sql = "select * from " + listLogTableNames[i] + " where";
                        sql += GetDevUidSqlString(queryCnd.DevType, queryCnd.DevID);
                        sql += " and " + GetUnitIdSqlString(queryCnd.UnitID);
                        sql += " and " + GetChlIdSqlString(queryCnd.ChlID);
                        if (!bRealTimeDevLog)
                        {
                            sql += " and " + GetTimeRange(bRealTimeDevLog, queryCnd.StartTime, queryCnd.EndTime);
                        }
                        // The group by keeps one row per device, unit, channel, test, sequence,
                        // time and code.
                        sql += " group by dev_uid,unit_id,chl_id,test_id,seq_id,test_atime,test_ir";
                        sql += " ORDER BY test_atime ASC,dev_uid ASC,unit_id ASC,chl_id ASC,step_id ASC";
                        var devLog = MySqlHelper.Execute(queryCnd.SvrIP, sql);
                        for (int j = 0; j < devLog.Count; j++)
                        {
                            uint tempDevUid = Sql.ParseUInt32(devLog, j, "dev_uid");
                            // Rows with dev_uid 0 are skipped.
                            if (tempDevUid == 0)
                            {
                                continue;
                            }

                            uint logCode = Sql.ParseUInt32(devLog, j, "test_ir");
                            var tempLogLeaver = LogLeaver.ALL;
                            if (DevLog.GetInstance().DicLogs.ContainsKey(logCode))
                            {
                                tempLogLeaver = DevLog.GetInstance().DicLogs[logCode].LogLeaverr;
                            }
                            var record = new DevLogRecord();
                            if (queryCnd.DevLogLevel != LogLeaver.ALL && queryCnd.DevLogLevel != tempLogLeaver)
                            {
                                continue;
                            }

                            record.DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(tempDevUid);
                            record.DevID = ValueValidate.GetDevIDFromDevUid(tempDevUid);
                            record.UnitID = Sql.ParseByte(devLog, j, "unit_id");
                            record.ChlID = Sql.ParseInt32(devLog, j, "chl_id");
                            record.Time = Sql.ParseDateTime(devLog, j, "test_atime");
                            record.LogCode = Sql.ParseUInt32(devLog, j, "test_ir");
                            record.CEng = Sql.ParseUInt64(devLog, j, "test_engchg");
                            record.DEng = Sql.ParseUInt64(devLog, j, "test_engdchg");
                            record.Volt = Sql.ParseInt32(devLog, j, "test_vol");
                            record.Curr = Sql.ParseInt32(devLog, j, "test_cur");
                            record.TestID = Sql.ParseUInt32(devLog, j, "test_id");
                            record.CCap = Sql.ParseUInt64(devLog, j, "test_capchg");
                            record.DCap = Sql.ParseUInt64(devLog, j, "test_capdchg");

                            // Records are grouped by "uid-unit-chl" so moved-from logs can be
                            // fetched once per channel. Plus records keep UnitID 0 here, giving
                            // keys such as "uid-0-21".
                            string key = $"{tempDevUid}-{record.UnitID}-{record.ChlID}";
                            if (!mutiDevType.ContainsKey(key))
                            {
                                mutiDevType[key] = new List<DevLogRecord>();
                            }
                            if (!mutiDevType2.ContainsKey(record.DevID))
                            {
                                mutiDevType2[record.DevID] = new List<DevType.type>();
                            }
                            if (!mutiDevType2[record.DevID].Contains(record.DevType))
                            {
                                mutiDevType2[record.DevID].Add(record.DevType);
                            }
                            if (mutiDevType2[record.DevID].Count > 1)
                            {
                                bMutiDevType = true;
                            }
                            mutiDevType[key].Add(record);
                        }
                    }
                }

                if (listLogPlusTableNames.Count > 0)
                {
                    nRow = listLogPlusTableNames.Count;
                    for (int i = 0; i < nRow; i++)
                    {
                        // Plus tables hold flat channel numbers, so unit and channel filters are
                        // folded as in the other Plus queries.
                        string sql = "select * from " + listLogPlusTableNames[i] + " where";
                        sql += GetDevUidSqlString(queryCnd.DevType, queryCnd.DevID);
                        if (!string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                        {
                            sql += " and chl_id = " + (((int.Parse(queryCnd.UnitID) - 1) * 8) + int.Parse(queryCnd.ChlID)).ToString();
                        }
                        else if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                        {
                            sql += " and ROUND(((chl_id - 1) / 8) + 1, 0) = " + ToSqlNumber(queryCnd.UnitID);
                        }
                        else if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                        {
                            sql += " and (((chl_id - 1) % 8) + 1) = " + ToSqlNumber(queryCnd.ChlID);
                        }
                        if (!bRealTimeDevLog)
                        {
                            sql += " and " + GetTimeRange(bRealTimeDevLog, queryCnd.StartTime, queryCnd.EndTime);
                        }
                        var devLog = MySqlHelper.Execute(queryCnd.SvrIP, sql);
                        for (int j = 0; j < devLog.Count; j++)
                        {
                            uint tempDevUid = Sql.ParseUInt32(devLog, j, "dev_uid");
                            if (tempDevUid == 0)
                            {
                                continue;
                            }

                            uint logCode = Sql.ParseUInt32(devLog, j, "log_code");
                            var tempLogLeaver = LogLeaver.ALL;
                            if (DevLog.GetInstance().DicLogsPlus.ContainsKey(logCode))
                            {
                                tempLogLeaver = DevLog.GetInstance().DicLogsPlus[logCode].LogLeaverr;
                            }

                            var record = new DevLogRecord();
                            if (queryCnd.DevLogLevel != LogLeaver.ALL && queryCnd.DevLogLevel != tempLogLeaver)
                            {
                                continue;
                            }
                            record.DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(tempDevUid);
                            record.DevID = ValueValidate.GetDevIDFromDevUid(tempDevUid);
                            record.ChlID = Sql.ParseInt32(devLog, j, "chl_id");
                            record.Time = Sql.ParseDateTime(devLog, j, "test_atime");
                            record.LogCode = logCode;
                            record.Value1 = (float)Sql.ParseUInt64(devLog, j, "value1");
                            record.Value2 = (float)Sql.ParseUInt64(devLog, j, "value2");
                            record.Value3 = (float)Sql.ParseUInt64(devLog, j, "value3");
                            record.Value4 = (float)Sql.ParseUInt64(devLog, j, "value4");
                            record.Value5 = (float)Sql.ParseUInt64(devLog, j, "value5");
                            record.TestID = Sql.ParseUInt32(devLog, j, "test_id");
                            record.LogIndex = Sql.ParseUInt32(devLog, j, "log_seq_id");

                            string key = $"{tempDevUid}-{record.UnitID}-{record.ChlID}";
                            if (!mutiDevType.ContainsKey(key))
                            {
                                mutiDevType[key] = new List<DevLogRecord>();
                            }
                            if (!mutiDevType2.ContainsKey(record.DevID))
                            {
                                mutiDevType2[record.DevID] = new List<DevType.type>();
                            }
                            if (!mutiDevType2[record.DevID].Contains(record.DevType))
                            {
                                mutiDevType2[record.DevID].Add(record.DevType);
                            }
                            if (mutiDevType2[record.DevID].Count > 1)
                            {
                                bMutiDevType = true;
                            }
                            mutiDevType[key].Add(record);
                        }
                    }
                }

                // A separate query per channel lets GetParalLog follow that channel's moves. Its
                // entries go in front of the channel's own records before they join the result.
                foreach (var kv in mutiDevType)
                {
                    var query = new LogSearchModel();
                    query.SvrIP = queryCnd.SvrIP;
                    query.DevLogLevel = queryCnd.DevLogLevel;
                    var keys = kv.Key.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    query.DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(uint.Parse(keys[0]));
                    query.DevID = ValueValidate.GetDevIDFromDevUid(uint.Parse(keys[0])).ToString();
                    query.UnitID = ushort.Parse(keys[1]).ToString();
                    query.ChlID = int.Parse(keys[2]).ToString();

                    List<DevLogRecord> listDevLog = new List<DevLogRecord>();
                    listDevLog.AddRange(kv.Value);

                    GetParalLog(listDevLog, query);
                    listLogItems.AddRange(listDevLog);
                }
                IsVisibleDevType = bMutiDevType;
                return listLogItems;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return listLogItems;
            }
        }

        /// <summary>
        /// Reads 9s device logs for the channels the current Client9 knows. Channels are filtered
        /// by device, display unit and real channel, then sorted, and their logs are fetched either
        /// as realtime or by date range. Each log that passes the level filter is stamped as BTS9S,
        /// numbered in order and given a message. The realtime flag and dates come from LogSearch
        /// itself; callers here pass LogSearch as queryCnd.
        /// </summary>
        public List<DevLogRecord> QueryDevLog9s(LogSearchModel queryCnd)
        {
            List<DevLogRecord> listLogItems = new List<DevLogRecord>();
            try
            {
                // If the current client is not a Client9, the cast yields null and the next call
                // throws. The catch logs it, and an empty list is returned.
                var client = RuntimeData.CurrClient as Client9;

                var chls = client.LookForAllChls(DevType.type.undefined);

                if (!string.IsNullOrWhiteSpace(queryCnd.DevID))
                {
                    ushort nDevID;
                    // Ids that cannot be parsed become 0 through TryParse, and the filter then
                    // keeps only channels with that id.
                    ushort.TryParse(queryCnd.DevID, out nDevID);
                    chls = chls.FindAll(p => p.DevID == nDevID);
                }
                if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                {
                    ushort nUnit;
                    ushort.TryParse(queryCnd.UnitID, out nUnit);
                    chls = chls.FindAll(p => p.UnitIDDisplay == nUnit);
                }
                if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    ushort nChl;
                    ushort.TryParse(queryCnd.ChlID, out nChl);
                    chls = chls.FindAll(p => p.RealChlID == nChl);
                }

                chls = chls.OrderBy(table => table.DevType).ThenBy(table => table.DevID).ThenBy(table => table.UnitID).ThenBy(table => table.RealChlID).ToList();

                var listNewDevLog = new List<Common.Nda.NdaFile.NdaLog9>();
                if (LogSearch.RealTimeDevLog)//读取实时日志
                {
                    List<Common.Nda.NdaFile.NdaLog9> tempLogs;
                    if (!Common.MySqlHelper9.GetChlRealLogData(client.SvrIP, chls, out tempLogs))
                    {
                        LogFile.LogErr("从数据库获取实时日志数据失败!");
                    }
                    else
                    {
                        if (tempLogs.Count > 0)
                        {
                            listNewDevLog.AddRange(tempLogs);
                        }
                    }
                }
                else//读取历史日志
                {
                    // History spans whole days, from midnight of StartTime's date to 23:59:59 of
                    // EndTime's date. Both are given as microseconds since the epoch, without
                    // local time zone conversion.
                    ulong starttimeFix = (ulong)((new DateTime(LogSearch.StartTime.Year, LogSearch.StartTime.Month, LogSearch.StartTime.Day) - new DateTime(1970, 1, 1)).TotalMilliseconds * 1000);
                    ulong endtimeFix = (ulong)((new DateTime(LogSearch.EndTime.Year, LogSearch.EndTime.Month, LogSearch.EndTime.Day, 23, 59, 59) - new DateTime(1970, 1, 1)).TotalMilliseconds * 1000);
                    List<Common.Nda.NdaFile.NdaLog9> tempLogs;
                    if (!Common.MySqlHelper9.GetChlHisLogData(client.SvrIP, chls, starttimeFix, endtimeFix, out tempLogs))
                    {
                        LogFile.LogErr($"从数据库按时间范围{LogSearch.StartTime.ToString("yyyy-MM-dd HH:mm:ss")}~{LogSearch.EndTime.ToString("yyyy-MM-dd HH:mm:ss")},获取日志数据失败!");
                    }
                    else
                    {
                        if (tempLogs.Count > 0)
                        {
                            listNewDevLog.AddRange(tempLogs);
                        }
                    }
                }

                LogLeaver logLevel = queryCnd.DevLogLevel;
                for (int i = 0, nLen = listNewDevLog.Count; i < nLen; i++)
                {
                    var devLog = listNewDevLog[i];

                    var tempLogLeaver = LogLeaver.ALL;
                    if (DevLog.GetInstance().DicLogs9.ContainsKey(devLog.dwLogCode))
                    {
                        tempLogLeaver = DevLog.GetInstance().DicLogs9[devLog.dwLogCode].LogLeaverr;
                    }
                    // A specific level keeps only logs of that level, except LOG_ERROR, which also
                    // keeps every level ordered above it. Codes missing from DicLogs9 are checked
                    // as ALL.
                    if ((logLevel != LogLeaver.ALL && logLevel != tempLogLeaver) && !(logLevel == LogLeaver.LOG_ERROR && tempLogLeaver >= LogLeaver.LOG_ERROR))
                    {
                        continue;
                    }

                    var record = new DevLogRecord();

                    record.DevType = DevType.type.BTS9S;
                    record.DevID = devLog.wDevId;
                    record.UnitID = devLog.btUnitID;
                    record.ChlID = devLog.btPhyChlID;
                    record.LogCode = devLog.dwLogCode;
                    record.SeqID = devLog.dwLogSN;
                    // u64LocalTime is in microseconds. It is cut to milliseconds, added to the
                    // epoch and converted to local time.
                    record.Time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1).AddMilliseconds(devLog.u64LocalTime / 1000));
                    listLogItems.Add(record);
                }


                uint index = 1;
                foreach (var t in listLogItems)
                {
                    t.Index = index++;
                    SetDevLogLevelAndMsg(t);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            return listLogItems;
        }

        private string GetDevUidSqlString(DevType.type devType, string strDevid)
        {
            string str = string.Empty;
            try
            {
                // undefined with no device id spans every type, from uid (0, 0) to (255, 65535). With
                // an id it matches dev_uid % 10000 whatever the type. An id that fails TryParse
                // becomes 0.
                if (devType == DevType.type.undefined)
                {
                    if (string.IsNullOrWhiteSpace(strDevid))
                    {
                        str = " dev_uid > " + ValueValidate.MakeDevUid((byte)devType, 0).ToString()
                            + " and dev_uid < " + ValueValidate.MakeDevUid(255, 65535).ToString();
                    }
                    else
                    {
                        ushort devid = 0;
                        ushort.TryParse(strDevid, out devid);
                        str = " dev_uid % 10000= " + devid;
                    }
                }
                else
                {
                    // A chosen type without an id takes the open range between that type's uid
                    // with id 0 and the next type's. With an id, it is one exact uid, using 0 when
                    // the id does not parse.
                    if (string.IsNullOrWhiteSpace(strDevid))
                    {
                        str = " dev_uid > " + ValueValidate.MakeDevUid((byte)devType, 0).ToString()
                            + " and dev_uid < " + ValueValidate.MakeDevUid((byte)(devType + 1), 0).ToString();
                    }
                    else
                    {
                        ushort devid = 0;
                        ushort.TryParse(strDevid, out devid);

                        uint devuid = ValueValidate.MakeDevUid((byte)devType, devid);
                        str = " dev_uid = " + devuid.ToString();
                    }
                }


                return str;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return str;
            }
        }

        /// <summary>
        /// Blank unit text still yields a condition, unit_id above 0 and below int.MaxValue, so
        /// callers can always join it with and.
        /// </summary>
        private string GetUnitIdSqlString(string strUnitId)
        {
            string str = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(strUnitId))
                {
                    str = " unit_id > " + 0.ToString() + " and unit_id < " + (int.MaxValue).ToString();
                }
                else
                {
                    str = " unit_id = " + ToSqlNumber(strUnitId);
                }

                return str;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return str;
            }
        }
        /// <summary>
        /// Works like GetUnitIdSqlString, on chl_id.
        /// </summary>
        private string GetChlIdSqlString(string strChlId)
        {
            string str = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(strChlId))
                {
                    str = " chl_id > " + 0.ToString() + " and chl_id < " + (int.MaxValue).ToString();
                }
                else
                {
                    str = " chl_id = " + ToSqlNumber(strChlId);
                }

                return str;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return str;
            }
        }
        /// <summary>
        /// Builds test_atime bounds widened to whole hours; for example, 09:40 to 17:05 becomes
        /// 09:00:00 to 17:59:59. Realtime requests get an empty string, and the callers shown call
        /// it only for history.
        /// </summary>
        private string GetTimeRange(bool bRealTimeDevLog, DateTime dtStart, DateTime stEnd)
        {
            string strResult = string.Empty;
            try
            {
                if (!bRealTimeDevLog)
                {
                    DateTime startTimeFix = new DateTime(
                    dtStart.Year,
                    dtStart.Month,
                    dtStart.Day,
                    dtStart.Hour,
                    0, 0);

                    DateTime endTimeFix = new DateTime(
                        stEnd.Year,
                        stEnd.Month,
                        stEnd.Day,
                        stEnd.Hour,
                        59,
                        59);
                    AddSqlCndTime(ref strResult, startTimeFix, "test_atime", " >= ");
                    AddSqlCndTime(ref strResult, endTimeFix, "test_atime", " <= ");
                }
                return strResult;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return strResult;
            }
        }
        #endregion

        /// <summary>
        /// Regenerates the display text of rows already shown, so a language change takes effect
        /// without a new search. Local rows go through GetLocalMsg and device rows through
        /// SetDevLogLevelAndMsg, and both read Resource strings at call time.
        /// </summary>
        private void RefreshLogLang()
        {
            if (LocalLogs != null)
            {
                foreach (var vm in LocalLogs)
                {
                    vm.Message = GetLocalMsg(vm);
                }
            }

            foreach (var datas in DevLogs)
            {
                SetDevLogLevelAndMsg(datas);
            }
        }

        /// <summary>
        /// Reads realtime logs for one type from the local server's NDC files. Matching tests come
        /// from the test table, with dev_uid, unit and channel filters in the type's layout, and
        /// each row's ndc_path and ids go to GetNdcLog. A non-numeric device id makes int.Parse
        /// throw, and an empty list is returned after logging.
        /// </summary>
        private List<DevLogRecord> GetLocalLog800(LogSearchModel queryCnd, byte btDevType)
        {
            var listNewDevLog = new List<DevLogRecord>();

            try
            {
                string cmd = "select test_id,dev_uid,unit_id,chl_id,ndc_path from test where";
                if (!string.IsNullOrWhiteSpace(queryCnd.DevID))
                {
                    cmd += " dev_uid = " + ValueValidate.MakeDevUid(btDevType, int.Parse(queryCnd.DevID)).ToString();
                }
                else
                {
                    cmd += " dev_uid > " + ValueValidate.MakeDevUid((byte)btDevType, 0).ToString()
                        + " and dev_uid < " + ValueValidate.MakeDevUid((byte)(btDevType + 1), 0).ToString();
                }
                if (btDevType >= (byte)DevType.type.SINGLE_PLUS_SERIES)
                {
                    if (!string.IsNullOrWhiteSpace(queryCnd.UnitID) && !string.IsNullOrWhiteSpace(queryCnd.ChlID))
                    {
                        cmd += " and chl_id = " + (((int.Parse(queryCnd.UnitID) - 1) * 8) + int.Parse(queryCnd.ChlID)).ToString();
                    }
                    else if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                    {
                        cmd += " and ROUND(((chl_id - 1) / 8) + 1, 0) = " + ToSqlNumber(queryCnd.UnitID);
                    }
                    else if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                    {
                        cmd += " and (((chl_id - 1) % 8) + 1) = " + ToSqlNumber(queryCnd.ChlID);
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                    {
                        cmd += " and unit_id = " + ToSqlNumber(queryCnd.UnitID);
                    }
                    if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                    {
                        cmd += " and chl_id = " + ToSqlNumber(queryCnd.ChlID);
                    }
                }

                var logData = MySqlHelper.Execute(queryCnd.SvrIP, cmd);
                for (int i = 0; i < logData.Count; i++)
                {
                    uint testID = Sql.ParseUInt32(logData, i, "test_id");
                    ushort devID = ValueValidate.GetDevIDFromDevUid(Sql.ParseUInt32(logData, i, "dev_uid"));
                    byte unitID = Sql.ParseByte(logData, i, "unit_id");
                    ushort chlID = Sql.ParseUInt16(logData, i, "chl_id");
                    string NdcPath = Sql.ParseStr(logData, i, "ndc_path");
                    listNewDevLog.AddRange(GetNdcLog(queryCnd, btDevType, devID, unitID, chlID, testID, NdcPath));
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetLocalLog800 " + ex.ToString());
            }

            return listNewDevLog;
        }

        /// <summary>
        /// Opens one test's NDC file and the files of the channels the test was moved from, and
        /// turns their logs into one list for the queried channel. Move files are read from last to
        /// first. Before each file's logs go in front, its offset from GetMoveChl is added to the
        /// SeqID of every record already collected, so records behind several moves carry the sum
        /// of those offsets. All records are then stamped with the queried type, device, unit,
        /// channel and test.
        /// </summary>
        private List<DevLogRecord> GetNdcLog(LogSearchModel queryCnd, byte btDevType, ushort sDevID, byte btUnitID, ushort sChlID, uint nTestID, string strNdcPath)
        {
            var listNewDevLog = new List<DevLogRecord>();
            try
            {
                // The using block disposes the main NdcFile when done.
                using (var ndc = new NdcFile())
                {
                    ndc.FilePathMain = strNdcPath;

                    Channel chl = new Channel
                    {
                        DevType = (DevType.type)btDevType,
                        DevID = sDevID,
                        UnitID = btUnitID,
                        ChlID = sChlID,
                        TestID = nTestID
                    };

                    foreach (var file in Common.MySql.GetMoveChl(chl, chl.TestID))
                    {
                        var auxChl = file.Item1;
                        var auxNdc = new NdcFile();
                        auxNdc.FilePathMain = Common.MySql.GetNdcPath(auxChl.SvrIP, (byte)auxChl.DevType, auxChl.DevID, auxChl.UnitID, auxChl.ChlID,
                            auxChl.TestID);
                        if (!string.IsNullOrWhiteSpace(auxNdc.FilePathMain))
                        {
                            var curChls = Common.MySql.GetAuxChls(auxChl.SvrIP, auxChl, auxChl.TestID);
                            ndc.ListMoveNdcFile.Add(new Tuple<NdcFile, uint, Channel>(auxNdc, file.Item2, chl));
                        }
                    }

                    uint logIndex = 0;
                    // The main file is read only if it exists and opens; otherwise only the move
                    // files add logs.
                    if (File.Exists(ndc.FullFilePathMain) && ndc.OpenFile(true))
                    {
                        listNewDevLog = GetLogData(queryCnd, ndc, ref logIndex);
                    }

                    for (int i = ndc.ListMoveNdcFile.Count - 1; i >= 0; i--)
                    {
                        var data = GetLogData(queryCnd, ndc.ListMoveNdcFile[i].Item1, ref logIndex);
                        foreach (var t in listNewDevLog)
                        {
                            t.SeqID += ndc.ListMoveNdcFile[i].Item2;
                        }

                        listNewDevLog.InsertRange(0, data);
                    }

                    foreach (var t in listNewDevLog)
                    {
                        t.DevType = (DevType.type)btDevType;
                        t.DevID = sDevID;
                        t.UnitID = btUnitID;
                        t.ChlID = sChlID;
                        t.TestID = nTestID;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetLocalLog800 " + ex.ToString());
            }
            return listNewDevLog;
        }

        /// <summary>
        /// 从ndc文件获取所有日志内容
        /// </summary>
        /// <param name="ndc"></param>
        /// <param name="index">当前日志index</param>
        /// <returns></returns>
        private List<DevLogRecord> GetLogData(LogSearchModel queryCnd, NdcFile ndc, ref uint index)
        {
            // Declares one curve per log column, lets NdcFile.GetAllLogDataEx fill them, and then
            // reads row i from each curve, so all curves must be as long as the code curve. Plus
            // files carry five values and a file time zone; other files carry energy, voltage and
            // current. Unlike the SQL paths, the level filter drops only codes found in the
            // dictionary, so unknown codes always stay. index grows by one per row, skipped rows
            // included.
            var listNewDevLog = new List<DevLogRecord>();

            var listCurveData = new List<CurveDatas>();
            CurveDatas curveLogCode = AddLine(listCurveData, AxisType.Y_LOG_CODE);
            CurveDatas curveSeq = AddLine(listCurveData, AxisType.Y_LOG_SEQ);
            CurveDatas curveTime = AddLine(listCurveData, AxisType.X_RECORD_TIME);
            CurveDatas curveCeng = null;
            CurveDatas curveDeng = null;
            CurveDatas curveVolt = null;
            CurveDatas curveCurr = null;
            CurveDatas curveLogIndex = null;
            CurveDatas curveCCap = null;
            CurveDatas curveDCap = null;
            CurveDatas curveValue5 = null;

            // The layout depends on the file's real version, not on the channel's type.
            if (NdcDefine.IsPlus(ndc.RealNdcVersion))
            {
                curveCCap = AddLine(listCurveData, AxisType.Y_LOG_CCAP);
                curveDCap = AddLine(listCurveData, AxisType.Y_LOG_DCAP);
                curveVolt = AddLine(listCurveData, AxisType.Y_VOLTAGE_LOG);
                curveCurr = AddLine(listCurveData, AxisType.Y_CURRENT_LOG);
                curveValue5 = AddLine(listCurveData, AxisType.Y_LOG_VALUE5);
                curveLogIndex = AddLine(listCurveData, AxisType.Y_LOG_INDEX);
            }
            else
            {
                curveCeng = AddLine(listCurveData, AxisType.Y_CENG);
                curveDeng = AddLine(listCurveData, AxisType.Y_DENG);
                curveVolt = AddLine(listCurveData, AxisType.Y_VOLTAGE);
                curveCurr = AddLine(listCurveData, AxisType.Y_CURRENT);
                curveLogIndex = AddLine(listCurveData, AxisType.Y_LOG_INDEX);
            }
            ndc.GetAllLogDataEx(listCurveData);
            LogLeaver logLevel = queryCnd.DevLogLevel;

            int rowCount = curveLogCode.ListData.Count;
            var fixTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            for (int i = 0; i < rowCount; i++)
            {
                var record = new DevLogRecord();

                record.LogCode = Common.BTS.ToUInt32(curveLogCode.ListData[i]);
                record.SeqID = Common.BTS.ToUInt32(curveSeq.ListData[i]);
                index += 1;

                if (NdcDefine.IsPlus(ndc.RealNdcVersion))
                {
                    var tempLogLeaver = LogLeaver.ALL;
                    if (DevLog.GetInstance().DicLogsPlus.ContainsKey(record.LogCode))
                    {
                        tempLogLeaver = DevLog.GetInstance().DicLogsPlus[record.LogCode].LogLeaverr;
                        if (logLevel != LogLeaver.ALL && logLevel != tempLogLeaver)
                        {
                            continue;
                        }
                    }

                    var tempDate = fixTime.AddSeconds(curveTime.ListData[i]);
                    // Plus times are shifted by the hours between the current zone and the file's
                    // zone. For example, with 8 and 9 the time moves forward one hour.
                    tempDate = tempDate.AddHours(-(ValueValidate.GetCurrTimeZone() - ndc.TimeZonee));
                    record.Time = tempDate;
                    record.Value1 = (float)curveCCap.ListData[i];
                    record.Value2 = (float)curveDCap.ListData[i];
                    record.Value3 = (float)curveVolt.ListData[i];
                    record.Value4 = (float)curveCurr.ListData[i];
                    record.Value5 = (float)curveValue5.ListData[i];
                    record.LogIndex = Common.BTS.ToUInt32(curveLogIndex.ListData[i]);
                }
                else
                {
                    var tempLogLeaver = LogLeaver.ALL;
                    if (DevLog.GetInstance().DicLogs.ContainsKey(record.LogCode))
                    {
                        tempLogLeaver = DevLog.GetInstance().DicLogs[record.LogCode].LogLeaverr;
                        if (logLevel != LogLeaver.ALL && logLevel != tempLogLeaver)
                        {
                            continue;
                        }
                    }
                    var tempDate = fixTime.AddSeconds(curveTime.ListData[i]);
                    record.Time = tempDate;
                    record.CEng = Common.BTS.ToUInt64(curveCeng.ListData[i]);
                    record.DEng = Common.BTS.ToUInt64(curveDeng.ListData[i]);
                    record.Volt = (int)curveVolt.ListData[i];
                    record.Curr = (int)curveCurr.ListData[i];
                    record.LogIndex = Common.BTS.ToUInt32(curveLogIndex.ListData[i]);
                }

                listNewDevLog.Add(record);
            }

            // Older files can repeat entries. The first record seen is kept for each sequence,
            // time and code, and the list is re-sorted by sequence and then time.
            if (!NdcDefine.IsPlus(ndc.RealNdcVersion))
            {
                var listview = new List<DevLogRecord>();
                var queryLogCodes = (from table in listNewDevLog
                                     group table by table.SeqID into newTable
                                     select newTable);

                foreach (var queryLogCode in queryLogCodes)
                {
                    var queryAtimes = (from table in queryLogCode.ToList() group table by table.Time into newTable select newTable);
                    foreach (var queryAtime in queryAtimes)
                    {
                        var queryTests = (from table in queryAtime.ToList() group table by table.LogCode into newTable select newTable);
                        foreach (var queryTest in queryTests)
                        {
                            listview.Add(queryTest.ToList()[0]);
                        }
                    }
                }

                listNewDevLog = (from table in listview orderby table.SeqID, table.Time ascending select table).ToList();
            }
            return listNewDevLog;
        }

        /// <summary>
        /// Follows the step-move chain backwards from the channel's current test. Each pass looks
        /// up h_bts_step_move for a move into the current device, unit, channel and test, switches
        /// to the source channel, reads its logs and inserts them at the front of listDevLog. It
        /// stops when no move row exists or, from V_800 on, when the source has no log table. Ids
        /// that fail TryParse become 0.
        /// </summary>
        private void GetParalLog(List<DevLogRecord> listDevLog, LogSearchModel queryCnd)
        {
            ushort devID = 0;
            byte unitID = 0;
            int chlID = 0;
            ushort.TryParse(queryCnd.DevID, out devID);
            byte.TryParse(queryCnd.UnitID, out unitID);
            int.TryParse(queryCnd.ChlID, out chlID);
            byte devType = (byte)queryCnd.DevType;
            string svrIP = queryCnd.SvrIP;
            // The chain starts from the channel's current test id on the server, not from the test
            // ids of the records already in the list.
            uint nTestID = Common.MySql.GetCurrTestID(svrIP, devType, devID, unitID, chlID);

            ServerVersion svrVer = Common.MySql.GetSvrVersion(svrIP);

            LogLeaver LogLevel = queryCnd.DevLogLevel;

            while (true)
            {
                string sql = "select * from h_bts_step_move where move_dev_uid = " + ValueValidate.MakeDevUid(devType, devID);
                sql += " and move_unit_id = " + unitID;
                sql += " and move_chl_id = " + chlID.ToString();
                sql += " and move_test_id = " + nTestID.ToString();
                var resultTable = MySqlHelper.Execute(svrIP, sql);
                if (resultTable == null || resultTable.Count <= 0)
                {
                    break;
                }

                uint devuid = Sql.ParseUInt32(resultTable, 0, "dev_uid");
                devType = ValueValidate.GetDevTypeFromDevUid(devuid);
                devID = ValueValidate.GetDevIDFromDevUid(devuid);
                unitID = Sql.ParseByte(resultTable, 0, "unit_id");
                chlID = Sql.ParseByte(resultTable, 0, "chl_id");
                nTestID = Sql.ParseUInt32(resultTable, 0, "test_id");

                string strTableName = string.Empty;
                if (svrVer >= ServerVersion.V_800)
                {
                    strTableName = Common.MySql.LookForTableName(svrIP, (DevType.type)devType, devID, unitID, chlID, nTestID);
                    if (string.IsNullOrWhiteSpace(strTableName))
                    {
                        return;
                    }
                }

                if (devType >= (byte)DevType.type.SINGLE_PLUS_SERIES)
                {
                    // Plus source rows come sorted by log_seq_id descending, and each is inserted
                    // at index 0, so they end up in ascending order at the front of the list.
                    sql = "select * from h_log_mid85" + strTableName + " where dev_uid = " + ValueValidate.MakeDevUid(devType, devID) + " and chl_id = " + chlID + " and test_id = " + nTestID + " order by log_seq_id desc";
                    var resultTable85 = MySqlHelper.Execute(svrIP, sql);

                    for (int i = 0; i < resultTable85.Count; i++)
                    {
                        uint logCode = Sql.ParseUInt32(resultTable85, i, "log_code");
                        var tempLogLeaver = LogLeaver.ALL;
                        if (DevLog.GetInstance().DicLogsPlus.ContainsKey(logCode))
                        {
                            tempLogLeaver = DevLog.GetInstance().DicLogsPlus[logCode].LogLeaverr;
                        }
                        if (LogLevel != LogLeaver.ALL && LogLevel != tempLogLeaver)
                        {
                            continue;
                        }

                        var record = new DevLogRecord();
                        record.DevType = (DevType.type)devType;
                        record.DevID = devID;
                        record.ChlID = Sql.ParseInt32(resultTable85, i, "chl_id");
                        record.Time = Sql.ParseDateTime(resultTable85, i, "test_atime");
                        record.LogCode = Sql.ParseUInt32(resultTable85, i, "log_code");
                        record.Value1 = (float)Sql.ParseUInt64(resultTable85, i, "value1");
                        record.Value2 = (float)Sql.ParseUInt64(resultTable85, i, "value2");
                        record.Value3 = (float)Sql.ParseUInt64(resultTable85, i, "value3");
                        record.Value4 = (float)Sql.ParseUInt64(resultTable85, i, "value4");
                        record.Value5 = (float)Sql.ParseUInt64(resultTable85, i, "value5");

                        listDevLog.Insert(0, record);
                    }
                }
                else
                {
                    sql = "select * from h_log_mid" + strTableName + " where dev_uid = " + ValueValidate.MakeDevUid(devType, devID)
                         + " and unit_id = " + unitID + " and chl_id = " + chlID + " and test_id = " + nTestID + " group by seq_id,test_atime,test_ir";
                    var resultTable857 = MySqlHelper.Execute(svrIP, sql);
                    // Rows are walked from last to first and inserted at index 0, so they keep the
                    // query's order at the front of the list.
                    for (int i = resultTable857.Count - 1; i >= 0; i--)
                    {
                        devuid = Sql.ParseUInt32(resultTable857, i, "dev_uid");
                        uint logCode = Sql.ParseUInt32(resultTable857, i, "test_ir");
                        var tempLogLeaver = LogLeaver.ALL;
                        if (DevLog.GetInstance().DicLogs.ContainsKey(logCode))
                        {
                            tempLogLeaver = DevLog.GetInstance().DicLogs[logCode].LogLeaverr;
                        }

                        var record = new DevLogRecord();
                        if (LogLevel != LogLeaver.ALL && LogLevel != tempLogLeaver)
                        {
                            continue;
                        }
                        record.DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(devuid);
                        record.DevID = ValueValidate.GetDevIDFromDevUid(devuid);
                        record.UnitID = Sql.ParseByte(resultTable857, i, "unit_id");
                        record.ChlID = Sql.ParseInt32(resultTable857, i, "chl_id");
                        record.Time = Sql.ParseDateTime(resultTable857, i, "test_atime");
                        record.LogCode = Sql.ParseUInt32(resultTable857, i, "test_ir");
                        record.CEng = Sql.ParseUInt64(resultTable857, i, "test_engchg");
                        record.DEng = Sql.ParseUInt64(resultTable857, i, "test_engdchg");
                        record.Volt = Sql.ParseInt32(resultTable857, i, "test_vol");
                        record.Curr = Sql.ParseInt32(resultTable857, i, "test_cur");
                        record.TestID = Sql.ParseUInt32(resultTable857, i, "test_id");
                        record.CCap = Sql.ParseUInt64(resultTable857, i, "test_capchg");
                        record.DCap = Sql.ParseUInt64(resultTable857, i, "test_capdchg");

                        listDevLog.Insert(0, record);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Reads one undated table for the type: log_mid for realtime and h_log_mid for history.
        /// </summary>
        private List<DevLogRecord> GetDevLog(LogSearchModel queryCnd, byte btDevType)
        {
            var listNewDevLog = new List<DevLogRecord>();
            try
            {
                if (queryCnd.RealTimeDevLog)
                {
                    listNewDevLog = GetSingleTableLog(queryCnd, btDevType, "log_mid");
                }
                else
                {
                    listNewDevLog = GetSingleTableLog(queryCnd, btDevType, "h_log_mid");
                }
                return listNewDevLog;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetDevLog()" + ex.ToString());
                return listNewDevLog;
            }
        }

        /// <summary>
        /// Reads the dated history tables, h_log_mid plus each name from GetAllTableName, for one
        /// type. As in DoHisSelect, names start with yyyyMMdd, and the first table dated before the
        /// start hour is still read before the loop stops. A name that does not begin with a date
        /// throws, and the catch returns what was gathered.
        /// </summary>
        private List<DevLogRecord> GetDevLog800(LogSearchModel queryCnd, byte btDevType)
        {
            var listNewDevLog = new List<DevLogRecord>();
            try
            {
                bool bLook = true;
                var listNewLogTableName = new List<string>();
                var svrIP = queryCnd.SvrIP;

                List<string> tableNames = Common.MySql.GetAllTableName(svrIP);

                bool bRealTimeDevLog = queryCnd.RealTimeDevLog;

                DateTime startTime = new DateTime(
                    queryCnd.StartTime.Year,
                    queryCnd.StartTime.Month,
                    queryCnd.StartTime.Day,
                    queryCnd.StartTime.Hour,
                    0, 0);

                foreach (var tableName in tableNames)
                {
                    if (!bLook)
                    {
                        break;
                    }
                    if (startTime != DateTime.MinValue && !string.IsNullOrWhiteSpace(tableName) && !bRealTimeDevLog)
                    {
                        int year = int.Parse(tableName.Substring(0, 4));
                        int month = int.Parse(tableName.Substring(4, 2));
                        int day = int.Parse(tableName.Substring(6, 2));

                        double days = (new DateTime(year, month, day) - startTime).TotalDays;
                        if (days < 0)
                        {
                            bLook = false;
                        }
                    }
                    listNewDevLog.AddRange(GetSingleTableLog(queryCnd, btDevType, $"h_log_mid" + tableName));
                }
                return listNewDevLog;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetDevLog()" + ex.ToString());
                return listNewDevLog;
            }
        }

        /// <summary>
        /// Queries one log table for one type, with optional device, unit and channel filters and
        /// widened hour bounds for history. A group by drops duplicate rows, and results come in
        /// ascending time order. Rows are mapped to DevLogRecord after the level filter, where
        /// codes missing from DicLogs count as ALL.
        /// </summary>
        private List<DevLogRecord> GetSingleTableLog(LogSearchModel queryCnd, byte btDevType, string strTableName)
        {
            var listNewDevLog = new List<DevLogRecord>();
            try
            {
                ushort devId = 0;
                string cmd = string.Empty;
                ushort.TryParse(queryCnd.DevID, out devId);
                LogLeaver LogLevel = queryCnd.DevLogLevel;
                bool bRealTimeDevLog = queryCnd.RealTimeDevLog;
                cmd = "select * from " + strTableName + " where ";
                if (!string.IsNullOrWhiteSpace(queryCnd.DevID))
                {
                    cmd += " dev_uid = " + ValueValidate.MakeDevUid(btDevType, devId).ToString();
                }
                else
                {
                    cmd += " dev_uid > " + ValueValidate.MakeDevUid((byte)btDevType, 0).ToString()
                        + " and dev_uid < " + ValueValidate.MakeDevUid((byte)(btDevType + 1), 0).ToString();
                }
                if (!string.IsNullOrWhiteSpace(queryCnd.UnitID))
                {
                    cmd += " and unit_id = " + ToSqlNumber(queryCnd.UnitID);
                }
                if (!string.IsNullOrWhiteSpace(queryCnd.ChlID))
                {
                    cmd += " and chl_id = " + ToSqlNumber(queryCnd.ChlID);
                }
                DateTime startTime = new DateTime(
                    queryCnd.StartTime.Year,
                    queryCnd.StartTime.Month,
                    queryCnd.StartTime.Day,
                    queryCnd.StartTime.Hour,
                    0, 0);

                DateTime endTime = new DateTime(
                    queryCnd.EndTime.Year,
                    queryCnd.EndTime.Month,
                    queryCnd.EndTime.Day,
                    queryCnd.EndTime.Hour,
                    59,
                    59);

                if (!bRealTimeDevLog)
                {
                    AddSqlCndTime(ref cmd, startTime, "test_atime", " >= ");
                    AddSqlCndTime(ref cmd, endTime, "test_atime", " <= ");
                }
                cmd += " group by dev_uid,unit_id,chl_id,test_id,seq_id,test_atime,test_ir";
                cmd += " ORDER BY test_atime ASC,dev_uid ASC,unit_id ASC,chl_id ASC,step_id ASC";
                var logData = MySqlHelper.Execute(queryCnd.SvrIP, cmd);
                for (int i = 0; i < logData.Count; i++)
                {
                    uint tempDevUid = Sql.ParseUInt32(logData, i, "dev_uid");
                    uint logCode = Sql.ParseUInt32(logData, i, "test_ir");
                    var tempLogLeaver = LogLeaver.ALL;
                    if (DevLog.GetInstance().DicLogs.ContainsKey(logCode))
                    {
                        tempLogLeaver = DevLog.GetInstance().DicLogs[logCode].LogLeaverr;
                    }

                    var record = new DevLogRecord();
                    if (LogLevel != LogLeaver.ALL && LogLevel != tempLogLeaver)
                    {
                        continue;
                    }
                    record.DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(tempDevUid);
                    record.DevID = ValueValidate.GetDevIDFromDevUid(tempDevUid);
                    record.UnitID = Sql.ParseByte(logData, i, "unit_id");
                    record.ChlID = Sql.ParseInt32(logData, i, "chl_id");
                    record.Time = Sql.ParseDateTime(logData, i, "test_atime");
                    record.LogCode = Sql.ParseUInt32(logData, i, "test_ir");
                    record.CEng = Sql.ParseUInt64(logData, i, "test_engchg");
                    record.DEng = Sql.ParseUInt64(logData, i, "test_engdchg");
                    record.Volt = Sql.ParseInt32(logData, i, "test_vol");
                    record.Curr = Sql.ParseInt32(logData, i, "test_cur");
                    record.TestID = Sql.ParseUInt32(logData, i, "test_id");
                    record.CCap = Sql.ParseUInt64(logData, i, "test_capchg");
                    record.DCap = Sql.ParseUInt64(logData, i, "test_capdchg");

                    listNewDevLog.Add(record);
                }

                return listNewDevLog;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetDevLog()" + ex.ToString());
                return listNewDevLog;
            }
        }

        /// <summary>
        /// Fills a record's message and level from the log dictionary of its type family. Plus
        /// types use DicLogsPlus with Value1 to Value5, 9S types use DicLogs9, and others use
        /// DicLogs with energies, voltage and current. The current is divided by ten, so 125 is
        /// passed as 12.5. Unknown codes show the undefined-log text with the code, in hex for the
        /// last family; for example, 255 shows as 0xFF.
        /// </summary>
        private void SetDevLogLevelAndMsg(DevLogRecord log)
        {
            string text = string.Empty;
            LogLeaver tempLogLeaver = LogLeaver.ALL;
            uint nLogCode = log.LogCode;
            var langType = WinConfigPlatform.GetRealCurrentLanguage();
            if (DevType.IsPlus(log.DevType))
            {
                if (DevLog.GetInstance().DicLogsPlus.ContainsKey(nLogCode))
                {
                    text = DevLog.GetInstance().DicLogsPlus[nLogCode].Text(nLogCode, langType,
                        log.Value1, log.Value2, log.Value3, log.Value4, log.Value5);
                    tempLogLeaver = DevLog.GetInstance().DicLogsPlus[nLogCode].LogLeaverr;
                }
                else
                {
                    text = $"{Resource.undefineLog}：{nLogCode}";
                }
            }
            else if (DevType.Is9S(log.DevType))
            {
                if (DevLog.GetInstance().DicLogs9.ContainsKey(nLogCode))
                {
                    text = DevLog.GetInstance().DicLogs9[nLogCode].Text(nLogCode, langType,
                        log.Value1, log.Value2, log.Value3, log.Value4, log.Value5);
                    tempLogLeaver = DevLog.GetInstance().DicLogs9[nLogCode].LogLeaverr;
                }
                else
                {
                    text = $"{Resource.undefineLog}：{nLogCode}";
                }
            }
            else
            {
                if (DevLog.GetInstance().DicLogs.ContainsKey(nLogCode))
                {
                    text = DevLog.GetInstance().DicLogs[nLogCode].Text(nLogCode, langType, log.CEng, log.DEng,
                        log.Volt, log.Curr / 10.0);
                    tempLogLeaver = DevLog.GetInstance().DicLogs[nLogCode].LogLeaverr;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        text = $"{Resource.undefineLog}：0x{nLogCode:X}";
                    }
                }
            }
            // The level is set to ALL first and then to the real value, the same toggle used for
            // DevLogLevel on a language change. A setter that skips equal values still reports a
            // change, unless the real level is ALL.
            log.LogLevel = LogLeaver.ALL;
            log.LogLevel = tempLogLeaver;
            log.Message = text;
        }

        /// <summary>
        /// Creates a curve for one axis type and registers it in the list that GetAllLogDataEx
        /// fills. It returns the curve so the caller can read its data by row.
        /// </summary>
        private CurveDatas AddLine(List<CurveDatas> listCurveData, AxisType t)
        {
            var line = new CurveDatas(new CurveLineParam { AxisType = t });
            listCurveData.Add(line);
            return line;
        }

        /// <summary>
        /// Adds a key comparison against 'yyyy-MM-dd HH:mm:ss' unless the time is MinValue or
        /// MaxValue, which mean no bound. Fields are padded to two digits, so 9:05:03 is written as
        /// 09:05:03. A non-empty condition gets and before the new clause.
        /// </summary>
        private void AddSqlCndTime(ref string strCnd, DateTime dateTime, string strKey, string strCompare)
        {
            if (dateTime != DateTime.MaxValue && dateTime != DateTime.MinValue)
            {
                if (strCnd.Length > 0)
                {
                    strCnd += " and ";
                }
                string strValue = dateTime.Year.ToString() + "-"
                    + dateTime.Month.ToString("D2") + "-"
                    + dateTime.Day.ToString("D2") + " "
                    + dateTime.Hour.ToString("D2") + ":"
                    + dateTime.Minute.ToString("D2") + ":"
                    + dateTime.Second.ToString("D2");
                strCnd += " " + strKey + " " + strCompare + " '" + strValue + "'";
            }
        }

        /// <summary>
        /// Unlike AddSqlCndTime, this always adds the comparison and skips no special values.
        /// </summary>
        public void AddSqlCndLongCompare(ref string strCnd, long value, string strKey, string strCompare)
        {
            if (strCnd.Length > 0)
            {
                strCnd += " and ";
            }
            strCnd += " " + strKey + " " + strCompare + " " + value.ToString() + " ";
        }

        #endregion

        /// <summary>
        /// Compares the current client by reference with the one seen last time. When they differ,
        /// all shown results are cleared, which also happens on the first call that has a client.
        /// It then stores the client and sets Is9s from whether it is a Client9, which changes the
        /// search path.
        /// </summary>
        public void CheckClientChanged()
        {
            if (!ReferenceEquals(_client, RuntimeData.CurrClient))
            {
                HisRecords?.Clear();
                DevLogs.Clear();
                LocalLogs.Clear();
            }

            _client = RuntimeData.CurrClient;
            Is9s = (_client is Client9);
        }



        #region INotifyPropertyChanged implementation

        /// <summary>
        /// field: NonSerialized keeps the event's delegate field out of binary serialization, so
        /// subscribers are not serialized with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
