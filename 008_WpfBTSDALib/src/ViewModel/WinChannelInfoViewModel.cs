/*
 * Backs a read-only channel information window: it collects a test channel's header properties
 * into three name/value columns, shows them through InfoListModels, and hosts a step editor view
 * model that displays the step set in use. Init picks one of two paths by Is9s: Step9 with
 * WinStepEditer9sViewModel, or Step with WinStepEditerViewModel. Each path then runs InitProprety,
 * InitValues and Reflash, in that order, because values are written into the lists InitProprety
 * has just rebuilt. Last/next commands move _modifyIndex between modifications of the test and
 * reload that step set from exported files, an NDA file's parsed records or the database,
 * depending on FormTypee. Network events fill version strings and board fingerprint data, and a
 * save command writes the current step set to an .xml or .xmlx file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using BTS9;
using Common;
using Common.Resource;
using Infrastructure.Core;
using Infrastructure.Utils;
using Microsoft.Win32;
using Network;
using static Steps.ViewGlobalPrt;
using WpfBTSDALib.Models;
using WpfBTSDALib.View;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfControl.Utils;
using WpfStep.View;
using WpfStep.ViewModel;
using static Common.Nda.NdaDefine;

namespace WpfBTSDALib.ViewModel
{
    /// <summary>
    /// Also serves as the ISubStep parent of the editor view models it creates, which receive this
    /// instance through SubStepParent. OnSubStep opens a nested window of the same kind for a sub
    /// step.
    /// </summary>
    public class WinChannelInfoViewModel : IDisposable, ISubStep, INotifyPropertyChanged
    {
        #region StartType 启动方式

        private WinStartType _startType = WinStartType.NotStart;

        public WinStartType StartType
        {
            get => _startType;
            set
            {
                // Returning early on an equal value keeps the bound commands from being rebuilt
                // when nothing changed.
                if (_startType == value) return;
                _startType = value;
                // The command getters build a new RelayCommand on every read, so raising change
                // notifications for them makes bound buttons fetch fresh command objects after
                // this state changes.
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                // ShowRTDFCmd is refreshed here as well, because StartType is copied into the
                // window that command opens.
                OnPropertyChanged(nameof(ShowRTDFCmd));
                OnPropertyChanged(nameof(StartType));
            }
        }

        #endregion

        #region CurrStepID 当前工步

        private int _currStepId; //当前执行工步

        public int CurrStepID
        {
            get => _currStepId;
            set
            {
                if (_currStepId == value) return;
                _currStepId = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(CurrStepID));
            }
        }

        #endregion

        #region StartTime 开始时间

        private string _startTime; //开始时间

        public string StartTime
        {
            get => _startTime;
            set
            {
                if (string.Equals(_startTime, value, StringComparison.Ordinal)) return;
                _startTime = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(StartTime));
            }
        }

        #endregion

        #region CaliTime

        private string _caliTime;

        /// <summary>
        /// 校准时间
        /// </summary>
        public string CaliTime
        {
            get => _caliTime;
            set
            {
                if (string.Equals(_caliTime, value, StringComparison.Ordinal)) return;
                _caliTime = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(CaliTime));
            }
        }

        #endregion

        #region BackUpDir

        private string _backUpDir;

        /// <summary>
        /// 备份目录
        /// </summary>
        public string BackUpDir
        {
            get => _backUpDir;
            set
            {
                if (string.Equals(_backUpDir, value, StringComparison.Ordinal)) return;
                _backUpDir = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(BackUpDir));
            }
        }

        #endregion

        #region BarCode 条码号

        private string _barCode; //条码号

        public string BarCode
        {
            get => _barCode;
            set
            {
                if (string.Equals(_barCode, value, StringComparison.Ordinal)) return;
                _barCode = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(BarCode));
            }
        }

        #endregion

        #region ClientVersion 客户端版本

        private string _clientVersion; //客户端版本

        public string ClientVersion
        {
            get => _clientVersion;
            set
            {
                if (string.Equals(_clientVersion, value, StringComparison.Ordinal)) return;
                _clientVersion = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                // SaveStepCmd is refreshed here because the Step9 save path passes ClientVersion
                // to XmlStep9.SaveStep.
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(ClientVersion));
            }
        }

        #endregion

        #region SvrVer 服务器版本

        private string _svrVer; //服务器版本

        public string SvrVer
        {
            get => _svrVer;
            set
            {
                if (string.Equals(_svrVer, value, StringComparison.Ordinal)) return;
                _svrVer = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(SvrVer));
            }
        }

        #endregion

        #region ZwjVer 主板版本

        private string _zwjVer; //主板版本

        public string ZwjVer
        {
            get => _zwjVer;
            set
            {
                if (string.Equals(_zwjVer, value, StringComparison.Ordinal)) return;
                _zwjVer = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(ZwjVer));
            }
        }

        #endregion

        #region MainXwjVer 辅板版本

        private string _mainXwjVer; //辅板版本

        public string MainXwjVer
        {
            get => _mainXwjVer;
            set
            {
                if (string.Equals(_mainXwjVer, value, StringComparison.Ordinal)) return;
                _mainXwjVer = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(MainXwjVer));
            }
        }

        #endregion

        #region AuxXwjVer 子板版本

        private string _auxXwjVer; //子板版本

        public string AuxXwjVer
        {
            get => _auxXwjVer;
            set
            {
                if (string.Equals(_auxXwjVer, value, StringComparison.Ordinal)) return;
                _auxXwjVer = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(AuxXwjVer));
            }
        }

        #endregion

        #region HardwareVer 主控硬件版本

        private ushort _hardwareVer; //主控板版本

        public ushort HardwareVer
        {
            get => _hardwareVer;
            set
            {
                if (_hardwareVer == value) return;
                _hardwareVer = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(HardwareVer));
            }
        }

        #endregion

        #region FirewareVer 主控固件版本

        private ushort _firewareVer; //主控固件版本

        public ushort FirewareVer
        {
            get => _firewareVer;
            set
            {
                if (_firewareVer == value) return;
                _firewareVer = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(FirewareVer));
            }
        }

        #endregion

        #region DicAuxXwjVer 子板版本字典

        /// <summary>
        /// Filled by GetVersionInfo with keys equal to the reported btXwjID plus one; LoadXwjVer
        /// reads it to set XwjVer on the fingerprint models.
        /// </summary>
        private Dictionary<int, string> _dicAuxXwjVer = new Dictionary<int, string>();

        public Dictionary<int, string> DicAuxXwjVer
        {
            get => _dicAuxXwjVer;
            set
            {
                // Dictionary does not override Equals, so this is a reference check: assigning a
                // different dictionary with the same content still raises the notification.
                if (Equals(DicAuxXwjVer, value)) return;
                _dicAuxXwjVer = value;
                OnPropertyChanged(nameof(DicAuxXwjVer));
            }
        }

        #endregion

        #region StepName工步名

        private string _stepName; //工步名

        public string StepName
        {
            get => _stepName;
            set
            {
                if (string.Equals(_stepName, value, StringComparison.Ordinal)) return;
                _stepName = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(StepName));
            }
        }

        #endregion

        #region FormationName分容名

        private string _formationName; //分容名

        public string FormationName
        {
            get => _formationName;
            set
            {
                if (string.Equals(_formationName, value, StringComparison.Ordinal)) return;
                _formationName = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(FormationName));
            }
        }

        #endregion

        #region ZwjSn主板指纹信息

        private ZwjInfoModel _zwjSn = new ZwjInfoModel();

        /// <summary>
        /// 主板指纹信息
        /// </summary>
        public ZwjInfoModel ZwjSn
        {
            get => _zwjSn;
            set
            {
                if (Equals(_zwjSn, value)) return;
                _zwjSn = value;
                OnPropertyChanged(nameof(ZwjSn));
            }
        }

        #endregion

        #region XwjSnList 辅板指纹信息

        private List<XwjInfoModel> _xwjSnList = new List<XwjInfoModel>();

        /// <summary>
        /// 辅板指纹信息
        /// </summary>
        public List<XwjInfoModel> XwjSnList
        {
            get => _xwjSnList;
            set
            {
                // Reference comparison as well; OnGetXwjSn clears and refills the existing list in
                // place, which raises no notification for this property.
                if (Equals(XwjSnList, value)) return;
                _xwjSnList = value;
                OnPropertyChanged(nameof(XwjSnList));
            }
        }

        #endregion

        #region isCurrTest

        /// <summary>
        /// Starts as true but is overwritten by both Init helpers from _formType, so it is true
        /// only for FormType.CurrTest once Init has run.
        /// </summary>
        private bool _isCurrTest = true;

        /// <summary>
        /// 当前是否是在试验中
        /// </summary>
        public bool isCurrTest
        {
            get => _isCurrTest;
            set
            {
                if (_isCurrTest == value) return;
                _isCurrTest = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(isCurrTest));
            }
        }

        #endregion

        #region IsSubStep 是否是子工步窗口

        /// <summary>
        /// Computed from _formType, which is why the FormTypee setter raises a notification for
        /// this name and for IsShowMoreButton.
        /// </summary>
        public bool IsSubStep => _formType == FormType.SubStep;

        #endregion

        #region FormType窗口类型

        private FormType _formType;

        /// <summary>
        /// Must be assigned before Init, because Init, GetStartInfo9 and the navigation commands
        /// all branch on it.
        /// </summary>
        public FormType FormTypee
        {
            get => _formType;
            set
            {
                if (_formType == value) return;
                _formType = value;

                // IsSubStep and IsShowMoreButton have no setters of their own; their notifications
                // are raised from here because they are derived from this value.
                OnPropertyChanged(nameof(IsSubStep));
                OnPropertyChanged(nameof(IsShowMoreButton));
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(FormTypee));
            }
        }

        #endregion

        #region DevType设备类型

        private DevType.type _devType;

        public DevType.type DevType
        {
            get => _devType;
            set
            {
                if (_devType == value) return;
                _devType = value;
                OnPropertyChanged(nameof(DevType));
            }
        }

        #endregion

        #region Channel量程信息

        /// <summary>
        /// Is9s and IsShowMoreButton read Channel.DevType, so a new channel raises both. Init
        /// requires this to be set first.
        /// </summary>
        private Channel _channel;

        /// <summary>
        ///     量程信息
        /// </summary>
        public Channel Channel
        {
            get => _channel;
            set
            {
                if (Equals(_channel, value)) return;
                _channel = value;
                OnPropertyChanged(nameof(Is9s));
                OnPropertyChanged(nameof(IsShowMoreButton));
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(Channel));
            }
        }

        #endregion

        #region Dev设备信息

        private Device _dev;

        /// <summary>
        /// 设备信息
        /// </summary>
        public Device Dev
        {
            get => _dev;
            set
            {
                if (Equals(_dev, value)) return;
                _dev = value;
                OnPropertyChanged(nameof(Dev));
            }
        }

        #endregion

        #region IsSpecificCap是否比容量

        private bool _isSpecificCap;

        public bool IsSpecificCap
        {
            get => _isSpecificCap;
            set
            {
                if (_isSpecificCap == value) return;
                _isSpecificCap = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(IsSpecificCap));
            }
        }

        #endregion

        #region step新格式工步

        private Step _step;

        /// <summary>
        ///     工步
        /// </summary>
        public Step step
        {
            get => _step;
            set
            {
                // Changing step raises SaveStepCmd because ExecSaveStep falls back to this step
                // when step9 is null.
                if (Equals(_step, value)) return;
                _step = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(step));
            }
        }

        #endregion

        #region step 新格式工步

        private Step9 _step9;

        public Step9 step9
        {
            get => _step9;
            set
            {
                if (Equals(_step9, value)) return;
                _step9 = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                // ShowRTDFCmd only acts when step9 is not null, so it is refreshed whenever step9
                // changes.
                OnPropertyChanged(nameof(ShowRTDFCmd));
                OnPropertyChanged(nameof(step9));
            }
        }

        #endregion

        #region

        private StepModel _stepNode;

        /// <summary>
        /// 关联的工步结点
        /// </summary>
        public StepModel stepNode
        {
            get => _stepNode;
            set
            {
                if (Equals(_stepNode, value)) return;
                _stepNode = value;
                OnPropertyChanged(nameof(stepNode));
            }
        }

        #endregion

        #region 显示信息部分--SplitInfoSet

        #region InfoListModels 信息显示表格

        /// <summary>
        /// Rebuilt wholesale by Reflash, which assigns a new collection instead of editing this
        /// one.
        /// </summary>
        private ThreadSafeObservableCollection<ChlInfoListModel> _infoListModels = new ThreadSafeObservableCollection<ChlInfoListModel>();

        public ThreadSafeObservableCollection<ChlInfoListModel> InfoListModels
        {
            get => _infoListModels;
            set
            {
                if (Equals(InfoListModels, value)) return;
                _infoListModels = value;
                OnPropertyChanged(nameof(InfoListModels));
            }
        }

        #endregion

        #endregion

        #region 

        /// <summary>
        /// Public field rather than property; OnSubStep hands the parent's instance to the child
        /// view model so both use the same unit and start-mode settings.
        /// </summary>
        public SysConfigParam _sysConfig = new SysConfigParam();

        #endregion

        #region CurrRange、CurrRangeList

        /// <summary>
        /// Read from the global runtime configuration once, when the instance is constructed; later
        /// configuration changes are not picked up unless the field is reassigned, as OnSubStep
        /// does.
        /// </summary>
        public float CurrRange = WpfCommon.RuntimeData.SysConfig.sysSet.CurrRange;
        public List<float> CurrRangeList = new List<float>();

        #endregion

        #region winStepEditerViewModel工步model

        private WinStepEditerViewModel _winStepEditerViewModel;

        public WinStepEditerViewModel winStepEditerViewModel
        {
            get => _winStepEditerViewModel;
            set
            {
                if (Equals(_winStepEditerViewModel, value)) return;
                _winStepEditerViewModel = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(winStepEditerViewModel));
            }
        }

        #endregion

        #region WinStepEditer9

        private WinStepEditer9sViewModel _winStepEditer9sViewModel;

        public WinStepEditer9sViewModel winStepEditer9sViewModel
        {
            get => _winStepEditer9sViewModel;
            set
            {
                if (Equals(_winStepEditer9sViewModel, value)) return;
                _winStepEditer9sViewModel = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(winStepEditer9sViewModel));
            }
        }

        #endregion


        #region Proprety

        /// <summary>
        /// Each list is one column pair of the grid: entry n of list k gives the name and value of
        /// row n in columns 2k and 2k+1, as GetStepHeadProprety maps them.
        /// </summary>
        private List<Steps.StepHead.StepHeadProprety> _listProprety1 = new List<Steps.StepHead.StepHeadProprety>();
        private List<Steps.StepHead.StepHeadProprety> _listProprety2 = new List<Steps.StepHead.StepHeadProprety>();
        private List<Steps.StepHead.StepHeadProprety> _listProprety3 = new List<Steps.StepHead.StepHeadProprety>();
        /// <summary>
        /// When these are non-blank, every navigation path copies _batteryMass (and, for Step,
        /// _rateType) onto the step set it loads, overriding the values stored with it.
        /// </summary>
        private string _batteryMass = string.Empty;
        private string _multCap = string.Empty;
        private Step.RateType _rateType = Step.RateType.MulCap;

        #endregion

        #region NdaVersion

        private string _ndaVersion = string.Empty;

        public string NdaVersion
        {
            get => _ndaVersion;
            set
            {
                if (string.Equals(_ndaVersion, value, StringComparison.Ordinal)) return;
                _ndaVersion = value;
                OnPropertyChanged(nameof(NdaVersion));
            }
        }

        #endregion

        #region 

        private bool _isLastStepVisable;

        /// <summary>
        ///     是否显示上一步按钮
        /// </summary>
        public bool IsLastStepVisable
        {
            get => _isLastStepVisable;
            set
            {
                if (_isLastStepVisable == value) return;
                _isLastStepVisable = value;
                OnPropertyChanged(nameof(IsLastStepVisable));
            }
        }

        private bool _isNextStepVisable;

        /// <summary>
        ///     是否显示下一步按钮
        /// </summary>
        public bool IsNextStepVisable
        {
            get => _isNextStepVisable;
            set
            {
                if (_isNextStepVisable == value) return;
                _isNextStepVisable = value;
                OnPropertyChanged(nameof(IsNextStepVisable));
            }
        }

        #endregion

        #region 

        /// <summary>
        /// Throws if Channel is null, so nothing reading Is9s or IsShowMoreButton may run before
        /// Channel is assigned.
        /// </summary>
        public bool Is9s => Common.DevType.Is9S(Channel.DevType);

        /// <summary>
        /// 是否显示查看更多按钮
        /// </summary>
        public bool IsShowMoreButton => !IsSubStep && !Is9s;

        #endregion
        /// <summary>
        /// Says where the window's data comes from. Init queries the database for the modification
        /// count only for CurrTest and HisTest (ndfFile too); file-based and sub-step windows must
        /// supply ModifyCount themselves.
        /// </summary>
        public enum FormType
        {
            CurrTest,
            HisTest,
            NdaxFile,
            SubStep,
            NdaFile,
            ndfFile
        }

        #region ListCurrStepID

        /// <summary>
        /// When non-empty, its first element is used as the editor's current step in place of
        /// CurrStepID (Step path only).
        /// </summary>
        private List<int> _listCurrStepID = new List<int>();

        public List<int> ListCurrStepID
        {
            get => _listCurrStepID;
            set
            {
                if (Equals(ListCurrStepID, value)) return;
                _listCurrStepID = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(ListCurrStepID));
            }
        }

        #endregion

        #region TestInfo

        /// <summary>
        /// Stored by SetStep(Step, ITestInfo) and passed back unchanged on every later SetStep call
        /// made while navigating modifications.
        /// </summary>
        private BTSDALib.ITestInfo _testInfo;

        #endregion

        #region TestID

        private uint _testID;

        public uint TestID
        {
            get => _testID;
            set
            {
                if (_testID == value) return;
                _testID = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(TestID));
            }
        }

        #endregion

        #region NdcFileDir

        private string _ndcFileDir = string.Empty;

        public string NdcFileDir
        {
            get => _ndcFileDir;
            set
            {
                if (string.Equals(_ndcFileDir, value, StringComparison.Ordinal)) return;
                _ndcFileDir = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(NdcFileDir));
            }
        }

        #endregion

        #region ModifyCount

        /// <summary>
        /// Number of modifications available for navigation. Init sets the backing field to the
        /// database count plus one, bypassing this setter, so no notification is raised there.
        /// </summary>
        private int _modifyCount;

        public int ModifyCount
        {
            get => _modifyCount;
            set
            {
                if (_modifyCount == value) return;
                _modifyCount = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(ModifyCount));
            }
        }

        #endregion

        #region ModifyIndex

        /// <summary>
        /// One-based position of the modification currently shown; starts at _modifyCount in Init,
        /// then LastStepCmd lowers it and NextStepCmd raises it.
        /// </summary>
        private int _modifyIndex;

        #endregion

        #region xmlInfoIndex

        /// <summary>
        /// Incremented by LastStepCmd and decremented by NextStepCmd before each load, and passed
        /// to StepHelper for database-backed modifications; the newest-record load in ExecNextStep
        /// passes 0 instead.
        /// </summary>
        private int _xmlInfoIndex;

        #endregion

        #region DicStep(Int2上一个工步Dic)(NdaFile)

        /// <summary>
        /// Keyed from 1 for the newest step set: ExecNextStep loads key 1, and GetModifyInfo(n)
        /// loads key _modifyCount - n + 1, so with _modifyCount 3, n = 1 loads key 3 and n = 2
        /// loads key 2.
        /// </summary>
        private Dictionary<int, Step> _dicStep;

        public Dictionary<int, Step> DicStep
        {
            get => _dicStep;
            set
            {
                if (Equals(DicStep, value)) return;
                _dicStep = value;
                OnPropertyChanged(nameof(DicStep));
            }
        }

        #endregion

        #region DicStep9(Int2上一个工步Dic)(NdaFile)

        private Dictionary<int, Step9> _dicStep9;

        public Dictionary<int, Step9> DicStep9
        {
            get => _dicStep9;
            set
            {
                if (Equals(DicStep9, value)) return;
                _dicStep9 = value;
                OnPropertyChanged(nameof(DicStep9));
            }
        }

        #endregion

        #region listNdaTestInfo(NDaFile)

        /// <summary>
        /// Index i holds the test information of modification i + 1; ExecNextStep uses the last
        /// entry for the newest record.
        /// </summary>
        private List<Common.Nda.NdaFile.NdaTestInfo29> _listNdaTestInfo;

        public List<Common.Nda.NdaFile.NdaTestInfo29> ListNdaTestInfo
        {
            get => _listNdaTestInfo;
            set
            {
                if (Equals(ListNdaTestInfo, value)) return;
                _listNdaTestInfo = value;
                OnPropertyChanged(nameof(ListNdaTestInfo));
            }
        }

        #endregion

        #region 启动信息,(新:三元组增加的字段)

        /// <summary>
        /// Filled by GetStartInfo9 for the Step9 path; InitValues prefers it over StartTime and
        /// StepName when it is not null.
        /// </summary>
        private SqlStartInfo9 _startInfo9;

        public SqlStartInfo9 StartInfo9
        {
            get => _startInfo9;
            set
            {
                if (Equals(_startInfo9, value)) return;
                _startInfo9 = value;
                OnPropertyChanged(nameof(LastStepCmd));
                OnPropertyChanged(nameof(NextStepCmd));
                OnPropertyChanged(nameof(StartInfo9));
            }
        }

        #endregion

        #region 构造

        public WinChannelInfoViewModel()
        {
        }

        #endregion

        #region Init

        /// <summary>
        /// Preconditions: Channel, FormTypee and the matching step or step9 must already be set,
        /// since the editor setup dereferences them. The editor and table are built first, then the
        /// modification count is settled and the navigation buttons enabled.
        /// </summary>
        public void Init()
        {
            // DevType is taken from the channel here and again in each editor setup, keeping the
            // two in step after navigation rebuilds.
            DevType = Channel.DevType;

            if (Is9s)
                InitWinStepEditer9sViewModel();
            else
                InitWinStepEditerViewModel();

            // File-based and sub-step windows skip the query and keep whatever _modifyCount was
            // given through ModifyCount before Init.
            if (_formType != FormType.NdaxFile && _formType != FormType.NdaFile && _formType != FormType.SubStep)
            {
                if (Is9s)
                {
                    var cnt = MySqlHelper9.GetModifyCount(Channel.SvrIP, (byte) Channel.DevType, Channel.UnitID,
                                                          Channel.ChlID, Channel.Zwj.Nuid, _testID);
                    // The returned count plus one includes the current record: a count of 2 gives
                    // _modifyCount 3, so the window opens at index 3 with Last shown and Next
                    // hidden.
                    _modifyCount = cnt + 1; //记录加1
                }
                else
                {
                    var cnt = MySql.GetModifyCount(Channel.SvrIP, (byte) Channel.DevType,
                                                   Channel.DevID, Channel.UnitID, Channel.ChlID, _testID);
                    _modifyCount = cnt + 1; //记录加1
                }
            }

            // With one record or none the navigation buttons keep their default hidden state and
            // _modifyIndex stays 0.
            if (_modifyCount > 1)
            {
                _modifyIndex = _modifyCount;
                SetModifyBtnEnable();
            }
        }

        /// <summary>
        /// Rebuilds the Step editor and the info table from the current step; GetModifyInfo and
        /// ExecNextStep call it after every load because SetStep(Step, ITestInfo) does not rebuild
        /// anything itself.
        /// </summary>
        private void InitWinStepEditerViewModel()
        {
            winStepEditerViewModel = new WinStepEditerViewModel(step, CurrRangeList, Channel)
            {
                isReadOnly = true,
                ViewType = StepEditerViewType.ShowInfo,
                SubStepParent = this,
                StartType = StartType
            };

            isCurrTest = _formType == FormType.CurrTest;

            // When the step carries no XML info a DownloadStepGuidFileManager is created with the
            // step, channel and new editor; no reference to it is kept here.
            if (!step.HasXmlInfo())
                new DownloadStepGuidFileManager(step, Channel, winStepEditerViewModel, 0, true);

            // The current step is highlighted only for a live test whose channel is not stopped;
            // history, file and sub-step windows always show 0.
            if (isCurrTest && Channel.WorkTypee != WorkType.type.STOP)
            {
                if (ListCurrStepID.Count > 0)
                    winStepEditerViewModel.CurrStepID = ListCurrStepID[0];
                else
                    winStepEditerViewModel.CurrStepID = CurrStepID;
            }
            else
                winStepEditerViewModel.CurrStepID = 0;

            winStepEditerViewModel.CurrRange = CurrRange;
            winStepEditerViewModel.CurrRangeList = CurrRangeList;
            DevType = Channel.DevType;
            // Decides which label GetPro uses for the NominalCapacity row in this path.
            IsSpecificCap = Step.IsSpecificCap(step.RateTypee);
            // Order matters: InitProprety clears and recreates the property entries, InitValues
            // fills them, and Reflash copies them into rows; filling before clearing would lose
            // every value.
            InitProprety();
            InitValues();
            Reflash();
        }

        /// <summary>
        /// Step9 counterpart of InitWinStepEditerViewModel. Setting the editor to null first raises
        /// a notification before the new editor is assigned.
        /// </summary>
        private void InitWinStepEditer9sViewModel()
        {
            winStepEditer9sViewModel = null;
            winStepEditer9sViewModel = new WinStepEditer9sViewModel(step9, CurrRangeList, Channel)
            {
                isReadOnly = true,
                ViewType = StepEditerViewType.ShowInfo,
                SubStepParent = this,
                StartType = StartType
            };
            isCurrTest = _formType == FormType.CurrTest;

            // Unlike the Step path, ListCurrStepID is not consulted here; only CurrStepID is used.
            if (isCurrTest && Channel.WorkTypee != WorkType.type.STOP)
                winStepEditer9sViewModel.CurrStepID = CurrStepID;
            else
                winStepEditer9sViewModel.CurrStepID = 0;
            // The display current range is derived from the channel's charge current range through
            // Unit.GetCurrRange and read back as a float.
            winStepEditer9sViewModel.CurrRange = float.Parse(Common.Unit.GetCurrRange(Channel.ChgCurrRange).ToString());
            winStepEditer9sViewModel.CurrRangeList = CurrRangeList;
            winStepEditer9sViewModel.VoltRange = Channel.VoltRange;
            DevType = Channel.DevType;
            // Must run before InitValues, which reads _startInfo9 to fill the start time, creator
            // and file name rows.
            GetStartInfo9();
            IsSpecificCap = false;
            InitProprety();
            InitValues();
            Reflash();
        }

        /// <summary>
        /// Defines which rows exist and in which column; both branches fill five entries per
        /// column, except the Step path's second column, which has four rows and gets BackUpDir as
        /// a fifth only for a current test.
        /// </summary>
        private void InitProprety()
        {
            _listProprety1.Clear();
            _listProprety2.Clear();
            _listProprety3.Clear();

            //分容
            if (Is9s)
            {
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.HeadFirstPro));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.StartTime));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.Strator));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.StepSetName));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.TestTime));

                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.BatteryMass));
                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.NominalCapacity));
                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.ChgLimitVoltage));
                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.PlanCapacity));
                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.CycleTimes));

                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.SvrVersion));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.SoftVersion));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.FirewareVer));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.HardwareVer));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.GobalParam));
            }
            else
            {
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.HeadFirstPro));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.StartTime));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.StartStepID));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.BatteryMass));
                _listProprety1.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.NominalCapacity));

                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.Range));
                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.ChargeRange));
                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.StepSetName));
                _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.Remark));
                // isCurrTest has already been set by the caller, so history and file windows never
                // get a backup directory row.
                if (isCurrTest)
                    _listProprety2.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.BackUpDir));

                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.SvrVersion));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.SoftVersion));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.ZwjVersion));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.MinXwjVersion));
                _listProprety3.Add(new Steps.StepHead.StepHeadProprety(Steps.StepHead.PropretyType.AuxXwjVersion));
            }
        }

        /// <summary>
        /// Writes display strings into the entries InitProprety created. SetProprety ignores types
        /// that have no entry, so values set here for types not in the current lists, such as
        /// BarCode or CaliTime, never reach the table.
        /// </summary>
        private void InitValues()
        {
            // Charge range is the channel's own range plus each parallel channel's, unless
            // CurrStepRange is non-zero: own 10 plus two parallel 10s gives 30, but a
            // CurrStepRange of 5 makes it 5.
            var chgCurrRange = Channel.ChgCurrRange;
            if (Channel.ParallChls.Count > 0)
                foreach (var channel in Channel.ParallChls) chgCurrRange += channel.ChgCurrRange;
            if (Channel.CurrStepRange != 0)
                chgCurrRange = Channel.CurrStepRange;
            // currScale divides Channel.Cap below when the planned capacity is shown.
            var currScale = Common.Unit.GetCurrScale(chgCurrRange, Channel.DevType);
            // Header text lists the channel and then each parallel channel, for example "#1-2-3
            // #1-2-4" for one parallel partner.
            var strHead = $"#{Channel.DevID}-{Channel.UnitIDDisplay}-{Channel.ChlIDDisplay}";
            foreach (var mChl in Channel.ParallChls)
                strHead += $" #{mChl.DevID}-{mChl.UnitIDDisplay}-{mChl.ChlIDDisplay}";
            //full-cap有nuid
            if (Is9s && Channel.Zwj != null)
            {
                // Appends the main board Nuid as eight upper-case hex digits, so 255 becomes
                // "[000000FF]".
                strHead += string.Format("[{0:X8}]", Channel.Zwj.Nuid);
            }

            SetProprety(Steps.StepHead.PropretyType.HeadFirstPro, strHead); //设备
            if (Is9s)
            {
                if (_startInfo9 != null)
                {
                    // Start information from the database takes precedence; the StartTime and
                    // StepName properties are used only when none was found.
                    SetProprety(Steps.StepHead.PropretyType.StartTime,
                                _startInfo9.BgnTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    SetProprety(Steps.StepHead.PropretyType.StepName, _startInfo9.stepname); //工步集名
                    SetProprety(Steps.StepHead.PropretyType.Strator, _startInfo9.creator); //启动
                    SetProprety(Steps.StepHead.PropretyType.StepSetName, _startInfo9.filename);
                }
                else
                {
                    SetProprety(Steps.StepHead.PropretyType.StartTime, StartTime);
                    SetProprety(Steps.StepHead.PropretyType.StepName, StepName); //工步集名
                }

                // Later writes override earlier ones: channel board versions, then non-zero
                // HardwareVer/FirewareVer, then non-zero values from step9.XmlInfo. Each is shown
                // as four hex digits, so 258 becomes "0102".
                if (Channel.Zwj != null)
                {
                    SetProprety(Steps.StepHead.PropretyType.HardwareVer, Channel.Zwj.HardwareVer.ToString("X4"));
                    SetProprety(Steps.StepHead.PropretyType.FirewareVer, Channel.Zwj.FirewareVer.ToString("X4"));
                }

                if (HardwareVer != 0)
                    SetProprety(Steps.StepHead.PropretyType.HardwareVer, HardwareVer.ToString("X4"));
                if (FirewareVer != 0)
                    SetProprety(Steps.StepHead.PropretyType.FirewareVer, FirewareVer.ToString("X4"));
                if (!string.IsNullOrWhiteSpace(SvrVer))
                    SetProprety(Steps.StepHead.PropretyType.SvrVersion, SvrVer);
                if (!string.IsNullOrWhiteSpace(ClientVersion))
                    SetProprety(Steps.StepHead.PropretyType.SoftVersion, ClientVersion);

                SetProprety(Steps.StepHead.PropretyType.GobalParam, Resource.doubleClickDisplayGlobalPrt);
                SetProprety(Steps.StepHead.PropretyType.CaliTime, CaliTime); //校准时间
                if (step9!=null)
                {
                    if (!string.IsNullOrWhiteSpace(step9.BatteryMass))
                    {
                        var strMass  = Common.SystemUnit.ToDisplayValueStr(step9.BatteryMass, Common.Unit.UnitIndex.g, 1000, true)+ Common.Unit.GetUnit(Common.Unit.UnitIndex.g);
                        SetProprety(Steps.StepHead.PropretyType.BatteryMass, strMass);
                    }
                    if (!string.IsNullOrWhiteSpace(step9.NominalCapacity))
                    {
                        var strCap = _sysConfig.SysUnit.ToDisplayValueStr(step9.NominalCapacity,Common.Unit.type.Cap , 1000, true) + _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Cap); ;
                        SetProprety(Steps.StepHead.PropretyType.NominalCapacity, strCap);
                    }
                    if (!string.IsNullOrWhiteSpace(step9.VoltLimit))
                    {
                        var strVolt = string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayVoltStr(step9.VoltLimit,true), _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt));
                        SetProprety(Steps.StepHead.PropretyType.ChgLimitVoltage, strVolt);
                    }
                    // A creator stored in the step set replaces the one taken from the start
                    // information.
                    if (!string.IsNullOrWhiteSpace(step9.Creator))
                    {
                        SetProprety(Steps.StepHead.PropretyType.Strator, step9.Creator); //启动
                    }

                    if (step9.XmlInfo!=null)
                    {
                        if (!string.IsNullOrWhiteSpace(step9.XmlInfo.ClientVersion))
                            SetProprety(Steps.StepHead.PropretyType.SoftVersion, step9.XmlInfo.ClientVersion);
                        if (!string.IsNullOrWhiteSpace(step9.XmlInfo.SvrVersion))
                            SetProprety(Steps.StepHead.PropretyType.SvrVersion, step9.XmlInfo.SvrVersion);
                        if (step9.XmlInfo.FirewareVer != 0)
                            SetProprety(Steps.StepHead.PropretyType.FirewareVer, step9.XmlInfo.FirewareVer.ToString("X4"));
                        if (step9.XmlInfo.HardwareVer != 0)
                            SetProprety(Steps.StepHead.PropretyType.HardwareVer, step9.XmlInfo.HardwareVer.ToString("X4"));

                    }
                    SetProprety(Steps.StepHead.PropretyType.StartStepID, step9.StartStepID.ToString()); //启动工步编号
                }
                               

                // Elapsed time, planned capacity and cycle rows are only filled for a live test;
                // in other windows those rows keep whatever value they had.
                if (isCurrTest)
                {
                    var strtime = _sysConfig.SysUnit.ToDisplayValueStr(Channel.TestTime, Common.Unit.type.Time, 0, true);
                    var unit = _sysConfig.SysUnit.GetUnitIndex(Common.Unit.type.Time);
                    // A unit suffix is appended only when the configured time unit index is below
                    // UnitIndex.us; otherwise the formatted text is shown as returned.
                    if (unit<Common.Unit.UnitIndex.us)
                        strtime =$"{strtime} {Common.Unit.GetUnit(unit)}";
                    SetProprety(Steps.StepHead.PropretyType.TestTime, strtime);
                    SetProprety(Steps.StepHead.PropretyType.PlanCapacity,
                                string.Format("{0} {1}", _sysConfig.SysUnit.ToDisplayCapStr((Channel.Cap / currScale).ToString(), chgCurrRange, false), _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Cap)));
                    // Cycle is shown one-based: a Cycle of 0 is displayed as "1".
                    SetProprety(Steps.StepHead.PropretyType.CycleTimes, string.Format("{0}", Channel.Cycle + 1));
                }
            }
            else
            {
                // Dashes become dots, so text in the form "yyyy-MM-dd HH:mm:ss" is shown as
                // "yyyy.MM.dd HH:mm:ss"; the null-conditional leaves a null StartTime as null.
                SetProprety(Steps.StepHead.PropretyType.StartTime, StartTime?.Replace('-', '.'));
                if (isCurrTest)
                {
                    var sTestTime = _sysConfig.SysUnit.ToDisplayValueStr(Channel.TestTime, Common.Unit.type.Time, 0, true);
                    var enUnit = _sysConfig.SysUnit.GetUnitIndex(Common.Unit.type.Time);
                    // Same rule as the Step9 branch, written against the raw unit index.
                    if ((int) enUnit < 8)
                        sTestTime = $"{sTestTime} {Common.Unit.GetUnit(enUnit)}";
                    SetProprety(Steps.StepHead.PropretyType.TestTime, sTestTime);
                    SetProprety(Steps.StepHead.PropretyType.PlanCapacity,
                                $"{_sysConfig.SysUnit.ToDisplayCapStr((Channel.Cap / currScale).ToString(), chgCurrRange, false)}{_sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Cap)}");
                    SetProprety(Steps.StepHead.PropretyType.CycleTimes, $"{Channel.Cycle + 1}");
                }

                var currRange = Channel.GetCurrRangeStr(_sysConfig.SysUnit);
                SetProprety(Steps.StepHead.PropretyType.ChargeRange, currRange);
                SetProprety(Steps.StepHead.PropretyType.BarCode, BarCode);
                string auxVolt;
                string auxTemp;
                // Auxiliary voltage and temperature ranges come from the first auxiliary channel
                // only; with none, both show "--".
                if (Channel.ListAuxChl.Count > 0)
                {
                    auxVolt =
                        $"{_sysConfig.SysUnit.ToDisplayVolt(Channel.ListAuxChl[0].VoltRange * 10000)}{_sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt)}";
                    auxTemp =
                        $"{_sysConfig.SysUnit.ToDisplayTemp(Channel.ListAuxChl[0].TempRange * 10)}{_sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Temp)}";
                }
                else
                {
                    auxVolt = "--";
                    auxTemp = "--";
                }

                SetProprety(Steps.StepHead.PropretyType.Range,
                            $"{_sysConfig.SysUnit.ToDisplayVolt(Channel.VoltRange * 10000)}{_sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt)}");
                SetProprety(Steps.StepHead.PropretyType.CaptialRage, auxVolt);
                SetProprety(Steps.StepHead.PropretyType.Temp, auxTemp);
                SetProprety(Steps.StepHead.PropretyType.StepSetName, StepName);
                SetProprety(Steps.StepHead.PropretyType.FormationName, FormationName);
                SetProprety(Steps.StepHead.PropretyType.Success, Resource.clickToGetMore);
                SetProprety(Steps.StepHead.PropretyType.SoftVersion, ClientVersion);
                SetProprety(Steps.StepHead.PropretyType.StartStepID, step.StartStepID.ToString()); //启动工步编号

                #region 

                // In remark-file start mode the row shows a prompt to double-click; otherwise it
                // shows the barcode source extracted from the step's remark, with a null remark
                // treated as empty.
                if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.remarkFile)
                    SetProprety(Steps.StepHead.PropretyType.Remark, Resource.doubleClickDisplayRemark);
                else
                    SetProprety(Steps.StepHead.PropretyType.Remark, Steps.ViewRemark.SplitInfoGetBarCodeSrc(step.Remark ?? ""));

                #endregion

                //质量
                if (!string.IsNullOrEmpty(step.BatteryMass))
                {
                    // The mass unit depends on the step's rate type, so the same stored number can
                    // be shown in different units.
                    var strMass = Common.SystemUnit.ToDisplayValueStr(step.BatteryMass,
                        Step.GetBatteryMassUnit(step.RateTypee), 1000, true);
                    strMass = strMass + Common.Unit.GetUnit(Step.GetBatteryMassUnit(step.RateTypee));
                    SetProprety(Steps.StepHead.PropretyType.BatteryMass, strMass);
                }

                // 额定容量
                if (!string.IsNullOrEmpty(step.SpecificCap))
                {
                    var strMass = Common.SystemUnit.ToDisplayValueStr(step.BatteryMass,
                        Step.GetBatteryMassUnit(step.RateTypee), 1000, true);
                    var strCap = "0.0f";
                    var capValue = 0.0;
                    // An empty mass text leaves massValue at 0, and a zero mass keeps capValue at
                    // 0 instead of dividing.
                    var massValue = string.IsNullOrEmpty(strMass) ? 0.0 : double.Parse(strMass);

                    if (!string.IsNullOrEmpty(strMass))
                        if (massValue != 0.0)
                            capValue =
                                Common.SystemUnit.ToDisplayValue(step.SpecificCap, Common.Unit.UnitIndex.mAh) /
                                massValue;

                    // Rate types up to CurrSpecificCap are shown as a current-unit value converted
                    // through mAPerg; higher types show capValue as plain number text.
                    if ((int)step.RateTypee <= (int)Common.Step.RateType.CurrSpecificCap)
                    {
                        strCap = WpfCommon.RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(
                            Common.SystemUnit.ToBaseValue(capValue, Common.Unit.UnitIndex.mAPerg)
                            , Common.Unit.type.Curr, 1000, true);
                    }
                    else
                    {
                        strCap = capValue + "";
                    }

                    var strUnit = Common.Unit.GetUnit(Step.GetRateUnit(_sysConfig.SysUnit,
                        step.RateTypee, true));
                    var totalMass = $@"{strCap}{strUnit}";
                    SetProprety(Steps.StepHead.PropretyType.NominalCapacity, totalMass);
                }
                else if (!string.IsNullOrEmpty(step.MultCap))
                {
                    var strMass = _sysConfig.SysUnit.ToDisplayValueStr(step.MultCap,
                        Common.Unit.type.Cap, 0, true);
                    strMass = strMass + _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Cap);
                    SetProprety(Steps.StepHead.PropretyType.NominalCapacity, strMass);
                }

                // Each version row is only written when a version is known, so blank properties
                // leave the row as it was.
                if (!string.IsNullOrWhiteSpace(SvrVer))
                    SetProprety(Steps.StepHead.PropretyType.SvrVersion, SvrVer);
                if (!string.IsNullOrWhiteSpace(ZwjVer))
                    SetProprety(Steps.StepHead.PropretyType.ZwjVersion, ZwjVer);
                if (!string.IsNullOrWhiteSpace(MainXwjVer))
                    SetProprety(Steps.StepHead.PropretyType.MinXwjVersion, MainXwjVer);
                if (!string.IsNullOrWhiteSpace(AuxXwjVer))
                    SetProprety(Steps.StepHead.PropretyType.AuxXwjVersion, AuxXwjVer);

                //备份目录

                SetProprety(Steps.StepHead.PropretyType.BackUpDir, BackUpDir);
            }
        }

        /// <summary>
        /// Builds one grid row per index up to the longest column: with 5, 4 and 5 entries it makes
        /// 5 rows, and row 5's second pair is empty strings.
        /// </summary>
        private void Reflash()
        {
            var listInfo = new List<ChlInfoListModel>();
            var i = Math.Max(_listProprety1.Count, _listProprety2.Count);
            i = Math.Max(i, _listProprety3.Count);

            for (var n = 0; n < i; n++)
                listInfo.Add(new ChlInfoListModel
                {
                    Name1 = GetPro(_listProprety1, n),
                    Value1 = GetValue(_listProprety1, n),
                    Name2 = GetPro(_listProprety2, n),
                    Value2 = GetValue(_listProprety2, n),
                    Name3 = GetPro(_listProprety3, n),
                    Value3 = GetValue(_listProprety3, n)
                });

            InfoListModels = new ThreadSafeObservableCollection<ChlInfoListModel>(listInfo);
        }

        /// <summary>
        /// Columns come in name/value pairs: 0 and 1 resolve to the first list, 2 and 3 to the
        /// second, 4 and 5 to the third. Other columns, or rows past the end, return null; a
        /// negative row throws inside the try, is logged and also returns null.
        /// </summary>
        public Steps.StepHead.StepHeadProprety GetStepHeadProprety(int nRow, int nCol)
        {
            Steps.StepHead.StepHeadProprety shp = null;
            try
            {
                List<Steps.StepHead.StepHeadProprety> listInfo = null;
                switch (nCol)
                {
                    case 0:
                        listInfo = _listProprety1;
                        break;
                    case 1:
                        listInfo = _listProprety1;
                        break;
                    case 2:
                        listInfo = _listProprety2;
                        break;
                    case 3:
                        listInfo = _listProprety2;
                        break;
                    case 4:
                        listInfo = _listProprety3;
                        break;
                    case 5:
                        listInfo = _listProprety3;
                        break;
                }

                if (listInfo == null) return shp;
                if (listInfo.Count > nRow) return listInfo[nRow];

                return shp;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return shp;
            }
        }

        /// <summary>
        /// Returns the label for row index, replacing the property's own text in some start modes.
        /// Strator checks priralorFile before bdms, and any index past the end yields an empty
        /// string.
        /// </summary>
        private string GetPro(List<Steps.StepHead.StepHeadProprety> listHeadPro, int index)
        {
            try
            {
                if (index >= listHeadPro.Count) return string.Empty;
                if (listHeadPro[index].ProType == Steps.StepHead.PropretyType.Strator &&
                                    _sysConfig.sysSet.StartModee == SystemSet.StartMode.priralorFile)
                    return Resource.fileName;
                if (listHeadPro[index].ProType == Steps.StepHead.PropretyType.Strator &&
                    _sysConfig.sysSet.StartModee == SystemSet.StartMode.bdms)
                    return Resource.bdmsBarcode;
                if (listHeadPro[index].ProType == Steps.StepHead.PropretyType.FormationName &&
                    SystemSet.IsQuavilor(_sysConfig.sysSet.StartModee)) return Resource.Tester;

                // The capacity label follows IsSpecificCap, which each editor setup recomputes.
                if (listHeadPro[index].ProType == Steps.StepHead.PropretyType.NominalCapacity)
                    if (IsSpecificCap) return Resource.NominalSpecificCap;
                    else return Resource.capMult;
                if (listHeadPro[index].ProType == Steps.StepHead.PropretyType.BatteryMass)
                    return Resource.batteryMas;

                if (listHeadPro[index].ProType == Steps.StepHead.PropretyType.Remark &&
                    _sysConfig.sysSet.StartModee == SystemSet.StartMode.priralorCompany)
                    return Resource.testName;
                return listHeadPro[index].ProTypeStr;
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"GetPro {ex}");
                return string.Empty;
            }
        }

        /// <summary>
        /// Missing rows yield an empty string so shorter columns render as blank cells.
        /// </summary>
        private string GetValue(List<Steps.StepHead.StepHeadProprety> listHeadPro, int index)
        {
            if (index >= listHeadPro.Count) return string.Empty;
            return listHeadPro[index].ProValue;
        }

        /// <summary>
        /// Updates the first entry of the given type, searching the three lists in order, and stops
        /// there; a type found in no list is ignored. The table is not refreshed here; Reflash must
        /// run afterwards.
        /// </summary>
        public void SetProprety(Steps.StepHead.PropretyType type, string strValue)
        {
            foreach (var proprety in _listProprety1)
                if (proprety.ProType == type)
                {
                    proprety.ProValue = strValue;
                    return;
                }

            foreach (var proprety in _listProprety2)
                if (proprety.ProType == type)
                {
                    proprety.ProValue = strValue;
                    return;
                }

            foreach (var proprety in _listProprety3)
                if (proprety.ProType == type)
                {
                    proprety.ProValue = strValue;
                    return;
                }
        }

        #endregion

        #region SetStep、GetStartInfo9

        /// <summary>
        /// Null or empty step sets are ignored, leaving both step and _testInfo unchanged. The step
        /// is edited in place before being assigned, and the editor is not rebuilt here.
        /// </summary>
        public void SetStep(Step step, BTSDALib.ITestInfo iTestInfo)
        {
            if (step == null || step.ListStep.Count == 0)
                return;
            _testInfo = iTestInfo;
            foreach (var child in step.ListStep)
                if (child.StepTypee == StepType.type.Ctrl || (int) child.StepTypee >= 30)
                {
                    if ((int) child.StepTypee <= 30 && child.Limit.ctrlValue != null)
                    {
                        // Maps the control type to a type from 200 upwards: ControlType 1 gives
                        // 200, ControlType 3 gives 202. The rewrite is kept only when the
                        // configured step type list contains the result.
                        var type = (StepType.type) ((int) child.Limit.ctrlValue.ControlType - 1) + 200;
                        if (_sysConfig.sysSet.ListStepType.Contains(type))
                            child.StepTypee = type;
                    }
                }

            this.step = step;
        }

        /// <summary>
        /// Step9 counterpart of SetStep: it requires Channel to be set, refuses step sets for a
        /// non-Is9s channel, and rebuilds the Step9 editor and table immediately.
        /// </summary>
        public void SetStep(Step9 step)
        {
            if (step == null || step.ListStep.Count == 0)
                return;
            if (!Common.DevType.Is9S(Channel.DevType))
            {
                LogFile.LogErr("设备类型与工步不匹配");
                return;
            }

            step9 = step;
            InitWinStepEditer9sViewModel();
        }

        /// <summary>
        /// Looks up the start information only for current and history windows. It needs
        /// Channel.Zwj to be set, and when no current test ID is found it returns without clearing
        /// a previously loaded _startInfo9.
        /// </summary>
        private void GetStartInfo9()
        {
            if (FormTypee != FormType.CurrTest && FormTypee != FormType.HisTest) return;

            //取当前TestID
            var testIDNew = MySqlHelper9.GetCurrTestID(Channel.SvrIP, Channel.Zwj.Nuid,
                                                       Channel.RealChlID, Channel.RtTestID);
            if (testIDNew == 0) return;

            _startInfo9 = MySqlHelper9.GetStartInfo(Channel.SvrIP, Channel.Zwj.Nuid,
                                                    Channel.RealChlID, testIDNew);
        }

        #endregion

        #region Client_OnLineMsg

        /// <summary>
        /// Routes network events to the handlers below by message type; other types are ignored.
        /// Msg1 is cast to the payload type each handler expects.
        /// </summary>
        public void Client_OnLineMsg(NetEvent e)
        {
            switch (e.MsgType)
            {
                case NetEvent.type.ClientOnline:
                    OnClientOnline(e);
                    break;
                case NetEvent.type.GetVersionInfo:
                    OnGetVersionInfo(e);
                    break;
                case NetEvent.type.GetZwjSn:
                    var zwjSn = (NdaZwjSn) e.Msg1;
                    OnGetZwjSn(zwjSn);
                    break;
                case NetEvent.type.GetXwjSn:
                    var xwjList = (List<NdaXwjSn>) e.Msg1;
                    OnGetXwjSn(xwjList);
                    break;
            }
        }

        #region OnClientOnline、OnGetVersionInfo

        /// <summary>
        /// When a client comes online, requests the main board fingerprint, the auxiliary board
        /// fingerprints and the version information for this channel. A zero Channel.TestID is
        /// replaced by the current test ID from the database first.
        /// </summary>
        private void OnClientOnline(NetEvent e)
        {
            if (Channel == null) return;
            var testID = Channel.TestID;
            if (testID == 0)
                testID = MySql.GetCurrTestID(Channel.SvrIP, (byte) Channel.DevType, Channel.DevID,
                                             Channel.UnitID, Channel.ChlID);
            var client = e.Client as Client;
            if (client == null) return;
            client.SendGetZwjSnEx(Channel.DevType, Channel.DevID, Channel.UnitID, Channel.ChlID, testID,
                                  e.Client.Parent); //获取主机信息
            client.SendGetXwjSn(Channel.DevType, Channel.DevID, Channel.UnitID, Channel.ChlID, testID,
                                e.Client.Parent); //获取辅板信息
            client.SendGetVersionInfo(Channel.DevType, Channel.DevID, Channel.UnitID, Channel.ChlID, testID,
                                      e.Client.Parent); //获取版本信息
        }

        /// <summary>
        /// Builds local version strings from the client's cached device data and passes them to
        /// GetVersionInfo to merge with the versions in the message. Msg3 carries the channel ID;
        /// any failure, including a non-Client sender, is logged and the event dropped.
        /// </summary>
        public void OnGetVersionInfo(NetEvent e)
        {
            try
            {
                var result = (NdaVersionInfo) e.Msg1;
                var c = e.Client as Client;
                var strSvrVer = $"BTSServer(R3)-{c.SvrVerStr}";
                string strZwjVer = string.Empty, strMainXwjVer = string.Empty, strAuxXwjVer = string.Empty;
                var dev = c.LookForDev((DevType.type) e.DevType, e.DevID);
                Dev = dev;
                if (dev != null)
                {
                    strZwjVer = dev.ZwjVer;
                    var channel = c.LookForChl((DevType.type) e.DevType, e.DevID, e.UnitID, (int) e.Msg3);
                    if (channel != null)
                    {
                        // Board versions in DicXwjInfo are looked up with the board ID plus one,
                        // both for the channel's own board and for the first auxiliary channel's
                        // board.
                        if (dev.DicXwjInfo.ContainsKey(channel.XwjID + 1))
                            strMainXwjVer = dev.DicXwjInfo[channel.XwjID + 1].Ver;
                        if (channel.ListAuxChl.Count > 0)
                        {
                            var nXwjID = channel.ListAuxChl[0].XwjID;
                            if (dev.DicXwjInfo.ContainsKey(nXwjID + 1))
                                strAuxXwjVer = dev.DicXwjInfo[nXwjID + 1].Ver;
                        }
                    }
                }

                GetVersionInfo(result, strSvrVer, strZwjVer, strMainXwjVer, strAuxXwjVer);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Decodes the ASCII version fields, trimming NUL padding, and merges them with the locally
        /// known strings. When both sides are non-blank and differ the result is "local/reported",
        /// e.g. "A" and "B" give "A/B"; otherwise the reported text stands alone. Finally the board
        /// versions are refreshed and the table rebuilt.
        /// </summary>
        public void GetVersionInfo(NdaVersionInfo info, string strSvrVer = "", string strZwjVer = "",
                                   string strMainXwjVer = "", string strAuxXwjVer = "")
        {
            var serverVer = Encoding.ASCII.GetString(info.btServerVer).Trim('\0');
            var zwjVer = Encoding.ASCII.GetString(info.btZwjVer).Trim('\0');
            var mainXwj = Encoding.ASCII.GetString(info.btMainXwjVer).Trim('\0');
            var auxXwjVers = string.Empty;
            if (info.auxXwjVer.Count() > 0)
            {
                if (info.auxXwjVer.Where(item => item.btXwjVer != null).FirstOrDefault().btXwjVer != null)
                    auxXwjVers = Encoding.ASCII.GetString(info.auxXwjVer[0].btXwjVer).Trim('\0');
                // The dictionary is cleared and refilled with keys equal to btXwjID plus one,
                // skipping entries with no version bytes.
                DicAuxXwjVer.Clear();
                foreach (var item in info.auxXwjVer)
                    if (item.btXwjVer != null)
                        DicAuxXwjVer[item.btXwjID + 1] = Encoding.ASCII.GetString(item.btXwjVer).Trim('\0');
            }

            if (!string.IsNullOrWhiteSpace(strSvrVer) && !string.IsNullOrWhiteSpace(serverVer) &&
                serverVer != strSvrVer)
                serverVer = strSvrVer + "/" + serverVer;
            if (!string.IsNullOrWhiteSpace(strZwjVer) && !string.IsNullOrWhiteSpace(zwjVer) && zwjVer != strZwjVer)
                zwjVer = strZwjVer + "/" + zwjVer;
            if (!string.IsNullOrWhiteSpace(strMainXwjVer) && !string.IsNullOrWhiteSpace(mainXwj) &&
                mainXwj != strMainXwjVer) mainXwj = strMainXwjVer + "/" + mainXwj;
            if (!string.IsNullOrWhiteSpace(strAuxXwjVer) && !string.IsNullOrWhiteSpace(auxXwjVers) &&
                auxXwjVers != strAuxXwjVer)
                auxXwjVers = strAuxXwjVer + "/" + auxXwjVers;
            SvrVer = serverVer;
            ZwjVer = zwjVer;
            MainXwjVer = mainXwj;
            AuxXwjVer = auxXwjVers;
            LoadXwjVer();
            // InitValues runs without InitProprety here, so the new versions are written into the
            // existing rows and values not rewritten keep their earlier text.
            InitValues();
            Reflash();
        }

        #endregion

        #region OnGetZwjSn、OnGetXwjSn

        /// <summary>
        /// Replaces ZwjSn with a new model, which raises the change notification, then fills that
        /// model's fields from the received structure and adds the main board software version.
        /// </summary>
        public void OnGetZwjSn(NdaZwjSn zwj)
        {
            try
            {
                ZwjSn = new ZwjInfoModel();
                ZwjSn.ZwjGuid = zwj.btGuid.BufToStr16(false);
                ZwjSn.GuidTime = zwj.stGuidTime.TimeToStrEx();
                ZwjSn.ProductSN = zwj.btSN.ByteToStr(true);
                ZwjSn.ProductionTime = zwj.stProductionTime.TimeToStrEx();
                ZwjSn.ZwjProductionSerialNum = $"{zwj.dwCnp}";
                ZwjSn.CnpTime = zwj.stCpnTime.TimeToStrEx();
                ZwjSn.CnpLanguage = $"{zwj.btCpnLanguate}";
                ZwjSn.CnpCompatibility = $"{zwj.btCompatibility}";
                LoadZwjVer();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the fingerprint list in place from the received boards; a null input leaves it
        /// empty. Each model takes the window's StartType and has its version filled by LoadXwjVer
        /// afterwards.
        /// </summary>
        public void OnGetXwjSn(List<NdaXwjSn> xwjList)
        {
            try
            {
                if (XwjSnList == null)
                    XwjSnList = new List<XwjInfoModel>();
                XwjSnList.Clear();
                if (xwjList == null)
                    return;
                foreach (var item in xwjList)
                {
                    var ver = item.dwLatestCaliSoftWareVer;
                    var sn = new XwjInfoModel
                    {
                        StartType = StartType,
                        XwjID = $"{item.btXwjID}",
                        XwjGuid = item.btGuid.BufToStr16(false),
                        GuidTime = item.stGuidTime.TimeToStrEx(),
                        ProductSN = item.btSN.ByteToStr(true),
                        ProductionTime = item.stProductionTime.TimeToStrEx(),
                        ExpriyDate = item.stEffectiveUseOf.TimeToStrEx(),
                        XwjFunction = item.dwXwjFuncTion.XwjFunction(),
                        KbModifyTimes = $"{item.dwKbChangeCount}",
                        FirstCaliTime = item.stFirstCaliTime.TimeToStrEx(),
                        LatestCaliTime = item.stLatestCaliTime.TimeToStrEx(),
                        RecentCaliSoftwareVer =
                            $"{(ver & 0xff000000) >> 24}.{(ver & 0x00ff0000) >> 16}.{(ver & 0x0000ff00) >> 8}.{ver & 0x000000ff}",
                        RecentCaliToolVer =
                            $"{(ver & 0xff000000) >> 24}.{(ver & 0x00ff0000) >> 16}.{(ver & 0x0000ff00) >> 8}.{ver & 0x000000ff}",
                        RecentCaliTechrician = item.btLatestCaliWorker.ByteToStr(true),
                        ProgramCopyNum = $"{item.dwCpn}",
                        CnpTime = item.stCpnTime.TimeToStrEx()
                    };
                    XwjSnList.Add(sn);
                }

                LoadXwjVer();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the main board software version from the device info attached to Channel.Zwj, when
        /// that info is a TRespGetDeviceInfo. The fc6F4 check is made first, so a type meeting both
        /// conditions reads DeviceInfo rather than DeviceInfo83; older types leave ZwjVer
        /// unchanged.
        /// </summary>
        private void LoadZwjVer()
        {
            if (Channel == null) return;
            var dev = Channel.Zwj;
            if (dev == null) return;
            var mainResp = dev.DevInfoPlus as BTSPLUS.TRespGetDeviceInfo;
            if (mainResp == null) return;
            if (Channel.DevType >= Common.DevType.type.fc6F4)
            {
                ZwjSn.ZwjVer = mainResp.DeviceInfo.SoftVersion.ToArray().ByteToStr(true);
                return;
            }

            if (Channel.DevType >= Common.DevType.type.newfcgv)
            {
                ZwjSn.ZwjVer = mainResp.DeviceInfo83.SoftVersion.ToArray().ByteToStr(true);
            }
        }

        /// <summary>
        /// Sets XwjVer on each fingerprint model in two passes: first from DicAuxXwjVer by matching
        /// key to XwjID text, then from the device data.
        /// </summary>
        private void LoadXwjVer()
        {
            if (DicAuxXwjVer != null && DicAuxXwjVer.Count > 0)
                foreach (var item in DicAuxXwjVer)
                {
                    var model = XwjSnList.Where(sn => sn.XwjID == item.Key.ToString()).FirstOrDefault();
                    if (model != null)
                        model.XwjVer = item.Value;
                }

            if (Channel == null) return;
            var dev = Channel.Zwj;
            if (dev == null) return;
            var mainResp = dev.DevInfoPlus as BTSPLUS.TRespGetDeviceInfo;
            // When Channel and Channel.Zwj exist, this loop assigns XwjVer for every board, an
            // empty string when nothing matches, so it replaces whatever the dictionary pass set.
            foreach (var xwj in XwjSnList)
            {
                var ver = string.Empty;

                if (Channel.DevType >= Common.DevType.type.fc6F4 && mainResp != null)
                {
                    // Newer device types match boards by GUID, comparing the hex text of GuidNo
                    // with the XwjGuid stored in OnGetXwjSn.
                    var item = mainResp.DeviceInfo.XwjInfoList
                                       .Where(info => info.GuidNo.ToArray().BufToStr16(false) == xwj.XwjGuid)
                                       .FirstOrDefault();
                    if (item != null)
                        ver = item.SoftVersion.ToArray().ByteToStr(true);
                }
                else if (Channel.DevType >= Common.DevType.type.newfcgv && mainResp != null)
                {
                    var item = mainResp.DeviceInfo83.XwjInfoList
                                       .Where(info => info.GuidNo.ToArray().BufToStr16(false) == xwj.XwjGuid)
                                       .FirstOrDefault();
                    if (item != null)
                        ver = item.SoftVersion.ToArray().ByteToStr(true);
                }
                else
                {
                    // Other device types find the board in DicXwjInfo by its ID plus one; XwjID
                    // was written from a byte, so int.Parse reads it back.
                    var item = dev.DicXwjInfo.Where(pair => pair.Key == int.Parse(xwj.XwjID) + 1)
                                  .Select(pair => pair.Value)
                                  .FirstOrDefault();
                    if (item != null)
                        ver = item.Ver;
                }

                xwj.XwjVer = ver;
            }
        }

        #endregion

        #endregion

        #region 修改

        /// <summary>
        /// Loads the step set and names of modification nModifyIndex, from numbered files in
        /// _ndcFileDir, from the NDA records, or from the database, depending on the window type.
        /// The newest record is loaded by ExecNextStep instead.
        /// </summary>
        private void GetModifyInfo(int nModifyIndex)
        {
            // Plus devices use an index one lower, and every branch below uses the adjusted value.
            if (Common.DevType.IsPlus(Channel.DevType))
                nModifyIndex--;

            if (_formType == FormType.NdaxFile) // BTS导出文件
            {
                if (Is9s)
                {
                    // Numbered files belong to earlier modifications, e.g. index 2 reads
                    // Step2.xmlx and TestInfo2.xml; the newest record uses the unnumbered names.
                    var stepPath = $"{_ndcFileDir}\\Step{nModifyIndex}.xmlx";
                    var advancedPrtPath = $"{_ndcFileDir}\\AdvancedPrt{nModifyIndex}.xmlx";
                    var hasAdvance = false;
                    if (!string.IsNullOrWhiteSpace(advancedPrtPath) && File.Exists(advancedPrtPath))
                        hasAdvance = true;

                    var step = XmlStep9.LoadStepFile(stepPath);
                    if (step != null)
                    {
                        var xmlPath = $"{_ndcFileDir}\\TestInfo{nModifyIndex}.xml";
                        var infoXml = new XmlTestInfo();
                        infoXml.LoadFile(xmlPath);
                        FormationName = infoXml.Formation;
                        StepName = infoXml.StepName;
                        StartTime = infoXml.StartTime;
                        if (!string.IsNullOrWhiteSpace(_batteryMass))
                            step.BatteryMass = _batteryMass;
                        // The XML info is attached only when an AdvancedPrt file for the same
                        // index exists, built from the step name and the raw text of both files.
                        if (hasAdvance)
                            step.XmlInfo = new StepStartXmlInfo(StepName,
                                                                File.ReadAllText(stepPath, Encoding.Default),
                                                                File.ReadAllText(advancedPrtPath, Encoding.Default));
                        // SetStep(Step9) already rebuilds the Step9 editor, which is why the final
                        // rebuild below is limited to the Step path.
                        SetStep(step);
                    }
                }
                else
                {
                    var step = XmlStep.LoadStepFile($"{_ndcFileDir}\\Step{nModifyIndex}.xml",
                                                    _sysConfig.sysSet.ByteCodePath);
                    if (step != null)
                    {
                        var xmlPath = $"{_ndcFileDir}\\TestInfo{nModifyIndex}.xml";
                        var infoXml = new XmlTestInfo();
                        infoXml.LoadFile(xmlPath);
                        FormationName = infoXml.Formation;
                        StepName = infoXml.StepName;
                        StartTime = infoXml.StartTime;
                        BarCode = infoXml.Barcode;
                        if (!string.IsNullOrWhiteSpace(_batteryMass))
                        {
                            step.BatteryMass = _batteryMass;
                            step.RateTypee = _rateType;
                        }

                        SetStep(step, _testInfo);
                    }
                }
            }
            else if (_formType == FormType.NdaFile) // NDA文件
            {
                // 最后一次的修改信息
                var lastIndex = nModifyIndex - 1;
                var creator = string.Empty;
                var remark = string.Empty;
                // Test information is read from entry n - 1. When that is out of range the names
                // keep their old text, and creator and remark stay empty strings that still
                // overwrite the step's own.
                if (lastIndex >= 0 && lastIndex < _listNdaTestInfo.Count)
                {
                    // The NDA text fields are decoded with Encoding.Default; only the barcode has
                    // its trailing NUL characters trimmed.
                    FormationName = Encoding.Default.GetString(_listNdaTestInfo[lastIndex].chTestName);
                    StepName = Encoding.Default.GetString(_listNdaTestInfo[lastIndex].chStepName);
                    StartTime = Encoding.Default.GetString(_listNdaTestInfo[lastIndex].chStartTimes);
                    BarCode = Encoding.Default.GetString(_listNdaTestInfo[lastIndex].chBarcode).TrimEnd('\0');
                    creator = Encoding.Default.GetString(_listNdaTestInfo[lastIndex].chCreators);
                    remark = Encoding.Default.GetString(_listNdaTestInfo[lastIndex].chInfos);
                }

                // 上一次修改的工步
                lastIndex = _modifyCount - nModifyIndex;
                // The step set comes from the reverse-ordered dictionary: with _modifyCount 3 and
                // index 1, lastIndex is 2 and key 3 is loaded.
                if (_dicStep.ContainsKey(lastIndex + 1))
                {
                    _dicStep[lastIndex + 1].Creator = creator;
                    _dicStep[lastIndex + 1].Remark = remark;
                    if (!string.IsNullOrWhiteSpace(_batteryMass))
                    {
                        _dicStep[lastIndex + 1].BatteryMass = _batteryMass;
                        _dicStep[lastIndex + 1].RateTypee = _rateType;
                    }

                    SetStep(_dicStep[lastIndex + 1], _testInfo);
                }
            }
            else
            {
                if (Is9s)
                {
                    // The database lookup receives both the modification index and the current
                    // _xmlInfoIndex.
                    var step9 =
                        BTSDALib.StepHelper.GetStep9(Channel, Channel.SvrIP, _testID, nModifyIndex, _xmlInfoIndex);
                    SetStep(step9);
                }
                else
                {
                    var step =
                        BTSDALib.StepHelper.GetStep(Channel, Channel.SvrIP, _sysConfig.sysSet.HideCtrlStepID, null, _testID,
                                           nModifyIndex, _xmlInfoIndex);
                    var info = MySql.GetTestNoteChlInfo(Channel.SvrIP, (byte) Channel.DevType, Channel.DevID,
                                                        Channel.UnitID, Channel.ChlID, _testID, nModifyIndex);
                    FormationName = info.FormationName;
                    StepName = info.StepName;
                    if (!string.IsNullOrWhiteSpace(_batteryMass))
                    {
                        step.BatteryMass = _batteryMass;
                        step.RateTypee = _rateType;
                    }

                    SetStep(step, _testInfo);
                }
            }

            // The Step path must rebuild its editor here because SetStep(Step, ITestInfo) only
            // assigns the step.
            if (!Is9s)
                InitWinStepEditerViewModel();
        }

        /// <summary>
        /// Last is offered only above index 1 and Next only below _modifyCount: with a count of 3,
        /// index 1 shows only Next, index 2 shows both and index 3 shows only Last.
        /// </summary>
        private void SetModifyBtnEnable()
        {
            if (_modifyIndex <= 1)
                IsLastStepVisable = false;
            else
                IsLastStepVisable = true;
            if (_modifyIndex >= _modifyCount)
                IsNextStepVisable = false;
            else
                IsNextStepVisable = true;
        }

        #endregion

        #region OnSubStep

        /// <summary>
        /// Shows a sub step in a modal window of the same type, using a new view model that shares
        /// Channel and _sysConfig and takes the channel's parallel range values. It returns Cancel
        /// in every case, and subStep is read but not reassigned.
        /// </summary>
        public System.Windows.Forms.DialogResult OnSubStep(ref Step subStep, int nCurrStepID)
        {
            WinChannelInfoViewModel viewModel = new WinChannelInfoViewModel();

            var testID = MySql.GetCurrTestID(Channel);
            viewModel.Channel = Channel;
            viewModel._sysConfig = _sysConfig;
            viewModel.step = subStep;
            viewModel.CurrRange = Channel.ChgParalRange;
            viewModel.CurrRangeList = Channel.ListParalRange;
            viewModel.StartType = WinStartType.NotStart;
            viewModel.TestID = testID;
            // FormType.SubStep makes Init skip the database modification count and hides the more
            // button in the child window.
            viewModel.FormTypee = FormType.SubStep;
            viewModel.Init();
            WinChannelInfo win = new WinChannelInfo();
            win.DataContext = viewModel;
            // The window is configured after its DataContext is set, so InitWinConfig can see the
            // prepared view model.
            win.InitWinConfig();
            win.ShowDialog();
            return System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion

        #region SubStepParent(ISubStep) onSubStep(ok就取消)

        public void Dispose()
        {
        }

        #endregion

        #region LastStepCmd、NextStepCmd上下个工步

        public ICommand LastStepCmd
        {
            get
            {
                // Moves one modification back: _xmlInfoIndex is raised, the previous set is
                // loaded, and only then is _modifyIndex lowered, so a failed load leaves
                // _modifyIndex where it was. From index 3 this loads index 2 and leaves
                // _modifyIndex at 2.
                return new RelayCommand(() =>
                           {
                               try
                               {
                                   //上一步操作  
                                   if (_modifyIndex <= 0) return;
                                   _xmlInfoIndex++;
                                   GetModifyInfo(_modifyIndex - 1);
                                   _modifyIndex--;
                                   SetModifyBtnEnable();
                               }
                               catch (Exception ex)
                               {
                                   LogFile.LogErr(ex.ToString());
                               }
                           }
                    );
            }
        }

        public ICommand NextStepCmd
        {
            get
            {
                return new RelayCommand(ExecNextStep);
            }
        }

        /// <summary>
        /// Moves one modification forward. _xmlInfoIndex is lowered first; at the second-to-last
        /// index or beyond, the newest record is loaded from its own source, otherwise
        /// GetModifyInfo loads the next index. With a count of 3, index 1 loads 2 through
        /// GetModifyInfo, and index 2 loads the newest record.
        /// </summary>
        private void ExecNextStep()
        {
            try
            {
                _xmlInfoIndex--;
                if (_modifyIndex >= _modifyCount - 1)
                {
                    if (_formType == FormType.NdaxFile)
                    {
                        if (Is9s)
                        {
                            //Step9文件
                            var step = XmlStep9.LoadStepFile($"{_ndcFileDir}\\Step.xmlx");
                            if (step != null)
                            {
                                if (!string.IsNullOrWhiteSpace(_batteryMass))
                                    step.BatteryMass = _batteryMass;
                                var path = $"{_ndcFileDir}\\TestInfo.xml";
                                var infoXml = new XmlTestInfo();
                                infoXml.LoadFile(path);
                                FormationName = infoXml.Formation;
                                StepName = infoXml.StepName;
                                StartTime = infoXml.StartTime;
                                SetStep(step);
                            }
                        }
                        else
                        {
                            var step = XmlStep.LoadStepFile($"{_ndcFileDir}\\Step.xml", _sysConfig.sysSet.ByteCodePath);
                            if (step != null)
                            {
                                if (!string.IsNullOrWhiteSpace(_batteryMass))
                                {
                                    step.BatteryMass = _batteryMass;
                                    step.RateTypee = _rateType;
                                }

                                var path = $"{_ndcFileDir}\\TestInfo.xml";
                                var infoXml = new XmlTestInfo();
                                infoXml.LoadFile(path);
                                FormationName = infoXml.Formation;
                                StepName = infoXml.StepName;
                                StartTime = infoXml.StartTime;
                                BarCode = infoXml.Barcode;
                                SetStep(step, _testInfo);
                            }
                        }
                    }
                    else if (_formType == FormType.NdaFile)
                    {
                        //最新数据
                        if (_listNdaTestInfo.Count > 0)
                        {
                            // The newest NDA test information is the last entry, while the newest
                            // step set sits at key 1 of _dicStep.
                            var lastIndex = _listNdaTestInfo.Count;
                            FormationName = Encoding.Default.GetString(_listNdaTestInfo[lastIndex - 1].chTestName);
                            StepName = Encoding.Default.GetString(_listNdaTestInfo[lastIndex - 1].chStepName);
                            StartTime = Encoding.Default.GetString(_listNdaTestInfo[lastIndex - 1].chStartTimes);
                            BarCode = Encoding.Default.GetString(_listNdaTestInfo[lastIndex - 1].chBarcode).TrimEnd('\0');
                        }

                        if (_dicStep.ContainsKey(1))
                        {
                            if (!string.IsNullOrWhiteSpace(_batteryMass))
                            {
                                _dicStep[1].BatteryMass = _batteryMass;
                                _dicStep[1].RateTypee = _rateType;
                            }

                            SetStep(_dicStep[1], _testInfo);
                        }
                    }
                    else if (_formType == FormType.ndfFile)
                    {
                    }
                    else
                    {
                        if (Is9s)
                        {
                            // Index -1 with an XML offset of 0 selects the newest step set from
                            // the database, regardless of the current _xmlInfoIndex.
                            var step =
                                BTSDALib.StepHelper.GetStep9(Channel, Channel.SvrIP, _testID, -1, 0);
                            SetStep(step);
                        }
                        else
                        {
                            var step = BTSDALib.StepHelper.GetStep(Channel, Channel.SvrIP, _sysConfig.sysSet.HideCtrlStepID, null,
                                                          _testID, -1, 0, false);
                            var info = MySql.GetTestNoteChlInfo(Channel.SvrIP, (byte) Channel.DevType,
                                                                Channel.DevID, Channel.UnitID, Channel.ChlID, _testID,
                                                                -1);
                            FormationName = info.FormationName;
                            StepName = info.StepName;
                            if (!string.IsNullOrWhiteSpace(_batteryMass))
                            {
                                step.BatteryMass = _batteryMass;
                                step.RateTypee = _rateType;
                            }

                            SetStep(step, _testInfo);
                            if (!step.HasXmlInfo())
                                new DownloadStepGuidFileManager(step, Channel, winStepEditerViewModel, 0, true);
                        }
                    }

                    if (!Is9s)
                        InitWinStepEditerViewModel();
                }
                else
                {
                    GetModifyInfo(_modifyIndex + 1);
                }

                // The index advances after either kind of load; if a load throws, this is skipped
                // and only _xmlInfoIndex has changed.
                _modifyIndex++;
                SetModifyBtnEnable();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        #region SaveStepCmd保存工步

        public ICommand SaveStepCmd
        {
            get
            {
                return new RelayCommand(ExecSaveStep);
            }
        }

        /// <summary>
        /// Saves step9 as .xmlx when it is set, otherwise step as .xml. Empty step sets are refused
        /// with an error message, and a cancelled dialog saves nothing.
        /// </summary>
        private void ExecSaveStep()
        {

            //新工步
            if (step9 != null)
            {
                if (step9.ListStep.Count <= 0)
                {
                    MessageBoxEx.ShowError(Resource.stepCountErr);
                    return;
                }
                var openFileDialog = new SaveFileDialog();
                // The last directory used is read from BTS.ini under DefaultDir/StepEditDir; only
                // the .xmlx branch writes the chosen directory back.
                var strDir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "StepEditDir", "");
                if (!string.IsNullOrWhiteSpace(strDir) && Directory.Exists(strDir))
                    openFileDialog.InitialDirectory = strDir;
                openFileDialog.Filter = "*.xmlx|*.xmlx";
                openFileDialog.Title = Resource.save;
                // ShowDialog returns a nullable bool, so a null result is treated like Cancel.
                if (!openFileDialog.ShowDialog().GetValueOrDefault()) return;
                var path = openFileDialog.FileName;
                IniFile.WriteDocuments("BTS.ini", "DefaultDir", "StepEditDir",
                                       Path.GetDirectoryName(openFileDialog.FileName));
                var xml = new XmlStep9();
                // XmlStep9 reports failure through its return value and ErrCode, while the XmlStep
                // branch relies on a caught exception and shows no error code.
                if (!xml.SaveStep(path, step9, ClientVersion))
                {
                    MessageBoxEx.ShowError(Resource.saveStepFileFailed + ":" + xml.ErrCode);
                    return;
                }
            }
            else
            {
                if (step == null || step.ListStep.Count <= 0)
                {
                    MessageBoxEx.ShowError(Resource.stepCountErr);
                    return;
                }

                var openFileDialog = new SaveFileDialog();
                var strDir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "StepEditDir", "");
                if (!string.IsNullOrWhiteSpace(strDir) && Directory.Exists(strDir))
                    openFileDialog.InitialDirectory = strDir;
                openFileDialog.Filter = "*.xml|*.xml";
                openFileDialog.Title = Resource.saveAss;
                if (!openFileDialog.ShowDialog().GetValueOrDefault()) return;
                //保存 
                try
                {
                    var xmlStep = new XmlStep();
                    // This branch stamps the global runtime client version, whereas the Step9
                    // branch uses this view model's ClientVersion.
                    xmlStep.SaveFile(openFileDialog.FileName, step, WpfCommon.RuntimeData.ClientVersion);
                }
                catch
                {
                    MessageBoxEx.ShowError(Resource.saveStepFileFailed, Resource.error);
                }
            }
        }

        #endregion

        #region ShowRTDFCmd

        public ICommand ShowRTDFCmd
        {
            get
            {
                // Opens the variable list for step9 in RTDF mode as a modal dialog; with no step9
                // the command does nothing, and any error is logged.
                return new RelayCommand(() =>
                           {
                               try
                               {
                                   if (this.step9 != null)
                                   {
                                       WinVarList9s win = new WinVarList9s();
                                       win.VarType = Step9VarType.RTDF;
                                       win.StartType = StartType;
                                       win.SetStep(step9);
                                       win.ShowDialog();
                                   }
                               }
                               catch (Exception e)
                               {
                                   LogFile.LogErr(e.ToString());
                               }
                           }
                    );
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the handler to a local keeps a subscriber that unsubscribes on another
            // thread from turning it null between the check and the call.
            var handler = PropertyChanged;
            var e = new PropertyChangedEventArgs(name);
            handler?.Invoke(this, e);
        }

        #endregion
    }
}
