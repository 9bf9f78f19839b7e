/*
 * A settings form for one step's protection limits. It covers current bias, voltage bias,
 * voltage-rise and voltage-drop segment grids, temperature and pressure rise, current saving,
 * delay protection, cycle IR, voltage jump, voltage dip and voltage inspect. The constructor
 * builds the controls and fills every caption and tooltip through RefreshLanguage. The caller then
 * calls Init with the edit flag, the single-step flag and the start mode. Init first resets the
 * grid rows through InitDataGridViewRow, then disables inputs when editing is off, and shows,
 * hides or relabels groups for the start mode. Its later steps override earlier ones, so the order
 * of its blocks decides what the user finally sees.
 */
namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCDChg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.PanelEx panelCCDChg;

        private DevComponents.DotNetBar.Controls.GroupPanel groupCCDChgVoltPrt;

        private DevComponents.DotNetBar.LabelX lblCCDChgUnitVoltL;

        /// <summary>
        /// Lower-voltage input: disabled when editing is off and hidden, together with its two
        /// labels, for single steps, read-only forms and several start modes in Init.
        /// </summary>
        private CommonCtrl.LimitTextBox txtCCDChgVoltL;

        private DevComponents.DotNetBar.LabelX lblCCDChgUnitVoltPrt;

        /// <summary>
        /// Input paired with lblCCDChgVoltPrt, whose caption ends in " &gt;=", so the typed value
        /// reads as the right side of that comparison.
        /// </summary>
        private CommonCtrl.LimitTextBox txtCCDChgVoltAbs;

        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxCCDChgCurrPrt;

        private DevComponents.DotNetBar.LabelX lblCCDChgCurrPercent;

        /// <summary>
        /// The caption is rebuilt in RefreshLanguage from absSetting, and for ALDETOR Init replaces
        /// it with a currValue-based text.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblCVDChgCurrAbs;

        private DevComponents.DotNetBar.LabelX lblCCDChgUnitCurrPercent;

        private CommonCtrl.LimitTextBox txtCCDChgCurrPercent;

        private DevComponents.DotNetBar.LabelX lblCCDChgUnitCurrAbs;

        private CommonCtrl.LimitTextBox txtCCDChgCurrAbs;

        private DevComponents.DotNetBar.Controls.GroupPanel groupCCDChgVoltWave;

        /// <summary>
        /// Voltage-rise segment grid: InitDataGridViewRow gives it three numbered rows, and Init
        /// hides its time-interval column outside Telletia start modes.
        /// </summary>
        private CommonCtrl.DataGridViewNF dataGridViewCCDChgVoltWave;

        private DevComponents.DotNetBar.Controls.GroupPanel groupCCDChgVoltDescend;

        /// <summary>
        /// Voltage-drop segment grid: it also gets three numbered rows, and Init sets it read-only
        /// when editing is off.
        /// </summary>
        private CommonCtrl.DataGridViewNF dataGridViewCCDChgVoltDescend;

        private DevComponents.DotNetBar.LabelX lblCCDChgVoltL;

        private DevComponents.DotNetBar.LabelX lblCCDChgVoltPrt;

        private DevComponents.DotNetBar.LabelX lblCCDChgVoltWave;

        private DevComponents.DotNetBar.LabelX lblCCDChgVoltDescend;

        private DevComponents.DotNetBar.LabelX lblCCDChgCurrPrt;

        /// <summary>
        /// Shared tooltip provider: RefreshLanguage clears it and then assigns each label's tip
        /// again.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;

        private DevComponents.DotNetBar.LabelX lblTempWorkRise;

        private DevComponents.DotNetBar.LabelX lblPressWorkRise;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPressWorkRise;

        private DevComponents.DotNetBar.LabelX lblPressRise;

        private DevComponents.DotNetBar.LabelX lblPressRiseUnit;

        private CommonCtrl.LimitTextBox txtPressRise;

        private DevComponents.DotNetBar.Controls.GroupPanel groupTempWorkRise;

        private DevComponents.DotNetBar.LabelX lblTempRise;

        private DevComponents.DotNetBar.LabelX lblTempRiseUnit;

        private CommonCtrl.LimitTextBox txtTempRise;

        private DevComponents.DotNetBar.LabelX lblCurrSave;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCurrSafe;

        /// <summary>
        /// Current-saving checkbox: its caption is currPositive plus a map text, and it is disabled
        /// when editing is off.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCurrSave;

        private System.Windows.Forms.DataGridViewTextBoxColumn colCCDChgVoltWaveIndex;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltWaveCapL;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltWaveCapH;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltWaveTime;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltWaveAbs;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltWaveErrCount;

        private System.Windows.Forms.DataGridViewTextBoxColumn colCCDChgVoltWaveFill;

        private System.Windows.Forms.DataGridViewTextBoxColumn colCCDChgVoltDescendIndex;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltDescendVoltL;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltDescendVoltH;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltDescendTime;

        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn colCCDChgVoltDescendOperator;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCCDChgVoltDescendDV;

        private System.Windows.Forms.DataGridViewTextBoxColumn colCCDChgVoltDescendFill;

        private System.Windows.Forms.Panel panel2;

        private DevComponents.DotNetBar.LabelX lblDelayProtection;

        private DevComponents.DotNetBar.Controls.GroupPanel grpDelayProtection;

        private DevComponents.DotNetBar.LabelX lbldelayMainAuxL;

        private CommonCtrl.LimitTextBox txtdelayMainAux;

        private DevComponents.DotNetBar.LabelX lbldelayMainAux;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFirstStepEnable;

        private DevComponents.DotNetBar.LabelX lbldelayStepL;

        private CommonCtrl.LimitTextBox txtdelayStep;

        private DevComponents.DotNetBar.LabelX lbldelayStep;

        private System.Windows.Forms.Label label1;

        private DevComponents.DotNetBar.LabelX labCycleIR;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCycleIR;

        private DevComponents.DotNetBar.LabelX labAuxDiffVoltUnit;

        private CommonCtrl.LimitTextBox txtAuxDiffVolt;

        private DevComponents.DotNetBar.LabelX lblAuxDiffVolt;

        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVoltUnit;

        private CommonCtrl.LimitTextBox txtMainAuxDiffVolt;

        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVolt;

        private DevComponents.DotNetBar.LabelX labCycleIRUnit;

        private CommonCtrl.LimitTextBox txtCycleIR;

        private DevComponents.DotNetBar.LabelX lblCycleIRValue;

        private DevComponents.DotNetBar.LabelX lblErrRange;

        private DevComponents.DotNetBar.LabelX lblErrCountValue;

        /// <summary>
        /// Unnamed label that Init hides for ALDETOR together with the error-count and error-range
        /// controls.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelX3;

        private CommonCtrl.LimitTextBox txtErrRange;

        private CommonCtrl.LimitTextBox txtErrCountValue;

        private DevComponents.DotNetBar.LabelX lblVoltJumpTip;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelVoltJump;

        private DevComponents.DotNetBar.LabelX lblVoltJumpUnit;

        private CommonCtrl.LimitTextBox txtVoltJump;

        private DevComponents.DotNetBar.LabelX lblVoltJump;

        private DevComponents.DotNetBar.LabelX lblDiffCurrUnit;

        private CommonCtrl.LimitTextBox txtDiffCurr;

        private DevComponents.DotNetBar.LabelX lblDiffCurr;

        /// <summary>
        /// Cycle IR grid: a plain DataGridView rather than DataGridViewNF, so InitDataGridViewRow
        /// resizes it to five rows but writes no row numbers into it.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewCycleIR;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCurrL;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colCurrH;

        private CommonCtrl.DataGridViewLimitTextBoxColumn colIR;

        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Voltage-dip group: it is visible only for ALDETOR start modes, and Init disables it as a
        /// whole when editing is off.
        /// </summary>
        private System.Windows.Forms.Panel panelVoltDip;

        private DevComponents.DotNetBar.LabelX lblCCDChgVoltDip;

        private DevComponents.DotNetBar.Controls.GroupPanel groupCCChgVoltPrt;

        private DevComponents.DotNetBar.LabelX lblEndCap;

        private DevComponents.DotNetBar.LabelX lblStartCap;

        private DevComponents.DotNetBar.LabelX lblEndCapUnit;

        private CommonCtrl.LimitTextBox txtEndCap;

        private DevComponents.DotNetBar.LabelX lblStartCapUnit;

        private CommonCtrl.LimitTextBox txtStartCap;

        private DevComponents.DotNetBar.LabelX lblDipVolt;

        private DevComponents.DotNetBar.LabelX lblDipVoltUnit;

        private CommonCtrl.LimitTextBox txtDipVolt;

        /// <summary>
        /// These three columns get headers without a unit suffix, unlike colCurrL, colCurrH and
        /// colIR, which carry (mA) or (mΩ).
        /// </summary>
        private CommonCtrl.DataGridViewLimitTextBoxColumn dataGridViewLimitTextBoxColumn1;

        private CommonCtrl.DataGridViewLimitTextBoxColumn dataGridViewLimitTextBoxColumn2;

        private CommonCtrl.DataGridViewLimitTextBoxColumn dataGridViewLimitTextBoxColumn3;

        /// <summary>
        /// Hidden when editing is off or for a single step, which takes the whole delay-protection
        /// group off the form.
        /// </summary>
        private System.Windows.Forms.Panel panelDelayProtection;

        /// <summary>
        /// Hidden only for a single step.
        /// </summary>
        private System.Windows.Forms.Panel panelCycleIR;

        /// <summary>
        /// Hidden under the same condition as panelDelayProtection.
        /// </summary>
        private System.Windows.Forms.Panel panelVoltJump;

        /// <summary>
        /// Shown only for ALDETOR start modes, and hidden again for a single step even then.
        /// </summary>
        private System.Windows.Forms.Panel panelVoltInspect;

        private DevComponents.DotNetBar.LabelX lblRestVoltInspect;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

        private DevComponents.DotNetBar.LabelX lblVoltInspect;

        private DevComponents.DotNetBar.LabelX lblUnitVoltInspect;

        private CommonCtrl.LimitTextBox txtVoltInspect;

        private DevComponents.DotNetBar.LabelX lblVoltJumpUnit2;

        private CommonCtrl.LimitTextBox txtVoltJump2;

        private DevComponents.DotNetBar.LabelX lblVoltJump2;
        /// <summary>
        /// Starts true and is overwritten by every Init call. In the code shown here it is read
        /// only inside Init.
        /// </summary>
        private bool _enableEdit = true;
        /// <summary>
        /// Captions are set right after the controls exist, so the form shows localized text even
        /// if Init is never called.
        /// </summary>
        public TelletiaPrtCCDChg()
        {
            InitializeComponent();
            RefreshLanguage();
        }

        /// <summary>
        /// Builds each caption from a resource string, often followed by one or more
        /// TestSimuIni.GetMap texts and a comparison sign such as " &gt;=" or " &lt;=". Init
        /// relabels some of these captions for ALDETOR, so calling this method after Init brings
        /// the generic wording back.
        /// </summary>
        private void RefreshLanguage()
        {
            lblCCDChgCurrPrt.Text = Common.Resource.Resource.currBiasPrt;
            // The label reads as "setting, map text, >=", leaving the paired text box as the
            // threshold of that comparison.
            lblCVDChgCurrAbs.Text = Common.Resource.Resource.absSetting + Common.TestSimuIni.GetMap(3, 7) + " >=";
            lblCCDChgCurrPercent.Text = Common.Resource.Resource.percentSetting + Common.TestSimuIni.GetMap(3, 8) + " >=";
            // The error-count and error-range labels both append the same map entry (10, 26).
            lblErrCountValue.Text = Common.Resource.Resource.errCountValue + Common.TestSimuIni.GetMap(10, 26) + " >=";
            lblErrRange.Text = Common.Resource.Resource.errRange + Common.TestSimuIni.GetMap(10, 26) + " >=";
            // Three map entries are appended in order after the drop-rate text.
            lblCCDChgVoltDescend.Text = Common.Resource.Resource.dchgVoltDropRate + Common.TestSimuIni.GetMap(3, 20) + Common.TestSimuIni.GetMap(3, 21) + Common.TestSimuIni.GetMap(3, 22);
            colCCDChgVoltDescendIndex.HeaderText = Common.Resource.Resource.segmentID;
            // Units are appended as literal suffixes such as (mV), (ms) and (mAh), so they stay
            // the same in every language.
            colCCDChgVoltDescendVoltL.HeaderText = Common.Resource.Resource.VoltL + "(mV)";
            colCCDChgVoltDescendVoltH.HeaderText = Common.Resource.Resource.VoltH + "(mV)";
            colCCDChgVoltDescendTime.HeaderText = Common.Resource.Resource.timeInterval + "(ms)";
            colCCDChgVoltDescendOperator.HeaderText = Common.Resource.Resource.LessOrLarge;
            // Five map entries follow the voltRise text, in the order written here.
            lblCCDChgVoltWave.Text = Common.Resource.Resource.voltRise + Common.TestSimuIni.GetMap(3, 8) + Common.TestSimuIni.GetMap(3, 9) + Common.TestSimuIni.GetMap(3, 10) + Common.TestSimuIni.GetMap(3, 19) + Common.TestSimuIni.GetMap(9, 26);
            colCCDChgVoltWaveIndex.HeaderText = Common.Resource.Resource.segmentID;
            colCCDChgVoltWaveCapL.HeaderText = Common.Resource.Resource.capL + "(mAh)";
            colCCDChgVoltWaveCapH.HeaderText = Common.Resource.Resource.capH + "(mAh)";
            colCCDChgVoltWaveAbs.HeaderText = Common.Resource.Resource.abs + "(mV)";
            colCCDChgVoltWaveErrCount.HeaderText = Common.Resource.Resource.errCount;
            colCCDChgVoltWaveTime.HeaderText = Common.Resource.Resource.timeInterval + "(ms)";
            lblCCDChgVoltPrt.Text = Common.Resource.Resource.voltBiasAbs + Common.TestSimuIni.GetMap(3, 31) + " >=";
            // This is the only caption in the group that ends in " <=", so its input is a lower
            // bound rather than a trigger above a value.
            lblCCDChgVoltL.Text = Common.Resource.Resource.overDChgPrt + Common.TestSimuIni.GetMap(1, 17) + " <=";
            // The "(T4)" and "(P2)" tags come after the map text here; ALDETOR puts them before
            // it.
            lblTempWorkRise.Text = Common.Resource.Resource.tempWorkRise + Common.TestSimuIni.GetMap(8, 9) + "(T4)";
            lblTempRise.Text = Common.Resource.Resource.tempRise + " >=";
            lblPressWorkRise.Text = Common.Resource.Resource.pressWorkRise + Common.TestSimuIni.GetMap(8, 11) + "(P2)";
            lblPressRise.Text = Common.Resource.Resource.pressRise + " >=";
            lblCurrSave.Text = Common.Resource.Resource.currSavePrt;
            checkBoxCurrSave.Text = Common.Resource.Resource.currPositive + Common.TestSimuIni.GetMap(9, 23);
            lblDelayProtection.Text = Common.Resource.Resource.delayPrt;
            checkBoxFirstStepEnable.Text = Common.Resource.Resource.validInFirstStep;
            lbldelayStep.Text = Common.Resource.Resource.delayStep + Common.TestSimuIni.GetMap(4, 26);
            lbldelayMainAux.Text = Common.Resource.Resource.delayMainAux + Common.TestSimuIni.GetMap(4, 25);
            // The aux-difference and cycle IR value labels both use map entry (7, 17).
            lblAuxDiffVolt.Text = Common.Resource.Resource.auxDiffVolt + Common.TestSimuIni.GetMap(7, 17);
            lblMainAuxDiffVolt.Text = Common.Resource.Resource.mainAuxDiffVolt + Common.TestSimuIni.GetMap(7, 27);
            labCycleIR.Text = Common.Resource.Resource.cycleIR;
            lblCycleIRValue.Text = Common.Resource.Resource.cycleIRValue + Common.TestSimuIni.GetMap(7, 17);
            lblDiffCurr.Text = Common.Resource.Resource.diffCurr + Common.TestSimuIni.GetMap(11, 4);
            colCurrH.HeaderText = Common.Resource.Resource.currH + "(mA)";
            colCurrL.HeaderText = Common.Resource.Resource.currL + "(mA)";
            colIR.HeaderText = Common.Resource.Resource.cycleIRValue + "(mΩ)";
            lblVoltJumpTip.Text = Common.Resource.Resource.voltDropValue;
            lblVoltJump.Text = Common.Resource.Resource.voltDropValue;
            // The "2" suffix is the only thing that tells the second voltage-drop caption apart
            // from the first.
            lblVoltJump2.Text = Common.Resource.Resource.voltDropValue + "2";
            lblCCDChgVoltDip.Text = Common.Resource.Resource.voltageDrop + Common.TestSimuIni.GetMap(11, 15);
            lblStartCap.Text = Common.Resource.Resource.StartCap;
            lblEndCap.Text = Common.Resource.Resource.endCap;
            lblDipVolt.Text = Common.Resource.Resource.DipVolt;
            lblRestVoltInspect.Text = Common.Resource.Resource.voltInspect;
            lblVoltInspect.Text = Common.Resource.Resource.voltInspectBias + Common.TestSimuIni.GetMap(3, 27) + " >=";
            dataGridViewLimitTextBoxColumn1.HeaderText = Common.Resource.Resource.currL;
            dataGridViewLimitTextBoxColumn2.HeaderText = Common.Resource.Resource.currH;
            dataGridViewLimitTextBoxColumn3.HeaderText = Common.Resource.Resource.cycleIRValue;
            // All existing tips are cleared first, so a repeated call does not keep tips on
            // controls that this list no longer covers.
            toolTip1.RemoveAll();
            toolTip1.SetToolTip(this.lblCCDChgCurrPrt, Common.Resource.Resource.CCDChgCurrPrtTip);
            // Each SetToolTip call ties one resource text to one control. Changing a control here
            // changes only its hover text, not its caption.
            toolTip1.SetToolTip(this.lblCVDChgCurrAbs, Common.Resource.Resource.CCChgCurrTip);
            toolTip1.SetToolTip(this.lblCCDChgCurrPercent, Common.Resource.Resource.CCChgCurrAbsTip);
            toolTip1.SetToolTip(this.lblCCDChgVoltDescend, Common.Resource.Resource.CCDChgVoltDescendTip);
            toolTip1.SetToolTip(this.lblCCDChgVoltWave, Common.Resource.Resource.CCDChgVoltWaveTip);
            toolTip1.SetToolTip(this.lblCCDChgVoltPrt, Common.Resource.Resource.CCDChgVoltPrtTip);
            toolTip1.SetToolTip(this.lblCCDChgVoltL, Common.Resource.Resource.CCDChgVoltLTip);
            toolTip1.SetToolTip(this.lblTempWorkRise, Common.Resource.Resource.CCDCtempWorkRiseTip);
            toolTip1.SetToolTip(this.lblPressWorkRise, Common.Resource.Resource.CCDCpressWorkRiseTip);
            toolTip1.SetToolTip(this.lblCurrSave, Common.Resource.Resource.cvDCCurrSave2);
            toolTip1.SetToolTip(this.lblVoltJumpTip, Common.Resource.Resource.CCVoltJumpTip);
            toolTip1.SetToolTip(this.lblVoltJump, Common.Resource.Resource.CCVoltJumpTip);
            toolTip1.SetToolTip(this.lblVoltJump2, Common.Resource.Resource.CCVoltJumpTip);
            toolTip1.SetToolTip(this.checkBoxFirstStepEnable, Common.Resource.Resource.delayPrtFirstDCStep1);
            toolTip1.SetToolTip(this.lbldelayStep, Common.Resource.Resource.delayPrtStep);
            toolTip1.SetToolTip(this.lbldelayMainAux, Common.Resource.Resource.delayPrtMainAux);
            toolTip1.SetToolTip(this.labCycleIR, Common.Resource.Resource.cycleIRTip);
            toolTip1.SetToolTip(this.lblCycleIRValue, Common.Resource.Resource.cycleIRValueTip);
            toolTip1.SetToolTip(this.lblAuxDiffVolt, Common.Resource.Resource.cycleIRAuxDVTip);
            toolTip1.SetToolTip(this.lblMainAuxDiffVolt, Common.Resource.Resource.cycleIRMainAuxDVTip);
            toolTip1.SetToolTip(this.lblDiffCurr, Common.Resource.Resource.cycleIRDITip);
            // The dip caption and its three field labels all show the same VoltDipTip text.
            toolTip1.SetToolTip(this.lblCCDChgVoltDip, Common.Resource.Resource.VoltDipTip);
            toolTip1.SetToolTip(this.lblStartCap, Common.Resource.Resource.VoltDipTip);
            toolTip1.SetToolTip(this.lblEndCap, Common.Resource.Resource.VoltDipTip);
            toolTip1.SetToolTip(this.lblDipVolt, Common.Resource.Resource.VoltDipTip);
            // Only the bias label of the inspect group gets a tip; lblRestVoltInspect gets none.
            toolTip1.SetToolTip(this.lblVoltInspect, Common.Resource.Resource.RestVoltInspectTip);
        }

        /// <summary>
        /// Call after construction. Calling it again rebuilds the grid rows, which empties any
        /// values typed into them, before the visibility rules are applied again. Visibility
        /// changes only ever hide controls here, except for the two ALDETOR panels, so a second
        /// call with a more permissive flag does not show controls that an earlier call hid.
        /// </summary>
        public void Init(bool bEnableEdit, bool bSingleStep, Common.SystemSet.StartMode startMode)
        {
            _enableEdit = bEnableEdit;
            // Rows are rebuilt before ReadOnly is set, so a read-only form still shows the three
            // numbered segment rows and the five cycle IR rows.
            InitDataGridViewRow();

            // Each input is disabled one by one. Labels stay enabled, so captions and tooltips
            // remain readable on a locked form.
            if (!_enableEdit)
            {
                txtCCDChgCurrAbs.Enabled = false;
                txtCCDChgCurrPercent.Enabled = false;
                dataGridViewCCDChgVoltDescend.ReadOnly = true;
                dataGridViewCCDChgVoltWave.ReadOnly = true;
                txtCCDChgVoltAbs.Enabled = false;
                txtCCDChgVoltL.Enabled = false;
                txtTempRise.Enabled = false;
                txtPressRise.Enabled = false;
                checkBoxCurrSave.Enabled = false;
                checkBoxFirstStepEnable.Enabled = false;
                txtdelayStep.Enabled = false;
                txtdelayMainAux.Enabled = false;
                txtCycleIR.Enabled = false;
                txtAuxDiffVolt.Enabled = false;
                txtMainAuxDiffVolt.Enabled = false;
                txtDiffCurr.Enabled = false;
                txtErrCountValue.Enabled = false;
                txtErrRange.Enabled = false;
                txtVoltJump.Enabled = false;
                txtVoltJump2.Enabled = false;
                txtVoltInspect.Enabled = false;
                dataGridViewCycleIR.ReadOnly = true;
                // The voltage-dip inputs are handled through TelletiaPrtData as a whole panel
                // rather than box by box like the others.
                TelletiaProtect.TelletiaPrtData.EnableCtrol(panelVoltDip);
            }

            // A single step hides the same controls as a read-only form, even when editing is on.
            // For example, Init(true, true, mode) still removes the lower-voltage field and the
            // delay and jump groups.
            if (!_enableEdit || bSingleStep)
            {
                txtCCDChgVoltL.Visible = false;
                lblCCDChgUnitVoltL.Visible = false;
                lblCCDChgVoltL.Visible = false;
                panelDelayProtection.Visible = false;
                panelVoltJump.Visible = false;
            }

            // Start modes can hide the lower-voltage field even when editing is on and the step is
            // not single. For example, QCStart falls into the first case and hides all three
            // controls.
            switch (startMode)
            {
                case Common.SystemSet.StartMode.QCStart:
                case Common.SystemSet.StartMode.LSMB:
                case Common.SystemSet.StartMode.ValsaRen:
                    txtCCDChgVoltL.Visible = false;
                    lblCCDChgUnitVoltL.Visible = false;
                    lblCCDChgVoltL.Visible = false;
                    break;
                default:
                    // Modes outside the three listed cases reach the same hiding only when one of
                    // the three auto-project checks returns true. Any other mode leaves the
                    // controls as the previous blocks set them.
                    if (Common.SystemSet.IsQHAutoProject(startMode) || Common.SystemSet.IsL52AutoProject(startMode) || Common.SystemSet.IsC2AutoProject(startMode))
                    {
                        txtCCDChgVoltL.Visible = false;
                        lblCCDChgUnitVoltL.Visible = false;
                        lblCCDChgVoltL.Visible = false;
                    }
                    break;
            }

            // The time-interval column of the voltage-rise grid is shown only for Telletia start
            // modes. For every other mode, rows keep only the capacity range, the absolute value
            // and the error count.
            if (!Common.SystemSet.IsTelletia(startMode))
            {
                // Only the column is hidden, so its cells still exist in each of the three rows.
                colCCDChgVoltWaveTime.Visible = false;
            }
            // ALDETOR overwrites several texts that RefreshLanguage set, such as the pressure,
            // temperature, current and inspect labels. RefreshLanguage must therefore stay before
            // Init. Calling it again afterwards puts back the generic texts on a ALDETOR form.
            if (Common.SystemSet.IsALDETOR(startMode))
            {
                // The dip group is shown here, but when editing is off its controls were already
                // disabled through panelVoltDip in the earlier block.
                panelVoltDip.Visible = true;
                // For ALDETOR the map text follows the "(P2)" and "(T4)" tags instead of coming
                // before them as in RefreshLanguage.
                lblPressWorkRise.Text = Common.Resource.Resource.AirPressureJump + "(P2)" + Common.TestSimuIni.GetMap(8, 11);
                lblPressRise.Text = Common.Resource.Resource.JumpValue + " >=";
                lblTempWorkRise.Text = Common.Resource.Resource.tempRise + "(T4)" + Common.TestSimuIni.GetMap(8, 9);
                lblTempRise.Text = Common.Resource.Resource.JumpValue + " >=";
                lblCVDChgCurrAbs.Text = Common.Resource.Resource.currValue + Common.TestSimuIni.GetMap(3, 7) + " >=";
                // ALDETOR keeps only the absolute current value. The percent field, the error
                // count and the error range are hidden together with their labels.
                lblCCDChgCurrPercent.Visible = false;
                lblErrCountValue.Visible = false;
                lblErrRange.Visible = false;
                txtErrCountValue.Visible = false;
                txtCCDChgCurrPercent.Visible = false;
                txtErrRange.Visible = false;
                lblCCDChgUnitCurrPercent.Visible = false;
                labelX3.Visible = false;
                panelVoltInspect.Visible = true;
                // The inspect caption switches to a port-difference text but keeps the same map
                // entry (3, 27) and the " >=" suffix.
                lblVoltInspect.Text = Common.Resource.Resource.CC_DCPortDiffVolt + Common.TestSimuIni.GetMap(3, 27) + " >=";
            }
            else
            {
                // Outside ALDETOR both panels are hidden explicitly, so their designer default
                // does not matter for other modes.
                panelVoltInspect.Visible = false;
                // For non-ALDETOR modes this also undoes an earlier ALDETOR Init on the same form,
                // which is why both panels are set here rather than left alone.
                panelVoltDip.Visible = false;
            }

            // This runs after the ALDETOR branch on purpose: a single step must hide
            // panelVoltInspect even though ALDETOR has just made it visible. Moving this block
            // above that branch would show the panel again for single steps.
            if (bSingleStep)
            {
                // The cycle IR group is hidden only here, so a read-only but multi-step form still
                // shows it, with its inputs disabled.
                panelCycleIR.Visible = false;
                panelVoltInspect.Visible = false;
            }
        }

        /// <summary>
        /// Public, so it can be called on its own to clear the grids. It does not touch ReadOnly or
        /// column visibility.
        /// </summary>
        public void InitDataGridViewRow()
        {
            // Both segment grids get this same fixed number of rows.
            int nCount = 3; //行数
            System.Collections.Generic.List<CommonCtrl.DataGridViewNF> listDataGridView = new System.Collections.Generic.List<CommonCtrl.DataGridViewNF>();
            listDataGridView.Add(this.dataGridViewCCDChgVoltDescend);
            listDataGridView.Add(this.dataGridViewCCDChgVoltWave);
            for (int i = 0, count = listDataGridView.Count; i < count; i++)
            {
                // Setting RowCount to zero first drops the existing rows and their cell values, so
                // the new rows start empty instead of keeping old entries.
                listDataGridView[i].RowCount = 0;
                listDataGridView[i].RowCount = nCount;
            }

            // The outer loop walks rows and the inner loop walks grids. This works only because
            // both grids were just given the same row count.
            for (int n = 0; n < nCount; n++)
            {
                foreach (CommonCtrl.DataGridViewNF dgv in listDataGridView)
                {
                    // A grid with no columns is skipped, because it has no first cell to write
                    // into.
                    if (dgv.ColumnCount > 0)
                    {
                        // The first cell of each row is numbered from one. With nCount = 3, rows
                        // 0, 1 and 2 show 1, 2 and 3 in both grids.
                        dgv.Rows[n].Cells[0].Value = n + 1;
                    }
                }
            }

            // The cycle IR grid is reset the same way but sized to five rows. It is kept out of
            // the numbering loop, so its cells stay empty.
            this.dataGridViewCycleIR.RowCount = 0;
            this.dataGridViewCycleIR.RowCount = 5;
        }
    }
}
