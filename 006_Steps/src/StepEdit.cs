/*
 * Holds the fields, public properties, delegates and constructor of StepEdit, a partial FormEx
 * subclass, along with its control declarations. The constructor records the system configuration,
 * device type, device ID and window type, and keeps _isLoading raised for the whole setup. During
 * that time it builds the controls, sets up backup, step-list and language state, runs Init(true),
 * and chooses the rate-mode checkbox state from the configured step limits. Only then does it
 * clear _isLoading and call RefreshZwj9s. Most properties are thin wrappers, either over a private
 * field or directly over a control's Text or Checked value. Four setters (UserName, CurrRange,
 * VoltRange and ClientVersion) also copy their value into the StepEdit9s instance held in _wnd9s
 * whenever that field is non-null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CommonCtrl;
using Common;
using Network;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using DevComponents.DotNetBar.Controls;

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx,IStepDownloadStepGuidFile,ISubStep
    {
        /// <summary>
        /// Backs SvrIP and keeps its initializer value until a caller assigns SvrIP. The
        /// constructor does not touch it.
        /// </summary>
        private string _svrIP = "127.0.0.1";
        public string SvrIP
        {
            get { return _svrIP; }
            set { _svrIP = value; }
        }

        #region 变量
        /// <summary>
        /// Each form instance gets its own Guid.NewGuid() value as part of field initialization,
        /// before the constructor body runs.
        /// </summary>
        private Guid _stepGuid = Guid.NewGuid();
        /// <summary>
        /// The constructor assigns this once from its wndType argument, and WndType exposes it
        /// read-only. The constructor also compares it with type.SubStep to tell
        /// stepListPanelNormal whether it sits in a sub-step window.
        /// </summary>
        private type _wndType;
        public type WndType
        {
            get { return _wndType; }
        }

        // 当前登录的用户名
        private string _user;
        /// <summary>
        /// The setter stores the name and also copies it into _wnd9s when a StepEdit9s window is
        /// held there. A name set while _wnd9s is still null stays only in _user, because this
        /// setter does not replay it if _wnd9s is assigned later.
        /// </summary>
        public string UserName
        {
            get { return _user; }
            set
            {
                _user = value;

                if (_wnd9s != null)
                {
                    _wnd9s.UserName = value;
                }
            }
        }

        private bool _isStepChanged = false;

        private List<StepItem> _stepListNormal = new List<StepItem>();

        // 是否正在载入窗口
        bool _isLoading = false;

        // 系统设置
        SysConfigParam _sysConfig = new SysConfigParam();

        // 电流量程
        private float _currRange = 1000;
        /// <summary>
        /// Mirrors the new range into _wnd9s only when that field is non-null, just as UserName
        /// does. The float default of 1000 applies until a caller assigns a range.
        /// </summary>
        public float CurrRange 
        { 
            get 
            { 
                return _currRange; 
            } 
            set 
            { 
                _currRange = value;

                if (_wnd9s != null)
                {
                    _wnd9s.CurrRange = value;
                }
            }
        }

        // 是否启用客户定制工步
        private bool _enableAldetorStep = false;
        public bool EnableAldetorStep
        {
            get
            {
                return _enableAldetorStep;
            }
            set
            {
                _enableAldetorStep = value;
            }
        }

        // 一组电流最大程
        private List<float> _listStepRange = new List<float>();
        /// <summary>
        /// The getter returns the form's own List instance rather than a copy, so callers that add
        /// or remove items change this form's data. The setter replaces the reference outright and
        /// stores whatever it is given, including null.
        /// </summary>
        public List<float> ListStepRange
        {
            get { return _listStepRange; }
            set { _listStepRange = value; }
        }

        // 电压量程
        private int _voltRange = 6000;
        /// <summary>
        /// Kept as an int with a default of 6000, unlike the float CurrRange. The setter forwards
        /// the value to _wnd9s under the same null test as the other forwarding setters.
        /// </summary>
        public int VoltRange 
        { 
            get 
            { 
                return _voltRange; 
            } 
            set 
            { 
                _voltRange = value;

                if (_wnd9s != null)
                {
                    _wnd9s.VoltRange = value;
                }
            } 
        }

        // 是否有辅助
        private bool _haveAux = true;
        /// <summary>
        /// Defaults to true, so until a caller clears it the form treats the auxiliary part as
        /// present.
        /// </summary>
        public bool HaveAux
        {
            get { return _haveAux; }
            set { _haveAux = value; }
        }

        // 辅助电压量程
        private int _auxVoltRange = 5000;
        /// <summary>
        /// The aux voltage and aux temperature ranges are plain stored values with defaults of 5000
        /// and 400. Unlike CurrRange and VoltRange, their setters send nothing to _wnd9s.
        /// </summary>
        public int AuxVoltRange
        {
            get { return _auxVoltRange; }
            set { _auxVoltRange = value; }
        }

        // 辅助温度量程
        private int _auxTempRange = 400;
        public int AuxTempRange
        {
            get { return _auxTempRange; }
            set { _auxTempRange = value; }
        }

        private ushort _devID;
        /// <summary>
        /// Has no setter, so the value comes only from the constructor's devID argument.
        /// </summary>
        public ushort DevID
        {
            get { return _devID; }
        }

        private Common.Device _startDev;
        /// <summary>
        /// Starts null and is stored and returned as given. Nothing in the constructor fills it.
        /// </summary>
        public Common.Device StartDev
        {
            get { return _startDev; }
            set { _startDev = value; }
        }

        // 是否启用ZWJ版本
        private bool _enableZwjVer = true;
        /// <summary>
        /// Defaults to true and is only stored here. Changing it does not refresh anything on the
        /// form by itself.
        /// </summary>
        public bool EnableZwjVer
        {
            get { return _enableZwjVer; }
            set { _enableZwjVer = value; }
        }

        #endregion

        #region 外部接口

        // 工步文件相关

        // 如果是开启的工步文件编辑窗则可读取工步存放的路径
        private string _stepFilePath = string.Empty;
        /// <summary>
        /// Starts as an empty string rather than null, so callers reading it before a path is set
        /// get "" back.
        /// </summary>
        public string StepFilePath
        {
            get { return _stepFilePath; }
            set { _stepFilePath = value; }
        }

        /// <summary>
        /// EnableEdit, EnableEditSingle, EnableSave and EnableLoad all default to true and are
        /// plain stored flags. Setting one does not enable or disable any control at the moment of
        /// assignment.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        private bool _enableEditSingle = true;
        public bool EnableEditSingle
        {
            get { return _enableEditSingle; }
            set { _enableEditSingle = value; }
        }

        private bool _enableSave = true;
        public bool EnableSave
        {
            get { return _enableSave; }
            set { _enableSave = value; }
        }

        private bool _enableLoad = true;
        public bool EnableLoad
        {
            get { return _enableLoad; }
            set { _enableLoad = value; }
        }

        private string _testName = string.Empty;
        public string TestName
        {
            get { return _testName; }
            set { _testName = value; }
        }

        private string _testNameDir = string.Empty;
        public string TestNameDir
        {
            get { return _testNameDir; }
            set { _testNameDir = value; }
        }

        /// <summary>
        /// Exposed without a setter, so outside callers always see the false default unless code
        /// inside this class changes the field.
        /// </summary>
        private bool _useLastTestBarcode = false;
        public bool UseLastTestBarcode
        {
            get { return _useLastTestBarcode; }
        }

        /// <summary>
        /// Reads checkBoxUpload.Checked on every call instead of caching it, so the result is
        /// whatever the checkbox shows at that moment.
        /// </summary>
        public bool IsUpload
        {
            get { return checkBoxUpload.Checked; }
        }

        #region 客户端版本

        // 客户端版本号
        string _clientVersion = string.Format("BTS Client {0}(R3)", "2023.12.19");
        /// <summary>
        /// The setter replaces the whole formatted string built by the field initializer instead of
        /// reformatting it. It then forwards the new text to _wnd9s when that window exists.
        /// </summary>
        public string ClientVersion
        {
            get { return _clientVersion; }
            set
            {
                _clientVersion = value;

                if (_wnd9s != null)
                {
                    _wnd9s.ClientVersion = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Has no backing field: getting and setting go straight to txtAppleName.Text, so the
        /// textbox is the only copy of this value.
        /// </summary>
        public string AppleTestName
        {
            get { return txtAppleName.Text; }
            set { txtAppleName.Text = value; }
        }

        #endregion

        #region 录制，保存用的相关变量

        /// <summary>
        /// Starts null and is not set by the constructor.
        /// </summary>
        Common.PopupParam _popupParam = null;

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        string _copyFilePath = string.Empty;

        // 自动备份文件
        private BackupParam _backupParam = new BackupParam();
        /// <summary>
        /// The getter returns the live BackupParam object, so changes made through it change this
        /// form's settings. The setter swaps in a different instance, including null if that is
        /// what is passed.
        /// </summary>
        public BackupParam BackupParam
        {
            get { return _backupParam; }
            set { _backupParam = value; }
        }

        // 弹窗时是否不备份
        BackupSet _backup = null;

        // 是否需要设置备周设置内容
        bool _isSetBackup = false;
        /// <summary>
        /// A stored flag defaulting to false. The constructor does not change it.
        /// </summary>
        public bool IsSetBackup
        {
            get { return _isSetBackup; }
            set { _isSetBackup = value; }
        }
        #endregion

        #region 辅助方法
        // 装置类型
        private Common.DevType.type _devType = Common.DevType.type.Unknown;
        /// <summary>
        /// Read-only. The Unknown initializer is overwritten by the constructor's devType argument
        /// before the constructor body does anything else with the form.
        /// </summary>
        public Common.DevType.type DeviceType
        {
            get { return _devType; }
        }

        // 是否启用自动备份
        private bool _enableBackup = true;
        /// <summary>
        /// Defaults to true and is only stored here.
        /// </summary>
        public bool EnableBackup
        {
            get { return _enableBackup; }
            set { _enableBackup = value; }
        }
        #endregion

        /// <summary>
        /// Starts null. The UserName, CurrRange, VoltRange and ClientVersion setters test it before
        /// forwarding, so those setters work whether or not a StepEdit9s window has been assigned.
        /// </summary>
        StepEdit9s _wnd9s = null;

        #region 虚步工步转换功能界面跳转参数
        private bool _isShow9s = false;
        /// <summary>
        /// Has no setter, so outside callers always read the false default unless code inside this
        /// class changes _isShow9s.
        /// </summary>
        public bool IsShow9s
        {
            get { return _isShow9s; }
        }

        // 等待转换备份工步的工步文件绝对路径
        private string _stepFileName = string.Empty;
        /// <summary>
        /// Starts as an empty string and is stored exactly as given, with no check that the path
        /// exists.
        /// </summary>
        public string StepFileName
        {
            get { return _stepFileName; }
            set { _stepFileName = value; }
        }

        /// <summary>
        /// Defaults to false. No property exposes it.
        /// </summary>
        private bool _isSaveAs = false;
        #endregion

        #region 速率模式
        /// <summary>
        /// Wraps checkBoxRateMode.Checked directly. Setting it to a different value changes the
        /// checkbox itself, which raises the checkbox's CheckedChanged event just as a user click
        /// would.
        /// </summary>
        internal bool RateMode
        {
            get { return checkBoxRateMode.Checked; }
            set { checkBoxRateMode.Checked = value; }
        }
        #endregion
        #region ToolTip
        /// <summary>
        /// Starts null.
        /// </summary>
        System.Windows.Forms.ToolTip _tipSimpPro = null;
        #endregion

        #region 电池质量
        /// <summary>
        /// Returns the raw textbox text with no parsing. As far as this property is concerned, the
        /// value may be empty or non-numeric.
        /// </summary>
        internal string BatteryMass
        {
            get { return txtBatteryMass.Text; }
            set { txtBatteryMass.Text = value; }
        }
        #endregion

        #region 电池倍率
        /// <summary>
        /// Like BatteryMass, this reads and writes txtMultCap.Text as a plain string without
        /// conversion.
        /// </summary>
        internal string MultCap
        {
            get { return txtMultCap.Text; }
            set { txtMultCap.Text = value; }
        }
        #endregion

        /// <summary>
        /// Private wrapper over the unit combo box's Text. Reading it returns the displayed text
        /// rather than a selected index.
        /// </summary>
        private string BatteryMassUnit
        {
            get { return cbBatteryMassUnit.Text; }
            set { cbBatteryMassUnit.Text = value; }
        }
       
        #region 子工步相关
        /// <summary>
        /// Starts null.
        /// </summary>
        private StepErrWnd _stepErrWnd = null;

        /// <summary>
        /// Gets its own new StepAtlPrt instance per form.
        /// </summary>
        private Common.StepAtlPrt _atlPrt = new Common.StepAtlPrt();
        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool _isEnterPress = false;
        #endregion

        /// <summary>
        /// Auto-property, so it starts at 0 until a caller assigns a level.
        /// </summary>
        public int SubStepLevel
        {
            get;
            set;
        }

        #region IStep实现
        /// <summary>
        /// Reads and writes _beforResetStep, which is declared below and initialized with a new
        /// Step. The getter therefore returns a non-null Step until someone assigns null.
        /// </summary>
        public Step beforResetStep
        {
            get { return _beforResetStep; }
            set { _beforResetStep = value; }
        }

        /// <summary>
        /// Auto-property that defaults to false.
        /// </summary>
        public bool EnableNdc
        {
            get;
            set;
        }

        private Step _beforResetStep = new Step();

        private Network.Client _client;
        /// <summary>
        /// Starts null. Callers read back whatever Client they assigned.
        /// </summary>
        public Network.Client Client
        {
            get { return _client; }
            set { _client = value; }
        }

        #endregion

        #region 载入dbc
        /// <summary>
        /// The constructor sets _isRestDbcMap to true, while _isLoadXml and _isStepRowAdd keep
        /// their false defaults. No property exposes _isStepRowAdd.
        /// </summary>
        private bool _isLoadXml;
        private bool _isStepRowAdd;
        private bool _isRestDbcMap;

        /// <summary>
        /// Plain get/set over _isLoadXml.
        /// </summary>
        public bool IsLoadXml
        {
            get { return _isLoadXml; }
            set { _isLoadXml = value; }
        }
        /// <summary>
        /// Starts true because the constructor sets _isRestDbcMap before any other step, and stays
        /// that way until a caller assigns false.
        /// </summary>
        public bool IsRestDbcMap
        {
            get { return _isRestDbcMap; }
            set { _isRestDbcMap = value; }
        }
        #endregion
        #region 线处理
        List<Channel> _listChl = new List<Common.Channel>();
        /// <summary>
        /// The getter hands out the form's own list, so changes made through it are shared. The
        /// setter replaces the reference with whatever it is given.
        /// </summary>
        public List<Channel> ListChl
        {
            get { return _listChl; }
            set { _listChl = value; }
        }

        List<Channel> _listSelChl = new List<Common.Channel>();
        /// <summary>
        /// Same pattern as ListChl: the getter returns the live list and the setter swaps the
        /// reference.
        /// </summary>
        public List<Channel> ListSelChl
        {
            get { return _listSelChl; }
            set { _listSelChl = value; }
        }

        Channel _currChl = null;
        /// <summary>
        /// Starts null and is stored as given.
        /// </summary>
        public Channel CurrChl
        {
            get { return _currChl; }
            set { _currChl = value; }
        }
        /// <summary>
        /// Read-only at the reference level. Callers cannot replace _listCopyChl, but they can
        /// still add to or clear the list it returns.
        /// </summary>
        public List<Channel> ListCopyChl
        {
            get { return _listCopyChl; }
        }

        private List<Channel> _listCopyChl = new List<Common.Channel>();
        #endregion
        #region 切换工步参数
        /// <summary>
        /// Both start out holding a new, empty object per form instance.
        /// </summary>
        private Step _startStep = new Step();
        private List<Channel> _listStartChl = new List<Common.Channel>();
        #endregion

        /// <summary>
        /// DBC列表与记录
        /// </summary>
        private List<DBC> _listDbc = new List<DBC>();

        #region DBCview
        /// <summary>
        /// Each form instance creates its own DbcView.
        /// </summary>
        DbcView dbcView = new DbcView();
        #endregion

        #region 新工步文件编辑
        //SMBUS表格参数
        SMBUS _smbus = new SMBUS();
        //导出文件类
        public ViewSMBUS smbusView = new ViewSMBUS();
        #endregion

        #region 板卡映射信息
        /// <summary>
        /// Gets a fresh AdapterConfigInfo per form instance.
        /// </summary>
        private AdapterConfigInfo _adapter = new AdapterConfigInfo();
        #endregion

        #region 步次修改通知改变StartStep的名称数据

        #region 批量修改工步功能
        /// <summary>
        /// Delegate type for a handler that takes a Step and returns a string.
        /// </summary>
        public delegate string StepEditstartMergeCtrlStepDelegate
                (Step step);

        /// <summary>
        /// Delegate type for a handler that takes a Step and returns nothing.
        /// </summary>
        public delegate void StepEditstartMergeCtrlStepDelegateAldetor
              (Step step);

        /// <summary>
        /// Both delegate fields are public and unassigned here, so they stay null until an outside
        /// owner sets them.
        /// </summary>
        public StepEditstartMergeCtrlStepDelegate StepEditstartMergeCtrlStep;
        public StepEditstartMergeCtrlStepDelegateAldetor StepEditstartMergeCtrlStepAldetor;

        #endregion
        #endregion

        #region 验证密码方法
        /// <summary>
        /// Public and null at construction. It holds whatever DelegateCheckPwd an outside owner
        /// supplies.
        /// </summary>
        public DelegateCheckPwd CheckPwd=null;
        #endregion
        #region AV
        /// <summary>
        /// Plain int field, so it starts at 0.
        /// </summary>
        int CurrentDbcIndex;
        #endregion

        #region 窗口结构设计模块
        /// <summary>
        /// Takes the system configuration, device type, device ID and window type. It stores them,
        /// builds the UI and finishes in a fixed order: loading flag, backup object, controls,
        /// window settings, language, Init(true), rate mode, clear flag, RefreshZwj9s. The
        /// sysConfig argument must carry a usable sysSet.ListSysStepLimit, because the rate-mode
        /// check below reads it directly.
        /// </summary>
        public StepEdit(Common.SysConfigParam sysConfig, Common.DevType.type devType, ushort devID
                    , StepEdit.type wndType)
        {
            _isRestDbcMap = true;

            _wndType = wndType;
            // _isLoading stays true from here until just before RefreshZwj9s. That span covers
            // InitializeComponent, Init(true) and the rate-mode checkbox assignment.
            _isLoading = true;
            _sysConfig = sysConfig;
            
            // Builds the backup settings object from the incoming sysConfig, with false as its
            // second argument, before any control is created.
            _backup = new BackupSet(sysConfig, false);
            _devType = devType;
            _devID = devID;

            // The control fields used further down in this constructor, such as
            // stepListPanelNormal and checkBoxRateMode, are used only after this call.
            InitializeComponent();
            ResetSize();
            
            // MinBox is switched off and InitBackupWnd runs right after the layout reset, before
            // the icon and image are assigned.
            base.MinBox = false;
            InitBackupWnd();
            
            base.Icon = Common.ProgramImage.Icon;
            base.Image = Common.ProgramImage.Image;

            // True only when wndType equals type.SubStep. Every other window type gives false.
            stepListPanelNormal.IsSubStepWnd = (wndType == type.SubStep);
            
            SetControlsVisibleByStartMode();
            InitBatteryMassUnit();
            #region 语言
            // Language refresh runs before Init(true), so the text is already set when
            // initialization starts.
            RefreshLanguage();
            #endregion
            Init(true);

            #region 自定义参数是必须有的
            // Rate mode is forced on when ListSysStepLimit contains either 构建校准曲线工步 or 构建脉冲电阻曲线,
            // and forced off otherwise. The checkbox therefore starts from the configuration
            // rather than from any designer value. For example, a list holding only 构建脉冲电阻曲线 still
            // turns it on, because one match is enough.
            if (_sysConfig.sysSet.ListSysStepLimit.Contains(Common.SysStepLimit.type.构建校准曲线工步)
                || _sysConfig.sysSet.ListSysStepLimit.Contains(Common.SysStepLimit.type.构建脉冲电阻曲线))
            {
                checkBoxRateMode.Checked = true;
            }
            else
            {
                checkBoxRateMode.Checked = false;
            }
            #endregion
            // Cleared only after the checkbox assignment, so that change happens while the form
            // still reports that it is loading.
            _isLoading = false;

            // Runs last, after _isLoading is false.
            RefreshZwj9s();
        }
        #endregion

        #region 窗体控件
        /// <summary>
        /// Designer-style container for components owned by the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The constructor sets its IsSubStepWnd from the window type right after the controls are
        /// built.
        /// </summary>
        private StepListPanel stepListPanelNormal;
        private CommonCtrl.ButtonEx btnSelChl;
        private CommonCtrl.ButtonEx btnStart;
        private System.Windows.Forms.Panel panelBody;
        private DevComponents.DotNetBar.DockSite barLeftDockSite;
        private DevComponents.DotNetBar.Bar barLeft;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerStepManager;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemStepManager;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.DockSite barTopDockSite;
        private DevComponents.DotNetBar.DockSite barBottomDockSite;
        private DevComponents.DotNetBar.DockSite barRightDockSite;
        private DevComponents.DotNetBar.Bar barRight;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerMain;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerAux;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemMain;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemAux;
        private DevComponents.DotNetBar.DockSite dockSiteRigth;
        private DevComponents.DotNetBar.DockSite dockSiteLeft;
        private DevComponents.DotNetBar.DockSite dockSiteTop;
        private DevComponents.DotNetBar.DockSite dockSiteBottom;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelAux;
        private System.Windows.Forms.Panel panelStepManager;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerOther;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemOther;
        private System.Windows.Forms.Panel PanelOther;
        private System.Windows.Forms.NumericUpDown numericUpDownStartStepID;
        private System.Windows.Forms.Label lblStartStepID;
        private CommonCtrl.LimitTextBox txtCreator;
        private CommonCtrl.LimitTextBox txtSN;
        /// <summary>
        /// Backs the BatteryMass property, which reads and writes its Text directly.
        /// </summary>
        private CommonCtrl.LimitTextBox txtBatteryMass;
        private System.Windows.Forms.Label lblRemark;
        private CommonCtrl.LimitTextBox txtRemark;
        private System.Windows.Forms.Label lblRecordMainCurr;
        private System.Windows.Forms.Label lblRecordMainVolt;
        private System.Windows.Forms.Label lblRecordMainTime;
        private CommonCtrl.LimitTextBox txtRecordMainCurr;
        private CommonCtrl.LimitTextBox txtRecordMainVolt;
        private CommonCtrl.LimitTextBox txtRecordMainTime;
        private System.Windows.Forms.Label lblRecordAuxTemp;
        private System.Windows.Forms.Label lblRecordAuxVolt;
        private System.Windows.Forms.Label lblRecordAuxTime;
        private CommonCtrl.LimitTextBox txtRecordAuxTemp;
        private CommonCtrl.LimitTextBox txtRecordAuxVolt;
        private CommonCtrl.LimitTextBox txtRecordAuxTime;
        private CommonCtrl.LimitTextBox txtPrtMainVoltL;
        private System.Windows.Forms.Label lblPrtMainVoltL;
        private CommonCtrl.LimitTextBox txtPrtMainVoltH;
        private System.Windows.Forms.Label lblPrtMainVoltH;
        private System.Windows.Forms.Label lblPrtMainCurrH;
        private CommonCtrl.LimitTextBox txtPrtMainCurrL;
        private CommonCtrl.LimitTextBox txtPrtMainCurrH;
        private System.Windows.Forms.Label lblPrtMainCurrL;
        private System.Windows.Forms.Label lblDelayTime;
        private CommonCtrl.LimitTextBox txtDelayTime;
        private System.Windows.Forms.Label lblPrtMainCapH;
        private CommonCtrl.LimitTextBox txtPrtMainCapH;
        private CommonCtrl.LimitTextBox txtPrtAuxVoltL;
        private System.Windows.Forms.Label lblPrtAuxVoltL;
        private CommonCtrl.LimitTextBox txtPrtAuxVoltH;
        private System.Windows.Forms.Label lblPrtAuxVoltH;
        private System.Windows.Forms.Label lblPrtAuxTempH;
        private CommonCtrl.LimitTextBox txtPrtAuxTempH;
        private System.Windows.Forms.Label lblPrtAuxTempL;
        private CommonCtrl.LimitTextBox txtPrtAuxTempL;
        private System.Windows.Forms.Label lblPrtAuxDiffVolt;
        private CommonCtrl.LimitTextBox txtPrtAuxDiffVolt;
        private System.Windows.Forms.Label lblDelayStep;
        private CommonCtrl.LimitTextBox txtDelayStep;
        private CommonCtrl.LimitTextBox txtDelayContinue;
        private System.Windows.Forms.Label lblDelayMainAux;
        private System.Windows.Forms.Label lblDelayContinue;
        private CommonCtrl.LimitTextBox txtDelayMainAux;
        private System.Windows.Forms.Label lblBfgsVoltUnit;
        private CommonCtrl.LimitTextBox txtBfgsVolt;
        private System.Windows.Forms.Label lblBfgsTime;
        private System.Windows.Forms.Label lblBfgsTimeUnit;
        private System.Windows.Forms.Label lblBfgsVolt;
        private CommonCtrl.LimitTextBox txtBfgsTime;
        private System.Windows.Forms.Label lblPlat1;
        private CommonCtrl.LimitTextBox txtPlat1;
        private CommonCtrl.LimitTextBox txtPlat2;
        private System.Windows.Forms.Label lblPlat3;
        private System.Windows.Forms.Label lblPlat2;
        private CommonCtrl.LimitTextBox txtPlat3;
        private System.Windows.Forms.Label lblRecordAuxType;
        private System.Windows.Forms.Label lblRecordAuxTimeType;
        private System.Windows.Forms.Label lblDelayType;
        private System.Windows.Forms.Label lblPlatVolt;
        private System.Windows.Forms.Label lblRecordAuxVoltType;
        private System.Windows.Forms.Label lblPrtAuxVoltLType;
        private System.Windows.Forms.Label lblPrtAuxVoltHType;
        private System.Windows.Forms.Label lblPrtAuxType;
        private System.Windows.Forms.Label lblRecordAuxTempType;
        private System.Windows.Forms.Label lblRecordMainType;
        private System.Windows.Forms.Label lblPrtAuxDiffVoltType;
        private System.Windows.Forms.Label lblPrtAuxTempHType;
        private System.Windows.Forms.Label lblPrtAuxTempLType;
        private System.Windows.Forms.Label lblDelayContinueType;
        private System.Windows.Forms.Label lblDelayStepType;
        private System.Windows.Forms.Label lblDelayMainAuxType;
        private System.Windows.Forms.Label lblPlatType2;
        private System.Windows.Forms.Label lblPlatType1;
        private System.Windows.Forms.Label lblPlatType3;
        private System.Windows.Forms.Label lblBfgs;
        private System.Windows.Forms.Label lblDelayTimeType;
        private System.Windows.Forms.Label lblPrtMainCapHType;
        private System.Windows.Forms.Label lblPrtMainCurrHType;
        private System.Windows.Forms.Label lblPrtMainCurrLType;
        private System.Windows.Forms.Label lblPrtMainType;
        private System.Windows.Forms.Label lblPrtMainVoltHType;
        private System.Windows.Forms.Label lblPrtMainVoltLType;
        private System.Windows.Forms.Label lblRecordMainVoltType;
        private System.Windows.Forms.Label lblRecordMainTimeType;
        private System.Windows.Forms.Label lblRecordMainCurrType;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btnNew;
        private DevComponents.DotNetBar.ButtonItem btnSaveStep;
        private DevComponents.DotNetBar.ButtonItem btnOpenStep;
        private DevComponents.DotNetBar.ButtonItem btnSet;
        private DevComponents.DotNetBar.ButtonX btnStepFolderSet;
        private System.Windows.Forms.ComboBox comboBaoxStepFolder;
        private System.Windows.Forms.TextBox txtStepRoot;
        private DevComponents.DotNetBar.ButtonX btnStepFolderDelete;
        private DevComponents.DotNetBar.ButtonX btnStepFolderAdd;
        private DevComponents.DotNetBar.ButtonX btnStepSelectRoot;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private System.Windows.Forms.Label lblStepList;
        private CommonCtrl.DataGridViewNF dataGridViewStep;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStep;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSet;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem MenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSet;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripStepManager;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDeleteStep;
        private System.Windows.Forms.ToolStripMenuItem MenuItemModifyStepName;
        private System.Windows.Forms.ToolStripMenuItem MenuItemLanguage;
        private System.Windows.Forms.ToolStripMenuItem MenuItemChineseSimplified;
        private System.Windows.Forms.ToolStripMenuItem MenuItemChineseTraditional;
        private System.Windows.Forms.ToolStripMenuItem MenuItemEnglish;
        private System.Windows.Forms.ToolStripMenuItem MenuItemKorean;
        private DevComponents.DotNetBar.Controls.Line line1;
        private CommonCtrl.ButtonEx btnTestName;
        /// <summary>
        /// Backs IsUpload, which reads its Checked state on every call.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxUpload;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemOpenDir;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerBarcodeManager;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemBarcodeManager;
        private System.Windows.Forms.Panel panelBarcodeManager;
        private CommonCtrl.DataGridViewNF dataGridViewBarcode;
        /// <summary>
        /// Backs AppleTestName. The textbox text is the only copy of that value.
        /// </summary>
        private System.Windows.Forms.TextBox txtAppleName;
        private System.Windows.Forms.Label lblAppleName;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripBarocde;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDisplayAllChl;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCancel;
        private System.Windows.Forms.ToolStripMenuItem MenuItemImport;
        private System.Windows.Forms.ToolStripMenuItem MenuItemExport;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCopyStep;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPaseStep;
        /// <summary>
        /// Backs the MultCap property through its Text.
        /// </summary>
        private CommonCtrl.LimitTextBox txtMultCap;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerTempBox;
        private System.Windows.Forms.Panel panelTempBox;
        private System.Windows.Forms.Label lblTempBoxPressL;
        private System.Windows.Forms.Label lblTempBoxPressLUnit;
        private CommonCtrl.LimitTextBox txtTempBoxPressL;
        private System.Windows.Forms.Label lblTempBoxTempL;
        private System.Windows.Forms.Label lblTempBoxTempH;
        private System.Windows.Forms.Label lblTempBoxPressH;
        private System.Windows.Forms.Label lblTempBoxPrt;
        private System.Windows.Forms.Label lblTempBoxTempHUnit;
        private CommonCtrl.LimitTextBox txtTempBoxTempH;
        private CommonCtrl.LimitTextBox txtTempBoxTempL;
        private System.Windows.Forms.Label lblTempBoxPressHUnit;
        private System.Windows.Forms.Label lblTempBoxTempLUnit;
        private CommonCtrl.LimitTextBox txtTempBoxPressH;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemTempBox;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerAux2;
        private System.Windows.Forms.Panel panelAux2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemAux2;
        private System.Windows.Forms.Label lblTempBoxDtdt;
        private System.Windows.Forms.Label lblTempBoxDTime;
        private System.Windows.Forms.Label lblTempBoxDTemp;
        private System.Windows.Forms.Label lblTempBoxDTempUnit;
        private CommonCtrl.LimitTextBox txtTempBoxDTemp;
        private CommonCtrl.LimitTextBox txtTempBoxDTime;
        private System.Windows.Forms.Label lblTempBoxDTimeUnit;
        private System.Windows.Forms.Label lblCycleIRDiffVolt;
        private System.Windows.Forms.Label lblCycleIRDiffVoltUnit;
        private CommonCtrl.LimitTextBox txtCycleIRMainAuxDiffVolt;
        private System.Windows.Forms.Label lblCycleIRDiffVoltAux;
        private System.Windows.Forms.Label lblCycleIRValue;
        private System.Windows.Forms.Label lblCycleIRDiffVoltAuxUnit;
        private CommonCtrl.LimitTextBox txtCycleIRDiffVoltAux;
        private System.Windows.Forms.Label lblCycleIRUnit;
        private CommonCtrl.LimitTextBox txtCycleIRValue;
        private System.Windows.Forms.Label lblCycleIR;
        private System.Windows.Forms.Label lblTempContinueH;
        private System.Windows.Forms.Label lblTempContinueL;
        private System.Windows.Forms.Label lblTempContinueUnitH;
        private CommonCtrl.LimitTextBox txtTempContinueH;
        private System.Windows.Forms.Label lblTempContinueUnitL;
        private CommonCtrl.LimitTextBox txtTempContinueL;
        private System.Windows.Forms.Label lblTempContinue;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerBackup;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemBackup;
        private System.Windows.Forms.CheckBox checkBoxBackup;
        private System.Windows.Forms.ToolStripMenuItem MenuScanAutoBarcode;
        private DevComponents.DotNetBar.ButtonItem btnSaveAs;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerDBC;
        private System.Windows.Forms.Panel panelDBC;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemDBC;
        private System.Windows.Forms.Button btnDBCdetails;
        /// <summary>
        /// Backs RateMode. The constructor sets it from the configured step limits while _isLoading
        /// is still true.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxRateMode;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBarcodeCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBarcodePaste;
        private DevComponents.DotNetBar.LabelX lblSN;
        private DevComponents.DotNetBar.LabelX lblBatteryMass;
        private DevComponents.DotNetBar.LabelX lblCapMult;
        private DevComponents.DotNetBar.LabelX lblCreator;
        private DevComponents.DotNetBar.LabelX lblMultCapUnit;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBarcodeDel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripToolBar;
        private System.Windows.Forms.ToolStripMenuItem MenuItemToolbarCustom;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer1;
        private System.Windows.Forms.Panel panelPreset;
        private DevComponents.DotNetBar.DockContainerItem dockContainerPreset;
        private System.Windows.Forms.Label labelPrePressure;
        private CommonCtrl.LimitTextBox txtPrePressure;
        private System.Windows.Forms.Label labelPrePressureUnit;
        private System.Windows.Forms.Label labelTempTolerance;
        private CommonCtrl.LimitTextBox txtTempTolerance;
        private System.Windows.Forms.Label labelTempToleranceUnit;
        private System.Windows.Forms.Label labelPressTolerance;
        private CommonCtrl.LimitTextBox txtPressTolerance;
        private System.Windows.Forms.Label labelPressToleranceUnit;
        private System.Windows.Forms.Label labelPreTemperature;
        private CommonCtrl.LimitTextBox txtPreTemperature;
        private System.Windows.Forms.Label labelPreTemperatureUnit;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerSMBUS;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemSMBUS;
        private System.Windows.Forms.Panel panelSMBUS;
        private System.Windows.Forms.TextBox txtFileNameSMBUS;
        private System.Windows.Forms.Label labFileNameSMBUS;
        private System.Windows.Forms.Button btnEditSMBUS;
        private System.Windows.Forms.TextBox txtDirSMBUS;
        private System.Windows.Forms.Label labDirSMBUS;
        private CommonCtrl.DataGridViewNF dataGridViewSMBUS;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDelete;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelete;
        private CommonCtrl.DataGridViewNF dataGridViewListDbc;
        private CommonCtrl.DataGridViewNF dataGridViewCurDbc;
        private System.Windows.Forms.SplitContainer splitContainerDbc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMsgName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSigName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSigComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurDbcFill;
        private System.Windows.Forms.Panel panelListDbc;
        private CommonCtrl.ButtonEx btnPrtSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDbcType;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colInterfaceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colListDbcFill;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChipName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRegisterName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRegisterAdrress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBitComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSmbusFill;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colBarcodeCheck;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colBarcodeChl;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colBarcode;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colBdmsBarcode;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colRemark;
        /// <summary>
        /// Backs the private BatteryMassUnit property through its Text. The constructor calls
        /// InitBatteryMassUnit after the controls are built.
        /// </summary>
        private System.Windows.Forms.ComboBox cbBatteryMassUnit;
        private System.Windows.Forms.Label lblCycleIRDiffCurrUnit;
        private System.Windows.Forms.Label label1lblCycleIRDiffCurr;
        private CommonCtrl.LimitTextBox txtCycleIRDiffCurr;
        private System.Windows.Forms.Label lblValidChlCount;
        private CommonCtrl.LimitTextBox txtValidAuxCount;
        private System.Windows.Forms.ToolStripMenuItem MenuItemViewHelp;
        private System.Windows.Forms.ToolStripMenuItem btnJapanese;
        private System.Windows.Forms.Panel panelStartInfo;
        private System.Windows.Forms.Panel panelStepInfo;
        private System.Windows.Forms.Label lblLink;
        private System.Windows.Forms.LinkLabel linkUrl;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerAdapter;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemAdapter;
        private System.Windows.Forms.Panel panelAdapter;
        private System.Windows.Forms.Button btnImportAdapterConf;
        private System.Windows.Forms.SplitContainer splitContainerAdapter;
        private CommonCtrl.DataGridViewNF dataGridViewAdapterRead;
        private CommonCtrl.DataGridViewNF dataGridViewAdapterWrite;
        private System.Windows.Forms.Label lblRead;
        private System.Windows.Forms.Label lblWrite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdapterWriteIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdapterWritePlc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdapterWriteName;
        private System.Windows.Forms.Button btnDeleteAdapterConf;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdapterReadIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdapterReadPlc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdapterReadLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdapterReadName;
        #endregion
    }
}
