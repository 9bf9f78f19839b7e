/*
 * Declares the controls of a protection settings form and fills in their localized captions, grid
 * column headers and tooltips. The constructor calls InitializeComponent and then RefreshLanguage,
 * and that order matters: RefreshLanguage reads almost every control field, and these fields have
 * no initializers, so they stay null until assigned. RefreshLanguage builds each caption from a
 * Resource string, sometimes followed by one or more TestSimuIni.GetMap entries and a trailing
 * comparison sign. It sets column headers with literal unit suffixes, then clears toolTip1 and
 * attaches fresh tips.
 */
using System.Windows.Forms;
using Common;
using Common.Resource;
using System.Data.Common;
using CommonCtrl;
using static Common.SystemSet;

namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCChg : Form
    {
        /// <summary>
        /// Holds a StartMode value for the form; RefreshLanguage does not read it.
        /// </summary>
        private StartMode _startMode;


        /// <summary>
        /// Designer component container; like every control field below, it stays null until
        /// InitializeComponent assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each protection item below is a LabelX heading, a GroupPanel frame, and LimitTextBox
        /// inputs beside unit labels. RefreshLanguage captions the headings and field labels but
        /// never the unit, minute or second labels, so their text comes only from the designer.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelCCChg;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCCChgVoltPrtFloor;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltAbsFloor;
        /// <summary>
        /// Captioned with Resource.openBed and given its own tooltip in RefreshLanguage.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCCChgOpenBed;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltFLoor;
        private LimitTextBox txtCCChgVoltPrtFloor;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCCChgVoltPrt;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltPrtAbs;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVolt;
        private LimitTextBox txtCCChgVoltPrt;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCCChgVoltWave;
        /// <summary>
        /// Segment grid for the voltage-wave item; its columns are the colCCChgVoltWave fields
        /// further down.
        /// </summary>
        private DataGridViewNF dataGridViewCCChgVoltWave;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCCChgVoltRise;
        /// <summary>
        /// Segment grid for the voltage-rise item; its columns are the colCCChgVoltRise fields
        /// further down.
        /// </summary>
        private DataGridViewNF dataGridViewCCChgVoltRise;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCCChgCurr;
        private DevComponents.DotNetBar.LabelX lblCCChgCurrPercent;
        private DevComponents.DotNetBar.LabelX lblCCChgCurrAbs;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitCurrPercent;
        private LimitTextBox txtCCChgCurrPercent;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitCurrAbs;
        private LimitTextBox txtCCChgCurrAbs;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltL;
        private LimitTextBox txtCCChgVoltL;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltH;
        private LimitTextBox txtCCChgVoltH;
        /// <summary>
        /// Duration inputs split into minutes and seconds, with lblCCChgMin and lblCCChgSec as
        /// their captions.
        /// </summary>
        private LimitTextBox txtCCChgSec;
        private LimitTextBox txtCCChgMin;
        private DevComponents.DotNetBar.LabelX lblCCChgSec;
        private DevComponents.DotNetBar.LabelX lblCCChgMin;
        /// <summary>
        /// Single tooltip provider shared by all labelled controls; RefreshLanguage empties it
        /// before adding tips again.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltL;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltH;
        private DevComponents.DotNetBar.LabelX lblCCChgTime;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltWave;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltRise;
        private DevComponents.DotNetBar.LabelX lblCCChgCurr;
        private DevComponents.DotNetBar.LabelX lblCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltPrtFloor;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltPrt;
        private DevComponents.DotNetBar.LabelX lblTempWorkRise;
        private DevComponents.DotNetBar.LabelX lblPressWorkRise;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPressWorkRise;
        private DevComponents.DotNetBar.LabelX lblPressRise;
        private DevComponents.DotNetBar.LabelX lblPressRiseUnit;
        private LimitTextBox txtPressRise;
        private DevComponents.DotNetBar.Controls.GroupPanel groupTempWorkRise;
        private DevComponents.DotNetBar.LabelX lblTempRise;
        private DevComponents.DotNetBar.LabelX lblTempRiseUnit;
        private LimitTextBox txtTempRise;
        private DevComponents.DotNetBar.LabelX lblCurrSave;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCurrSafe;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCurrSave;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelAdjacent;
        private DevComponents.DotNetBar.LabelX lblAdjacentVoltDrop;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DataGridViewNF dataGridViewAdjacentVoltDrop;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Columns of the rise grid: segment index, lower and upper voltage, interval, a combo
        /// column headed by Resource.LessOrLarge, a rise value and a filler. RefreshLanguage sets
        /// headers only for the first five.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colCCChgVoltRiseIndex;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseL;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseH;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseTime;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn colCCChgVoltRiseOperator;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseDV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCCChgVoltRiseFill;
        /// <summary>
        /// Columns of the wave grid: index, capacity range in mAh, interval in ms, absolute value
        /// in mV, and error count, each headed in RefreshLanguage, plus a filler column that gets
        /// no header there.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colCCChgVoltWaveIndex;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveL;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveH;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveTime;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveAbs;
        private DataGridViewLimitTextBoxColumn colCCChgVoltWaveErrCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCCChgVoltWaveFill;
        /// <summary>
        /// colAdj columns get headers with mAh, ms and mV units in RefreshLanguage;
        /// dataGridViewTextBoxColumn7 gets none there.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdjIndex;
        private DataGridViewLimitTextBoxColumn colAdjCapL;
        private DataGridViewLimitTextBoxColumn colAdjCapH;
        private DataGridViewLimitTextBoxColumn colAdjTime;
        private DataGridViewLimitTextBoxColumn colAdjAbs;
        private DataGridViewLimitTextBoxColumn colAdjErrCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        /// <summary>
        /// Delay-protection block: a first-step checkbox and two delay inputs, captioned in the
        /// section marked 延迟保护.
        /// </summary>
        private System.Windows.Forms.Panel panelDelay;
        private DevComponents.DotNetBar.LabelX lblDelayProtection;
        private DevComponents.DotNetBar.Controls.GroupPanel grpDelayProtection;
        private DevComponents.DotNetBar.LabelX lbldelayMainAuxL;
        private LimitTextBox txtdelayMainAux;
        private DevComponents.DotNetBar.LabelX lbldelayMainAux;
        /// <summary>
        /// Caption comes from Resource.validInFirstStep; its tooltip is
        /// Resource.delayPrtFirstCCStep1.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFirstStepEnable;

        private DevComponents.DotNetBar.LabelX lbldelayStepL;
        private LimitTextBox txtdelayStep;
        private DevComponents.DotNetBar.LabelX lbldelayStep;

        /// <summary>
        /// Cycle internal-resistance block, including the auxiliary and main/auxiliary
        /// voltage-difference inputs that follow.
        /// </summary>
        private System.Windows.Forms.Panel panelCycleIR;
        private DevComponents.DotNetBar.LabelX lblCycleIR;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCycleIR;
        private DevComponents.DotNetBar.LabelX lblCycleIRUnit;
        private LimitTextBox txtCycleIR;
        private DevComponents.DotNetBar.LabelX lblCycleIRValue;
        private DevComponents.DotNetBar.LabelX lblAuxDiffVoltUnit;
        private LimitTextBox txtAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVoltUnit;
        private LimitTextBox txtMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblErrRange;
        private DevComponents.DotNetBar.LabelX labelX4;
        private LimitTextBox txtErrRange;
        private DevComponents.DotNetBar.LabelX lblErrCountValue;
        private LimitTextBox txtErrCountValue;
        /// <summary>
        /// Voltage-jump block; both lblVoltJumpTip and lblVoltJump show Resource.voltDropValue.
        /// </summary>
        private System.Windows.Forms.Panel panelVoltJump;
        private DevComponents.DotNetBar.LabelX lblVoltJumpTip;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelVoltJump;
        private DevComponents.DotNetBar.LabelX lblVoltJumpUnit;
        private LimitTextBox txtVoltJump;
        private DevComponents.DotNetBar.LabelX lblVoltJump;

        private DevComponents.DotNetBar.LabelX lblDiffCurrUnit;
        private LimitTextBox txtDiffCurr;
        private DevComponents.DotNetBar.LabelX lblDiffCurr;

        /// <summary>
        /// Starts as true; RefreshLanguage does not read it.
        /// </summary>
        private  bool _enableEdit=true;
        /// <summary>
        /// Declared as a plain DataGridView, unlike the DataGridViewNF grids above.
        /// </summary>
        private DataGridView dataGridViewCycleIR;
        private Panel panelSetVolt;
        /// <summary>
        /// colCurrL, colCurrH and colIR get headers with mA and mΩ suffixes in RefreshLanguage.
        /// </summary>
        private CommonCtrl.DataGridViewLimitTextBoxColumn colCurrL;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colCurrH;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colIR;
        /// <summary>
        /// Block for the voltage ceiling after a set charge time, with its own minute and second
        /// inputs.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgVolt;
        private DevComponents.DotNetBar.Controls.GroupPanel grpMoreThanCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgVoltH;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgTime;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgUnitVoltH;
        private LimitTextBox txtMoreThanCCChgVoltH;
        private LimitTextBox txtMoreThanCCChgSec;
        private LimitTextBox txtMoreThanCCChgMin;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgSec;
        private DevComponents.DotNetBar.LabelX lblMoreThanCCChgMin;
        /// <summary>
        /// Block for the voltage floor after a set charge time; its time label gets plain
        /// Resource.chgTime with no map suffix.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblCCChgVolt2;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltL2;
        private DevComponents.DotNetBar.LabelX lblCCChgTime2;
        private DevComponents.DotNetBar.LabelX lblCCChgUnitVoltL2;
        private LimitTextBox txtCCChgVoltL2;
        private LimitTextBox txtCCChgSec2;
        private LimitTextBox txtCCChgMin2;
        private DevComponents.DotNetBar.LabelX lblCCChgSec2;
        private DevComponents.DotNetBar.LabelX lblCCChgMin2;
        /// <summary>
        /// Second rise grid, keyed by start and end capacity rather than by voltage range.
        /// </summary>
        private Panel panelChgVoltRise2;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltRise2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DataGridViewNF dataGridViewCCChgVoltRise2;
        private DataGridViewTextBoxColumn colCCChgVoltRiseIndex2;
        private DataGridViewLimitTextBoxColumn colCCChgStartCap2;
        private DataGridViewLimitTextBoxColumn colCCChgEndCap2;
        private DataGridViewLimitTextBoxColumn colCCChgVoltRiseDV2;
        private DataGridViewTextBoxColumn colCCChgVoltRiseFill2;
        private Panel panelChgVoltRise1;
        private Panel panelCCChgVolt;
        private DevComponents.DotNetBar.LabelX lblVoltJump2;
        private LimitTextBox txtVoltJump2;
        private DevComponents.DotNetBar.LabelX lblVoltJumpUnit2;
        /// <summary>
        /// Voltage-dip block: start capacity, end capacity and dip voltage inputs.
        /// </summary>
        private Panel panelCCChgVoltDip2;
        private DevComponents.DotNetBar.LabelX lblCCChgVoltDip;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.LabelX lblEndCap;
        private DevComponents.DotNetBar.LabelX lblStartCap;
        private DevComponents.DotNetBar.LabelX lblEndCapUnit;
        private LimitTextBox txtEndCap;
        private DevComponents.DotNetBar.LabelX lblStartCapUnit;
        private LimitTextBox txtStartCap;
        private DevComponents.DotNetBar.LabelX lblDipVolt;
        private DevComponents.DotNetBar.LabelX lblDipVoltUnit;
        private LimitTextBox txtDipVolt;
        private Panel panelCCChgVoltDip1;
        /// <summary>
        /// These three columns get headers from Resource.currL, currH and cycleIRValue with no unit
        /// suffix, unlike colCurrL, colCurrH and colIR.
        /// </summary>
        private CommonCtrl.DataGridViewLimitTextBoxColumn dataGridViewLimitTextBoxColumn1;
        private CommonCtrl.DataGridViewLimitTextBoxColumn dataGridViewLimitTextBoxColumn2;
        private CommonCtrl.DataGridViewLimitTextBoxColumn dataGridViewLimitTextBoxColumn3;
        /// <summary>
        /// Rest voltage-inspection block with a single threshold input.
        /// </summary>
        private Panel panelVoltInspect;
        private DevComponents.DotNetBar.LabelX lblRestVoltInspect;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.LabelX lblVoltInspect;
        private DevComponents.DotNetBar.LabelX lblUnitVoltInspect;
        private LimitTextBox txtVoltInspect;


        /// <summary>
        /// Builds the controls first and only then fills their text. Reversing the two calls would
        /// make RefreshLanguage dereference null fields.
        /// </summary>
        public TelletiaPrtCCChg()
        {
            InitializeComponent();
            RefreshLanguage();
        }

        /// <summary>
        /// Sets captions, column headers and tooltips from Resource and TestSimuIni.GetMap. It
        /// assigns Text values and clears the tooltips first, so a second call replaces text
        /// instead of adding to it.
        /// </summary>
        private void RefreshLanguage()
        {
            // The section heading takes the Resource text alone; the field labels under it add map
            // entries.
            this.lblCCChgVolt.Text = Resource.outOfVoltInTimeRange;
            // Caption is Resource text followed directly by the map text, with no separator; for
            // example, "A" and "B" give "AB".
            this.lblCCChgTime.Text = Resource.chgTime + TestSimuIni.GetMap(3, 1);
            // The trailing " >=" or " <=" is part of the displayed caption. For example, "A" and
            // "B" give "AB >=".
            this.lblCCChgVoltH.Text = Resource.VoltH + TestSimuIni.GetMap(3, 2) + " >=";
            this.lblCCChgVoltL.Text = Resource.VoltL + TestSimuIni.GetMap(3, 3) + " <=";
            this.lblCCChgCurr.Text = Resource.currBiasPrt;
            this.lblCCChgCurrAbs.Text = Resource.absSetting + TestSimuIni.GetMap(3, 7) + " >=";
            this.lblCCChgCurrPercent.Text = Resource.percentSetting + TestSimuIni.GetMap(3, 8) + " >=";
            // Both this label and lblErrRange on the next line take the same map entry, GetMap(10,
            // 26).
            this.lblErrCountValue.Text = Resource.errCountValue + TestSimuIni.GetMap(10, 26) + " >=";
            this.lblErrRange.Text = Resource.errRange + TestSimuIni.GetMap(10, 26) + " >=";
            // Three map entries from row 3, columns 4 to 6, are appended in that order after the
            // Resource text.
            this.lblCCChgVoltRise.Text = Resource.chgVoltRiseRate + TestSimuIni.GetMap(3, 4) + TestSimuIni.GetMap(3, 5) + TestSimuIni.GetMap(3, 6);
            this.colCCChgVoltRiseIndex.HeaderText = Resource.segmentID;
            // Unit suffixes on headers are literal text, so they stay the same in every language.
            this.colCCChgVoltRiseL.HeaderText = Resource.VoltL + "(mV)";
            this.colCCChgVoltRiseH.HeaderText = Resource.VoltH + "(mv)";
            this.colCCChgVoltRiseTime.HeaderText = Resource.timeInterval + "(ms)";
            this.colCCChgVoltRiseOperator.HeaderText = Resource.LessOrLarge;
            // The literal "(V3)" sits between the Resource text and five map entries. The first
            // four come from row 3 and the last from row 9.
            this.lblCCChgVoltWave.Text = Resource.voltDrop + "(V3)" + TestSimuIni.GetMap(3, 9) + TestSimuIni.GetMap(3, 10) + TestSimuIni.GetMap(3, 11) + TestSimuIni.GetMap(3, 12) + TestSimuIni.GetMap(9, 25);
            this.colCCChgVoltWaveIndex.HeaderText = Resource.segmentID;
            this.colCCChgVoltWaveL.HeaderText = Resource.capL + "(mAh)";
            this.colCCChgVoltWaveH.HeaderText = Resource.capH + "(mAh)";
            this.colCCChgVoltWaveAbs.HeaderText = Resource.abs + "(mV)";
            this.colCCChgVoltWaveErrCount.HeaderText = Resource.errCount;
            this.colCCChgVoltWaveTime.HeaderText = Resource.timeInterval + "(ms)";
            // Same pattern with the literal "(V4)" and one map entry.
            this.lblCCChgVoltPrt.Text = Resource.voltageDrop + "(V4)" + TestSimuIni.GetMap(3, 31);
            this.lblCCChgVoltPrtAbs.Text = Resource.abs + " >=";
            // The floor label and the floor-absolute label below share one tooltip, set later.
            this.lblCCChgVoltPrtFloor.Text = Resource.VoltBiasPrtWholeFloor + TestSimuIni.GetMap(6, 12);
            this.lblCCChgVoltAbsFloor.Text = Resource.abs + " >=";
            this.checkBoxCCChgOpenBed.Text = Resource.openBed;
            // The literals "(T4)" here and "(P2)" two lines down tag the temperature and pressure
            // rise items.
            this.lblTempWorkRise.Text = Resource.tempWorkRise + "(T4)" + TestSimuIni.GetMap(8, 9);
            this.lblTempRise.Text = Resource.tempRise + " >=";
            this.lblPressWorkRise.Text = Resource.pressWorkRise + "(P2)" + TestSimuIni.GetMap(8, 11);
            this.lblPressRise.Text = Resource.pressRise + " >=";
            this.lblCurrSave.Text = Resource.currSavePrt;
            // The checkbox caption carries the map suffix, while the lblCurrSave heading above
            // uses plain Resource text.
            this.checkBoxCurrSave.Text = Resource.currNegative + TestSimuIni.GetMap(9, 23);
            this.lblAdjacentVoltDrop.Text = Resource.AdjVoltDrop + TestSimuIni.GetMap(10, 18);
            this.colAdjIndex.HeaderText = Resource.segmentID;
            this.colAdjCapL.HeaderText = Resource.capL + "(mAh)";
            this.colAdjCapH.HeaderText = Resource.capH + "(mAh)";
            this.colAdjAbs.HeaderText = Resource.abs + "(mV)";
            this.colAdjErrCount.HeaderText = Resource.errCount;
            this.colAdjTime.HeaderText = Resource.timeInterval + "(ms)";
            //延迟保护
            this.lblDelayProtection.Text = Resource.delayPrt;
            // The checkbox gets plain Resource text; the two delay labels append map entries from
            // row 4.
            this.checkBoxFirstStepEnable.Text = Resource.validInFirstStep;
            this.lbldelayStep.Text = Resource.delayStep + TestSimuIni.GetMap(4, 26);
            this.lbldelayMainAux.Text = Resource.delayMainAux + TestSimuIni.GetMap(4, 25);
            //循环恒流压差
            this.lblAuxDiffVolt.Text = Resource.auxDiffVolt + TestSimuIni.GetMap(7, 17);
            this.lblMainAuxDiffVolt.Text = Resource.mainAuxDiffVolt + TestSimuIni.GetMap(7, 27);
            //循环内阻
            this.lblCycleIR.Text = Resource.cycleIR;
            // Uses the same map entry, GetMap(7, 17), as lblAuxDiffVolt.
            this.lblCycleIRValue.Text = Resource.cycleIRValue + TestSimuIni.GetMap(7, 17);
            //电流差
            this.lblDiffCurr.Text = Resource.diffCurr + TestSimuIni.GetMap(11, 4);
            // Headers for the cycle-IR grid columns, with current in mA and resistance in mΩ.
            this.colCurrH.HeaderText = Resource.currH + "(mA)";
            this.colCurrL.HeaderText = Resource.currL + "(mA)";
            this.colIR.HeaderText = Resource.cycleIRValue + "(mΩ)";
            // Reuses the Resource text from the first rise heading. Only the map entry, GetMap(11,
            // 14), sets the two captions apart.
            this.lblCCChgVoltRise2.Text = Resource.chgVoltRiseRate + TestSimuIni.GetMap(11, 14);
            this.colCCChgVoltRiseIndex2.HeaderText = Resource.segmentID;
            this.colCCChgStartCap2.HeaderText = Resource.StartCap + "(mAh)";
            this.colCCChgEndCap2.HeaderText = Resource.endCap + "(mAh)";
            this.colCCChgVoltRiseDV2.HeaderText = Resource.RiseValue + "(mV)";
            // The ceiling and floor time blocks take map entries (11, 8) and (11, 9). Their time
            // and voltage labels add no map text.
            this.lblCCChgVolt2.Text = Resource.SetTimeChgVolt + TestSimuIni.GetMap(11, 8);
            this.lblCCChgTime2.Text = Resource.chgTime;
            this.lblCCChgVoltL2.Text = Resource.VoltL + " <=";
            this.lblMoreThanCCChgVolt.Text = Resource.SetTimeChgVoltMoreThan + TestSimuIni.GetMap(11, 9);
            this.lblMoreThanCCChgTime.Text = Resource.chgTime;
            this.lblMoreThanCCChgVoltH.Text = Resource.VoltH + " >=";
            // The tip label and the field label show the same Resource text.
            this.lblVoltJumpTip.Text = Resource.voltDropValue;
            this.lblVoltJump.Text = Resource.voltDropValue;
            // Only the dip heading gets a map suffix; its three field labels use Resource text
            // alone.
            this.lblCCChgVoltDip.Text = Resource.voltageDrop + TestSimuIni.GetMap(11, 15);
            this.lblStartCap.Text = Resource.StartCap;
            this.lblEndCap.Text = Resource.endCap;
            this.lblDipVolt.Text = Resource.DipVolt;
            this.lblRestVoltInspect.Text = Resource.voltInspect;
            // " >=" is appended right after the map text, with no extra spacing.
            this.lblVoltInspect.Text = Resource.voltInspectBias+TestSimuIni.GetMap(3,27)+" >=";
            // Appends the literal "2" so that this label reads differently from lblVoltJump.
            this.lblVoltJump2.Text = Resource.voltDropValue+"2";
            // These headers are assigned without a unit suffix and without the this. qualifier
            // used elsewhere; the effect is the same.
            dataGridViewLimitTextBoxColumn1.HeaderText = Resource.currL;
            dataGridViewLimitTextBoxColumn2.HeaderText = Resource.currH;
            dataGridViewLimitTextBoxColumn3.HeaderText= Resource.cycleIRValue;

            // Clears every tip, including tips on controls not set again below, so each call
            // starts from an empty provider.
            this.toolTip1.RemoveAll();
            // Tips go mainly on heading and field labels. Unit labels and the two grids get no
            // tip.
            this.toolTip1.SetToolTip(this.lblCCChgVolt, Resource.CCChgVoltTip);
            this.toolTip1.SetToolTip(this.lblCCChgTime, Resource.CCChgTimeTip);
            this.toolTip1.SetToolTip(this.lblCCChgVoltH, Resource.CCChgVoltHTip);
            this.toolTip1.SetToolTip(this.lblCCChgVoltL, Resource.CCChgVoltLTip);
            this.toolTip1.SetToolTip(this.lblCCChgCurr, Resource.CCDChgCurrPrtTip);
            this.toolTip1.SetToolTip(this.lblCCChgCurrAbs, Resource.CCChgCurrTip);
            this.toolTip1.SetToolTip(this.lblCCChgCurrPercent, Resource.CCChgCurrAbsTip);
            this.toolTip1.SetToolTip(this.lblCCChgVoltRise, Resource.CCChgVoltRiseTip);
            this.toolTip1.SetToolTip(this.lblCCChgVoltWave, Resource.CCChgVoltWaveTip);
            this.toolTip1.SetToolTip(this.lblCCChgVoltPrt, Resource.CCChgVoltPrtTip);
            this.toolTip1.SetToolTip(this.lblCCChgVoltPrtAbs, Resource.CCChgVoltPrtAbs);
            this.toolTip1.SetToolTip(this.lblCCChgVoltPrtFloor, Resource.CCChgVoltPrtFloorTip);
            // Shares Resource.CCChgVoltPrtFloorTip with lblCCChgVoltPrtFloor, so hovering either
            // shows the same text.
            this.toolTip1.SetToolTip(this.lblCCChgVoltAbsFloor, Resource.CCChgVoltPrtFloorTip);
            this.toolTip1.SetToolTip(this.checkBoxCCChgOpenBed, Resource.CCChgOpenBedTip);
            this.toolTip1.SetToolTip(this.lblTempWorkRise, Resource.tempWorkCCTip);
            this.toolTip1.SetToolTip(this.lblPressWorkRise, Resource.pressWorkCCTip);
            this.toolTip1.SetToolTip(this.lblCurrSave, Resource.CurrSave);
            // Both voltage-jump labels show Resource.CCVoltJumpTip.
            this.toolTip1.SetToolTip(this.lblVoltJumpTip, Resource.CCVoltJumpTip);
            this.toolTip1.SetToolTip(this.lblVoltJump, Resource.CCVoltJumpTip);
           
            this.toolTip1.SetToolTip(this.lblCCChgVolt2, Resource.SetVoltTip);
            this.toolTip1.SetToolTip(this.lblMoreThanCCChgVolt, Resource.MoreThanCCChgVoltTip);
            this.toolTip1.SetToolTip(this.lblCCChgVoltRise2, Resource.CCChgVoltRiseTip2);
          
            // The dip heading and its three field labels all show Resource.VoltDipTip.
            this.toolTip1.SetToolTip(this.lblCCChgVoltDip, Resource.VoltDipTip);
            this.toolTip1.SetToolTip(this.lblStartCap, Resource.VoltDipTip);
            this.toolTip1.SetToolTip(this.lblEndCap, Resource.VoltDipTip);
            this.toolTip1.SetToolTip(this.lblDipVolt, Resource.VoltDipTip);
            // The three delay-protection tips are distinct, while the lblDelayProtection heading
            // itself gets none.
            this.toolTip1.SetToolTip(this.checkBoxFirstStepEnable, Resource.delayPrtFirstCCStep1);
            this.toolTip1.SetToolTip(this.lbldelayStep, Resource.delayPrtStep);
            this.toolTip1.SetToolTip(this.lbldelayMainAux, Resource.delayPrtMainAux);
            // Cycle-IR heading, value, difference and current labels each get their own tip.
            this.toolTip1.SetToolTip(this.lblCycleIR, Resource.cycleIRTip);
            this.toolTip1.SetToolTip(this.lblCycleIRValue, Resource.cycleIRValueTip);
            this.toolTip1.SetToolTip(this.lblAuxDiffVolt, Resource.cycleIRAuxDVTip);
            this.toolTip1.SetToolTip(this.lblMainAuxDiffVolt, Resource.cycleIRMainAuxDVTip);
            this.toolTip1.SetToolTip(this.lblDiffCurr, Resource.cycleIRDITip);
            // Only the field label gets a tip here; the lblRestVoltInspect heading is left without
            // one after the RemoveAll call.
            this.toolTip1.SetToolTip(this.lblVoltInspect,Resource.RestVoltInspectTip);
        }
    }
}
