/*
 * Shows a popup window for editing a slope step: a grid of rows, each with a begin value, an end
 * value and a slope, plus a repeat count, a slope type and a chart of the resulting curve. The
 * constructor turns a stored step into display-unit rows and always appends one blank row. The
 * Loaded handler derives the minimum current and voltage magnitudes that the OK button later
 * enforces. Every edit, insert, delete and repeat-count change renumbers the rows through
 * RefreshIndex and rebuilds Points through GetChartPoints. RefreshIndex gives an Index only to
 * complete rows, and the OK validation and the grid's edit guard both test that Index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Common;
using Common.Resource;
using WpfCommon;
using WpfControl.Utils;
using LiveCharts;
using WpfControl.Controls;

namespace WpfStep.View
{
    /// <summary>
    /// WinSlopeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WinSlopeSetting : WindowPopup, INotifyPropertyChanged
    {
        WinStartType startType;
        public WinStartType StartType
        {
            get { return startType; }
            set
            {
                if (startType == value)
                    return;

                startType = value;
                RaisePropertyChanged("StartType");
            }
        }
        /// <summary>
        /// Rows bound to the grid. The last row is normally an empty placeholder, which
        /// OkButton_Click drops before validating.
        /// </summary>
        private ObservableCollection<SlopeItemModel> _slopeItems = new ObservableCollection<SlopeItemModel>();
        public ObservableCollection<SlopeItemModel> SlopeItems
        {
            get { return _slopeItems; }
            set
            {
                if (Equals(SlopeItems, value))
                    return;

                _slopeItems = value;
                RaisePropertyChanged("SlopeItems");
            }
        }

        /// <summary>
        /// Chart data as (time in seconds, value) pairs; the series mapper set in the constructor
        /// reads Item1 as X and Item2 as Y.
        /// </summary>
        private ChartValues<Tuple<double, double>> points;//图表点
        public ChartValues<Tuple<double, double>> Points
        {
            get { return points; }
            private set
            {
                if (Equals(Points, value))
                    return;

                points = value;
                RaisePropertyChanged("Points");
            }
        }
        /// <summary>
        /// Every value of the slope type enum, used as the selectable list for the type chooser.
        /// </summary>
        public SlopeStep.type[] SlopeTypes { get; } = (SlopeStep.type[])Enum.GetValues(typeof(SlopeStep.type));

        SlopeStep.type slopeType;
        public SlopeStep.type SlopeType
        {
            get { return slopeType; }
            set
            {
                if (slopeType == value)
                    return;

                slopeType = value;
                RaisePropertyChanged("SlopeType");
            }
        }

        /// <summary>
        /// Numeric repeat count. The setter also raises "SlopeCount" so the text-bound string
        /// property re-reads the new number.
        /// </summary>
        uint _slopeCount = 1;
        public uint slopeCount
        {
            get { return _slopeCount; }
            private set
            {

                if (_slopeCount == value)
                    return;

                _slopeCount = value;

                RaisePropertyChanged("SlopeCount");
                RaisePropertyChanged("slopeCount");
            }
        }
        /// <summary>
        /// String wrapper over slopeCount for a text box. Parsed input is clamped to 1..9999999, so
        /// "0" becomes 1 and "12345678" becomes 9999999. Text that fails to parse, such as "-5" or
        /// an empty string, leaves the count unchanged.
        /// </summary>
        public string SlopeCount
        {
            get { return slopeCount + ""; }
            set
            {
                if (String.Equals(SlopeCount, value))
                    return;

                uint tmp;
                if (UInt32.TryParse(value, out tmp))
                {
                    if (tmp < 1)
                        tmp = 1;
                    else if (tmp > 9999999)
                        tmp = 9999999;

                    slopeCount = tmp;
                }

                // Raised even when parsing failed or the value was clamped, so the bound box shows
                // the stored count instead of the typed text.
                RaisePropertyChanged("SlopeCount");
            }
        }

        /// <summary>
        /// Label formatter for the chart axes; the constructor sets it to the "N" numeric format.
        /// </summary>
        private Func<double, string> formatter;
        public Func<double, string> Formatter
        {
            get
            {
                return formatter;
            }
            set
            {
                if (Equals(Formatter, value))
                    return;

                formatter = value;
                RaisePropertyChanged("Formatter");
            }
        }

        /// <summary>
        /// Current range that feeds the minimum-current threshold in WinSlopeSetting_Loaded. It has
        /// to be set before the window loads to have any effect.
        /// </summary>
        float currRange = 1000;
        public float CurrRange
        {
            get
            {
                return currRange;
            }
            set
            {
                if (currRange == value)
                    return;

                currRange = value;
                RaisePropertyChanged("CurrRange");
            }
        }

        /// <summary>
        /// Extra current ranges; the smallest of these and CurrRange decides the current threshold.
        /// A null list is tolerated.
        /// </summary>
        public List<float> ListStepRange = new List<float>();

        /// <summary>
        /// Voltage range that feeds the minimum-voltage threshold; like CurrRange, it only counts
        /// if set before Loaded.
        /// </summary>
        int voltRange = 1000;

        public int VoltRange
        {
            get
            {
                return voltRange;
            }
            set
            {
                if (voltRange == value)
                    return;

                voltRange = value;
                RaisePropertyChanged("VoltRange");
            }
        }

        /// <summary>
        /// When true, OK closes the window with a positive result and skips all validation.
        /// </summary>
        bool _isReadOnly = false;
        public bool isReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                if (_isReadOnly == value)
                    return;

                _isReadOnly = value;
                RaisePropertyChanged("isReadOnly");
            }
        }

        string timeStr;
        public string TimeStr
        {
            get { return timeStr; }
            set
            {
                if (String.Equals(timeStr, value))
                    return;

                timeStr = value;
                RaisePropertyChanged("TimeStr");
            }
        }

        /// <summary>
        /// Default bounds span the whole double range.
        /// </summary>
        double valueMax = double.MaxValue;
        public double ValueMax
        {
            get
            {
                return valueMax;
            }
            set
            {
                if (valueMax == value)
                    return;

                valueMax = value;
                RaisePropertyChanged("ValueMax");
            }
        }

        double valueMin = double.MinValue;
        public double ValueMin
        {
            get
            {
                return valueMin;
            }
            set
            {
                if (valueMin == value)
                    return;

                valueMin = value;
                RaisePropertyChanged("ValueMin");
            }
        }
        #region 构造及事件处理
        /// <summary>
        /// A null step starts an empty current-slope editor. Otherwise the step's type and cycle
        /// count are copied, and its items are converted to display units, numbered from 1 and
        /// charted. In both cases a blank row is added after the loaded rows.
        /// </summary>
        public WinSlopeSetting(SlopeStep slopeStep)
        {
            InitializeComponent();

            if (slopeStep == null)
            {
                SlopeType = SlopeStep.type.slopeCurr;
            }
            else
            {
                var sysUnit = RuntimeData.SysConfig.SysUnit;

                //设置反复次数及刷新元素
                SlopeType = slopeStep.SlopeType;
                slopeCount = (uint)slopeStep.Cycle;

                // Types that the switch below does not name keep this initial cast value as the
                // unit type for conversion.
                Common.Unit.type unitType = (Common.Unit.type)0xFFFF;
                switch (slopeStep.SlopeType)
                {
                    case SlopeStep.type.slopeCurr:
                        unitType = Common.Unit.type.Curr;
                        break;
                    case SlopeStep.type.slopeVolt:
                    case SlopeStep.type.Ramp:
                        unitType = Common.Unit.type.Volt;
                        break;
                }

                //填充斜率设置
                int intIndex = 1;
                // The query is deferred, but the ObservableCollection constructor enumerates it
                // exactly once, so intIndex numbers the rows "1", "2", … in order.
                var ie = from item in slopeStep.ListSlopeItem
                         select new SlopeItemModel
                         {
                             BeginValue = sysUnit.ToDisplayValue(item.StartValue, unitType),
                             EndValue = sysUnit.ToDisplayValue(item.EndValue, unitType),
                             Slope = item.SlopeValue,
                             Index = (intIndex++).ToString()
                         };
                SlopeItems = new ObservableCollection<SlopeItemModel>(ie);

                //画图
                Points = GetChartPoints(SlopeItems.ToList(), slopeCount);
            }

            //空项
            SlopeItems.Add(new SlopeItemModel());

            // Maps each Tuple to a chart point: Item1 is the elapsed time and Item2 is the value.
            lineSeries.Configuration = LiveCharts.Configurations.Mappers.Xy<Tuple<double, double>>()
                  .X(point => point.Item1)
                  .Y(point => point.Item2);

            Formatter = value => value.ToString("N");

            TimeStr = Resource.time + "(s)";
            // Bindings in the window resolve against this instance's properties.
            DataContext = this;
            Loaded += WinSlopeSetting_Loaded;
        }

        /// <summary>
        /// Magnitude thresholds used by CheckRange, in display units. They stay zero until Loaded
        /// runs.
        /// </summary>
        double _minCurr, _minVolt;
        private void WinSlopeSetting_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts from CurrRange and keeps the smallest converted range among the step ranges,
            // so the strictest range sets the limit.
            _minCurr = Unit.GetCurrRange(CurrRange);
            if (ListStepRange != null)
            {
                foreach (var range in ListStepRange)
                {
                    var value = Unit.GetCurrRange(range);
                    if (value < _minCurr)
                        _minCurr = value;
                }
            }

            //画布为5等分时的最小举例
            _minCurr = SystemUnit.ToDisplayValue(SystemUnit.ToBaseValue(_minCurr, Common.Unit.UnitIndex.A), RuntimeData.SysConfig.SysUnit.GetUnitIndex(Common.Unit.type.Curr));
            // The threshold is five thousandths of the range in display units; for example, a
            // range that converts to 10 gives 10 × 5 / 1000 = 0.05.
            _minCurr = _minCurr * 5.0 / 1000.0;

            // Same derivation for voltage: VoltRange is taken as volts, converted to the
            // configured voltage display unit and scaled by 5/1000.
            _minVolt = SystemUnit.ToDisplayValue(SystemUnit.ToBaseValue(VoltRange, Common.Unit.UnitIndex.V), RuntimeData.SysConfig.SysUnit.GetUnitIndex(Common.Unit.type.Volt));
            _minVolt = _minVolt * 5.0 / 1000.0;
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure with a message. The
        /// order is: something entered, no partly filled rows, slope size, begin and end
        /// magnitudes, and then either the ramp chain rules or the per-row start/end rules. Only
        /// when every check passes does it set DialogResult and close.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (!isReadOnly)
            {
                //首先判断是否至少有一项，防止上来就进入些页面直接点击确认
                int count = SlopeItems.Count(item =>
                {
                    if (item.BeginValue.HasValue || item.EndValue.HasValue || item.Slope.HasValue)
                        return true;

                    return false;
                });

                // Counts rows with at least one value, so a window that was opened and confirmed
                // without any input is rejected before blank rows are removed.
                if (count <= 0)
                {
                    MessageBoxEx.Show(string.Format(Resource1.empty, Resource.slopeValue), Resource.tip);
                    return;
                }

                //删除掉整项空的行
                for (int i = SlopeItems.Count - 1; i >= 0; i--)
                {
                    // Walks backwards so RemoveAt does not shift rows that are still to be
                    // visited; this drops the trailing blank row and any other fully empty rows.
                    SlopeItemModel item = SlopeItems[i];
                    if (item.BeginValue == null &&
                        item.EndValue == null &&
                        item.Slope == null)
                    {
                        SlopeItems.RemoveAt(i);
                    }
                }

                //看有无不空的行来判断是否一行都没填
                if (SlopeItems.Any(item => string.IsNullOrEmpty(item.Index)))
                {
                    // Any remaining row without an Index is partly filled, because RefreshIndex
                    // clears the Index of rows missing a value. Rows past this point therefore all
                    // have a begin, an end and a slope, so the .Value reads below are safe.
                    MessageBoxEx.Show(string.Format(Resource1.empty, Resource.slopeValue), Resource.tip);
                    return;
                }

                for (int i = 0; i < SlopeItems.Count; i++)
                {
                    SlopeItemModel item = SlopeItems[i];
                    if (!string.IsNullOrEmpty(item.Index))
                    {
                        // Two slope limits apply: a missing or near-zero slope gives the "cannot
                        // be zero" message, and any other slope up to 0.001, negatives included,
                        // gives the "must be larger" message. For example, 0.0005 fails the second
                        // check and 0.002 passes both.
                        if (item.Slope == null || Math.Abs(item.Slope.Value) <= 0.000000001)
                        {
                            if (SlopeType == SlopeStep.type.slopeCurr)
                            {
                                MessageBoxEx.Show(string.Format(Resource1.canNotZero, Resource.slopeCurr), Resource.tip);
                            }
                            else if (SlopeType == SlopeStep.type.slopeVolt)
                            {
                                MessageBoxEx.Show(string.Format(Resource1.canNotZero, Resource.slopeVolt), Resource.tip);
                            }
                            else
                            {
                                MessageBoxEx.Show(string.Format(Resource1.canNotZero, Resource.Ramp), Resource.tip);
                            }

                            return;
                        }
                        else if (item.Slope != null && item.Slope <= 0.001)
                        {
                            if (SlopeType == SlopeStep.type.slopeCurr)
                            {
                                MessageBoxEx.Show(string.Format(Resource1.slopeMustLargeThan, Resource.slopeCurr), Resource.tip);
                            }
                            else if (SlopeType == SlopeStep.type.slopeVolt)
                            {
                                MessageBoxEx.Show(string.Format(Resource1.slopeMustLargeThan, Resource.slopeVolt), Resource.tip);
                            }
                            else
                            {
                                MessageBoxEx.Show(string.Format(Resource1.slopeMustLargeThan, Resource.Ramp), Resource.tip);
                            }
                            return;
                        }
                        //范围值验证
                        if (!CheckRange(item.BeginValue.Value, false))
                        {
                            // The message receives the 1-based row number, i + 1.
                            if (SlopeType == SlopeStep.type.slopeCurr)
                            {
                                MessageBoxEx.Show(string.Format(Resource1.StartCurrCannotLessThanRange5, i + 1), Resource.tip);
                            }
                            else
                            {
                                MessageBoxEx.Show(string.Format(Resource1.StartVoltCannotLessThanRange5, i + 1), Resource.tip);
                            }

                            return;
                        }

                        if (!CheckRange(item.EndValue.Value, false))
                        {
                            if (SlopeType == SlopeStep.type.slopeCurr)
                            {
                                MessageBoxEx.Show(string.Format(Resource1.EndCurrCannotLessThanRange5, i + 1), Resource.tip);
                            }
                            else
                            {
                                MessageBoxEx.Show(string.Format(Resource1.EndCurrCannotLessThanRange5, i + 1), Resource.tip);
                            }

                            return;
                        }
                    }
                }

                //对输入框的数据进行判断:
                //判断起始与结束是否相等
                if (SlopeType == SlopeStep.type.Ramp)
                {
                    //至少2个项目
                    if (SlopeItems.Count < 2)
                    {
                        // A ramp needs at least two rows to form a chain that returns to its
                        // start.
                        MessageBoxEx.Show(Resource.slopeCountNotLessThen2, Resource.tip);
                        return;
                    }

                    //1. 后面的值要与上一个斜率项的启始值，否则提示：第n项启始值必须与第n-1项结束值相同。
                    //2. 斜率项目的值全部要相等
                    var vSlope = SlopeItems[0].Slope;
                    // Ramp rows must link: each row begins where the previous one ends, and every
                    // slope equals the first row's slope. For example, 0→5 followed by 5→0, both
                    // at slope 2, passes.
                    for (int i = 1; i < SlopeItems.Count; i++)
                    {
                        if (!BTS.EqualValue(SlopeItems[i - 1].EndValue.Value, SlopeItems[i].BeginValue.Value))
                        {
                            // Arguments are the 1-based numbers of the current and the previous
                            // row; at i = 1 they are 2 and 1.
                            MessageBoxEx.Show(string.Format(Resource2.startNotEqualEnd, i + 1, i), Resource.tip);
                            return;
                        }

                        if (!BTS.EqualValue(vSlope.Value, SlopeItems[i].Slope.Value))
                        {
                            MessageBoxEx.Show(Resource.slopeSame, Resource.tip);
                            return;
                        }
                    }

                    //3. 首尾1样
                    if (!BTS.EqualValue(SlopeItems[0].BeginValue.Value, SlopeItems[SlopeItems.Count - 1].EndValue.Value))
                    {
                        // The chain must close: the first row's begin must equal the last row's
                        // end, so 0→5, 5→0 passes and 0→5, 5→3 fails here.
                        MessageBoxEx.Show(string.Format(Resource2.startNotEqualEnd, 1, SlopeItems.Count), Resource.tip);
                        return;
                    }
                }
                else
                {
                    // For non-ramp types, each row is checked on its own: the start must differ
                    // from the end, and both must share a sign.
                    foreach (var item in SlopeItems)
                    {
                        if (!string.IsNullOrEmpty(item.Index))
                        {
                            if (!CheckStartAndEndValue(item.BeginValue.Value, item.EndValue.Value, false))
                            {
                                MessageBoxEx.Show(Resource.StartAndEndValueTip, Resource.tip);
                                return;
                            }
                        }
                    }
                }
            }

            // Also reached directly when isReadOnly is set, so a read-only window always confirms.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Only current and voltage slopes have a minimum magnitude; a Ramp value always passes.
        /// Values are compared by absolute value, so -0.01 fails a 0.05 threshold just as 0.01
        /// does. The tip flag chooses whether this method shows the message itself; OkButton_Click
        /// passes false and shows its own row-specific text.
        /// </summary>
        private bool CheckRange(double value, bool tip)
        {
            if (SlopeType == SlopeStep.type.slopeCurr)
            {
                if (Math.Abs(value) < _minCurr)
                {
                    if (tip)
                    {
                        MessageBoxEx.Show(Resource.CurrCannotLessThan5, Resource.tip);
                    }
                    return false;
                }
            }
            else if (SlopeType == SlopeStep.type.slopeVolt)
            {
                if (Math.Abs(value) < _minVolt)
                {
                    if (tip)
                    {
                        MessageBoxEx.Show(Resource.VoltCannotLessThan5, Resource.tip);
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rejects equal start and end, and for non-ramp types a start and end of opposite signs.
        /// For example, -1 → 2 has a product of -2 and is rejected, while 0 → 2 has a product of 0
        /// and passes.
        /// </summary>
        private bool CheckStartAndEndValue(double dStart, double dEnd, bool bTip)
        {
            if (BTS.IsZero(dStart - dEnd))//先判断是否相等
            {
                if (bTip)
                    MessageBoxEx.Show(Resource.startValueSameEnd, Resource.tip);

                return false;
            }

            if (SlopeType != SlopeStep.type.Ramp)//稀了再判断正负
            {
                if (dStart * dEnd < 0)
                {
                    if (bTip)
                        MessageBoxEx.Show(Resource.StartAndEndValueTip, Resource.tip);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Starts cell editing on a single click instead of requiring a second click.
        /// </summary>
        private void DataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as DataGrid).BeginEdit();
        }

        /// <summary>
        /// Refuses to edit the last row while the row above it is still incomplete. This allows
        /// only one unfinished row at a time. Grids with fewer than two rows are left alone.
        /// </summary>
        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (dataGrid.Items.Count < 2)
                return;

            //最后一行不可修改
            if (e.Row.GetIndex() == dataGrid.Items.Count - 1)
            {
                // The last row is judged by the row before it: an empty Index there means that row
                // still lacks a value.
                var model = dataGrid.Items[dataGrid.Items.Count - 2] as SlopeItemModel;
                if (model != null && string.IsNullOrEmpty(model.Index))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Filters keystrokes in grid text boxes to digits, one decimal point and a leading minus
        /// sign. The check looks at the whole text, not the caret position.
        /// </summary>
        private void DataGrid_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textbox = e.OriginalSource as TextBox;
            Regex regex = new Regex("^[0-9]*$");

            // A minus sign is accepted only in an empty box whose Tag is null.
            if (e.Text == "-")
            {
                if (!string.IsNullOrEmpty(textbox.Text) || textbox.Tag != null)
                {
                    e.Handled = true;
                }
            }
            else if (e.Text == ".")
            {
                // A second decimal point is blocked.
                if (textbox.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
            else
            {
                // Any other input must be made up only of digits.
                if (!regex.IsMatch(e.Text))
                {
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region 反复次数修改

        #region 点击步进按键
        /// <summary>
        /// The step buttons keep the same 1..9999999 range that the SlopeCount setter clamps to,
        /// and they redraw the chart with the new count.
        /// </summary>
        private void UpRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (slopeCount < 9999999)
            {
                ++slopeCount;
                Points = GetChartPoints(SlopeItems.ToList(), slopeCount);
            }
        }

        private void DownRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (slopeCount > 1)
            {
                slopeCount--;
                Points = GetChartPoints(SlopeItems.ToList(), slopeCount);
            }
        }

        /// <summary>
        /// Lets only digits into the repeat-count box; range clamping is left to the SlopeCount
        /// setter.
        /// </summary>
        private void Txbox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^[0-9]*$");

            if (!regex.IsMatch(e.Text))
            {
                e.Handled = true;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Relabels the columns and the Y axis for the chosen slope type. Value columns use the
        /// configured current or voltage unit. Slope columns carry fixed mA/s or mV/s labels, and
        /// Ramp uses the voltage labels.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;
            switch (SlopeType)
            {
                case SlopeStep.type.slopeCurr:
                    BeginCol.Header = Resource.startValue + "(" + sysUnit.GetUnitStr(Common.Unit.type.Curr) + ")";
                    EndCol.Header = Resource.endValue + "(" + sysUnit.GetUnitStr(Common.Unit.type.Curr) + ")";
                    SlopeCol.Header = Resource.slopeCurr + "(mA/s)";
                    axisY.Title = Resource.curr + "(" + sysUnit.GetUnitStr(Common.Unit.type.Curr) + ")";
                    break;
                case SlopeStep.type.slopeVolt:
                    BeginCol.Header = Resource.startValue + "(" + sysUnit.GetUnitStr(Common.Unit.type.Volt) + ")";
                    EndCol.Header = Resource.endValue + "(" + sysUnit.GetUnitStr(Common.Unit.type.Volt) + ")";
                    SlopeCol.Header = Resource.slopeVolt + "(mV/s)";
                    axisY.Title = Resource.volt + "(" + sysUnit.GetUnitStr(Common.Unit.type.Volt) + ")";
                    break;
                case SlopeStep.type.Ramp:
                    BeginCol.Header = Resource.startValue + "(" + sysUnit.GetUnitStr(Common.Unit.type.Volt) + ")";
                    EndCol.Header = Resource.endValue + "(" + sysUnit.GetUnitStr(Common.Unit.type.Volt) + ")";
                    SlopeCol.Header = Resource.Ramp + "(mV/s)";
                    axisY.Title = Resource.volt + "(" + sysUnit.GetUnitStr(Common.Unit.type.Volt) + ")";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Inserts a blank row above the selected row. With no selection, a row is added only when
        /// the list is empty, so in that case nothing happens on a non-empty grid.
        /// </summary>
        private void MenuItem_Insert_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid.SelectedItem != null)
                SlopeItems.Insert(dataGrid.SelectedIndex, new SlopeItemModel());
            else if (SlopeItems.Count == 0)
                SlopeItems.Insert(0, new SlopeItemModel());

            RefreshIndex();
            Points = GetChartPoints(SlopeItems.ToList(), slopeCount);
        }

        /// <summary>
        /// Deletes every selected row, then renumbers and redraws.
        /// </summary>
        private void MenuItem_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid.SelectedItems?.Count == 0)
                return;

            var selectedRows = dataGrid.SelectedItems;

            // Positions are gathered first and then removed from the highest index down, so
            // earlier removals do not shift the rows still to be removed.
            var indexList = new List<int>();
            foreach (SlopeItemModel item in selectedRows)
            {
                indexList.Add(SlopeItems.IndexOf(item));
            }

            for (var i = SlopeItems.Count - 1; i >= 0; i--)
            {
                if (indexList.Contains(i))
                    SlopeItems.RemoveAt(i);
            }

            RefreshIndex();
            Points = GetChartPoints(SlopeItems.ToList(), slopeCount);
        }

        /// <summary>
        /// A complete row gets its 1-based position, counting every row in the list, and an
        /// incomplete row gets an empty Index. For example, complete, partial, complete gives "1",
        /// "", "3". Validation and the edit guard treat an empty Index as "not finished".
        /// </summary>
        private void RefreshIndex()
        {
            if (SlopeItems.Count == 0)
                return;

            for (var i = 0; i < SlopeItems.Count; ++i)
            {
                if (SlopeItems[i].BeginValue != null &&
                    SlopeItems[i].EndValue != null &&
                     SlopeItems[i].Slope != null)
                {
                    SlopeItems[i].Index = (i + 1).ToString();
                }
                else
                {
                    SlopeItems[i].Index = "";
                }
            }
        }

        /// <summary>
        /// After a committed cell edit, keeps a blank row at the end, renumbers and redraws. The
        /// edit stops here if ParamGridEdit.EndEdit returns false.
        /// </summary>
        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (!ParamGridEdit.EndEdit(e))
            {
                return;
            }

            // A trailing empty row is kept for the next item.
            if (dataGrid.SelectedIndex == dataGrid.Items.Count - 1)
            {
                // Editing the last row uses up the placeholder, so a new blank row is appended for
                // the next entry.
                SlopeItems.Add(new SlopeItemModel());
            }

            RefreshIndex();
            Points = GetChartPoints(SlopeItems.ToList(), slopeCount);
        }

        /// <summary>
        /// The slope curve: each complete row goes from its start value to its end value at its
        /// slope (per second), the rows one after another, repeated count times.
        /// </summary>
        internal static ChartValues<Tuple<double, double>> GetChartPoints(List<SlopeItemModel> items, uint count)
        {
            // Time carries over between rows and between repetitions, so each segment starts where
            // the previous one ended on the X axis.
            ChartValues<Tuple<double, double>> points = new ChartValues<Tuple<double, double>>();
            double time = 0;
            for (uint i = 0; i < count; i++)
            {
                foreach (SlopeItemModel item in items)
                {
                    // Incomplete rows and rows with a zero slope add no points; skipping a zero
                    // slope also avoids dividing by zero below.
                    if (!item.BeginValue.HasValue || !item.EndValue.HasValue || !item.Slope.HasValue || BTS.IsZero(item.Slope.Value))
                    {
                        continue;
                    }
                    points.Add(new Tuple<double, double>(time, item.BeginValue.Value));
                    // Segment duration is the distance divided by the slope magnitude. For
                    // example, a row 0→10 at slope 2 gives the points (0,0) and (5,10); with a
                    // count of 2 the next pass adds (5,0) and (10,10).
                    time += Math.Abs(item.EndValue.Value - item.BeginValue.Value) / Math.Abs(item.Slope.Value);
                    points.Add(new Tuple<double, double>(time, item.EndValue.Value));
                }
            }
            return points;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies WPF bindings that the named property changed; the names passed must match the
        /// property names exactly.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
