/*
 * Implements a popup dialog for cycle internal-resistance settings. It has three text inputs
 * (IrValue, MainAuxDiffVolt, AuxDiffVolt) and a fixed grid of five current ranges, each with a low
 * current, a high current and a resistance. The caller sets CurrSection before the window loads.
 * Win_Loaded builds the rows, converts stored base values into display-unit text, and only then
 * binds the window to itself. OkButton_Click validates the inputs, converts the complete rows back
 * into a new CycleIRCurrSection, stores it in the CurrSection backing field and closes. Every unit
 * string and conversion goes through the shared runtime SysConfig.
 */
using Common.Resource;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfControl.Controls;
using WpfControl.Utils;

namespace WpfStep.View
{
    /// <summary>
    /// WinCycleIR.xaml 的交互逻辑
    /// </summary>
    public partial class WinCycleIR : WindowPopup, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event to a local so that an unsubscribe between the null check and the call
        /// cannot leave a null delegate to invoke.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private WpfCommon.WinStartType _StartType;

        /// <summary>
        /// 启动类型设置
        /// </summary>
        public WpfCommon.WinStartType StartType
        {
            get { return _StartType; }
            set
            {
                if (_StartType == value) return;
                _StartType = value;
                OnPropertyChanged(nameof(StartType));
            }
        }

        private bool _IsReadOnly;

