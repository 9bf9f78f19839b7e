/*
 * Declares the bindable state of the flowchart step parameter popup, grouped by step kind: ranges
 * and units, stop-condition visibility and units, record intervals, slope and pulse tables with
 * their chart points, simulation file settings and data, and device-control options. Most members
 * are plain properties read by the view. The logic here is the check that decides whether
 * simulation settings are shown, the clamped pulse count that redraws the pulse chart, and two
 * helpers that turn item lists into chart points through the slope and pulse setting windows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Common;
using LiveCharts;
using WpfCommon.Models.Step;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// 流程图工步参数窗口的绑定属性(由 PropertyChanged.Fody 织入通知)
    /// </summary>
    public partial class WinFlowStepParamSet
    {
        private PropertyChangedEventHandler aps;
        private WinFlowStepParamSetSidebar sidebar;
        private int resizeCount;
        private double _slopeMinCurr;
        private double _slopeMinVolt;

        public List<StepItemModel> StepItemList { get; set; }
        public bool IsReadOnly { get; set; }
        public float CurrRange { get; set; }
        public List<float> CurrRangeList { get; set; }
        public int VoltRange { get; set; }
        public string VoltUnit { get; set; }
        public string CurrRangeParamValue { get; set; }
        public bool IsShowSingleCurrRange { get; set; }
        public bool IsShowAbortParam { get; set; }
        public bool IsShowAux { get; set; }
        public bool IsShowChgDchgExpression1 { get; set; }
        public bool IsShowChgDchgExpression2 { get; set; }
        public bool IsShowChgDchgExpression3 { get; set; }
        public string ChgDchgUnit1 { get; set; }
        public string ChgDchgUnit2 { get; set; }
        public string ChgDchgUnit3 { get; set; }
        public string unitTimeStr { get; set; }
        public string unitVoltStr { get; set; }
        public string unitCurrStr { get; set; }
        public string unitTempStr { get; set; }

        public string RecordTime { get; set; }
        public string RecordVolt { get; set; }
        public string RecordCurr { get; set; }
        public string RecordAuxTime { get; set; }
        public string RecordAuxVolt { get; set; }
        public string RecordAuxTemp { get; set; }

        /// <summary>
        /// 选中的工步都是模拟工步(未选时看当前工步)
        /// </summary>
        public bool IsDisplaySimParam
        {
            get
            {
                // With a selection, one step that is not Sim is enough to hide the simulation
                // settings. Example: Sim, Sim, then a third step of another type gives false. With
                // no selection only CurrentStep decides, and a null CurrentStep gives false.
                if (SelectedStepList.Count > 0)
                {
                    foreach (var s in SelectedStepList)
                    {
                        if (s.StepType != StepType.type.Sim)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return CurrentStep != null && CurrentStep.StepType == StepType.type.Sim;
            }
        }

        #region 斜坡
        public ObservableCollection<SlopeItemModel> SlopeItems { get; set; }
        public uint SlopeCount { get; set; } = 1;
        public ChartValues<Tuple<double, double>> SlopePoints { get; set; }
        public Func<double, string> SlopeFormatter { get; set; }
        public string SlopeTimeStr { get; set; }

        private ChartValues<Tuple<double, double>> GetSlopeChartPoints(List<SlopeItemModel> items, uint count)
        {
            // Chart building is delegated to the static WinSlopeSetting.GetChartPoints with the
            // items and the cycle count.
            return WinSlopeSetting.GetChartPoints(items, count);
        }
        #endregion

        #region 脉冲
        public ObservableCollection<PulseItemModel> PulseItems { get; set; }
        /// <summary>
        /// pulseCount holds the number itself. Only the PulseCount setter below clamps it; writing
        /// pulseCount directly sets it unchecked.
        /// </summary>
        public uint pulseCount { get; set; } = 1;

        /// <summary>
        /// 脉冲次数的文字; 不是正整数时保留原次数, 范围 1..9999999
        /// </summary>
        public string PulseCount
        {
            get { return pulseCount.ToString(); }
            set
            {
                uint result;
                // Example: "0" becomes 1, "12345678" becomes 9999999, and "25" stays 25. Text that
                // is not a uint, such as "-3" or "2.5", fails TryParse and leaves both the count
                // and the chart unchanged.
                if (uint.TryParse(value, out result))
                {
                    pulseCount = Math.Min(Math.Max(result, 1u), 9999999u);
                    // The chart is rebuilt from a new list filled from PulseItems and the new
                    // count. A null PulseItems gives an empty list instead of an exception.
                    PulsePoints = GetPulseChartPoints(new List<PulseItemModel>(PulseItems ?? new ObservableCollection<PulseItemModel>()), pulseCount);
                }
            }
        }
        public string PulseVoltH { get; set; }
        public string PulseVoltL { get; set; }
        public ChartValues<Tuple<double, double>> PulsePoints { get; set; }
        public Func<double, string> PulseFormatter { get; set; }

        private ChartValues<Tuple<double, double>> GetPulseChartPoints(List<PulseItemModel> items, uint count)
        {
            // Pulse chart points come from the static WinPulseSetting.GetChartPoints with the
            // items and the count.
            return WinPulseSetting.GetChartPoints(items, count);
        }
        #endregion

        #region 模拟
        public List<string> SimModes { get; set; }
        public List<string> SimResourceTypes { get; set; }
        public List<string> SimTimeModes { get; set; }
        public List<string> SimTimeUnits { get; set; }
        public List<string> SimValueUnits { get; set; }
        public string SelectSimMode { get; set; }
        public string SelectSimResourceType { get; set; }
        public string SelectSimTimeMode { get; set; }
        public string SelectSimTimeUnit { get; set; }
        public string SelectSimValueUnit { get; set; }
        public string SimOldPath { get; set; } = string.Empty;
        /// <summary>
        /// Default source layout: sheet "1", rows 1 to 1, time in column A and values in column B.
        /// </summary>
        public string SimSheet { get; set; } = "1";
        public string SimStartRow { get; set; } = "1";
        public string SimEndRow { get; set; } = "1";
        public string SimTimeCol { get; set; } = "A";
        public string SimValueCol { get; set; } = "B";
        public string SimStrValueCol { get; set; }
        public string SimStrValueUnit { get; set; }
        public bool SimEnableCol { get; set; }
        /// <summary>
        /// Rows read from the simulation file for display, each a running number plus one data
        /// item.
        /// </summary>
        public ObservableCollection<SimItem> SimDataList { get; set; }
        public ChartValues<Tuple<double, double>> SimPoints { get; set; }
        public Func<double, string> SimFormatter { get; set; }
        #endregion

        #region 控制
        public List<ControlStep.CtrlType> ControlTypes { get; set; }
        public string ControlTitle1 { get; set; }
        public string ControlTitle2 { get; set; }
        public string ControlValue1 { get; set; }
        public string ControlValue2 { get; set; }
        public string ControlUnit1 { get; set; }
        public string ControlUnit2 { get; set; }
        public string CtrlOpenTime { get; set; }
        public string CtrlCloseTime { get; set; }
        public string CtrlOpenTimeUnit { get; set; }
        public string CtrlCloseTimeUnit { get; set; }
        public List<ControlStep.VacuumType> CtrlVacuumTypes { get; set; }
        public ControlStep.VacuumType CtrlVacuumType { get; set; }
        public List<ControlStep.VacuumStyle> CtrlVacuumStyles { get; set; }
        public ControlStep.VacuumStyle CtrlVacuumStyle { get; set; }
        public List<ControlStep.ThickActionType> CtrlThicknessActions { get; set; }
        public ControlStep.ThickActionType CtrlThicknessAction { get; set; }
        public List<ControlStep.ModeOpenCloseType> CtrlModeOpenCloseTypes { get; set; }
        public ControlStep.ModeOpenCloseType CtrlModeOpenCloseType { get; set; }
        public ControlStep.CtrlJumpType CtrlJumpType { get; set; }
        public bool CtrlOCV1 { get; set; }
        public bool CtrlOCV2 { get; set; }
        /// <summary>
        /// Rows of the environment table, each pairing an EnvironmentParam type with its text
        /// value.
        /// </summary>
        public ObservableCollection<EnvironmentData> CtrlEnvironmentData { get; set; }
        /// <summary>
        /// These flags choose which control inputs the view shows.
        /// </summary>
        public bool CtrlDisplayValue1 { get; set; }
        public bool CtrlDisplayValue2 { get; set; }
        public bool CtrlDisplaySwitch { get; set; }
        public bool CtrlDisplayTime { get; set; }
        public bool CtrlDisplayVacuum { get; set; }
        public bool CtrlDisplayVacuumStyle { get; set; }
        public bool CtrlDisplayThickness { get; set; }
        public bool CtrlDisplayOcvAcr { get; set; }
        public bool CtrlDisplayEnvironment { get; set; }
        public bool CtrlDisplayBmsData { get; set; }
        public string CtrlDisplayCanDataStr { get; set; }
        public string CtrlDisplayCanDataStrTip { get; set; }
        #endregion
    }
}
