/*
 * Fills a form of protection settings from a Common.TelletiaPrtCVChg object and writes the edited
 * values back into one, converting between stored base values and displayed units through
 * TelletiaPrtData and SystemUnit. The expected order is the constructor, then Init to set edit
 * mode and which panels show, then SetCVChg to load values, and later GetCVChg to read them out.
 * Init and SetCVChg both rebuild the grids through InitDataGridViewRow, so earlier grid contents
 * never survive a reload. GetCVChg throws an Exception naming the 1-based row when a grid row
 * fails its checks, and it leaves any field untouched whose text box is blank.
 */
using Common;
using CommonCtrl;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Steps.TelletiaProtect
{
    /// <summary>
    /// ATL保护专用CVChg设置界面
    /// </summary>
    public partial class TelletiaPrtCVChg : Form
    {
        #region field
        /// <summary>
        /// Read by SetCVChg and set only by Init; until Init runs it stays true, so SetCVChg called
        /// first treats the form as editable.
        /// </summary>
        private bool _enableEdit = true;
        #endregion field
        #region construct
        public TelletiaPrtCVChg()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer's fixed label,
            // header and tooltip texts with resource strings.
            RefreshLanguage();
        }
        #endregion construct
        #region method

        /// <summary>
        /// 更新界面
        /// </summary>
        public void Init(bool bEnableEdit, bool bSingleStep, SystemSet.StartMode startMode)
        {
            // Stored before anything else because SetCVChg later uses it to decide whether the
            // wave time-interval column is shown.
            this._enableEdit = bEnableEdit;
            // Resets the two three-row grids and the five-row impedance grid, so Init also clears
            // any values shown before.
            InitDataGridViewRow();
            if (!SystemSet.IsWX(startMode))
            {
                // The current-rise-rate panel stays visible only when SystemSet.IsWX accepts the
                // start mode.
                panelCurrRise.Visible = false;//电流上升速率
            }
            //电流上升异常点的时间间隔列只有ATL产品才有
            if (!SystemSet.IsTelletia(startMode) && !BTS.IsRegditCAPI)
            {
                // The wave time-interval column is kept when either IsTelletia holds or
                // BTS.IsRegditCAPI is set.
                this.colCVChgCurrWaveTime.Visible = false;
            }
            //不可编辑：文本设置界面
            if (!_enableEdit)
            {
                // In read-only mode every input is disabled or made read-only one by one, while
                // the panels stay visible so loaded values can still be read.
                this.txtCVChgVoltAbs.Enabled = false;
                this.txtCVChgVoltPercent.Enabled = false;
                this.dataGridViewCVChgCurrWave.ReadOnly = true;
                this.txtCVChgCurrAbs.Enabled = false;
                this.txtCVChgCurrPer.Enabled = false;
                this.txtTempRise.Enabled = false;//温度突升
                this.txtPressRise.Enabled = false;//气压突升
                this.dataGridViewCurrRise.ReadOnly = true;//电流上升速率
                this.checkBoxCurrSave.Enabled = false;
                this.checkBoxFirstStepEnable.Enabled = false;
                this.txtdelayStep.Enabled = false;
                this.txtdelayMainAux.Enabled = false;
                this.txtCycleIR.Enabled = false;
                this.txtAuxDiffVolt.Enabled = false;
                this.txtMainAuxDiffVolt.Enabled = false;
                this.txtDiffCurr.Enabled = false;
                dataGridViewCycleIR.ReadOnly = true;
                // The current-jump panel's inputs are handed to TelletiaPrtData.EnableCtrol as a
                // whole rather than disabled field by field.
                TelletiaPrtData.EnableCtrol(panelCurrJumpPrt);
            }
            // The delay panel is hidden both in read-only mode and for a single step, so it shows
            // only when editing a step that is not a single step.
            if (!_enableEdit || bSingleStep)
            {
                panelDelayProtection.Visible = false;
            }
            if (bSingleStep)
            {
                this.panelCycleIR.Visible = false;
            }

            // Only for the ALDETOR start mode does the current-jump panel show; that branch also
            // replaces the temperature and pressure labels that RefreshLanguage set.
            if (SystemSet.IsALDETOR(startMode)) //CATL需求标签名调整
            {
                panelCurrJumpPrt.Visible = true;
                // Each relabel keeps the "(P2)" or "(T4)" tag and the same TestSimuIni.GetMap
                // suffix that RefreshLanguage used for that label.
                lblPressWorkRise.Text = Resource.AirPressureJump + "(P2)" + TestSimuIni.GetMap(8, 11);//气压忙时突升=》气压突升(P2)
                lblPressRise.Text = Resource.JumpValue + " >=";//真空值突升=》突升值 >=
                lblTempWorkRise.Text = Resource.tempRise + "(T4)" + TestSimuIni.GetMap(8, 9);//温度忙时突升=》温度突升(T4)
                lblTempRise.Text = Resource.JumpValue + " >=";//温度突升=》突升值 >=
            }
            else
            {
                // Every other start mode hides the panel, so its text boxes are still written by
                // GetCVChg but can only hold what SetCVChg loaded.
                panelCurrJumpPrt.Visible = false;
            }
        }
        /// <summary>
        /// 根据string设置整个界面
        /// </summary>
        public void SetCVChg(Common.TelletiaPrtCVChg CVChg, int nCurrRange)
        {          
            // Clears all grid rows first, so a section missing from CVChg leaves its rows empty
            // instead of keeping values from an earlier load.
            InitDataGridViewRow();    
            #region 电压超差保护
            // The absolute and percent thresholds are passed as one pair to a single
            // TelletiaPrtData.SetText overload, in volts.
            TelletiaPrtData.SetText(CVChg.prtVoltAbs, this.txtCVChgVoltAbs, CVChg.prtVoltPercent, this.txtCVChgVoltPercent, Unit.UnitIndex.V, nCurrRange);
            #endregion 电压超差保护
            #region 电流上升异常点
            // The three fixed wave sections are packed into a list in order, so list position i
            // fills grid row i; any of them may be null.
            List<TelletiaWaveSectionPrt> ListWave = new List<TelletiaWaveSectionPrt>();
            ListWave.Add(CVChg.currWaveBias1);
            ListWave.Add(CVChg.currWaveBias2);
            ListWave.Add(CVChg.currWaveBias3);
            bool bHaveTimeInterval = false;
            // bHaveTimeInterval comes back by ref from SetWave and is consulted only in read-only
            // mode on the next line.
            TelletiaPrtData.SetWave(ListWave, dataGridViewCVChgCurrWave, Unit.type.Curr, ref bHaveTimeInterval);
            if (!_enableEdit && bHaveTimeInterval)
            {
                this.colCVChgCurrWaveTime.Visible = false;
            }
            TelletiaPrtData.SetErrCount(CVChg.CurrRiseErrCount, dataGridViewCVChgCurrWave);
            // The loop below runs after the check above, so in read-only mode the column ends
            // visible whenever any non-null section has a non-blank TimeInterval.
            if (!_enableEdit) //不可编辑情况下界面显示的时候需要判断显示下，（有值就显示，没值就不显示，由于该界面可以从atl历史界面点进来）
            {
                bool bShowTimeInterval = false;
                foreach (var one in ListWave)
                {
                    if (one != null && !string.IsNullOrWhiteSpace(one.TimeInterval))
                    {
                        bShowTimeInterval = true;
                        break;
                    }
                }
                if (bShowTimeInterval)
                {
                    this.colCVChgCurrWaveTime.Visible = true;
                }
            }
            #endregion 电流上升异常点
            #region 电流上升速率
            // The current-rise-rate list goes to dataGridViewCurrRise, which InitDataGridViewRow
            // sized to three rows.
            TelletiaPrtData.SetCurrSection(CVChg.ListCurrRiseSpeed, dataGridViewCurrRise);
            #endregion 电流上升速率
            #region 电流突升超差保护
            TelletiaPrtData.SetText(CVChg.prtCurrRise, this.txtCVChgCurrAbs, Unit.UnitIndex.A, nCurrRange);
            // The percent field is written only when the stored string is non-blank; otherwise the
            // box keeps its current text.
            if (!string.IsNullOrWhiteSpace(CVChg.prtCurrRisePer))
            {
                this.txtCVChgCurrPer.Text = TelletiaPrtData.ToDisplayPercent(CVChg.prtCurrRisePer);
            }
            #endregion 电流突升超差保护
            #region 温度忙时突升   
            TelletiaPrtData.SetText(CVChg.T4Temp, this.txtTempRise, Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(CVChg.P2Press, this.txtPressRise, Unit.UnitIndex.Pa, nCurrRange);
            #endregion 温度忙时突升
            #region 异常电流保护
            // Only the exact string "1" checks the box; null, empty or any other value unchecks
            // it, and GetCVChg writes back "1" or an empty string.
            if (CVChg.PrtCurrSafe == "1")
            {
                this.checkBoxCurrSave.Checked = true;
            }
            else
            {
                this.checkBoxCurrSave.Checked = false;
            }
            #endregion 异常电流保护

            #region 延时保护
            // Same "1"-only rule as the current-safe flag, here for the first-step delay option.
            if (CVChg.fristDelayEnable == "1")
            {
                this.checkBoxFirstStepEnable.Checked = true;
            }
            else
            {
                this.checkBoxFirstStepEnable.Checked = false;
            }
            TelletiaPrtData.SetText(CVChg.delayStep, this.txtdelayStep, Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(CVChg.delayMainAux, this.txtdelayMainAux, Unit.UnitIndex.s, nCurrRange);
            #endregion

            #region 回路阻抗

            TelletiaPrtData.SetText(CVChg.cycleIR, txtCycleIR, Unit.UnitIndex.mOhm, nCurrRange);           
            TelletiaPrtData.SetText(CVChg.auxDiffVolt, txtAuxDiffVolt, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CVChg.mainAuxDiffVolt, txtMainAuxDiffVolt, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CVChg.DiffCurr, txtDiffCurr, Unit.UnitIndex.A, nCurrRange);

            // Set again to five rows so the loop below has fixed rows to fill whatever
            // InitDataGridViewRow left.
            dataGridViewCycleIR.RowCount = 5;

            if (CVChg.CurrSection != null)
            {
                // At most five sections are shown; with seven stored sections the last two are not
                // displayed and so are absent from what GetCVChg rebuilds.
                for (int i = 0; i < Math.Min(dataGridViewCycleIR.RowCount, CVChg.CurrSection.ListSections.Count); ++i)
                {
                    var curRow = dataGridViewCycleIR.Rows[i];
                    var curItem = CVChg.CurrSection.ListSections[i];
                    // Currents are shown through SystemUnit.ToDisplayValue with the A unit index
                    // and impedance with mOhm, the reverse of the ToBaseValue calls in GetCVChg.
                    curRow.Cells[this.colCurrL.Index].Value = SystemUnit.ToDisplayValue(curItem.CurrL, Unit.UnitIndex.A);
                    curRow.Cells[this.colCurrH.Index].Value = SystemUnit.ToDisplayValue(curItem.CurrH, Unit.UnitIndex.A);
                    curRow.Cells[this.colIR.Index].Value = SystemUnit.ToDisplayValue(curItem.IR, Unit.UnitIndex.mOhm);
                }
            }
            #endregion


            #region 电流突升保护_TELLETIA
            TelletiaPrtData.SetText(CVChg.CurrJumpStartCap, txtCurrJumpStartCap, Unit.UnitIndex.mAh, nCurrRange);
            TelletiaPrtData.SetText(CVChg.CurrJumpEndCap, txtCurrJumpEndCap, Unit.UnitIndex.mAh, nCurrRange);
            TelletiaPrtData.SetText(CVChg.CurrJump, txtCurrJump, Unit.UnitIndex.A, nCurrRange);
            #endregion  电流突升保护_TELLETIA
        }
        /// <summary>
        /// 得到CVChg
        /// </summary>
        public void GetCVChg(Common.TelletiaPrtCVChg CVChg)
        {
            #region 绝对值设置
            // Every text field follows the same rule: a blank box leaves the matching CVChg field
            // as the caller passed it rather than clearing it.
            if (!string.IsNullOrWhiteSpace(this.txtCVChgVoltAbs.Text))
            {
                CVChg.prtVoltAbs = TelletiaPrtData.ToBaseValueStr(this.txtCVChgVoltAbs, Unit.UnitIndex.V);
            }
            #endregion 绝对值设置
            #region 百分比设置 
            if (!string.IsNullOrWhiteSpace(this.txtCVChgVoltPercent.Text))
            {
                // Percent boxes go through ToBasePercentStr on the raw text, while value boxes
                // pass the control itself to ToBaseValueStr with a unit index.
                CVChg.prtVoltPercent = TelletiaPrtData.ToBasePercentStr(this.txtCVChgVoltPercent.Text);
            }
            #endregion 百分比设置
            #region 电流上升异常点
            List<TelletiaWaveSectionPrt> ListWave = new List<TelletiaWaveSectionPrt>();
            Common.ErrorCount CurrRiseErrCount;
            // Reads exactly three rows, which relies on InitDataGridViewRow having given this grid
            // three rows.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    // Each pass adds exactly one entry, an object or null, so ListWave[i] below is
                    // always the entry added in this same pass.
                    if (TelletiaPrtData.CheckWave(dataGridViewCVChgCurrWave.Rows[i]))
                    {
                        ListWave.Add(new TelletiaWaveSectionPrt());
                        TelletiaPrtData.GetWave(dataGridViewCVChgCurrWave.Rows[i], ListWave[i], Unit.type.Curr, false);
                    }
                    else
                    {
                        ListWave.Add(null);
                    }

                }
                catch (Exception ex)
                {
                    // Any failure while checking or reading a row is rethrown with the 1-based row
                    // number, so row index 0 is reported as 1.
                    throw new Exception(string.Format(Common.Resource.Resource2.cvchgCurrBiasErr, i + 1, ex.Message));
                }
            }
            // All three slots are always overwritten, so a row that fails CheckWave clears that
            // stored section to null.
            CVChg.currWaveBias1 = ListWave[0];
            CVChg.currWaveBias2 = ListWave[1];
            CVChg.currWaveBias3 = ListWave[2];

            #endregion
            #region 电流上升速率

            for (int i = 0; i < 3; i++)
            {
                try
                {
                    if (TelletiaPrtData.CheckCurrSection(dataGridViewCurrRise.Rows[i]))
                    {
                        var curSection = new TelletiaCurrSectionPrt();
                        // Each valid row is appended to whatever CVChg.ListCurrRiseSpeed already
                        // holds; this method does not clear that list first.
                        CVChg.ListCurrRiseSpeed.Add(curSection);
                        TelletiaPrtData.GetCurrSection(dataGridViewCurrRise.Rows[i], curSection);
                    }                  
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Common.Resource.Resource2.cvCurrRiseErr, i + 1, ex.Message));
                }
            }
            // Error counts come from the wave grid, not the rise-rate grid, even though they are
            // read in this region.
            CurrRiseErrCount = TelletiaPrtData.GetErrCount(dataGridViewCVChgCurrWave);
            if (!CurrRiseErrCount.IsEmpty())
            {
                foreach (var one in CurrRiseErrCount.Count)
                {
                    // Any single count above 10 rejects the whole save; 10 passes, 11 throws, the
                    // same limit the column's Max and the cell validator use.
                    if (one > 10)
                    {
                        throw new Exception(string.Format("{0}-{1}", Common.Resource.Resource.CVChg, Common.Resource.Resource.errCountErr));
                    }
                }
                // Assigned only when the grid yielded counts, so an empty result leaves the
                // caller's stored value as it was.
                CVChg.CurrRiseErrCount = CurrRiseErrCount;
            }

            #endregion 电流上升速率
            #region 电流突升超差保护
            if (!string.IsNullOrWhiteSpace(this.txtCVChgCurrAbs.Text))
            {
                CVChg.prtCurrRise = TelletiaPrtData.ToBaseValueStr(this.txtCVChgCurrAbs, Unit.UnitIndex.A);
            }
            if (!string.IsNullOrWhiteSpace(this.txtCVChgCurrPer.Text))
            {
                CVChg.prtCurrRisePer = TelletiaPrtData.ToBasePercentStr(this.txtCVChgCurrPer.Text);
            }
            #endregion 电流突升超差保护
            #region 温度忙时突升
            if (!string.IsNullOrWhiteSpace(this.txtTempRise.Text))
            {
                CVChg.T4Temp = TelletiaPrtData.ToBaseValueStr(this.txtTempRise, Unit.UnitIndex.DegC);
            }
            if (!string.IsNullOrWhiteSpace(this.txtPressRise.Text))
            {
                CVChg.P2Press = TelletiaPrtData.ToBaseValueStr(this.txtPressRise, Unit.UnitIndex.Pa);
            }
            #endregion 温度忙时突升
            #region 异常电流保护
            // Unlike the text fields, the two checkboxes always overwrite their field, with "1" or
            // an empty string.
            if (this.checkBoxCurrSave.Checked == true)
            {
                CVChg.PrtCurrSafe = "1";
            }
            else
            {
                CVChg.PrtCurrSafe = string.Empty;
            }
            #endregion 异常电流保护

            #region 延时保护
            if (this.checkBoxFirstStepEnable.Checked == true)
            {
                CVChg.fristDelayEnable = "1";
            }
            else
            {
                CVChg.fristDelayEnable = string.Empty;
            }

            if (!string.IsNullOrWhiteSpace(this.txtdelayStep.Text))
            {
                CVChg.delayStep = TelletiaPrtData.ToBaseValueStr(this.txtdelayStep, Unit.UnitIndex.s);
            }
            if (!string.IsNullOrWhiteSpace(this.txtdelayMainAux.Text))
            {
                CVChg.delayMainAux = TelletiaPrtData.ToBaseValueStr(this.txtdelayMainAux, Unit.UnitIndex.s);
            }
            #endregion
            #region 回路阻抗
            if (!string.IsNullOrWhiteSpace(this.txtCycleIR.Text))
            {
                CVChg.cycleIR = TelletiaPrtData.ToBaseValueStr(this.txtCycleIR, Unit.UnitIndex.mOhm);
            }
            if (!string.IsNullOrWhiteSpace(this.txtAuxDiffVolt.Text))
            {
                CVChg.auxDiffVolt = TelletiaPrtData.ToBaseValueStr(this.txtAuxDiffVolt, Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(this.txtMainAuxDiffVolt.Text))
            {
                CVChg.mainAuxDiffVolt = TelletiaPrtData.ToBaseValueStr(this.txtMainAuxDiffVolt, Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(this.txtDiffCurr.Text))
            {
                CVChg.DiffCurr = TelletiaPrtData.ToBaseValueStr(this.txtDiffCurr, Unit.UnitIndex.A);
            }
            var CurrSection = new CycleIRCurrSection();
            for (int i = 0; i < dataGridViewCycleIR.RowCount; i++)
            {
                var curRow = dataGridViewCycleIR.Rows[i];

                // A row is used only when all three cells hold a value; a row with one or two
                // cells filled is skipped without any error.
                if (!TelletiaPrtData.IsEmpty(curRow.Cells[this.colCurrL.Index]) &&
                    !TelletiaPrtData.IsEmpty(curRow.Cells[this.colCurrH.Index]) &&
                    !TelletiaPrtData.IsEmpty(curRow.Cells[this.colIR.Index]))
                {
                    var curItem = new CycleIRCurrSectionItem();
                    // Both bounds are converted to base units before they are compared, so the
                    // check below compares like units.
                    curItem.CurrH = (float)SystemUnit.ToBaseValue(curRow.Cells[this.colCurrH.Index].Value.ToString(), Unit.UnitIndex.A);
                    curItem.CurrL = (float)SystemUnit.ToBaseValue(curRow.Cells[this.colCurrL.Index].Value.ToString(), Unit.UnitIndex.A);
                    curItem.IR = (float)SystemUnit.ToBaseValue(curRow.Cells[this.colIR.Index].Value.ToString(), Unit.UnitIndex.mOhm);

                    // Equal bounds are rejected as well, for example 100 mA low and 100 mA high;
                    // the message gets the 1-based row number.
                    if (curItem.CurrH <= curItem.CurrL)
                    {
                        throw new Exception(string.Format(Resource1.upperLagerThenLower, i + 1));
                    }

                    CurrSection.ListSections.Add(curItem);
                }
            }

            // CVChg.CurrSection is replaced only when at least one row was valid; with none,
            // whatever the caller passed stays.
            if (CurrSection.ListSections.Count > 0)
            {
                CVChg.CurrSection = CurrSection;
            }

            // This reads CVChg.CurrSection, so a section kept from before the call also requires a
            // non-blank impedance value here.
            if (CVChg.CurrSection != null &&
                CVChg.CurrSection.ListSections.Count > 0 &&
                string.IsNullOrWhiteSpace(CVChg.cycleIR))
            {
                // cycleIR was written from its text box earlier in this method, so a value typed
                // now satisfies this check.
                throw new Exception(string.Format(Resource1.canNotEmpty, Resource.cycleIRValue));
            }

            #endregion

            #region 电流突升保护_TELLETIA
            if (!string.IsNullOrWhiteSpace(this.txtCurrJumpStartCap.Text))
            {
                CVChg.CurrJumpStartCap = TelletiaPrtData.ToBaseValueStr(this.txtCurrJumpStartCap, Unit.UnitIndex.mAh);
            }

            if (!string.IsNullOrWhiteSpace(this.txtCurrJumpEndCap.Text))
            {
                CVChg.CurrJumpEndCap = TelletiaPrtData.ToBaseValueStr(this.txtCurrJumpEndCap, Unit.UnitIndex.mAh);
            }

            if (!string.IsNullOrWhiteSpace(this.txtCurrJump.Text))
            {
                CVChg.CurrJump = TelletiaPrtData.ToBaseValueStr(this.txtCurrJump, Unit.UnitIndex.A);
            }
            #endregion  电流突升保护_TELLETIA
        }

        /// <summary>
        /// Public and called from both Init and SetCVChg, so any reload of the form starts from
        /// blank rows.
        /// </summary>
        public void InitDataGridViewRow()
        {
            int nCount = 3;
            List<DataGridViewNF> listDataGridView = new List<DataGridViewNF>();
            listDataGridView.Add(this.dataGridViewCVChgCurrWave);
            listDataGridView.Add(this.dataGridViewCurrRise);
            int nCheckCount = listDataGridView.Count;
            for (int j = 0; j < nCheckCount; j++)
            {
                // Setting RowCount to zero first drops every existing row, so the rows created
                // next start empty rather than keeping old cell values.
                listDataGridView[j].RowCount = 0;
                listDataGridView[j].RowCount = nCount;//默认行数是3行
            }
            for (int i = 0; i < nCount; i++)
            {
                foreach (var one in listDataGridView)// 设置行对应的索引号，段号
                {
                    // A grid without columns is skipped because it has no cell 0 to number.
                    if (one.ColumnCount <= 0)
                    {
                        continue;
                    }
                    // Cell 0 is the read-only segment-number column, filled with 1, 2 and 3 to
                    // match the row numbers used in GetCVChg's messages.
                    one.Rows[i].Cells[0].Value = i + 1;
                }
            }

            this.dataGridViewCycleIR.RowCount = 0;
            // The impedance grid is reset the same way but to five rows, the count SetCVChg and
            // GetCVChg iterate over.
            this.dataGridViewCycleIR.RowCount = 5;//默认行数是5行
        }

        /// <summary>
        /// Builds every visible text from Resource strings, most with a TestSimuIni.GetMap suffix
        /// chosen by two numbers, then reassigns all tooltips.
        /// </summary>
        private void RefreshLanguage()
        {
            #region 电压超差保护
            this.lblCVChgVoltPrt.Text = Resource.voltBIasProtect + "(V7)";//电压超差保护
            this.lblCVChgVoltPrtAbs.Text = Resource.absSetting + TestSimuIni.GetMap(3, 13) + " >=";//绝对值设置 >=
            this.lblCVChgVoltPercent.Text = Resource.percentSetting + TestSimuIni.GetMap(3, 14) + " >=";//百分比设置 >=
            #endregion 电压超差保护
            #region 电流上升异常点
            // This label joins five GetMap suffixes after the resource text, more than any other
            // label here.
            this.lblCVChgCurrWave.Text = Resource.currRise + TestSimuIni.GetMap(3, 15) + TestSimuIni.GetMap(3, 16) + TestSimuIni.GetMap(3, 17) + TestSimuIni.GetMap(3, 18) + TestSimuIni.GetMap(9, 27);
            this.colCVChgCurrWaveIndex.HeaderText = Resource.segmentID;
            ((DataGridViewLimitTextBoxColumn)this.colCVChgCurrWaveCapL).HeaderText = Resource.capL + "(mAh)";
            ((DataGridViewLimitTextBoxColumn)this.colCVChgCurrWaveCapH).HeaderText = Resource.capH + "(mAh)";
            ((DataGridViewLimitTextBoxColumn)this.colCVChgCurrWaveAbs).HeaderText = Resource.abs + "(mA)";
            ((DataGridViewLimitTextBoxColumn)this.colCVChgCurrWaveErrCount).HeaderText = Resource.errCount;
            ((DataGridViewLimitTextBoxColumn)this.colCVChgCurrWaveTime).HeaderText = Resource.timeInterval + "(ms)";
            #endregion 电流上升异常点
            #region 电流上升速率
            this.lblCurrRise.Text = Resource.currRiseSpeed + TestSimuIni.GetMap(9, 21);
            this.colCurrRiseIndex.HeaderText = Resource.segmentID;
            ((DataGridViewLimitTextBoxColumn)this.colCurrRiseL).HeaderText = Resource.currL + "(mA)";
            ((DataGridViewLimitTextBoxColumn)this.colCurrRiseH).HeaderText = Resource.currH + "(mA)";
            ((DataGridViewLimitTextBoxColumn)this.colCurrRiseTime).HeaderText = Resource.timeInterval + "(ms)";
            this.colCurrRiseOperator.HeaderText = Resource.LessOrLarge;
            #endregion 电流上升速率
            #region 电流突升超差保护
            this.lblCVChgCurrPrt.Text = Resource.currJump;
            this.lblCVChgCurrAbs.Text = Resource.abs + TestSimuIni.GetMap(3, 30) + " >=";//绝对值 >=
            this.lblCVChgCurrPer.Text = Resource.percent + TestSimuIni.GetMap(10, 19) + " >=";//百分比 >=
            #endregion 电流突升超差保护
            #region 电流忙时突升（电阻保护）
            // Init's ALDETOR branch overwrites these four labels afterwards with the jump-style
            // wording.
            this.lblTempWorkRise.Text = Resource.tempWorkRise + "(T4)" + TestSimuIni.GetMap(8, 9);//温度忙时突升(T4)
            this.lblTempRise.Text = Resource.tempRise + " >=";//温度突升 >=
            this.lblPressWorkRise.Text = Resource.pressWorkRise + "(P2)" + TestSimuIni.GetMap(8, 11);//气压忙时突升(P2)
            this.lblPressRise.Text = Resource.pressRise + " >=";//真空值突升 >=
            #endregion 电流忙时突升（电阻保护）
            #region 异常电流保护
            this.lblCurrSave.Text = Resource.currSavePrt;
            this.checkBoxCurrSave.Text = Resource.currNegative + TestSimuIni.GetMap(9, 23);
            #endregion 异常电流保护
            #region 延时保护
            this.lblDelayProtection.Text = Resource.delayPrt;
            this.checkBoxFirstStepEnable.Text = Resource.validInFirstStep;
            this.lbldelayStep.Text = Resource.delayStep + TestSimuIni.GetMap(4, 26);
            this.lbldelayMainAux.Text = Resource.delayMainAux + TestSimuIni.GetMap(4, 25);
            #endregion
            #region 回路阻抗
            this.lblAuxDiffVolt.Text = Resource.auxDiffVolt + TestSimuIni.GetMap(7, 17);
            this.lblMainAuxDiffVolt.Text = Resource.mainAuxDiffVolt + TestSimuIni.GetMap(7, 27);
            this.labCycleIR.Text = Resource.cycleIR;
            this.lblCycleIRValue.Text = Resource.cycleIRValue + TestSimuIni.GetMap(7, 17);
            this.lblDiffCurr.Text = Resource.diffCurr + TestSimuIni.GetMap(11, 4);
            ((DataGridViewLimitTextBoxColumn)this.colCurrH).HeaderText = Resource.currH + "(mA)";
            ((DataGridViewLimitTextBoxColumn)this.colCurrL).HeaderText = Resource.currL + "(mA)";
            ((DataGridViewLimitTextBoxColumn)this.colIR).HeaderText = Resource.cycleIRValue + "(mΩ)";
            #endregion
            #region 电流突升保护_TELLETIA
            this.lblCurrJumpPrt.Text = Resource.currJump + TestSimuIni.GetMap(11, 16);
            this.lblCurrJumpStartCap.Text = Resource.StartCap;
            this.lblCurrJumpEndCap.Text = Resource.endCap;
            this.lblCurrJump.Text = Resource.JumpCurr;          
            #endregion  电流突升保护_TELLETIA
            #region Tip
            // Clears every tooltip first, so a control not listed below is left with no tip from
            // an earlier call.
            this.toolTip1.RemoveAll();
            #region 电压超差保护
            this.toolTip1.SetToolTip(this.lblCVChgVoltPrt, Resource.CVChgVoltPrtTip);
            this.toolTip1.SetToolTip(this.lblCVChgVoltPrtAbs, Resource.CVChgVoltPrtAbsTip);
            this.toolTip1.SetToolTip(this.lblCVChgVoltPercent, Resource.CVChgVoltPercentTip);
            #endregion
            #region 电流上升异常点
            this.toolTip1.SetToolTip(this.lblCVChgCurrWave, Resource.CVChgCurrWaveTip);
            #endregion
            #region 电流突升超差保护
            this.toolTip1.SetToolTip(this.lblCVChgCurrPrt, Resource.cvCurrPrtTip);
            this.toolTip1.SetToolTip(this.lblCVChgCurrAbs, Resource.CVChgCurrPrtTip);
            #endregion
            #region 电流忙时突升（电阻保护）
            this.toolTip1.SetToolTip(this.lblTempWorkRise, Resource.CVChgtempWorkRiseTip);
            this.toolTip1.SetToolTip(this.lblPressWorkRise, Resource.CVChgpressWorkRiseTip);
            #endregion
            #region 异常电流保护
            this.toolTip1.SetToolTip(this.lblCurrSave, Resource.CurrSave);
            #endregion
            #region 延时保护
            // This percent tooltip reuses the current-jump tip already set on lblCVChgCurrPrt,
            // although it sits in the delay region.
            this.toolTip1.SetToolTip(this.lblCVChgCurrPer, Resource.cvCurrPrtTip);
            this.toolTip1.SetToolTip(this.checkBoxFirstStepEnable, Resource.delayPrtFirstCVStep1);
            this.toolTip1.SetToolTip(this.lbldelayStep, Resource.delayPrtStep);
            this.toolTip1.SetToolTip(this.lbldelayMainAux, Resource.delayPrtMainAux);
            #endregion
            #region 回路阻抗
            this.toolTip1.SetToolTip(this.labCycleIR, Resource.cycleIRTip);
            this.toolTip1.SetToolTip(this.lblCycleIRValue, Resource.cycleIRValueTip);
            this.toolTip1.SetToolTip(this.lblAuxDiffVolt, Resource.cycleIRAuxDVTip);
            this.toolTip1.SetToolTip(this.lblMainAuxDiffVolt, Resource.cycleIRMainAuxDVTip);
            this.toolTip1.SetToolTip(this.lblDiffCurr, Resource.cycleIRDITip);
            #endregion

            #region 电流突升保护_TELLETIA
            // All four current-jump labels share one tooltip text.
            this.toolTip1.SetToolTip(this.lblCurrJumpPrt, Resource.CurrJumpPrtTip);
            this.toolTip1.SetToolTip(this.lblCurrJumpStartCap, Resource.CurrJumpPrtTip);
            this.toolTip1.SetToolTip(this.lblCurrJumpEndCap, Resource.CurrJumpPrtTip);
            this.toolTip1.SetToolTip(this.lblCurrJump, Resource.CurrJumpPrtTip);
            #endregion  电流突升保护_TELLETIA
            #endregion
        }

        #endregion method

        #region GUI event

        /// <summary>
        /// Handles CellValidating on the wave grid; setting e.Cancel keeps the edit in the cell
        /// until the input passes both checks.
        /// </summary>
        private void dataGridViewCVChgCurrWave_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell curCell = dataGridViewCVChgCurrWave.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The column index is passed along so TelletiaPrtData can apply that column's own
            // format rule.
            if (!TelletiaPrtData.OnWaveDataGridViewCellValiding(curCell, e.ColumnIndex))
            {
                MessageBox.Show(Resource.inputFormatErr);
                e.Cancel = true;
                return;
            }
            if (e.ColumnIndex == colCVChgCurrWaveErrCount.Index)
            {
                // Error counts above 10 are refused while typing, the same limit GetCVChg enforces
                // again when saving.
                if (TelletiaPrtData.GetErrCount(curCell) > 10)
                {
                    MessageBox.Show(Resource.errCountErr);
                    e.Cancel = true;
                    return;
                }
            }
        }
        #endregion GUI event
    }
}
