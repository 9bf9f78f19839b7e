/*
 * A popup dialog for water temperature and flow that converts between stored base values and the
 * system's configured display units. It is its own DataContext, and each setter raises
 * PropertyChanged only when the value actually changes. The caller sets WaterParam before showing
 * it. Loaded reads unit labels and display strings through RuntimeData.SysConfig.SysUnit, and OK
 * converts the edited strings back through the same unit settings into a new WaterParam. The
 * caller reads the result from WaterParam after ShowDialog returns true.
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
    /// WinWaterParam.xaml 的交互逻辑
    /// </summary>
    public partial class WinWaterParam : WpfControl.Controls.WindowPopup, INotifyPropertyChanged
    {
        public WinWaterParam()
        {
            this.InitializeComponent();
            this.Loaded += WinWaterParam_Loaded;
            this.DataContext = this;
        }

        #region 属性
        /// <summary>
        /// Like StartType, it is not read in this code-behind; XAML bindings can reach it through
        /// the DataContext.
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
                this.OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        /// <summary>
        /// Carries the values in and out: it is read on Loaded and replaced by a new object on OK.
        /// </summary>
        private WaterParam _waterParam;
        public WaterParam WaterParam
        {
            get { return this._waterParam; }
            set
            {
                if (object.Equals(this._waterParam, value))
                    return;
                this._waterParam = value;
                this.OnPropertyChanged(nameof(WaterParam));
            }
        }

        private WinStartType _startType;
        public WinStartType StartType
        {
            get { return this._startType; }
            set
            {
                if (this._startType == value)
                    return;
                this._startType = value;
                this.OnPropertyChanged(nameof(StartType));
            }
        }

        /// <summary>
        /// Temp and Flow are the user-edited strings in display units; TempUnit and FlowUnit are
        /// the labels set on Loaded.
        /// </summary>
        private string _temp;
        public string Temp
        {
            get { return this._temp; }
            set
            {
                if (string.Equals(this._temp, value, StringComparison.Ordinal))
                    return;
                this._temp = value;
                this.OnPropertyChanged(nameof(Temp));
            }
        }

        private string _flow;
        public string Flow
        {
            get { return this._flow; }
            set
            {
                if (string.Equals(this._flow, value, StringComparison.Ordinal))
                    return;
                this._flow = value;
                this.OnPropertyChanged(nameof(Flow));
            }
        }

        private string _tempUnit;
        public string TempUnit
        {
            get { return this._tempUnit; }
            set
            {
                if (string.Equals(this._tempUnit, value, StringComparison.Ordinal))
                    return;
                this._tempUnit = value;
                this.OnPropertyChanged(nameof(TempUnit));
            }
        }

        private string _flowUnit;
        public string FlowUnit
        {
            get { return this._flowUnit; }
            set
            {
                if (string.Equals(this._flowUnit, value, StringComparison.Ordinal))
                    return;
                this._flowUnit = value;
                this.OnPropertyChanged(nameof(FlowUnit));
            }
        }
        #endregion

        #region 方法
        private void WinWaterParam_Loaded(object sender, RoutedEventArgs e)
        {
            // Unit labels come from the global system unit configuration at load time, not from
            // WaterParam.
            this.TempUnit = RuntimeData.SysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
            this.FlowUnit = RuntimeData.SysConfig.SysUnit.GetUnitStr(Unit.type.Flow);
            if (this._waterParam != null)
            {
                // Temperature goes through the dedicated temperature formatter from its string
                // form. Flow uses the generic formatter with 0 decimals, so it is shown as a whole
                // number.
                Temp = RuntimeData.SysConfig.SysUnit.ToDisplayTempStr(this._waterParam.WaterTemp.ToString(), true);
                this.Flow = RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(this._waterParam.WaterFlow, Unit.type.Flow, decimalNum: 0);
            }
        }

        /// <summary>
        /// 确定按钮按下事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件</param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Only null or empty text is rejected here; whitespace-only text goes on to
            // ToBaseValue.
            if (string.IsNullOrEmpty(this.Temp))
            {
                MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.temp), Common.Resource.Resource.error);
                return;
            }
            if (string.IsNullOrEmpty(this.Flow))
            {
                MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.flow), Common.Resource.Resource.error);
                return;
            }
            // A new WaterParam replaces the field, so the object the caller passed in is not
            // modified. The field is set directly and raises no PropertyChanged.
            this._waterParam = new WaterParam();
            // The conversion uses the current system units, the same ones Loaded used for display,
            // turning the edited display values into base values stored as float.
            this._waterParam.WaterTemp = (float)RuntimeData.SysConfig.SysUnit.ToBaseValue(Temp, Unit.type.Temp);
            this._waterParam.WaterFlow = (float)RuntimeData.SysConfig.SysUnit.ToBaseValue(Flow, Unit.type.Flow);
            // The system unit object is attached to the result along with the converted values.
            this._waterParam.SysUnt = RuntimeData.SysConfig.SysUnit;
            // DialogResult may only be set on a window opened with ShowDialog; WPF throws
            // otherwise.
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
            // Cancel leaves WaterParam as it was passed in.
            this.DialogResult = false;
            this.Close();
        }

        #region INotifyPropertyChanged成员
        /// <summary>
        /// NonSerialized applies to the event's backing delegate field, keeping subscribers out of
        /// any serialization of the window's fields.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Setters pass names through nameof, so renaming a property keeps its notification name in
        /// step.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #endregion
    }
}
