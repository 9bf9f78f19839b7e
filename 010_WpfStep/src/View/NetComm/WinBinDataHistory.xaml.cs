/*
 * A WPF window that queries stored binary data history records for a chosen device type, device,
 * unit and channel over a date range, lists them, and shows the selected record decoded in the
 * embedded ucTabBinDataEdit control in read-only redisplay mode. The constructor fills the device
 * type list, and the Loaded handler binds the window to itself, prepares the child control and
 * runs a first query. QueryBinDataHistory builds one SQL string per year and hands the list to a
 * background thread. That thread, in QueryBinDataLog, fetches the rows, wraps each in
 * BinDataHisItemModel, numbers them and selects the first. Setting the selection decodes that
 * record's bytes and pushes the result to the child control through its dispatcher.
 */
using Common;
using Common.Resource;
using PropertyChanged;
using Steps;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using WpfCommon;
using WpfControl.Utils;
using static Common.BTS;
using static Common.LogFile;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// WinBinDataHistory.xaml 的交互逻辑
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public partial class WinBinDataHistory
    {
        #region Property
        /// <summary>
        /// Every setter in this region returns early when the new value equals the old one, so
        /// assigning an equal value changes nothing; the AddINotifyPropertyChangedInterface
        /// attribute supplies the change notification that the bindings rely on.
        /// </summary>
        private WinStartType _startType;
        public WinStartType StartType
        {
            get { return _startType; }
            set
            {
                if (_startType == value)
                {
                    return;
                }

                _startType = value;
            }
        }
        /// <summary>
        /// A null, empty or whitespace value is not rejected here; QueryBinDataLog then falls back
        /// to 127.0.0.1.
        /// </summary>
        private string _serverIP;
        public string ServerIP
        {
            get { return _serverIP; }
            set
            {
                if (string.Equals(_serverIP, value, StringComparison.Ordinal))
                {
                    return;
                }

                _serverIP = value;
            }
        }
        /// <summary>
        /// DevID, UnitID and ChlID are passed unchanged into BinDataHistory.GetQuerySql for each
        /// year queried.
        /// </summary>
        private string _devID;
        public string DevID
        {
            get { return _devID; }
            set
            {
                if (string.Equals(_devID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _devID = value;
            }
        }
        private string _unitID;
        public string UnitID
        {
            get { return _unitID; }
            set
            {
                if (string.Equals(_unitID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _unitID = value;
            }
        }
        private string _chlID;
        public string ChlID
        {
            get { return _chlID; }
            set
            {
                if (string.Equals(_chlID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _chlID = value;
            }
        }
        /// <summary>
        /// Converted to text through Common.DevType.Text before it goes into the SQL.
        /// </summary>
        private DevType.type _devType;
        public DevType.type DevType
        {
            get { return _devType; }
            set
            {
                if (_devType == value)
                {
                    return;
                }

                _devType = value;
            }
        }
        /// <summary>
        /// Filled by Init from Common.DevType.HisSearchDevType.
        /// </summary>
        private ObservableCollection<DevType.type> _devTypeList;
        public ObservableCollection<DevType.type> DevTypeList
        {
            get { return _devTypeList; }
            set
            {
                if (Equals(DevTypeList, value))
                {
                    return;
                }

                _devTypeList = value;
            }
        }
        /// <summary>
        /// Defaults to 1 January 2020. Only the date part matters, because queries read StartTime,
        /// not this value.
        /// </summary>
        private DateTime _startTime = new DateTime(2020, 1, 1);
        public DateTime StartTimeDisplay
        {
            get { return _startTime; }
            set
            {
                if (DateTime.Equals(_startTime, value))
                {
                    return;
                }

                _startTime = value;
            }
        }
        /// <summary>
        /// Captured when the window object is created, so the default range ends on the day the
        /// window was constructed.
        /// </summary>
        private DateTime _endTime = DateTime.Now;
        public DateTime EndTimeDisplay
        { 
            get { return _endTime; }
            set
            {
                if (DateTime.Equals(_endTime, value))
                {
                    return;
                }

                _endTime = value;
            }
        }

        /// <summary>
        /// Truncates to midnight; a display value of 2023-05-10 14:30 gives 2023-05-10 00:00:00.
        /// </summary>
        public DateTime StartTime
        {
            get { return new DateTime(StartTimeDisplay.Year, StartTimeDisplay.Month, StartTimeDisplay.Day, 0, 0, 0); }
        }
        /// <summary>
        /// Extends to 23:59:59 of the chosen day, so picking the same day for start and end still
        /// gives StartTime &lt; EndTime and passes the check in btnQuery_Click.
        /// </summary>
        public DateTime EndTime
        {
            get { return new DateTime(EndTimeDisplay.Year, EndTimeDisplay.Month, EndTimeDisplay.Day, 23, 59, 59); }
        }

        /// <summary>
        /// The query thread replaces this collection with a new instance on each query instead of
        /// clearing it.
        /// </summary>
        private ObservableCollection<BinDataHisItemModel> _binDataLog = new ObservableCollection<BinDataHisItemModel>();
        public ObservableCollection<BinDataHisItemModel> BinDataLogList
        {
            get { return _binDataLog; }
            set
            {
                if (Equals(BinDataLogList, value))
                {
                    return;
                }

                _binDataLog = value;
            }
        }

        private BinDataHisItemModel _selectedBinData = null;
        public BinDataHisItemModel SelectedBinDataLog
        {
            get { return _selectedBinData; }
            set
            {
                if (Equals(_selectedBinData, value))
                {
                    return;
                }

                // Runs only on a real change, so selecting the already selected item does not
                // decode it again.
                _selectedBinData = value;
                OnSelectedBinDataLogChanged();
            }
        }

        /// <summary>
        /// Starts true, is set true before each query and is reset in the finally block of
        /// QueryBinDataLog.
        /// </summary>
        private bool _isLoading = true;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
            }
        }

        /// <summary>
        /// The same dictionary instance is handed to ucTabBinDataEdit in the Loaded handler;
        /// assigning a new dictionary here later does not change the reference the control already
        /// holds.
        /// </summary>
        private Dictionary<NetCommItem.Type, int> _dicCount = new Dictionary<global::Steps.NetCommItem.Type, int>();
        public Dictionary<NetCommItem.Type, int> DicCount
        {
            get
            {
                return _dicCount;
            }
            set
            {
                if (Equals(DicCount, value))
                {
                    return;
                }

                _dicCount = value;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Init fills DevTypeList before the window is shown; control setup and the first query
        /// wait for Loaded, when ucTabBinDataEdit is part of the loaded tree.
        /// </summary>
        public WinBinDataHistory()
        {
            InitializeComponent();
            Loaded += WinBinDataHistory_Loaded;
            Init();
        }

        private void WinBinDataHistory_Loaded(object sender, RoutedEventArgs e)
        {
            // The window is its own binding source, so the XAML binds directly to the properties
            // above.
            DataContext = this;
            try
            {
                // The child control gets empty CAN and RS485 DBC lists, redisplay mode and editing
                // disabled before its Init call, so it starts in a read-only state.
                ucTabBinDataEdit.ListCanDbc = new List<Common.DBC>();
                ucTabBinDataEdit.ListRs485 = new List<Common.DBC>();
                ucTabBinDataEdit.ShowType = WinBinData.ShowMode.Redisplay;
                ucTabBinDataEdit.EnableEdit = false;
                ucTabBinDataEdit.DicCount = DicCount;
                ucTabBinDataEdit.Init();
                // First query uses the default range, 2020-01-01 through the construction date,
                // and empty IDs unless set earlier.
                QueryBinDataHistory();
            }
            catch (Exception ex)
            {
                LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            try
            {
                // A new collection replaces any earlier one each time Init runs.
                DevTypeList = new ObservableCollection<DevType.type>();
                foreach (DevType.type type in Common.DevType.HisSearchDevType)
                {
                    DevTypeList.Add(type);
                }
            }
            catch (Exception ex)
            {
                LogErr(ex.ToString());
            }
        }
        
        #endregion

        #region 内部方法

        private void OnSelectedBinDataLogChanged()
        {
            try
            {
                // A null selection returns early and leaves the previously decoded data on screen.
                if (SelectedBinDataLog == null)
                {
                    return;
                }

                byte[] binData = SelectedBinDataLog.BinData;
                // The new list and SMBUS are passed to DBCDecode.DecodeBinData and then to
                // RefreshBinData, so the decode result travels through these two objects rather
                // than a return value.
                List<Common.DBC> listDbc = new List<Common.DBC>();

                SMBUS smbus = new SMBUS();
                DBCDecode.DecodeBinData(binData, listDbc, smbus);

                // This method also runs on the query thread when QueryBinDataLog selects the first
                // row, so the control update is marshalled to the control's dispatcher.
                ucTabBinDataEdit.Dispatcher.Invoke(new Action(() =>
                {
                    ucTabBinDataEdit.RefreshBinData(listDbc, smbus);
                }));
            }
            catch (Exception ex)
            {
                LogErr(ex.ToString());
            }
        }

        public void QueryBinDataHistory()
        {
            try
            {
                List<string> listSql = new List<string>();
                int startYear = StartTime.Year;
                int endYear = EndTime.Year;

                // One SQL string per year, newest first; a range 2021-03-01 to 2023-02-01 calls
                // GetQuerySql for 2023, 2022 and 2021 with the same full start and end times, and
                // blank results are skipped.
                for (int i = endYear; i >= startYear; i--)
                {
                    string sql = BinDataHistory.GetQuerySql(i, Common.DevType.Text(DevType), DevID, UnitID, ChlID, StartTime, EndTime);
                    if (!string.IsNullOrWhiteSpace(sql))
                    {
                        listSql.Add(sql);
                    }
                }

                // With no usable SQL the method returns before IsLoading is touched.
                if (listSql.Count == 0)
                {
                    return;
                }

                IsLoading = true;
                // While an earlier query thread is still alive, no new thread starts and this
                // request is dropped; IsLoading is still set true and is cleared when the running
                // thread finishes.
                if (_queryThread == null || !_queryThread.IsAlive)
                {
                    _queryThread = new Thread(QueryBinDataLog);
                    _queryThread.IsBackground = true;
                    _queryThread.Start(listSql);
                }
            }
            catch (Exception ex)
            {
                LogErr(ex.ToString());
            }
        }

        public void QueryBinDataLog(object obj)
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language, null, false);

                // The `as` cast yields null if the thread argument is not a List<string>, and that
                // null goes on to BinDataHistory.QueryBinDataLog.
                List<string> listSql = obj as List<string>;

                string ip = "127.0.0.1";
                if (!string.IsNullOrWhiteSpace(ServerIP))
                {
                    ip = ServerIP;
                }
                List<BinDataHistory.BinDataLog> listLog = BinDataHistory.QueryBinDataLog(ip, listSql);
                List<BinDataHisItemModel> tempList = new List<BinDataHisItemModel>();
                foreach (var item in listLog)
                {
                    tempList.Add(new BinDataHisItemModel(item));
                }
                // A fresh collection is built from the wrapped rows and assigned whole, replacing
                // the old list.
                BinDataLogList = new ObservableCollection<BinDataHisItemModel>(tempList);

                // Numbers rows from 1 in the order returned; three rows get "1", "2" and "3".
                RefreshIndex();
                if (BinDataLogList.Count > 0)
                {
                    // Selecting the first row triggers OnSelectedBinDataLogChanged, so the newest
                    // result is decoded without user action.
                    SelectedBinDataLog = BinDataLogList[0];
                }
            }
            catch(ThreadAbortException tae)
            {
                LogErr("QueryBinDataLog()" + tae.ToString());
            }
            catch (Exception ex)
            {
                LogErr(ex.ToString());
            }
            finally
            {
                // Runs on success, failure or abort, so the loading flag always ends false once
                // the thread exits this method.
                IsLoading = false;
            }
            
        }

        private void RefreshIndex()
        {
            try
            {
                if (BinDataLogList != null)
                {
                    for (int i = 0; i < BinDataLogList.Count; i++)
                    {
                        BinDataLogList[i].Index = (i + 1).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogErr(ex.ToString());
            }
        }
        #endregion

        #region 界面事件

        private Thread _queryThread;
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Rejects only a start date later than the end date, because of the midnight and
                // 23:59:59 widening; the error text comes from the shared resource strings.
                if (StartTime >= EndTime)
                {
                    MessageBoxEx.ShowError(Resource.EndLessThanStartTimeNotQuery, Resource.error);
                    return;
                }

                QueryBinDataHistory();
            }
            catch (Exception ex)
            {
                LogErr(ex.ToString());
            }
        }


        #endregion
    }

    /// <summary>
    /// Wraps one BinDataHistory.BinDataLog for a list row. Every field except Index reads through
    /// the wrapped log with `?.`, so a null log gives null for DevID, UnitID, ChlID, Time and
    /// BinData.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class BinDataHisItemModel
    {
        /// <summary>
        /// The only settable field, assigned by RefreshIndex after each query.
        /// </summary>
        private string _index;
        public string Index
        {
            get { return _index; }
            set
            {
                if (string.Equals(_index, value, StringComparison.Ordinal))
                {
                    return;
                }

                _index = value;
            }
        }
        public string DevID
        {
            get
            {
                return _bindataLog?.DevID.ToString();
            }
        }
        public string UnitID
        {
            get
            {
                return _bindataLog?.UnitID.ToString();
            }
        }
        public string ChlID
        {
            get
            {
                return _bindataLog?.ChlID.ToString();
            }
        }
        public string Time
        {
            get
            {
                // Formats with a 24-hour clock, e.g. 2023-05-10 14:30:05.
                return _bindataLog?.Time.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public byte[] BinData
        {
            get
            {
                // Returns the wrapped array itself, which OnSelectedBinDataLogChanged passes
                // straight to DBCDecode.DecodeBinData.
                return _bindataLog?.BinData;
            }
        }

        private BinDataHistory.BinDataLog _bindataLog;

        public BinDataHisItemModel(BinDataHistory.BinDataLog binDataLog)
        {
            _bindataLog = binDataLog;
        }
    }
}
