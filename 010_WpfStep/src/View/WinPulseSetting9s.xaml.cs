/*
 * Runs a popup editor for one pulse step. It copies a PulseStepValue9 into bindable properties and
 * lets the user edit the mode, cycle count, total time, record interval and up to 16 segment rows
 * in a grid, while plotting the resulting curve. The window is its own DataContext, so every
 * setter raises PropertyChanged for the XAML bindings. Edits flow into the private _pulseStep
 * through ApplyParams, and RefreshCycleAndTime reads count and time back, so whichever one
 * IsCycleCountType marks as the input decides the other. Init runs on Loaded and must come before
 * the grid and combo handlers, which dereference _pulseStep.
 */
using BTS9;
using Common;
using Common.Resource;
using LiveCharts;
using LiveCharts.Configurations;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfControl.Controls;
using WpfControl.Global;
using WpfControl.Utils;
using WpfCommon;
using BTS = BTS9.BTS;
using DataGrid = System.Windows.Controls.DataGrid;
using MessageBox = System.Windows.MessageBox;

namespace WpfStep.View
{
    public partial class WinPulseSetting9s : WindowPopup, INotifyPropertyChanged
    {
        private WinStartType _startType;
        private bool _isReadOnly;
        private BTS.PulseModes _pulseMode;
        private string _pulseTimeStr;
        private string _recordStr;
        private ChartValues<Tuple<double, double>> _points;
        private Func<double, string> _formatter;
        /// <summary>
        /// Starts true so that time changes made before and during Init do not trigger
        /// OnPulseTimeChanged; Init clears it as its last step.
        /// </summary>
        private bool _loading = true;
        private ObservableCollection<PulseItemModel9s> _pulseItems = new ObservableCollection<PulseItemModel9s>();
        /// <summary>
        /// Backing store for the cycle count, read and written through the _pulseCount property;
        /// starts at 1, the lowest count the setters allow.
        /// </summary>
        private uint _pulseCount_event = 1;
        /// <summary>
        /// When true, the cycle count is the input and the total time is derived from it; when
        /// false, ApplyParams goes the other way.
        /// </summary>
        private bool _isCycleCountType = true;
        /// <summary>
        /// The step being edited; ApplyParams writes the grid and fields back into it on every
        /// refresh, not only on OK.
        /// </summary>
        private PulseStepValue9 _pulseStep = new PulseStepValue9();

        public event PropertyChangedEventHandler PropertyChanged;

        #region Property
        /// <summary>
        /// Mode choices, built once when the window is created.
        /// </summary>
        public List<BTS.PulseModes> PulseModes
        {
            get;
        } = PulseStepValue9.GetAllPulseModes();

