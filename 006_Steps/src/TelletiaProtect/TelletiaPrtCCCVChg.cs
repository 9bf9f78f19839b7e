/*
 * Declares the controls of a form that collects CCCV charge protection settings, arranged as Panel
 * and GroupPanel sections. Most sections pair a LabelX caption, a LimitTextBox entry and a LabelX
 * unit. Rows of limits go in DataGridViewNF tables, and a few CheckBoxX options sit alongside. The
 * constructor runs InitializeComponent and then RefreshLanguage. A private _enableEdit flag starts
 * as true.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CommonCtrl;
using DevComponents.DotNetBar.Controls;

namespace Steps.TelletiaProtect
{
    /// <summary>
    /// CCCV充电保护窗口
    /// </summary>
    public partial class TelletiaPrtCCCVChg : Form
    {
        /// <summary>
        /// Container of type IContainer for components that are not controls; like every field here
        /// it has no initializer, so it is null until something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panelCCCV;
        private DevComponents.DotNetBar.LabelX lblTempWorkRise;
        private DevComponents.DotNetBar.LabelX lblPressWorkRise;
        /// <summary>
        /// Each GroupPanel section follows the same pattern: a LabelX caption, a LimitTextBox for
        /// the value and a LabelX for its unit; the LabelX just outside the section
        /// (lblPressWorkRise here) heads it.
        /// </summary>
        private GroupPanel groupPressWorkRise;
        private DevComponents.DotNetBar.LabelX lblPressRise;
        private DevComponents.DotNetBar.LabelX lblPressRiseUnit;
        private LimitTextBox txtPressRise;
        private GroupPanel groupTempWorkRise;
        private DevComponents.DotNetBar.LabelX lblTempRise;
        private DevComponents.DotNetBar.LabelX lblTempRiseUnit;
        private LimitTextBox txtTempRise;
        private DevComponents.DotNetBar.LabelX lblCVChgCurrPrt;
        private DevComponents.DotNetBar.LabelX lblCVChgCurrWave;
        private DevComponents.DotNetBar.LabelX lblCVChgVoltPrt;
        private GroupPanel groupCVChgCurrPrt;
        private DevComponents.DotNetBar.LabelX lblCVChgCurrAbs;
        private DevComponents.DotNetBar.LabelX lblCVChgUnitCurrAbs;
        private LimitTextBox txtCVChgCurrAbs;
        private GroupPanel groupCVChgCurrWave;
        /// <summary>
        /// Row-based limits for the CV stage are kept in this DataGridViewNF, whose columns are the
        /// colCVChgCurrWave fields declared further down.
        /// </summary>
        private DataGridViewNF dataGridViewCVChgCurrWave;
        private GroupPanel groupCVChgVoltPrt;
        private DevComponents.DotNetBar.LabelX lblCVChgUnitVoltPercent;
        private DevComponents.DotNetBar.LabelX lblCVChgVoltPrtAbs;
        private LimitTextBox txtCVChgVoltPercent;
        private DevComponents.DotNetBar.LabelX lblCVChgUnitVoltAbs;
        private LimitTextBox txtCVChgVoltAbs;
        /// <summary>
        /// One ToolTip instance that any of the form's controls can share for hover text.
        /// </summary>
        private ToolTip toolTip1;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltPrtFloor;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltPrt;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltWave;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltRise;
        private GroupPanel groupCCChgVoltPrtFloor;
        /// <summary>
        /// A CheckBoxX sits in the same group panel as txtCCChgVoltPrtFloor, so this option and
        /// that limit appear together.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCCChgOpenBed;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltFLoor;
        private LimitTextBox txtCCChgVoltPrtFloor;
        private GroupPanel groupCCChgVoltPrt;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltPrtAbs;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVolt;
        private LimitTextBox txtCCChgVoltPrt;
        private GroupPanel groupCCChgVoltWave;
        private DataGridViewNF dataGridViewCCChgVoltWave;
        private GroupPanel groupCCChgVoltRise;
        private DataGridViewNF dataGridViewCCChgVoltRise;
        private GroupPanel groupCCChgCurr;
        private DevComponents.DotNetBar.LabelX lblCCChgCurrPercent;
        private DevComponents.DotNetBar.LabelX lblCCChgCurrAbs;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitCurrPercent;
        private LimitTextBox txtCCChgCurrPercent;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitCurrAbs;
        private LimitTextBox txtCCChgCurrAbs;
        private GroupPanel groupCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltL;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltH;
        private DevComponents.DotNetBar.LabelX lblCCChgTime;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltL;
        private LimitTextBox txtCCChgVoltL;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltH;
        private LimitTextBox txtCCChgVoltH;
        /// <summary>
        /// The time for this section is entered in two LimitTextBox fields, txtCCChgMin and
        /// txtCCChgSec, each with its own LabelX, rather than in one box.
        /// </summary>
        private LimitTextBox txtCCChgSec;
        private LimitTextBox txtCCChgMin;
        private DevComponents.DotNetBar.LabelX lblCCChgSec;
        private DevComponents.DotNetBar.LabelX lblCCChgMin;
        private DevComponents.DotNetBar.LabelX lblCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblCCChgCurr;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltAbsFloor;
        private DevComponents.DotNetBar.LabelX lblCVChgVoltPercent;
        private Label label1;
        private DevComponents.DotNetBar.LabelX lblCurrSave;
        private GroupPanel groupPanelCurrSafe;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCurrSave;
        /// <summary>
        /// Each table's columns follow one layout: a plain DataGridViewTextBoxColumn for the row
        /// index, DataGridViewLimitTextBoxColumn entries for the values, and a plain
        /// DataGridViewTextBoxColumn named Fill at the end.
        /// </summary>
        private DataGridViewTextBoxColumn colCVChgCurrWaveIndex;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveCapL;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveCapH;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveTime;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveAbs;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveErrCount;
        private DataGridViewTextBoxColumn colCVChgCurrWaveFill;
        private DataGridViewTextBoxColumn colCCChgVoltWaveIndex;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveL;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveH;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveTime;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveAbs;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveErrCount;
        private DataGridViewTextBoxColumn colCCChgVoltWaveFill;
        private DataGridViewTextBoxColumn colCCChgVoltRiseIndex;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseL;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseH;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseTime;
        /// <summary>
        /// Of all the grid columns declared here, this is the only combo box column, a
        /// DataGridViewComboBoxExColumn, so the operator is chosen from a list in each row and is
        /// not typed as a limited number.
        /// </summary>
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn colCCChgVoltRiseOperator;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseDV;
        private DataGridViewTextBoxColumn colCCChgVoltRiseFill;
        private DevComponents.DotNetBar.LabelX lblDelayProtection;
        private GroupPanel grpDelayProtection;
        private DevComponents.DotNetBar.LabelX lbldelayMainAuxL;
        private LimitTextBox txtdelayMainAux;
        private DevComponents.DotNetBar.LabelX lbldelayMainAux;
        /// <summary>
        /// A CheckBoxX in grpDelayProtection, placed next to the delay boxes txtdelayMainAux and
        /// txtdelayStep.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFirstStepEnable;
        private DevComponents.DotNetBar.LabelX lbldelayStepL;
        private LimitTextBox txtdelayStep;
        private DevComponents.DotNetBar.LabelX lbldelayStep;
        private DevComponents.DotNetBar.LabelX labCycleIR;
        private GroupPanel groupPanelCycleIR;
        private DevComponents.DotNetBar.LabelX labAuxDiffVoltUnit;
        /// <summary>
        /// txtAuxDiffVolt and txtMainAuxDiffVolt, with their unit labels, are declared among the
        /// controls of groupPanelCycleIR.
        /// </summary>
        private LimitTextBox txtAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVoltUnit;
        private LimitTextBox txtMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX labCycleIRUnit;
        private LimitTextBox txtCycleIR;
        private DevComponents.DotNetBar.LabelX lblCycleIRValue;
        private DevComponents.DotNetBar.LabelX lblDiffCurrUnit;
        private LimitTextBox txtDiffCurr;
        private DevComponents.DotNetBar.LabelX lblDiffCurr;
        /// <summary>
        /// This table uses the plain System.Windows.Forms.DataGridView, not DataGridViewNF like the
        /// other tables; its rows hold colCurrL, colCurrH and colIR, all limited text columns
        /// without an index or Fill column.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewCycleIR;
        private DataGridViewLimitTextBoxColumn colCurrL;
        private DataGridViewLimitTextBoxColumn colCurrH;
        private DataGridViewLimitTextBoxColumn colIR;
        private Panel panel1;
        /// <summary>
        /// panelChgVoltRise2 holds a second rise table; instead of the time and operator columns of
        /// dataGridViewCCChgVoltRise, its rows use a start and an end capacity column next to the
        /// DV value.
        /// </summary>
        private Panel panelChgVoltRise2;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltRise2;
        private GroupPanel groupPanel3;
        private DataGridViewNF dataGridViewCCChgVoltRise2;
        private DataGridViewTextBoxColumn colCCChgVoltRiseIndex2;
        private DataGridViewLimitTextBoxColumn colCCChgStartCap2;
        private DataGridViewLimitTextBoxColumn colCCChgEndCap2;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseDV2;
        private DataGridViewTextBoxColumn colCCChgVoltRiseFill2;
        /// <summary>
        /// panelSetVolt contains two sections, each with its own minute and second boxes and
        /// voltage boxes; the fields ending in 2 mirror the earlier CC charge voltage fields.
        /// </summary>
        private Panel panelSetVolt;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgVolt;
        private GroupPanel grpMoreThanCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgVoltH;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgTime;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgUnitVoltH;
        private LimitTextBox txtMoreThanCCChgVoltH;
        private LimitTextBox txtMoreThanCCChgSec;
        private LimitTextBox txtMoreThanCCChgMin;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgSec;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgMin;
        private DevComponents.DotNetBar.LabelX lblCCChgVolt2;
        private GroupPanel grpCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltL2;
        private DevComponents.DotNetBar.LabelX lblCCChgTime2;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltL2;
        private LimitTextBox txtCCChgVoltL2;
        private LimitTextBox txtCCChgSec2;
        private LimitTextBox txtCCChgMin2;
        private DevComponents.DotNetBar.LabelX lblCCChgSec2;
        private DevComponents.DotNetBar.LabelX lblCCChgMin2;
        /// <summary>
        /// Several sections come as numbered pairs of panels (panelChgVoltRise1/2,
        /// panelCCCVChgVoltDip1/2, panelCurrJumpPrt1/2).
        /// </summary>
        private Panel panelChgVoltRise1;
        private Panel panelCCCVChgVolt;
        private Panel panelCCCVChgVoltDip1;
        private Panel panelCCCVChgVoltDip2;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltDip;
        private GroupPanel groupPanel2;
        /// <summary>
        /// The dip section has three LimitTextBox values, txtStartCap, txtEndCap and txtDipVolt,
        /// each with its own unit label.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblEndCap;
        private DevComponents.DotNetBar.LabelX lblStartCap;
        private DevComponents.DotNetBar.LabelX lblEndCapUnit;
        private LimitTextBox txtEndCap;
        private DevComponents.DotNetBar.LabelX lblStartCapUnit;
        private LimitTextBox txtStartCap;
        private DevComponents.DotNetBar.LabelX lblDipVolt;
        private DevComponents.DotNetBar.LabelX lblDipVoltUnit;
        private LimitTextBox txtDipVolt;
        private Panel panel2;
        private Panel panelCurrJumpPrt2;
        private DevComponents.DotNetBar.LabelX lblCurrJumpPrt;
        private GroupPanel grpCurrJumpPrt;
        private DevComponents.DotNetBar.LabelX lblCurrJumpUnit;
        private DevComponents.DotNetBar.LabelX lblCurrJump;
        private LimitTextBox txtCurrJump;
        /// <summary>
        /// The current jump section uses the same start and end capacity layout as the dip section,
        /// plus txtCurrJump for the jump value.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblCurrJumpEndCap;
        private DevComponents.DotNetBar.LabelX lblCurrJumpStartCap;
        private DevComponents.DotNetBar.LabelX lblCurrJumpEndCapUnit;
        private LimitTextBox txtCurrJumpEndCap;
        private DevComponents.DotNetBar.LabelX lblCurrJumpStartCapUnit;
        private LimitTextBox txtCurrJumpStartCap;
        private Panel panelCurrJumpPrt1;
        private Panel panelCurrSafe;
        private Panel panelCycleIR;
        private Panel panelDelayProtection;

        /// <summary>
        /// Creates the form; these fields stay null until InitializeComponent runs, so it must come
        /// before any code that reads them.
        /// </summary>
        public TelletiaPrtCCCVChg()
        {
            InitializeComponent();
            // RefreshLanguage is called second, after InitializeComponent, so any caption text it
            // touches is set on controls that already exist.
            RefreshLanguage();
        }

        /// <summary>
        /// Starts as true when the form is created; nothing in this constructor changes it.
        /// </summary>
        private bool _enableEdit = true;
    }
}
