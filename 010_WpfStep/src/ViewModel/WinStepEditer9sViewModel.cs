/*
 * Holds the bindable state of the step editor window. That state covers sub view models, volt and
 * current ranges, global parameters, channel lists, check results and panel flags, plus plain
 * fields for the flowchart, context menus and step-file tree. Nearly every property setter returns
 * early when the new value equals the stored one, otherwise stores it and raises PropertyChanged
 * for itself, often after announcing command or derived properties whose bindings must be re-read.
 * Some setters also run a hook before announcing themselves, such as RefreshFlowChartStepItems,
 * OnErrorListChanged or OnMultiCapDataChanged. IsFlodLeft and IsFlodRight only change while their
 * matching CanFlod flag is true.
 */
using JalraVel.ViewModels;
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using WpfStep.Helpers;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditer9sViewModel:IStepDownloadStepGuidFile, IDisposable,ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// Disposal flag, false until set; being protected, derived view models can read and set it
        /// too.
        /// </summary>
        protected bool disposed = false;

        /// <summary>
        /// Readonly, so it can only be assigned by an initializer or a constructor; none of the
        /// setters here touches it.
        /// </summary>
        private readonly string RootPath;

        /// <summary>
        /// Backing field for ucVarManager9sViewModel; assign through the property so the change is
        /// announced.
        /// </summary>
        private UcVarManager9sViewModel _ucVarManager9sViewModel;
        #region Model

        /// <summary>
        /// 变量管理界面
        /// </summary>
        public UcVarManager9sViewModel ucVarManager9sViewModel
        {
            get => _ucVarManager9sViewModel;
            set
            {
                // object.Equals(a, b) is true when both are null, false when only one is, and
                // otherwise defers to a.Equals(b); for view models that do not override Equals
                // this is a reference check, so only assigning the same instance is skipped.
                if (object.Equals((object)_ucVarManager9sViewModel, (object)value))
                {
                    return;
                }

                _ucVarManager9sViewModel = value;
                // Unlike ucRTSet9sViewModel and ucDFSet9sViewModel, replacing this view model
                // announces only itself and no commands.
                OnPropertyChanged(nameof(ucVarManager9sViewModel));
            }
        }

        private UcRTSet9sViewModel _ucRTSet9sViewModel;
        /// <summary>
        /// 记录仪设置界面
        /// </summary>
        public UcRTSet9sViewModel ucRTSet9sViewModel
        {
            get => _ucRTSet9sViewModel;
            set
            {
                if (object.Equals((object)_ucRTSet9sViewModel, (object)value))
                {
                    return;
                }

                _ucRTSet9sViewModel = value;
                // SaveStepCmd and MenuItemCmd are announced before the property itself, so
                // bindings re-read those commands whenever this settings view model is swapped.
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(ucRTSet9sViewModel));
            }
        }

        private UcDFSet9sViewModel _ucDFSet9sViewModel;
        /// <summary>
        /// 文件名设置界面
        /// </summary>
        public UcDFSet9sViewModel ucDFSet9sViewModel
        {
            get => _ucDFSet9sViewModel;
            set
            {
                if (object.Equals((object)_ucDFSet9sViewModel, (object)value))
                {
                    return;
                }

                _ucDFSet9sViewModel = value;
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(ucDFSet9sViewModel));
            }
        }

        private bool _refreshNoticeFlag;
        /// <summary>
        /// 下载资源文件
        /// </summary>
        public bool RefreshNoticeFlag
        {
            get { return _refreshNoticeFlag; }
            set
            {
                // Works as a toggle: only a change is announced, so a caller wanting another
                // refresh must invert the value; assigning the current value again does nothing.
                if (_refreshNoticeFlag == value) { return; }
                _refreshNoticeFlag = value;
                // OnStepShowTypeChanged runs before StepShowType and the commands are announced,
                // so bindings re-reading them see the state left by that method.
                OnStepShowTypeChanged();
                OnPropertyChanged(nameof(StepShowType));
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnPropertyChanged(nameof(RefreshNoticeFlag));
            }
        }

        private bool _isLoading;
        /// <summary>
        /// 是否加载界面
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }

            set
            {
                if (_isLoading == value) { return; }
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        private UndoManager _undoManager;
        /// <summary>
        /// 撤销/重做
        /// </summary>
        public UndoManager undoManager
        {
            get => _undoManager;
            set
            {
                if (object.Equals((object)_undoManager, (object)value))
                {
                    return;
                }

                _undoManager = value;
                // Replacing the undo manager re-announces the open and save commands and the
                // editing commands (cell edit, parameter and expression clicks, step type change,
                // adding and inserting items), so bindings fetch them again.
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(CellEditEndingCmd));
                OnPropertyChanged(nameof(StepParamClickCmd));
                OnPropertyChanged(nameof(ExpressionClickCmd));
                OnPropertyChanged(nameof(OtherParamClickCmd));
                OnPropertyChanged(nameof(StepTypeChangedCmd));
                OnPropertyChanged(nameof(AddNewStepItemCmd));
                OnPropertyChanged(nameof(AddIfStepItemCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(InsertMenuItemCmd));
                OnPropertyChanged(nameof(undoManager));
            }
        }

        /// <summary>
        /// 用户登录界面
        /// </summary>
        public UcUserLoginViewModel LoginViewModel
        {
            get => avx;
            set
            {
                if (object.Equals((object)avx, (object)value))
                {
                    return;
                }

                // avx is the backing store; swapping the login view model re-announces the
                // context-menu and step-file commands (group and file creation, copy, paste,
                // delete, move, input, output).
                avx = value;
                OnPropertyChanged(nameof(ContextMenuOpeningCmd));
                OnPropertyChanged(nameof(CreateStepGroupCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(CopyStepFileCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnPropertyChanged(nameof(DeleteStepFileCmd));
                OnPropertyChanged(nameof(MoveToCmd));
                OnPropertyChanged(nameof(InputStepFileCmd));
                OnPropertyChanged(nameof(OutputStepFileCmd));
                OnPropertyChanged(nameof(LoginViewModel));
            }
        }

        private WinStartType _startType;
        /// <summary>
        /// 窗口显示状态（NA未显示,New新建,Open打开）
        /// </summary>
        public WinStartType StartType
        {
            get { return _startType; }
            set
            {
                // Plain enum compare; besides itself, StartType announces only StepParamClickCmd
                // and OtherParamClickCmd.
                if (_startType == value) { return; }
                _startType = value;
                OnPropertyChanged(nameof(StepParamClickCmd));
                OnPropertyChanged(nameof(OtherParamClickCmd));
                OnPropertyChanged(nameof(StartType));
            }
        }

        /// <summary>
        /// 窗口资源显示
        /// </summary>
        public string EditerTitle
        {
            get { return avz; }
            set
            {
                // Ordinal comparison is case-sensitive and null-aware: null against null is
                // skipped, while "Step" against "step" counts as a change and is announced.
                if (StringComparer.Ordinal.Equals(avz, value))
                {
                    return;
                }
                avz = value;
                OnPropertyChanged(nameof(EditerTitle));
            }
        }

        private StepEditerViewType _viewType;
        /// <summary>
        /// 编辑器页面的类型
        /// </summary>
        public StepEditerViewType ViewType
        {
            get { return _viewType; }
            set
            {
                if (_viewType == value)
                {
                    return;
                }
                _viewType = value;

                // IsViewTypeStepCopy, IsViewTypeStepReset and IsViewTypeSubStep have no setters
                // and are computed from ViewType, so they must be announced here or their bindings
                // would keep the old answers.
                OnPropertyChanged(nameof(IsViewTypeStepCopy));
                OnPropertyChanged(nameof(IsViewTypeStepReset));
                OnPropertyChanged(nameof(IsViewTypeSubStep));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(ViewType));
            }
        }

        private DevType.type _devType;
        /// <summary>
        /// 设备类型
        /// </summary>
        public DevType.type DevType
        {
            get => _devType;
            set
            {
                if (_devType == value)
                {
                    return;
                }

                _devType = value;
                // A device type change re-announces the creation, opening, parameter, item-adding,
                // menu, insert and paste commands before DevType itself.
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(OtherParamClickCmd));
                OnPropertyChanged(nameof(AddNewStepItemCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(InsertMenuItemCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnPropertyChanged(nameof(DevType));
            }
        }

        private List<StepType.type> _stepTypes;
        /// <summary>
        /// 5V 时，四种类型的工步；15V 时，三种工步类型的工步
        /// </summary>
        public List<StepType.type> StepTypes
        {
            get { return _stepTypes; }
            private set
            {
                // Compared through the getter; List<T> does not override Equals, so this is a
                // reference check and a new list with the same step types still counts as a
                // change.
                if (object.Equals((object)StepTypes, (object)value))
                {
                    return;
                }

                _stepTypes = value;
                // RefreshFlowChartStepItems runs after the field is updated, so any read of
                // StepTypes inside it sees the new list, and before StepTypes is announced.
                RefreshFlowChartStepItems();
                OnPropertyChanged(nameof(StepTypes));
            }
        }

        /// <summary>
        /// Evaluated on each read from the RuntimeData system settings rather than cached in this
        /// view model.
        /// </summary>
        public bool IsProfessionalMode => RuntimeData.SysConfig.sysSet.StartModee81 == SystemSet.StartMode81.Professional;    // 当前是否专业模式

        private uint _voltRange;
        /// <summary>
        /// 用户选择的电压级位
        /// </summary>
        public uint VoltRange
        {
            get => _voltRange;
            set
            {
                if (_voltRange == value)
                {
                    return;
                }
                _voltRange = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(SaveAsStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(AddExistedStepFileCmd));
                OnPropertyChanged(nameof(InputStepFileCmd));
                OnPropertyChanged(nameof(VoltRange));
            }
        }

        /// <summary>
        /// 用户选择的电流级位
        /// </summary>
        public float CurrRange
        {
            get => awe;
            set
            {
                // Exact float comparison: 0.5f against 0.5f is skipped, but a value differing only
                // in its last bit, such as one produced by arithmetic, is treated as a new range
                // and announced.
                if (awe == value)
                {
                    return;
                }
                awe = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(SaveAsStepCmd));
                OnPropertyChanged(nameof(StepTypeChangedCmd));
                OnPropertyChanged(nameof(AddNewStepItemCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(InsertMenuItemCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(AddExistedStepFileCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnPropertyChanged(nameof(InputStepFileCmd));
                OnPropertyChanged(nameof(CurrRange));
            }
        }

        /// <summary>
        /// SBTS 对应当前电压下可用的电流级位
        /// </summary>
        public List<float> CurrRangeList
        {
            get => currRangeList;
            set
            {
                // Reference check through the getter; any new list instance, even one with equal
                // contents, rebuilds the display strings below.
                if (object.Equals((object)CurrRangeList, (object)value))
                {
                    return;
                }

                currRangeList = value;
                // Each range value goes through Unit.GetCurrRange, is turned to text and formatted
                // by the system unit settings with the arguments -1f and true; a null list yields
                // an empty string list instead of throwing.
                List<string> strList = currRangeList?.Select(item => RuntimeData.SysConfig.SysUnit.ToDisplayCurrStr(Common.Unit.GetCurrRange(item).ToString(), -1f, true)).ToList() ?? new List<string>();
                // The automatic entry sits at index 0, so display index i + 1 lines up with
                // currRangeList[i]; a list of two ranges gives three display strings.
                strList.Insert(0, Resource.Automatic);
                // Assigned through the property so IsMultiRange gets announced; strList is always
                // a new list, so the reference check in that setter never skips it.
                CurrRangeStrList = strList;
                OnPropertyChanged(nameof(OtherParamClickCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(CurrRangeList));
            }
        }

        private List<string> _currRangeStrList;
        /// <summary>
        /// 供界面显示的电流级位列表
        /// </summary>
        public List<string> CurrRangeStrList
        {
            get => _currRangeStrList;
            set
            {
                if (object.Equals((object)CurrRangeStrList, (object)value))
                {
                    return;
                }

                _currRangeStrList = value;
                // IsMultiRange is derived from this list and has no setter, so it is announced
                // here.
                OnPropertyChanged(nameof(IsMultiRange));
                OnPropertyChanged(nameof(CurrRangeStrList));
            }
        }

        /// <summary>
        /// The automatic entry counts: a null list gives false (a null count compared with 1 is
        /// false), an empty range list gives only the automatic entry, count 1 and false, and a
        /// single real range gives count 2 and true.
        /// </summary>
        public bool IsMultiRange => this.CurrRangeStrList?.Count > 1;   // 当前电压下的电流级位列表是否包含两个级位

        private WpfCommon.Models.Step.StepModel _editingStep;
        /// <summary>
        /// 当前编辑电池工步
        /// </summary>
        public WpfCommon.Models.Step.StepModel EditingStep
        {
            get { return _editingStep; }
            set
            {
                // Switching the edited step re-announces the creation, open, save, editing, menu
                // and file commands listed below before EditingStep itself.
                if (object.Equals((object)_editingStep, (object)value)) { return; }
                _editingStep = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(SaveAsStepCmd));
                OnPropertyChanged(nameof(CellEditEndingCmd));
                OnPropertyChanged(nameof(StepParamClickCmd));
                OnPropertyChanged(nameof(ExpressionClickCmd));
                OnPropertyChanged(nameof(OtherParamClickCmd));
                OnPropertyChanged(nameof(StepTypeChangedCmd));
                OnPropertyChanged(nameof(AddNewStepItemCmd));
                OnPropertyChanged(nameof(AddIfStepItemCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(InsertMenuItemCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(AddExistedStepFileCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnPropertyChanged(nameof(EditingStep));
            }
        }

        private List<MainChannelModel> _channelList;
        /// <summary>
        /// 用户被选中的通道号列表
        /// </summary>
        public List<MainChannelModel> ChannelList
        {
            get { return _channelList; }
            set
            {
                // == on List<T> compares references, so only assigning the same list instance is
                // skipped; editing the list's contents raises nothing.
                if (_channelList == value) { return; }
                _channelList = value;
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(ChannelList));
            }
        }

        /// <summary>
        /// False for both a null and an empty ErrorList; having no setter, it is announced by the
        /// ErrorList setter.
        /// </summary>
        public bool HasError => ErrorList != null && ErrorList.Any();    // 编辑器当前是否包含校验结果

        private string _errorCountStr;
        /// <summary>
        /// 计算结果错误数量显示
        /// </summary>
        public string ErrorCountStr
        {
            get { return _errorCountStr; }
            set
            {
                if (StringComparer.Ordinal.Equals(_errorCountStr,value))
                {
                    return;
                }
                _errorCountStr = value;
                OnPropertyChanged(nameof(ErrorCountStr));
            }
        }

        /// <summary>
        /// 计算结果错误测试
        /// </summary>
        public List<StepErrorItemModel> ErrorList
        {
            get { return awj; }
            set
            {
                // awj is the backing store; the reference compare means assigning a fresh list,
                // even an empty one, counts as a change.
                if (awj == value) { return; }
                awj = value;
                OnPropertyChanged(nameof(HasError));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                // OnErrorListChanged runs after HasError and the save and menu commands are
                // announced but before ErrorList itself.
                OnErrorListChanged();
                OnPropertyChanged(nameof(ErrorList));
            }
        }

        /// <summary>
        /// 全局参数
        /// </summary>
        public WpfCommon.Models.Step.GlobalStepParam GlobalParam
        {
            get { return awk; }
            set
            {
                // awk is the backing store; replacing the global parameters re-announces the
                // creation, save, edit, menu and file commands.
                if (object.Equals((object)awk, (object)value)) { return; }
                awk = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(SaveAsStepCmd));
                OnPropertyChanged(nameof(CellEditEndingCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(AddExistedStepFileCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnPropertyChanged(nameof(GlobalParam));
            }
        }

        private bool _unitsChangedTrigger;
        /// <summary>
        /// 单位发生切换时 Trigger 通知
        /// </summary>
        public bool UnitsChangedTrigger
        {
            get { return _unitsChangedTrigger; }
            set
            {
                // Used as a trigger: only a flip is announced, so to signal another unit change
                // the caller must set the opposite value; setting the same value twice is ignored.
                if (_unitsChangedTrigger == value) { return; }
                _unitsChangedTrigger = value;
                OnPropertyChanged(nameof(UnitsChangedTrigger));
            }
        }

        private string _limitVolt;
        /// <summary>
        /// 全局参数 - 充电截止电压限制
        /// </summary>
        public string LimitVolt
        {
            get { return _limitVolt; }
            set
            {
                // Kept as text and compared ordinally, so "4.2" and "4.20" are different values
                // and re-announce the commands, while an identical string is skipped.
                if (StringComparer.Ordinal.Equals(_limitVolt,value)) { return; }
                _limitVolt = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(SaveAsStepCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(AddExistedStepFileCmd));
                OnPropertyChanged(nameof(LimitVolt));
            }
        }
        /// <summary>
        /// Looked up from the system unit settings for the volt unit on every read; it has no
        /// backing field.
        /// </summary>
        public string LimitVoltUnitStr => RuntimeData.SysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt);  // 充电截止电压限制的单位

        private string _batteryMass;
        /// <summary>
        /// 全局参数 - 电池质量
        /// </summary>
        public string BatteryMass
        {
            get { return _batteryMass; }
            set
            {
                if (StringComparer.Ordinal.Equals(_batteryMass,value)) { return; }
                _batteryMass = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(SaveAsStepCmd));
                OnPropertyChanged(nameof(CellEditEndingCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(AddExistedStepFileCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                // OnMultiCapDataChanged is called by four setters, BatteryMass, SelectedMassUnit,
                // IsRatioCapMode and StandardCap, each after storing its new value, so the method
                // sees the current inputs.
                OnMultiCapDataChanged();
                OnPropertyChanged(nameof(BatteryMass));
            }
        }

        private List<Common.Unit.UnitIndex> _massUnits;
        /// <summary>
        /// SBTS 支持的电池质量单位列表
        /// </summary>
        public List<Common.Unit.UnitIndex> MassUnits
        {
            get { return _massUnits; }
            set
            {
                // Reference compare only; changing items inside the same list is not announced.
                if (_massUnits == value) { return; }
                _massUnits = value;
                OnPropertyChanged(nameof(MassUnits));
            }
        }

        /// <summary>
        /// 当前选中的电池质量单位索引
        /// </summary>
        public Common.Unit.UnitIndex SelectedMassUnit
        {
            get { return awp; }
            set
            {
                if (awp == value) { return; }
                awp = value;
                // awp is the backing store; a unit change runs OnMultiCapDataChanged before
                // SelectedMassUnit is announced.
                OnMultiCapDataChanged();
                OnPropertyChanged(nameof(SelectedMassUnit));
            }
        }

        private bool _isRatioCapMode;
        /// <summary>
        /// 比容量计算资Trigger通知
        /// </summary>
        public bool IsRatioCapMode
        {
            get { return _isRatioCapMode; }
            set
            {
                if (_isRatioCapMode == value) { return; }
                _isRatioCapMode = value;
                // Toggling the mode reruns OnMultiCapDataChanged with the new flag already stored.
                OnMultiCapDataChanged();
                OnPropertyChanged(nameof(IsRatioCapMode));
            }
        }

        private string _standardCap;
        /// <summary>
        /// 全局参数 - 标称容量
        /// </summary>
        public string StandardCap
        {
            get { return _standardCap; }
            set
            {
                if (StringComparer.Ordinal.Equals(_standardCap, value)) { return; }
                _standardCap = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SaveStepCmd));
                OnPropertyChanged(nameof(SaveAsStepCmd));
                OnPropertyChanged(nameof(CellEditEndingCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(CreateStepFileCmd));
                OnPropertyChanged(nameof(AddExistedStepFileCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnMultiCapDataChanged();
                OnPropertyChanged(nameof(StandardCap));
            }
        }

        private bool _isShowSingleStepCurrRange;
        /// <summary>
        /// 恒流恒压恒阻等工步，是否显示电流级位选择下拉框（自动模式下不显示）
        /// </summary>
        public bool IsShowSingleStepCurrRange
        {
            get { return _isShowSingleStepCurrRange; }
            set
            {
                // Announces only itself; no command is re-announced when it changes.
                if (_isShowSingleStepCurrRange == value) { return; }
                _isShowSingleStepCurrRange = value;
                OnPropertyChanged(nameof(IsShowSingleStepCurrRange));
            }
        }

        private bool _isShowAux;
        /// <summary>
        /// 6.1.66 20211126 是否显示辅助信息
        /// </summary>
        public bool IsShowAux
        {
            get { return _isShowAux; }
            set
            {
                if (_isShowAux == value) { return; }
                _isShowAux = value;
                // Showing or hiding the auxiliary info re-announces OtherParamClickCmd before
                // IsShowAux.
                OnPropertyChanged(nameof(OtherParamClickCmd));
                OnPropertyChanged(nameof(IsShowAux));
            }
        }

        private bool _isShowTempBox;
        /// <summary>
        /// Like IsShowOther and IsShowBatteryMass, this visibility flag's setter announces nothing
        /// but itself.
        /// </summary>
        public bool IsShowTempBox
        {
            get { return _isShowTempBox; }
            set
            {
                if (_isShowTempBox == value) { return; }
                _isShowTempBox = value;
                OnPropertyChanged(nameof(IsShowTempBox));
            }
        }

        private bool _isShowOther;
        public bool IsShowOther
        {
            get { return _isShowOther; }
            set
            {
                if (_isShowOther == value) { return; }
                _isShowOther = value;
                OnPropertyChanged(nameof(IsShowOther));
            }
        }

        /// <summary>
        /// 是否正在显示电池质量框
        /// </summary>
        public bool IsShowBatteryMass
        {
            get { return aww; }
            set
            {
                if (aww == value) { return; }
                aww = value;
                OnPropertyChanged(nameof(IsShowBatteryMass));
            }
        }

        /// <summary>
        /// Each of these three is recomputed from ViewType on every read and is announced by the
        /// ViewType setter.
        /// </summary>
        public bool IsViewTypeStepCopy => this.ViewType == StepEditerViewType.StepCopy;        // 当前是否窗口是用于工步拷贝
        public bool IsViewTypeStepReset => this.ViewType == StepEditerViewType.StepReset;      // 当前是否窗口是用于工步修改
        public bool IsViewTypeSubStep => this.ViewType == StepEditerViewType.SubStep;        // 当前是否窗口用于子工步

        /// <summary>
        /// 用于显示下载通道选择bin
        /// </summary>
        public List<Common.Channel> CopyChannelList
        {
            get { return awx; }
            set
            {
                if (awx == value) { return; }
                // awx is the backing store; replacing it re-announces SelectChlCmd, as
                // OrignalChannelList and CurrentChannel also do.
                awx = value;
                OnPropertyChanged(nameof(SelectChlCmd));
                OnPropertyChanged(nameof(CopyChannelList));
            }
        }

        private List<Common.Channel> _orignalChannelList;
        /// <summary>
        /// 用于保存主界面通讯箱的通道号状态及来源设备能放对应的通道号
        /// </summary>
        public List<Common.Channel> OrignalChannelList
        {
            get { return _orignalChannelList; }
            set
            {
                if (_orignalChannelList == value) { return; }
                _orignalChannelList = value;
                OnPropertyChanged(nameof(SelectChlCmd));
                OnPropertyChanged(nameof(OrignalChannelList));
            }
        }

        private Common.Channel _currentChannel;
        /// <summary>
        /// 当前编辑步当前选中的通道
        /// </summary>
        public Common.Channel CurrentChannel
        {
            get { return _currentChannel; }
            set
            {
                // object.Equals defers to Channel's own Equals if it overrides it; otherwise only
                // the same instance is skipped.
                if (object.Equals((object)_currentChannel, (object)value)) { return; }
                _currentChannel = value;
                OnPropertyChanged(nameof(CreateStepCmd));
                OnPropertyChanged(nameof(OpenStepCmd));
                OnPropertyChanged(nameof(SelectChlCmd));
                OnPropertyChanged(nameof(StepTypeChangedCmd));
                OnPropertyChanged(nameof(AddNewStepItemCmd));
                OnPropertyChanged(nameof(AddIfStepItemCmd));
                OnPropertyChanged(nameof(MenuItemCmd));
                OnPropertyChanged(nameof(InsertMenuItemCmd));
                OnPropertyChanged(nameof(PasteStepFileCmd));
                OnPropertyChanged(nameof(CurrentChannel));
            }
        }

        /// <summary>
        /// 登录成功等条件满足，CanFlodLeft 设置为 True
        /// 未登录等条件不满足，CanFlodLeft 设置为 False
        /// </summary>
        public bool CanFlodLeft
        {
            get { return axa; }
            set
            {
                // axa is the backing store. This flag gates IsFlodLeft: while it is false, every
                // attempt to change IsFlodLeft is dropped.
                if (axa == value)
                {
                    return;
                }

                axa = value;
                OnPropertyChanged(nameof(CanFlodLeft));
            }
        }

        /// <summary>
        /// 默认 False， 如果打开了工艺流程窗口，则工艺流程使用，置为 True
        /// 如果打开了等离线设置窗口，则设置 True
        /// </summary>
        public bool CanFlodRight
        {
            get { return axb; }
            set
            {
                // axb is the backing store; it gates IsFlodRight the same way CanFlodLeft gates
                // IsFlodLeft.
                if (axb == value)
                {
                    return;
                }

                axb = value;
                OnPropertyChanged(nameof(CanFlodRight));
            }
        }

        public bool IsFlodLeft
        {
            get { return _isflodLeft; }
            set
            {
                if (_isflodLeft == value)
                {
                    return;
                }

                // When CanFlodLeft is false the new value is dropped with no notification, so
                // CanFlodLeft must be set true first; clearing CanFlodLeft later leaves
                // _isflodLeft as it was.
                if (CanFlodLeft)
                {
                    _isflodLeft = value;
                    OnPropertyChanged(nameof(IsFlodLeft));
                }
            }
        }

        private bool _isflodRight;
        public bool IsFlodRight
        {
            get { return _isflodRight; }
            set
            {
                if (_isflodRight == value)
                {
                    return;
                }

                // Same rule as IsFlodLeft: while CanFlodRight is false, setting IsFlodRight to
                // true keeps it false and raises nothing.
                if (CanFlodRight)
                {
                    _isflodRight = value;
                    OnPropertyChanged(nameof(IsFlodRight));
                }
            }
        }

        /// <summary>
        /// 工步文件列表是否是扩展后显示
        /// </summary>
        public bool IsExpandStepFile
        {
            get { return axc; }
            set
            {
                if (axc == value)
                {
                    return;
                }

                axc = value;
                OnPropertyChanged(nameof(IsExpandStepFile));
            }
        }

        /// <summary>
        /// 工步文件自动备份那里是否是扩展状态，默认未收缩
        /// </summary>
        private bool _isExpandedAutoBackup;
        public bool IsExpandedAutoBackup
        {
            get { return _isExpandedAutoBackup; }
            set
            {
                if (_isExpandedAutoBackup == value)
                {
                    return;
                }

                _isExpandedAutoBackup = value;
                OnPropertyChanged(nameof(IsExpandedAutoBackup));
            }
        }

        /// <summary>
        /// Plain fields from here on: assigning them raises no change notification.
        /// </summary>
        private bool _isPermission;

        private bool _isModifySDL;

        private AutoBackUpViewModel _autoBackUpViewModel;

        /// <summary>
        /// A public field, not a property, so changes to it are never announced to bindings; it
        /// starts false.
        /// </summary>
        public bool IsSetAutoBackUp = false; // 表示允许出现备份文件

        private WpfCommon.StepViewType _stepViewType;

        #endregion

        #region 全局变量

        /// <summary>
        /// Layout values held as plain fields; bindings cannot observe changes to them.
        /// </summary>
        private double _rowHeight;

        private double _colWidth;

        private WpfCommon.Models.Step9.StepItemModel9s _selectFlowchartModel;

        private double _width;

        private double _height;

        private int _columnIndex;

        /// <summary>
        /// Typed as ISubStep, the same interface this class implements.
        /// </summary>
        private ISubStep _ifStepDesContent9s;

        #endregion
        #region 右键菜单

        private WpfCommon.Models.Step9.StepItemModel9s _selectStepItemViewModel;

        /// <summary>
        /// Each menu disable flag below starts false, the bool default, until assigned.
        /// </summary>
        private bool _isPasteItemMenuDisable;

        private bool _isInsertIFItemMenuDisable;

        private bool _isInsertSeriesAddItemMenuDisable;

        private bool _isInsertNewItemMenuDisable;

        private bool _isInsertSameRowSeriesAddItemMenuDisable;

        private bool _isInsertSameRowNewItemMenuDisable;

        private bool _isCopyMenuDisable;

        private bool _cutMenuDisable;

        /// <summary>
        /// Private field despite its capitalised name, so it is not bindable; starts false.
        /// </summary>
        private bool IsCut;
        #endregion

        #region root

        #region 工步文件列表
        /// <summary>
        /// Readonly, so this root reference is fixed once construction ends, though the node's own
        /// contents can still change; _cloudRootNode below can be reassigned.
        /// </summary>
        private readonly WpfCommon.Models.Step.StepModel _rootNode;

        private WpfCommon.Models.Step.StepModel _cloudRootNode;
        #endregion

        #region 右键菜单，新建文件操作相关

        /// <summary>
        /// ObservableCollection raises CollectionChanged on add, remove and replace, so bound lists
        /// update without a property notification.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<WpfCommon.Models.Step.StepModel> _stepListByGroup;

        private System.Collections.ObjectModel.ObservableCollection<WpfCommon.Models.Step.StepModel> _clipboard;   // 剪切板

        private WpfCommon.Models.Step.StepModel _selectedNode;

        #endregion

        #region 右键编辑菜单
        private bool _isCreateStepGroupMenuDisable;

        private bool _isCreateStepFileMenuDisable;

        private bool _isAddExistStepFileMenuDisable;

        private bool _isCopyFileMenuDisable;

        private bool _isPasteFileMenuDisable;

        private bool _isDeleteMenuDisable;

        private bool _isMoveToMenuDisable;

        private bool _isOutPutFileMenuDisable;

        private bool _isRenameMenuDisable;

        private bool _isOpenFilePathMenuDisable;

        #endregion

        #region 大文件下载 显示进度条窗体
        /// <summary>
        /// Holds a delegate of the HTTP helper's progress type; it stays null until assigned.
        /// </summary>
        private BTSService.HttpClientHelper.ProgressDelegate DownloadProgressDelegate;
        #endregion

        #endregion

        #region 触发其它窗体选中工步操作
        /// <summary>
        /// Field-like event: it is null until some subscriber attaches, so invoking it with no
        /// subscribers would throw unless guarded, for example with ?.Invoke.
        /// </summary>
        public event EventHandler SelectStepItemChanged;
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// NonSerialized keeps the subscriber list out of any serialization that honours the
        /// attribute, so views subscribed to PropertyChanged are not serialized with this view
        /// model; the setters above notify through OnPropertyChanged.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        #endregion
    }
}
