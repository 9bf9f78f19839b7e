/*
 * Edits the parameters of one or more flowchart steps in a popup window. The constructor copies
 * the step list; on Loaded, RefreshDisplay merges the selected steps through CombineMultiStepParam
 * and fills the bound properties, converting stored values to display units. It loads record
 * limits, unit strings and each step-type section (slope, pulse, control, sim, charge/discharge).
 * A sidebar window shares this instance as its DataContext and is kept at the window's right edge
 * as the window moves and activates. The IsDisplay* properties choose the sections: with a
 * non-empty SelectedStepList every selected step must qualify, otherwise CurrentStep alone
 * decides. Closing calls Apply, and if it fails the user may cancel the close and keep editing.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Wpf;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfControl;
using WpfControl.Utils;
using WpfControl.Controls;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// WinFlowStepParamSet.xaml 的交互逻辑
    /// </summary>
    public partial class WinFlowStepParamSet : WindowPopup
    {
        private ToolTip tip = new ToolTip();
        private List<StepItemModel> _stepItems = new List<StepItemModel>();
        private float _defaultCurrRange = 1000f;
        private int _defaultVoltRange = 1000;
        private List<float> currRangeList = new List<float>();

        /// <summary>
        /// True only when every step in a non-empty SelectedStepList is Slope. With an empty
        /// selection it falls back to CurrentStep, and a null CurrentStep gives false. For example,
        /// a selection of Slope, Slope, Pulse returns false on reaching the Pulse step.
        /// </summary>
        public bool IsDisplaySlopeParam
        {
            get
            {
                if (SelectedStepList.Count > 0)
                {
                    foreach (var s in SelectedStepList)
                    {
                        if (s.StepType != StepType.type.Slope)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    if (CurrentStep == null
                        || CurrentStep?.StepType != StepType.type.Slope)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Same rule as IsDisplaySlopeParam, applied to Pulse: every selected step, or CurrentStep
        /// when nothing is selected, must be a Pulse step.
        /// </summary>
        public bool IsDisplayPulseParam
        {
            get
            {
                if (SelectedStepList.Count > 0)
                {
                    foreach (var s in SelectedStepList)
                    {
                        if (s.StepType != StepType.type.Pulse)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    if (CurrentStep == null
                        || CurrentStep?.StepType != StepType.type.Pulse)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Same rule as IsDisplaySlopeParam, applied to Ctrl: every selected step, or CurrentStep
        /// when nothing is selected, must be a Ctrl step.
        /// </summary>
        public bool IsDisplayCtrlParam
        {
            get
            {
                if (SelectedStepList.Count > 0)
                {
                    foreach (var s in SelectedStepList)
                    {
                        if (s.StepType != StepType.type.Ctrl)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    if (CurrentStep == null
                        || CurrentStep?.StepType != StepType.type.Ctrl)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Each step only has to pass one of the two tests, so mixing is allowed: a selection of
        /// one charge step and one discharge step returns true. A step that is neither returns
        /// false, as does a null CurrentStep when nothing is selected.
        /// </summary>
        public bool IsDisplayChgDChgParam
        {
            get
            {
                if (SelectedStepList.Count > 0)
                {
                    foreach (var s in SelectedStepList)
                    {
                        if (StepType.IsCharge(s.StepType) == false
                            && StepType.IsDisCharge(s.StepType) == false)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    if (CurrentStep == null
                        || (StepType.IsCharge(CurrentStep.StepType) == false
                            && StepType.IsDisCharge(CurrentStep.StepType) == false))
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Same rule as IsDisplaySlopeParam, applied to Cycle: every selected step, or CurrentStep
        /// when nothing is selected, must be a Cycle step.
        /// </summary>
        public bool IsDisplayCycleParam
        {
            get
            {
                if (SelectedStepList.Count > 0)
                {
                    foreach (var s in SelectedStepList)
                    {
                        if (s.StepType != StepType.type.Cycle)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    if (CurrentStep == null
                        || CurrentStep?.StepType != StepType.type.Cycle)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// This is false as soon as any step in the list is OCV, Cycle, Goto or CapTest,
        /// because those step types have no recording limits.
        /// </summary>
        public bool IsDisplayRecord
        {
            get
            {
                // Unlike the checks above, this rejects four listed types rather than requiring
                // one type, so a mixed selection such as Slope plus Pulse returns true.
                if (SelectedStepList.Count > 0)
                {
                    foreach (var s in SelectedStepList)
                    {
                        if (s.StepType == StepType.type.OCV
                            || s.StepType == StepType.type.Cycle
                            || s.StepType == StepType.type.Goto
                            || s.StepType == StepType.type.CapTest)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    // With nothing selected, a null CurrentStep also hides the record section.
                    if (CurrentStep == null
                        || CurrentStep?.StepType == StepType.type.OCV
                        || CurrentStep?.StepType == StepType.type.Cycle
                        || CurrentStep?.StepType == StepType.type.Goto
                        || CurrentStep?.StepType == StepType.type.CapTest)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        #region 斜波
        /// <summary>
        /// Holds every value of SlopeStep.type, built once per window.
        /// </summary>
        public SlopeStep.type[] SlopeTypes { get; } = Enum.GetValues(typeof(SlopeStep.type)).Cast<SlopeStep.type>().ToArray();
        private ObservableCollection<SlopeItemModel> _slopeItems = new ObservableCollection<SlopeItemModel>();
        private uint _slopeCount = 1;
        private double _slopeMinValue = double.MaxValue;
        private double _slopeMaxValue = double.MinValue;
        #endregion

        #region 脉冲
        /// <summary>
        /// Holds every value of PulseStep.type, built once per window.
        /// </summary>
        public PulseStep.type[] PulseTypes { get; } = Enum.GetValues(typeof(PulseStep.type)).Cast<PulseStep.type>().ToArray();
        private ObservableCollection<PulseItemModel> _pulseItems = new ObservableCollection<PulseItemModel>();
        private uint _pulseCount = 1;
        #endregion

        #region 二次控制
        /// <summary>
        /// Delay is also the type RefreshDisplayCtrl picks for a step with no ControlParam.
        /// </summary>
        private ControlStep.CtrlType _controlType = ControlStep.CtrlType.Delay;
        #endregion
        #region 数采控制
        private List<DBC> _CtrlListDbc = new List<DBC>();
        private SMBUS _CtrlSmbus = new SMBUS();
        private List<SimDataItem> _simListData = new List<SimDataItem>();
        private List<SimDataItem> _simListAddData = new List<SimDataItem>();
        private List<SimDataItemStr> _simListDataStr = new List<SimDataItemStr>();
        #endregion
        private string _paramDefault1 = "1";
        private string _paramDefault2 = "1000";
        private string _paramDefault3 = "1";
        private string _paramDefault4 = "1";
        private string _paramDefault5 = "B";
        private string _paramDefault6 = "A";
        private string _paramDefault7 = string.Empty;
        private string _paramDefault8 = string.Empty;

        /// <summary>
        /// StepItemList gets its own List built from the sequence, so adding or removing items in
        /// the caller's collection afterwards does not change it. All display work is deferred to
        /// the Loaded handler.
        /// </summary>
        public WinFlowStepParamSet(IEnumerable<StepItemModel> steplist)
        {
            InitializeComponent();
            this.StepItemList = new List<StepItemModel>(steplist);
            this.Loaded += WinFlowStepParamSet_Loaded;
            this.Closing += WinFlowStepParamSet_Closing;
            this.LocationChanged += WinFlowStepParamSet_LocationChanged;
            this.Activated += WinFlowStepParamSet_Activated;
        }

        /// <summary>
        /// RefreshDisplay fills the properties before DataContext is set on the last line, so the
        /// bindings first read loaded values. The sidebar is placed after CenterToScreen so it uses
        /// the centred position: it overlaps the right edge by 16 and sits 33 below the top. The
        /// same offsets are repeated in the LocationChanged handler and must be kept in step. Owner
        /// ties the sidebar to this window.
        /// </summary>
        private void WinFlowStepParamSet_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshDisplay();
            this.CenterToScreen();
            #region 气泡窗口只显示片段信息
            sidebar = new WinFlowStepParamSetSidebar();
            sidebar.DataContext = this;
            sidebar.Left = this.Left + this.Width - 16;
            sidebar.Top = this.Top + 33;
            sidebar.Owner = this;
            sidebar.Show();
            #endregion
            this.DataContext = this;
        }

        /// <summary>
        /// Apply runs on every close attempt. If it returns false and the user answers Yes, the
        /// close is cancelled and the sidebar stays open. If the user answers No, the window closes
        /// without a successful apply.
        /// </summary>
        private void WinFlowStepParamSet_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isApply = this.Apply();

            if (!isApply)
            {
                MessageBoxResult result = MessageBoxEx.ShowQuestion(Common.Resource.Resource.continueEditing, Common.Resource.Resource.ask, this, MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // The sidebar is closed only when the close goes ahead, after the cancel path above
            // has returned.
            if (sidebar != null)
            {
                sidebar.Close();
            }
        }

        /// <summary>
        /// Uses RestoreBounds and ActualWidth, so the sidebar follows the window's normal-state
        /// bounds rather than the Left and Width used at load time. The 16 and 33 offsets match the
        /// Loaded handler.
        /// </summary>
        private void WinFlowStepParamSet_LocationChanged(object sender, EventArgs e)
        {
            if (sidebar != null)
            {
                sidebar.Left = this.RestoreBounds.Left + this.ActualWidth - 16;
                sidebar.Top = this.RestoreBounds.Top + 33;
            }
        }
        /// <summary>
        /// Setting Topmost to true and then back to false brings the sidebar in front of other
        /// windows without leaving it permanently topmost.
        /// </summary>
        private void WinFlowStepParamSet_Activated(object sender, EventArgs e)
        {
            //置顶
            if (sidebar != null)
            {
                sidebar.Topmost = true;
                sidebar.Topmost = false;
            }
        }

        /// <summary>
        /// CombineMultiStepParam must run first, because everything after it reads CurrentStep. Any
        /// exception is logged and the remaining sections are skipped, which can leave the window
        /// only partly filled.
        /// </summary>
        private void RefreshDisplay()
        {
            try
            {
                CombineMultiStepParam();
                SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;

                // Display strings are prepared before any of the step's fields are read below.
                CurrentStep.SetDisplayString();

                // Both flags are taken from the system hide-item list. IsShowSingleCurrRange is
                // narrowed again in RefreshDisplayRecord, so that call must come after this line.
                IsShowAux = RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.Aux);
                IsShowSingleCurrRange = RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.singleStepRange);
                // The abort section depends only on the list being non-null; an empty list still
                // shows it.
                IsShowAbortParam = CurrentStep.AbortParamList != null;

                RefreshDisplayRecord();

                #region 单位管理

                unitTimeStr = sysUnit.GetUnitStr(Unit.type.Time);
                unitVoltStr = sysUnit.GetUnitStr(Unit.type.Volt);
                unitCurrStr = sysUnit.GetUnitStr(Unit.type.Curr);
                unitTempStr = sysUnit.GetUnitStr(Unit.type.Temp);

                #endregion

                // Slope, control and charge/discharge use the selection-wide IsDisplay* checks,
                // while the pulse section below is chosen by CurrentStep's type alone.
                if (IsDisplaySlopeParam)
                {
                    RefreshDisplaySlope();
                }

                if (CurrentStep.StepType == StepType.type.Pulse)
                {
                    RefreshDisplayPulse();
                }

                if (IsDisplayCtrlParam)
                {
                    RefreshDisplayCtrl();
                }

                if (IsDisplaySimParam)
                {
                    RefreshDisplaySim();
                }

                if (IsDisplayChgDChgParam)
                {
                    RefreshChgDchg();
                }

                // A blank or whitespace CurrRangeParamValue falls back to CurrRangeParam.
                if (IsShowSingleCurrRange)
                {
                    var temp = CurrentStep.CurrRangeParamValue;
                    if (string.IsNullOrWhiteSpace(temp))
                    {
                        CurrRangeParamValue = CurrentStep.CurrRangeParam;
                    }
                    else
                    {
                        CurrRangeParamValue = temp;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #region 记录

        private void RefreshDisplayRecord()
        {
            //为工步显示记录
            // A step type without records hides the range row too; otherwise the hide-item
            // setting read in RefreshDisplay decides.
            IsShowSingleCurrRange = IsShowSingleCurrRange && IsDisplayRecord;

            // All six values are cleared first, so a limit missing from OtherLimits shows blank
            // instead of a previous step's value. If a type appears more than once, the last one
            // wins.
            RecordTime = string.Empty;
            RecordVolt = string.Empty;
            RecordCurr = string.Empty;
            RecordAuxTime = string.Empty;
            RecordAuxVolt = string.Empty;
            RecordAuxTemp = string.Empty;
            foreach (var other in CurrentStep.OtherLimits)
            {
                if (other.ParamType == SysStepLimit.type.Time)
                {
                    RecordTime = other.Value;
                }
                else if (other.ParamType == SysStepLimit.type.Volt)
                {
                    RecordVolt = other.Value;
                }
                else if (other.ParamType == SysStepLimit.type.Curr)
                {
                    RecordCurr = other.Value;
                }
                else if (other.ParamType == SysStepLimit.type.AuxTim)
                {
                    RecordAuxTime = other.Value;
                }
                else if (other.ParamType == SysStepLimit.type.VoltAux)
                {
                    RecordAuxVolt = other.Value;
                }
                else if (other.ParamType == SysStepLimit.type.TempAux)
                {
                    RecordAuxTemp = other.Value;
                }
            }

            // The toggle is checked only when records apply and at least one of volt, curr, aux
            // time, aux volt or aux temp is set. RecordTime alone does not count, so a step with
            // only a time limit shows the toggle unchecked.
            if (IsDisplayRecord)
            {
                if (!string.IsNullOrEmpty(RecordVolt)
                    || !string.IsNullOrEmpty(RecordCurr)
                    || !string.IsNullOrEmpty(RecordAuxTime)
                    || !string.IsNullOrEmpty(RecordAuxVolt)
                    || !string.IsNullOrEmpty(RecordAuxTemp))
                {
                    recordToggle.IsChecked = true;
                }
                else
                {
                    recordToggle.IsChecked = false;
                }
            }
            else
            {
                recordToggle.IsChecked = false;
            }
        }
        #endregion

        #region 斜波

        /// <summary>
        /// A step without SlopeParam only gets slopeCurr as its type, with no loaded rows and no
        /// chart points. An existing step loads its type, cycle count and rows, with values
        /// converted to display units.
        /// </summary>
        private void RefreshDisplaySlope()
        {
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;

            if (CurrentStep.SlopeParam == null)
            {
                //新建
                SlopeType = SlopeStep.type.slopeCurr;
            }
            else
            {
                SlopeType = CurrentStep.SlopeParam.SlopeType;
                SlopeCount = CurrentStep.SlopeParam.Cycle;
                //修改
                Unit.type unitType = Unit.type.noType;
                // slopeCurr ramps are shown in current units, and slopeVolt and Ramp ramps in voltage
                // units. Any other type keeps noType as the unit type.
                switch (CurrentStep.SlopeParam.SlopeType)
                {
                    case SlopeStep.type.slopeCurr:
                        unitType = Unit.type.Curr;
                        break;
                    case SlopeStep.type.Ramp:
                    case SlopeStep.type.slopeVolt:
                        unitType = Unit.type.Volt;
                        break;
                }
                // The lambda captures intIndex and increments it as the collection constructor
                // enumerates the items once, giving indexes "1", "2", "3" and so on.
                int intIndex = 1;
                SlopeItems = new ObservableCollection<SlopeItemModel>(
                    CurrentStep.SlopeParam.ListSlopeItem.Select(item => new SlopeItemModel()
                    {
                        Index = intIndex++.ToString(),
                        BeginValue = sysUnit.ToDisplayValue(item.StartValue, unitType),
                        EndValue = sysUnit.ToDisplayValue(item.EndValue, unitType),
                        Slope = item.SlopeValue
                    })
                    );
                //根据现有数据 格式化重新赋值

                SlopePoints = GetSlopeChartPoints(SlopeItems.ToList(), SlopeCount);
            }
            // One empty row is always appended after the chart points are computed, so the chart
            // uses only the loaded rows.
            SlopeItems.Add(new SlopeItemModel());

            // Chart points are Tuple<double, double>, with Item1 mapped to X and Item2 to Y.
            slopeLineSeries.Configuration = Mappers.Xy<Tuple<double, double>>()
                .X(point => point.Item1)
                .Y(point => point.Item2);

            SlopeFormatter = value => value.ToString("N");
            SlopeTimeStr = Common.Resource.Resource.time + "(s)";

            //初始化 斜波Y轴的 范围 MIN/RANGE1*5/1000 换算显示单位
            _slopeMinCurr = Unit.GetCurrRange(CurrRange);
            // The current floor starts from CurrRange and is lowered to the smallest range in
            // CurrRangeList when that list exists.
            if (CurrRangeList != null)
            {
                foreach (float range in CurrRangeList)
                {
                    double tempCurr = Unit.GetCurrRange(range);
                    if (tempCurr < _slopeMinCurr)
                    {
                        _slopeMinCurr = tempCurr;
                    }
                }
            }
            // Both floors are converted to the display unit and then multiplied by 5/1000. For
            // example, a converted value of 1000 gives a floor of 5.
            _slopeMinCurr = SystemUnit.ToDisplayValue(SystemUnit.ToBaseValue(_slopeMinCurr, Unit.UnitIndex.uA), RuntimeData.SysConfig.SysUnit.GetUnitIndex(Unit.type.Curr)) * 5d / 1000d;
            _slopeMinVolt = SystemUnit.ToDisplayValue(SystemUnit.ToBaseValue(VoltRange, Unit.UnitIndex.mV), RuntimeData.SysConfig.SysUnit.GetUnitIndex(Unit.type.Volt)) * 5d / 1000d;
        }

        #endregion

        #region 脉冲

        /// <summary>
        /// A step without PulseParam only gets CURR as its type. An existing step loads its type,
        /// cycle count, rows and high and low voltage limits in display units.
        /// </summary>
        private void RefreshDisplayPulse()
        {
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;

            if (CurrentStep.PulseParam == null)
            {
                PulseType = PulseStep.type.CURR;
                //新建
            }
            else
            {
                PulseType = CurrentStep.PulseParam.PulseType;
                pulseCount = CurrentStep.PulseParam.Cycle;
                //修改
                Unit.type unitType = Unit.type.noType;
                // Constant-current pulses are shown in current units, and constant-power pulses in
                // power units. Any other type keeps noType.
                switch (CurrentStep.PulseParam.PulseType)
                {
                    case PulseStep.type.CURR:
                        unitType = Unit.type.Curr;
                        break;
                    case PulseStep.type.POW:
                        unitType = Unit.type.Pow;
                        break;
                }
                int intIndex = 1;
                // As in the slope section, the captured intIndex numbers the rows from "1" while
                // the collection is built.
                PulseItems = new ObservableCollection<PulseItemModel>(
                    CurrentStep.PulseParam.ListPulse.Select(item => new PulseItemModel()
                    {
                        Index = intIndex++.ToString(),
                        Value = sysUnit.ToDisplayValue(item.Value, unitType),
                        Time = item.PulseTime
                    })
                    );

                PulseVoltH = RuntimeData.SysConfig.SysUnit.ToDisplayVoltStr(CurrentStep.PulseParam.VoltH, true);
                PulseVoltL = RuntimeData.SysConfig.SysUnit.ToDisplayVoltStr(CurrentStep.PulseParam.VoltL, true);
                PulsePoints = GetPulseChartPoints(PulseItems.ToList(), pulseCount);
            }

            // The voltage unit string is set in both branches, so a new step also shows it.
            VoltUnit = RuntimeData.SysConfig.SysUnit.GetUnitStr(Unit.type.Volt);

            // An empty row is appended after the chart points are built, so it is not plotted.
            PulseItems.Add(new PulseItemModel());

            lineSeries.Configuration = Mappers.Xy<Tuple<double, double>>()
                .X(point => point.Item1)
                .Y(point => point.Item2);

            PulseFormatter = value => value.ToString("N");
            // The header is refreshed last, after PulseType has been set in either branch.
            RefreshPulseHeader();
        }

        #endregion

        #region 二次控制

        /// <summary>
        /// All drop-down lists are rebuilt on each call and every selection is reset to its first
        /// item. The per-type branches below then overwrite only the fields that their type uses.
        /// </summary>
        private void RefreshDisplayCtrl()
        {
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;

            #region 初始化控件下拉内容
            // The full list of control types is offered only in the Professional start mode.
            // Otherwise the default subset is used.
            ControlTypes = RuntimeData.SysConfig.sysSet.StartModee81 == SystemSet.StartMode81.Professional ? Common.ControlStep.DefaultCtlType.ToList() : Common.ControlStep.DefaultCtrlTypeCollege.ToList(); ;
            CtrlVacuumTypes = Common.ControlStep.DefaultVacuumType.ToList();
            // Close is listed first, so FirstOrDefault makes Close the default below.
            CtrlModeOpenCloseTypes = new List<ControlStep.ModeOpenCloseType>(2) { ControlStep.ModeOpenCloseType.Close, ControlStep.ModeOpenCloseType.Open };
            CtrlThicknessActions = Common.ControlStep.DefaultThicknessAction.ToList();
            CtrlVacuumStyles = Common.ControlStep.DefaultVacuumStype.ToList();

            CtrlVacuumType = CtrlVacuumTypes.FirstOrDefault();
            CtrlVacuumStyle = CtrlVacuumStyles.FirstOrDefault();
            CtrlModeOpenCloseType = CtrlModeOpenCloseTypes.FirstOrDefault();
            CtrlThicknessAction = CtrlThicknessActions.FirstOrDefault();
            CtrlEnvironmentData = new ObservableCollection<EnvironmentData>();
            // Five rows are created, keyed by the first five EnvironmentParam.Type values. The
            // Environment branch below writes to indexes 0 to 4 in this same order.
            for (int i = 0; i < 5; i++)
            {
                CtrlEnvironmentData.Add(new EnvironmentData { Key = (EnvironmentParam.Type)i });
            }

            // The step's ControlParam is passed even when it is null, before the null check below.
            CloneCtrlBmsParam(CurrentStep.ControlParam);
            #endregion

            // A step with no ControlParam starts as Delay, with the wait-time title and the time
            // unit string.
            if (CurrentStep.ControlParam == null)
            {
                ControlType = ControlStep.CtrlType.Delay;
                ControlTitle1 = Common.Resource.Resource.waitDelayTime ?? "";
                ControlUnit1 = sysUnit.GetUnitStr(Unit.type.Time);
            }
            else
            {
                var item = CurrentStep.ControlParam;

                //不包含小型机的控制类型,增加新的类型到列表
                if (item.ControlType != ControlStep.CtrlType.Delay)
                {
                    if (ControlTypes.Contains(item.ControlType) == false
                        && ControlStep.DefaultCtlType.Contains(item.ControlType)
                        )
                    {
                        ControlTypes.Add(item.ControlType);
                    }
                }

                if (item.ControlType == ControlStep.CtrlType.Delay)
                {
                    ControlType = ControlStep.CtrlType.Delay;
                    ControlValue1 = sysUnit.ToDisplayTimeStr(item.WaitTime.ToString(), true);
                }
                else if (item.ControlType == ControlStep.CtrlType.VacuumCtrl
                    || item.ControlType == ControlStep.CtrlType.AdapterZKZ)
                {
                    // AdapterZKZ steps are shown as VacuumCtrl. Open and close times are loaded
                    // only when neither the vacuum type nor the vacuum style is none.
                    ControlType = ControlStep.CtrlType.VacuumCtrl;
                    ControlValue1 = sysUnit.ToDisplayValue(item.VacuumValueF, Unit.type.Vacuum).ToString();
                    CtrlVacuumType = item.VacuumTypee;
                    if (CtrlVacuumType != ControlStep.VacuumType.none)
                    {
                        CtrlVacuumStyle = item.VacuumStylee;
                        if (CtrlVacuumStyle != ControlStep.VacuumStyle.none)
                        {
                            CtrlOpenTime = sysUnit.ToDisplayTime(item.OpenTime).ToString();
                            CtrlCloseTime = sysUnit.ToDisplayTime(item.CloseTime).ToString();
                        }
                    }
                }
                else if (item.ControlType == ControlStep.CtrlType.ModeOpenClose
                    || item.ControlType == ControlStep.CtrlType.AdapterKG)
                {
                    // AdapterKG steps are shown as ModeOpenClose, and the value is read from
                    // VacuumValueF in vacuum units.
                    ControlType = ControlStep.CtrlType.ModeOpenClose;
                    ControlValue1 = sysUnit.ToDisplayValue(item.VacuumValueF, Unit.type.Vacuum).ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.PressCharge
                    || item.ControlType == ControlStep.CtrlType.AdapterYLFB)
                {
                    // AdapterYLFB steps are shown as PressCharge, and PressChangeF is converted
                    // with the Vacuum unit type.
                    ControlType = ControlStep.CtrlType.PressCharge;
                    ControlValue1 = sysUnit.ToDisplayValue(item.PressChangeF, Unit.type.Vacuum).ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.AdapterWDKZ
                    || item.ControlType == ControlStep.CtrlType.Temp)
                {
                    // AdapterWDKZ steps are shown as Temp.
                    ControlType = ControlStep.CtrlType.Temp;
                    ControlValue1 = sysUnit.ToDisplayValue(item.TempCtrlF, Unit.type.Temp).ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.PressTempCycle
                    || item.ControlType == ControlStep.CtrlType.AdapterYLFB_WD)
                {
                    // AdapterYLFB_WD steps are shown as PressTempCycle. Unlike PressCharge, the
                    // pressure here uses pressChangeKpa, and a second value holds the temperature.
                    ControlType = ControlStep.CtrlType.PressTempCycle;
                    ControlValue1 = sysUnit.ToDisplayValue(item.PressChangeF, Unit.type.pressChangeKpa).ToString();
                    ControlValue2 = sysUnit.ToDisplayValue(item.TempCtrlF, Unit.type.Temp).ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.AdapterSD
                    || item.ControlType == ControlStep.CtrlType.Humidity)
                {
                    // AdapterSD steps are shown as Humidity.
                    ControlType = ControlStep.CtrlType.Humidity;
                    ControlValue1 = sysUnit.ToDisplayValue(item.HumidityValueF, Unit.type.Humidity).ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.yqnr)
                {
                    ControlType = ControlStep.CtrlType.yqnr;
                    CtrlModeOpenCloseType = item.ModeOpenClose;
                }
                else if (item.ControlType == ControlStep.CtrlType.ChangeMode)
                {
                    ControlType = ControlStep.CtrlType.ChangeMode;
                    CtrlModeOpenCloseType = item.ModeOpenClose;
                }
                else if (item.ControlType == ControlStep.CtrlType.GasFlow)
                {
                    ControlType = ControlStep.CtrlType.GasFlow;
                    ControlValue1 = sysUnit.ToDisplayValue(item.Flow, Unit.type.Flow).ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.GasVoc)
                {
                    ControlType = ControlStep.CtrlType.GasVoc;
                    ControlValue1 = sysUnit.ToDisplayValue(item.Voc, Unit.type.Voc).ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.OCV)
                {
                    ControlType = ControlStep.CtrlType.OCV;
                    ControlValue1 = item.OcvMaxTestCount.ToString();
                    // Bit 0 of OcvTestMode drives CtrlOCV1 and bit 1 drives CtrlOCV2. A mode of 3
                    // sets both, and 2 sets only CtrlOCV2.
                    CtrlOCV1 = (item.OcvTestMode & 0x01) != 0;
                    CtrlOCV2 = (item.OcvTestMode & 0x02) != 0;
                }
                else if (item.ControlType == ControlStep.CtrlType.AdapterChange)
                {
                    ControlType = ControlStep.CtrlType.AdapterChange;
                    CtrlThicknessAction = item.ThickAction;
                }
                else if (item.ControlType == ControlStep.CtrlType.VOCBMS)
                {
                    ControlType = ControlStep.CtrlType.VOCBMS;
                    //无参数
                }
                else if (item.ControlType == ControlStep.CtrlType.VacuumN2TriggerTest)
                {
                    ControlType = ControlStep.CtrlType.VacuumN2TriggerTest;
                    ControlValue1 = item.VacuumN2TriggerValue.ToString();
                }
                else if (item.ControlType == ControlStep.CtrlType.Environment)
                {
                    ControlType = ControlStep.CtrlType.Environment;
                    // Each row takes its unit from EnvironmentParam.GetUnit for the same type that
                    // keyed the row when it was created.
                    CtrlEnvironmentData[0].Value = sysUnit.ToDisplayValueStr(item.Environment.Temp, EnvironmentParam.GetUnit(EnvironmentParam.Type.Temp), 1000f, true, 0);
                    CtrlEnvironmentData[1].Value = sysUnit.ToDisplayValueStr(item.Environment.Flow, EnvironmentParam.GetUnit(EnvironmentParam.Type.Flow), 1000f, true, 0);
                    CtrlEnvironmentData[2].Value = sysUnit.ToDisplayValueStr(item.Environment.Press, EnvironmentParam.GetUnit(EnvironmentParam.Type.Press), 1000f, true, 0);
                    CtrlEnvironmentData[3].Value = sysUnit.ToDisplayValueStr(item.Environment.AirPress, EnvironmentParam.GetUnit(EnvironmentParam.Type.AirPress), 1000f, true, 0);
                    CtrlEnvironmentData[4].Value = sysUnit.ToDisplayValueStr(item.Environment.Bar, EnvironmentParam.GetUnit(EnvironmentParam.Type.Bar), 1000f, true, 0);
                }
                else if (item.ControlType == ControlStep.CtrlType.BmsCtrlStep)
                {
                    ControlType = ControlStep.CtrlType.BmsCtrlStep;
                    CtrlJumpType = item.CtrlJump;
                    // CAN data is refreshed after CtrlJumpType is set.
                    RefreshCtrlCanData();
                }
                else
                {
                    // Any control type not handled above is shown as Delay, and no value is loaded
                    // into the fields.
                    ControlType = ControlStep.CtrlType.Delay;
                }
            }
            // Runs for both new and existing steps, after ControlType and its values have been
            // set.
            RefreshCtrlDisplay();
        }

        #endregion
    }
}
