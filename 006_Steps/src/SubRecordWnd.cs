/*
 * Provides a dialog for viewing or editing one segmented record step. The caller sets SysConfig,
 * Record, CurrRange and EnableEdit before showing it, because the Load handler reads them to fill
 * the controls with display-unit text. On OK the entries are checked, converted back to base
 * values and packed into a new RecordStep that the caller reads from Record. Changing the segment
 * type updates the unit labels and whether lower and upper may be negative.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using CommonCtrl;

namespace Steps
{
    public partial class SubRecordWnd : Form
    {
        /// <summary>
        /// Defaults to false, which makes every input read-only and keeps OK from ever returning
        /// DialogResult.OK.
        /// </summary>
        private bool _enableEdit;
        private SysConfigParam _sysConfig;
        private RecordStep _record;
        /// <summary>
        /// Passed as the range argument to every ToDisplayValueStr call in Load; the constructor
        /// sets it to 1000.
        /// </summary>
        private float _currRange;

        public bool EnableEdit
        {
            get { return this._enableEdit; }
            set { this._enableEdit = value; }
        }

        public SysConfigParam SysConfig
        {
            get { return this._sysConfig; }
            set { this._sysConfig = value; }
        }

        public RecordStep Record
        {
            get { return this._record; }
            set { this._record = value; }
        }

        public float CurrRange
        {
            get { return this._currRange; }
            set { this._currRange = value; }
        }

        /// <summary>
        /// Sets defaults so that Load can still run if the caller assigns none of the properties.
        /// </summary>
        public SubRecordWnd()
        {
            InitializeComponent();
            this._sysConfig = new SysConfigParam();
            this._record = new RecordStep();
            this._currRange = 1000;

            // 图标 
            this.Icon = ProgramImage.Icon;
        }

        /// <summary>
        /// Runs RefreshLanguage first, so localized labels are in place before values and units are
        /// written. The type list always offers CV, CP and Resistor in that order.
        /// </summary>
        private void SubRecordWnd_Load(object sender, EventArgs e)
        {
            RefreshLanguage();
            comboBoxType.Items.Add(RecordStep.Text(RecordStep.type.CV));
            comboBoxType.Items.Add(RecordStep.Text(RecordStep.type.CP));
            comboBoxType.Items.Add(RecordStep.Text(RecordStep.type.Resistor));
            // In a DropDownList combo, assigning text that matches an item selects that item, so
            // comboBoxType_SelectedIndexChanged can run here while txtL and txtH are still empty.
            comboBoxType.Text = RecordStep.Text(this.Record.RecordType);
            txtL.Text = _sysConfig.SysUnit.ToDisplayValueStr(this.Record.Low,
                RecordStep.UnitType(this.Record.RecordType), _currRange, true, 0);
            txtH.Text = _sysConfig.SysUnit.ToDisplayValueStr(this.Record.Upper,
                RecordStep.UnitType(this.Record.RecordType), _currRange, true, 0);

            // A null TimeRecord, VoltRecord or CurrRecord leaves its box blank; btnOK_Click treats
            // a blank box as "no condition of that kind".
            if (this.Record.TimeRecord != null)
            {
                txtRecordTime.Text = _sysConfig.SysUnit.ToDisplayValueStr(this.Record.TimeRecord.Value,
                    Unit.type.Time, _currRange, true, 0);
            }

            if (this.Record.VoltRecord != null)
            {
                txtRecordVolt.Text = _sysConfig.SysUnit.ToDisplayValueStr(this.Record.VoltRecord.Value,
                    Unit.type.Volt, _currRange, true, 0);
            }

            if (this.Record.CurrRecord != null)
            {
                txtRecordCurr.Text = _sysConfig.SysUnit.ToDisplayValueStr(this.Record.CurrRecord.Value,
                    Unit.type.Curr, _currRange, true, 0);
            }

            lblLUnit.Text = _sysConfig.SysUnit.GetUnitStr(RecordStep.UnitType(this.Record.RecordType));
            lblHUnit.Text = _sysConfig.SysUnit.GetUnitStr(RecordStep.UnitType(this.Record.RecordType));
            lblRecordTimeUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
            lblRecordVoltUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            lblRecordCurrUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);

            // Only the inputs are locked; OK still validates and closes, but it leaves
            // DialogResult unset.
            if (!this._enableEdit)
            {
                this.comboBoxType.Enabled = false;
                this.txtH.ReadOnly = true;
                this.txtL.ReadOnly = true;
                this.txtRecordTime.ReadOnly = true;
                this.txtRecordVolt.ReadOnly = true;
                this.txtRecordCurr.ReadOnly = true;
            }
        }

        private void RefreshLanguage()
        {
            this.Text = Common.Resource.Resource.subRecord;
            lblType.Text = Common.Resource.Resource.subType;
            lblL.Text = Common.Resource.Resource.lower;
            lblH.Text = Common.Resource.Resource.upper;
            lblRecordTime.Text = Common.Resource.Resource.recordTime;
            lblRecordVolt.Text = Common.Resource.Resource.recordVolt;
            lblRecordCurr.Text = Common.Resource.Resource.recordCurr;
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
        }

        /// <summary>
        /// Checks run in order (lower, upper, at least one condition, lower below upper), and each
        /// failure shows a message and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtL.Text))
            {
                MessageBox.Show(string.Format(Common.Resource.Resource1.empty,
                    Common.Resource.Resource.lower));
                return;
            }

            if (string.IsNullOrWhiteSpace(txtH.Text))
            {
                MessageBox.Show(string.Format(Common.Resource.Resource1.empty,
                    Common.Resource.Resource.upper));
                return;
            }

            // At least one of the time, voltage or current conditions must be filled; any subset
            // is accepted.
            if (string.IsNullOrWhiteSpace(txtRecordTime.Text) &&
                string.IsNullOrWhiteSpace(txtRecordVolt.Text) &&
                string.IsNullOrWhiteSpace(txtRecordCurr.Text)
                )
            {
                MessageBox.Show(Common.Resource.Resource.recordEmpty);
                return;
            }

            RecordStep.type type = RecordStep.TextToType(comboBoxType.Text);

            // The limits are converted with the unit of the currently selected type, not the type
            // the record was loaded with.
            double inputMin = _sysConfig.SysUnit.ToBaseValue(txtL.Text,
                RecordStep.UnitType(type));

            double inputMax = _sysConfig.SysUnit.ToBaseValue(txtH.Text,
                 RecordStep.UnitType(type));

            // Equal limits are rejected as well; for example, 5 and 5 fail because 5 >= 5.
            if (inputMin >= inputMax)
            {
                MessageBox.Show(Common.Resource.Resource.upperMustLargeThanLower);
                return;
            }

            // Builds a fresh RecordStep instead of changing the caller's object, so a cancelled or
            // rejected edit leaves the passed-in record intact. Conditions left blank are never
            // assigned.
            this._record = new RecordStep();
            this._record.RecordType = RecordStep.TextToType(comboBoxType.Text);
            // The limits are stored as the string form of the converted base values.
            this._record.Low = inputMin.ToString();
            this._record.Upper = inputMax.ToString();

            if (!string.IsNullOrWhiteSpace(txtRecordTime.Text))
            {
                this._record.TimeRecord = new RecordStepItem();
                this._record.TimeRecord.Value = _sysConfig.SysUnit.ToBaseValue(txtRecordTime.Text,
                    Unit.type.Time);
            }

            if (!string.IsNullOrWhiteSpace(txtRecordCurr.Text))
            {
                this._record.CurrRecord = new RecordStepItem();
                this._record.CurrRecord.Value = _sysConfig.SysUnit.ToBaseValue(txtRecordCurr.Text,
                    Unit.type.Curr);
            }

            if (!string.IsNullOrWhiteSpace(txtRecordVolt.Text))
            {
                this._record.VoltRecord = new RecordStepItem();
                this._record.VoltRecord.Value = _sysConfig.SysUnit.ToBaseValue(txtRecordVolt.Text,
                    Unit.type.Volt);
            }

            // When editing is off, the form closes without an OK result even though _record has
            // been rebuilt.
            if (_enableEdit)
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        /// <summary>
        /// Closes without touching _record or DialogResult.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the unit labels and numeric rules for the limits in step with the chosen type.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RecordStep.type type = RecordStep.TextToType(comboBoxType.Text);
            lblLUnit.Text = _sysConfig.SysUnit.GetUnitStr(RecordStep.UnitType(type));
            lblHUnit.Text = _sysConfig.SysUnit.GetUnitStr(RecordStep.UnitType(type));

            // Resistor limits may not be negative. If text fails to parse, min or max stays 0 and
            // the box is kept; a value such as "-2" parses below 0 and clears the box.
            if (type == RecordStep.type.Resistor)
            {
                txtL.TextInputType = LimitTextBox.InputType.PositiveDouble;
                txtH.TextInputType = LimitTextBox.InputType.PositiveDouble;

                // 如果已输入小于0的数，则清除
                double min = 0;
                double.TryParse(txtL.Text, out min);
                if (min < 0)
                {
                    txtL.Text = string.Empty;
                }

                double max = 0;
                double.TryParse(txtH.Text, out max);
                if (max < 0)
                {
                    txtH.Text = string.Empty;
                }
            }
            else
            {
                // The other types accept signed values again; existing text is left as it is.
                txtL.TextInputType = LimitTextBox.InputType.Double;
                txtH.TextInputType = LimitTextBox.InputType.Double;
            }
        }
    }
}
