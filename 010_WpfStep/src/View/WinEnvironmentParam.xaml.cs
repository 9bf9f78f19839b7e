/*
 * Popup dialog for viewing and editing the five values of an EnvironmentParam: Temp, Flow, Press,
 * AirPress and Bar. On load it builds one EnvironmentData row per EnvironmentParam.Type. If Param
 * was set beforehand, it fills each row with that value converted to the display unit of
 * RuntimeData.SysConfig.SysUnit. OK converts every non-blank row back to base units into a new
 * EnvironmentParam, shows an error if the result is empty, stamps it with the unit system and
 * EditType, and closes with DialogResult true. Cancel closes with false and leaves Param
 * untouched.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using WpfControl.Utils;
using WpfControl.Controls;
using WpfCommon;
using Common.Resource;
using Common;

namespace WpfStep.View
{
    /// <summary>
    /// WinEnvironmentParam.xaml 的交互逻辑
    /// </summary>
    public partial class WinEnvironmentParam : WindowPopup, INotifyPropertyChanged
    {
        #region 属性
        private bool _isReadOnly;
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
        /// Input and output of the dialog: the caller sets it before showing to prefill the rows,
        /// and reads it after a true DialogResult. OK assigns the backing field directly, so no
        /// PropertyChanged is raised for the new object.
        /// </summary>
        private EnvironmentParam _param;
        public EnvironmentParam Param
        {
            get { return this._param; }
            set
            {
                if (Equals(this._param, value))
                    return;
                this._param = value;
                this.OnPropertyChanged(nameof(Param));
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

        ObservableCollection<EnvironmentData> _environmentData;
        public ObservableCollection<EnvironmentData> EnvironmentData
        {
            get { return _environmentData; }
            set
            {
                if (Equals(this.EnvironmentData, value))
                    return;
                this._environmentData = value;
                this.OnPropertyChanged(nameof(EnvironmentData));
            }
        }

        /// <summary>
        /// Copied into the result's EditSrc when OK succeeds.
        /// </summary>
        private BmsTriggerSendSignal.SrcType _editSrc;
        public BmsTriggerSendSignal.SrcType EditType
        {
            get { return this._editSrc; }
            set
            {
                if (this._editSrc == value)
                    return;
                this._editSrc = value;
                this.OnPropertyChanged(nameof(EditType));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region 构造函数
        public WinEnvironmentParam()
        {
            InitializeComponent();
            // Rows are built on Loaded rather than here, so a Param assigned after construction is
            // still shown.
            this.Loaded += WinEnvironmentParam_Loaded;
            // The window is its own binding source, so XAML bindings resolve against the
            // properties above.
            this.DataContext = this;
        }
        #endregion

        #region 方法
        #region Loaded
        void WinEnvironmentParam_Loaded(object sender, RoutedEventArgs e)
        {
            this.EnvironmentData = new ObservableCollection<EnvironmentData>();
            // Row i gets Key (Type)i, so each row's index equals its enum's integer value; every
            // lookup below of the form EnvironmentData[(int)Type.X] depends on this order.
            for(int i = 0; i < 5; i++)
            {
                this.EnvironmentData.Add(new EnvironmentData() { Key = (EnvironmentParam.Type)i });
            }
            // With no Param, all rows keep their default Value and the dialog opens blank.
            if (Param != null)
            {
                this.EnvironmentData[(int)EnvironmentParam.Type.Temp].Value = RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(Param.Temp, EnvironmentParam.GetUnit(EnvironmentParam.Type.Temp));
                this.EnvironmentData[(int)EnvironmentParam.Type.Flow].Value = RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(Param.Flow, EnvironmentParam.GetUnit(EnvironmentParam.Type.Flow));
                this.EnvironmentData[(int)EnvironmentParam.Type.Press].Value = RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(Param.Press, EnvironmentParam.GetUnit(EnvironmentParam.Type.Press));
                this.EnvironmentData[(int)EnvironmentParam.Type.AirPress].Value = RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(Param.AirPress, EnvironmentParam.GetUnit(EnvironmentParam.Type.AirPress));
                this.EnvironmentData[(int)EnvironmentParam.Type.Bar].Value = RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(Param.Bar, EnvironmentParam.GetUnit(EnvironmentParam.Type.Bar));
            }
        }
        #endregion

        #region 保存
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // A fresh object is built on every OK, so a row left blank leaves that field at its
            // default instead of keeping the previous Param's value.
            this._param = new EnvironmentParam();
            EnvironmentData data = EnvironmentData[(int)EnvironmentParam.Type.Temp];
            // Null, empty or whitespace-only input such as "  " is skipped; anything else is
            // passed to ToBaseValueStr for conversion from the display unit.
            if (!string.IsNullOrWhiteSpace(data.Value))
            {
                this._param.Temp = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(data.Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Temp));
            }
            data = EnvironmentData[(int)EnvironmentParam.Type.Flow];
            if (!string.IsNullOrWhiteSpace(data.Value))
            {
                this._param.Flow = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(data.Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Flow));
            }
            data = EnvironmentData[(int)EnvironmentParam.Type.Press];
            if (!string.IsNullOrWhiteSpace(data.Value))
            {
                this._param.Press = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(data.Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Press));
            }
            data = EnvironmentData[(int)EnvironmentParam.Type.AirPress];
            if (!string.IsNullOrWhiteSpace(data.Value))
            {
                this._param.AirPress = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(data.Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.AirPress));
            }
            data = EnvironmentData[(int)EnvironmentParam.Type.Bar];
            if (!string.IsNullOrWhiteSpace(data.Value))
            {
                this._param.Bar = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(data.Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Bar));
            }
            // The dialog stays open after this error, DialogResult is not set, and _param keeps
            // the partly built empty object.
            if (this._param.IsEmpty)
            {
                MessageBoxEx.ShowError(Resource.valueEmpty, Resource.error);
                return;
            }
            // Records which unit system the base values were converted with.
            this._param.SysUnit = RuntimeData.SysConfig.SysUnit;
            this._param.EditSrc = this._editSrc;
            // Setting DialogResult to true makes the caller's ShowDialog return true, which
            // signals that Param now holds the edited values.
            this.DialogResult = true;
            this.Close();
        }
        #endregion

        #region 取消
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // _param is not touched here, so the caller still sees the Param it passed in.
            this.DialogResult = false;
            this.Close();
        }
        #endregion
        #endregion
    }
}
