/*
 * A dialog for viewing or editing loop impedance settings: an impedance value, two voltage
 * differences, a current difference, and up to five current sections, each with low current, high
 * current and impedance. The caller sets the properties before showing the form. The constructor
 * localizes the labels and appends unit names. Load fills a fixed five-row grid from CurrSection,
 * converting to display units. OK checks the fields, converts each complete grid row back to base
 * units, and replaces CurrSection only when at least one row was complete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Steps
{
    public partial class CycleIRWnd : Form
    {
        /// <summary>
        /// When true, OK lets the main/aux and aux voltage difference fields stay empty; the
        /// impedance value is still required.
        /// </summary>
        public bool _EnalbeCycleIRSingleParam = false;
        private Common.CycleIRCurrSection _CurrSection;
        #region 属性
        /// <summary>
        /// Read only in Load and in the OK handler, so it must be set before the form is shown;
        /// when false, every input is disabled and OK closes without setting DialogResult.
        /// </summary>
        public bool EnableEdit
        {
            get;
            set;
        }

        /// <summary>
        /// These text properties pass the box text through unchanged, with no unit conversion,
        /// unlike the grid cells.
        /// </summary>
        public string IrValue
        {
            get { return txtCycleIR.Text; }
            set { txtCycleIR.Text = value; }
        }

        public string DiffVolt
        {
            get { return txtAuxDiffVolt.Text; }
            set { txtAuxDiffVolt.Text = value; }
        }

        public string MainAuxDiffVolt
        {
            get { return txtMainAuxDiffVolt.Text; }
            set { txtMainAuxDiffVolt.Text = value; }
        }

        public string DiffCurr
        {
            get { return txtDiffCurr.Text; }
            set { txtDiffCurr.Text = value; }
        }

        /// <summary>
        /// Unless OK builds at least one complete row, this still returns whatever the caller
        /// assigned, which may be null.
        /// </summary>
        public Common.CycleIRCurrSection CurrSection
        {
            get { return _CurrSection; }
            set { _CurrSection = value; }
        }

        #endregion
        Common.SystemUnit _sysUnit;
        public CycleIRWnd(Common.SystemUnit sysUnit, bool EnalbeCycleIRSingleParam)
        {
            _EnalbeCycleIRSingleParam = EnalbeCycleIRSingleParam;
            _sysUnit = sysUnit;
            this.InitializeComponent();
            this.Icon = Common.ProgramImage.Icon;
            // RefreshLanguage must run before RefreshUnit, because RefreshUnit overwrites the
            // three column headers with versions that include the unit.
            this.RefreshLanguage();
            this.RefreshUnit(sysUnit);
        }


        private void RefreshLanguage()
        {
            this.Text = Common.Resource.Resource.cycleIR;
            lblCycleIRValue.Text = Common.Resource.Resource.cycleIRValue;
            lblAuxDiffVolt.Text = Common.Resource.Resource.auxDiffVolt;
            lblMainAuxDiffVolt.Text = Common.Resource.Resource.mainAuxDiffVolt;
            lblDiffCurr.Text = Common.Resource.Resource.diffCurr;
            colCurrH.HeaderText = Common.Resource.Resource.currH;
            colCurrL.HeaderText = Common.Resource.Resource.currL;
            colIR.HeaderText = Common.Resource.Resource.cycleIRValue;
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
        }

        private void RefreshUnit(Common.SystemUnit sysUnit)
        {
            this.labCycleIRUnit.Text = sysUnit.GetUnitStr(Common.Unit.type.IR);
            labAuxDiffVoltUnit.Text = sysUnit.GetUnitStr(Common.Unit.type.Volt);
            lblMainAuxDiffVoltUnit.Text = sysUnit.GetUnitStr(Common.Unit.type.Volt);
            lblDiffCurrUnit.Text = sysUnit.GetUnitStr(Common.Unit.type.Curr);
            colCurrL.HeaderText = Common.Resource.Resource.currL + "(" + sysUnit.GetUnitStr(Common.Unit.type.Curr) + ")";
            colCurrH.HeaderText = Common.Resource.Resource.currH + "(" + sysUnit.GetUnitStr(Common.Unit.type.Curr) + ")";
            colIR.HeaderText = Common.Resource.Resource.cycleIRValue + "(" + sysUnit.GetUnitStr(Common.Unit.type.IR) + ")";
        }

        private void CycleIRWnd_Load(object sender, EventArgs e)
        {
            if (!this.EnableEdit)
            {
                txtAuxDiffVolt.Enabled = false;
                txtMainAuxDiffVolt.Enabled = false;
                txtCycleIR.Enabled = false;
                txtDiffCurr.Enabled = false;
                this.dataGridView1.ReadOnly = true;
            }

            // The grid always has five rows; sections past the fifth are not shown, and unused
            // rows stay blank.
            this.dataGridView1.RowCount = 5;
            if (_CurrSection != null)
            {
                // The bound is min(5, section count), so a three-section list fills rows 0 to 2
                // and leaves rows 3 and 4 empty.
                for (int i = 0; i < Math.Min(dataGridView1.RowCount, _CurrSection.ListSections.Count); i++)
                {
                    var row = dataGridView1.Rows[i];
                    var item = _CurrSection.ListSections[i];
                    row.Cells[this.colCurrL.Index].Value = _sysUnit.ToDisplayValue(item.CurrL, Common.Unit.type.Curr);
                    row.Cells[this.colCurrH.Index].Value = _sysUnit.ToDisplayValue(item.CurrH, Common.Unit.type.Curr);
                    row.Cells[this.colIR.Index].Value = _sysUnit.ToDisplayValue(item.IR, Common.Unit.type.IR);
                }
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.EnableEdit)
            {
                if (string.IsNullOrWhiteSpace(this.txtCycleIR.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.cycleIrMustSet2);
                    return;
                }
                // Both voltage difference checks share one message and are skipped in
                // single-parameter mode.
                if (string.IsNullOrWhiteSpace(this.txtMainAuxDiffVolt.Text)&& !_EnalbeCycleIRSingleParam)
                {
                    MessageBox.Show(Common.Resource.Resource.cycleIrMustSet);
                    return;
                }
                if (string.IsNullOrWhiteSpace(this.txtAuxDiffVolt.Text)&&!_EnalbeCycleIRSingleParam)
                {
                    MessageBox.Show(Common.Resource.Resource.cycleIrMustSet);
                    return;
                }
                Common.CycleIRCurrSection item = new Common.CycleIRCurrSection();
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    var row = dataGridView1.Rows[i];
                    // A row counts only if all three cells hold non-blank text; partially filled
                    // rows are dropped without a warning.
                    if (!IsEmpty(row.Cells[this.colCurrL.Index]) &&
                        !IsEmpty(row.Cells[this.colCurrH.Index]) &&
                        !IsEmpty(row.Cells[this.colIR.Index]))
                    {
                        Common.CycleIRCurrSectionItem sec = new Common.CycleIRCurrSectionItem();
                        sec.CurrH = (float)_sysUnit.ToBaseValue(row.Cells[this.colCurrH.Index].Value.ToString(), Common.Unit.type.Curr);
                        sec.CurrL = (float)_sysUnit.ToBaseValue(row.Cells[this.colCurrL.Index].Value.ToString(), Common.Unit.type.Curr);
                        sec.IR = (float)_sysUnit.ToBaseValue(row.Cells[this.colIR.Index].Value.ToString(), Common.Unit.type.IR);
                        // The comparison uses converted base values; for example, row index 2 with
                        // a high of 100 and a low of 200 shows the message with row 3 and leaves
                        // the dialog open, with nothing saved.
                        if (sec.CurrH <= sec.CurrL)
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.upperLagerThenLower, i + 1));
                            return;
                        }
                        item.ListSections.Add(sec);
                    }
                }
                // If every row is blank, the previous CurrSection is kept rather than cleared.
                if (item.ListSections.Count > 0)
                {
                    _CurrSection = item;
                }
                // Setting DialogResult on a modal form already closes it; the Close call below
                // also covers the read-only path, which leaves DialogResult unset.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            this.Close();
        }



        /// <summary>
        /// Both a null Value and text that is only whitespace count as empty.
        /// </summary>
        private bool IsEmpty(DataGridViewCell cell)
        {
            if (cell.Value == null || string.IsNullOrWhiteSpace(cell.Value.ToString()))
            {
                return true;
            }
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
