/*
 * Runs a dialog that edits a pulse step: a grid of PulseItemModel rows (level and width), a cycle
 * count, high and low voltage text, and a chart of the resulting waveform. The constructor copies
 * a PulseStep into display units and numbered rows, then appends one blank row for typing. Grid
 * edits, insert and delete renumber the rows, and those actions plus every count change rebuild
 * the chart through GetChartPoints. The window is its own DataContext, so its properties reach the
 * bindings through PropertyChanged. OK validates the inputs before closing, and GetPulseItems
 * returns only the complete rows.
 */
using Common;
using Common.Resource;
using LiveCharts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WpfCommon.Helpers;
using WpfControl.Utils;
using static Common.PulseStep;

namespace WpfStep.View
{
    /// <summary>
    /// WinPulseSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WinPulseSetting : INotifyPropertyChanged
    {
        private WpfCommon.WinStartType myStart;

        public WpfCommon.WinStartType StartType
        {
            get { return myStart; }
            set
            {
                if (myStart == value)
                {
                    return;
                }

                myStart = value;

                NotifyOfPropertyChange(() => StartType);
            }
        }


        /// <summary>
        /// When true, insert and delete do nothing, and OK closes without setting DialogResult to
        /// true.
        /// </summary>
        private bool myReadOnly;

        public bool isReadOnly
        {
            get { return myReadOnly; }
            set
            {
                if (myReadOnly == value)
                {
                    return;
                }

                myReadOnly = value;

                NotifyOfPropertyChange(() => isReadOnly);
            }
        }


        /// <summary>
        /// Starts as an empty collection so a dialog opened without a step still has a list to
        /// append the blank row to.
        /// </summary>
        private ObservableCollection<PulseItemModel> myPulseItems = new ObservableCollection<PulseItemModel>();
        public ObservableCollection<PulseItemModel> PulseItems
        {
            get { return myPulseItems; }
            set
            {
                if (Equals(PulseItems, value))
                {
                    return;
                }
                myPulseItems = value;

                NotifyOfPropertyChange(() => PulseItems);
            }
        }


        /// <summary>
        /// Every value of the enum, in declaration order, exposed as a list for binding.
        /// </summary>
        public PulseStep.type[] PulseTypes { get; } = (PulseStep.type[])Enum.GetValues(typeof(PulseStep.type));

        private PulseStep.type myPulseType;

        public PulseStep.type PulseType
        {
            get { return myPulseType; }
            set
            {
                if (myPulseType == value)
                {
                    return;
                }

                myPulseType = value;

                NotifyOfPropertyChange(() => PulseType);
            }
        }

        /// <summary>
        /// Starts at 1 so a dialog opened without a step still has a valid cycle count.
        /// </summary>
        private uint myValue = 1;

        /// <summary>
        /// Numeric cycle count. Its setter is private and also raises PulseCount, the text form, so
        /// both bindings stay in step.
        /// </summary>
        public uint pulseCount
        {
            get { return myValue; }
            private set
            {
                if (myValue == value)
                {
                    return;
                }
                myValue = value;
                NotifyOfPropertyChange(() => PulseCount);
                NotifyOfPropertyChange(() => pulseCount);
            }
        }


        public string PulseCount
        {
            get
            {
                return pulseCount.ToString();
            }
            set
            {
                if (string.Equals(PulseCount, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Clamps into 1..9,999,999, so "0" becomes 1 and "12345678" becomes 9999999. Text
                // that uint cannot parse, such as "-3" or "abc", leaves the count and the chart
                // unchanged.
                if (uint.TryParse(value, out uint result))
                {

                    if (result < 1)
                    {
                        result = 1;
                    }
                    else if (result > 9999999)
                    {
                        result = 9999999;
                    }
                    pulseCount = result;

                    Points = GetChartPoints(PulseItems.ToList(), pulseCount);
                }

                // This is raised even after a failed parse, so the box reverts to the current
                // count's text.
                NotifyOfPropertyChange(() => PulseCount);
            }
        }


        private string myVoltH;

        public string VoltH
        {
            get { return myVoltH; }
            set
            {
                if (string.Equals(myVoltH, value, StringComparison.Ordinal))
                {
                    return;
                }
                myVoltH = value;
                NotifyOfPropertyChange(() => VoltH);
            }
        }


        private string myVoltL;

        public string VoltL
        {
            get { return myVoltL; }
            set
            {
                if (string.Equals(myVoltL, value, StringComparison.Ordinal))
                {
                    return;
                }
                myVoltL = value;
                NotifyOfPropertyChange(() => VoltL);
            }
        }

        private string myVoltUnit;

        public string VoltUnit
        {
            get { return myVoltUnit; }
            set
            {
                if (string.Equals(myVoltUnit, value, StringComparison.Ordinal))
                {
                    return;
                }
                myVoltUnit = value;
                NotifyOfPropertyChange(() => VoltUnit);
            }
        }



        /// <summary>
        /// Chart points as (time in ms, level) pairs, replaced as a whole list on each rebuild
        /// rather than edited in place.
        /// </summary>
        private ChartValues<Tuple<double, double>> myPoints;

        public ChartValues<Tuple<double, double>> Points
        {
            get { return myPoints; }
            private set
            {
                if (Equals(Points, value))
                {
                    return;
                }
                myPoints = value;
                NotifyOfPropertyChange(() => Points);
            }
        }

        private Func<double, string> myFormatter;

        public Func<double, string> Formatter
        {
            get { return myFormatter; }
            set
            {
                if (Equals(Formatter, value))
                {
                    return;
                }
                myFormatter = value;
                NotifyOfPropertyChange(() => Formatter);
            }
        }


        /// <summary>
        /// A null step opens an empty editor set to CURR; otherwise the step's type, cycle,
        /// voltages and pulses are loaded.
        /// </summary>
        public WinPulseSetting(PulseStep pulseStep)
        {
            InitializeComponent();
            if (pulseStep == null)
            {
                PulseType = PulseStep.type.CURR;
            }
            else
            {
                var sysUnit = WpfCommon.RuntimeData.SysConfig.SysUnit;

                PulseType = pulseStep.PulseType;
                pulseCount = (uint)pulseStep.Cycle;

                // Levels are converted for display with the unit matching the pulse type; any
                // other type passes noType.
                var unitType = Unit.type.noType;
                switch (pulseStep.PulseType)
                {
                    case PulseStep.type.CURR:
                        unitType = Unit.type.Curr;
                        break;
                    case PulseStep.type.POW:
                        unitType = Unit.type.Pow;
                        break;
                }
                int intIndex = 1;
                // Select is lazy: intIndex increments only when the ObservableCollection below
                // enumerates the sequence, which numbers the loaded rows 1, 2, 3 in order.
                var itemsSource = pulseStep.ListPulse.Select((item) =>
                {
                    var pulseItem = new PulseItemModel()
                    {
                        Value = sysUnit.ToDisplayValue(item.Value, unitType),
                        Time = item.PulseTime
                    };
                    pulseItem.Index = (intIndex++).ToString();

                    return pulseItem;

                });

                VoltH = (WpfCommon.RuntimeData.SysConfig.SysUnit.ToDisplayVoltStr(pulseStep.VoltH, true));
                VoltL = (WpfCommon.RuntimeData.SysConfig.SysUnit.ToDisplayVoltStr(pulseStep.VoltL, true));

                PulseItems = new ObservableCollection<PulseItemModel>(itemsSource);
                Points = GetChartPoints(PulseItems.ToList(), pulseCount);
            }

            VoltUnit = WpfCommon.RuntimeData.SysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            //加一个空的，有利于输入
            PulseItems.Add(new PulseItemModel());

            // Maps each tuple to chart coordinates, with Item1 (time) on X and Item2 (level) on Y.
            lineSeries.Configuration = LiveCharts.Configurations.Mappers.Xy<Tuple<double, double>>()
                .X(point => point.Item1)
                .Y(point => point.Item2);

            // "N" formats axis labels as numbers with group separators and the culture's default
            // decimals, for example 1234.5 as 1,234.50 under en-US.
            Formatter = value => value.ToString("N");
            RefreshHeader();
            DataContext = this;
            this.Loaded += WinPulseSetting_Loaded;
        }

        /// <summary>
        /// The time column header and X axis title are set once the window has loaded. The value
        /// column and Y axis follow the pulse type through RefreshHeader.
        /// </summary>
        private void WinPulseSetting_Loaded(object sender, RoutedEventArgs e)
        {
            this.colTime.Header = $"{Resource.pulseWidth}({Resource.hourMinSecMs})";
            axisX.Title = $"{Resource.pulseWidth}(ms)";
        }

        private void MenuItem_Insert_Click(object sender, RoutedEventArgs e)
        {
            if (isReadOnly)
            {
                return;
            }
            // Inserts a blank row above the selected one. With nothing selected, a row is added
            // only when the list is empty; otherwise the click just renumbers and redraws.
            if (dataGrid.SelectedItem != null)
            {
                PulseItems.Insert(dataGrid.SelectedIndex, new PulseItemModel());
            }
            else if (PulseItems.Count == 0)
            {
                PulseItems.Insert(0, new PulseItemModel());
            }

            RefreshIndex();

            Points = GetChartPoints(PulseItems.ToList(), pulseCount);
        }


        private void MenuItem_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (isReadOnly)
            {
                return;
            }
            if (dataGrid.SelectedItems?.Count == 0)
            {
                return;
            }

            var collection = dataGrid.SelectedItems;

            // All positions are collected before any removal, so each one refers to the list as it
            // stood when the click began.
            List<int> indexLst = new List<int>();
            foreach (var item in collection)
            {
                indexLst.Add(PulseItems.IndexOf(item as PulseItemModel));
            }

            // Removal runs from the highest index down, so removing a row does not shift the lower
            // positions still to be checked.
            for (int i = PulseItems.Count - 1; i >= 0; i--)
            {
                if (indexLst.Contains(i))
                {
                    PulseItems.RemoveAt(i);
                }
            }


            RefreshIndex();
            Points = GetChartPoints(PulseItems.ToList(), pulseCount);
        }



        /// <summary>
        /// Returns only rows that have a non-blank Index, a level and a width, which leaves out the
        /// trailing blank row and any half-filled rows. The returned objects are the grid's own row
        /// instances.
        /// </summary>
        public List<PulseItemModel> GetPulseItems()
        {
            var items = new List<PulseItemModel>();
            foreach (var item in PulseItems)
            {
                if(item.Index==null)
                {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(item.Index))
                {
                    continue;
                }
                if (!item.Value.HasValue)
                {
                    continue;
                }

                if (!item.Time.HasValue)
                {
                    continue;
                }
                items.Add(item);
            }

            return items;
        }


        /// <summary>
        /// The count steps by one within 1..9,999,999, the same bounds as typed input, and each
        /// step redraws the chart.
        /// </summary>
        private void UpRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (pulseCount < 9999999)
            {
                pulseCount++;

                Points = GetChartPoints(PulseItems.ToList(), pulseCount);
            }
        }

        private void DownRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (pulseCount > 1)
            {
                pulseCount--;

                Points = GetChartPoints(PulseItems.ToList(), pulseCount);
            }
        }


        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshHeader();
        }

        /// <summary>
        /// Sets the value column header and Y axis title from the current pulse type. A type other
        /// than CURR or POW leaves them as they were.
        /// </summary>
        private void RefreshHeader()
        {
            var sysUnit = WpfCommon.RuntimeData.SysConfig.SysUnit;
            switch (PulseType)
            {
                case PulseStep.type.CURR:
                    colValue.Header = $"{Resource.value}({sysUnit.GetUnitStr(Unit.type.Curr)})";
                    axisY.Title = $"{Resource.curr}({sysUnit.GetUnitStr(Unit.type.Curr)})";
                    break;
                case PulseStep.type.POW:
                    colValue.Header = $"{Resource.value}({sysUnit.GetUnitStr(Unit.type.Pow)})";
                    axisY.Title = $"{Resource.pow}({sysUnit.GetUnitStr(Unit.type.Pow)})";
                    break;

            }
        }


        /// <summary>
        /// Numbers come from the row's position, not from a count of complete rows, so incomplete
        /// rows leave gaps: rows [complete, blank, complete] become "1", "", "3". A blank Index
        /// also keeps the row out of GetPulseItems.
        /// </summary>
        private void RefreshIndex()
        {
            if (PulseItems.Count == 0)
            {
                return;
            }

            for (int j = 0; j < PulseItems.Count; j++)
            {
                if (PulseItems[j].Value.HasValue && PulseItems[j].Time.HasValue)
                {
                    PulseItems[j].Index = (j + 1).ToString();
                }
                else
                {
                    PulseItems[j].Index = "";
                }
            }
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }

        /// <summary>
        /// The pulse curve: each complete row holds its value for its width (ms), the rows one
        /// after another, repeated count times.
        /// </summary>
        internal static ChartValues<Tuple<double, double>> GetChartPoints(List<PulseItemModel> items, uint count)
        {
            ChartValues<Tuple<double, double>> points = new ChartValues<Tuple<double, double>>();
            // Time accumulates across rows and repeats. For rows (5, 10 ms) and (2, 20 ms) with
            // count 2, the points are (0,5),(10,5),(10,2),(30,2),(30,5),(40,5),(40,2),(60,2). Each
            // row contributes two points that draw a flat step, and repeated times form the
            // vertical edges. Incomplete rows are skipped, and a count of 0 or no complete row
            // gives an empty list.
            double time = 0;
            for (uint i = 0; i < count; i++)
            {
                foreach (PulseItemModel item in items)
                {
                    if (!item.Value.HasValue || !item.Time.HasValue)
                    {
                        continue;
                    }
                    points.Add(new Tuple<double, double>(time, item.Value.Value));
                    time += item.Time.Value;
                    points.Add(new Tuple<double, double>(time, item.Value.Value));
                }
            }
            return points;
        }

        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // When ParamGridEdit.EndEdit returns false, nothing else runs: no row is added and the
            // chart is not redrawn.
            if (!ParamGridEdit.EndEdit(e))
            {
                return;
            }

            // Editing the last row appends a new blank one, which keeps an empty row at the bottom
            // for the next entry.
            if (dataGrid.SelectedIndex == dataGrid.Items.Count - 1)
            {
                PulseItems.Add(new PulseItemModel());
            }

            RefreshIndex();
            Points = GetChartPoints(PulseItems.ToList(), pulseCount);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The checks run in order and stop at the first failure: at least one complete
                // row, then a count, then both voltages.
                if (GetPulseItems().Count <= 0)
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.pulseValue));
                    return;
                }

                if (string.IsNullOrWhiteSpace(PulseCount))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.pulseCount));
                    return;
                }

                if (string.IsNullOrWhiteSpace(VoltH))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.VoltH));
                    return;
                }

                if (string.IsNullOrWhiteSpace(VoltL))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.VoltL));
                    return;
                }

                // double.Parse throws on text that is not a number. The catch below logs the
                // exception and shows its message, and the window stays open.
                var lower = double.Parse(VoltL);
                var upper = double.Parse(VoltH);
                // Equal voltages are rejected too, because the low voltage must be strictly below
                // the high one.
                if (lower >= upper)
                {
                    MessageBoxEx.ShowError(Resource.upperMustLargeThanLower);
                    return;
                }

                // A read-only dialog closes without setting DialogResult to true, so only editable
                // sessions report acceptance.
                if (!isReadOnly)
                {
                    this.DialogResult = true;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                MessageBoxEx.ShowError(ex.Message);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }



        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyOfPropertyChange(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Shared property-name helper, the same as in the row models: a lambda that is not a plain
        /// member access raises nothing.
        /// </summary>
        protected void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            var member = property.Body as MemberExpression;
            if (member == null)
            {
                return;
            }
            NotifyOfPropertyChange(new PropertyChangedEventArgs(member.Member.Name));
        }
        #endregion


    }
}
