/*
 * Fills this form from a Common.TelletiaPrtCCCVChg object and reads the form back into such an
 * object. It also holds the cell checks for the wave and voltage-section grids and two handlers
 * that move focus. SetCCCVChg turns stored base values into display text through the
 * TelletiaPrtData helpers. GetCCCVChg does the reverse, changing the caller's object in place and
 * throwing an Exception with a resource message at the first bad entry. Times are minutes and
 * seconds on the form but whole milliseconds on the object. Each three-row grid maps row by row
 * onto three numbered fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Resource;

namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCCVChg : Form
    {
        #region 设置
        //==EditTelletiaPrtCCCCVChg==
        public void SetCCCVChg(Common.TelletiaPrtCCCVChg CCCVChg, int nCurrRange)
        {
            // Runs before any grid below is filled, since the wave, section and error-count
            // helpers write into grid rows.
            InitDataGridViewRow();

            #region 充电转恒压
            // A single call fills both the absolute voltage box and its percent box from the
            // matching pair of fields, in volts for the given current range.
            TelletiaPrtData.SetText(CCCVChg.prtVoltAbs, txtCVChgVoltAbs, CCCVChg.prtVoltPercent, txtCVChgVoltPercent, Unit.UnitIndex.V, nCurrRange);

            // The list order decides the grid rows: currWaveBias1 to 3 land in rows 0 to 2.
            // GetCCCVChg reads rows 0 to 2 back into the same fields in the same order, so the two
            // orders must stay matched.
            List<Common.TelletiaWaveSectionPrt> waveList = new List<Common.TelletiaWaveSectionPrt>();
            waveList.Add(CCCVChg.currWaveBias1);
            waveList.Add(CCCVChg.currWaveBias2);
            waveList.Add(CCCVChg.currWaveBias3);
            // SetWave sets this flag through ref.
            bool bExitsFileName = false;
            TelletiaPrtData.SetWave(waveList, dataGridViewCVChgCurrWave, Unit.type.Curr, ref bExitsFileName);
            // The time column is forced visible only when editing is off. In edit mode its
            // visibility is left as it was.
            if ((!_enableEdit) & bExitsFileName)
            {
                colCVChgCurrWaveTime.Visible = true;
            }
            // Error counts go into the same grid SetWave just filled, so they come after it.
            TelletiaPrtData.SetErrCount(CCCVChg.CurrRiseErrCount, dataGridViewCVChgCurrWave);

            // In read-only mode the time column is also shown when any bias section that is set
            // carries a non-blank TimeInterval. Null entries, meaning unset biases, are skipped,
            // and the first match ends the search.
            if (!_enableEdit)
            {
                if (waveList != null)
                {
                    bool bShowTime = false;
                    foreach (TelletiaWaveSectionPrt item in waveList)
                    {
                        if ((item != null) && (!string.IsNullOrWhiteSpace(item.TimeInterval)))
                        {
                            bShowTime = true;
                            break;
                        }
                    }

                    if (bShowTime)
                    {
                        colCVChgCurrWaveTime.Visible = true;
                    }
                }
            }

            // The current, temperature and pressure limits for this stage are each shown in their
            // own unit, with the current range passed through.
            TelletiaPrtData.SetText(CCCVChg.prtCurrRise, txtCVChgCurrAbs, Unit.UnitIndex.A, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.T4Temp, txtTempRise, Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.P2Press, txtPressRise, Unit.UnitIndex.kPa, nCurrRange);
            #endregion

            #region 恒压充电
            // Stored times are whole milliseconds. They are split into total minutes and leftover
            // seconds, and any milliseconds below one second are dropped. For example, 90061 ms
            // gives 1 min 30 s, and 3 hours gives 180 min because hours are not split out. Only
            // nonzero parts are written and zero parts are emptied, so 45000 ms fills only the
            // seconds box.
            if (!string.IsNullOrWhiteSpace(CCCVChg.chg_time))
            {
                long time = 0;
                // Text that does not parse leaves time at 0, so both boxes are left empty.
                long.TryParse(CCCVChg.chg_time, out time);
                long ms = time % 1000;
                time = time / 1000;
                int s = (int)(time % 60);
                time = time / 60;
                int min = (int)time;
                txtCCChgMin.Text = "";
                txtCCChgSec.Text = "";
                if (min != 0)
                {
                    txtCCChgMin.Text = min.ToString();
                }
                if (s != 0)
                {
                    txtCCChgSec.Text = s.ToString();
                }
            }
            else
            {
                txtCCChgMin.Text = "";
                txtCCChgSec.Text = "";
            }

            TelletiaPrtData.SetText(CCCVChg.prtTelletiaVoltH, txtCCChgVoltH, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.prtTelletiaVoltL, txtCCChgVoltL, Unit.UnitIndex.V, nCurrRange);

            // SetVoltTime is split the same way into the second pair of boxes. For example, 600000
            // ms gives 10 in the minute box and leaves the seconds box empty.
            if (!string.IsNullOrWhiteSpace(CCCVChg.SetVoltTime))
            {
                long time = 0;
                long.TryParse(CCCVChg.SetVoltTime, out time);
                long ms = time % 1000;
                time = time / 1000;
                int s = (int)(time % 60);
                time = time / 60;
                int min = (int)time;
                txtCCChgMin2.Text = "";
                txtCCChgSec2.Text = "";
                if (min != 0)
                {
                    txtCCChgMin2.Text = min.ToString();
                }
                if (s != 0)
                {
                    txtCCChgSec2.Text = s.ToString();
                }
            }
            else
            {
                txtCCChgMin2.Text = "";
                txtCCChgSec2.Text = "";
            }

            // MoreThanSetVoltTime is split the same way again. For example, 65000 ms gives 1 min 5
            // s.
            if (!string.IsNullOrWhiteSpace(CCCVChg.MoreThanSetVoltTime))
            {
                long time = 0;
                long.TryParse(CCCVChg.MoreThanSetVoltTime, out time);
                long ms = time % 1000;
                time = time / 1000;
                int s = (int)(time % 60);
                time = time / 60;
                int min = (int)time;
                txtMoreThanCCChgMin.Text = "";
                txtMoreThanCCChgSec.Text = "";
                if (min != 0)
                {
                    txtMoreThanCCChgMin.Text = min.ToString();
                }
                if (s != 0)
                {
                    txtMoreThanCCChgSec.Text = s.ToString();
                }
            }
            else
            {
                txtMoreThanCCChgMin.Text = "";
                txtMoreThanCCChgSec.Text = "";
            }

            TelletiaPrtData.SetText(CCCVChg.SetVoltVoltL, txtCCChgVoltL2, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.MoreThanSetVoltH, txtMoreThanCCChgVoltH, Unit.UnitIndex.V, nCurrRange);

            // Fills the absolute and percent current boxes for the constant-voltage stage in a
            // single call.
            TelletiaPrtData.SetText(CCCVChg.prtCurrAbs, txtCCChgCurrAbs, CCCVChg.prtCurrPercent, txtCCChgCurrPercent, Unit.UnitIndex.A, nCurrRange);

            // The three fixed voltage-rise fields go to rows 0 to 2 of this grid. GetCCCVChg reads
            // the same rows back into the same fields.
            List<Common.TelletiaVoltSectionPrt> sections = new List<Common.TelletiaVoltSectionPrt>();
            sections.Add(CCCVChg.chgVoltRiseSpeed1);
            sections.Add(CCCVChg.chgVoltRiseSpeed2);
            sections.Add(CCCVChg.chgVoltRiseSpeed3);
            TelletiaPrtData.SetVoltSection(sections, dataGridViewCCChgVoltRise);

            // The variable-length rise list goes to its own grid. GetCCCVChg reads it back with
            // GetListSectionPrt.
            TelletiaPrtData.SetListSectionPrt(CCCVChg.ListVoltRiseSpeed, dataGridViewCCChgVoltRise2);

            // The voltage bias sections follow the same pattern as the current ones above, using
            // the Volt unit type, their own flag and their own time column.
            List<Common.TelletiaWaveSectionPrt> waveList2 = new List<Common.TelletiaWaveSectionPrt>();
            waveList2.Add(CCCVChg.voltWaveBias1);
            waveList2.Add(CCCVChg.voltWaveBias2);
            waveList2.Add(CCCVChg.voltWaveBias3);
            bool bExitsFileName2 = false;
            TelletiaPrtData.SetWave(waveList2, dataGridViewCCChgVoltWave, Unit.type.Volt, ref bExitsFileName2);
            if ((!_enableEdit) & bExitsFileName2)
            {
                colCCChgVoltWaveTime.Visible = true;
            }
            TelletiaPrtData.SetErrCount(CCCVChg.VoltDropErrCount, dataGridViewCCChgVoltWave);

            TelletiaPrtData.SetText(CCCVChg.prtVoltDrop, txtCCChgVoltPrt, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.VoltDip, txtDipVolt, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.StartCap, txtStartCap, Unit.UnitIndex.mAh, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.EndCap, txtEndCap, Unit.UnitIndex.mAh, nCurrRange);

            // SetTest fills the voltage-change floor box and the needle-bed checkbox together.
            // GetCCCVChg stores the checkbox state only when that box has text.
            TelletiaPrtData.SetTest(CCCVChg.VoltChange, CCCVChg.OpenNeedleBedWhenVoltChange, this.txtCCChgVoltPrtFloor, this.checkBoxCCChgOpenBed, Unit.UnitIndex.V, nCurrRange);

            TelletiaPrtData.SetText(CCCVChg.T4Temp, txtTempRise, Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.P2Press, txtPressRise, Unit.UnitIndex.kPa, nCurrRange);

            // Only the exact string "1" checks the box. Null, empty or any other text clears it.
            // GetCCCVChg writes back "1" or an empty string, so a round trip keeps the state.
            if (CCCVChg.PrtCurrSafe == "1")
            {
                this.checkBoxCurrSave.Checked = true;
            }
            else
            {
                this.checkBoxCurrSave.Checked = false;
            }

            // Uses the same "1"-or-not rule as the safe-current flag.
            if (CCCVChg.fristDelayEnable == "1")
            {
                this.checkBoxFirstStepEnable.Checked = true;
            }
            else
            {
                this.checkBoxFirstStepEnable.Checked = false;
            }

            TelletiaPrtData.SetText(CCCVChg.delayStep, txtdelayStep, Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.delayMainAux, txtdelayMainAux, Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.cycleIR, txtCycleIR, Unit.UnitIndex.mOhm, nCurrRange);

            TelletiaPrtData.SetText(CCCVChg.auxDiffVolt, this.txtAuxDiffVolt, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.mainAuxDiffVolt, this.txtMainAuxDiffVolt, Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.DiffCurr, this.txtDiffCurr, Unit.UnitIndex.A, nCurrRange);

            // The cycle IR grid is fixed at five rows. Math.Min bounds the loop by both counts.
            // With 7 stored sections only the first 5 are shown. With 2 sections, rows 0 and 1 are
            // filled and rows 2 to 4 are not written here.
            this.dataGridViewCycleIR.RowCount = 5;
            if (CCCVChg.CurrSection != null)
            {
                for (int i = 0; i < Math.Min(dataGridViewCycleIR.RowCount, CCCVChg.CurrSection.ListSections.Count); i++)
                {
                    DataGridViewRow row = dataGridViewCycleIR.Rows[i];
                    CycleIRCurrSectionItem item = CCCVChg.CurrSection.ListSections[i];

                    // Stored values are in base units. They are converted for display as amps for
                    // the current bounds and milliohms for the resistance.
                    row.Cells[colCurrL.Index].Value = SystemUnit.ToDisplayValue(item.CurrL, Unit.UnitIndex.A);
                    row.Cells[colCurrH.Index].Value = SystemUnit.ToDisplayValue(item.CurrH, Unit.UnitIndex.A);
                    row.Cells[colIR.Index].Value = SystemUnit.ToDisplayValue(item.IR, Unit.UnitIndex.mOhm);
                }
            }
            
            // The current-jump window is shown as start and end capacities in mAh, with the jump
            // size in amps.
            TelletiaPrtData.SetText(CCCVChg.CurrJumpStartCap, this.txtCurrJumpStartCap, Unit.UnitIndex.mAh, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.CurrJumpEndCap, this.txtCurrJumpEndCap, Unit.UnitIndex.mAh, nCurrRange);
            TelletiaPrtData.SetText(CCCVChg.CurrJump, this.txtCurrJump, Unit.UnitIndex.A, nCurrRange);
            #endregion
        }
        //==EditTelletiaPrtCCCCVChg==
        #endregion

        #region 获取
        //==CopyTelletiaPrtCCCVChg==
        public void GetCCCVChg(Common.TelletiaPrtCCCVChg CCCVChg)
        {
            #region 充电转恒压
            // A blank box skips the assignment, so the object keeps whatever value it already had.
            // The same rule holds for every text box in this method.
            if (!string.IsNullOrWhiteSpace(txtCVChgVoltAbs.Text))
            {
                CCCVChg.prtVoltAbs = TelletiaPrtData.ToBaseValueStr(txtCVChgVoltAbs, Unit.UnitIndex.V);
            }

            if (!string.IsNullOrWhiteSpace(txtCVChgVoltPercent.Text))
            {
                // The percent conversion takes the raw text, while the value conversions take the
                // control.
                CCCVChg.prtVoltPercent = TelletiaPrtData.ToBasePercentStr(txtCVChgVoltPercent.Text);
            }

            // Reads rows 0 to 2. A row that fails CheckWave adds null, which clears that bias
            // field rather than keeping its old value. Each step adds exactly one item, so
            // waveList[index] is always the section just added.
            List<Common.TelletiaWaveSectionPrt> waveList = new List<Common.TelletiaWaveSectionPrt>();
            for (int index = 0; index < 3; index++)
            {
                try
                {
                    if (!TelletiaPrtData.CheckWave(dataGridViewCVChgCurrWave.Rows[index]))
                    {
                        waveList.Add(null);
                        continue;
                    }

                    Common.TelletiaWaveSectionPrt wavePrt = new Common.TelletiaWaveSectionPrt();
                    waveList.Add(wavePrt);
                    TelletiaPrtData.GetWave(dataGridViewCVChgCurrWave.Rows[index], waveList[index], Unit.type.Curr, false);
                }
                catch (System.Exception ex)
                {
                    // Any failure in a row, including a missing row, is rethrown with the 1-based
                    // row number and the inner message. For example, index 1 is reported as row 2.
                    throw new Exception(string.Format(Resource2.cvchgCurrBiasErr, index + 1, ex.Message));
                }
            }
            CCCVChg.currWaveBias1 = waveList[0];
            CCCVChg.currWaveBias2 = waveList[1];
            CCCVChg.currWaveBias3 = waveList[2];

            // The counts are stored only when the grid holds some. Any count above 10 rejects the
            // whole stage, which is the same limit the cell check uses. An empty result leaves
            // CurrRiseErrCount as it was.
            ErrorCount errCount = TelletiaPrtData.GetErrCount(dataGridViewCVChgCurrWave);
            if (errCount.IsEmpty() != true)
            {
                foreach (byte item in errCount.Count)
                {
                    if (item > 10)
                    {
                        throw new Exception(string.Format("{0}-{1}", Resource.CVChg, Resource.errCountErr));
                    }
                }

                CCCVChg.CurrRiseErrCount = errCount;
            }

            if (!string.IsNullOrWhiteSpace(txtCVChgCurrAbs.Text))
            {
                CCCVChg.prtCurrRise = TelletiaPrtData.ToBaseValueStr(txtCVChgCurrAbs, Unit.UnitIndex.A);
            }

            // Temperature and pressure are read again with the same boxes and units near the end
            // of this method.
            if (!string.IsNullOrWhiteSpace(this.txtTempRise.Text))
            {
                CCCVChg.T4Temp = TelletiaPrtData.ToBaseValueStr(this.txtTempRise, Unit.UnitIndex.DegC);
            }

            if (!string.IsNullOrWhiteSpace(this.txtPressRise.Text))
            {
                CCCVChg.P2Press = TelletiaPrtData.ToBaseValueStr(this.txtPressRise, Unit.UnitIndex.kPa);
            }
            #endregion

            #region 恒压充电
            // Either box having text is enough to build the time. A box that does not parse counts
            // as 0. For example, 2 min and a blank seconds box give 120000 ms. A total of 0 is
            // rejected, and a negative total is not stored.
            if (!string.IsNullOrWhiteSpace(txtCCChgMin.Text) || !string.IsNullOrWhiteSpace(txtCCChgSec.Text))
            {
                int min = 0;
                int.TryParse(txtCCChgMin.Text, out min);
                int s = 0;
                int.TryParse(txtCCChgSec.Text, out s);
                long chg_time = s * 1000 + min * 60 * 1000;
                if (chg_time == 0)
                {
                    throw new Exception(Resource.CCChg + "-" + string.Format(Resource1.empty, Resource.chgTime));
                }

                if (chg_time > 0)
                {
                    CCCVChg.chg_time = chg_time.ToString();
                }
            }

            if (!string.IsNullOrWhiteSpace(this.txtCCChgVoltH.Text))
            {
                CCCVChg.prtTelletiaVoltH = TelletiaPrtData.ToBaseValueStr(this.txtCCChgVoltH, Unit.UnitIndex.V);
            }

            if (!string.IsNullOrWhiteSpace(this.txtCCChgVoltL.Text))
            {
                CCCVChg.prtTelletiaVoltL = TelletiaPrtData.ToBaseValueStr(this.txtCCChgVoltL, Unit.UnitIndex.V);
            }

            // This runs even when both voltage boxes are blank, and then it compares the values
            // already on the object. A high limit below or equal to the low one rejects the
            // pair, and any other result is accepted.
            CompareBase.compareType compareRet = TelletiaPrtData.CompareValue(CCCVChg.prtTelletiaVoltH, CCCVChg.prtTelletiaVoltL);
            if (compareRet == CompareBase.compareType.CompareType_lower || compareRet == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.ccchgLargeLess);
            }

            // The set-voltage time follows the same minutes-and-seconds rule and uses the same
            // error message as the charge time.
            if (!string.IsNullOrWhiteSpace(this.txtCCChgMin2.Text) || !string.IsNullOrWhiteSpace(this.txtCCChgSec2.Text))
            {
                int min = 0;
                int.TryParse(this.txtCCChgMin2.Text, out min);
                int s = 0;
                int.TryParse(this.txtCCChgSec2.Text, out s);
                long setVoltTime = s * 1000 + min * 60 * 1000;
                if (setVoltTime == 0)
                {
                    throw new Exception(Resource.CCChg + "-" + string.Format(Resource1.empty, Resource.chgTime));
                }

                if (setVoltTime > 0)
                {
                    CCCVChg.SetVoltTime = setVoltTime.ToString();
                }
            }

            // This third time pair follows the same rule and message again and is stored in
            // MoreThanSetVoltTime.
            if (!string.IsNullOrWhiteSpace(this.txtMoreThanCCChgMin.Text) || !string.IsNullOrWhiteSpace(this.txtMoreThanCCChgSec.Text))
            {
                int min = 0;
                int.TryParse(this.txtMoreThanCCChgMin.Text, out min);
                int s = 0;
                int.TryParse(this.txtMoreThanCCChgSec.Text, out s);
                long setVoltTime = s * 1000 + min * 60 * 1000;
                if (setVoltTime == 0)
                {
                    throw new Exception(Resource.CCChg + "-" + string.Format(Resource1.empty, Resource.chgTime));
                }

                if (setVoltTime > 0)
                {
                    CCCVChg.MoreThanSetVoltTime = setVoltTime.ToString();
                }
            }

            // The two limits for the set-voltage window are stored independently. No
            // high-versus-low check is made between them here.
            if (!string.IsNullOrWhiteSpace(this.txtCCChgVoltL2.Text))
            {
                CCCVChg.SetVoltVoltL = TelletiaPrtData.ToBaseValueStr(this.txtCCChgVoltL2, Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(this.txtMoreThanCCChgVoltH.Text))
            {
                CCCVChg.MoreThanSetVoltH = TelletiaPrtData.ToBaseValueStr(this.txtMoreThanCCChgVoltH, Unit.UnitIndex.V);
            }

            if (!string.IsNullOrWhiteSpace(txtCCChgCurrAbs.Text))
            {
                CCCVChg.prtCurrAbs = TelletiaPrtData.ToBaseValueStr(txtCCChgCurrAbs, Unit.UnitIndex.A);
            }

            if (!string.IsNullOrWhiteSpace(txtCCChgCurrPercent.Text))
            {
                CCCVChg.prtCurrPercent = TelletiaPrtData.ToBasePercentStr(txtCCChgCurrPercent.Text);
            }
            
            // Rows 0 to 2 of the rise grid become the three fixed rise fields. A row failing
            // CheckVotSection becomes null. Errors are reported with the 1-based row number.
            List<Common.TelletiaVoltSectionPrt> sections = new List<Common.TelletiaVoltSectionPrt>();
            for (int index = 0; index < 3; index++)
            {
                try
                {
                    if (!TelletiaPrtData.CheckVotSection(dataGridViewCCChgVoltRise.Rows[index]))
                    {
                        sections.Add(null);
                        continue;
                    }

                    Common.TelletiaVoltSectionPrt secPrt = new Common.TelletiaVoltSectionPrt();
                    sections.Add(secPrt);
                    TelletiaPrtData.GetVoltSection(dataGridViewCCChgVoltRise.Rows[index], sections[index]);
                }
                catch (System.Exception ex)
                {
                    throw new Exception(string.Format(Resource2.ccchgVoltRiseErr, index + 1, ex.Message));
                }
            }
            CCCVChg.chgVoltRiseSpeed1 = sections[0];
            CCCVChg.chgVoltRiseSpeed2 = sections[1];
            CCCVChg.chgVoltRiseSpeed3 = sections[2];

            // The list grid is read with the section type from SectionPrt and always replaces
            // ListVoltRiseSpeed, unlike the text fields.
            CCCVChg.ListVoltRiseSpeed = TelletiaPrtData.GetListSectionPrt(this.dataGridViewCCChgVoltRise2, SectionPrt.GetChgVoltRiseSpeedType());

            // Reads the voltage bias rows like the current bias rows above, but with the Volt type
            // and the voltage-bias error message.
            List<Common.TelletiaWaveSectionPrt> waveList2 = new List<Common.TelletiaWaveSectionPrt>();
            for (int index = 0; index < 3; index++)
            {
                try
                {
                    if (!TelletiaPrtData.CheckWave(dataGridViewCCChgVoltWave.Rows[index]))
                    {
                        waveList2.Add(null);
                        continue;
                    }

                    Common.TelletiaWaveSectionPrt wavePrt = new Common.TelletiaWaveSectionPrt();
                    waveList2.Add(wavePrt);
                    TelletiaPrtData.GetWave(dataGridViewCCChgVoltWave.Rows[index], waveList2[index], Unit.type.Volt, false);
                }
                catch (System.Exception ex)
                {
                    throw new Exception(string.Format(Resource2.ccchgVoltBiasErr, index + 1, ex.Message));
                }
            }
            CCCVChg.voltWaveBias1 = waveList2[0];
            CCCVChg.voltWaveBias2 = waveList2[1];
            CCCVChg.voltWaveBias3 = waveList2[2];

            // The errCount variable is reused for the voltage grid. The same limit of 10 applies,
            // and an empty result leaves VoltDropErrCount unchanged.
            errCount = TelletiaPrtData.GetErrCount(dataGridViewCCChgVoltWave);
            if (errCount.IsEmpty() != true)
            {
                foreach (byte item in errCount.Count)
                {
                    if (item > 10)
                    {
                        throw new Exception(string.Format("{0}-{1}", Resource.CCChg, Resource.errCountErr));
                    }
                }

                CCCVChg.VoltDropErrCount = errCount;
            }

            if (!string.IsNullOrWhiteSpace(this.txtCCChgVoltPrt.Text))
            {
                CCCVChg.prtVoltDrop = TelletiaPrtData.ToBaseValueStr(this.txtCCChgVoltPrt, Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(this.txtDipVolt.Text))
            {
                CCCVChg.VoltDip = TelletiaPrtData.ToBaseValueStr(this.txtDipVolt, Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(this.txtStartCap.Text))
            {
                CCCVChg.StartCap = TelletiaPrtData.ToBaseValueStr(this.txtStartCap, Unit.UnitIndex.mAh);
            }
            if (!string.IsNullOrWhiteSpace(this.txtEndCap.Text))
            {
                CCCVChg.EndCap = TelletiaPrtData.ToBaseValueStr(this.txtEndCap, Unit.UnitIndex.mAh);
            }
            // The needle-bed flag is stored as a byte 1 or 0 only together with the floor voltage.
            // A blank box leaves both unchanged.
            if (!string.IsNullOrWhiteSpace(this.txtCCChgVoltPrtFloor.Text))
            {
                CCCVChg.VoltChange = TelletiaPrtData.ToBaseValueStr(this.txtCCChgVoltPrtFloor, Unit.UnitIndex.V);
                CCCVChg.OpenNeedleBedWhenVoltChange = (byte)(this.checkBoxCCChgOpenBed.Checked ? 1 : 0);
            }

            if (!string.IsNullOrWhiteSpace(this.txtTempRise.Text))
            {
                CCCVChg.T4Temp = TelletiaPrtData.ToBaseValueStr(this.txtTempRise, Unit.UnitIndex.DegC);
            }
            if (!string.IsNullOrWhiteSpace(this.txtPressRise.Text))
            {
                CCCVChg.P2Press = TelletiaPrtData.ToBaseValueStr(this.txtPressRise, Unit.UnitIndex.kPa);
            }

            //安全电流是否需要断开电源通道
            if (this.checkBoxCurrSave.Checked == true)
            {
                CCCVChg.PrtCurrSafe = "1";
            }
            else
            {
                CCCVChg.PrtCurrSafe = string.Empty;
            }

            // Stores "1" or an empty string, the form SetCCCVChg reads back.
            if (this.checkBoxFirstStepEnable.Checked == true)
            {
                CCCVChg.fristDelayEnable = "1";
            }
            else
            {
                CCCVChg.fristDelayEnable = string.Empty;
            }

            // Both delays are converted as seconds.
            if (!string.IsNullOrWhiteSpace(this.txtdelayStep.Text))
            {
                CCCVChg.delayStep = TelletiaPrtData.ToBaseValueStr(this.txtdelayStep, Unit.UnitIndex.s);
            }

            if (!string.IsNullOrWhiteSpace(this.txtdelayMainAux.Text))
            {
                CCCVChg.delayMainAux = TelletiaPrtData.ToBaseValueStr(this.txtdelayMainAux, Unit.UnitIndex.s);
            }

            if (!string.IsNullOrWhiteSpace(this.txtCycleIR.Text))
            {
                CCCVChg.cycleIR = TelletiaPrtData.ToBaseValueStr(this.txtCycleIR, Unit.UnitIndex.mOhm);
            }

            if (!string.IsNullOrWhiteSpace(this.txtAuxDiffVolt.Text))
            {
                CCCVChg.auxDiffVolt = TelletiaPrtData.ToBaseValueStr(this.txtAuxDiffVolt, Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(this.txtMainAuxDiffVolt.Text))
            {
                CCCVChg.mainAuxDiffVolt = TelletiaPrtData.ToBaseValueStr(this.txtMainAuxDiffVolt, Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(this.txtDiffCurr.Text))
            {
                CCCVChg.DiffCurr = TelletiaPrtData.ToBaseValueStr(this.txtDiffCurr, Unit.UnitIndex.A);
            }

            // A row with any of its three cells empty is skipped. Every kept row must have CurrH
            // greater than CurrL. For example, row 3 with both bounds at 1 A throws with the
            // number 3. Values are converted to base units and then narrowed to float.
            CycleIRCurrSection curr = new CycleIRCurrSection();
            for (int i = 0; i < dataGridViewCycleIR.RowCount; i++)
            {
                DataGridViewRow row = dataGridViewCycleIR.Rows[i];

                if (TelletiaPrtData.IsEmpty(row.Cells[colCurrL.Index]) || TelletiaPrtData.IsEmpty(row.Cells[colCurrH.Index]) || TelletiaPrtData.IsEmpty(row.Cells[colIR.Index]))
                {
                    continue;
                }

                CycleIRCurrSectionItem temp = new CycleIRCurrSectionItem();
                temp.CurrH = (float)SystemUnit.ToBaseValue(row.Cells[colCurrH.Index].Value.ToString(), Unit.UnitIndex.A);
                temp.CurrL = (float)SystemUnit.ToBaseValue(row.Cells[colCurrL.Index].Value.ToString(), Unit.UnitIndex.A);
                temp.IR = (float)SystemUnit.ToBaseValue(row.Cells[colIR.Index].Value.ToString(), Unit.UnitIndex.mOhm);

                if (temp.CurrH <= temp.CurrL)
                {
                    throw new Exception(string.Format(Resource1.upperLagerThenLower, i+1));
                }

                curr.ListSections.Add(temp);
            }

            // CurrSection is assigned only when at least one row was kept. An all-empty grid
            // leaves any earlier CurrSection in place.
            if (curr.ListSections.Count > 0)
            {
                CCCVChg.CurrSection = curr;
            }

            // Checks the object rather than the form, so a CurrSection kept from before also needs
            // cycleIR. A cycleIR set earlier also satisfies the check.
            if (CCCVChg.CurrSection != null && CCCVChg.CurrSection.ListSections.Count > 0 && string.IsNullOrWhiteSpace(CCCVChg.cycleIR))
            {
                throw new Exception(string.Format(Resource1.canNotEmpty, Resource.cycleIRValue));
            }

            // The current-jump capacities and size are stored independently, with no check between
            // the start and end capacities.
            if (!string.IsNullOrWhiteSpace(this.txtCurrJumpStartCap.Text))
            {
                CCCVChg.CurrJumpStartCap = TelletiaPrtData.ToBaseValueStr(this.txtCurrJumpStartCap, Unit.UnitIndex.mAh);
            }

            if (!string.IsNullOrWhiteSpace(this.txtCurrJumpEndCap.Text))
            {
                CCCVChg.CurrJumpEndCap = TelletiaPrtData.ToBaseValueStr(this.txtCurrJumpEndCap, Unit.UnitIndex.mAh);
            }

            if (!string.IsNullOrWhiteSpace(this.txtCurrJump.Text))
            {
                CCCVChg.CurrJump = TelletiaPrtData.ToBaseValueStr(this.txtCurrJump, Unit.UnitIndex.A);
            }
            #endregion
        }
        //==CopyTelletiaPrtCCCCVChg==
        #endregion

        #region 波形表格验证
        //==CopyCellValid==
        private void dataGridViewCVChgCurrWave_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A rejected value shows a message and sets e.Cancel, which keeps the edit in the
            // cell. This handler has no try block, so its exceptions are not logged here, unlike
            // the two handlers below.
            DataGridViewCell cell = dataGridViewCVChgCurrWave.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!TelletiaPrtData.OnWaveDataGridViewCellValiding(cell, e.ColumnIndex))
            {
                MessageBox.Show(Common.Resource.Resource.inputFormatErr);
                e.Cancel = true;
                return;
            }

            // The error-count column allows at most 10, the same limit GetCCCVChg enforces.
            if (e.ColumnIndex == colCVChgCurrWaveErrCount.Index)
            {
                if (TelletiaPrtData.GetErrCount(cell) > 10)
                {
                    MessageBox.Show(Common.Resource.Resource.errCountErr);
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Checks each cell of the voltage-rise grid. An exception is only logged, and because
        /// e.Cancel stays false the edit is accepted.
        /// </summary>
        private void dataGridViewCCChgVoltRise_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridViewCCChgVoltRise.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (!TelletiaPrtData.OnVoltSectionDataGridViewCellValiding(cell, e.ColumnIndex))
                {
                    MessageBox.Show(Common.Resource.Resource.inputFormatErr);
                    e.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Runs the same checks as the current wave grid, but an exception is logged and the edit
        /// is accepted.
        /// </summary>
        private void dataGridViewCCChgVoltWave_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridViewCCChgVoltWave.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (!TelletiaPrtData.OnWaveDataGridViewCellValiding(cell, e.ColumnIndex))
                {
                    MessageBox.Show(Common.Resource.Resource.inputFormatErr);
                    e.Cancel = true;
                    return;
                }

                if (e.ColumnIndex == colCCChgVoltWaveErrCount.Index)
                {
                    if (TelletiaPrtData.GetErrCount(cell) > 10)
                    {
                        MessageBox.Show(Common.Resource.Resource.errCountErr);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        //==CopyCellValid==
        #endregion

        #region 控件操作

        private void panelCCCV_Paint(object sender, PaintEventArgs e)
        {
            // The group box click below calls the same Focus, so both handlers send focus to
            // panelCCCV.
            this.panelCCCV.Focus();
        }

        private void groupCCChg_Click(object sender, EventArgs e)
        {
            this.panelCCCV.Focus();
        }
        #endregion
    }
}
