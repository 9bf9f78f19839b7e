/*
 * Copies the constant-current charge protection settings from this form's text boxes, check boxes
 * and grids into a Common.TelletiaPrtCCChg record, converting entered values to base units through
 * TelletiaPrtData and Common.SystemUnit. GetCCChg works section by section and throws an Exception
 * carrying a resource message at the first invalid entry, so everything written before that point
 * stays on the record. Most blank text boxes leave their record field unchanged, while check boxes
 * always overwrite theirs. Several cross-field checks read the record rather than the boxes, so
 * values the record already held take part in them. The two CellValidating handlers reject bad
 * grid cells while the user types, and the error-count limit of 10 used by one of them is enforced
 * again in GetCCChg.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Steps.TelletiaProtect
{
    /// <summary>
    /// 恒流充电保护
    /// </summary>
    public partial class TelletiaPrtCCChg : Form
    {
        #region 功能函数
        /// <summary>
        /// 判断输入正确性
        /// </summary>
        /// <param name="CCChg"></param>
        public void GetCCChg(Common.TelletiaPrtCCChg CCChg)
        {
            #region 充电时间
            // A time is read when either the minutes box or the seconds box has text; if both are
            // blank the record's chg_time keeps its earlier value.
            if (!string.IsNullOrWhiteSpace(txtCCChgMin.Text) || !string.IsNullOrWhiteSpace(txtCCChgSec.Text))
            {
                int min = 0;
                // TryParse leaves 0 on failure, so text that is not a whole number counts as zero
                // rather than raising an error.
                int.TryParse(txtCCChgMin.Text, out min);
                int sec = 0;
                int.TryParse(txtCCChgSec.Text, out sec);
                // Milliseconds from both boxes, for example 2 min and 30 s give 30*1000 +
                // 2*60*1000 = 150000.
                long time = sec * 1000 + min * 60 * 1000;
                // A zero total, for example "0" minutes with blank seconds or non-numeric text in
                // both boxes, is rejected; a negative total takes neither branch and leaves the
                // field unchanged.
                if (time == 0)
                {
                    throw new Exception(Common.Resource.Resource.CCChg + "-" + string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.chgTime));
                }
                else if (time > 0)
                {
                    CCChg.chg_time = time.ToString();
                }
            }
            #endregion

            #region 充电电压
            if (!string.IsNullOrWhiteSpace(txtCCChgVoltH.Text))
            {
                // Stored as the string returned by ToBaseValueStr for the volt unit index, not as
                // the raw box text.
                CCChg.prtTelletiaVoltH = TelletiaPrtData.ToBaseValueStr(txtCCChgVoltH, Common.Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(txtCCChgVoltL.Text))
            {
                CCChg.prtTelletiaVoltL = TelletiaPrtData.ToBaseValueStr(txtCCChgVoltL, Common.Unit.UnitIndex.V);
            }
            // Compares the record's fields, not the boxes. A blank box leaves its earlier record
            // value in the comparison. High below or equal to low aborts the whole read.
            var result = TelletiaPrtData.CompareValue(CCChg.prtTelletiaVoltH, CCChg.prtTelletiaVoltL);
            if (result == Common.CompareBase.compareType.CompareType_lower || result == Common.CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Common.Resource.Resource.ccchgLargeLess);
            }
            #endregion


            #region 限制电压时间保护
            // Same minutes-and-seconds rule as the charge time, written to SetVoltTime; its zero
            // case reports the same charge-time message.
            if (!string.IsNullOrWhiteSpace(txtCCChgMin2.Text) || !string.IsNullOrWhiteSpace(txtCCChgSec2.Text))
            {
                int min = 0;
                int.TryParse(txtCCChgMin2.Text, out min);
                int sec = 0;
                int.TryParse(txtCCChgSec2.Text, out sec);
                long time = sec * 1000 + min * 60 * 1000;
                if (time == 0)
                {
                    throw new Exception(Common.Resource.Resource.CCChg + "-" + string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.chgTime));
                }
                else if (time > 0)
                {
                    CCChg.SetVoltTime = time.ToString();
                }
            }
            // Same rule again for MoreThanSetVoltTime, read from the second pair of minute and
            // second boxes.
            if (!string.IsNullOrWhiteSpace(txtMoreThanCCChgMin.Text) || !string.IsNullOrWhiteSpace(txtMoreThanCCChgSec.Text))
            {
                int min = 0;
                int.TryParse(txtMoreThanCCChgMin.Text, out min);
                int sec = 0;
                int.TryParse(txtMoreThanCCChgSec.Text, out sec);
                long time = sec * 1000 + min * 60 * 1000;
                if (time == 0)
                {
                    throw new Exception(Common.Resource.Resource.CCChg + "-" + string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.chgTime));
                }
                else if (time > 0)
                {
                    CCChg.MoreThanSetVoltTime = time.ToString();
                }
            }

            if (!string.IsNullOrWhiteSpace(txtCCChgVoltL2.Text))
            {
                CCChg.SetVoltVoltL = TelletiaPrtData.ToBaseValueStr(txtCCChgVoltL2, Common.Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(txtMoreThanCCChgVoltH.Text))
            {
                CCChg.MoreThanSetVoltH = TelletiaPrtData.ToBaseValueStr(txtMoreThanCCChgVoltH, Common.Unit.UnitIndex.V);
            }
            #endregion

            #region 终止电流
            if (!string.IsNullOrWhiteSpace(txtCCChgCurrAbs.Text))
            {
                CCChg.prtCurrAbs = TelletiaPrtData.ToBaseValueStr(txtCCChgCurrAbs, Common.Unit.UnitIndex.A);
            }
            if (!string.IsNullOrWhiteSpace(txtCCChgCurrPercent.Text))
            {
                // The percentage goes through ToBasePercentStr on the plain text, unlike the
                // absolute current, which is converted with the ampere unit index.
                CCChg.prtCurrPercent = TelletiaPrtData.ToBasePercentStr(txtCCChgCurrPercent.Text);
            }
            #endregion

            #region 进入转电压恒压
            if (!string.IsNullOrWhiteSpace(txtErrCountValue.Text))
            {
                // The error count is stored as typed, with no unit conversion or numeric check
                // here.
                CCChg.prtErrCountValue = txtErrCountValue.Text;
            }
            if (!string.IsNullOrWhiteSpace(txtErrRange.Text))
            {
                CCChg.prtErrRange = TelletiaPrtData.ToBaseValueStr(txtErrRange, Common.Unit.UnitIndex.A);
            }
            // Error count and error range must be set together, and then at least one termination
            // current, absolute or percent, must also be set; all of this is judged on record
            // fields, so a value the record already held satisfies it.
            if (!string.IsNullOrWhiteSpace(CCChg.prtErrCountValue) || !string.IsNullOrWhiteSpace(CCChg.prtErrRange))
            {
                if (string.IsNullOrWhiteSpace(CCChg.prtErrCountValue) || string.IsNullOrWhiteSpace(CCChg.prtErrRange))
                {
                    throw new Exception(Common.Resource.Resource.errCountValueAndRangeErr);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(CCChg.prtCurrAbs) && string.IsNullOrWhiteSpace(CCChg.prtCurrPercent))
                    {
                        throw new Exception(Common.Resource.Resource.errCountValueMastSet);
                    }
                }
            }
            #endregion

            #region 电压上升速率和保护
            List<Common.TelletiaVoltSectionPrt> listRiseVoltRiseSpeed = new List<Common.TelletiaVoltSectionPrt>();
            // Reads exactly the first three rows; if the grid has fewer, the row indexer throws
            // and the catch below reports it with the row number.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    if (!TelletiaPrtData.CheckVotSection(dataGridViewCCChgVoltRise.Rows[i]))
                    {
                        // A null placeholder keeps list position i equal to row i, which the
                        // indexed access on the next branch and the three assignments below depend
                        // on.
                        listRiseVoltRiseSpeed.Add(null);
                    }
                    else
                    {
                        listRiseVoltRiseSpeed.Add(new Common.TelletiaVoltSectionPrt());
                        TelletiaPrtData.GetVoltSection(dataGridViewCCChgVoltRise.Rows[i], listRiseVoltRiseSpeed[i]);
                    }
                }
                catch (Exception ex)
                {
                    // Wraps any failure with the 1-based row number, for example the second row
                    // reports 2, together with the inner message.
                    throw new Exception(string.Format(Common.Resource.Resource2.ccchgVoltRiseErr, (i + 1), ex.Message));
                }
            }
            // Each slot is always overwritten, so a blank row clears the matching field to null.
            CCChg.chgVoltRiseSpeed1 = listRiseVoltRiseSpeed[0];
            CCChg.chgVoltRiseSpeed2 = listRiseVoltRiseSpeed[1];
            CCChg.chgVoltRiseSpeed3 = listRiseVoltRiseSpeed[2];


            // The second rise-speed grid is read as a whole by GetListSectionPrt and replaces
            // ListVoltRiseSpeed.
            CCChg.ListVoltRiseSpeed = TelletiaPrtData.GetListSectionPrt(dataGridViewCCChgVoltRise2, Common.SectionPrt.GetChgVoltRiseSpeedType());

            #endregion

            #region 电压偏移和保护
            List<Common.TelletiaWaveSectionPrt> WaveVoltBiasSpeed = new List<Common.TelletiaWaveSectionPrt>();
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    if (!TelletiaPrtData.CheckWave(dataGridViewCCChgVoltWave.Rows[i]))
                    {
                        // As with the rise rows, a null keeps each bias slot aligned with its grid
                        // row.
                        WaveVoltBiasSpeed.Add(null);
                        continue;
                    }
                    else
                    {
                        WaveVoltBiasSpeed.Add(new Common.TelletiaWaveSectionPrt());
                        TelletiaPrtData.GetWave(dataGridViewCCChgVoltWave.Rows[i], WaveVoltBiasSpeed[i], Common.Unit.type.Volt, false);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Common.Resource.Resource2.ccchgVoltBiasErr, (i + 1), ex.Message));
                }
            }
            CCChg.voltWaveBias1 = WaveVoltBiasSpeed[0];
            CCChg.voltWaveBias2 = WaveVoltBiasSpeed[1];
            CCChg.voltWaveBias3 = WaveVoltBiasSpeed[2];
            // Error counts come from the whole bias grid, and each entry must be at most 10, the
            // same limit the cell validator applies while typing.
            var errCount = TelletiaPrtData.GetErrCount(dataGridViewCCChgVoltWave);
            if (!errCount.IsEmpty())
            {
                foreach (var count in errCount.Count)
                {
                    if (count > 10)
                    {
                        throw new Exception(string.Format("{0}-{1}", Common.Resource.Resource.CCChg, Common.Resource.Resource.errCountErr));
                    }
                }
                // Only assigned when counts were found; an empty result leaves the record's
                // previous VoltDropErrCount.
                CCChg.VoltDropErrCount = errCount;
            }
            #endregion

            #region 相邻电压差值保护
            // The list is always replaced, and skipped rows add nothing, so it holds zero to three
            // entries whose positions need not match grid rows, unlike the bias slots.
            CCChg.ListAdjacentVoltDrop = new List<Common.TelletiaWaveSectionPrt>();
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    if (!TelletiaPrtData.CheckWave(dataGridViewAdjacentVoltDrop.Rows[i]))
                    {
                        continue;
                    }
                    else
                    {
                        var wave = new Common.TelletiaWaveSectionPrt();
                        // Same GetWave call as for the bias rows, but with the last flag set to
                        // true.
                        TelletiaPrtData.GetWave(dataGridViewAdjacentVoltDrop.Rows[i], wave, Common.Unit.type.Volt, true);
                        CCChg.ListAdjacentVoltDrop.Add(wave);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Common.Resource.Resource2.ccchgVoltAdjErr, (i + 1), ex.Message));
                }
            }
            #endregion

            #region 电压降保护
            if (!string.IsNullOrWhiteSpace(txtCCChgVoltPrt.Text))
            {
                CCChg.prtVoltDrop = TelletiaPrtData.ToBaseValueStr(txtCCChgVoltPrt, Common.Unit.UnitIndex.V);
            }
            //跌电压保护
            if (!string.IsNullOrWhiteSpace(txtDipVolt.Text))
            {
                CCChg.VoltDip = TelletiaPrtData.ToBaseValueStr(txtDipVolt, Common.Unit.UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(txtStartCap.Text))
            {
                // Capacities are converted with the mAh unit index rather than the volt index.
                CCChg.StartCap = TelletiaPrtData.ToBaseValueStr(txtStartCap, Common.Unit.UnitIndex.mAh);
            }
            if (!string.IsNullOrWhiteSpace(txtEndCap.Text))
            {
                CCChg.EndCap = TelletiaPrtData.ToBaseValueStr(txtEndCap, Common.Unit.UnitIndex.mAh);
            }
            #endregion

            #region 电压转点功能
            if (!string.IsNullOrWhiteSpace(txtCCChgVoltPrtFloor.Text))
            {
                CCChg.VoltChange = TelletiaPrtData.ToBaseValueStr(txtCCChgVoltPrtFloor, Common.Unit.UnitIndex.V);
                // The check box is recorded only when a switch voltage is entered; otherwise
                // OpenNeedleBedWhenVoltChange keeps its earlier value.
                CCChg.OpenNeedleBedWhenVoltChange = (byte)(checkBoxCCChgOpenBed.Checked ? (1) : (0));
            }
            #endregion

            #region 温度上升保护
            if (!string.IsNullOrWhiteSpace(txtTempRise.Text))
            {
                CCChg.T4Temp = TelletiaPrtData.ToBaseValueStr(txtTempRise, Common.Unit.UnitIndex.DegC);
            }
            #endregion

            #region 压力上升保护
            if (!string.IsNullOrWhiteSpace(txtPressRise.Text))
            {
                CCChg.P2Press = TelletiaPrtData.ToBaseValueStr(txtPressRise, Common.Unit.UnitIndex.kPa);
            }
            #endregion

            #region 充电电流限制
            if (checkBoxCurrSave.Checked)
            {
                // Check-box flags are stored as "1" or an empty string and are overwritten on
                // every read.
                CCChg.PrtCurrSafe = "1";
            }
            else
            {
                CCChg.PrtCurrSafe = string.Empty;
            }
            #endregion

            #region 第一步启动是开关
            if (checkBoxFirstStepEnable.Checked)
            {
                CCChg.fristDelayEnable = "1";
            }
            else
            {
                CCChg.fristDelayEnable = string.Empty;
            }
            #endregion

            #region 起前延时
            if (!string.IsNullOrWhiteSpace(txtdelayStep.Text))
            {
                // Both delays are converted with the seconds unit index, not the millisecond
                // arithmetic used by the minute and second boxes.
                CCChg.delayStep = TelletiaPrtData.ToBaseValueStr(txtdelayStep, Common.Unit.UnitIndex.s);
            }
            #endregion

            #region 主辅回路延时
            if (!string.IsNullOrWhiteSpace(txtdelayMainAux.Text))
            {
                CCChg.delayMainAux = TelletiaPrtData.ToBaseValueStr(txtdelayMainAux, Common.Unit.UnitIndex.s);
            }
            #endregion

            #region 分容检测IR

            #region IR检测IR大小
            if (!string.IsNullOrWhiteSpace(txtCycleIR.Text))
            {
                CCChg.cycleIR = TelletiaPrtData.ToBaseValueStr(txtCycleIR, Common.Unit.UnitIndex.mOhm);
            }
            #endregion

            #region 辅助阻检测电压差
            if (!string.IsNullOrWhiteSpace(txtAuxDiffVolt.Text))
            {
                CCChg.auxDiffVolt = TelletiaPrtData.ToBaseValueStr(txtAuxDiffVolt, Common.Unit.UnitIndex.V);
            }
            #endregion

            #region 辅主阻检测电压差
            if (!string.IsNullOrWhiteSpace(txtMainAuxDiffVolt.Text))
            {
                CCChg.mainAuxDiffVolt = TelletiaPrtData.ToBaseValueStr(txtMainAuxDiffVolt, Common.Unit.UnitIndex.V);
            }
            #endregion

            #region 检测电流
            if (!string.IsNullOrWhiteSpace(txtDiffCurr.Text))
            {
                CCChg.DiffCurr = TelletiaPrtData.ToBaseValueStr(txtDiffCurr, Common.Unit.UnitIndex.A);
            }
            #endregion

            #region
            Common.CycleIRCurrSection secs = new Common.CycleIRCurrSection();
            // Every grid row is scanned; a row is used only when all three cells hold values, so a
            // partly filled row is skipped without error.
            for (int i = 0; i < dataGridViewCycleIR.RowCount; i++)
            {
                var row = dataGridViewCycleIR.Rows[i];
                if (!TelletiaPrtData.IsEmpty(row.Cells[colCurrL.Index]) &&
                    !TelletiaPrtData.IsEmpty(row.Cells[colCurrH.Index]) &&
                    !TelletiaPrtData.IsEmpty(row.Cells[colIR.Index]))
                {
                    Common.CycleIRCurrSectionItem item = new Common.CycleIRCurrSectionItem();
                    item.CurrH = (float)System.Convert.ToDouble(Common.SystemUnit.ToBaseValue(row.Cells[colCurrH.Index].Value.ToString(), Common.Unit.UnitIndex.A));
                    item.CurrL = (float)System.Convert.ToDouble(Common.SystemUnit.ToBaseValue(row.Cells[colCurrL.Index].Value.ToString(), Common.Unit.UnitIndex.A));
                    item.IR = (float)System.Convert.ToDouble(Common.SystemUnit.ToBaseValue(row.Cells[colIR.Index].Value.ToString(), Common.Unit.UnitIndex.mOhm));
                    // The upper current must be strictly greater than the lower, so equal bounds
                    // such as 1 A and 1 A also throw, naming the 1-based row.
                    if(item.CurrH <= item.CurrL)
                    {
                        throw new Exception(string.Format(Common.Resource.Resource1.upperLagerThenLower,i+1));
                    }
                    secs.ListSections.Add(item);
                }
            }
            // With no complete rows, CurrSection keeps whatever the record held before.
            if (secs.ListSections.Count > 0)
            {
                CCChg.CurrSection = secs;
            }
            // Checked on the record, so an earlier CurrSection with a blank cycleIR also fails
            // here; an IR section list requires the IR value.
            if (CCChg.CurrSection != null && CCChg.CurrSection.ListSections.Count> 0 && string.IsNullOrWhiteSpace(CCChg.cycleIR))
            {
                throw new Exception(String.Format(Common.Resource.Resource1.canNotEmpty, Common.Resource.Resource.cycleIRValue));
            }
            #endregion

            #region 电流段绝对装跳变范围保护
            if (!string.IsNullOrWhiteSpace(txtVoltJump.Text))
            {
                CCChg.voltJumpValue = TelletiaPrtData.ToBaseValueStr(txtVoltJump, Common.Unit.UnitIndex.V);
            }
            #endregion

            #region IR检测点间隔保护
            if (!string.IsNullOrWhiteSpace(txtVoltInspect.Text))
            {
                CCChg.voltInspect = TelletiaPrtData.ToBaseValueStr(txtVoltInspect, Common.Unit.UnitIndex.V);
            }
            #endregion
            #endregion

            #region 转电压后比转电压高于保护
            if (!string.IsNullOrWhiteSpace(txtVoltJump2.Text))
            {
                // Read after the IR block and converted with the volt unit index like the other
                // voltage limits.
                CCChg.VoltJumpDiff = TelletiaPrtData.ToBaseValueStr(txtVoltJump2, Common.Unit.UnitIndex.V);
            }
            #endregion
        }

        #endregion

        #region 控件事件
        /// <summary>
        /// 检验单元格值是否在合理范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewCCChgVoltRise_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Any exception is logged and swallowed without setting e.Cancel, so the cell is then
            // accepted.
            try
            {
                var cell = dataGridViewCCChgVoltRise.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // A failed check shows a format message and sets e.Cancel, which keeps the user in
                // the cell until the value is corrected.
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
        /// 检验单元格值是否在合理范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewCCChgVoltWave_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                var cell = dataGridViewCCChgVoltWave.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // The format check runs first; the error-count limit is checked only for values
                // that pass it.
                if (!TelletiaPrtData.OnWaveDataGridViewCellValiding(cell, e.ColumnIndex))
                {
                    MessageBox.Show(Common.Resource.Resource.inputFormatErr);
                    e.Cancel = true;
                }
                else
                {
                    // Only the error-count column is limited here; 11 or more is refused, matching
                    // the check in GetCCChg.
                    if (e.ColumnIndex == colCCChgVoltWaveErrCount.Index)
                    {
                        if (TelletiaPrtData.GetErrCount(cell) > 10)
                        {
                            MessageBox.Show(Common.Resource.Resource.errCountErr);
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // As in the rise-grid handler, an exception is only logged and the edit is
                // accepted.
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Frees the components container only when called from Dispose rather than a finalizer,
        /// then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
