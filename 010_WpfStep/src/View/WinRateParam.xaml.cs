/*
 * A popup dialog that edits a rate, made of an amount change and a time span, for voltage, force
 * or temperature. The window is its own DataContext and raises PropertyChanged from each setter,
 * so XAML binds straight to these properties. The caller sets UnitType and RateParam before
 * showing it; on Loaded the window picks labels and a title from UnitType and formats the stored
 * value and time into editable strings. OK validates both strings, builds a fresh RateParam and
 * closes with DialogResult true, after which the caller reads RateParam back; Cancel closes with
 * false.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Common;
using WpfControl.Utils;
using WpfCommon;

namespace WpfStep.View
{
    /// <summary>
    /// WinRateParam.xaml 的交互逻辑
    /// </summary>
    public partial class WinRateParam : WpfControl.Controls.WindowPopup, INotifyPropertyChanged
    {
        public WinRateParam()
        {
            this.InitializeComponent();
            this.Loaded += WinRateParam_Loaded;
            this.DataContext = this;
        }

        #region 属性
        /// <summary>
        /// Not read in this code-behind; because DataContext is the window itself, XAML bindings
        /// can reach it.
        /// </summary>
        private bool _isReadOnly = false;
        public bool IsReadOnly
        {
            get { return this._isReadOnly; }
            set
            {
                if (this._isReadOnly == value)
                    return;
                this._isReadOnly = value;
                this.OnPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// Input and output of the dialog: it is read on Loaded to fill the fields and replaced
        /// with a new instance on OK.
        /// </summary>
        private RateParam _rateParam;
        public RateParam RateParam
        {
            get { return this._rateParam; }
            set
            {
                // object.Equals skips the notification when the same reference, or a value
                // RateParam's Equals treats as equal, is set again.
                if (object.Equals(this._rateParam, value))
                    return;
                this._rateParam = value;
                this.OnPropertyChanged("RateParam");
            }
        }

        /// <summary>
        /// Defaults to Volt. It must be set before Loaded, because Loaded and OK both branch on it
        /// and a later change does not refresh the labels.
        /// </summary>
        private Unit.type _unitType = Unit.type.Volt;
        public Unit.type UnitType
        {
            get { return this._unitType; }
            set
            {
                if (this._unitType == value)
                    return;
                this._unitType = value;
                this.OnPropertyChanged("UnitType");
            }
        }

        /// <summary>
        /// Like IsReadOnly, it is not read in this code-behind.
        /// </summary>
        private WinStartType _startType;
        public WinStartType StartType
        {
            get { return this._startType; }
            set
            {
                if (this._startType == value)
                    return;
                this._startType = value;
                this.OnPropertyChanged("StartType");
            }
        }

        private string _winTitle = string.Empty;
        public string WinTitle
        {
            get { return this._winTitle; }
            set
            {
                // The ordinal comparison means only an exact text change raises PropertyChanged,
                // so bindings are not notified about unchanged strings.
                if (string.Equals(this._winTitle, value, StringComparison.Ordinal))
                    return;
                this._winTitle = value;
                this.OnPropertyChanged("WinTitle");
            }
        }

        private string _paramTitle;
        public string ParamTitle
        {
            get { return this._paramTitle; }
            set
            {
                if (string.Equals(this._paramTitle, value, StringComparison.Ordinal))
                    return;
                this._paramTitle = value;
                this.OnPropertyChanged("ParamTitle");
            }
        }

        private string _paramUnit;
        public string ParamUnit
        {
            get { return this._paramUnit; }
            set
            {
                if (string.Equals(this._paramUnit, value, StringComparison.Ordinal))
                    return;
                this._paramUnit = value;
                this.OnPropertyChanged("ParamUnit");
            }
        }

        /// <summary>
        /// Param and Time hold the text the user edits, in display form; they are converted to base
        /// values only on OK.
        /// </summary>
        private string _param;
        public string Param
        {
            get { return this._param; }
            set
            {
                if (string.Equals(this._param, value, StringComparison.Ordinal))
                    return;
                this._param = value;
                this.OnPropertyChanged("Param");
            }
        }

        private string _time;
        public string Time
        {
            get { return this._time; }
            set
            {
                if (string.Equals(this._time, value, StringComparison.Ordinal))
                    return;
                this._time = value;
                this.OnPropertyChanged("Time");
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinRateParam_Loaded(object sender, RoutedEventArgs e)
        {
            // Any unit type other than Volt or Force is treated as temperature and gets ΔT, ℃ and the
            // temperature-rate title.
            if (this._unitType == Unit.type.Volt)
            {
                this.ParamTitle = "ΔV";
                this.ParamUnit = "V";
                this.WinTitle = Common.Resource.Resource.VoltRate;
            }
            else if (this._unitType == Unit.type.Force)
            {
                this.ParamTitle = "ΔF";
                this.ParamUnit = "N";
                this.WinTitle = Common.Resource.Resource.ExPressRate;
            }
            else
            {
                this.ParamTitle = "ΔT";
                this.ParamUnit = "℃";
                this.WinTitle = Common.Resource.Resource.TempRate;
            }

            // With no RateParam supplied, Param and Time stay null, and OK rejects them until the
            // user types values.
            if (this._rateParam != null)
            {
                // Stored values are shown with the decimals they have (the time in whole seconds),
                // using the same unit index that OkButton_Click converts back from.
                if (this._unitType == Unit.type.Volt)
                    this.Param = SystemUnit.ToDisplayValueStr(this._rateParam.Value, Unit.UnitIndex.V, decimalNum: -1);
                else if (this._unitType == Unit.type.Force)
                    this.Param = SystemUnit.ToDisplayValueStr(this._rateParam.Value, Unit.UnitIndex.N, decimalNum: -1);
                else
                    this.Param = SystemUnit.ToDisplayValueStr(this._rateParam.Value, Unit.UnitIndex.DegC, decimalNum: -1);
                // The time always uses seconds with 0 decimals, whatever the UnitType.
                this.Time = SystemUnit.ToDisplayValueStr(this._rateParam.Time, Unit.UnitIndex.s, decimalNum: 0);
            }
        }

        /// <summary>
        /// 确定按钮按下事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件</param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Blank or whitespace-only input stops here with an error naming the field through
            // ParamTitle (for example ΔV), and the window stays open.
            if (string.IsNullOrWhiteSpace(this.Param))
            {
                MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.empty, this.ParamTitle), Common.Resource.Resource.error);
                return;
            }
            if (string.IsNullOrWhiteSpace(this.Time))
            {
                MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.empty, "Δt"), Common.Resource.Resource.error);
                return;
            }
            // A new RateParam is created instead of editing the one passed in, so the caller's
            // object is left unchanged and the caller must read RateParam afterwards. The field is
            // assigned directly, so no PropertyChanged is raised.
            this._rateParam = new RateParam(this._unitType);
            // ToBaseValue's double result is narrowed to float for storage.
            if (this._unitType == Unit.type.Volt)
                this._rateParam.Value = (float)SystemUnit.ToBaseValue(this.Param, Unit.UnitIndex.V);
            else if (this._unitType == Unit.type.Force)
                this._rateParam.Value = (float)SystemUnit.ToBaseValue(this.Param, Unit.UnitIndex.N);
            else
                this._rateParam.Value = (float)SystemUnit.ToBaseValue(this.Param, Unit.UnitIndex.DegC);
            // The cast to uint drops any fractional part of the converted seconds; for example,
            // 2.7 becomes 2.
            this._rateParam.Time = (uint)SystemUnit.ToBaseValue(this.Time, Unit.UnitIndex.s);

            // ShowDialog returns this value to the caller. The window must be opened with
            // ShowDialog, because WPF throws if DialogResult is set on a window shown any other
            // way.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 取消按钮按下事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // A false result tells the caller to ignore RateParam, which still holds whatever was
            // passed in.
            this.DialogResult = false;
            this.Close();
        }

        #region INotifyPropertyChanged成员
        /// <summary>
        /// NonSerialized targets the event's backing delegate field, so subscribers are left out if
        /// the window's fields are serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional invoke does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Setters pass the property name as a string literal, which must match the bound property
        /// name exactly or bindings will not update.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #endregion
    }
}