        /// <summary>
        /// 只读属性
        /// </summary>
        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set
            {
                if (_IsReadOnly == value) return;
                _IsReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        /// <summary>
        /// Captured once when the window is constructed; all unit labels and value conversions in
        /// this window use its SysUnit.
        /// </summary>
        private Common.SysConfigParam _sysConfig = WpfCommon.RuntimeData.SysConfig;

        /// <summary>
        /// When true, OK accepts an empty MainAuxDiffVolt and AuxDiffVolt; IrValue is required
        /// either way.
        /// </summary>
        private bool _enalbeCycleIRSingleParam;

        private string _IrValue;

        /// <summary>
        /// 内阻值
        /// </summary>
        public string IrValue
        {
            get { return _IrValue; }
            set
            {
                // Ordinal text comparison, so assigning identical text raises no notification,
                // while null to empty string does count as a change.
                if (!string.Equals(_IrValue, value, StringComparison.Ordinal))
                {
                    _IrValue = value;
                    OnPropertyChanged(nameof(IrValue));
                }
            }
        }

        private string _AuxDiffVolt;

        /// <summary>
        /// 辅助电压差
        /// </summary>
        public string AuxDiffVolt
        {
            get { return _AuxDiffVolt; }
            set
            {
                if (!string.Equals(_AuxDiffVolt, value, StringComparison.Ordinal))
                {
                    _AuxDiffVolt = value;
                    OnPropertyChanged(nameof(AuxDiffVolt));
                }
            }
        }

        private string _MainAuxDiffVolt;

        /// <summary>
        /// 主辅电压差
        /// </summary>
        public string MainAuxDiffVolt
        {
            get { return _MainAuxDiffVolt; }
            set
            {
                if (!string.Equals(_MainAuxDiffVolt, value, StringComparison.Ordinal))
                {
                    _MainAuxDiffVolt = value;
                    OnPropertyChanged(nameof(MainAuxDiffVolt));
                }
            }
        }

        private string _DiffCurr;

        /// <summary>
        /// 电流差
        /// </summary>
        public string DiffCurr
        {
            get { return _DiffCurr; }
            set
            {
                if (!string.Equals(_DiffCurr, value, StringComparison.Ordinal))
                {
                    _DiffCurr = value;
                    OnPropertyChanged(nameof(DiffCurr));
                }
            }
        }


        private string _IRUnit;

        /// <summary>
        /// 电阻单位
        /// </summary>
        public string IRUnit
        {
            get { return _IRUnit; }
            set
            {
                if (!string.Equals(_IRUnit, value, StringComparison.Ordinal))
                {
                    _IRUnit = value;
                    OnPropertyChanged(nameof(IRUnit));
                }
            }
        }

        private string _AuxDiffVoltUnit;

        /// <summary>
        /// 辅助电压差单位
        /// </summary>
        public string AuxDiffVoltUnit
        {
            get { return _AuxDiffVoltUnit; }
            set
            {
                if (!string.Equals(_AuxDiffVoltUnit, value, StringComparison.Ordinal))
                {
                    _AuxDiffVoltUnit = value;
                    OnPropertyChanged(nameof(AuxDiffVoltUnit));
                }
            }
        }

        private string _MainAuxDiffVoltUnit;

        /// <summary>
        /// 主辅电压差单位
        /// </summary>
        public string MainAuxDiffVoltUnit
        {
            get { return _MainAuxDiffVoltUnit; }
            set
            {
                if (!string.Equals(_MainAuxDiffVoltUnit, value, StringComparison.Ordinal))
                {
                    _MainAuxDiffVoltUnit = value;
                    OnPropertyChanged(nameof(MainAuxDiffVoltUnit));
                }
            }
        }

        private string _DiffCurrUnit;

        /// <summary>
        /// 电流差单位
        /// </summary>
        public string DiffCurrUnit
        {
            get { return _DiffCurrUnit; }
            set
            {
                if (!string.Equals(_DiffCurrUnit, value, StringComparison.Ordinal))
                {
                    _DiffCurrUnit = value;
                    OnPropertyChanged(nameof(DiffCurrUnit));
                }
            }
        }

        /// <summary>
        /// Input and output of the dialog: read in Win_Loaded to prefill the grid, and replaced
        /// with a freshly built section when OK succeeds.
        /// </summary>
        private Common.CycleIRCurrSection _CurrSection;

        /// <summary>
        /// 返回相关电流段的数据
        /// </summary>
        public Common.CycleIRCurrSection CurrSection
        {
            get { return _CurrSection; }
            set
            {
                // Uses object.Equals, so with no override only assigning the very same instance is
                // ignored.
                if (object.Equals(_CurrSection, value)) return;
                _CurrSection = value;
                OnPropertyChanged(nameof(CurrSection));
            }
        }



        private ObservableCollection<CycleIRModel> _ListCycleIRModel = new ObservableCollection<CycleIRModel>();
        public ObservableCollection<CycleIRModel> ListCycleIRModel
        {
            get { return _ListCycleIRModel; }
            set
            {
                if (object.Equals(ListCycleIRModel, value)) return;
                _ListCycleIRModel = value;
                OnPropertyChanged(nameof(ListCycleIRModel));
            }
        }

        /// <summary>
        /// The flag decides whether the two voltage-difference fields may stay empty; the Loaded
        /// handler does the data setup, so CurrSection can still be assigned after construction.
        /// </summary>
        public WinCycleIR(bool enalbeCycleIRSingleParam)
        {
            InitializeComponent();
            _enalbeCycleIRSingleParam = enalbeCycleIRSingleParam;
            this.MouseDown += WinCycleIR_MouseDown;
            this.Loaded += Win_Loaded;
        }

        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs before the rows are filled, so the column headers and unit properties already
            // carry the active units.
            RefreshUnit();

            //初始化表格，5行，禁止新增
            for (int i = 0; i < 5; i++)
            {
                // Each Loaded run appends five blank rows to whatever the collection already
                // holds.
                ListCycleIRModel.Add(new CycleIRModel());
            }

            //填充数据
            if (_CurrSection != null)
            {
                // Math.Min bounds the copy to both lists. With 3 stored sections, rows 1 to 3 are
                // filled and rows 4 and 5 stay blank. With 7 stored sections only the first 5 are
                // shown, and because OK rebuilds the section from the grid, sections 6 and 7 are
                // not carried into the saved result.
                for (int i = 0; i < Math.Min(ListCycleIRModel.Count, _CurrSection.ListSections.Count); i++)
                {
                    var irModel = ListCycleIRModel[i];
                    var currItem = _CurrSection.ListSections[i];

                    // Converts base values into the user's display unit and keeps them as text;
                    // numbers are parsed again only on OK.
                    irModel.CurrL = this._sysConfig.SysUnit.ToDisplayValue(currItem.CurrL, Common.Unit.type.Curr).ToString();
                    irModel.CurrH = this._sysConfig.SysUnit.ToDisplayValue(currItem.CurrH, Common.Unit.type.Curr).ToString();
                    irModel.IR = this._sysConfig.SysUnit.ToDisplayValue(currItem.IR, Common.Unit.type.IR).ToString();
                }
            }

            // Set after the rows and unit strings are prepared, so the first binding pass already
            // sees the filled values.
            this.DataContext = this;
        }

