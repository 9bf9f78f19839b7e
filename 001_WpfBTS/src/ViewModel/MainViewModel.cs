/*
 * Serves as the single view model for the main window. It builds the server tree from the
 * configured server addresses and creates one network client per server. It then routes the
 * messages those clients raise into the device tree, the channel panel, notices, backup tasks and
 * database records. The constructor wires the child view models (login, search, device tree,
 * channel panel, display settings, backup) and starts a one-second timer that drives their
 * periodic refresh. Client connections report through CurrentClient_OnLineMsg and Client9
 * connections through CurrentClient_OnLineMsg9s, and both write into the same tree nodes and into
 * shared RuntimeData state such as the client lists, CurrClient and CurrNode. Instance must first
 * be read after RuntimeData.SysConfig is loaded, because the constructor reads it throughout.
 */
using JalraVel.Views;
using BTSCS;
using BTSPLUS;
using BTSService.Services;
using Common;
using Common.Nda;
using Common.Resource;
using CommonProto;
using Infrastructure.Core;
using Infrastructure.Utils;
using Network;
using Newtonsoft.Json;
using NwCaliUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using WpfBTS.Models;
using WpfBTS.Utils;
using WpfBTS.View;
using WpfBTSDALib.Models;
using WpfBTSDALib.ViewModel;
using WpfCommon;
using WpfCommon.Management;
using WpfCommon.Models;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// Singleton view model: the constructor is private and Instance creates the only object on
    /// first access.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Guards the lazy creation in Instance; since it is public, other code can lock on the
        /// same object.
        /// </summary>
        public static readonly object syncLock = new object();
        private static MainViewModel _instance;

        /// <summary>
        /// Calibration window, created on the first Calibration click in ToolMenuCmd and reused
        /// afterwards, so its state carries over between openings.
        /// </summary>
        private NwCaliUI.NwCaliUI NwCaliWindow;

        /// <summary>
        /// Notices shown in the notice window. AddNotive inserts at the front, and
        /// NotiveList_CollectionChanged recounts unread entries on every change.
        /// </summary>
        private ThreadSafeObservableCollection<NotiveListModel> notiveList = new ThreadSafeObservableCollection<NotiveListModel>();
        private string versions = "8.0.0.463 (R3)2020.11.27 未注册 (DEBUG)";
        private WinDataBackUpViewModel dataBackUpViewModel = null;
        private JalraVel.ViewModels.UcUserLoginViewModel _loginViewModel = null;
        private UcSearchDataViewModel _searchDataViewModel = null;
        private WinADViewModel aDViewModel = null;
        private DisplayItemType _chlDisplayType;
        private UcChlDisplaySettingViewModel chlDisplaySettingVm = null;
        private UcDeviceTreeViewModel devTreeViewModel = null;
        private UcChannelPanelViewModel chlPanelVeiwModel = null;
        /// <summary>
        /// Replaced as a whole by RefreshFanStates rather than edited in place, so bindings learn
        /// of new data through the FanStates setter.
        /// </summary>
        private List<FanStateModel> fanStates = null;
        private bool isDebug = false;
        private Common.SysConfigParam.Language_Tpye _languageType;
        private bool isOpenBeep;
        private bool fanShow;
        private bool backupShow = false;
        private bool downloadShow = false;
        private int _notiveCount = 0;
        private bool showChlDisplaySetting;
        private bool curNodeIsLocal = false;
        private bool haveUpdate = false;
        /// <summary>
        /// One-second timer built in InitTimerRefresh. Being a System.Timers.Timer, it raises
        /// Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer _timerRefresh = null;
        /// <summary>
        /// Pop-up windows opened from BottomMenuBtnCmd. Each field keeps the last window, so a
        /// second click brings it forward instead of opening another one, until it is closed.
        /// </summary>
        private WinDataBackupView _backupView = null;
        private WinFanStateView _fanView = null;
        private WinNotiveView _notiveView = null;
        private WinADView _ADView = null;

        /// <summary>
        /// Tick counter for TimerRefresh_Elapsed, which clears memory whenever the counter is a
        /// multiple of 300.
        /// </summary>
        private int timerIndex = 0;
        /// <summary>
        /// Set only through Restart.
        /// </summary>
        private bool isRestart = false;
        /// <summary>
        /// Null until the first Xwj list arrives. Both OnGetXwjSn list overloads create it then,
        /// and they clear and refill it on each later call.
        /// </summary>
        private ThreadSafeObservableCollection<XwjInfoModel> xwjSnList = null;
        /// <summary>
        /// Takes the lock on every read, not only the first, so two threads reading at once during
        /// start-up still get one shared object.
        /// </summary>
        public static MainViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new MainViewModel();
                    }
                    return _instance;
                }
            }
        }
        /// <summary>
        /// The order of steps matters. DevTreeViewModel must exist before LoadSvrTree adds server
        /// nodes to it, and ChlPanelVeiwModel exists before the timer starts so early ticks can
        /// refresh it. The bottom-status flags come from SysConfig.BottomStatusList, and the
        /// channel layout is translated from the saved ViewType.
        /// </summary>
        private MainViewModel()
        {
            Versions = RuntimeData.ClientVersion;
            // Loads the hidden settings window before anything else reads or shows it.
            InitSysConfigPlatform();
            FanShow = RuntimeData.SysConfig.BottomStatusList.Contains(BottomStatusType.Fan);
            BackupShow = RuntimeData.SysConfig.BottomStatusList.Contains(BottomStatusType.Backup);
            DownloadShow = RuntimeData.SysConfig.BottomStatusList.Contains(BottomStatusType.Download);
            DownloadUtil.Instance.InitDownloadUnit();
            LoginViewModel = JalraVel.ViewModels.UcUserLoginViewModel.Instance;
            // After each successful login, user and device version information is uploaded in the
            // background.
            LoginViewModel.LoginSuccessEvent += () =>
            {
                UploadUserDevInfo();
            };
            SearchDataViewModel = new UcSearchDataViewModel();
            ADViewModel = new WinADViewModel();
            NotiveList.CollectionChanged += NotiveList_CollectionChanged;
            // Maps the saved view type to a panel layout. Values not listed here, including
            // ListDetailView, fall to DisplayItemType_List_Detail. SaveViewType does the reverse
            // mapping.
            switch (RuntimeData.SysConfig.ViewType)
            {
                case Common.SysConfigParam.View_Type.ListView:
                    ChlDisplayType = DisplayItemType.List;
                    break;
                case Common.SysConfigParam.View_Type.CardView:
                    ChlDisplayType = DisplayItemType.DisplayItemType_Card;
                    break;
                case Common.SysConfigParam.View_Type.DetailView:
                    ChlDisplayType = DisplayItemType.DisplayItemType_Detail;
                    break;
                default:
                    ChlDisplayType = DisplayItemType.DisplayItemType_List_Detail;
                    break;
            }
            // The detail layout hides the display-setting panel and every other layout shows it;
            // ChangedChlDisplayTypeCmd applies the same rule on later switches.
            if (ChlDisplayType==DisplayItemType.DisplayItemType_Detail)
            {
                ShowChlDisplaySetting = false;
            }
            else
            {
                ShowChlDisplaySetting = true;
            }
            // The panel view model receives the layout at creation, and its right-click menu
            // reports to ChlPanel_RightMenu.
            ChlPanelVeiwModel = new UcChannelPanelViewModel(ChlDisplayType);
            ChlPanelVeiwModel.RightMenuAction += ChlPanel_RightMenu;
            DevTreeViewModel = new UcDeviceTreeViewModel();
            // Selecting a tree node switches RuntimeData.CurrClient and CurrNode, and adding a
            // server in the tree creates a client for it.
            DevTreeViewModel.SelectedNodeChanged += DevTreeSelectedNodeChanged;
            DevTreeViewModel.AddSvrAction += DevTreeViewModel_AddSvrAction;
            InitTimerRefresh();
            ChlDisplaySettingVm = new UcChlDisplaySettingViewModel();
            ChlDisplaySettingVm.ChannelDisplaySettingChanged += ChlDisplaySettingVm_ChannelDisplaySettingChanged;
            // Creates a tree node and a client for each configured server. It needs
            // DevTreeViewModel, which exists by now, and runs before the backup view model is
            // built.
            LoadSvrTree();
            DataBackUpViewModel = new WinDataBackUpViewModel();
        }

        /// <summary>
        /// Recounts unread notices on every add, remove or reset, so NotiveCount stays in step with
        /// the list; with five notices of which two are read, NotiveCount becomes 3.
        /// </summary>
        private void NotiveList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotiveCount = NotiveList.Where(m => m.IsRead == false).Count();
        }

        /// <summary>
        /// Handles the channel right-click menu. Only the log item acts: it switches the search
        /// view to real-time device logs for the first selected channel and runs the search. It
        /// then raises OpenLogSearchEvent so the view can show the result. An empty selection does
        /// nothing.
        /// </summary>
        private void ChlPanel_RightMenu(ChlRightMenuItem obj, List<Channel> chls)
        {
            if (!chls.Any())
            {
                return;
            }
            if (obj.Type == SysConfigParam.RightMenuType.ColumnMenu_Log)
            {
                SearchDataViewModel.IsOpen = true;
                SearchDataViewModel.SearchType = SearchViewType.Log;
                SearchDataViewModel.LogSearch.IsLoaclLog = false;
                SearchDataViewModel.LogSearch.RealTimeDevLog = true;
                SearchDataViewModel.LogSearch.DevType = chls.First().DevType;
                SearchDataViewModel.LogSearch.DevID = chls.First().DevID.ToString();
                SearchDataViewModel.LogSearch.UnitID = chls.First().UnitID.ToString();
                SearchDataViewModel.LogSearch.ChlID = chls.First().ChlID.ToString();
                SearchDataViewModel.SearchLogDataCmd.Execute(null);
                OpenLogSearchEvent?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Every display-setting change, whatever its type, refreshes the channel panel and signals
        /// that the configuration changed; none of the switch cases does any work of its own.
        /// </summary>
        private void ChlDisplaySettingVm_ChannelDisplaySettingChanged(ChlDisplaySettingType settingType)
        {
            switch (settingType)
            {
                case ChlDisplaySettingType.ChlWidth:
                    break;
                case ChlDisplaySettingType.ChlFontSize:
                    break;
                case ChlDisplaySettingType.MainDisplayParam:
                    break;
                case ChlDisplaySettingType.AuxDisplayParam:
                    break;
                case ChlDisplaySettingType.AuxDisplay:
                    break;
                case ChlDisplaySettingType.DBCDisplay:
                    break;
                case ChlDisplaySettingType.ChlTip:
                    break;
                default:
                    break;
            }
            ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.ChlDisplaySetting);
            SysconfigInit.NoticeRefreshConfig();
        }

        /// <summary>
        /// Adds a server entered as "ip:port" in the tree. A server already present in either
        /// client list under the same "ip:port" text is ignored. Without a port the node gets
        /// "8001"; for "host:8002" it gets "8002". The node's Is9s then decides whether a Client or
        /// a Client9 is created.
        /// </summary>
        private void DevTreeViewModel_AddSvrAction(string svrIPPort)
        {
            if (RuntimeData.Clients.Count(item => item.SvrIP + ":" + item.Port == svrIPPort) > 0)
            {
                return;
            }
            if (RuntimeData.Clients9.Count(item => item.SvrIP + ":" + item.Port == svrIPPort) > 0)
            {
                return;
            }
            // RemoveEmptyEntries drops blank parts, so "host:" yields only the IP and the default
            // port is kept.
            string[] ips = svrIPPort.Split(new char[] { ':'}, StringSplitOptions.RemoveEmptyEntries);
            string strRemark = string.Empty;
            RuntimeData.SysConfig.DicSvrRemark.TryGetValue(svrIPPort, out strRemark);
            DeviceTreeNode svrNode = new DeviceTreeNode { SvrIP = ips[0], RemarkName = strRemark, NodeType = DeviceTreeNodeType.Server, StatusType = DeviceTreeNodeStatusType.SvrOffline };
            svrNode.Port = "8001";
            if (ips.Count()>1)
            {
                svrNode.Port = ips[1];
            }
            DevTreeViewModel.TreeNodes.Add(svrNode);
            if (!svrNode.Is9s)
            {
                if (RuntimeData.Clients.Any(c => c.SvrIP == svrNode.SvrIP && c.Port == svrNode.Port))
                {
                    return;
                }
                // The new client joins both the list used for lookups and the IP-keyed dictionary.
                // It becomes the current client only if none is set yet, and its RtCurveTime comes
                // from the configured curve time.
                Client currClient = new Client(svrNode.SvrIP, this, Common.Version.ClientVersion.BTS_8_1_0_0, true, RuntimeData.SysConfig.Language);
                currClient.OnLineMsg += CurrentClient_OnLineMsg;
                RuntimeData.Clients.Add(currClient);
                // The dictionary is keyed by IP alone, so a later client for the same IP replaces
                // the earlier entry here.
                RuntimeData.ClientsDic[svrNode.SvrIP] = currClient;
                if (RuntimeData.CurrClient == null)
                {
                    RuntimeData.CurrClient = currClient;
                }
                currClient.RtCurveTime = (int)RuntimeData.SysConfig.sysSet.CurveTime;
            }
            else
            {
                if (RuntimeData.Clients9.Any(c => c.SvrIP == svrNode.SvrIP && c.Port == svrNode.Port))
                {
                    return;
                }
                // The same steps for a Client9, whose messages go to CurrentClient_OnLineMsg9s
                // instead.
                Client9 client9 = new Client9(svrNode.SvrIP, this, RuntimeData.ClientVersion, true, RuntimeData.SysConfig.Language);
                client9.OnLineMsg += CurrentClient_OnLineMsg9s;
                RuntimeData.Clients9.Add(client9);
                RuntimeData.ClientsDic9[svrNode.SvrIP] = client9;
                if (RuntimeData.CurrClient == null)
                {
                    RuntimeData.CurrClient = client9;
                }
                client9.RtCurveTime = (int)RuntimeData.SysConfig.sysSet.CurveTime;
            }
            
        }

        /// <summary>
        /// Runs when the tree selection changes. CurrClient becomes the Client whose IP and port
        /// match the node, else the matching Client9; if neither matches it becomes null. For a
        /// Client9 device node, the device is selected on the server. For a plus-series device on a
        /// Client, the Xwj list is filled from the device info already cached on the client.
        /// </summary>
        private void DevTreeSelectedNodeChanged(DeviceTreeNode currDev)
        {
            if (currDev==null)
            {
                return;
            }
            RuntimeData.CurrNode = currDev;
            RuntimeData.CurrClient = RuntimeData.Clients.FirstOrDefault(c => c.SvrIP == currDev.SvrIP && c.Port == currDev.Port);
            if (RuntimeData.CurrClient==null)
            {
                RuntimeData.CurrClient = RuntimeData.Clients9.FirstOrDefault(c => c.SvrIP == currDev.SvrIP && c.Port == currDev.Port);
            }
            // The search view, channel panel and memory are refreshed only when a matching client
            // was found; CurNodeIsLocal below is updated in either case.
            if (RuntimeData.CurrClient != null)
            {
                if (RuntimeData.CurrClient is Client9)
                {
                    if (currDev.NodeType == DeviceTreeNodeType.Device)
                    {
                        (RuntimeData.CurrClient as Client9).SendSelectDev(false, currDev.DevID);
                    }
                }
                else if(RuntimeData.CurrClient is Network.Client)
                {
                    if (DevType.IsPlus(currDev.DevType))
                    {
                        TRespGetDeviceInfo respDev = RuntimeData.CurrClient.LookForDev(currDev.DevType,currDev.DevID)?.DevInfoPlus as TRespGetDeviceInfo;
                        if (respDev!=null)
                        {
                            OnGetXwjSn(respDev.DeviceInfo.XwjInfoList);
                        }
                    }
                }
                SearchDataViewModel.CheckClientChanged();
                ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.DevChanged);
                ChlPanelVeiwModel.InitListDisplayView();
                ClearMemory.Clear();
            }
            CurNodeIsLocal = currDev.SvrIP == "127.0.0.1";
        }

        /// <summary>
        /// Builds the tree and clients from SysConfig.AllSvrList, whose entries are "ip" or
        /// "ip:port" with "8001" as the default port. An entry on port "8001" whose IP already has
        /// a Client is skipped, as is an entry on "8002" whose IP already has a Client9. After the
        /// loop, both IP-keyed dictionaries are rebuilt from the lists and the first Client becomes
        /// current. An exception is logged and ends the remaining work.
        /// </summary>
        private void LoadSvrTree()
        {
            try
            {
                foreach (string svrIPAndPort in RuntimeData.SysConfig.AllSvrList)
                {
                    string[] items= svrIPAndPort.Split(new char[] { ':'},StringSplitOptions.RemoveEmptyEntries);
                    string svrIP = items[0];
                    string port = "8001";
                    if (items.Count()>1)
                    {
                        port = items[1];
                    }
                    if (port=="8001" && RuntimeData.Clients.Count(item => item.SvrIP == svrIP) > 0)
                    {
                        continue;
                    }
                    if (port=="8002" && RuntimeData.Clients9.Count(item => item.SvrIP == svrIP) > 0)
                    {
                        continue;
                    }
                    string strRemark = string.Empty;
                    RuntimeData.SysConfig.DicSvrRemark.TryGetValue(svrIPAndPort, out strRemark);
                    DeviceTreeNode svrNode = new DeviceTreeNode { SvrIP = svrIP, Port = port, RemarkName = strRemark, NodeType = DeviceTreeNodeType.Server, StatusType = DeviceTreeNodeStatusType.SvrOffline };
                    DevTreeViewModel.TreeNodes.Add(svrNode);

                    // Is9s on the new node picks the client type, and each client's later events
                    // arrive through the handler attached here.
                    if (svrNode.Is9s)
                    {
                        Client9 client9 = new Client9(svrIP, this, RuntimeData.ClientVersion, true, RuntimeData.SysConfig.Language);
                        client9.OnLineMsg += CurrentClient_OnLineMsg9s;
                        client9.RtCurveTime = (int)RuntimeData.SysConfig.sysSet.CurveTime;
                        RuntimeData.Clients9.Add(client9);
                    }
                    else
                    {
                        Client currClient = new Client(svrIP, this, Common.Version.ClientVersion.BTS_8_1_0_0, true, RuntimeData.SysConfig.Language);
                        currClient.OnLineMsg += CurrentClient_OnLineMsg;
                        currClient.RtCurveTime = (int)RuntimeData.SysConfig.sysSet.CurveTime;
                        RuntimeData.Clients.Add(currClient);
                    }
                }
                // Rebuilt as a whole from the lists, replacing any earlier dictionary, with the
                // server IP as the only key.
                RuntimeData.ClientsDic = RuntimeData.Clients.ToDictionary(c => c.SvrIP);
                RuntimeData.ClientsDic9 = RuntimeData.Clients9.ToDictionary(c => c.SvrIP);
                RuntimeData.CurrClient = RuntimeData.Clients.FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Besides its own name, the setter raises BottomMenuBtnCmd so bindings read that command
        /// again; the command property builds a new object on every read.
        /// </summary>
        public WinDataBackUpViewModel DataBackUpViewModel
        {
            get => dataBackUpViewModel;
            set
            {
                if (Equals(dataBackUpViewModel, value))
                {
                    return;
                }
                dataBackUpViewModel = value;
                OnPropertyChanged("BottomMenuBtnCmd");
                OnPropertyChanged();
            }
        }

        public JalraVel.ViewModels.UcUserLoginViewModel LoginViewModel
        {
            get => _loginViewModel;
            set
            {
                if (Equals(_loginViewModel, value))
                {
                    return;
                }
                _loginViewModel = value;
                OnPropertyChanged();
            }
        }
        public UcSearchDataViewModel SearchDataViewModel
        {
            get => _searchDataViewModel;
            set
            {
                if (Equals(_searchDataViewModel, value))
                {
                    return;
                }
                _searchDataViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises BottomMenuBtnCmd as well, for the same reason as DataBackUpViewModel.
        /// </summary>
        public WinADViewModel ADViewModel
        {
            get => aDViewModel;
            set
            {
                if (Equals(aDViewModel, value))
                {
                    return;
                }
                aDViewModel = value;
                OnPropertyChanged("BottomMenuBtnCmd");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Raised with null event arguments after ChlPanel_RightMenu has started a log search, so
        /// the view can bring the search panel forward.
        /// </summary>
        public event EventHandler OpenLogSearchEvent;
        /// <summary>
        /// Current channel layout; SaveViewType reads it when persisting, and changes also raise
        /// ChangedChlDisplayTypeCmd for bindings that use that command.
        /// </summary>
        public DisplayItemType ChlDisplayType
        {
            get => _chlDisplayType;

            set
            {
                if (_chlDisplayType == value)
                {
                    return;
                }
                _chlDisplayType = value;
                OnPropertyChanged("ChangedChlDisplayTypeCmd");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Changing the settings view model also raises ChlDisplayOpenedCmd, whose lambda calls
        /// into it.
        /// </summary>
        public UcChlDisplaySettingViewModel ChlDisplaySettingVm
        {
            get => chlDisplaySettingVm;
            set
            {
                if (Equals(chlDisplaySettingVm, value))
                {
                    return;
                }
                chlDisplaySettingVm = value;
                OnPropertyChanged("ChlDisplayOpenedCmd");
                OnPropertyChanged();
            }
        }
        public UcDeviceTreeViewModel DevTreeViewModel
        {
            get => devTreeViewModel;
            set
            {

                if (Equals(devTreeViewModel, value))
                {
                    return;
                }
                devTreeViewModel = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The panel is used by both layout and display-setting commands, so both command names are
        /// raised when it is replaced.
        /// </summary>
        public UcChannelPanelViewModel ChlPanelVeiwModel
        {
            get => chlPanelVeiwModel;
            set
            {


                if (Equals(chlPanelVeiwModel, value))
                {
                    return;
                }
                chlPanelVeiwModel = value;
                OnPropertyChanged("ChangedChlDisplayTypeCmd");
                OnPropertyChanged("ChlDisplayOpenedCmd");
                OnPropertyChanged();
            }
        }
        public List<FanStateModel> FanStates
        {
            get => fanStates;
            set
            {
                if (Equals(FanStates, value))
                {
                    return;
                }
                fanStates = value;
                OnPropertyChanged();
            }
        }
        public ThreadSafeObservableCollection<NotiveListModel> NotiveList
        {
            get => notiveList;
            set
            {
                if (Equals(NotiveList, value))
                {
                    return;
                }
                notiveList = value;
                OnPropertyChanged();
            }
        }

        public string Versions
        {
            get => versions;

            set
            {
                if (string.Equals(versions, value, StringComparison.Ordinal))
                {
                    return;
                }
                versions = value;
                OnPropertyChanged();
            }
        }
        public bool IsDebug
        {
            get => isDebug;

            set
            {
                if (isDebug == value)
                {
                    return;
                }
                isDebug = value;
                OnPropertyChanged();
            }
        }
        public Common.SysConfigParam.Language_Tpye LanguageType
        {
            get => _languageType;
            set
            {
                if (_languageType == value)
                {
                    return;
                }
                _languageType = value;
                OnPropertyChanged();
            }
        }
        public bool IsOpenBeep
        {
            get => isOpenBeep;

            set
            {
                if (isOpenBeep == value)
                {
                    return;
                }
                isOpenBeep = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Each status-bar toggle also raises StatusBarItemDisplayCmd; OnStatusBarItemDisplay
        /// writes the three toggles back into the configuration.
        /// </summary>
        public bool FanShow
        {
            get => fanShow;
            set
            {
                if (fanShow == value)
                {
                    return;
                }
                fanShow = value;
                OnPropertyChanged("StatusBarItemDisplayCmd");
                OnPropertyChanged();
            }
        }
        public bool BackupShow
        {
            get => backupShow;
            set
            {
                if (backupShow == value)
                {
                    return;
                }
                backupShow = value;
                OnPropertyChanged("StatusBarItemDisplayCmd");
                OnPropertyChanged();
            }
        }
        public bool DownloadShow
        {
            get => downloadShow;

            set
            {
                if (downloadShow == value)
                {
                    return;
                }
                downloadShow = value;
                OnPropertyChanged("StatusBarItemDisplayCmd");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Number of unread notices, kept current by NotiveList_CollectionChanged.
        /// </summary>
        public int NotiveCount
        {
            get => _notiveCount;

            set
            {
                if (_notiveCount == value)
                {
                    return;
                }
                _notiveCount = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// False only for the detail layout, as set by the constructor and
        /// ChangedChlDisplayTypeCmd.
        /// </summary>
        public bool ShowChlDisplaySetting
        {
            get => showChlDisplaySetting;

            set
            {
                if (showChlDisplaySetting == value)
                {
                    return;
                }
                showChlDisplaySetting = value;
                OnPropertyChanged();
            }
        }
        public bool CurNodeIsLocal
        {
            get => curNodeIsLocal;

            set
            {
                if (curNodeIsLocal == value)
                {
                    return;
                }
                curNodeIsLocal = value;
                OnPropertyChanged();
            }
        }
        public bool HaveUpdate
        {
            get => haveUpdate;

            set
            {
                if (haveUpdate == value)
                {
                    return;
                }
                haveUpdate = value;
                OnPropertyChanged();
            }
        }
        private int TimerIndex
        {
            get => timerIndex;

            set
            {
                if (timerIndex == value)
                {
                    return;
                }
                timerIndex = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Set to true only by Restart, just before the main window is closed, and readable by code
        /// that handles that close.
        /// </summary>
        public bool IsRestart
        {
            get => isRestart;
            private set
            {
                if (isRestart == value)
                {
                    return;
                }
                isRestart = value;
                OnPropertyChanged();
            }
        }
        #region 命令
        /// <summary>
        /// 切换通道展示方式命令
        /// </summary>
        public ICommand ChangedChlDisplayTypeCmd => new RelayCommand<DisplayItemType>(type =>
        {
            // Each read of ChangedChlDisplayTypeCmd builds a new RelayCommand whose parameter is
            // the chosen layout. The detail layout hides the display settings; other layouts show
            // them and clear the panel's loading flag.
            if (type == DisplayItemType.DisplayItemType_Detail)
            {
                ShowChlDisplaySetting = false;
            }
            else
            {
                ShowChlDisplaySetting = true;
                ChlPanelVeiwModel.IsLoading = false;
            }
            // ChlDisplayType must be assigned before SaveViewType, which reads it to pick the
            // saved view type.
            ChlDisplayType = type;
            ChlPanelVeiwModel.ChlDisplayType = type;
            SaveViewType();
            // Switching to detail stops the panel's list-view data thread, while the other layouts
            // only reset the loading flag.
            if (ChlPanelVeiwModel.ChlDisplayType == DisplayItemType.DisplayItemType_Detail)
            {
                ChlPanelVeiwModel.AbortThreadListViewData();
            }
            else
            {
                ChlPanelVeiwModel.IsLoading = false;
            }
            // The panel is told that the layout changed and rebuilds its list view before memory
            // is cleared.
            ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.ChlDisplayTypeChanged);
            ChlPanelVeiwModel.InitListDisplayView();
            ClearMemory.Clear();
        });
        public ICommand ChlDisplayOpenedCmd => new RelayCommand(() =>
        {
            // Opening the display-setting panel loads its parameter list from the current channel
            // panel.
            ChlDisplaySettingVm.InitParamList(ChlPanelVeiwModel);
        });
        /// <summary>
        /// 底部菜单按钮点击事件
        /// </summary>
        public ICommand BottomMenuBtnCmd => new RelayCommand<BottomStatusType>(winType =>
        {
            // The notice, AD and fan windows follow one pattern. A new window is made when none
            // exists or the last one reports IsClosed; otherwise the existing one is brought
            // forward. The notice and fan windows bind to this view model, the AD window to
            // ADViewModel.
            switch (winType)
            {
                case BottomStatusType.Error:
                    if (_notiveView == null || (_notiveView != null && _notiveView.IsClosed))
                    {
                        _notiveView = new WinNotiveView();
                        _notiveView.CloseWhenDeactivated = true;
                        _notiveView.ShowInTaskbar = false;
                        _notiveView.DataContext = this;
                        _notiveView.Show();
                    }
                    else
                    {
                        _notiveView.Activate();
                    }
                    break;
                case BottomStatusType.ADReader:
                    if (_ADView == null || (_ADView != null && _ADView.IsClosed))
                    {
                        _ADView = new WinADView();
                        _ADView.CloseWhenDeactivated = true;
                        _ADView.ShowInTaskbar = false;
                        _ADView.DataContext = ADViewModel; ;
                        _ADView.Show();
                    }
                    else
                    {
                        _ADView.Show();
                        _ADView.Activate();
                    }
                    break;
                case BottomStatusType.Fan:
                    // Fan states are rebuilt before the window opens or is activated, so it shows
                    // fresh data.
                    RefreshFanStates();
                    if (_fanView == null || (_fanView != null && _fanView.IsClosed))
                    {
                        _fanView = new WinFanStateView();
                        _fanView.CloseWhenDeactivated = true;
                        _fanView.ShowInTaskbar = false;
                        _fanView.DataContext = this; ;
                        _fanView.Show();
                    }
                    else
                    {
                        _fanView.Activate();
                    }
                    break;
                // The backup window is tracked through its Closed event, which sets _backupView to
                // null. If a window exists but is hidden, it is closed and replaced, and the
                // command returns before the task lists are refreshed. If it is visible, the lists
                // are refreshed, a minimized window is restored and it is activated. With no
                // window, the lists are refreshed and a new one is shown.
                case BottomStatusType.Backup:
                    if (_backupView != null)
                    {
                        if (!_backupView.IsVisible)
                        {
                            _backupView.Close();

                            _backupView = new WinDataBackupView();
                            _backupView.CloseWhenDeactivated = true;
                            _backupView.ShowInTaskbar = false;
                            _backupView.ResizeMode = ResizeMode.NoResize;
                            // Removing the handler before adding it keeps it from being attached
                            // twice.
                            _backupView.Closed -= _backupView_Closed;
                            _backupView.Closed += _backupView_Closed;
                            _backupView.DataContext = DataBackUpViewModel;
                            _backupView.Show();
                            return;
                        }
                        if (DataBackUpViewModel == null)
                        {
                            DataBackUpViewModel = new WinDataBackUpViewModel();
                        }
                        DataBackUpViewModel.RefreshCurrentTask();
                        DataBackUpViewModel.RefreshHisTask();
                        if (_backupView.WindowState == WindowState.Minimized)
                        {
                            _backupView.WindowState = WindowState.Normal;
                        }
                        _backupView.DataContext = DataBackUpViewModel;
                        _backupView.Activate();
                    }
                    else
                    {
                        if (DataBackUpViewModel == null)
                        {
                            DataBackUpViewModel = new WinDataBackUpViewModel();
                        }
                        DataBackUpViewModel.RefreshCurrentTask();
                        DataBackUpViewModel.RefreshHisTask();
                        _backupView = new WinDataBackupView();
                        _backupView.CloseWhenDeactivated = true;
                        _backupView.ShowInTaskbar = false;
                        _backupView.ResizeMode = ResizeMode.NoResize;
                        _backupView.Closed -= _backupView_Closed;
                        _backupView.Closed += _backupView_Closed;
                        _backupView.DataContext = DataBackUpViewModel;
                        _backupView.Show();
                    }
                    break;
                case BottomStatusType.Download:
                    // The download view is owned and shown by DownloadUtil, not tracked in this
                    // class.
                    DownloadUtil.Instance.ShowDownloadView(true);
                    break;
                default:
                    break;
            }
        });

        /// <summary>
        /// Clears _backupView so the next Backup click builds a new window. When the Backup click
        /// closes a hidden window, this handler runs before the replacement is assigned to the
        /// field.
        /// </summary>
        private void _backupView_Closed(object sender, EventArgs e)
        {
            try
            {
                if (_backupView != null)
                {
                    _backupView = null;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 语言切换命令
        /// </summary>
        public ICommand SettingLanguageCmd => new RelayCommand<Common.SysConfigParam.Language_Tpye>(type =>
        {
            // Sets the UI culture, the formatting culture and the Resource culture for the thread
            // that runs the command, normally the UI thread for a bound command. It then raises
            // RuntimeData.LanguageChangedEvent for subscribers. A language value not listed
            // changes no culture but still raises the event.
            switch (type)
            {
                case Common.SysConfigParam.Language_Tpye.Chinese:
                    {
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-CN");
                        Resource.Culture = CultureInfo.GetCultureInfo("zh-CN");
                    }
                    break;
                case Common.SysConfigParam.Language_Tpye.ChineseTraditional:
                    {
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-TW");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-TW");
                        Resource.Culture = CultureInfo.GetCultureInfo("zh-TW");
                    }
                    break;
                case Common.SysConfigParam.Language_Tpye.English:
                    {
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en");
                        Resource.Culture = CultureInfo.GetCultureInfo("en");
                    }
                    break;
                case Common.SysConfigParam.Language_Tpye.Korean:
                    {
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ko");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("ko");
                        Resource.Culture = CultureInfo.GetCultureInfo("ko");
                    }
                    break;
                case Common.SysConfigParam.Language_Tpye.Japanese:
                    {
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ja");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("ja");
                        Resource.Culture = CultureInfo.GetCultureInfo("ja");
                    }
                    break;
            }
            RuntimeData.LanguageChangedEvent?.Invoke();
        });
        /// <summary>
        /// 系统菜单按钮点击事件
        /// </summary>
        public ICommand SystemMenuCmd => new RelayCommand<SystemMenuType>(type =>
        {
            switch (type)
            {
                case SystemMenuType.SysSetting:
                    {
                        // The start mode is read before the dialog opens so that Restart can
                        // compare it with the mode saved afterwards.
                        Common.SystemSet.StartMode81 oldMode = RuntimeData.SysConfig.sysSet.StartModee81;
                        // The settings window is a singleton kept hidden at zero opacity by
                        // InitSysConfigPlatform. Opacity is restored and LoadType(0) runs before
                        // every modal showing.
                        WinConfigPlatform.Instance.Owner = Application.Current.MainWindow;
                        WinConfigPlatform.Instance.Opacity = 1;
                        WinConfigPlatform.Instance.LoadType(0);

                        WinConfigPlatform.Instance.ShowDialog();
                        // Any result other than OK leaves without checking for a restart.
                        if (WinConfigPlatform.Instance.Result != MessageBoxResult.OK)
                        {
                            break;
                        }
                        Restart(oldMode);
                    }
                    break;
                case SystemMenuType.Help:
                    {
                        try
                        {
                            // A relative path, so File.Exists and Process.Start resolve it against
                            // the current working directory; a missing file shows an error naming
                            // the path.
                            string strPath = "Specification\\BTS8.1.chm";
                            if (!File.Exists(strPath))
                            {
                                WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Resource1.helpFileNotExist, strPath), Resource.error);
                                // Inside a switch section, break also leaves the try block and the
                                // switch, so nothing is started.
                                break;
                            }
                            System.Diagnostics.Process.Start(strPath);
                        }
                        catch (Exception ex)
                        {
                            LogFile.LogErr(ex.ToString());
                        }
                    }
                    break;
                case SystemMenuType.AboutUs:
                    {
                        WinAbout dlg = new WinAbout();
                        dlg.ShowDialog();
                        break;
                    }
                case SystemMenuType.CheckVersion:
                    {
                        // The update window gets a new view model on every opening.
                        WinUpdateVersion WindowUpdateVersion = new WinUpdateVersion();
                        var upvm = new WinUpdateVersionViewModel();
                        WindowUpdateVersion.DataContext = upvm;
                        WindowUpdateVersion.ShowDialog();
                    }
                    break;
                default:
                    break;
            }
        });
        /// <summary>
        /// 工具菜单按钮点击事件
        /// </summary>
        public ICommand ToolMenuCmd => new RelayCommand<ToolMenuType>(type =>
        {
            switch (type)
            {
                case ToolMenuType.BTSDA:
                    {
                        // BTSDA.exe is looked for in the application's base directory. The current
                        // language is passed as its integer enum value after the "####LANGUAGE="
                        // prefix, so an enum value of 2 gives "####LANGUAGE=2". A missing file is
                        // ignored and start failures are logged.
                        string btsda = AppDomain.CurrentDomain.BaseDirectory + "\\BTSDA.exe";
                        try
                        {
                            if (File.Exists(btsda))
                            {
                                System.Diagnostics.Process.Start(btsda, "####LANGUAGE=" + ((int)RuntimeData.SysConfig.Language).ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFile.LogErr(ex.ToString());
                        }
                    }
                    break;
                case ToolMenuType.Calibration:
                    {
                        try
                        {
                            // The window is created once, with the client version in its title and
                            // the configured language. Later opens pass the current language to
                            // CheckLanguageChange.
                            if (NwCaliWindow == null)
                            {
                                NwCaliWindow = new NwCaliUI.NwCaliUI($"BTS Client {RuntimeData.ClientVersion}", RuntimeData.SysConfig.Language);
                            }
                            else
                            {
                                NwCaliWindow.CheckLanguageChange(RuntimeData.SysConfig.Language);
                            }
                            // A visible window is restored if minimized and then activated; a
                            // hidden one is shown first and then restored if it came up minimized.
                            if (NwCaliWindow.Visible)
                            {
                                //窗体允许被最小化
                                if (NwCaliWindow.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                                {
                                    NwCaliWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
                                }
                                NwCaliWindow.Activate();
                            }
                            else
                            {
                                NwCaliWindow.Show();
                                //窗体允许被最小化
                                if (NwCaliWindow.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                                {
                                    NwCaliWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
                                }
                            }
                            // After showing, the shared calibration skin takes five colors from
                            // the system-set color resources, with white passed as the default,
                            // and custom skin mode is switched on.
                            Common.Cail.CustomizeSkin customizeSkin = NWControl.SkinControl.GetInstance().customizeSkin;
                            customizeSkin.background_Deep = WpfControl.Global.ResourcesEnums.GetSystemSetColor(WpfControl.Global.ResourcesEnums.Type.CailWindowBorderColor, System.Drawing.Color.White);
                            customizeSkin.background_Shallow = WpfControl.Global.ResourcesEnums.GetSystemSetColor(WpfControl.Global.ResourcesEnums.Type.CailWindowBackgroundColor, System.Drawing.Color.White);
                            customizeSkin.fontColor = WpfControl.Global.ResourcesEnums.GetSystemSetColor(WpfControl.Global.ResourcesEnums.Type.CailWindowForegroundColor, System.Drawing.Color.White);
                            customizeSkin.selectColor = WpfControl.Global.ResourcesEnums.GetSystemSetColor(WpfControl.Global.ResourcesEnums.Type.CailWindowSelectColor, System.Drawing.Color.White);
                            customizeSkin.titleColor = WpfControl.Global.ResourcesEnums.GetSystemSetColor(WpfControl.Global.ResourcesEnums.Type.CailWindonwHeaderColor, System.Drawing.Color.White);
                            NWControl.SkinControl.GetInstance().useSkin = NWControl.eSkin.eCustomSkin;
                        }
                        catch (Exception ex)
                        {
                            LogFile.LogErr(string.Format("btnCali_Click {0}", ex.ToString()));
                        }
                    }
                    break;
                case ToolMenuType.DelHisData:
                    {
                        if (RuntimeData.CurrClient?.SvrIP != "127.0.0.1")
                        {
                            return;
                        }
                        WinDeleteHistoryData deleteHistoryData = new WinDeleteHistoryData(RuntimeData.CurrClient);
                        deleteHistoryData.ShowDialog();
                    }
                    break;
                case ToolMenuType.MMachineList:
                    {
                        WinZwjList winZwjList = new WinZwjList();
                        winZwjList.ShowDialog();
                    }
                    break;
                case ToolMenuType.LogDownload:
                    {
                        // Arguments are built as text: " -CloseWhenFinish" first, then " -IP
                        // <server>" when there is a current client, then " -ENGLISH" for any
                        // language other than simplified or traditional Chinese. An English client
                        // connected to server S passes " -CloseWhenFinish -IP S -ENGLISH".
                        string strDownloadLog = AppDomain.CurrentDomain.BaseDirectory + "\\DownloadLog.exe";
                        try
                        {
                            if (File.Exists(strDownloadLog))
                            {
                                string strExePara = string.Format(" -CloseWhenFinish");
                                if (RuntimeData.CurrClient != null)
                                {
                                    strExePara += string.Format(" -IP {0}", RuntimeData.CurrClient.SvrIP);
                                }
                                if(RuntimeData.SysConfig.Language != SysConfigParam.Language_Tpye.Chinese &&
                                    RuntimeData.SysConfig.Language != SysConfigParam.Language_Tpye.ChineseTraditional)
                                {
                                    strExePara += " -ENGLISH";
                                }
                                System.Diagnostics.Process.Start(strDownloadLog, strExePara);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFile.LogErr(ex.ToString());
                        }
                    }
                    break;
                default:
                    break;
            }
        });
        /// <summary>
        /// 状态栏菜单按钮点击事件
        /// </summary>
        public ICommand StatusBarItemDisplayCmd => new RelayCommand(() =>
        {
            // Runs when a status-bar toggle is changed in the view and writes the toggles back
            // into the configuration.
            OnStatusBarItemDisplay();
        });
        #endregion
        /// <summary>
        /// Creates the singleton settings window without it being seen. It is shown at zero opacity
        /// with no taskbar entry, hidden again, and then its taskbar flag is restored.
        /// SystemMenuCmd sets opacity back to 1 before each real showing.
        /// </summary>
        private void InitSysConfigPlatform()
        {
            WinConfigPlatform.Instance.ShowInTaskbar = false;
            WinConfigPlatform.Instance.Opacity = 0;
            WinConfigPlatform.Instance.Show();
            WinConfigPlatform.Instance.Hide();
            WinConfigPlatform.Instance.ShowInTaskbar = true;
        }
        /// <summary>
        /// Finds the tree node of a device under the server with the given IP and port. The tree
        /// has one of two shapes, chosen by SysConfig.sysSet.ShowDevType: server, type group,
        /// device when the flag is on; server, device when it is off. Returns null when the server,
        /// group or device is missing.
        /// </summary>
        private DeviceTreeNode LookForDev(string strIP,string port, DevType.type devType, ushort devID)
        {
            bool showDev = RuntimeData.SysConfig.sysSet.ShowDevType;
            var svrNode = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == strIP && item.Port == port);
            if (svrNode != null)
            {
                if (showDev)
                {
                    var devTree = svrNode.Children.FirstOrDefault(item => item.DevType == devType);
                    if (devTree != null)
                    {
                        return devTree.Children.FirstOrDefault(item => item.DevID == devID);
                    }
                }
                else
                {
                    return svrNode.Children.FirstOrDefault(item => item.DevID == devID && item.DevType == devType);
                }
            }
            return null;
        }
        /// <summary>
        /// Rebuilds FanStates from all devices of the clients in RuntimeData.Clients; Client9
        /// servers are not in that list and are not included. The server label is its remark under
        /// "ip:port" when not blank, else its IP. The device label is its remark under "ip_type_id"
        /// when not blank, else its ID.
        /// </summary>
        private void RefreshFanStates()
        {
            try
            {
                var config = RuntimeData.SysConfig;
                var states = new List<FanStateModel>();
                foreach (var client9s in RuntimeData.Clients)
                {
                    foreach (Device item in client9s.LookForAllDev(DevType.type.undefined))
                    {
                        FanStateModel state = new FanStateModel();
                        var svrIP = client9s.SvrIP + ":" + client9s.Port;
                        if (config.DicSvrRemark.ContainsKey(svrIP) && !string.IsNullOrWhiteSpace(config.DicSvrRemark[svrIP]))
                        {
                            state.Server = config.DicSvrRemark[svrIP];
                        }
                        else
                        {
                            state.Server = client9s.SvrIP;
                        }
                        state.ServerIP = client9s.SvrIP;
                        string devKey = $"{item.SvrIP}_{item.DevType}_{item.DevID}";
                        if (config.DicDevRemark.ContainsKey(devKey) && !string.IsNullOrWhiteSpace(config.DicDevRemark[devKey]))
                        {
                            state.Dev = config.DicDevRemark[devKey];

                        }
                        else
                        {
                            state.Dev = item.DevID.ToString();
                        }
                        state.DevID = item.DevID;
                        state.ServerIsOnline = client9s.Connected;
                        state.DevIsOnline = item.IsOnline;
                        // State order: server offline first, then device offline, then the first
                        // fan status value, where 2 gives panNG, 1 gives panOK and any other value
                        // gives Nix. An online device with no fan status keeps the model's default
                        // State.
                        if (!state.ServerIsOnline)
                        {
                            state.State = Resource.svrOffline;
                        }
                        else if (!state.DevIsOnline)
                        {
                            state.State = Resource.devOffline;
                        }
                        else if (item.PlcWholeStatus.PanStatuss != null && item.PlcWholeStatus.PanStatuss.Any())
                        {
                            int stateType = item.PlcWholeStatus.PanStatuss.First();
                            state.StateType = stateType;
                            if (stateType == 2)
                            {
                                state.State = Resource.panNG;
                            }
                            else if (stateType == 1)
                            {
                                state.State = Resource.panOK;
                            }
                            else
                            {
                                state.State = Resource.Nix;
                            }
                        }
                        states.Add(state);
                    }
                }
                // Online servers come first, then online devices, then State text in descending
                // order. A device whose server is offline therefore lands after every device of an
                // online server.
                FanStates = states.OrderByDescending(s => s.ServerIsOnline).ThenByDescending(s => s.DevIsOnline).ThenByDescending(s => s.State).ToList();
            }
            catch (Exception ex)
            {
                LogFile.LogErr("RefreshFanStates:" + ex.ToString());
            }
        }
        /// <summary>
        /// Can be called again: an existing timer is reused with a 1000 ms interval, and the
        /// handler is removed before it is added so it is attached only once.
        /// </summary>
        private void InitTimerRefresh()
        {
            try
            {
                if (_timerRefresh == null)
                {
                    _timerRefresh = new System.Timers.Timer(1000);
                }
                else
                {
                    _timerRefresh.Interval = 1000;
                }
                _timerRefresh.Elapsed -= TimerRefresh_Elapsed;
                _timerRefresh.Elapsed += TimerRefresh_Elapsed;
                _timerRefresh.Enabled = true;
            }
            catch (Exception ex)
            {
                LogFile.LogDebug("InitTimerRefresh:" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs about once a second on a thread-pool thread. When RuntimeData.ProgramRuning is
        /// false, the timer disables itself and no further refresh runs. Each tick refreshes the
        /// channel panel and the device tree. ClearMemory runs when TimerIndex is a multiple of
        /// 300, that is at ticks 0, 300 and 600, roughly every five minutes.
        /// </summary>
        private void TimerRefresh_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (!RuntimeData.ProgramRuning)
                {
                    _timerRefresh.Enabled = false;
                    return;
                }
                if (ChlPanelVeiwModel != null)
                {
                    ChlPanelVeiwModel.TimerRefresh();
                }
                if (DevTreeViewModel != null)
                {
                    DevTreeViewModel.TimerRefresh();
                }
                if (TimerIndex % 300 == 0)
                {
                    ClearMemory.Clear();
                }
                TimerIndex++;
            }
            catch (Exception ex)
            {
                LogFile.LogDebug("RefreshFanStates:" + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds BottomStatusList from the three toggles in the order Fan, Download, Backup;
        /// with only Fan and Backup on, the list is [Fan, Backup].
        /// </summary>
        private void OnStatusBarItemDisplay()
        {
            List<BottomStatusType> bottomStatusTypes = new List<BottomStatusType>();
            if (FanShow)
            {
                bottomStatusTypes.Add(BottomStatusType.Fan);
            }
            if (DownloadShow)
            {
                bottomStatusTypes.Add(BottomStatusType.Download);
            }
            if (BackupShow)
            {
                bottomStatusTypes.Add(BottomStatusType.Backup);
            }
            RuntimeData.SysConfig.BottomStatusList = bottomStatusTypes;
        }
        /// <summary>
        /// The reverse of the constructor's mapping; a layout not listed is saved as ListView.
        /// NoticeRefreshConfig then signals the changed configuration.
        /// </summary>
        private void SaveViewType()
        {
            SysConfigParam.View_Type viewType = SysConfigParam.View_Type.ListView;
            if (ChlDisplayType == DisplayItemType.List)
            {
                viewType = SysConfigParam.View_Type.ListView;
            }
            else if (ChlDisplayType == DisplayItemType.DisplayItemType_List_Detail)
            {
                viewType = SysConfigParam.View_Type.ListDetailView;
            }
            else if (ChlDisplayType == DisplayItemType.DisplayItemType_Card)
            {
                viewType = SysConfigParam.View_Type.CardView;
            }
            else if (ChlDisplayType == DisplayItemType.DisplayItemType_Detail)
            {
                viewType = SysConfigParam.View_Type.DetailView;
            }
            else
            {
                viewType = SysConfigParam.View_Type.ListView;
            }
            RuntimeData.SysConfig.ViewType = viewType;
            SysconfigInit.NoticeRefreshConfig();
        }

        /// <summary>
        /// 获取所有版本信息
        /// </summary>
        public WpfCommon.Management.VersionInformation GetAllVersion()
        {
            try
            {
                ///获取所有版本信息
                if (DevTreeViewModel == null || DevTreeViewModel.TreeNodes == null || DevTreeViewModel.TreeNodes.Count <= 0)
                {
                    return null;
                }
                // Machine key and first local IP; UploadUserDevInfo skips the upload when the key
                // ends up empty.
                string key = EncryptAndDecrypt.getDeviceSN();
                string ip = EncryptAndDecrypt.getLocalIP().FirstOrDefault();
                foreach (var item in DevTreeViewModel.TreeNodes)
                {
                    WpfCommon.Management.VersionInformation info = new WpfCommon.Management.VersionInformation();
                    //找到本地的
                    if (item.NodeType == DeviceTreeNodeType.Server || item.SvrIP.Equals("127.0.0.1"))
                    {
                        info.BtsVer = new WpfCommon.Management.VersionBase();
                        //版本信息
                        info.BtsVer.Ver = RuntimeData.ClientVersion;
                        info.BtsSvrVer = new WpfCommon.Management.VersionBase();
                        // The server version is taken from the tree node, and the remark field
                        // carries the value of Common.MySql.GetSvrGUID for that IP.
                        info.BtsSvrVer.Ver = item.Version;
                        info.BtsSvrVer.Remarks = Common.MySql.GetSvrGUID(item.SvrIP, false);
                        int count = 0;
                        if (item.Children != null)
                        {
                            count = item.Children.Count;
                        }
                        //2.获取所有主站子站版本
                        info.ListZwjVer = new List<WpfCommon.Management.ZwjVersion>();
                        // Matched by IP and port among Client objects only. For a Client9 server
                        // this is null, and devices are listed without Xwj versions.
                        var client = RuntimeData.Clients.Where(c => c.SvrIP == item.SvrIP && c.Port == item.Port).FirstOrDefault();
                        for (int i = 0; i <= count - 1; i++)
                        {
                            var dev = item.Children[i];
                            // Only children of type Device are reported; for each, the version
                            // entries come from the client's DicXwjInfo, keyed by index.
                            if (dev.NodeType == DeviceTreeNodeType.Device)
                            {
                                WpfCommon.Management.ZwjVersion zwjVer = new WpfCommon.Management.ZwjVersion();
                                zwjVer.DevType = dev.DevType.ToString();
                                zwjVer.GUID = dev.SnGuid;
                                zwjVer.Index = dev.DevID;
                                zwjVer.Ver = dev.Version;
                                //判断是否连接
                                if (client != null)
                                {
                                    var chl= client.LookForDev(dev.DevType,dev.DevID);
                                    if (chl != null)
                                    {
                                        zwjVer.ListXwj = new List<WpfCommon.Management.XwjVersion>();
                                        foreach (var kvp in chl.DicXwjInfo)
                                        {
                                            zwjVer.ListXwj.Add(new WpfCommon.Management.XwjVersion { GUID = kvp.Value.Guid, Index = kvp.Key, Ver = kvp.Value.Ver });
                                        }
                                    }
                                }
                                info.ListZwjVer.Add(zwjVer);
                            }
                        }
                        // The display name prefers RealName, then NickName, then an empty string;
                        // with no logged-in user, Account is null and the name is empty.
                        info.User = LoginViewModel.CurrUser?.Account;
                        if (LoginViewModel.CurrUser?.RealName == null)
                        {
                            if (LoginViewModel.CurrUser?.NickName == null)
                            {
                                info.UserName = "";
                            }
                            else
                            {
                                info.UserName = LoginViewModel.CurrUser?.NickName;
                            }
                        }
                        else
                        {
                            info.UserName = LoginViewModel.CurrUser?.RealName;
                        }
                        info.PcInfo = key;
                        info.LocalIP = ip;
                        return info;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            return null;
        }
        /// <summary>
        /// 上传用户设备信息
        /// </summary>
        public void UploadUserDevInfo()
        {
            // Returns at once; the work runs on a thread-pool task. The language refresh comes
            // first, then the report. A null report or an empty PcInfo ends the task. The
            // service's reply is serialized to JSON and written to the debug log.
            Task.Run(() =>
            {
                ///上传用户设备信息
                Common.BTS.RefreshLanguage(RuntimeData.SysConfig.Language, null, true);
                //1.获取所需信息
                WpfCommon.Management.VersionInformation json = GetAllVersion();
                if (json == null || string.IsNullOrEmpty(json.PcInfo))
                {
                    return;
                }
                //2.上传数据到开发服务平台
                LogFile.LogDebug(JsonConvert.SerializeObject(UserDevInfoService.UploadUserDevInfo(json)));
            });
        }
        /// <summary>
        /// 重启程序
        /// </summary>
        public void Restart(Common.SystemSet.StartMode81 startMode)
        {
            // Does nothing when the start mode equals the saved one, or when the user answers
            // anything but Yes. Otherwise IsRestart is set before the main window is closed, so
            // code handling the close can read it.
            if (startMode == RuntimeData.SysConfig.sysSet.StartModee81)
            {
                return;
            }
            if (WpfControl.Utils.MessageBoxEx.Show(Resource.startModeChanged, Resource.ask, Application.Current.MainWindow
                , MessageBoxButton.YesNo, WpfControl.Global.MessageBoxType.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            Thread.Sleep(100);
            IsRestart = true;
            LogFile.LogHit("启动模式更改，自动重启客户端");
            Application.Current.MainWindow.Close();
        }
        /// <summary>
        /// Dispatcher for Client connections. Status and success messages go to handlers that
        /// update the tree, panel, notices or backup tasks. The many failure types go to
        /// ShowRespFailed with a matching resource text. Types not listed are ignored. Handlers
        /// that show dialogs go through Application.Current.Dispatcher.Invoke.
        /// </summary>
        private void CurrentClient_OnLineMsg(NetEvent e)
        {
            switch (e.MsgType)
            {
                case NetEvent.type.DEV_SERVER_ONLINE:
                    OnSvrOnline(e);
                    break;
                case NetEvent.type.DEV_SERVER_OFFLINE:
                    OnSvrOffline(e);
                    break;
                case NetEvent.type.DEV_SERVER_STATUS:
                    OnServiceStatus(e);
                    break;
                case NetEvent.type.DEV_GET_SERVER_VERSION:
                    OnGetSvrVersion(e);
                    break;
                case NetEvent.type.DEV_DEVLIST:
                    OnGetDevList(e);
                    break;
                case NetEvent.type.DEV_DEV_UPDATED:
                    OnUpdateDevStatus(e);
                    break;
                // An update and an addition of parallel channels lead to the same panel refresh.
                case NetEvent.type.DEV_PRL_UPDATE:
                    OnUpdateParall(e);
                    break;
                case NetEvent.type.DEV_PRL_ADD:
                    OnUpdateParall(e);
                    break;
                case NetEvent.type.DEV_QURE_DEV_VERSION:
                    OnGetDevVersionInfo(e);
                    break;
                case NetEvent.type.DEV_QURE_DEVINFO:
                    OnGetDevInfo(e);
                    break;
                case NetEvent.type.DEV_CHLMAP:
                    OnUpdateChlMap(e);
                    break;
                case NetEvent.type.DEV_CHLINFO:
                    OnGetChlInfo(e);
                    break;
                case NetEvent.type.DEV_CHLVIEW:
                    OnGetChlView(e);
                    break;
                case NetEvent.type.DEV_RT_DATA:
                    OnRecRtData(e);
                    break;
                case NetEvent.type.DEV_PAN_EXCEPTION:
                    OnPanException(e);
                    break;
                case NetEvent.type.DEV_ADD_LOG_DISK_ALARMLEVEL:
                    OnDiskAlarm(e);
                    break;
                case NetEvent.type.DEV_PRT_CHANGED:
                    OnPrtChanged(e);
                    break;
                case NetEvent.type.COM_CLIENT_HEART_BEAT_RESP:
                    OnClientHeartBeatResp(e);
                    break;
                case NetEvent.type.DEV_QURE_RESERVE_STOP:
                    OnGetReservePause(e);
                    break;
                case NetEvent.type.DEV_QURE_RESERVE_STOP_PLUS:
                    OnGetReservePausePlus(e);
                    break;
                // Normal and custom starts share one success handler.
                case NetEvent.type.STEP_START_START:
                case NetEvent.type.STEP_START_START_CUSTOM:
                    OnStartTestSuccess(e);
                    break;
                case NetEvent.type.DEV_TEMP_BOX_MAP:
                    OnUpdateTempBoxMap(e);
                    break;
                case NetEvent.type.STEP_START_SPECIAL_CONTINUE:
                    {
                        OnSpecialContinue(e);
                    }
                    break;
                case NetEvent.type.START_BACKUP_STEP_START:
                    OnStartTestID(e);
                    break;
                case NetEvent.type.CHANGE_CHL:
                    OnMoveSuccess(e);
                    break;
                case NetEvent.type.HIS_CONTINUE:
                    OnHisContinueSuccess(e);
                    break;
                case NetEvent.type.POPUP_CHLVIEW_FAILED:
                    ShowRespFailed(Resource.failedGetChlView, e);
                    break;
                case NetEvent.type.DEL_CHL_MAP_IN_DB:
                    ShowRespFailed(Resource.failedDelMapDb, e);
                    break;
                case NetEvent.type.SET_CHL_MAP_IN_DB:
                    ShowRespFailed(Resource.failedSetMapDb, e);
                    break;
                case NetEvent.type.STEP_SEND_BARCODE:
                    ShowRespFailed(Resource.failedSendBarcode, e);
                    break;
                case NetEvent.type.STEP_SEND_MAP:
                    ShowRespFailed(Resource.failedSendMap, e);
                    break;
                case NetEvent.type.STEP_SEND_AUX_MAP:
                    ShowRespFailed(Resource.failedSendAux, e);
                    break;
                case NetEvent.type.STEP_SEND_STEP:
                    ShowRespFailed(Resource.failedSendStep, e);
                    break;
                case NetEvent.type.STEP_SEND_START:
                    ShowRespFailed(Resource.failedSendStart, e);
                    break;
                case NetEvent.type.CHANGE_CHL_FAILED:
                    ShowRespFailed(Resource.failedMove, e);
                    break;
                case NetEvent.type.MODIFY_DEVICE_ID:
                    ShowRespFailed(Resource.failedModifyDevID, e);
                    break;
                case NetEvent.type.DEV_PRL_UPDATE_FAILED:
                    ShowRespFailed(Resource.failedSetParal, e);
                    break;
                case NetEvent.type.DEV_RESERVE_STOP_FAILED:
                    ShowRespFailed(Resource.failedReservePause, e);
                    break;
                case NetEvent.type.DEV_TEMP_BOX_MAP_FAILED:
                    ShowRespFailed(Resource.failedSetTempMap, e);
                    break;
                case NetEvent.type.TESTSTART_SEND_WATER_MAP:
                    ShowRespFailed(Resource.failedSendWaterMap, e);
                    break;
                case NetEvent.type.TESTSTART_SEND_PRESSURE_MAP:
                    ShowRespFailed(Resource.failedSendPressureMap, e);
                    break;
                case NetEvent.type.TESTSTART_SEND_HEIGHTGUAGE_MAP:
                    ShowRespFailed(Resource.failedSendHeightGaugeMap, e);
                    break;
                case NetEvent.type.CTRL_TEMP_BOX:
                    ShowRespFailed(Resource.failedTempBoxCtrl, e);
                    break;
                case NetEvent.type.CTRL_WATER:
                    ShowRespFailed(Resource.failedWaterCtrl, e);
                    break;
                case NetEvent.type.CTRL_PRESSURE:
                    ShowRespFailed(Resource.failedPressureCtrl, e);
                    break;
                case NetEvent.type.SET_CHANNEL_INFO:
                    ShowRespFailed(Resource.failedSendChlInfo, e);
                    break;
                case NetEvent.type.STEP_START_CONFIRM:
                    ShowRespFailed(Resource.failedStartConfirm, e);
                    break;
                case NetEvent.type.SET_TEST_REMARK:
                    ShowRespFailed(Resource.failedSendStartRemark, e);
                    break;
                case NetEvent.type.HIS_CONTINUE_FAILED:
                    ShowRespFailed(Resource.failedHisContinue, e);
                    break;
                case NetEvent.type.RESET_STEP_RESULT:
                    OnResetStepResult(e);
                    break;
                case NetEvent.type.DEV_TEST_RUNING_CMD_ARG_ERR:
                    ShowRespFailed(Resource.encodeStepFailed, e);
                    break;
                case NetEvent.type.HIS_CONTINUE_TIMEOUT:
                    ShowRespFailed(Resource.HisContinueTimeout, e);
                    break;
                case NetEvent.type.DEV_DEL_OFFLINE_DEV:
                    OnDelOfflineDev(e);
                    break;
                case NetEvent.type.DEV_QURE_ZWJ_SN:
                    OnGetZwjSnEx(e);
                    break;
                case NetEvent.type.DEV_QURE_XWJLIST_SN:
                    OnGetXwjSn(e);
                    break;
                case NetEvent.type.DEV_REFRESH_ZWJ_STATUS:
                    OnRefreshZwjStatus(e);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Inserts at index 0 so the newest notice comes first. The insert raises
        /// CollectionChanged, which recalculates NotiveCount. The level defaults to Tip.
        /// </summary>
        public void AddNotive(ChlBase chl, uint testid, string svrIp, string tip, NotiveListModel.Lever lever = NotiveListModel.Lever.Tip)
        {
            NotiveList.Insert(0, new NotiveListModel()
            {
                Chl = chl,
                TestID = testid,
                SvrIP = svrIp,
                Tip = tip,
                Leverr = lever
            });
        }

        /// <summary>
        /// Time of the last notice for each device key "svr-type-id"; OnClientHeartBeatResp holds
        /// back repeats for 30 minutes.
        /// </summary>
        private Dictionary<string, DateTime> _dicLastNoDfDev = new Dictionary<string, DateTime>();
        /// <summary>
        /// Same throttling for channels, keyed by server IP and the text form of the channel.
        /// </summary>
        private Dictionary<string, DateTime> _dicLastNoDfChl = new Dictionary<string, DateTime>();
        /// <summary>
        /// Turns the heartbeat's NoDfDevsList and NoDfChlsList into Error notices. Nothing happens
        /// when neither count is above zero.
        /// </summary>
        private void OnClientHeartBeatResp(NetEvent e)
        {
            TRespClientHeart respClient = e.Msg1 as TRespClientHeart;
            if (respClient == null)
            {
                return;
            }
            if (respClient.NoDfDevsCount <= 0 && respClient.NoDfChlsCount <= 0)
            {
                return;
            }
            foreach (var noDfDev in respClient.NoDfDevsList)
            {
                string devKey = $"{e.SvrIP}-{noDfDev.DevType}-{noDfDev.DevID}";
                // A key noticed less than 30 minutes ago is skipped: a device noticed at 10:00 is
                // reported again only from 10:30 on.
                if (_dicLastNoDfDev.ContainsKey(devKey))
                {
                    if ((DateTime.Now - _dicLastNoDfDev[devKey]).TotalMinutes < 30)
                    {
                        continue;
                    }
                }
                string tip;
                // A LastDfTime of 0 gives the text without elapsed time. Otherwise the value is
                // taken as seconds since the Unix epoch, shifted by the local time zone, and the
                // text shows whole minutes since then: 90.7 minutes back shows 90.
                if (noDfDev.LastDfTime == 0)
                {
                    tip = string.Format(ResourceN.devNoDf, e.SvrIP, (DevType.type)noDfDev.DevType, noDfDev.DevID);

                }
                else
                {
                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    DateTime endTime = startTime.AddSeconds((double)noDfDev.LastDfTime);
                    tip = string.Format(ResourceN.devNoDfMin, e.SvrIP, (DevType.type)noDfDev.DevType, noDfDev.DevID, (int)(DateTime.Now - endTime).TotalMinutes);
                }

                AddNotive(null, 0, e.SvrIP, tip, NotiveListModel.Lever.Error);
                // The time is recorded only after the notice is added, so the 30-minute window
                // starts from the latest notice.
                _dicLastNoDfDev[devKey] = DateTime.Now;
            }
            foreach (var noDfChl in respClient.NoDfChlsList)
            {
                // The ChlBase's text form serves both in the throttling key and in the notice
                // text.
                ChlBase chlBase = new ChlBase
                {
                    DevType = (DevType.type)noDfChl.DevType,
                    DevID = (ushort)noDfChl.DevID,
                    UnitID = (byte)noDfChl.UnitID,
                    ChlID = noDfChl.ChlID
                };
                string chlKey = $"{e.SvrIP}-{chlBase}";
                if (_dicLastNoDfChl.ContainsKey(chlKey))
                {
                    if ((DateTime.Now - _dicLastNoDfChl[chlKey]).TotalMinutes < 30)
                    {
                        continue;
                    }
                }
                string tip;
                if (noDfChl.LastDfTime == 0)
                {
                    tip = string.Format(ResourceN.chlNoDf, e.SvrIP, chlBase);

                }
                else
                {
                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    DateTime endTime = startTime.AddSeconds((double)noDfChl.LastDfTime);
                    tip = string.Format(ResourceN.chlNoDfMin, e.SvrIP, chlBase, (int)(DateTime.Now - endTime).TotalMinutes);
                }
                AddNotive(null, 0, e.SvrIP, tip, NotiveListModel.Lever.Error);
                _dicLastNoDfChl[chlKey] = DateTime.Now;
            }
        }

        /// <summary>
        /// Adds a Tip notice for each channel in Msg1 whose work type is Normal, Simulation or
        /// Controller and whose PrtCode is nonzero. Plus-series devices look the code up in
        /// DicLogsPlus with PrtValue. Others use DicLogs with nCEng, nDEng, voltage, and current
        /// divided by the scale for the channel's step range. Unknown codes appear in decimal for
        /// plus series and in hexadecimal otherwise: code 26 reads "…：26" or "…：0x1A".
        /// </summary>
        private void OnPrtChanged(NetEvent e)
        {
            try
            {
                List<Channel> chls = e.Msg1 as List<Channel>;
                if (chls == null)
                {
                    return;
                }
                List<Channel> chlAlarm = new List<Channel>();
                foreach (var chl in chls)
                {
                    if (chl.WorkTypee == WorkType.type.Normal ||
                        chl.WorkTypee == WorkType.type.Simulation ||
                        chl.WorkTypee == WorkType.type.Controller)
                    {
                        if (chl.PrtCode == 0)
                        {
                            continue;
                        }
                        string strShow = string.Empty;
                        chlAlarm.Add(chl);
                        uint LogCode = chl.PrtCode;
                        if (DevType.IsPlus(chl.DevType))
                        {
                            if (DevLog.GetInstance().DicLogsPlus.ContainsKey(LogCode))
                            {
                                strShow = DevLog.GetInstance().DicLogsPlus[LogCode].Text(LogCode, RuntimeData.SysConfig.Language, chl.PrtValue);
                            }
                            else
                            {
                                strShow = string.Format("{0}：{1}", Resource.undefineLog, LogCode);
                            }
                        }
                        else
                        {
                            if (DevLog.GetInstance().DicLogs.ContainsKey(LogCode))
                            {
                                strShow = DevLog.GetInstance().DicLogs[LogCode].Text(LogCode,
                                    RuntimeData.SysConfig.Language,
                                    chl.nCEng, chl.nDEng,
                                    chl.Volt,
                                    chl.Curr / Unit.GetCurrScale(chl.CurrStepRange, chl.DevType));
                            }
                            else
                            {
                                strShow = string.Format("{0}：0x{1:X}", Resource.undefineLog, LogCode);
                            }
                        }
                        AddNotive(chl.CloneChlBase(), chl.RtTestID, chl.SvrIP, strShow,
                                      NotiveListModel.Lever.Tip);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// A Tip notice naming the server whose disk raised the alarm.
        /// </summary>
        private void OnDiskAlarm(NetEvent e)
        {
            try
            {
                string strTip = string.Format(Resource1.diskAlarm, e.Client.SvrIP);
                AddNotive(null, 0, e.SvrIP, strTip, NotiveListModel.Lever.Tip);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// The fan list is rebuilt on each pan exception, whether or not the fan window is open.
        /// </summary>
        private void OnPanException(NetEvent e)
        {
            RefreshFanStates();
        }

        /// <summary>
        /// Copies server health fields from the client into its tree node and refreshes the
        /// tooltip. A server whose SvrEnable is false shows as UnLicense, otherwise as SvrOnline.
        /// This handler is attached only to Client objects, hence the casts.
        /// </summary>
        private void OnServiceStatus(NetEvent e)
        {
            var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
            if (node != null)
            {
                if (!((e.Client as Client).SvrEnable))
                {
                    node.StatusType = DeviceTreeNodeStatusType.UnLicense;
                }
                else
                {
                    node.StatusType = DeviceTreeNodeStatusType.SvrOnline;
                }
                node.SvrDisStatus = (e.Client as Client).SvrDisStatus;
                node.SvrMemoryStatus = (e.Client as Client).SvrMemoryStatus;
                node.SvrThreadStatus = (e.Client as Client).SvrThreadStatus;
                node.SvrMysqlStatus = (e.Client as Client).SvrMysqlStatus;
                node.NdcRoot = (e.Client as Client).NdcRoot;
                node.NdcTotalDisk = (e.Client as Client).NdcTotalDisk;
                node.NdcFreeDisk = (e.Client as Client).NdcFreeDisk;
                node.RefreshTip();
            }
        }

        /// <summary>
        /// The server version shown in the tree is the text form of Msg3.
        /// </summary>
        private void OnGetSvrVersion(NetEvent e)
        {
            var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
            if (node != null)
            {
                node.Version = e.Msg3.ToString();
            }
        }

        /// <summary>
        /// Marks the server node offline, along with each child and, for children that are not
        /// devices (type groups), their children. The nodes stay in the tree.
        /// </summary>
        private void OnSvrOffline(NetEvent e)
        {
            var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
            if (node != null)
            {
                node.IsOnline = false;
                node.StatusType = DeviceTreeNodeStatusType.SvrOffline;
                foreach (var item in node.Children)
                {
                    item.IsOnline = false;
                    item.StatusType = DeviceTreeNodeStatusType.DevOffline;
                    if (item.NodeType != DeviceTreeNodeType.Device)
                    {
                        foreach (var chlItem in item.Children)
                        {
                            chlItem.IsOnline = false;
                            chlItem.StatusType = DeviceTreeNodeStatusType.DevOffline;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A server missing from the tree is added as online with its remark, while an existing
        /// node takes IsOnline from the client's Connected. Both paths end with SvrOnline status.
        /// </summary>
        private void OnSvrOnline(NetEvent e)
        {
            try
            {
                var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
                if (node == null)
                {
                    string strRemark = string.Empty;
                    RuntimeData.SysConfig.DicSvrRemark.TryGetValue(e.SvrIP + ":" + e.Client.Port, out strRemark);
                    node = new DeviceTreeNode { SvrIP = e.SvrIP, Port = e.Client.Port, DevID = e.DevID, IsOnline = true, NodeType = DeviceTreeNodeType.Server, RemarkName = strRemark };
                    DevTreeViewModel.TreeNodes.Add(node);
                }
                else
                {
                    node.IsOnline = e.Client.Connected;
                }
                node.StatusType = DeviceTreeNodeStatusType.SvrOnline;
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Msg1 holds the version structure. The tree node takes IP, type, ID and GUID from the
        /// client's Device (GUID only when not blank), and both ZwjVer and Version from btZwjVer. A
        /// WinChannelInfoViewModel passed in Msg2 also receives the event.
        /// </summary>
        private void OnGetDevVersionInfo(NetEvent e)
        {
            NdaDefine.NdaVersionInfo btsInfo = (NdaDefine.NdaVersionInfo)e.Msg1;
            Network.Client nwClient = e.Client as Network.Client;
            Device dev = nwClient?.LookForDev((DevType.type)e.DevType, e.DevID);
            var node = LookForDev(e.SvrIP, nwClient.Port, (DevType.type)e.DevType, e.DevID);
            if (node != null)
            {
                node.DevIP = dev.IP;
                node.DevType = dev.DevType;
                node.DevID = dev.DevID;
                if (!string.IsNullOrWhiteSpace(dev.ZwjGuid))
                {
                    node.SnGuid = dev.ZwjGuid;
                }
                node.ZwjVer = Common.StrChg.ByteToStr(btsInfo.btZwjVer);
                node.Version = Common.StrChg.ByteToStr(btsInfo.btZwjVer);
            }
            if (e.Msg2 is WinChannelInfoViewModel)
            {
                (e.Msg2 as WinChannelInfoViewModel).OnGetVersionInfo(e);
            }
        }

        /// <summary>
        /// Adds or updates a device node when a Client reports a device's state. Msg1 is the online
        /// flag, and the remark comes from "ip_type_id". With ShowDevType on, a new device goes
        /// under the group node for its type, created on first use. When nothing is selected yet,
        /// the first online device reported becomes the selection.
        /// </summary>
        private void OnUpdateDevStatus(NetEvent e)
        {
            // Events with DevType 255 end here without touching the tree.
            if (e.DevType == 255)
            {
                if (SystemSet.IsAutoLineStartMode(RuntimeData.SysConfig.sysSet.StartModee))
				{
                    if (RuntimeData.SysConfig.sysSet.StartModee == Common.SystemSet.StartMode.WorkStation)
                    {
                        return;
                    }
                }
                return;
            }
            bool showDev = RuntimeData.SysConfig.sysSet.ShowDevType;
            var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
            if (node != null)
            {
                string strRemark = string.Empty;
                string devRemarkKey = string.Format("{0}_{1}_{2}", e.SvrIP, (DevType.type)e.DevType, e.DevID);
                RuntimeData.SysConfig.DicDevRemark.TryGetValue(devRemarkKey, out strRemark);
                var devNode = LookForDev(e.SvrIP, e.Client.Port, (DevType.type)e.DevType, e.DevID);
                if (devNode == null)
                {
                    devNode = new DeviceTreeNode { SvrIP = e.SvrIP, 
                        Port = node.Port,
                        DevID = e.DevID, 
                        DevType = (DevType.type)e.DevType, 
                        IsOnline = (bool)e.Msg1, 
                        RemarkName = strRemark, 
                        NodeType = DeviceTreeNodeType.Device };
                    if (showDev)
                    {
                        var oneDevTypeNode = node.Children.FirstOrDefault(item => (int)item.DevType == e.DevType);
                        if (oneDevTypeNode == null)
                        {
                            oneDevTypeNode = new DeviceTreeNode { SvrIP = e.SvrIP, Port = node.Port, DevType = (DevType.type)e.DevType, NodeType = DeviceTreeNodeType.DevGroup };
                            node.Children.Add(oneDevTypeNode);
                        }
                        oneDevTypeNode.Children.Add(devNode);
                    }
                    else
                    {
                        node.Children.Add(devNode);
                    }
                }
                else
                {
                    devNode.SvrIP = e.SvrIP;
                    devNode.Port = node.Port;
                    devNode.DevID = e.DevID;
                    devNode.DevType = (DevType.type)e.DevType;
                    devNode.IsOnline = (bool)e.Msg1;
                    devNode.RemarkName = strRemark;
                }
                // For a device of Unknown type, Msg2 carries the real type as a byte.
                if (devNode.DevType == DevType.type.Unknown)
                {
                    devNode.RealDevType = (DevType.type)(byte)e.Msg2;
                }
                if (devNode.IsOnline)
                {
                    devNode.StatusType = DeviceTreeNodeStatusType.DevOnline;
                }
                else
                {
                    devNode.StatusType = DeviceTreeNodeStatusType.DevOffline;
                }
                if (DevTreeViewModel.SelectedNode == null)
                {
                    if (devNode.IsOnline == true)
                    {
                        DevTreeViewModel.SelectedNode = devNode;
                    }
                }
            }
        }

        /// <summary>
        /// A non-blank remark in Msg2 renames the node and is stored in DicDevRemark under
        /// "ip_type_id"; a blank one keeps the stored remark. For types from SINGLE_PLUS_SERIES up,
        /// IP, GUID and software version come from the client's Device, with plus types reading
        /// DeviceInfo and the others DeviceInfo83.
        /// </summary>
        private void OnGetDevInfo(NetEvent e)
        {
            var node = LookForDev(e.SvrIP, e.Client.Port, (DevType.type)e.DevType, e.DevID);
            if (node != null)
            {
                string strRemarkName = (string)e.Msg2;
                if (!string.IsNullOrWhiteSpace(strRemarkName))
                {
                    string strDevRemark = string.Empty;
                    string strKey = string.Format("{0}_{1}_{2}", e.SvrIP, (DevType.type)e.DevType, e.DevID);
                    RuntimeData.SysConfig.DicDevRemark.TryGetValue(strKey, out strDevRemark);
                    node.RemarkName = strRemarkName;
                    RuntimeData.SysConfig.DicDevRemark[strKey] = strRemarkName;
                }                
                if (e.Client is Network.Client && e.DevType >= (byte)DevType.type.SINGLE_PLUS_SERIES)
                {
                    Device dev = (e.Client as Network.Client).LookForDev((DevType.type)e.DevType, e.DevID);
                    if (dev != null && node != null)
                    {
                        node.DevIP = dev.IP;
                        node.SnGuid = dev.ZwjGuid;
                        TRespGetDeviceInfo dev9 = dev.DevInfoPlus as TRespGetDeviceInfo;
                        if (dev9 != null)
                        {
                            if (DevType.IsPlus((DevType.type)e.DevType))
                            {
                                node.ZwjVer = Common.StrChg.ByteToStr(dev9.DeviceInfo.SoftVersion.ToArray());
                            }
                            else
                            {
                                node.ZwjVer = Common.StrChg.ByteToStr(dev9.DeviceInfo83.SoftVersion.ToArray());
                            }
                        }
                        node.RefreshTip();
                    }
                }
            }
        }

        private void OnGetDevList(NetEvent e)
        {
        }

        /// <summary>
        /// Only channel views requested by a WinResetChlMap window are handled, by opening the map
        /// editor.
        /// </summary>
        private void OnGetChlView(NetEvent e)
        {
            if (e.Msg1 is WinResetChlMap)
            {
                OnChlMap(e);
            }
        }

        /// <summary>
        /// Runs the channel map editor for the selected device. The event is dropped unless it
        /// comes from the current Client and matches the current node's server, port, type and ID.
        /// Msg1 must be the editor window and Msg2 the map bytes.
        /// </summary>
        private void OnChlMap(NetEvent e)
        {
            if (RuntimeData.CurrClient == null || RuntimeData.CurrClient.SvrIP != e.SvrIP || RuntimeData.CurrClient.Port != e.Client.Port)
            {
                return;
            }
            Client client = RuntimeData.CurrClient as Client;
            if (client == null)
            {
                return;
            }
            if (RuntimeData.CurrNode == null || RuntimeData.CurrNode.NodeType != DeviceTreeNodeType.Device)
            {
                return;
            }
            if (RuntimeData.CurrNode.SvrIP != e.SvrIP || RuntimeData.CurrNode.Port != e.Client.Port || RuntimeData.CurrNode.DevType != (DevType.type)e.DevType || RuntimeData.CurrNode.DevID != e.DevID)
            {
                return;
            }
            WinResetChlMap wnd = e.Msg1 as WinResetChlMap;
            byte[] chlMap = e.Msg2 as byte[];
            if (wnd == null || chlMap == null)
            {
                return;
            }

            //组织现有的map
            List<MapNodeChl> listMap = new List<MapNodeChl>();
            // Each nonzero byte becomes a slot whose index is its position and whose channel type
            // is the byte, so [0,2,0,1] yields slots 1 and 3.
            for (uint id = 0; id < chlMap.Count(); id++)
            {
                if (chlMap[id] != 0)
                {
                    MapNodeChl map = new MapNodeChl((ChlType.type)chlMap[id], id);
                    listMap.Add(map);
                }
            }
            string strOldMap = string.Empty;
            List<PacketDelChlMap.ChlMap> listOldChlMap = new List<PacketDelChlMap.ChlMap>();
            List<Channel> listChl = client.LookForChls(RuntimeData.CurrNode.DevType, RuntimeData.CurrNode.DevID);
            // The window is filled and shown on the UI thread; Invoke blocks the calling thread
            // until the dialog closes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var vm = wnd.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                vm.InitListMap(listMap);
                vm.DevType = RuntimeData.CurrNode.DevType;

                foreach (var chl in listChl)
                {
                    // A channel is editable only when its work type allows mapping and it neither
                    // has parallel channels nor belongs to a parallel main channel.
                    bool isEnable = true;
                    if (!WorkType.AllowMap(chl.WorkTypee))
                    {
                        isEnable = false;
                    }
                    else if (chl.ParallChls.Count > 0 || chl.ParallMainChl != null)
                    {
                        isEnable = false;
                    }
                    vm.AddExitMap(chl.UnitID, chl.ChlID, 0, chl.RealChlID, isEnable);

                    // The old map holds one record per main channel with AuxChlIDMap 0, then one
                    // per auxiliary channel. The same records are written as "unit-chl-aux-real"
                    // text for the log.
                    PacketDelChlMap.ChlMap tempChlMap = new PacketDelChlMap.ChlMap();
                    tempChlMap.UnitIDMap = chl.UnitID;
                    tempChlMap.ChlIDMap = (byte)chl.ChlID;
                    tempChlMap.AuxChlIDMap = (byte)0;
                    tempChlMap.RealChlID = (byte)(chl.RealChlID);// 始终使用从物理通道读取的真实通道ID
                    strOldMap += string.Format("{0}-{1}-{2}-{3} ", tempChlMap.UnitIDMap, tempChlMap.ChlIDMap, tempChlMap.AuxChlIDMap, tempChlMap.RealChlID);
                    listOldChlMap.Add(tempChlMap);
                    foreach (var auxChl in chl.ListAuxChl)
                    {
                        vm.AddExitMap(chl.UnitID, chl.ChlID, (uint)auxChl.AuxID, auxChl.RealChlID, isEnable);

                        PacketDelChlMap.ChlMap tempChlMapAux = new PacketDelChlMap.ChlMap();
                        tempChlMapAux.UnitIDMap = chl.UnitID;
                        tempChlMapAux.ChlIDMap = (byte)chl.ChlID;
                        tempChlMapAux.AuxChlIDMap = (byte)auxChl.AuxID;
                        tempChlMapAux.RealChlID = (byte)(auxChl.RealChlID);// 始终使用从物理通道读取的真实通道ID 
                        strOldMap += string.Format("{0}-{1}-{2}-{3} ", tempChlMapAux.UnitIDMap, tempChlMapAux.ChlIDMap, tempChlMapAux.AuxChlIDMap, tempChlMapAux.RealChlID);
                        listOldChlMap.Add(tempChlMapAux);
                    }

                }
                // On OK only mapped slots form the new map. The old and new lists go to the server
                // together, and the change is written to both the file log and the action log.
                if (wnd.ShowDialog() == true)
                {
                    string strChanged = string.Empty;
                    string strNewMap = string.Empty;
                    List<PacketSetChlMapDb.ChlMap> listNewChlMap = new List<PacketSetChlMapDb.ChlMap>();
                    foreach (var item in vm.ListMap)
                    {
                        if (item.NodeMap.IsMaped)
                        {
                            strChanged += string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6} ", (int)RuntimeData.CurrNode.DevType, RuntimeData.CurrNode.DevID, item.NodeMap.MapChannel.MapUnitID,
                                item.NodeMap.MapChannel.MapChlID, item.RealChlID, item.NodeMap.MapChannel.MapAuxChlID, (int)item.NodeMap.ChannelType);

                            strNewMap += string.Format("{0}-{1}-{2}-{3} ", item.NodeMap.MapChannel.MapUnitID, item.NodeMap.MapChannel.MapChlID, item.NodeMap.MapChannel.MapAuxChlID, item.RealChlID);
                            PacketSetChlMapDb.ChlMap tempChlMap = new PacketSetChlMapDb.ChlMap();
                            tempChlMap.UnitIDMap = (byte)item.NodeMap.MapChannel.MapUnitID;
                            tempChlMap.ChlIDMap = (byte)item.NodeMap.MapChannel.MapChlID;
                            tempChlMap.AuxChlIDMap = (byte)item.NodeMap.MapChannel.MapAuxChlID;
                            tempChlMap.RealChlID = (byte)item.NodeMap.RealChlID;
                            listNewChlMap.Add(tempChlMap);
                        }
                    }

                    LogFile.LogHit(string.Format("映射{0}-{1}-{2} 单元-通道-辅助通道-真实通道\n原有映射{3}\n新映射{4}",
                        RuntimeData.CurrNode.SvrIP, RuntimeData.CurrNode.DevType, RuntimeData.CurrNode.DevID,
                        strOldMap, strNewMap));
                    client.SendSetChlMapDb(RuntimeData.CurrNode.DevType, RuntimeData.CurrNode.DevID, listOldChlMap, listNewChlMap);
                    Common.LogAction.WriteLine(LogAction.LogType.Map, client.UserInfo.UserStr, " ", listChl, strChanged, true);
                }
            });

        }

        private void OnGetChlInfo(NetEvent e)
        {
        }

        /// <summary>
        /// Refreshes the panel when a map change concerns what is selected: same server and port
        /// and, when a device node is selected, the same device. With a server or group node
        /// selected, any device on that server counts. Plus-series nodes also get IP, GUID and
        /// version refreshed.
        /// </summary>
        private void OnUpdateChlMap(NetEvent e)
        {
            DeviceTreeNode currNode = DevTreeViewModel.SelectedNode;
            if (currNode == null)
            {
                return;
            }
            if (e.SvrIP != currNode.SvrIP || e.Client.Port != currNode.Port || currNode.NodeType == DeviceTreeNodeType.Device && (e.DevID != currNode.DevID || e.DevType != (byte)currNode.DevType))
            {
                return;
            }
            if (!(e.Client is Network.Client))
            {
                return;
            }

             ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.UpdateChlMap);//放在获取通道列表之前，如果放后面 会出现现有映射AUX无法删除
             ChlPanelVeiwModel.InitListDisplayView();
            if (e.Client is Network.Client && e.DevType >= (byte)DevType.type.SINGLE_PLUS_SERIES)
            {
                Device dev = (e.Client as Network.Client).LookForDev((DevType.type)e.DevType, e.DevID);
                var node = LookForDev(e.SvrIP, e.Client.Port, (DevType.type)e.DevType, e.DevID);
                if (dev != null && node != null)
                {
                    node.DevIP = dev.IP;
                    node.SnGuid = dev.ZwjGuid;
                    TRespGetDeviceInfo dev9 = dev.DevInfoPlus as TRespGetDeviceInfo;
                    if (dev9 != null)
                    {
                        if (DevType.IsPlus((DevType.type)e.DevType))
                        {
                            node.ZwjVer = Common.StrChg.ByteToStr(dev9.DeviceInfo.SoftVersion.ToArray());
                        }
                        else
                        {
                            node.ZwjVer = Common.StrChg.ByteToStr(dev9.DeviceInfo83.SoftVersion.ToArray());
                        }
                    }
                    node.RefreshTip();
                }
            }
        }

        private void OnRecRtData(NetEvent e)
        {
        }

        /// <summary>
        /// Refreshes the panel only when the selected node matches the event's server, port, device
        /// ID and type exactly, and only for Client connections.
        /// </summary>
        private void OnUpdateParall(NetEvent e)
        {
            DeviceTreeNode currNode = DevTreeViewModel.SelectedNode;
            if (currNode == null)
            {
                return;
            }
            if (e.SvrIP != currNode.SvrIP || e.Client.Port != currNode.Port || e.DevID != currNode.DevID || e.DevType != (byte)currNode.DevType)
            {
                return;
            }
            if (!(e.Client is Network.Client))
            {
                return;
            }

            ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.UpdateParall);
            ChlPanelVeiwModel.InitListDisplayView();
        }

        /// <summary>
        /// Msg3 holds the reserved-stop response, whose buffer is decoded from offset 0 into a
        /// ReservePause; its step-or-cycle list fills the dialog. A missing response, client or
        /// channel ends quietly. On OK the chosen value is sent back as ReserveStop for that one
        /// channel.
        /// </summary>
        private void OnGetReservePause(NetEvent e)
        {
            try
            {
                ProtocGetReserveStop82Resp respReserve = e.Msg3 as ProtocGetReserveStop82Resp;
                if (respReserve == null)
                {
                    return;
                }
                Network.Client client = e.Client as Network.Client;
                if (client == null)
                {
                    return;
                }
                Channel chl = client.LookForChl((DevType.type)e.DevType, (int)e.DevID, (int)e.UnitID, (byte)respReserve.ChannelID);
                if (chl == null)
                {
                    return;
                }
                List<Channel> listChl = new List<Channel>();
                listChl.Add(chl);
                ReservePause reserve = new ReservePause();
                byte[] data = respReserve.ReserveStopBuf.ToByteArray();
                List<byte> reData = new List<byte>();
                reData.AddRange(data);
                int index = 0;
                reserve.Decode(reData, ref index);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ReservePauseSpecity reservePause = new ReservePauseSpecity(true);
                    reservePause.DevTypee = chl.DevType;
                    reservePause.ListValue = reserve.ListReserveStepOrCycle;
                    if (reservePause.ShowDialog() == true)
                    {
                        ChlViewRightMenuUtil.SendReservePause(client, listChl, reservePause.ReserveValue, "", ReservePause.Action.ReserveStop);
                    }
                });
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same flow for plus-series devices. Only entries with a step reserve are shown, each with
        /// its cycle and step number.
        /// </summary>
        private void OnGetReservePausePlus(NetEvent e)
        {
            try
            {
                TRespReserveGet respReserve = e.Msg3 as TRespReserveGet;
                if (respReserve == null)
                {
                    return;
                }
                Network.Client client = e.Client as Network.Client;
                if (client == null)
                {
                    return;
                }
                Channel chl = client.LookForChl((DevType.type)e.DevType, (int)e.DevID, (int)e.UnitID, (byte)respReserve.ChNo);
                if (chl == null)
                {
                    return;
                }
                List<Channel> listChl = new List<Channel>();
                listChl.Add(chl);
                List<ReservePause.ReservePauseStepOrCycle> listStep = new List<ReservePause.ReservePauseStepOrCycle>();
                foreach (var item in respReserve.OneReserveList)
                {
                    if (item.HasStepReserve)
                    {
                        ReservePause.ReservePauseStepOrCycle step = new ReservePause.ReservePauseStepOrCycle();
                        step.CycleID = item.StepReserve.CycleNo;
                        step.StepID = item.StepReserve.StepNo;
                        listStep.Add(step);
                    }
                }
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ReservePauseSpecity reservePause = new ReservePauseSpecity(true);
                    reservePause.DevTypee = chl.DevType;
                    reservePause.ListValue = listStep;
                    if (reservePause.ShowDialog() == true)
                    {
                        ChlViewRightMenuUtil.SendReservePause(client, listChl, reservePause.ReserveValue, "", ReservePause.Action.ReserveStop);
                    }
                });
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Msg2 holds the channels and Msg3 the step; without either, nothing happens. When the
        /// step has backup settings, each channel gets a backup task and the set is saved once
        /// after the loop. The panel is then told of the start through RuntimeData.CurrClient.
        /// </summary>
        private void OnStartTestSuccess(NetEvent e)
        {
            List<Channel> chls = e.Msg2 as List<Channel>;
            Step step = e.Msg3 as Step;
            if (chls == null || step == null)
            {
                return;
            }
            uint testId = 0;
            // For DevType 27 and above, Msg1 carries the test ID as a uint; below that, 0 is
            // passed to the backup tasks.
            if (e.DevType >= 27)
            {
                testId = (uint)e.Msg1;
            }
            if (step.BackupParam != null)
            {
                // Read once before the loop; SetMSGNBackupParam then adds it for each channel when
                // the MSGNZL independent-backup mode is on.
                BackupParam msingParam = GetMSGNBackupParam(step.BackupParam);
                foreach (var chl in chls)
                {
                    Common.BackupManager.AddTask(step.BackupParam, chl, testId, false);
                    //设置秒杀过滤备份参数
                    SetMSGNBackupParam(step.BackupParam, msingParam, chl, testId);
                }
                Common.BackupManager.SaveBackupSet("");
            }
            ChlPanelVeiwModel.OnStartTask(RuntimeData.CurrClient, chls, step);
        }

        /// <summary>
        /// Outside MSGNZL mode with IndependentBackup on, returns an empty BackupParam. Otherwise
        /// it reads AutoBackupParam.config from the config directory as binary. A missing file or a
        /// read error also gives an empty one.
        /// </summary>
        private BackupParam GetMSGNBackupParam(BackupParam stepBackupParam)
        {
            BackupParam reBackupParam = new BackupParam();
            if (RuntimeData.SysConfig.sysSet.StartModee != SystemSet.StartMode.MSGNZL || !RuntimeData.SysConfig.sysSet.IndependentBackup)
            {
                return reBackupParam;
            }
            try
            {
                string backupparampath = Common.BTS.ConfigDir() + "\\AutoBackupParam.config";
                if (File.Exists(backupparampath))
                {

                    reBackupParam = Serializer.DeserializeBinary<BackupParam>(backupparampath, Encoding.UTF8);
                }
                return reBackupParam;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetMSGNBackupParam:" + ex.ToString());
                return reBackupParam;
            }
        }

        /// <summary>
        /// Does nothing outside MSGNZL mode with IndependentBackup on. Otherwise it copies server,
        /// device, unit, channel and test ID from the step's settings into the given settings and
        /// adds them as a task with the last AddTask argument set to true.
        /// </summary>
        private void SetMSGNBackupParam(BackupParam stepBackupParam, BackupParam BackupParam, Channel chl, uint nTestID = 0)
        {
            try
            {
                if (RuntimeData.SysConfig.sysSet.StartModee != SystemSet.StartMode.MSGNZL || !RuntimeData.SysConfig.sysSet.IndependentBackup)
                {
                    return;
                }
                BackupParam.SvrIP = stepBackupParam.SvrIP;
                BackupParam.DeviceType = stepBackupParam.DeviceType;
                BackupParam.DevID = stepBackupParam.DevID;
                BackupParam.UnitID = stepBackupParam.UnitID;
                BackupParam.ChlID = stepBackupParam.ChlID;
                BackupParam.TestID = stepBackupParam.TestID;
                Common.BackupManager.AddTask(BackupParam, chl, nTestID, true);
            }
            catch (Exception ex)
            {
                LogFile.LogErr("SetMSGNBackupParam:" + ex.ToString());
            }
        }

        /// <summary>
        /// Only an exact match with the selected device notifies the panel, and no list rebuild
        /// follows.
        /// </summary>
        private void OnUpdateTempBoxMap(NetEvent e)
        {
            DeviceTreeNode currNode = DevTreeViewModel.SelectedNode;
            if (currNode == null)
            {
                return;
            }
            if (e.SvrIP != currNode.SvrIP || e.Client.Port != currNode.Port || e.DevID != currNode.DevID || e.DevType != (byte)currNode.DevType)
            {
                return;
            }
            if (!(e.Client is Network.Client))
            {
                return;
            }
            ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.UpdateTempBoxMap);
        }

        /// <summary>
        /// Msg2 holds the step ID as a ulong. The panel gets both the event and a direct call with
        /// device, unit and step.
        /// </summary>
        private void OnSpecialContinue(NetEvent e)
        {
            if (!(e.Client is Network.Client))
            {
                return;
            }
            ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.SpecialContinue, e);
            ulong ustepID = (ulong)e.Msg2;
            ChlPanelVeiwModel.OnSpecialContinue(e.Client as Network.Client, (DevType.type)e.DevType, e.DevID, e.UnitID, ustepID);
        }

        /// <summary>
        /// Stores server-assigned test IDs in the backup tasks. DCIR and SINGLE_PLUS_SERIES send a
        /// ProtocStart83Resp that carries unit and channel per entry. Other types send a list of
        /// channel and test ID, with the unit taken from the event. The backup set is saved once
        /// per event.
        /// </summary>
        private void OnStartTestID(NetEvent e)
        {
            if (!(e.Client is Network.Client))
            {
                return;
            }
            ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.StartTestID, e);
            ChlPanelVeiwModel.OnStartTestID(e.SvrIP, e.DevType, e.DevID, e.UnitID, e.Msg1);
            if (e.DevType == (byte)DevType.DCIR ||
                e.DevType == (byte)DevType.type.SINGLE_PLUS_SERIES)
            {
                var resp = e.Msg1 as ProtocStart83Resp;
                if (resp != null)
                {
                    foreach (var item in resp.StartChlInfoList)
                    {
                        Common.BackupManager.SetTestID(e.SvrIP, (DevType.type)e.DevType, (int)e.DevID, item.UnitID, item.ChlID, item.TestID);
                    }
                    Common.BackupManager.SaveBackupSet("");
                }
            }
            else
            {
                var resp = e.Msg1 as List<PacketSendTestIDResp.ChlTestID>;
                if (resp != null)
                {
                    foreach (var item in resp)
                    {
                        Common.BackupManager.SetTestID(e.SvrIP, (DevType.type)e.DevType, (int)e.DevID, (int)e.UnitID, (int)item.ChlID, item.TestID);
                    }
                    Common.BackupManager.SaveBackupSet("");
                }
            }
        }

        private void ShowRespFailed(string strMsg, NetEvent e)
        {
            ShowFailedTip(strMsg, e);
        }

        /// <summary>
        /// Builds "&lt;device&gt; &lt;ID&gt;:&lt;text&gt;". If Msg1 is a uint other than 254 or
        /// 255, at least 100, and present in DicLogsPlus, its text is appended in simplified
        /// Chinese, traditional Chinese or English per the language setting; code 120 found in the
        /// table adds ":&lt;text&gt;", code 99 adds nothing. A string Msg1 is appended as is. The
        /// box is shown on the UI thread.
        /// </summary>
        private void ShowFailedTip(string strMsg, NetEvent e)
        {
            string strShow = string.Format("{0} {1}:{2}", Resource.device, e.DevID, strMsg);
            if (e.Msg1 is uint)
            {
                uint nChlLog = (uint)e.Msg1;
                if (nChlLog != 255 && nChlLog != 254 && nChlLog >= 100 && DevLog.GetInstance().DicLogsPlus.ContainsKey(nChlLog))
                {
                    DevLogItem logItem = DevLog.GetInstance().DicLogsPlus[nChlLog];
                    if (RuntimeData.SysConfig.Language == SysConfigParam.Language_Tpye.Chinese)
                    {
                        strShow = strShow + ":" + logItem.PrtCh;
                    }
                    else if (RuntimeData.SysConfig.Language == SysConfigParam.Language_Tpye.ChineseTraditional)
                    {
                        strShow = strShow + ":" + logItem.PrtChTW;
                    }
                    else
                    {
                        strShow = strShow + ":" + logItem.PrtEn;
                    }
                }
            }
            else if (e.Msg1 is string)
            {
                strShow = strShow + ":" + (string)e.Msg1;
            }
            Application.Current.Dispatcher.Invoke(() =>
            {
                WpfControl.Utils.MessageBoxEx.ShowTip(strShow, Resource.tip, Application.Current.MainWindow);
            });
        }
        /// <summary>
        /// Only NetEventResetStep is handled; a failed result shows a tip, and success is passed to
        /// the panel.
        /// </summary>
        private void OnResetStepResult(NetEvent e)
        {
            if (!(e is NetEventResetStep))
            {
                return;
            }
            if (!Network.Client.ResultSuccess(e.Result))
            {
                ShowFailedTip(Resource.failedResetStep, e);
                return;
            }
            ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.ResetStepResult, e);
        }

        /// <summary>
        /// 迁移成功
        /// </summary>
        /// <param name="e"></param>
        private void OnMoveSuccess(NetEvent e)
        {
            // Reads both source and destination test IDs from the database; a zero for either is
            // logged and ends the handler. XML info from Msg1 is written for the destination,
            // using the table name found for the source channel. The source's backup settings,
            // found under its test ID, are added as a task for the destination channel with its
            // new test ID.
            NetEventMove nEvent = e as NetEventMove;
            if (nEvent == null)
            {
                return;
            }
            // 获取迁移前通道测试ID
            uint nTestIDFrom = Common.MySql.GetCurrTestID(nEvent.SvrIP, nEvent.MoveFromDevType, (int)nEvent.MoveFromDevID, (int)nEvent.MoveFromUnitID, nEvent.MoveFromChlID);
            if (nTestIDFrom == 0)
            {
                Common.LogFile.LogErr(string.Format("迁移前通道{0}-{1}-{2}-{3}-{4}查找测试ID为0", nEvent.SvrIP, nEvent.MoveFromDevType, nEvent.MoveFromDevID, nEvent.MoveFromUnitID, nEvent.MoveFromChlID));
                return;
            }
            // 获取迁移后通道测试ID
            uint nTestIDTo = Common.MySql.GetCurrTestID(nEvent.SvrIP, nEvent.DevType, (int)nEvent.DevID, (int)nEvent.UnitID, nEvent.ChlID);
            if (nTestIDTo == 0)
            {
                Common.LogFile.LogErr(string.Format("迁移后通道{0}-{1}-{2}-{3}-{4}查找测试ID为0", nEvent.SvrIP, nEvent.DevType, nEvent.DevID, nEvent.UnitID, nEvent.ChlID));
                return;
            }
            StepStartXmlInfo xmlInfo = e.Msg1 as StepStartXmlInfo;
            if (xmlInfo != null)
            {
                string adapterXml = xmlInfo.AdapterXmlInfo;
                string adapterMapXml = xmlInfo.AdapterMapXmlInfo;
                xmlInfo.ListChlTestID = new List<Tuple<uint, uint, int, uint>>();
                xmlInfo.ListChlTestID.Add(new Tuple<uint, uint, int, uint>(Common.ValueValidate.MakeDevUid(nEvent.DevType, (int)nEvent.DevID), (uint)nEvent.UnitID, nEvent.ChlID, nTestIDTo));
                string tableName = Common.MySql.GetXmlInfoTableNameFromSql(e.Client.SvrIP, nEvent.MoveFromDevType, nEvent.MoveFromDevID, nEvent.MoveFromUnitID, nEvent.MoveFromChlID, 0, 0);
                Common.MySql.UpdateXmlInfo(xmlInfo, adapterXml, adapterMapXml, e.Client.SvrIP, nEvent.DevType, nEvent.DevID, nEvent.UnitID, tableName, 0);
            }
            BackupParam param = Common.BackupManager.GetParam(nEvent.SvrIP, nEvent.MoveFromDevTypee, (int)nEvent.MoveFromDevID,
                (int)nEvent.MoveFromUnitID, nEvent.MoveFromChlID, nTestIDFrom);
            if (param != null)
            {
                Common.Channel ch = new Common.Channel();
                ch.SvrIP = nEvent.SvrIP;
                ch.DevType = nEvent.DevTypee;
                ch.DevID = nEvent.DevID;
                ch.UnitID = nEvent.UnitID;
                ch.ChlID = nEvent.ChlID;
                Common.BackupManager.AddTask(param, ch, nTestIDTo, false);
                //设置秒杀过滤备份参数
                if (RuntimeData.SysConfig.sysSet.StartModee == SystemSet.StartMode.MSGNZL && RuntimeData.SysConfig.sysSet.IndependentBackup)
                {
                    Common.BackupManager.AddTask(GetMSGNBackupParam(param), ch, nTestIDTo, true);
                }
            }
        }

        /// <summary>
        /// 选择历史启动 成功
        /// </summary>
        /// <param name="e"></param>
        private void OnHisContinueSuccess(NetEvent e)
        {
            // Finds the backup settings for the history test in BackupManager first and in
            // BackupManagerHis second, then adds them for the channel under its current test ID
            // from the database. A zero test ID is logged and ends the handler.
            if (!(e is NetEventHisContinue))
            {
                return;
            }
            NetEventHisContinue nEvent = e as NetEventHisContinue;
            // 获取模拟迁移后通道测试ID
            uint nTestID = Common.MySql.GetCurrTestID(e.SvrIP, e.DevType, (int)e.DevID, (int)e.UnitID, nEvent.ChlID);
            if (nTestID == 0)
            {
                Common.LogFile.LogErr(string.Format("迁移后通道{0}-{1}-{2}-{3}-{4}查找测试ID为0", e.SvrIP, e.DevType, e.DevID, e.UnitID, nEvent.ChlID));
                return;
            }

            BackupParam param = Common.BackupManager.GetParam(e.SvrIP, nEvent.MoveFromDevTypee, (int)nEvent.MoveFromDevID,
                (int)nEvent.MoveFromUnitID, nEvent.MoveFromChlID, nEvent.HisTestID);
            if (param == null)
            {
                param = Common.BackupManagerHis.GetParam(e.SvrIP, nEvent.MoveFromDevTypee, (int)nEvent.MoveFromDevID,
                    (int)nEvent.MoveFromUnitID, nEvent.MoveFromChlID, nEvent.HisTestID);
            }
            if (param != null)
            {
                Common.Channel ch = new Common.Channel();
                ch.SvrIP = e.SvrIP;
                ch.DevType = e.DevTypee;
                ch.DevID = e.DevID;
                ch.UnitID = e.UnitID;
                ch.ChlID = nEvent.ChlID;
                Common.BackupManager.AddTask(param, ch, nTestID);
                //设置秒杀过滤备份参数
                if (RuntimeData.SysConfig.sysSet.StartModee == SystemSet.StartMode.MSGNZL && RuntimeData.SysConfig.sysSet.IndependentBackup)
                {
                    Common.BackupManager.AddTask(GetMSGNBackupParam(param), ch, nTestID, true);
                }
            }
        }


        /// <summary>
        /// 主站删除完成
        /// </summary>
        /// <param name="e"></param>
        private void OnDelOfflineDev(NetEvent e)
        {
            // A device node is removed only when it is offline, and only from its server's direct
            // children. With a server or group node selected, the panel is refreshed afterwards.
            var node = LookForDev(e.SvrIP, e.Client.Port, (DevType.type)e.DevType, e.DevID);
            if (node != null)
            {
                if (!node.IsOnline)
                {
                    var svr = DevTreeViewModel.TreeNodes.Where(n => n.SvrIP == e.SvrIP && n.Port == e.Client.Port).FirstOrDefault();
                    if (svr != null)
                    {
                        svr.Children.Remove(node);
                    }
                }
            }
            if (RuntimeData.CurrNode != null)
            {
                if (RuntimeData.CurrNode.NodeType == DeviceTreeNodeType.Server ||
                    RuntimeData.CurrNode.NodeType == DeviceTreeNodeType.DevGroup)
                {
                    ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.DelOfflineDev, e);
                    ChlPanelVeiwModel.InitListDisplayView();
                }
            }
        }

        /// <summary>
        /// Forwards the result to a channel-info or Zwj/Xwj window when Msg2 is one. Otherwise,
        /// with a uint error code in Msg3, code 0 stores the BufToStr16 text of the GUID on the
        /// tree node when it is not blank.
        /// </summary>
        private void OnGetZwjSnEx(NetEvent e)
        {
            if (e.Msg2 is WinChannelInfoViewModel)
            {
                NdaDefine.NdaZwjSn state = (NdaDefine.NdaZwjSn)e.Msg1;
                (e.Msg2 as WinChannelInfoViewModel).OnGetZwjSn(state);
                return;
            }
            if (e.Msg2 is WinZwjXwjInfoViewModel)
            {
                NdaDefine.NdaZwjSn state = (NdaDefine.NdaZwjSn)e.Msg1;
                (e.Msg2 as WinZwjXwjInfoViewModel).OnGetZwjSn(state);
                return;
            }
            if (e.Msg3 is uint)
            {
                NdaDefine.NdaZwjSn state = (NdaDefine.NdaZwjSn)e.Msg1;
                uint errCode = (uint)e.Msg3;
                DeviceTreeNode devNode = LookForDev(e.SvrIP, e.Client.Port, (DevType.type)e.DevType, e.DevID);
                if (errCode == 0 && devNode != null)
                {
                    string strSn = StrChg.BufToStr16(state.btGuid, false);
                    if (!string.IsNullOrWhiteSpace(strSn))
                    {
                        devNode.SnGuid = strSn;
                    }
                    devNode.RefreshTip();
                }
            }
        }

        /// <summary>
        /// Forwards the Xwj list to a waiting window when Msg2 is one, otherwise rebuilds XwjSnList
        /// from it.
        /// </summary>
        private void OnGetXwjSn(NetEvent e)
        {
            if (e.Msg2 is WinChannelInfoViewModel)
            {
                List<NdaDefine.NdaXwjSn> xwjList = (List<NdaDefine.NdaXwjSn>)e.Msg1;
                (e.Msg2 as WinChannelInfoViewModel).OnGetXwjSn(xwjList);
                return;
            }
            if (e.Msg2 is WinZwjXwjInfoViewModel)
            {
                List<NdaDefine.NdaXwjSn> xwjList = (List<NdaDefine.NdaXwjSn>)e.Msg1;
                (e.Msg2 as WinZwjXwjInfoViewModel).OnGetXwjSn(xwjList);
                return;
            }
            OnGetXwjSn((List<NdaDefine.NdaXwjSn>)e.Msg1);
        }

        /// <summary>
        /// An empty disk list clears the CPU, memory and disk text. Otherwise the CPU rate is cast
        /// to int before conversion, dropping any fraction, and each disk becomes one text line.
        /// </summary>
        private void OnRefreshZwjStatus(NetEvent e)
        {
            Device dev = ((Network.Client)e.Client).LookForDev((DevType.type)e.DevType, e.DevID);
            DeviceTreeNode node = LookForDev(e.SvrIP, e.Client.Port, (DevType.type)e.DevType, e.DevID);
            if (node != null && dev != null)
            {
                if (dev.ZwjStatuss.ListDiskInfo.Count == 0)
                {
                    node.ZwjCpuRate = string.Empty;
                    node.ZwjMemoryInfo = string.Empty;
                    node.ZwjDiskInfo.Clear();
                }
                else
                {
                    node.ZwjCpuRate = ((int)dev.ZwjStatuss.CpuInfoo.Rate).ToString();
                    node.ZwjMemoryInfo = dev.ZwjStatuss.MemoryInfoo.ToString();
                    node.ZwjDiskInfo = new List<string>();
                    foreach (var disk in dev.ZwjStatuss.ListDiskInfo)
                    {
                        node.ZwjDiskInfo.Add(disk.ToString());
                    }
                }
                node.RefreshTip();
            }
        }
        #region 协议接口
         
        /// <summary>
        /// XWJ手柄序列号集合，实时显示XWJ变化，改变后，验证是否刷新UI
        /// </summary>
        public ThreadSafeObservableCollection<XwjInfoModel> XwjSnList
        {
            get
            {
                return xwjSnList;
            }

            set
            {
                if (Equals(xwjSnList, value))
                {
                    return;
                }
                xwjSnList = value;
                OnPropertyChanged();
            }
        }
        private void OnGetXwjSn(List<NdaDefine.NdaXwjSn> xwjList)
        {
            try
            {
                if (XwjSnList == null)
                {
                    XwjSnList = new ThreadSafeObservableCollection<XwjInfoModel>();
                }
                XwjSnList.Clear();
                if (xwjList == null)
                {
                    return;
                }
                foreach (var xwj in xwjList)
                {
                    if (XwjSnList.Count(item => item.XwjGuid == StrChg.BufToStr16(xwj.btGuid, false)) <= 0)
                    {
                        uint nswVer = xwj.dwLatestCaliSoftWareVer;
                        XwjInfoModel info = new XwjInfoModel()
                        {
                            xwjID = xwj.btXwjID,
                            XwjID = xwj.btXwjID.ToString(),
                            XwjGuid = StrChg.BufToStr16(xwj.btGuid, false),
                            GuidTime = StrChg.TimeToStrEx(xwj.stGuidTime),
                            ProductSN = StrChg.ByteToStr(xwj.btSN),
                            ProductionTime = StrChg.TimeToStrEx(xwj.stProductionTime),
                            ExpriyDate = StrChg.TimeToStrEx(xwj.stEffectiveUseOf),
                            XwjFunction = Common.Nda.NdaDefine.XwjFunction(xwj.dwXwjFuncTion),
                            KbModifyTimes = string.Format("{0}", xwj.dwKbChangeCount),
                            FirstCaliTime = StrChg.TimeToStrEx(xwj.stFirstCaliTime),
                            LatestCaliTime = StrChg.TimeToStrEx(xwj.stLatestCaliTime),
                            RecentCaliSoftwareVer = string.Format("{0}.{1}.{2}.{3}", (nswVer & 0xFF000000) >> 24, (nswVer & 0xFF0000) >> 16,
                                (nswVer & 0xFF00) >> 8, (nswVer & 0xFF)),
                            RecentCaliToolVer = string.Format("{0}.{1}.{2}.{3}", (nswVer & 0xFF000000) >> 24, (nswVer & 0xFF0000) >> 16,
                                (nswVer & 0xFF00) >> 8, (nswVer & 0xFF)),
                            RecentCaliTechrician = StrChg.ByteToStr(xwj.btLatestCaliWorker),
                            ProgramCopyNum = string.Format("{0}", xwj.dwCpn),
                            CnpTime = StrChg.TimeToStrEx(xwj.stCpnTime),
                        };
                        XwjSnList.Add(info);
                    }
                }

                LoadXwjVer();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// The same rebuild for protocol records carrying fewer fields. Each entry's LoginGetEvent
        /// makes the login view blink, with 6000 passed to SetBlink.
        /// </summary>
        private void OnGetXwjSn(IList<TProtoXwjInfo> xwjList)
        {
            try
            {
                if (XwjSnList == null)
                {
                    XwjSnList = new ThreadSafeObservableCollection<XwjInfoModel>();
                }
                XwjSnList.Clear();
                if (xwjList == null)
                {
                    return;
                }
                foreach (var xwj in xwjList)
                {
                    if (XwjSnList.Count(item => item.XwjGuid == StrChg.BufToStr16(xwj.GuidNo.ToArray(), false)) <= 0)
                    {
                        XwjInfoModel info = new XwjInfoModel()
                        {
                            xwjID = (byte)xwj.XwjNo,
                            XwjID = xwj.XwjNo.ToString(),
                            XwjGuid = StrChg.BufToStr16(xwj.GuidNo.ToArray(), false),
                            GuidTime = StrChg.ByteToStr(xwj.GuidTime.ToArray()),
                            ProductSN = StrChg.ByteToStr(xwj.FactorySN.ToArray()),
                            ProductionTime = StrChg.ByteToStr(xwj.FactoryTime.ToArray()),
                            XwjFunction = Common.Nda.NdaDefine.XwjFunction((int)xwj.Language)
                        };
                        info.LoginGetEvent += Info_LoginGetEvent;
                        XwjSnList.Add(info);
                    }
                }
                LoadXwjVer();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Info_LoginGetEvent(object sender, EventArgs e)
        {
            this.LoginViewModel.SetBlink(6000);
        }

        /// <summary>
        /// Versions first come from the current device's DicXwjInfo, matched by ID text, so key 3
        /// matches the entry whose XwjID is "3". If that dictionary is empty, plus-series devices
        /// read versions from DeviceInfo and types from DCIR up read them from DeviceInfo83,
        /// matched by GUID text. Without a current node, nothing happens.
        /// </summary>
        private void LoadXwjVer()
        {
            if (RuntimeData.CurrNode == null)
            {
                return;
            }
            Device dev = RuntimeData.CurrClient?.LookForDev(RuntimeData.CurrNode.DevType, RuntimeData.CurrNode.DevID);
            Dictionary<int, string> dicVer = new Dictionary<int, string>();
            string strVer = string.Empty;
            if (dev != null)
            {
                dicVer = dev.DicXwjInfo.ToDictionary(item => item.Key, item => item.Value.Ver);
            }
            if (dicVer != null && dicVer.Count > 0)
            {
                foreach (var item in dicVer)
                {
                    var xwj = XwjSnList.Where(sn => sn.XwjID == item.Key.ToString()).FirstOrDefault();
                    if (xwj != null)
                    {
                        xwj.XwjVer = item.Value;
                    }
                }
            }
            else
            {
                if (dev != null && dev.DevType >= DevType.type.SINGLE_PLUS_SERIES)
                {
                    TRespGetDeviceInfo info = dev.DevInfoPlus as TRespGetDeviceInfo;
                    if (DevType.IsPlus(dev.DevType))
                    {
                        foreach (var xwj in XwjSnList)
                        {
                            var xwjInfo = info?.DeviceInfo.XwjInfoList.Where
                                (item => StrChg.BufToStr16(item.GuidNo.ToArray(), false) == xwj.XwjGuid).FirstOrDefault();
                            if (xwjInfo != null)
                            {
                                strVer = StrChg.ByteToStr(xwjInfo.SoftVersion.ToArray());
                            }
                            xwj.XwjVer = strVer;
                        }
                    }
                    else if (dev.DevType >= DevType.DCIR)
                    {
                        strVer = string.Empty;
                        foreach (var xwj in XwjSnList)
                        {
                            var xwjInfo = info?.DeviceInfo83.XwjInfoList.Where
                                (item => StrChg.BufToStr16(item.GuidNo.ToArray(), false) == xwj.XwjGuid).FirstOrDefault();
                            if (xwjInfo != null)
                            {
                                strVer = StrChg.ByteToStr(xwjInfo.SoftVersion.ToArray());
                            }
                            xwj.XwjVer = strVer;
                        }
                    }
                }
            }
        }

        #endregion

        #region BTS9协议回应

        /// <summary>
        /// Dispatcher for Client9 connections; exceptions from any handler are caught and logged
        /// here, and types not listed are ignored.
        /// </summary>
        private void CurrentClient_OnLineMsg9s(NetEvent e)
        {
            try
            {
                switch (e.MsgType)
                {
                    case NetEvent.type.DEV_SERVER_OFFLINE:
                        OnSvrOffline9(e);
                        break;
                    case NetEvent.type.DEV_SERVER_ONLINE:
                        OnSvrOnline9(e);
                        break;
                    case NetEvent.type.BTS9_DEV_UPDATED:
                        OnUpdateDevStatus9(e);
                        break;
                    case NetEvent.type.BTS9_DEV_CHL_LIST:
                        OnGetChlList9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_SET_STEP:
                        OnRespSetStep9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_START:
                        OnRespStart9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_STOP:
                        OnRespStop9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_CONTINUE:
                        OnRespContinue9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_JUMP:
                        OnRespJump9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_CLEAR_ALARM:
                        OnRespClearAlarm9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_RESET_STEP:
                        OnRespResetStep9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_RESET_BARCODE:
                        OnRespResetBarcode9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_MOVE:
                        OnRespMove9(e);
                        break;
                    case NetEvent.type.BTS9_RESP_CHL_UPLOADDF:
                        OnRespChlUploadDF9(e);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Writes one client log record per channel in Msg1 to the server's database under the
        /// given code. The device ID comes from the matching channel when found, else from the
        /// event. The time is whole milliseconds since the local-zone Unix epoch times 1000, so
        /// 1500.7 ms is stored as 1500000. If the IP or computer-name bytes exceed their buffer,
        /// CopyTo throws, the catch logs it, and nothing is saved for that event.
        /// </summary>
        private void SaveLogToSql(NetEvent e, uint nLogCode)
        {
            try
            {
                if (!(e.Msg1 is List<BTS9.PackHeadChl>))
                {
                    return;
                }
                Network.Client9 client = e.Client as Network.Client9;
                if (client == null)
                {
                    return;
                }
                List<BTS9.PackHeadChl> chls = e.Msg1 as List<BTS9.PackHeadChl>;
                if (chls == null)
                {
                    return;
                }
                int count = chls.Count;
                List<NdaFile.NdaLog9> logs = new List<NdaFile.NdaLog9>();
                for (int i = 0; i < count; i++)
                {
                    var chl = chls[i];
                    Channel channel = client.LookForChl(e.Nuid, chl.UnitID, chl.ChlID);
                    NdaFile.NdaLog9 log = new NdaFile.NdaLog9()
                    {
                        btDataFlag = 0xAB,
                        wDevId = channel == null ? e.DevID : channel.DevID,
                        btDevType = (byte)e.MidType,
                        dwMidNuid = e.Nuid,
                        dwUnitNuid = BTS9.BTS.ChangeNuid(e.Nuid),
                        btUnitID = chl.UnitID,
                        btPhyChlID = chl.ChlID,
                        btChlIDRow = chl.UnitID,
                        btChlIDCol = chl.ChlID,
                        btChlIDAuxChlIndex = 0,
                        dwTestID = chl.TestID,
                        u64LocalTime = (ulong)(DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds * 1000,
                        dwLogCode = nLogCode,
                        vcUserName = new byte[32],
                        vcHostAddr = new byte[32],
                        vcHostName = new byte[64],
                        vcbtPrdSN = new byte[32],
                        vcbtDevName = new byte[64],
                        vcLogDesc = new byte[128],
                    };
                    StrChg.StrToByte(e.Client.SvrIP).CopyTo(log.vcHostAddr, 0);
                    StrChg.StrToByte(ComputerName.GetName()).CopyTo(log.vcHostName, 0);
                    logs.Add(log);
                }
                MySqlHelper9.SaveClientLog(e.Client.SvrIP, logs);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// The same offline marking as OnSvrOffline, for Client9 servers.
        /// </summary>
        private void OnSvrOffline9(NetEvent e)
        {
            var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
            if (node != null)
            {
                node.IsOnline = false;
                node.StatusType = DeviceTreeNodeStatusType.SvrOffline;
                foreach (var item in node.Children)
                {
                    item.IsOnline = false;
                    item.StatusType = DeviceTreeNodeStatusType.DevOffline;
                    if (item.NodeType != DeviceTreeNodeType.Device)
                    {
                        foreach (var chlItem in item.Children)
                        {
                            chlItem.IsOnline = false;
                            chlItem.StatusType = DeviceTreeNodeStatusType.DevOffline;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Like OnSvrOnline, but it also reads the server version from the database and refreshes
        /// the tooltip.
        /// </summary>
        private void OnSvrOnline9(NetEvent e)
        {
            try
            {
                var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
                if (node == null)
                {
                    string strRemark = string.Empty;
                    RuntimeData.SysConfig.DicSvrRemark.TryGetValue(e.SvrIP + ":" + e.Client.Port, out strRemark);
                    node = new DeviceTreeNode { SvrIP = e.SvrIP, Port = e.Client.Port, DevID = e.DevID, IsOnline = true, NodeType = DeviceTreeNodeType.Server, RemarkName = strRemark };
                    DevTreeViewModel.TreeNodes.Add(node);
                }
                else
                {
                    node.IsOnline = e.Client.Connected;
                }
                node.Version = MySqlHelper9.GetSvrVersionStr(e.SvrIP, false);
                node.StatusType = DeviceTreeNodeStatusType.SvrOnline;
                node.RefreshTip();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Msg1 carries the Device, and node creation follows the same rules as OnUpdateDevStatus.
        /// DevIP, SnGuid and ZwjVer become comma lists over ListZwj sorted by Nuid: IPs as given,
        /// Nuid as 8 hex digits, firmware as 4. Entries with Nuid 26 and 2 give
        /// "00000002,0000001A". An empty list sets all three to empty text.
        /// </summary>
        private void OnUpdateDevStatus9(NetEvent e)
        {
            try
            {
                Device dev = e.Msg1 as Device;
                if (dev == null)
                {
                    return;
                }
                bool showDev = RuntimeData.SysConfig.sysSet.ShowDevType;
                var node = DevTreeViewModel.TreeNodes.FirstOrDefault(item => item.SvrIP == e.SvrIP && item.Port == e.Client.Port);
                if (node != null)
                {
                    string strRemark = string.Empty;
                    string devRemarkKey = string.Format("{0}_{1}_{2}", e.SvrIP, dev.DevType, dev.DevID);
                    RuntimeData.SysConfig.DicDevRemark.TryGetValue(devRemarkKey, out strRemark);
                    var devNode = LookForDev(e.SvrIP, e.Client.Port, dev.DevType, dev.DevID);
                    if (devNode == null)
                    {
                        devNode = new DeviceTreeNode
                        { SvrIP = e.SvrIP, 
                            Port = node.Port, 
                            DevID = dev.DevID,
                            DevType = dev.DevType, 
                            IsOnline = dev.IsOnline, 
                            RemarkName = strRemark, 
                            NodeType = DeviceTreeNodeType.Device
                         };
                        if (showDev)
                        {
                            var oneDevTypeNode = node.Children.FirstOrDefault(item => item.DevType == dev.DevType);
                            if (oneDevTypeNode == null)
                            {
                                oneDevTypeNode = new DeviceTreeNode 
                                { SvrIP = e.SvrIP, Port = node.Port, DevType = dev.DevType, NodeType = DeviceTreeNodeType.DevGroup };
                                node.Children.Add(oneDevTypeNode);
                            }
                            oneDevTypeNode.Children.Add(devNode);
                        }
                        else
                        {
                            node.Children.Add(devNode);
                        }
                    }
                    else
                    {
                        devNode.SvrIP = e.SvrIP;
                        devNode.Port = node.Port;
                        devNode.DevID = dev.DevID;
                        devNode.DevType = dev.DevType;
                        devNode.IsOnline = dev.IsOnline;
                        devNode.RemarkName = strRemark;
                    }
                    string strGuid = string.Empty;
                    string strSn = string.Empty;
                    string strVersion = string.Empty;
                    string strDecSn = string.Empty;
                    if (dev.ListZwj.Count > 0)
                    {
                        foreach (var zwj in dev.ListZwj.OrderBy(item => item.Nuid).ToList())
                        {
                            strGuid += zwj.ZwjIP + ",";
                            strSn += string.Format("{0:X8}",zwj.Nuid) + ",";
                            strVersion += zwj.FirewareVer.ToString("X4") + ",";
                            strDecSn += zwj.ZwjSn + ",";
                        }
                    }
                    devNode.DevIP = strGuid.TrimEnd(',');
                    devNode.SnGuid = strSn.TrimEnd(',');
                    devNode.ZwjVer = strVersion.TrimEnd(',');
                    if (devNode.IsOnline)
                    {
                        devNode.StatusType = DeviceTreeNodeStatusType.DevOnline;
                    }
                    else
                    {
                        devNode.StatusType = DeviceTreeNodeStatusType.DevOffline;
                    }
                    devNode.RefreshTip();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Refreshes the panel as for a map change, then gives the device's node the same comma
        /// lists as OnUpdateDevStatus9.
        /// </summary>
        private void OnGetChlList9(NetEvent e)
        {
            try
            {
                ChlPanelVeiwModel.SetChlViewPanelEvent(ChlViewPanelEvent.type.UpdateChlMap);
                ChlPanelVeiwModel.InitListDisplayView();
                //设置通道地址
                Device dev = e.Msg1 as Device;
                if (dev != null)
                {
                    var node = LookForDev(dev.SvrIP, e.Client.Port, dev.DevType, dev.DevID);
                    if (node != null)
                    {
                        string strGuid = string.Empty;
                        string strSn = string.Empty;
                        string strVersion = string.Empty;
                        string strDecSn = string.Empty;
                        if (dev.ListZwj.Count > 0)
                        {
                            foreach (var zwj in dev.ListZwj.OrderBy(item => item.Nuid).ToList())
                            {
                                strGuid += zwj.ZwjIP + ",";
                                strSn += string.Format("{0:X8}",zwj.Nuid) + ",";
                                strVersion += zwj.FirewareVer.ToString("X4") + ",";
                                strDecSn += zwj.ZwjSn + ",";
                            }
                        }
                        node.DevIP = strGuid.TrimEnd(',');
                        node.SnGuid = strSn.TrimEnd(',');
                        node.ZwjVer = strVersion.TrimEnd(',');
                        node.RefreshTip();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// A nonzero Result shows the step-send failure; success needs no action.
        /// </summary>
        private void OnRespSetStep9(NetEvent e)
        {
            if (e.Result != 0)
            {
                ShowFailedTip(Resource.failedSendStep, e);
                return;
            }
        }

        /// <summary>
        /// A nonzero Result only shows a tip. On success, each channel is logged. When the step has
        /// backup settings, the channel's barcode, remark, BdmsBarcode and test ID are cleared, and
        /// a backup task is added with the test ID from the response; the set is saved once. One
        /// XML record then covers all channels as (Nuid, unit, channel, test ID) tuples. Firmware
        /// and hardware versions come from the first channel that has Zwj data.
        /// </summary>
        private void OnRespStart9(NetEvent e)
        {
            if (e.Result != 0)
            {
                ShowFailedTip(Resource.failedSendStart, e);
                return;
            }
            SaveLogToSql(e, 0xFFF00008u);
            if (!(e.Msg1 is List<BTS9.PackHeadChl>))
            {
                return;
            }
            Network.Client9 client = e.Client as Network.Client9;
            if (client == null)
            {
                return;
            }
            List<BTS9.PackHeadChl> chls = e.Msg1 as List<BTS9.PackHeadChl>;
            if (chls == null)
            {
                return;
            }
            Step9 step = e.Msg2 as Step9;
            if (step == null)
            {
                return;
            }
            if (step.BackupParam != null)
            {
                GetMSGNBackupParam(step.BackupParam);
                foreach (var item in chls)
                {
                    uint nTestID = item.TestID;
                    Channel chl = client.LookForChl(e.Nuid, item.UnitID, item.ChlID);
                    if (chl != null)
                    {
                        //启动前清空，只有通道启动成功后保存
                        chl.Barcode = string.Empty;
                        chl.StartRemark = string.Empty;
                        chl.BdmsBarcode = string.Empty;
                        chl.TestID = 0;
                        Common.BackupManager.AddTask(step.BackupParam, chl, nTestID,false);
                    }
                }
                Common.BackupManager.SaveBackupSet("");
            }
            StepStartXmlInfo info9s = new StepStartXmlInfo();
            info9s.SetStep9Xml(step, RuntimeData.ClientVersion);
            info9s.StepName = step.TestName;
            info9s.ListChlTestID = new List<Tuple<uint, uint, int, uint>>();
            info9s.SvrVersion = client.SvrVerStr;
            ZwjItem zwjMsg = null;
            foreach (var item in chls)
            {
                info9s.ListChlTestID.Add(new Tuple<uint, uint, int, uint>(e.Nuid, item.UnitID, item.ChlID, item.TestID));
                if (zwjMsg == null)
                {
                    Channel chl = client.LookForChl(e.Nuid, item.UnitID, item.ChlID);
                    if (chl != null && chl.Zwj != null)
                    {
                        zwjMsg = chl.Zwj;
                    }
                }
            }
            if (zwjMsg != null)
            {
                info9s.FirewareVer = zwjMsg.FirewareVer;
                info9s.HardwareVer = zwjMsg.HardwareVer;
            }
            
            MySqlHelper9.UpdateXmlInfo(info9s, e.SvrIP, e.DevType, "", 0);
        }

        /// <summary>
        /// Stop, continue, jump and clear-alarm responses only write a log, each with its own code,
        /// whatever the Result.
        /// </summary>
        private void OnRespStop9(NetEvent e)
        {
            SaveLogToSql(e, 0xFFF0000Cu);
        }

        private void OnRespContinue9(NetEvent e)
        {
            SaveLogToSql(e, 0xFFF0000Bu);
        }

        private void OnRespJump9(NetEvent e)
        {
            SaveLogToSql(e, 0xFFF0000Au);
        }

        private void OnRespClearAlarm9(NetEvent e)
        {
            SaveLogToSql(e, 0xFFF00006u);
        }

        /// <summary>
        /// Logs, then writes one XML record per channel keyed by Nuid, unit and channel. Versions
        /// come from the first channel with Zwj data found so far in the loop.
        /// </summary>
        private void OnRespResetStep9(NetEvent e)
        {
            SaveLogToSql(e, 0xFFF0002Cu);
            if (!(e.Msg1 is List<BTS9.PackHeadChl>))
            {
                return;
            }
            Network.Client9 client = e.Client as Network.Client9;
            if (client == null)
            {
                return;
            }
            List<BTS9.PackHeadChl> chls = e.Msg1 as List<BTS9.PackHeadChl>;
            if (chls == null)
            {
                return;
            }
            Step9 step = e.Msg2 as Step9;
            if (step == null)
            {
                return;
            }
            StepStartXmlInfo info = new StepStartXmlInfo();
            info.SetStep9Xml(step, RuntimeData.ClientVersion);
            info.StepName = step.TestName;
            info.ListChlTestID = new List<Tuple<uint, uint, int, uint>>();
            info.SvrVersion = client.SvrVerStr;
            ZwjItem zwjMsg = null;
            foreach (var item in chls)
            {
                if (zwjMsg == null)
                {
                    Channel chl = client.LookForChl(e.Nuid, item.UnitID, item.ChlID);
                    if (chl != null && chl.Zwj != null)
                    {
                        zwjMsg = chl.Zwj;
                    }
                }
                if (zwjMsg != null)
                {
                    info.FirewareVer = zwjMsg.FirewareVer;
                    info.HardwareVer = zwjMsg.HardwareVer;
                }
                MySqlHelper9.UpdateXmlInfo(info, e.SvrIP, e.DevType, e.Nuid, item.UnitID, item.ChlID);
            }
        }

        /// <summary>
        /// A nonzero Result shows the barcode failure; only success is logged.
        /// </summary>
        private void OnRespResetBarcode9(NetEvent e)
        {
            if (e.Result != 0)
            {
                ShowFailedTip(Resource.failedSendBarcode, e);
                return;
            }
            SaveLogToSql(e, 0xFFF00011u);
        }

        /// <summary>
        /// The log is written before the Result check; the XML record is written only on success.
        /// </summary>
        private void OnRespMove9(NetEvent e)
        {
            SaveLogToSql(e, 0xFFF0001Du);
            if (!(e.Msg1 is List<BTS9.PackHeadChl>))
            {
                return;
            }
            Network.Client9 client = e.Client as Network.Client9;
            if (client == null)
            {
                return;
            }
            List<BTS9.PackHeadChl> chls = e.Msg1 as List<BTS9.PackHeadChl>;
            if (chls == null)
            {
                return;
            }
            Step9 step = e.Msg2 as Step9;
            if (step == null)
            {
                return;
            }
            if (e.Result != 0)
            {
                return;
            }
            StepStartXmlInfo info = new StepStartXmlInfo();
            info.SetStep9Xml(step, RuntimeData.ClientVersion);
            info.StepName = step.TestName;
            info.ListChlTestID = new List<Tuple<uint, uint, int, uint>>();
            info.SvrVersion = client.SvrVerStr;
            ZwjItem zwjMsg = null;
            foreach (var item in chls)
            {
                info.ListChlTestID.Add(new Tuple<uint, uint, int, uint>(e.Nuid, item.UnitID, item.ChlID, item.TestID));
                if (zwjMsg == null)
                {
                    Channel chl = client.LookForChl(e.Nuid, item.UnitID, item.ChlID);
                    if (chl != null && chl.Zwj != null)
                    {
                        zwjMsg = chl.Zwj;
                    }
                }
            }
            if (zwjMsg != null)
            {
                info.FirewareVer = zwjMsg.FirewareVer;
                info.HardwareVer = zwjMsg.HardwareVer;
            }
            MySqlHelper9.UpdateXmlInfo(info, e.SvrIP, e.DevType, "", 0);
        }

        private void OnRespChlUploadDF9(NetEvent e)
        {
            SaveLogToSql(e, 0xFFF00042u);
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments; other property names are passed explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