        public WinStartType StartType
        {
            get => _startType;
            set
            {
                if (_startType == value)
                {
                    return;
                }
                _startType = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(StartType)));
            }
        }

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                if (_isReadOnly == value)
                {
                    return;
                }
                _isReadOnly = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsReadOnly)));
            }
        }

        public ObservableCollection<PulseItemModel9s> PulseItems
        {
            get => _pulseItems;
            set
            {
                if (Equals(PulseItems, value))
                {
                    return;
                }
                _pulseItems = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PulseItems)));
            }
        }

        public BTS.PulseModes PulseMode
        {
            get => _pulseMode;
            set
            {
                if (_pulseMode == value)
                {
                    return;
                }
                _pulseMode = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PulseMode)));
            }
        }

        /// <summary>
        /// Numeric view of the count with a private setter; it raises change for both PulseCount
        /// and _pulseCount because the text property is computed from this value.
        /// </summary>
        public uint _pulseCount
        {
            get => _pulseCount_event;
            private set
            {
                if (_pulseCount_event == value)
                {
                    return;
                }
                _pulseCount_event = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PulseCount)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(_pulseCount)));
            }
        }

        /// <summary>
        /// Text form of the count for binding; the getter always reflects the stored uint, so
        /// invalid input never sticks.
        /// </summary>
        public string PulseCount
        {
            get => _pulseCount.ToString();
            set
            {

                if (string.Equals(PulseCount, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Text that does not parse as a uint (empty, "abc", "-5") leaves the count
                // unchanged; parsed values are clamped, e.g. "0" becomes 1 and "12345678" becomes
                // 9999999.
                if (uint.TryParse(value, out var cycle))
                {
                    if (cycle < 1)
                    {
                        cycle = 1;
                    }
                    else if (cycle > 9999999)
                    {
                        cycle = 9999999;
                    }

                    _pulseCount = cycle;
                }

                // Raised even when nothing was stored, so a rejected or clamped entry makes the
                // binding re-read and show the real value; e.g. "007" reverts to "7".
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PulseCount)));
            }
        }

        public bool IsCycleCountType
        {
            get => _isCycleCountType;
            set
            {
                if (_isCycleCountType == value)
                {
                    return;
                }
                _isCycleCountType = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsCycleCountType)));
            }
        }

        /// <summary>
        /// The setter calls OnPulseTimeChanged before notifying, so a new time is applied to the
        /// step and the count and chart are recalculated.
        /// </summary>
        public string PulseTimeStr
        {
            get => _pulseTimeStr;
            set
            {
                // This equality check also ends the ApplyParams, PulseTimeStr, OnPulseTimeChanged,
                // RefreshCycleAndTime loop: once GetTime returns the string already held, the
                // setter returns.
                if (string.Equals(_pulseTimeStr, value, StringComparison.Ordinal))
                {
                    return;
                }
                _pulseTimeStr = value;
                OnPulseTimeChanged();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PulseTimeStr)));
            }
        }

        public string RecordInterval
        {
            get => _recordStr;
            set
            {
                if (string.Equals(_recordStr, value, StringComparison.Ordinal))
                {
                    return;
                }
                _recordStr = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(RecordInterval)));
            }
        }

        public ChartValues<Tuple<double, double>> Points
        {
            get => _points;
            private set
            {
                if (Equals(Points, value))
                {
                    return;
                }
                _points = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Points)));
            }
        }

        public Func<double, string> Formatter
        {
            get => _formatter;
            set
            {
                if (Equals(Formatter, value))
                {
                    return;
                }
                _formatter = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Formatter)));
            }
        }

        public PulseStepValue9 PulseStep
        {
            get => _pulseStep;
            set
            {
                if (Equals(_pulseStep, value))
                {
                    return;
                }
                _pulseStep = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PulseStep)));
            }
        }
        #endregion

        public WinPulseSetting9s(PulseStepValue9 pulseStepValue)
        {
            InitializeComponent();
            // A null argument is allowed; Init and ApplyParams replace it with a new
            // PulseStepValue9.
            _pulseStep = pulseStepValue?.Clone();
            Loaded += WinPulseSetting9s_Loaded;
            this.MouseLeftButtonDown += WinPulseSetting9s_MouseLeftButtonDown;
            DataContext = this;
        }

        /// <summary>
        /// Clicking empty window space drops keyboard focus, discards any uncommitted grid cell
        /// edit and parks focus on focusTextBox.
        /// </summary>
        private void WinPulseSetting9s_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Keyboard.ClearFocus();
            dataGrid.CancelEdit();
            focusTextBox.Focus();
        }

        private void WinPulseSetting9s_Loaded(object sender, RoutedEventArgs e)
        {
            Init();
        }

        private void Init()
        {
            // Set again here so the PulseTimeStr assignment below does not run a refresh before
            // rows and chart exist.
            _loading = true;

            if (_pulseStep == null)
            {
                _pulseStep = new PulseStepValue9();
            }
            PulseMode = _pulseStep.PulseMode;
            // Goes through the PulseCount setter, so a stored count outside 1..9999999 or one that
            // does not parse is corrected on load.
            PulseCount = _pulseStep.CycleCount;
            PulseTimeStr = _pulseStep.GetTime();
            RecordInterval = _pulseStep.CylePerRcrd;

            // Every row takes the window's current mode rather than its own.
            var items = _pulseStep.ListPulseItem.Select(item => new PulseItemModel9s(item) { PulseMode = PulseMode });
            PulseItems = new ObservableCollection<PulseItemModel9s>(items);
            Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
            // Keeps one blank row at the end for typing a new segment, as long as the 16-row limit
            // allows; it has no value, so the chart skips it.
            if (PulseItems.Count < 16)
            {
                PulseItems.Add(new PulseItemModel9s(new PulseSegment9()) { PulseMode = PulseMode });
            }

            // Tells LiveCharts to plot Item1 on X and Item2 on Y.
            lineSeries.Configuration = Mappers.Xy<Tuple<double, double>>()
                                              .X(point => point.Item1)
                                              .Y(point => point.Item2);
            // "N" is the standard numeric format: group separators and two decimals in the current
            // culture.
            Formatter = value => value.ToString("N");
            RefreshHeader();
            RefreshIndex();
            RefreshCycleAndTime();
            _loading = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsReadOnly)
                {
                    return;
                }

                // Checked separately from the 9999999 clamp in the setter, against the BTS limit
                // for pulse steps.
                if (_pulseCount > BTS.eCnst_MaxLoopCountInStepPulse)
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.CycleCntMustBeLessThan, BTS.eCnst_MaxLoopCountInStepPulse), Resource.error);
                    return;
                }

                // A record interval that does not parse leaves 0, which passes this check; e.g.
                // count 100 with interval "150" is rejected.
                ulong.TryParse(RecordInterval, out var cylePerRcrd);
                if (cylePerRcrd > _pulseCount)
                {
                    MessageBoxEx.ShowError(Resource.CylePerRcrdErr, Resource.error);
                    return;
                }

                var lines = PulseItems.Count;
                for (var index = 0; index < lines; index++)
                {
                    var item = PulseItems[index];
                    // The last row may be blank, since it is the spare entry row; any other row
                    // needs mode text and a width, and the error names the column header and the
                    // 1-based row.
                    if (item.pulseSegment9.HaveValue() || index != lines - 1)
                    {
                        if (string.IsNullOrWhiteSpace(item.pulseSegment9.Mode.Text))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.LineIsEmpty, colValue.Header, index + 1), Resource.error);
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(item.Width))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.LineIsEmpty, colTime.Header, index + 1), Resource.error);
                            return;
                        }
                    }
                }

                // Writes the validated values into _pulseStep before the dialog closes, so the
                // caller can read the result from PulseStep.
                ApplyParams();
                if (!IsReadOnly)
                {
                    DialogResult = true;
                }
                Close();
            }
            catch (Exception err)
            {
                // Any exception is only logged, and the window stays open.
                LogFile.LogErr(err.ToString());
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PulseMode == _pulseStep.PulseMode)//没有改变不弹窗
            {
                return;
            }
            // A mode change discards all rows, so it needs confirmation; answering No puts the
            // bound mode back to the step's mode.
            if (MessageBoxEx.Show(Resource.ChangeModeDelData, Resource.warning, this, MessageBoxButton.YesNo, MessageBoxType.Warning1) != MessageBoxResult.Yes)
            {
                PulseMode = _pulseStep.PulseMode;
                return;
            }

            // Stored at once so that a later selection of this same mode is seen as no change and
            // raises no prompt.
            _pulseStep.PulseMode = PulseMode;
            PulseItems.Clear();
            PulseItems.Add(new PulseItemModel9s(new PulseSegment9()) { PulseMode = PulseMode });
            RefreshHeader();
            RefreshMode();
            Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }

        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Cycle count or time may depend on row values and widths, so they are recalculated
            // after these two columns.
            if (e.Column == colTime || e.Column == colValue)
            {
                RefreshCycleAndTime();
            }

            // Editing the last row so that it gets a value appends a new blank row, up to 16 rows.
            if (dataGrid.SelectedIndex == dataGrid.Items.Count - 1
                && dataGrid.Items.Count < 16
                && PulseItems[dataGrid.SelectedIndex].pulseSegment9.HaveValue())
            {
                PulseItems.Add(new PulseItemModel9s(new PulseSegment9()) { PulseMode = PulseMode });
            }

            if (e.Column == colValue)
            {
                // Row 0 sets the IsUNumber flag for the whole table, true if the table is empty.
                // Editing row 0 pushes its flag to every row through SetUNumber; editing any other
                // row makes that row match row 0.
                var isUnNumber = true;
                if (PulseItems.Count > 0)
                {
                    isUnNumber = PulseItems[0].pulseSegment9.IsUNumber();
                }

                if (dataGrid.SelectedIndex == 0)
                {
                    foreach (var item in PulseItems)
                    {
                        item.pulseSegment9.SetUNumber(isUnNumber, out var _);
                        item.Refresh();
                    }
                }
                else
                {
                    var item = PulseItems[dataGrid.SelectedIndex];
                    item.pulseSegment9.SetUNumber(isUnNumber, out var _);
                    item.Refresh();
                }
            }

            // Row numbers are rebuilt after every edit because rows may have been appended.
            RefreshIndex();
            if (e.Column == colValue || e.Column == colTime)
            {
                Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
            }
        }

        private void MenuItem_Insert_Click(object sender, RoutedEventArgs e)
        {
            if (IsReadOnly)
            {
                return;
            }

            // Inserts a blank row above the selected one. With nothing selected, a row is added
            // only when the table is empty.
            if (dataGrid.SelectedItem != null)
            {
                PulseItems.Insert(dataGrid.SelectedIndex, new PulseItemModel9s(new PulseSegment9()) { PulseMode = PulseMode });
            }
            else if (PulseItems.Count == 0)
            {
                PulseItems.Insert(0, new PulseItemModel9s(new PulseSegment9()) { PulseMode = PulseMode });
            }

            RefreshIndex();
            Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
        }

        private void MenuItem_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (IsReadOnly)
            {
                return;
            }

            if (dataGrid.SelectedItems?.Count == 0)
            {
                return;
            }
            var selectedItems = dataGrid.SelectedItems;
            var deleteRows = new List<int>();

            // Row indexes are gathered first, then rows are removed from the end backwards so the
            // remaining indexes stay valid.
            foreach (PulseItemModel9s selectedItem in selectedItems)
            {
                deleteRows.Add(PulseItems.IndexOf(selectedItem));
            }

            for (var i = PulseItems.Count - 1; i >= 0; i--)
            {
                if (deleteRows.Contains(i))
                {
                    PulseItems.RemoveAt(i);
                }
            }

            RefreshIndex();
            Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
            RefreshCycleAndTime();
        }

        private void UpRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            // The spin buttons keep the count in 1..9999999, the same range the PulseCount setter
            // enforces.
            if (_pulseCount < 9999999)
            {
                _pulseCount++;
                RefreshCycleAndTime();
                Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
            }
        }

        private void DownRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (_pulseCount > 1)
            {
                _pulseCount--;
                RefreshCycleAndTime();
                Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
            }
        }

        private void RefreshHeader()
        {
            // Every header takes its unit text from the system config, so the headers are rebuilt
            // whenever the mode changes the value column's unit.
            var sysUnit = RuntimeData.SysConfig.SysUnit;
            var timeUnit = sysUnit.GetUnitStr(Unit.type.Time);
            colValue.Header = $"{BTS.Text(PulseMode)}({sysUnit.GetUnitStr(BTS.GetUnitType(PulseMode, false))})";
            colTime.Header = $"{Resource.pulseWidth}(ms.μs)";
            colVoltH.Header = $"{Resource.VoltH}({sysUnit.GetUnitStr(Unit.type.Volt)})";
            colVoltL.Header = $"{Resource.VoltL}({sysUnit.GetUnitStr(Unit.type.Volt)})";
            colUpper.Header = $"{Resource.currH}({timeUnit})";
            colLower.Header = $"{Resource.currL}({timeUnit})";
            colCutoffVolt.Header = $"{Resource.cutoffVolt}({sysUnit.GetUnitStr(Unit.type.Volt)})";
            // The chart axes copy the value and width column titles.
            axisY.Title = colValue.Header.ToString();
            axisX.Title = colTime.Header.ToString();
        }

        /// <summary>
        /// The pulse curve: each row with a value and a width (ms) holds its value for its width,
        /// the rows one after another, repeated count times.
        /// </summary>
        private ChartValues<Tuple<double, double>> GetChartPoints(List<PulseItemModel9s> items, uint count)
        {
            // Each repetition adds two points per usable row, one at the row's start time and one
            // at its end, both at the row's value. Rows (5, width 10) and (2, width 20) with count
            // 2 give (0,5),(10,5),(10,2),(30,2),(30,5),(40,5),(40,2),(60,2); the shared x values
            // draw the vertical edges.
            ChartValues<Tuple<double, double>> points = new ChartValues<Tuple<double, double>>();
            double time = 0;
            for (uint i = 0; i < count; i++)
            {
                foreach (PulseItemModel9s item in items)
                {
                    double value, width;
                    // A row whose value or width does not parse (for example the blank last row)
                    // adds no points and no time.
                    if (!double.TryParse(item.Value, out value) || !double.TryParse(item.Width, out width))
                    {
                        continue;
                    }
                    points.Add(new Tuple<double, double>(time, value));
                    time += width;
                    points.Add(new Tuple<double, double>(time, value));
                }
            }
            return points;
        }

        private void RefreshIndex()
        {
            if (PulseItems.Count == 0)
            {
                return;
            }

            for (var index = 0; index < PulseItems.Count; index++)
            {
                // Indexes are 1-based strings, rebuilt from position after inserts and deletes.
                PulseItems[index].Index = (index + 1).ToString();
            }
        }

        private void RefreshMode()
        {
            if (PulseItems.Count == 0)
            {
                return;
            }

            foreach (var item in PulseItems)
            {
                // Called after a mode change so every row shows and interprets values in the new
                // mode.
                item.PulseMode = PulseMode;
            }
        }

        private void RefreshCycleAndTime()
        {
            // Applies the current fields to the step, then reads the count and time back in their
            // corrected forms.
            ApplyParams();
            PulseCount = _pulseStep.CycleCount;
            PulseTimeStr = _pulseStep.GetTime();
        }

        public void ApplyParams()
        {
            if (_pulseStep == null)
            {
                _pulseStep = new PulseStepValue9();
            }

            _pulseStep.PulseMode = PulseMode;
            // Count mode stores the count and derives the time; time mode stores the time and
            // takes the count the step works out from it.
            if (IsCycleCountType)
            {
                _pulseStep.CycleCount = PulseCount;
                PulseTimeStr = _pulseStep.GetTime();
            }
            else
            {
                _pulseStep.SetTime(PulseTimeStr);
                PulseCount = _pulseStep.CycleCount;
            }
            _pulseStep.CylePerRcrd = RecordInterval;
            // Only rows that pass RequiredHaveValue are kept, so the blank entry row and
            // incomplete rows never reach the step.
            var temp = PulseItems.Where(item => item.pulseSegment9.RequiredHaveValue()).Select(item => item.pulseSegment9).ToList();
            _pulseStep.ListPulseItem = temp;
        }

        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Insert and delete are offered only when the window is editable and at least one row
            // is selected.
            if (!IsReadOnly && dataGrid.SelectedItems?.Count > 0)
            {
                menuInsert.IsEnabled = true;
                menuDelete.IsEnabled = true;
            }
            else
            {
                menuInsert.IsEnabled = false;
                menuDelete.IsEnabled = false;
            }
        }

        private void OnPulseTimeChanged()
        {
            // Skipped while Init assigns the initial time, because the rows and chart are not set
            // up yet.
            if (_loading)
            {
                return;
            }
            RefreshCycleAndTime();
            // The chart is rebuilt because a time change can change the cycle count.
            Points = GetChartPoints(PulseItems.ToList(), _pulseCount);
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
