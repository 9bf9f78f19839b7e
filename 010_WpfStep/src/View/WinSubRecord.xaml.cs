/*
 * Lets the user edit one record step: which quantity it triggers on (time, voltage or current),
 * the lower and upper bounds, and optional time, voltage and current values. When the window loads
 * it turns the base values held in Record into display strings and unit labels through the shared
 * system unit settings. It then binds the window to itself. On OK it checks the text, converts it
 * back to base values and builds a new RecordStep in Record, which the caller reads after the
 * window closes. Changing the type switches the unit labels and the input rules of the bound text
 * boxes.
 */
using Common;
using Common.Resource;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using static WpfControl.Controls.LimitTextBox;
using Resource1 = Common.Resource.Resource1;
using RecordSteps = Common.RecordStep;

namespace WpfStep.View
{
    /// <summary>
    /// WinSubRecord.xaml 的交互逻辑
    /// </summary>
    public partial class WinSubRecord : WpfControl.Controls.WindowPopup, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared runtime configuration whose SysUnit does every conversion between display text
        /// and base values in this window.
        /// </summary>
        private SysConfigParam _sysConfig = WpfCommon.RuntimeData.SysConfig;

        /// <summary>
        /// Holds the caller's record until OK succeeds, then is replaced by a new instance, so
        /// edits never change the object that was passed in.
        /// </summary>
        private RecordSteps _record = new RecordSteps();

        /// <summary>
        /// Passed to each ToDisplayValueStr call when the window loads; it does not take part in
        /// converting back on OK.
        /// </summary>
        private float _currRange = 1000;

        public event PropertyChangedEventHandler PropertyChanged;

        public WpfCommon.WinStartType StartType { get; set; } = WpfCommon.WinStartType.Modal;

        public bool IsReadOnly { get; set; } = false;

        /// <summary>
        /// Set this before showing the window and read it after a true DialogResult to get the
        /// edited step.
        /// </summary>
        public RecordSteps Record
        {
            get { return _record; }
            set { _record = value; }
        }

        public float CurrRange
        {
            get { return _currRange; }
            set { _currRange = value; }
        }

        public List<string> ListTypes { get; set; } = new List<string>();

        public string SelectedType { get; set; }

        public string Upper { get; set; }

        public string Lower { get; set; }

        public string RecordTime { get; set; }

        public string RecordCurr { get; set; }

        public string RecordVolt { get; set; }

        public string UnitUpper { get; set; }

        public string UnitLower { get; set; }

        public string UnitRecordTime { get; set; }

        public string UnitRecordCurr { get; set; }

        public string UnitRecordVolt { get; set; }

        public WinSubRecord()
        {
            InitializeComponent();
            Loaded += WinSubRecord_Loaded;
        }

