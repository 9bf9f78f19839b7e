/*
 * Builds a charge-protection settings form for one step. RefreshLanguage writes the label texts,
 * grid column headers and tool tips from resource strings. Many of them get a suffix from
 * TestSimuIni.GetMap. Init stores the edit flag, rebuilds the grid rows through
 * InitDataGridViewRow, then shows or hides panels by start mode, single-step flag and edit flag,
 * and greys the inputs when editing is off. Init overwrites some label texts in ALDETOR mode, so a
 * later RefreshLanguage call puts the generic texts back on those labels.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Resource = Common.Resource;

namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCCVChg : Form
    {
        //格式化显示控件的文本内容，已处理多语言，故有此需求.
        private void RefreshLanguage()
        {
            // Every text is rebuilt from scratch on each call, so the method can run again after
            // the language changes. Tags in parentheses such as (V7) are literal and stay the same
            // in every language.
            lblCVChgVoltPrt.Text = Resource.Resource.voltBIasProtect + "(V7)";
            // The limit labels end with a comparison sign so the text reads as a rule in front of
            // its input box: resource text, then the GetMap text, then " >=".
            lblCVChgVoltPrtAbs.Text = Resource.Resource.absSetting + TestSimuIni.GetMap(3, 13) + " >=";
            lblCVChgVoltPercent.Text = Resource.Resource.percentSetting + TestSimuIni.GetMap(3, 14) + " >=";
            // Four GetMap results are joined straight onto the resource text, with no separator
            // between them.
            lblCVChgCurrWave.Text = Resource.Resource.currRise + TestSimuIni.GetMap(3, 14) + TestSimuIni.GetMap(3, 15) + TestSimuIni.GetMap(3, 16) + TestSimuIni.GetMap(3, 18);
            // Column headers put the unit in parentheses after the localized name, so the unit
            // text stays the same across languages.
            colCVChgCurrWaveIndex.HeaderText = Resource.Resource.segmentID;
            colCVChgCurrWaveCapL.HeaderText = Resource.Resource.capL + "(mAh)";
            colCVChgCurrWaveCapH.HeaderText = Resource.Resource.capH + "(mAh)";
            colCVChgCurrWaveAbs.HeaderText = Resource.Resource.abs + "(mA)";
            colCVChgCurrWaveErrCount.HeaderText = Resource.Resource.errCount;
            colCCChgVoltWaveTime.HeaderText = Resource.Resource.timeInterval + "(ms)";
            lblCVChgCurrPrt.Text = Resource.Resource.currJump + TestSimuIni.GetMap(3, 30);
            lblCVChgCurrAbs.Text = Resource.Resource.abs + " >=";
            // The temperature and pressure labels set here are replaced in ALDETOR mode by Init.
            // The (T4) and (P2) tags are kept in both versions.
            lblTempWorkRise.Text = Resource.Resource.tempWorkRise + "(T4)" + TestSimuIni.GetMap(8, 9);
            lblTempRise.Text = Resource.Resource.tempRise + " >=";
            lblPressWorkRise.Text = Resource.Resource.pressWorkRise + "(P2)" + TestSimuIni.GetMap(8, 11);
            lblPressRise.Text = Resource.Resource.pressRise + " >=";
            lblCCChgVolt.Text = Resource.Resource.outOfVoltInTimeRange;
            lblCCChgTime.Text = Resource.Resource.chgTime + TestSimuIni.GetMap(3, 1);
            lblCCChgVoltH.Text = Resource.Resource.VoltH + TestSimuIni.GetMap(3, 2) + " >=";
            // The low-voltage limit reads " <=" while the high limit reads " >=", so the pair of
            // labels describes a band with a bound on each side.
            lblCCChgVoltL.Text = Resource.Resource.VoltL + TestSimuIni.GetMap(3, 3) + " <=";
            lblCCChgCurr.Text = Resource.Resource.currBiasPrt;
            lblCCChgCurrAbs.Text = Resource.Resource.absSetting + TestSimuIni.GetMap(3, 7) + " >=";
            lblCCChgCurrPercent.Text = Resource.Resource.percentSetting + TestSimuIni.GetMap(3, 8) + " >=";
            lblCCChgVoltRise.Text = Resource.Resource.chgVoltRiseRate + TestSimuIni.GetMap(3, 4) + TestSimuIni.GetMap(3, 5) + TestSimuIni.GetMap(3, 6);
            colCCChgVoltRiseIndex.HeaderText = Resource.Resource.segmentID;
            colCCChgVoltRiseL.HeaderText = Resource.Resource.VoltL + "(mV)";
            colCCChgVoltRiseH.HeaderText = Resource.Resource.VoltH + "(mv)";
            colCCChgVoltRiseTime.HeaderText = Resource.Resource.timeInterval + "(ms)";
            colCCChgVoltRiseOperator.HeaderText = Resource.Resource.LessOrLarge;
            lblCCChgVoltWave.Text = Resource.Resource.voltDrop + "(V3)" + TestSimuIni.GetMap(3, 9) + TestSimuIni.GetMap(3, 10) + TestSimuIni.GetMap(3, 11) + TestSimuIni.GetMap(3, 12);
            colCCChgVoltWaveIndex.HeaderText = Resource.Resource.segmentID;
            colCCChgVoltWaveL.HeaderText = Resource.Resource.capL + "(mAh)";
            colCCChgVoltWaveH.HeaderText = Resource.Resource.capH + "(mAh)";
            colCCChgVoltWaveAbs.HeaderText = Resource.Resource.abs + "(mV)";
            colCCChgVoltWaveErrCount.HeaderText = Resource.Resource.errCount;
            colCVChgCurrWaveTime.HeaderText = Resource.Resource.timeInterval + "(ms)";
            lblCCChgVoltPrt.Text = Resource.Resource.voltageDrop + "(V4)" + TestSimuIni.GetMap(3, 31);
            lblCCChgVoltPrtAbs.Text = Resource.Resource.abs + " >=";
            lblCCChgVoltPrtFloor.Text = Resource.Resource.VoltBiasPrtWholeFloor + TestSimuIni.GetMap(6, 12);
            lblCCChgVoltAbsFloor.Text = Resource.Resource.abs + " >=";
            // Check boxes get their caption through Text just like the labels, so they are
            // translated on the same call.
            checkBoxCCChgOpenBed.Text = Resource.Resource.openBed;
            lblCurrSave.Text = Resource.Resource.currSavePrt;
            checkBoxCurrSave.Text = Resource.Resource.currNegative + TestSimuIni.GetMap(9, 23);
            lblDelayProtection.Text = Resource.Resource.delayPrt;
            checkBoxFirstStepEnable.Text = Resource.Resource.validInFirstStep;
            lbldelayStep.Text = Resource.Resource.delayStep + TestSimuIni.GetMap(4, 26);
            lbldelayMainAux.Text = Resource.Resource.delayMainAux + TestSimuIni.GetMap(4, 25);
            lblAuxDiffVolt.Text = Resource.Resource.auxDiffVolt + TestSimuIni.GetMap(7, 17);
            lblMainAuxDiffVolt.Text = Resource.Resource.mainAuxDiffVolt + TestSimuIni.GetMap(7, 27);
            labCycleIR.Text = Resource.Resource.cycleIR;
            lblCycleIRValue.Text = Resource.Resource.cycleIRValue + TestSimuIni.GetMap(7, 17);
            lblDiffCurr.Text = Resource.Resource.diffCurr + TestSimuIni.GetMap(11, 4);
            // Header units here are mA for the current bounds and mΩ for the resistance column of
            // the cycle IR grid.
            colCurrH.HeaderText = Resource.Resource.currH + "(mA)";
            colCurrL.HeaderText = Resource.Resource.currL + "(mA)";
            colIR.HeaderText = Resource.Resource.cycleIRValue + "(mΩ)";


            // These second-set controls sit on panels that Init shows only in ALDETOR mode. Their
            // texts are still written in every mode, so the panels show the right language
            // whenever they become visible.
            lblCCChgVoltRise2.Text = Resource.Resource.chgVoltRiseRate + TestSimuIni.GetMap(11, 14);
            colCCChgVoltRiseIndex2.HeaderText = Resource.Resource.segmentID;
            colCCChgStartCap2.HeaderText = Resource.Resource.StartCap + "(mAh)";
            colCCChgEndCap2.HeaderText = Resource.Resource.endCap + "(mAh)";
            colCCChgVoltRiseDV2.HeaderText = Resource.Resource.RiseValue + "(mV)";
            lblCCChgVolt2.Text = Resource.Resource.SetTimeChgVolt + TestSimuIni.GetMap(11, 8);
            lblCCChgTime2.Text = Resource.Resource.chgTime;
            lblCCChgVoltL2.Text = Resource.Resource.VoltL + " <=";
            lblMoreThanCCChgVolt.Text = Resource.Resource.SetTimeChgVoltMoreThan + TestSimuIni.GetMap(11, 9);
            lblMoreThanCCChgTime.Text = Resource.Resource.chgTime;
            lblMoreThanCCChgVoltH.Text = Resource.Resource.VoltH + " >=";
            lblCCChgVoltDip.Text = Resource.Resource.voltageDrop + TestSimuIni.GetMap(11, 15);
            lblStartCap.Text = Resource.Resource.StartCap;
            lblEndCap.Text = Resource.Resource.endCap;
            lblDipVolt.Text = Resource.Resource.DipVolt;
            lblCurrJumpPrt.Text = Resource.Resource.currJump + TestSimuIni.GetMap(11, 16);
            lblCurrJumpStartCap.Text = Resource.Resource.StartCap;
            lblCurrJumpEndCap.Text = Resource.Resource.endCap;
            lblCurrJump.Text = Resource.Resource.JumpCurr;

            // RemoveAll drops every earlier tip before the tips are set again. Without it, tips in
            // the old language would stay on any control that is not set again below.
            toolTip1.RemoveAll();
            toolTip1.SetToolTip(lblCVChgVoltPrt, Resource.Resource.CVChgVoltPrtTip);
            toolTip1.SetToolTip(lblCVChgVoltPrtAbs, Resource.Resource.CVChgVoltPrtAbsTip);
            toolTip1.SetToolTip(lblCVChgVoltPercent, Resource.Resource.CVChgVoltPercentTip);
            toolTip1.SetToolTip(lblCVChgCurrWave, Resource.Resource.CVChgCurrWaveTip);
            toolTip1.SetToolTip(lblCVChgCurrPrt, Resource.Resource.CVChgCurrPrtTip);
            // The protection label and its absolute-value label share one tip, so hovering over
            // either one shows the same help.
            toolTip1.SetToolTip(lblCVChgCurrAbs, Resource.Resource.CVChgCurrPrtTip);
            toolTip1.SetToolTip(lblCCChgVolt, Resource.Resource.CCCVChgVoltTip);
            toolTip1.SetToolTip(lblCCChgTime, Resource.Resource.CCChgTimeTip);
            toolTip1.SetToolTip(lblCCChgVoltH, Resource.Resource.CCChgVoltHTip);
            toolTip1.SetToolTip(lblCCChgVoltL, Resource.Resource.CCChgVoltLTip);
            toolTip1.SetToolTip(lblCCChgCurr, Resource.Resource.CCDChgCurrPrtTip);
            toolTip1.SetToolTip(lblCCChgCurrAbs, Resource.Resource.CCChgCurrTip);
            toolTip1.SetToolTip(lblCCChgCurrPercent, Resource.Resource.CCChgCurrAbsTip);
            toolTip1.SetToolTip(lblCCChgVoltRise, Resource.Resource.CCCVVoltRiseTip);
            toolTip1.SetToolTip(lblCCChgVoltWave, Resource.Resource.CCChgVoltWaveTip);
            toolTip1.SetToolTip(lblCCChgVoltPrt, Resource.Resource.CCChgVoltPrtTip);
            toolTip1.SetToolTip(lblCCChgVoltPrtAbs, Resource.Resource.CCChgVoltPrtTip);
            toolTip1.SetToolTip(lblCCChgVoltPrtFloor, Resource.Resource.CCChgVoltPrtFloorTip);
            toolTip1.SetToolTip(lblCCChgVoltAbsFloor, Resource.Resource.CCChgVoltPrtFloorTip);
            toolTip1.SetToolTip(checkBoxCCChgOpenBed, Resource.Resource.CCChgOpenBedTip);
            toolTip1.SetToolTip(lblTempWorkRise, Resource.Resource.CCCVtempWorkRiseTip);
            toolTip1.SetToolTip(lblPressWorkRise, Resource.Resource.CCCVpressWorkRiseTip);
            toolTip1.SetToolTip(lblCurrSave, Resource.Resource.CurrSave);
            toolTip1.SetToolTip(lblCCChgVolt2, Resource.Resource.SetVoltTip);
            toolTip1.SetToolTip(lblMoreThanCCChgVolt, Resource.Resource.MoreThanCCChgVoltTip);
            toolTip1.SetToolTip(lblCCChgVoltRise2, Resource.Resource.CCChgVoltRiseTip2);
            toolTip1.SetToolTip(lblCCChgVoltDip, Resource.Resource.VoltDipTip);
            // The start-capacity, end-capacity and dip-voltage labels reuse the dip tip, so the
            // whole dip row shows one explanation.
            toolTip1.SetToolTip(lblStartCap, Resource.Resource.VoltDipTip);
            toolTip1.SetToolTip(lblEndCap, Resource.Resource.VoltDipTip);
            toolTip1.SetToolTip(lblDipVolt, Resource.Resource.VoltDipTip);
            toolTip1.SetToolTip(lblCurrJumpPrt, Resource.Resource.CurrJumpPrtTip);
            // The current-jump row works the same way: its three captions share the tip of the
            // main current-jump label.
            toolTip1.SetToolTip(lblCurrJumpStartCap, Resource.Resource.CurrJumpPrtTip);
            toolTip1.SetToolTip(lblCurrJumpEndCap, Resource.Resource.CurrJumpPrtTip);
            toolTip1.SetToolTip(lblCurrJump, Resource.Resource.CurrJumpPrtTip);

            // The delay-protection tips are set even when Init hides panelDelayProtection, because
            // this method does not look at the mode or the flags.
            toolTip1.SetToolTip(checkBoxFirstStepEnable, Resource.Resource.delayPrtFirstCCCVStep1);
            toolTip1.SetToolTip(lbldelayStep, Resource.Resource.delayPrtStep);
            toolTip1.SetToolTip(lbldelayMainAux, Resource.Resource.delayPrtMainAux);

            toolTip1.SetToolTip(labCycleIR, Resource.Resource.cycleIRTip);
            toolTip1.SetToolTip(lblCycleIRValue, Resource.Resource.cycleIRValueTip);
            toolTip1.SetToolTip(lblAuxDiffVolt, Resource.Resource.cycleIRAuxDVTip);
            toolTip1.SetToolTip(lblMainAuxDiffVolt, Resource.Resource.cycleIRMainAuxDVTip);
            toolTip1.SetToolTip(lblDiffCurr, Resource.Resource.cycleIRDITip);
        }

        //单步，启用编辑模式，即左轮子，右键-》设置。
        public void Init(bool bEnableEdit, bool bSingleStep, Common.SystemSet.StartMode startMode)
        {
            // The field is stored first because the grey-out block and the delay-panel check
            // further down both read _enableEdit.
            _enableEdit = bEnableEdit;
            // Rows are rebuilt before any visibility or read-only change. Each Init call therefore
            // clears the values already in the segment grids and the cycle IR grid.
            InitDataGridViewRow();

            // Outside the Telletia start modes, the time-interval columns show only when
            // IsRegditCAPI is set; otherwise the voltage-drop and current-rise tables hide that
            // column.
            if (!Common.SystemSet.IsTelletia(startMode) && !Common.BTS.IsRegditCAPI)
            {
                // Only the column is hidden; its cells still exist in each row, so the grid keeps
                // the same shape whatever the mode.
                colCCChgVoltWaveTime.Visible = false;
                colCVChgCurrWaveTime.Visible = false;
            }

            // ALDETOR mode shows the set-time voltage, second voltage-rise, second voltage-dip and
            // second current-jump panels in place of the first current-jump panel. It also renames
            // the pressure and temperature rows and keeps only the absolute current limit.
            if (Common.SystemSet.IsALDETOR(startMode))
            {
                // Both branches set every one of these seven panels, so calling Init again with
                // another mode leaves no panel in its old state.
                this.panelCCCVChgVolt.Visible = true;
                this.panelSetVolt.Visible = true;
                this.panelChgVoltRise1.Visible = true;
                this.panelChgVoltRise2.Visible = true;
                this.panelCCCVChgVoltDip2.Visible = true;
                this.panelCurrJumpPrt1.Visible = false;
                this.panelCurrJumpPrt2.Visible = true;

                // These texts replace the ones RefreshLanguage wrote for the pressure and
                // temperature rows. ALDETOR phrases them as a jump value.
                lblPressWorkRise.Text = Resource.Resource.AirPressureJump + "(P2)" + TestSimuIni.GetMap(8, 11);
                lblPressRise.Text = Resource.Resource.JumpValue + " >=";

                lblTempWorkRise.Text = Resource.Resource.tempRise + "(T4)" + TestSimuIni.GetMap(8, 9);
                lblTempRise.Text = Resource.Resource.JumpValue + " >=";

                // The absolute current label loses its "absolute setting" wording here, because it
                // is the only current limit left on the form in this mode.
                lblCCChgCurrAbs.Text = Resource.Resource.currValue + TestSimuIni.GetMap(3, 7) + " >=";
                // The percentage current limit is hidden with its label and unit so that no orphan
                // text stays on the form in ALDETOR mode.
                lblCCChgCurrPercent.Visible = false;
                txtCCChgCurrPercent.Visible = false;
                lblCCChgUnitCurrPercent.Visible = false;
            }
            else
            {
                // The other modes show only the first voltage-rise panel and the first
                // current-jump panel. The ALDETOR-only panels are hidden here but still hold their
                // controls.
                this.panelCCCVChgVolt.Visible = true;
                // panelCCCVChgVolt and panelChgVoltRise1 are shown in both branches, so those two
                // panels never depend on the mode.
                this.panelSetVolt.Visible = false;
                this.panelChgVoltRise1.Visible = true;
                this.panelChgVoltRise2.Visible = false;
                this.panelCCCVChgVoltDip2.Visible = false;
                this.panelCurrJumpPrt1.Visible = true;
                this.panelCurrJumpPrt2.Visible = false;
            }
            // Single-step use hides the cycle IR panel whatever the edit flag or mode is.
            if (bSingleStep)
            { 
                panelCycleIR.Visible = false;
            }
            if (!_enableEdit)
            {
                //控件置灰，用于默认情况下右键查看相关的配置界面
                txtCVChgVoltAbs.Enabled = false;
                // Text boxes are disabled, while the grids below are left enabled and set to
                // ReadOnly. Their rows stay viewable, but no cell can be edited.
                txtCVChgVoltPercent.Enabled = false;
                dataGridViewCVChgCurrWave.ReadOnly = true;
                txtCVChgCurrAbs.Enabled = false;

                txtTempRise.Enabled = false;
                txtPressRise.Enabled = false;

                // The minute and second boxes together give the charge time, so both are greyed at
                // once.
                txtCCChgMin.Enabled = false;
                txtCCChgSec.Enabled = false;
                txtCCChgVoltH.Enabled = false;
                txtCCChgVoltL.Enabled = false;
                txtCCChgCurrAbs.Enabled = false;
                txtCCChgCurrPercent.Enabled = false;
                dataGridViewCCChgVoltRise.ReadOnly = true;
                dataGridViewCCChgVoltWave.ReadOnly = true;
                txtCCChgVoltPrt.Enabled = false;
                txtCCChgVoltPrtFloor.Enabled = false;
                checkBoxCCChgOpenBed.Enabled = false;

                txtTempRise.Enabled = false;
                txtPressRise.Enabled = false;

                // The current-save check box is disabled, so its checked state shows but cannot be
                // toggled.
                checkBoxCurrSave.Enabled = false;

                // The delay-protection and cycle IR inputs are greyed here even though their
                // panels may be hidden, so they stay read-only if those panels are shown.
                checkBoxFirstStepEnable.Enabled = false;
                txtdelayStep.Enabled = false;
                txtdelayMainAux.Enabled = false;
                txtCycleIR.Enabled = false;
                txtAuxDiffVolt.Enabled = false;
                txtMainAuxDiffVolt.Enabled = false;
                txtDiffCurr.Enabled = false;
                dataGridViewCycleIR.ReadOnly = true;

                // The panels that only the ALDETOR mode shows are greyed as a whole by EnableCtrol
                // instead of control by control; they are handled even when hidden, so the
                // read-only state holds if they are shown later.
                TelletiaPrtData.EnableCtrol(panelSetVolt);
                TelletiaPrtData.EnableCtrol(panelChgVoltRise2);
                TelletiaPrtData.EnableCtrol(panelCCCVChgVoltDip2);
                TelletiaPrtData.EnableCtrol(panelCurrJumpPrt2);

            }
            // The two conditions work on their own. For example, with bEnableEdit true and
            // bSingleStep true the delay panel is hidden, and the cycle IR panel is hidden as
            // well.
            if (!_enableEdit || bSingleStep)
            {
                panelDelayProtection.Visible = false;
            }
        }

        /// <summary>
        /// Gives the four segment grids three fresh numbered rows and the cycle IR grid five blank
        /// rows. Init calls it first on every run.
        /// </summary>
        public void InitDataGridViewRow()
        {
            // One count serves all four segment grids, so each of them always has the same three
            // segments.
            int RowCount = 3;

            List<CommonCtrl.DataGridViewNF> dataGridViewList = new List<CommonCtrl.DataGridViewNF>();
            dataGridViewList.Add(this.dataGridViewCVChgCurrWave);
            dataGridViewList.Add(this.dataGridViewCCChgVoltRise);
            dataGridViewList.Add(this.dataGridViewCCChgVoltRise2);
            dataGridViewList.Add(this.dataGridViewCCChgVoltWave);

            int viewCnt = dataGridViewList.Count;
            for (int i = 0; i < viewCnt; i++)
            {
                // Setting zero first discards the existing rows and their values. Without it, a
                // grid that already has three rows would keep its old cell contents.
                dataGridViewList[i].RowCount = 0;
                dataGridViewList[i].RowCount = RowCount;
            }

            // Each row gets its segment number in the first column, for example rows 0, 1 and 2
            // show 1, 2 and 3. Grids with no columns are skipped, because Cells[0] would be out of
            // range for them.
            for (int i = 0; i < RowCount; i++)
            {
                foreach (CommonCtrl.DataGridViewNF dgv in dataGridViewList)
                {
                    if (dgv.ColumnCount > 0)
                    {
                        dgv.Rows[i].Cells[0].Value = i + 1;
                    }
                }
            }

            // The cycle IR grid is reset the same way but gets five rows and no numbering, so all
            // of its cells start empty.
            dataGridViewCycleIR.RowCount = 0;
            dataGridViewCycleIR.RowCount = 5;
        }
    }
}
