/*
 * Sets up and fills a form of constant-current charge protection settings. Init must run first: it
 * chooses which panels, labels and inputs show or accept edits from the start mode, the
 * single-step flag and the edit flag, and stores the mode and edit flag in _startMode and
 * _enableEdit. SetCCChg then clears the grids and copies each field of a Common.TelletiaPrtCCChg
 * into the controls, mostly through TelletiaPrtData helpers that take a unit and the current
 * range. Durations arrive as millisecond text and are split into a minutes box and a seconds box.
 * SetCCChg reads _enableEdit, so its wave-column behaviour depends on the earlier Init call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonCtrl;
using Common;
using Common.Resource;

namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCChg : Form
    {
        /// <summary>
        /// Runs in a fixed order: mode-based visibility, then the single-step override, then the
        /// edit flag and a grid reset, then disabling inputs, then hiding the delay and jump
        /// panels.
        /// </summary>
        public void Init(bool bEnableEdit,bool bSingleStep,SystemSet.StartMode startMode)
        {

            // Kept in a field so later code in the class can read the mode; the inner ALDETOR
            // check below reads it too.
            _startMode = startMode;
            // In any mode that is not Telletia, the wave time column and the adjacent-drop panel
            // stay hidden from start, whatever later code does.
            if (SystemSet.IsTelletia(startMode) == false)
            {
                this.colCCChgVoltWaveTime.Visible = false;
                this.panelAdjacent.Visible = false;
            }

            #region  CATL参数修改
            // In ALDETOR mode five extra panels show and the pressure, temperature and current
            // labels get TestSimuIni.GetMap text appended. The error-rate labels, boxes and units
            // are hidden.
            if (SystemSet.IsALDETOR(startMode))
            {
                //加载CATL内容
                panelCCChgVolt.Visible = true;
                panelSetVolt.Visible = true;
                panelChgVoltRise1.Visible = true;
                panelChgVoltRise2.Visible = true;
                panelCCChgVoltDip2.Visible = true;
                //压力、温度等参数修改
                lblPressWorkRise.Text = Resource.AirPressureJump + "(P2)" + TestSimuIni.GetMap(8, 11);
                lblPressRise.Text = Resource.JumpValue + " >=";
                lblTempWorkRise.Text = Resource.tempRise + "(T4)" + TestSimuIni.GetMap(8, 9) ;
                lblTempRise.Text = Resource.JumpValue + " >=";


                //新增测试参数加载
                lblCCChgCurrAbs.Text = Resource.currValue + TestSimuIni.GetMap(3, 7) + " >=";//电流做成点位名
                //测量误码率 
                this.lblCCChgCurrPercent.Visible = false;//测量误码率
                // These hidden controls still get values in SetCCChg, so their data stays loaded
                // even though the user cannot see it.
                this.lblErrCountValue.Visible = false;//判断误码最大次数
                this.lblErrRange.Visible = false;//电流误码率范围
                this.txtErrCountValue.Visible = false;//xt5
                this.txtCCChgCurrPercent.Visible = false;//xt6
                this.txtErrRange.Visible = false;//xt7
                this.lblCCChgUnitCurrPercent.Visible = false;//unit2
                this.labelX4.Visible = false;//unit3

                //进入CV模式前，电压值巡检
                this.panelVoltInspect.Visible = true;//Resource.CV_PowerValueInspect
                if (SystemSet.IsALDETOR(_startMode))
                {
                    this.lblVoltInspect.Text = Resource.CC_DCPortDiffVolt + TestSimuIni.GetMap(3, 27) + " >=";
                }
            }
            else
            {

                // Outside ALDETOR only the charge-voltage panel and the first rise panel show, and
                // the voltage inspection panel is hidden.
                panelCCChgVolt.Visible = true;
                panelSetVolt.Visible = false;
                panelChgVoltRise1.Visible = true;
                panelChgVoltRise2.Visible = false;
                panelCCChgVoltDip2.Visible = false;

                panelVoltInspect.Visible = false;//Resource.CV_PowerValueInspect
            }

            // Single-step use overrides the mode-specific choice made above: the inspection panel
            // is hidden even in ALDETOR mode, so this must run after that block.
            if (bSingleStep)
            {
                // The cycle internal-resistance panel is hidden only in single-step use, in every
                // mode.
                panelCycleIR.Visible = false;

                panelVoltInspect.Visible = false;//Resource.CV_PowerValueInspect
            }
            #endregion

            _enableEdit = bEnableEdit;
            // The grid reset runs whether or not editing is allowed, before the grids below are
            // made read-only.
            InitDataGridViewRow();
            // Read-only mode disables each input individually; the three ALDETOR panels are passed
            // whole to EnableCtrol instead of listing their children.
            if(bEnableEdit == false)
            {
                // Each box is disabled one by one, so an input added to the form must also be
                // added here to stay locked in read-only mode.
                this.txtCCChgMin.Enabled = false;
                this.txtCCChgSec.Enabled = false;
                this.txtCCChgVoltH.Enabled = false;
                this.txtCCChgVoltL.Enabled = false;
                this.txtCCChgCurrAbs.Enabled = false;
                this.txtCCChgCurrPercent.Enabled = false;
                this.dataGridViewCCChgVoltRise.ReadOnly = true;
                this.dataGridViewCCChgVoltWave.ReadOnly = true;
                this.dataGridViewAdjacentVoltDrop.ReadOnly = true;
                this.txtCCChgVoltPrt.Enabled = false;
                this.txtCCChgVoltPrtFloor.Enabled = false;
                this.checkBoxCCChgOpenBed.Enabled = false;
                this.txtTempRise.Enabled = false;
                this.txtPressRise.Enabled = false;
                this.checkBoxCurrSave.Enabled = false;
                this.checkBoxFirstStepEnable.Enabled = false;
                this.txtdelayStep.Enabled = false;
                this.txtdelayMainAux.Enabled = false;
                this.txtCycleIR.Enabled = false;
                this.txtAuxDiffVolt.Enabled = false;
                this.txtMainAuxDiffVolt.Enabled = false;
                this.txtDiffCurr.Enabled = false;
                this.txtErrCountValue.Enabled = false;
                this.txtErrRange.Enabled = false;


                this.txtVoltJump.Enabled = false;
                this.txtVoltJump2.Enabled = false;
                this.txtVoltInspect.Enabled = false;


                this.dataGridViewCycleIR.ReadOnly = true;
                TelletiaPrtData.EnableCtrol(panelSetVolt);
                TelletiaPrtData.EnableCtrol(panelChgVoltRise2);
                TelletiaPrtData.EnableCtrol(panelCCChgVoltDip2);
            }
            // With bool operands the single | gives the same result as ||. The delay and
            // voltage-jump panels show only when editing is allowed and the form is not used for a
            // single step.
            if (!(_enableEdit) | (bSingleStep))
            {
                panelDelay.Visible = false;
                panelVoltJump.Visible = false;
            }
            
           
        }
        /// <summary>
        /// Gives the four section grids three rows each, numbered 1 to 3 in the first column, and
        /// gives the cycle internal-resistance grid five empty rows. SetCCChg calls this again
        /// before loading data.
        /// </summary>
        public void InitDataGridViewRow()
        {
            int RowCount = 3 ;
            List<DataGridViewNF> listDataGridView = new List<DataGridViewNF>();
            listDataGridView.Add(this.dataGridViewCCChgVoltRise);
            listDataGridView.Add(this.dataGridViewCCChgVoltRise2);
            listDataGridView.Add(this.dataGridViewCCChgVoltWave);
            listDataGridView.Add(this.dataGridViewAdjacentVoltDrop);

            for (int i = 0, j = listDataGridView.Count; i < j; ++i)
            {
                // Dropping to zero first, then setting the target count, removes rows and values
                // left by an earlier call, so each load starts from blank rows.
                listDataGridView[i].RowCount = 0;
                listDataGridView[i].RowCount = RowCount;
            }

            for (int i = 0; i < RowCount; ++i)
            {
                foreach (DataGridViewNF dataGridView in listDataGridView)
                {
                    // A grid without columns is skipped, because Cells[0] would not exist.
                    if (dataGridView.ColumnCount > 0)
                    {
                        // Row index i shows as i + 1, so the rows read 1, 2, 3.
                        dataGridView.Rows[i].Cells[0].Value = i + 1;
                    }
                }
            }

            this.dataGridViewCycleIR.RowCount = 0;
            // Five rows is also the upper limit of the section loop in SetCCChg.
            this.dataGridViewCycleIR.RowCount = 5;
        }

        /// <summary>
        /// Fills every control from one CCChg record. nCurrRange is passed through to each
        /// TelletiaPrtData call. Values that never reach a control here stay as the grid reset left
        /// them.
        /// </summary>
        public void SetCCChg(Common.TelletiaPrtCCChg CCChg,int nCurrRange)
        {            
            // Clears the grids first, so rows from a previously loaded step do not remain under
            // the new data.
            InitDataGridViewRow();

            if (string.IsNullOrWhiteSpace(CCChg.chg_time) == false)
            {
                long timeLast = 0;
                // Text that does not parse leaves the value at 0, so both boxes are cleared, as in
                // the blank-string branch.
                long.TryParse(CCChg.chg_time, out timeLast);
                // The stored text is in milliseconds. For "125000", 125 s gives 5 in the seconds
                // box and 2 in the minutes box. Minutes have no upper cap, so "7200000" gives 120
                // minutes and leaves the seconds box empty.
                timeLast /= 1000;
                int timeSec = (int)(timeLast % 60);
                timeLast /= 60;
                int timeMin = (int)(timeLast );
                // A zero part clears its box rather than writing "0", so a stored
                // "59000" shows only 59 in the seconds box and the minutes box is left
                // empty.
                this.txtCCChgMin.Text = "";
                this.txtCCChgSec.Text = "";
                if (timeMin != 0)
                {
                    this.txtCCChgMin.Text = timeMin.ToString();
                }
                if (timeSec != 0)
                {
                    this.txtCCChgSec.Text = timeSec.ToString();
                }
            }
            else
            {
                this.txtCCChgMin.Text = "";
                this.txtCCChgSec.Text = "";
            }

            TelletiaPrtData.SetText(CCChg.prtTelletiaVoltH, this.txtCCChgVoltH, Common.Unit.UnitIndex.V,nCurrRange);
            TelletiaPrtData.SetText(CCChg.prtTelletiaVoltL, this.txtCCChgVoltL, Common.Unit.UnitIndex.V,nCurrRange);
            #region  ALDETOR  初始加载数据~~~~
            // The same millisecond split fills the second minutes and seconds pair from
            // SetVoltTime, with zero parts left blank.
            if (string.IsNullOrWhiteSpace(CCChg.SetVoltTime) == false)
            {
                long SetVoltTimeLast = 0;
                long.TryParse(CCChg.SetVoltTime, out SetVoltTimeLast);
                SetVoltTimeLast /= 1000;
                int timeSec = (int)(SetVoltTimeLast % 60);
                SetVoltTimeLast /= 60;
                int timeMin = (int)(SetVoltTimeLast);
                this.txtCCChgMin2.Text = "";
                this.txtCCChgSec2.Text = "";
                if (timeMin != 0)
                {
                    this.txtCCChgMin2.Text = timeMin.ToString();
                }
                if (timeSec != 0)
                {
                    this.txtCCChgSec2.Text = timeSec.ToString();
                }
            }
            else
            {
                this.txtCCChgMin2.Text = "";
                this.txtCCChgSec2.Text = "";
            }
            
            // The same split fills the pair for time above the set voltage.
            if (string.IsNullOrWhiteSpace(CCChg.MoreThanSetVoltTime) == false)
            {
                long MoreThanSetVoltTimeLast = 0;
                long.TryParse(CCChg.MoreThanSetVoltTime, out MoreThanSetVoltTimeLast);
                MoreThanSetVoltTimeLast /= 1000;
                int timeSec = (int)(MoreThanSetVoltTimeLast % 60);
                MoreThanSetVoltTimeLast /= 60;
                int timeMin = (int)(MoreThanSetVoltTimeLast);
                this.txtMoreThanCCChgMin.Text = "";
                this.txtMoreThanCCChgSec.Text = "";
                if (timeMin != 0)
                {
                    this.txtMoreThanCCChgMin.Text = timeMin.ToString();
                }
                if (timeSec != 0)
                {
                    this.txtMoreThanCCChgSec.Text = timeSec.ToString();
                }
            }
            else
            {
                this.txtMoreThanCCChgMin.Text = "";
                this.txtMoreThanCCChgSec.Text = "";
            }
            TelletiaPrtData.SetText(CCChg.SetVoltVoltL, this.txtCCChgVoltL2, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCChg.MoreThanSetVoltH, this.txtMoreThanCCChgVoltH, Common.Unit.UnitIndex.V, nCurrRange);
            // The error count is copied as raw text, with no unit conversion, unlike the values
            // set through SetText.
            this.txtErrCountValue.Text = CCChg.prtErrCountValue;
            TelletiaPrtData.SetText(CCChg.prtErrRange, this.txtErrRange, Common.Unit.UnitIndex.A, nCurrRange);//新增测试参数加载
            // This overload fills two boxes from two source values: the absolute current and the
            // current percentage.
            TelletiaPrtData.SetText(CCChg.prtCurrAbs, this.txtCCChgCurrAbs, CCChg.prtCurrPercent, this.txtCCChgCurrPercent, Common.Unit.UnitIndex.A, nCurrRange);
            #endregion
            // The three fixed rise-speed sections fill the three numbered rows. The separate
            // ListVoltRiseSpeed list goes to the second rise grid.
            TelletiaPrtData.SetVoltSection(new List<TelletiaVoltSectionPrt> { CCChg.chgVoltRiseSpeed1, CCChg.chgVoltRiseSpeed2, CCChg.chgVoltRiseSpeed3 }, this.dataGridViewCCChgVoltRise);
            TelletiaPrtData.SetListSectionPrt(CCChg.ListVoltRiseSpeed, this.dataGridViewCCChgVoltRise2);

            List<TelletiaWaveSectionPrt> list = new List<TelletiaWaveSectionPrt>();
            list.Add(CCChg.voltWaveBias1);
            list.Add(CCChg.voltWaveBias2);
            list.Add(CCChg.voltWaveBias3);
            bool bExistCCChgVoltWaveError = false;
            // SetWave reports through the ref flag. When editing is off and the flag is set, the
            // wave time column is hidden. Nothing here shows the column again, so once hidden it
            // stays hidden for this form.
            TelletiaPrtData.SetWave(list,this.dataGridViewCCChgVoltWave, Common.Unit.type.Time,ref bExistCCChgVoltWaveError);
            if (!(_enableEdit) & bExistCCChgVoltWaveError)
            {
                this.colCCChgVoltWaveTime.Visible = false;
            }
            // The drop error count goes into the same wave grid after its rows are filled.
            TelletiaPrtData.SetErrCount(CCChg.VoltDropErrCount , dataGridViewCCChgVoltWave);

            bool bExistVoltDropError = false;
            TelletiaPrtData.SetWave(CCChg.ListAdjacentVoltDrop, this.dataGridViewAdjacentVoltDrop, Common.Unit.type.Time, ref bExistVoltDropError);
            TelletiaPrtData.SetText(CCChg.prtVoltDrop, this.txtCCChgVoltPrt, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCChg.VoltDip, this.txtDipVolt, Common.Unit.UnitIndex.V, nCurrRange);//"电压降超出"
            TelletiaPrtData.SetText(CCChg.StartCap, this.txtStartCap, Common.Unit.UnitIndex.mAh, nCurrRange);
            TelletiaPrtData.SetText(CCChg.EndCap, this.txtEndCap, Common.Unit.UnitIndex.mAh, nCurrRange);
            // SetTest fills the voltage-change box and the open-bed checkbox together from two
            // fields.
            TelletiaPrtData.SetTest(CCChg.VoltChange, CCChg.OpenNeedleBedWhenVoltChange, this.txtCCChgVoltPrtFloor, this.checkBoxCCChgOpenBed, Common.Unit.UnitIndex.V, nCurrRange);

            TelletiaPrtData.SetText(CCChg.T4Temp, this.txtTempRise, Common.Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(CCChg.P2Press, this.txtPressRise, Common.Unit.UnitIndex.kPa, nCurrRange);
            // Only the exact text "1" ticks the box. Any other value, including null or "true",
            // leaves it unticked.
            if (CCChg.PrtCurrSafe == "1")//如果勾选   线圈乏电流检查
            {
                checkBoxCurrSave.Checked = true;
            }
            else
            {
                checkBoxCurrSave.Checked = false;
            }
            // The same "1"-only rule applies to the first-step delay checkbox.
            if (CCChg.fristDelayEnable == "1")
            {
                checkBoxFirstStepEnable.Checked = true;
            }
            else
            {
                checkBoxFirstStepEnable.Checked = false;
            }
            TelletiaPrtData.SetText(CCChg.delayStep, this.txtdelayStep, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(CCChg.delayMainAux, this.txtdelayMainAux, Common.Unit.UnitIndex.s, nCurrRange);

                #region   CATL步次数据加载反显
            TelletiaPrtData.SetText(CCChg.cycleIR, this.txtCycleIR, Common.Unit.UnitIndex.mOhm, nCurrRange);
            TelletiaPrtData.SetText(CCChg.auxDiffVolt, this.txtAuxDiffVolt, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCChg.mainAuxDiffVolt, this.txtMainAuxDiffVolt, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCChg.DiffCurr, this.txtDiffCurr, Common.Unit.UnitIndex.A, nCurrRange);
            this.dataGridViewCycleIR.RowCount = 5;
            // A null CurrSection leaves all five rows blank. Otherwise at most five sections are
            // shown: seven stored sections show only the first five, and two stored sections leave
            // rows 3 to 5 empty.
            if (CCChg.CurrSection != null)
            {
                for (int i = 0 ;i< Math.Min(this.dataGridViewCycleIR.RowCount, CCChg.CurrSection.ListSections.Count) ; ++i)
                {
                    DataGridViewRow row = this.dataGridViewCycleIR.Rows[i];
                    CycleIRCurrSectionItem item = CCChg.CurrSection.ListSections[i];
                    // Each value passes through SystemUnit.ToDisplayValue with its unit, A for
                    // both current limits and mOhm for resistance, before it reaches the cell.
                    row.Cells[colCurrL.Index].Value = Common.SystemUnit.ToDisplayValue(item.CurrL, Unit.UnitIndex.A);//解决序列化会更改单位，出现异常数据错误
                    row.Cells[colCurrH.Index].Value = Common.SystemUnit.ToDisplayValue(item.CurrH, Unit.UnitIndex.A);//解决序列化会更改单位
                    row.Cells[colIR.Index].Value = Common.SystemUnit.ToDisplayValue(item.IR, Unit.UnitIndex.mOhm);//解决序列化会更改单位
                }
            }
            #endregion

            TelletiaPrtData.SetText(CCChg.voltJumpValue, this.txtVoltJump, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCChg.VoltJumpDiff, this.txtVoltJump2, Common.Unit.UnitIndex.V, nCurrRange);

            TelletiaPrtData.SetText(CCChg.voltInspect, this.txtVoltInspect, Common.Unit.UnitIndex.V, nCurrRange);
        }
    }
}