        /// <summary>
        /// The list order is Time, Volt, Curr. Each value whose stored record is null keeps a null
        /// string, so its text box starts out empty.
        /// </summary>
        private void WinSubRecord_Loaded(object sender, RoutedEventArgs e)
        {
            ListTypes.Add(RecordSteps.Text(RecordSteps.type.Time));
            ListTypes.Add(RecordSteps.Text(RecordSteps.type.Volt));
            ListTypes.Add(RecordSteps.Text(RecordSteps.type.Curr));
            SelectedType = RecordSteps.Text(Record.RecordType);
            Lower = _sysConfig.SysUnit.ToDisplayValueStr(Record.Low, RecordSteps.UnitType(Record.RecordType), CurrRange, true);
            Upper = _sysConfig.SysUnit.ToDisplayValueStr(Record.Upper, RecordSteps.UnitType(Record.RecordType), CurrRange, true);
            if (Record.TimeRecord != null)
            {
                RecordTime = _sysConfig.SysUnit.ToDisplayValueStr(Record.TimeRecord.Value, Unit.type.Second, CurrRange, true);
            }
            if (Record.VoltRecord != null)
            {
                RecordVolt = _sysConfig.SysUnit.ToDisplayValueStr(Record.VoltRecord.Value, Unit.type.Volt, CurrRange, true);
            }
            if (Record.CurrRecord != null)
            {
                RecordCurr = _sysConfig.SysUnit.ToDisplayValueStr(Record.CurrRecord.Value, Unit.type.Curr, CurrRange, true);
            }
            UnitLower = _sysConfig.SysUnit.GetUnitStr(RecordSteps.UnitType(Record.RecordType));
            UnitUpper = _sysConfig.SysUnit.GetUnitStr(RecordSteps.UnitType(Record.RecordType));
            UnitRecordTime = _sysConfig.SysUnit.GetUnitStr(Unit.type.Second);
            UnitRecordVolt = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            UnitRecordCurr = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
            // Set last because the setters do not raise PropertyChanged, so the bindings only see
            // the values filled in above when the DataContext is assigned.
            DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Lower))
            {
                WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.lower), Resource.error);
                return;
            }
            if (string.IsNullOrWhiteSpace(Upper))
            {
                WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.upper), Resource.error);
                return;
            }
            // At least one of the time, voltage or current values must be given, while the lower
            // and upper bounds are both required.
            if (string.IsNullOrWhiteSpace(RecordTime) && string.IsNullOrWhiteSpace(RecordVolt) && string.IsNullOrWhiteSpace(RecordCurr))
            {
                WpfControl.Utils.MessageBoxEx.ShowError(Resource.recordEmpty, Resource.error);
                return;
            }

            RecordSteps.type type = RecordSteps.TextToType(SelectedType);
            // Both bounds are converted with the unit of the selected type, so the comparison
            // below is made in base units.
            double low = _sysConfig.SysUnit.ToBaseValue(Lower, RecordSteps.UnitType(type));
            double upper = _sysConfig.SysUnit.ToBaseValue(Upper, RecordSteps.UnitType(type));
            // Equal bounds are rejected too: lower 5 and upper 5 gives low >= upper and shows the
            // error.
            if (low >= upper)
            {
                WpfControl.Utils.MessageBoxEx.ShowError(Resource.upperMustLargeThanLower, Resource.error);
                return;
            }

            // A fresh record is built so that items left empty by the user end up null and are not
            // carried over from the old record.
            _record = new RecordSteps();
            _record.RecordType = type;
            _record.Low = low.ToString();
            _record.Upper = upper.ToString();

            if (!string.IsNullOrWhiteSpace(RecordTime))
            {
                _record.TimeRecord = new RecordStepItem();
                _record.TimeRecord.Value = _sysConfig.SysUnit.ToBaseValue(RecordTime, Unit.type.Second);
            }
            if (!string.IsNullOrWhiteSpace(RecordCurr))
            {
                _record.CurrRecord = new RecordStepItem();
                _record.CurrRecord.Value = _sysConfig.SysUnit.ToBaseValue(RecordCurr, Unit.type.Curr);
            }
            if (!string.IsNullOrWhiteSpace(RecordVolt))
            {
                _record.VoltRecord = new RecordStepItem();
                _record.VoltRecord.Value = _sysConfig.SysUnit.ToBaseValue(RecordVolt, Unit.type.Volt);
            }
            // DialogResult is only set for a modal window that can be edited; otherwise the window
            // just closes, and the new Record is still in place.
            if (IsModal(this) && !IsReadOnly)
            {
                DialogResult = true;
            }
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            RecordSteps.type type = RecordSteps.TextToType(SelectedType);
            UnitLower = _sysConfig.SysUnit.GetUnitStr(RecordSteps.UnitType(type));
            UnitUpper = _sysConfig.SysUnit.GetUnitStr(RecordSteps.UnitType(type));

            // Time bounds accept only unsigned numbers, so negative text already typed is cleared.
            // Text that fails to parse leaves result at 0 and is kept as it is.
            if (type == RecordSteps.type.Time)
            {
                txtLower.TextInputType = InputType.Numeric;
                txtUpper.TextInputType = InputType.Numeric;

                double result = 0;
                double.TryParse(Lower, out result);
                if (result < 0)
                {
                    Lower = string.Empty;
                }
                double.TryParse(Upper, out result);
                if (result < 0)
                {
                    Upper = string.Empty;
                }
            }
            else
            {
                // Voltage and current bounds may be negative, so signed decimals are allowed.
                txtLower.TextInputType = InputType.SignedDecimal;
                txtUpper.TextInputType = InputType.SignedDecimal;
            }
        }
    }
}