        //鼠标点击窗口时提交表格编辑并转移焦点
        private void WinCycleIR_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pushes any in-progress cell edit into its CycleIRModel; otherwise text still in an
            // editor would not yet be in CurrL, CurrH or IR when OK reads them.
            mainDataGrid.CommitEdit();
            Keyboard.ClearFocus();
            txtFocus.Focus();
        }

        private void RefreshUnit()
        {
            // Both voltage-difference units use the same Volt unit type.
            IRUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.IR);
            AuxDiffVoltUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt);
            MainAuxDiffVoltUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt);
            DiffCurrUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Curr);

            // Each header is the localized label followed by the current unit in parentheses.
            colCurrL.Header = Resource.currL + "(" + this._sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Curr) + ")";
            colCurrH.Header = Resource.currH + "(" + this._sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Curr) + ")";
            colIR.Header = Resource.cycleIRValue + "(" + this._sysConfig.SysUnit.GetUnitStr(Common.Unit.type.IR) + ")";
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // In read-only mode OK does nothing and the window stays open; only Cancel closes it.
            if (IsReadOnly) return;

            if (string.IsNullOrWhiteSpace(this.IrValue))
            {
                MessageBoxEx.ShowError(Resource.cycleIrMustSet2, Resource.error);
                return;
            }

            // The two voltage checks apply only when single-parameter mode is off; either field
            // being blank then blocks saving.
            if (string.IsNullOrWhiteSpace(this.MainAuxDiffVolt))
            {
                if (!_enalbeCycleIRSingleParam)
                {
                    MessageBoxEx.ShowError(Resource.cycleIrMustSet, Resource.error);
                    return;
                }
            }

            if (string.IsNullOrWhiteSpace(this.AuxDiffVolt))
            {
                if (!_enalbeCycleIRSingleParam)
                {
                    MessageBoxEx.ShowError(Resource.cycleIrMustSet, Resource.error);
                    return;
                }
            }

            Common.CycleIRCurrSection modDb = new Common.CycleIRCurrSection();
            for (int i = 0; i < ListCycleIRModel.Count; i++)
            {
                var currModel = ListCycleIRModel[i];
                // A row is kept only when all three cells are non-blank. A partly filled row, for
                // example CurrL "1", CurrH "2" and IR empty, is skipped without any message, and
                // fully blank rows are skipped the same way.
                if (!(string.IsNullOrWhiteSpace(currModel.CurrL) || string.IsNullOrWhiteSpace(currModel.CurrH) || string.IsNullOrWhiteSpace(currModel.IR)))
                {
                    Common.CycleIRCurrSectionItem modeldb = new Common.CycleIRCurrSectionItem();

                    // Text is converted from the display unit to the base unit and narrowed to
                    // float for storage.
                    modeldb.CurrH = (float)this._sysConfig.SysUnit.ToBaseValue(currModel.CurrH, Common.Unit.type.Curr);
                    modeldb.CurrL = (float)this._sysConfig.SysUnit.ToBaseValue(currModel.CurrL, Common.Unit.type.Curr);
                    modeldb.IR = (float)this._sysConfig.SysUnit.ToBaseValue(currModel.IR, Common.Unit.type.IR);

                    // The high current must be strictly greater than the low one, so equal values
                    // are rejected too. The message uses the 1-based row number: a failure in the
                    // second row (i = 1) reports row 2. Returning here leaves the earlier
                    // CurrSection unchanged.
                    if (modeldb.CurrH <= modeldb.CurrL)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.upperLagerThenLower, i + 1), Resource.error);
                        return;
                    }

                    modDb.ListSections.Add(modeldb);
                }
            }

            // Written to the backing field, so no CurrSection change notification is raised; the
            // new value is available through the getter once the dialog closes.
            _CurrSection = modDb;

            // WPF throws if DialogResult is set on a window that was not shown with ShowDialog,
            // hence the modal check. The read-only guard at the top means IsReadOnly is always
            // false by this point.
            if (WindowBase.IsModal((Window)this) && !IsReadOnly)
            {
                this.DialogResult = true;
            }
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Leaves CurrSection as it was and sets no DialogResult, so a modal caller sees a
            // non-true result.
            this.Close();
        }
    }

    /// <summary>
    /// Holds one editable grid row as raw display-unit text; the validation and conversion of these
    /// strings happen only in WinCycleIR.OkButton_Click.
    /// </summary>
    public class CycleIRModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private string _IR;

        /// <summary>
        /// 电阻
        /// </summary>
        public string IR
        {
            get { return _IR; }
            set
            {
                if (!string.Equals(_IR, value, StringComparison.Ordinal))
                {
                    _IR = value;
                    OnPropertyChanged(nameof(IR));
                }
            }
        }

        private string _CurrL;

        /// <summary>
        /// 电流低值
        /// </summary>
        public string CurrL
        {
            get { return _CurrL; }
            set
            {
                if (!string.Equals(_CurrL, value, StringComparison.Ordinal))
                {
                    _CurrL = value;
                    OnPropertyChanged(nameof(CurrL));
                }
            }
        }

        private string _CurrH;

        /// <summary>
        /// 电流高值
        /// </summary>
        public string CurrH
        {
            get { return _CurrH; }
            set
            {
                if (!string.Equals(_CurrH, value, StringComparison.Ordinal))
                {
                    _CurrH = value;
                    OnPropertyChanged(nameof(CurrH));
                }
            }
        }
    }
}
