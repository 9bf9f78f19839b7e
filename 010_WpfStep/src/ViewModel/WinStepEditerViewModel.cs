/*
 * Holds the state of a step editor as bindable properties: the start device and network client,
 * view and start type, device type, voltage and current ranges, remark and creator, battery mass
 * and capacity settings, the error list and several display switches. Almost every setter follows
 * one pattern. It returns early when the new value equals the stored one, stores the value, raises
 * PropertyChanged for a fixed set of command properties so WPF bindings fetch them again, and
 * raises its own name last. Some setters call a helper before that last notification:
 * OnStepShowTypeChanged, RefreshFlowChartStepItems, OnErrorListChanged or OnMultiCapDataChanged.
 * Read-only values such as IsViewTypeStepCopy, IsMultiRange and HasError are recomputed on each
 * read and are notified from the setters of the values they depend on.
 */
using JalraVel;
using JalraVel.ViewModels;
using BTSService;
using Common;
using Microsoft.Win32;
using Network;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Media;
using SystemPath = System.IO.Path;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.NetComm;
using WpfCommon.Models.Step;
using Common.Resource;
using Common.Log;
using System.Windows.Controls;
using WpfStep.Helpers;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        protected bool disposed;
        private Common.Device _startDev;
        private Network.Client _client;
        /// <summary>
        /// Being readonly, this path can only be assigned in a field initializer or a constructor,
        /// so it stays fixed for the life of the view model.
        /// </summary>
        private readonly string RootPath;
        private bool _refreshNoticeFlag;
        private bool _isLoading;
        private UndoManager _undoManager;
        private WinStartType _startType;
        private StepEditerViewType _viewType;
        private DevType.type _devType;
        private List<StepType.type> _stepTypes;
        private string _remark;
        private string _creator;
        private uint _voltRange;
        /// <summary>
        /// When filled through the CurrRangeList setter, this list starts with the Automatic entry,
        /// so its indices are one ahead of the numeric range list.
        /// </summary>
        private List<string> _currRangeStrList;
        private StepModel _editingStep;
        private List<MainChannelModel> _channelList;
        private string _errorCountStr;
        private bool _unitsChangedTrigger;
        private string _batteryMass;
        private List<Unit.UnitIndex> _massUnits;
        private bool _isRatioCapMode;
        private string _standardCap;
        private bool _isShowSingleStepCurrRange;
        private bool _isShowAux;
        private bool _isShowTempBox;
        private bool _isShowOther;
        private List<Common.Channel> _channels;
        private Common.Channel _selectedChannel;
        private bool _isflodRight;
        private bool _isFlodLeft;
        private bool _isFlodBottom;
        private bool _isShowErrorPanel;
        private bool _isShowFlowChart;
        private bool _isSaved;
        private bool _isModified;
        private bool _isReadOnly;
        private AutoBackUpViewModel _autoBackUpViewModel;
        /// <summary>
        /// This is a plain public field, not a property, so changing it raises no PropertyChanged
        /// and bindings do not see the change.
        /// </summary>
        public bool IsSetAutoBackUp;
        private WpfCommon.StepViewType _lastShowType;
        private double _flowChartWidth;
        private double _flowChartHeight;
        private StepItemModel _flowChartSelectedItem;
        private double _horizontalOffset;
        private double _verticalOffset;
        private int _selectedIndex;
        private ISubStep _subStepOwner;
        private StepItemModel _selectedStepItem;
        private bool _isCloudStep;
        private bool _isLocalStep;
        private bool _canUndo;
        private bool _canRedo;
        private bool _isDragging;
        private bool _isEditing;
        private bool _isSubStepEditing;
        private string _selectedStepPath;
        private bool _isExpandAll;
        private bool _isSearching;
        private bool IsCut;
        /// <summary>
        /// Being readonly, this node reference cannot be replaced after construction, although its
        /// contents can still change.
        /// </summary>
        private readonly StepModel _rootNode;
        private StepModel _cloudRootNode;
        private ObservableCollection<StepModel> _stepTree;
        private ObservableCollection<StepModel> _cloudStepTree;
        private StepModel _selectedNode;
        private bool _canCreateGroup;
        private bool _canCreateFile;
        private bool _canAddExisted;
        private bool _canCopy;
        private bool _canPaste;
        private bool _canDelete;
        private bool _canMove;
        private bool _canInput;
        private bool _canOutput;
        private bool _canRename;
        private HttpClientHelper.ProgressDelegate DownloadProgressDelegate;
        /// <summary>
        /// This is a public delegate field rather than an event, so outside code can both replace
        /// it and invoke it directly.
        /// </summary>
        public EventHandler SelectStepItemChanged;
        private System.Threading.Thread onShowTypeChangedTh;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so any handler that touches
        /// bound state runs off the UI thread.
        /// </summary>
        private System.Timers.Timer _timerRefreshChildArea;
        private int CurrentDbcIndex;
        private DBCModel _currentDbc;
        private string _dbcFilePath;
        private string _smbusFilePath;


        /// <summary>
        /// 创建步骤编辑器的类型
        /// </summary>
        public StepEditerViewType ViewType  //当前视图类型
        {
            get { return _viewType; }
            set
            {
                // The equality guard keeps a repeated assignment of the same view type from
                // raising the long chain of notifications below.
                if (_viewType == value)
                    return;
                _viewType = value;
                // IsViewTypeStepCopy, IsViewTypeStepReset and IsViewTypeSubStep are computed from
                // ViewType, so they must be raised here or bound controls keep showing the old
                // result.
                OnPropertyChanged((nameof(IsViewTypeStepCopy)));
                OnPropertyChanged((nameof(IsViewTypeStepReset)));
                OnPropertyChanged((nameof(StepPanelContextMenuOpeningCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(IsViewTypeSubStep)));
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                // ViewType itself is raised after all the values that depend on it, so a handler
                // listening for ViewType sees the dependents already announced.
                OnPropertyChanged((nameof(ViewType)));
            }
        }

        /// <summary>
        /// 是否是复制步骤界面
        /// </summary>
        public bool IsViewTypeStepCopy { get { return ViewType == StepEditerViewType.StepCopy; } }

        /// <summary>
        /// object.Equals treats two nulls as equal and otherwise defers to the type's own Equals,
        /// so assigning the same device twice raises nothing.
        /// </summary>
        public Common.Device StartDev { get { return _startDev; } set { if (Equals(_startDev, value)) return; _startDev = value; OnPropertyChanged((nameof(StartDev))); } }

        public Network.Client Client { get { return _client; } set { if (Equals(_client, value)) return; _client = value; OnPropertyChanged((nameof(Client))); } }

        /// <summary>
        /// This is read-only and has no notification of its own, so bindings see a new value only
        /// when something raises StartStep explicitly.
        /// </summary>
        public Common.Step StartStep { get { return _startStep; } }

        /// <summary>
        /// The flag works as a refresh signal: any change, true to false or false to true, runs the
        /// refresh below, while assigning the current value does nothing.
        /// </summary>
        public bool RefreshNoticeFlag
        {
            get { return _refreshNoticeFlag; }
            set
            {
                if (_refreshNoticeFlag == value)
                    return;
                _refreshNoticeFlag = value;
                // OnStepShowTypeChanged runs before StepShowType is raised, so bindings read
                // StepShowType only after that call has returned.
                OnStepShowTypeChanged();
                OnPropertyChanged((nameof(StepShowType)));
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged(nameof(RefreshNoticeFlag));
            }
        }

        /// <summary>
        /// Besides itself, only MenuItemCmd is re-raised, so this is the only command whose binding
        /// is fetched again when loading starts or stops.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading == value)
                    return;
                _isLoading = value;
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(IsLoading)));
            }
        }

        /// <summary>
        /// Replacing the undo manager re-raises the editing commands (cell edit, expression, step
        /// type, add and insert), so controls bound to them are re-evaluated with the new manager
        /// in place.
        /// </summary>
        public UndoManager undoManager//撤销/恢复对象
        {
            get { return _undoManager; }
            set
            {
                if (Equals(_undoManager, value))
                    return;
                _undoManager = value;
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(CellEditEndingCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(ExpressionClickCmd)));
                OnPropertyChanged((nameof(IfExpressionClickCmd)));
                OnPropertyChanged((nameof(OtherParamClickCmd)));
                OnPropertyChanged((nameof(StepTypeChangedCmd)));
                OnPropertyChanged((nameof(AddNewStepItemCmd)));
                OnPropertyChanged((nameof(AddIfStepItemCmd)));
                OnPropertyChanged((nameof(AddDbcIfStepItemCmd)));
                OnPropertyChanged((nameof(AddSmbusIfStepItemCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(InsertMenuItemCmd)));
                OnPropertyChanged((nameof(undoManager)));
            }
        }

        /// <summary>
        /// 用户登录控件viewmodel
        /// </summary>
        public UcUserLoginViewModel LoginViewModel
        {
            get { return bhi; }
            set
            {
                // The guard uses object.Equals, so setting null when the value is already null, or
                // setting the same login view model again, raises nothing.
                if (Equals(bhi, value))
                    return;
                bhi = value;
                // The commands raised here are those of the step file tree (group, file, copy,
                // paste, delete, move, import, export), which are re-evaluated when the login view
                // model is swapped.
                OnPropertyChanged((nameof(ContextMenuOpeningCmd)));
                OnPropertyChanged((nameof(CreateStepGroupCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(CopyStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(DeleteStepFileCmd)));
                OnPropertyChanged((nameof(MoveToCmd)));
                OnPropertyChanged((nameof(InputStepFileCmd)));
                OnPropertyChanged((nameof(OutputStepFileCmd)));
                OnPropertyChanged((nameof(LoginViewModel)));
            }
        }

        /// <summary>
        /// A change of start type re-raises the parameter, expression, DBC and SMBus setting
        /// commands before StartType itself.
        /// </summary>
        public WinStartType StartType
        {
            get { return _startType; }
            set
            {
                if (_startType == value)
                    return;
                _startType = value;
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(IfExpressionClickCmd)));
                OnPropertyChanged((nameof(OtherParamClickCmd)));
                OnPropertyChanged((nameof(DbcIfSetClickCmd)));
                OnPropertyChanged((nameof(SmbusIfSetClickCmd)));
                OnPropertyChanged((nameof(StartType)));
            }
        }

        /// <summary>
        /// 编辑器头部Title
        /// </summary>
        public string EditerTitle
        {
            get { return bhk; }
            set
            {
                // The guard reads the current title through the getter, and static String.Equals
                // compares ordinally and handles nulls, so null against null is equal but null
                // against an empty string is not and would notify.
                if (String.Equals(EditerTitle, value))
                    return;
                bhk = value;
                OnPropertyChanged((nameof(EditerTitle)));
            }
        }

        /// <summary>
        /// A device type change re-raises the creation, open, save, parameter and insert commands,
        /// since these are bound through properties that are raised again whenever the device type
        /// changes.
        /// </summary>
        public DevType.type DevType
        {
            get { return _devType; }
            set
            {
                if (_devType == value)
                    return;
                _devType = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(OtherParamClickCmd)));
                OnPropertyChanged((nameof(StepTypeChangedCmd)));
                OnPropertyChanged((nameof(AddNewStepItemCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(InsertMenuItemCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(DevType)));
            }
        }

        /// <summary>
        /// The setter is private, so only this class replaces the list. List&lt;T&gt; does not
        /// override Equals, so the guard compares references. A new list with the same contents
        /// still passes and calls RefreshFlowChartStepItems.
        /// </summary>
        public List<StepType.type> StepTypes
        {
            get { return _stepTypes; }
            private set
            {
                if (Equals(StepTypes, value))
                    return;
                _stepTypes = value;
                // The flow chart refresh runs before StepTypes is raised, so chart items are
                // rebuilt by the time listeners react to the new list.
                RefreshFlowChartStepItems();
                OnPropertyChanged((nameof(StepTypes)));
            }
        }

        /// <summary>
        /// This is computed from the global system settings on every read and has no setter here,
        /// so no setter in this file raises a change for it.
        /// </summary>
        public bool IsProfessionalMode
        {
            get
            {
                return RuntimeData.SysConfig.sysSet.StartModee81 == SystemSet.StartMode81.Professional;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Static String.Equals compares ordinally, so "a" and "A" count as different and
                // the change is raised.
                if (String.Equals(_remark, value))
                    return;
                _remark = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(Remark)));
            }
        }

        /// <summary>
        /// 修改者
        /// </summary>
        public string Creator
        {
            get { return _creator; }
            set
            {
                if (String.Equals(_creator, value))
                    return;
                _creator = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(Creator)));
            }
        }

        /// <summary>
        /// A voltage range change also re-raises InputStepFileCmd, which Remark and Creator do not.
        /// </summary>
        public uint VoltRange
        {
            get { return _voltRange; }
            set
            {
                if (_voltRange == value)
                    return;
                _voltRange = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(InputStepFileCmd)));
                OnPropertyChanged((nameof(VoltRange)));
            }
        }

        /// <summary>
        /// The guard is an exact float comparison. Any value that differs in the last bit counts as
        /// a change, and assigning NaN raises every notification each time, because NaN == NaN is
        /// false.
        /// </summary>
        public float CurrRange
        {
            get { return bhr; }
            set
            {
                if (bhr == value)
                    return;

                bhr = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(StepTypeChangedCmd)));
                OnPropertyChanged((nameof(AddNewStepItemCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(InsertMenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(InputStepFileCmd)));
                OnPropertyChanged((nameof(CurrRange)));
            }
        }

        public List<float> CurrRangeList
        {
            get { return currRangeList; }
            set
            {
                // List<float> compares by reference here, so assigning a new list with the same
                // ranges still rebuilds the display strings below.
                if (Equals(CurrRangeList, value))
                    return;
                currRangeList = value;
                // Each numeric range is passed through Unit.GetCurrRange, turned into a string and
                // formatted by the unit settings. The null-conditional operator gives null instead
                // of throwing when the list is null.
                var rangeItemStrLst = currRangeList?.Select(item => RuntimeData.SysConfig.SysUnit.ToDisplayCurrStr(Unit.GetCurrRange(item).ToString(), -1f, true)).ToList();
                // A null source list becomes an empty list here, so the Automatic entry can still
                // be inserted.
                var rangeStrLst = rangeItemStrLst ?? new List<string>();
                // Automatic is always placed at index 0. For ranges {a, b} the result is
                // [Automatic, text(a), text(b)], so display index i+1 corresponds to range i.
                rangeStrLst.Insert(0, Common.Resource.Resource.Automatic);
                // Assigning through the property rather than the field makes IsMultiRange and
                // CurrRangeStrList raise their notifications.
                CurrRangeStrList = rangeStrLst;

                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(OtherParamClickCmd)));
                OnPropertyChanged((nameof(StepTypeChangedCmd)));
                OnPropertyChanged((nameof(AddNewStepItemCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(InsertMenuItemCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(CurrRangeList)));
            }
        }

        public List<string> CurrRangeStrList
        {
            get { return _currRangeStrList; }
            set
            {
                // The comparison is by reference, so this always passes when called from
                // CurrRangeList, which builds a new list each time.
                if (Equals(CurrRangeStrList, value))
                    return;
                _currRangeStrList = value;
                OnPropertyChanged((nameof(IsMultiRange)));
                OnPropertyChanged((nameof(CurrRangeStrList)));
            }
        }

        public bool IsMultiRange
        {
            get
            {
                // A null list gives a lifted comparison of null > 1, which is false. Because
                // Automatic is prepended, one numeric range gives Count 2 and true, while an empty
                // or null range list gives Count 1 and false.
                return CurrRangeStrList?.Count > 1;
            }
        }



        /// <summary>
        /// The editing step is what most commands act on, so this setter re-raises the widest set,
        /// including the DBC and SMBus commands.
        /// </summary>
        public StepModel EditingStep
        {
            get { return _editingStep; }
            set
            {
                if (Equals(_editingStep, value))
                    return;
                _editingStep = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(CellEditEndingCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(ExpressionClickCmd)));
                OnPropertyChanged((nameof(IfExpressionClickCmd)));
                OnPropertyChanged((nameof(OtherParamClickCmd)));
                OnPropertyChanged((nameof(StepTypeChangedCmd)));
                OnPropertyChanged((nameof(AddNewStepItemCmd)));
                OnPropertyChanged((nameof(AddIfStepItemCmd)));
                OnPropertyChanged((nameof(AddDbcIfStepItemCmd)));
                OnPropertyChanged((nameof(AddSmbusIfStepItemCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(InsertMenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(ShowDbcSetCustomVarCmd)));
                OnPropertyChanged((nameof(DbcDeleteCmd)));
                OnPropertyChanged((nameof(CurrentDbcDeleteCmd)));
                OnPropertyChanged((nameof(SmbusEditCmd)));
                OnPropertyChanged((nameof(SmbusDeleteCmd)));
                OnPropertyChanged((nameof(EditingStep)));
            }
        }

        public List<MainChannelModel> ChannelList
        {
            get { return _channelList; }
            set
            {
                if (Equals(ChannelList, value))
                    return;
                _channelList = value;
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged(nameof(ChannelList));
            }
        }

        public bool HasError
        {
            // Null and empty both give false, and HasError is raised from the ErrorList setter
            // only, so adding to or removing from the same list in place does not notify it.
            get { return ErrorList != null && ErrorList.Any(); }
        }

        public string ErrorCountStr
        {
            get { return _errorCountStr; }
            set
            {
                // The explicit ordinal comparison treats strings that differ only in case as
                // different values.
                if (string.Equals(_errorCountStr, value, StringComparison.Ordinal))
                    return;
                _errorCountStr = value;
                OnPropertyChanged((nameof(ErrorCountStr)));
            }
        }

        public List<StepErrorItemModel> ErrorList
        {
            get { return bhw; }
            set
            {
                // The guard compares references, so assigning a new list always notifies, even one
                // with the same items, and changing the current list in place never does.
                if (Equals(ErrorList, value))
                    return;
                bhw = value;
                // HasError is raised first, because it reads ErrorList and the save and menu
                // commands below are raised alongside it.
                OnPropertyChanged((nameof(HasError)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                // OnErrorListChanged runs after the dependent notifications but before ErrorList
                // itself is announced.
                OnErrorListChanged();
                OnPropertyChanged(nameof(ErrorList));
            }
        }

        public GlobalStepParam GlobalParam
        {
            get { return bhx; }
            set
            {
                // A change of global parameters re-raises the file and editing commands, including
                // CellEditEndingCmd, so they are fetched again with the new parameter object in
                // place.
                if (Equals(bhx, value))
                    return;
                bhx = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(CellEditEndingCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(GlobalParam)));
            }
        }

        public bool UnitsChangedTrigger
        {
            get { return _unitsChangedTrigger; }
            set
            {
                // The guard reads through the getter and only the trigger itself is raised, so a
                // listener sees one notification for each actual flip of the value.
                if (UnitsChangedTrigger == value)
                    return;
                _unitsChangedTrigger = value;
                OnPropertyChanged(nameof(UnitsChangedTrigger));
            }
        }

        public string BatteryMass
        {
            get { return _batteryMass; }
            set
            {
                // BatteryMass, SelectedMassUnit, IsRatioCapMode and StandardCap share the same
                // list of command notifications and the OnMultiCapDataChanged call, since all four
                // feed the capacity data.
                if (string.Equals(_batteryMass, value, StringComparison.Ordinal))
                    return;
                _batteryMass = value; OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(CellEditEndingCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                // OnMultiCapDataChanged runs after the command notifications and before
                // BatteryMass is raised, so it sees the new mass already stored.
                OnMultiCapDataChanged();
                OnPropertyChanged((nameof(BatteryMass)));
            }
        }
        public List<Unit.UnitIndex> MassUnits
        {
            get { return _massUnits; }
            set
            {
                // Only MassUnits is raised here. The selected unit is not reset or re-checked when
                // the list of available units is replaced.
                if (Equals(MassUnits, value))
                    return;
                _massUnits = value;
                OnPropertyChanged((nameof(MassUnits)));
            }
        }

        public Unit.UnitIndex SelectedMassUnit
        {
            get { return bib; }
            set
            {
                // The guard uses ==, so the command and capacity notifications below run only when
                // the selected unit actually differs.
                if (bib == value)
                    return;
                bib = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(CellEditEndingCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                // The capacity data is refreshed after the unit is stored, so it is computed with
                // the new unit.
                OnMultiCapDataChanged();
                OnPropertyChanged((nameof(SelectedMassUnit)));
            }
        }

        public bool IsRatioCapMode
        {
            get { return _isRatioCapMode; }
            set
            {
                // Switching between ratio and standard capacity mode re-raises the same commands
                // as the mass and standard capacity setters, then refreshes the capacity data.
                if (_isRatioCapMode == value)
                    return;
                _isRatioCapMode = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(CellEditEndingCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnMultiCapDataChanged();
                OnPropertyChanged((nameof(IsRatioCapMode)));
            }
        }

        public string StandardCap
        {
            get { return _standardCap; }
            set
            {
                // Static String.Equals handles null on either side, so clearing a null value again
                // raises nothing.
                if (String.Equals(_standardCap, value))
                    return;
                _standardCap = value;
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(SaveStepCmd)));
                OnPropertyChanged((nameof(SaveAsStepCmd)));
                OnPropertyChanged((nameof(CellEditEndingCmd)));
                OnPropertyChanged((nameof(StepParamClickCmd)));
                OnPropertyChanged((nameof(MenuItemCmd)));
                OnPropertyChanged((nameof(CreateStepFileCmd)));
                OnPropertyChanged((nameof(AddExistedStepFileCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                // As in the other capacity setters, OnMultiCapDataChanged comes after storing and
                // before StandardCap itself is raised.
                OnMultiCapDataChanged();
                OnPropertyChanged((nameof(StandardCap)));
            }
        }

        public bool IsShowSingleStepCurrRange
        {
            get { return _isShowSingleStepCurrRange; }
            set
            {
                // Only the value itself is raised, so no command is re-evaluated when the
                // single-step current range display is switched.
                if (IsShowSingleStepCurrRange == value)
                    return;
                _isShowSingleStepCurrRange = value;
                OnPropertyChanged((nameof(IsShowSingleStepCurrRange)));
            }
        }

        public bool IsShowAux
        {
            get { return _isShowAux; }
            set
            {
                if (IsShowAux == value)
                    return;
                _isShowAux = value;
                // Showing or hiding auxiliary data re-raises OtherParamClickCmd and
                // AddIfStepItemCmd along with the create, open and paste commands.
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(OtherParamClickCmd)));
                OnPropertyChanged((nameof(AddIfStepItemCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(IsShowAux)));
            }
        }

        public bool IsShowTempBox
        {
            get { return _isShowTempBox; }
            set
            {
                if (IsShowTempBox == value)
                    return;
                _isShowTempBox = value;
                // Unlike IsShowAux, this toggle does not re-raise OtherParamClickCmd. It re-raises
                // the create, open, paste and conditional-step commands.
                OnPropertyChanged((nameof(CreateStepCmd)));
                OnPropertyChanged((nameof(OpenStepCmd)));
                OnPropertyChanged((nameof(AddIfStepItemCmd)));
                OnPropertyChanged((nameof(PasteStepFileCmd)));
                OnPropertyChanged((nameof(IsShowTempBox)));
            }
        }

        public bool IsShowOther
        {
            get { return _isShowOther; }
            set
            {
                // Only IsShowOther itself is raised, so toggling it leaves every command binding
                // untouched.
                if (_isShowOther == value)
                    return;
                _isShowOther = value;
                OnPropertyChanged((nameof(IsShowOther)));
            }
        }

        public bool IsShowBatteryMass
        {
            get { return bii; }
            set
            {
                // The guard reads through the getter, and no command is re-raised, so showing or
                // hiding the mass field changes only its own binding.
                if (IsShowBatteryMass == value)
                    return;
                bii = value;
                OnPropertyChanged((nameof(IsShowBatteryMass)));
            }
        }
    }
}
