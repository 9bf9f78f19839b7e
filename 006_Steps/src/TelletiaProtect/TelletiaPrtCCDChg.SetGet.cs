/*
 * Moves the protection settings of a step between a Common.TelletiaPrtCCDChg object and this
 * form's text boxes, grids and check boxes. SetCCDChg fills the controls, converting stored
 * base-unit values to display units through TelletiaPrtData and SystemUnit. GetCCDChg reads the
 * controls back into the same kind of object as base-unit strings, checks how fields depend on
 * each other, and throws an Exception carrying a resource message when a rule fails. The two
 * CellValidating handlers reject bad grid input while the user edits. GetCCDChg writes fields one
 * by one, so a throw partway through leaves the fields before it already written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Resource;
using CommonCtrl;
using DevComponents.DotNetBar.Controls;

namespace Steps.TelletiaProtect
{

public partial class TelletiaPrtCCDChg : Form
{
	/// <summary>
	/// InitDataGridViewRow runs before any grid is filled. nCurrRange is passed unchanged to every
	/// SetText call, whatever the unit of the value.
	/// </summary>
	public void SetCCDChg(Common.TelletiaPrtCCDChg CCDChg, int nCurrRange)
	{
		InitDataGridViewRow();
		// This overload fills two boxes at once: the absolute current and the current percentage.
		TelletiaPrtData.SetText(CCDChg.prtCurrAbs, txtCCDChgCurrAbs, CCDChg.prtCurrPercent, txtCCDChgCurrPercent, Unit.UnitIndex.A, nCurrRange);
		txtErrCountValue.Text = CCDChg.prtErrCountValue;
		TelletiaPrtData.SetText(CCDChg.prtErrRange, txtErrRange, Unit.UnitIndex.A, nCurrRange);
		TelletiaPrtData.SetVoltSection(new List<TelletiaVoltSectionPrt> { CCDChg.dchgVoltDescend1, CCDChg.dchgVoltDescend2, CCDChg.dchgVoltDescend3 }, dataGridViewCCDChgVoltDescend);
		List<TelletiaWaveSectionPrt> list = new List<TelletiaWaveSectionPrt>();
		list.Add(CCDChg.voltWaveBias1);
		list.Add(CCDChg.voltWaveBias2);
		list.Add(CCDChg.voltWaveBias3);
		// SetWave sets this flag through ref. It starts false, so it can only become true if
		// SetWave reports it.
		bool gottimeCount = false;
		TelletiaPrtData.SetWave(list, dataGridViewCCDChgVoltWave, Unit.type.Volt, ref gottimeCount);
		// The non-short-circuit & evaluates both sides. The time column is shown only when editing
		// is off and the wave data reported a time count. Nothing here hides the column, so
		// otherwise it keeps whatever visibility it already had.
		if (!_enableEdit & gottimeCount)
		{
			colCCDChgVoltWaveTime.Visible = true;
		}
		// Error counts go into the same wave grid, after SetWave has filled its rows.
		TelletiaPrtData.SetErrCount(CCDChg.VoltRiseErrCount, dataGridViewCCDChgVoltWave);
		TelletiaPrtData.SetText(CCDChg.prtVoltRise, txtCCDChgVoltAbs, Unit.UnitIndex.V, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.prtVoltL, txtCCDChgVoltL, Unit.UnitIndex.V, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.T4Temp, txtTempRise, Unit.UnitIndex.DegC, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.P2Press, txtPressRise, Unit.UnitIndex.kPa, nCurrRange);
		// Only the exact string "1" checks the box; null, empty or any other text unchecks it.
		// GetCCDChg writes back "1" or an empty string, so the value survives a round trip.
		if (CCDChg.PrtCurrSafe == "1")
		{
			checkBoxCurrSave.Checked = true;
		}
		else
		{
			checkBoxCurrSave.Checked = false;
		}
		if (CCDChg.fristDelayEnable == "1")
		{
			checkBoxFirstStepEnable.Checked = true;
		}
		else
		{
			checkBoxFirstStepEnable.Checked = false;
		}
		TelletiaPrtData.SetText(CCDChg.delayStep, txtdelayStep, Unit.UnitIndex.s, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.delayMainAux, txtdelayMainAux, Unit.UnitIndex.s, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.cycleIR, txtCycleIR, Unit.UnitIndex.Ohm, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.auxDiffVolt, txtAuxDiffVolt, Unit.UnitIndex.V, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.mainAuxDiffVolt, txtMainAuxDiffVolt, Unit.UnitIndex.V, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.DiffCurr, txtDiffCurr, Unit.UnitIndex.A, nCurrRange);
		// The grid is fixed at five rows. The loop copies min(5, section count) items, so 7
		// sections show only the first 5, and 2 sections write only rows 1 and 2. A null
		// CurrSection writes no rows at all.
		dataGridViewCycleIR.RowCount = 5;
		if (CCDChg.CurrSection != null)
		{
			for (int i = 0; i < Math.Min(dataGridViewCycleIR.RowCount, CCDChg.CurrSection.ListSections.Count); i++)
			{
				DataGridViewRow dataGridViewRow = dataGridViewCycleIR.Rows[i];
				CycleIRCurrSectionItem cycleIRCurrSectionItem = CCDChg.CurrSection.ListSections[i];
				dataGridViewRow.Cells[colCurrL.Index].Value = SystemUnit.ToDisplayValue(cycleIRCurrSectionItem.CurrL, Unit.UnitIndex.A);
				dataGridViewRow.Cells[colCurrH.Index].Value = SystemUnit.ToDisplayValue(cycleIRCurrSectionItem.CurrH, Unit.UnitIndex.A);
				dataGridViewRow.Cells[colIR.Index].Value = SystemUnit.ToDisplayValue(cycleIRCurrSectionItem.IR, Unit.UnitIndex.Ohm);
			}
		}
		TelletiaPrtData.SetText(CCDChg.voltJumpValue, txtVoltJump, Unit.UnitIndex.V, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.VoltJumpDiff, txtVoltJump2, Unit.UnitIndex.V, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.VoltDip, txtDipVolt, Unit.UnitIndex.V, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.StartCap, txtStartCap, Unit.UnitIndex.mAh, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.EndCap, txtEndCap, Unit.UnitIndex.mAh, nCurrRange);
		TelletiaPrtData.SetText(CCDChg.voltInspect, txtVoltInspect, Unit.UnitIndex.V, nCurrRange);
	}

	/// <summary>
	/// Each text field is assigned only when its box is not blank. A cleared box therefore leaves
	/// the object's earlier value in place rather than clearing it.
	/// </summary>
	public void GetCCDChg(Common.TelletiaPrtCCDChg CCDChg)
	{
		if (!string.IsNullOrWhiteSpace(txtCCDChgCurrAbs.Text))
		{
			CCDChg.prtCurrAbs = TelletiaPrtData.ToBaseValueStr(txtCCDChgCurrAbs, Unit.UnitIndex.A);
		}
		if (!string.IsNullOrWhiteSpace(txtCCDChgCurrPercent.Text))
		{
			CCDChg.prtCurrPercent = TelletiaPrtData.ToBasePercentStr(txtCCDChgCurrPercent.Text);
		}
		if (!string.IsNullOrWhiteSpace(txtErrCountValue.Text))
		{
			CCDChg.prtErrCountValue = txtErrCountValue.Text;
		}
		if (!string.IsNullOrWhiteSpace(txtErrRange.Text))
		{
			CCDChg.prtErrRange = TelletiaPrtData.ToBaseValueStr(txtErrRange, Unit.UnitIndex.A);
		}
		// The error count and the error range must be given together, and once either is set, an
		// absolute or a percentage current is also required. The checks read the object after the
		// assignments above, so values already on the object count as well. Example: count "3"
		// with a blank range both in the box and on the object throws errCountValueAndRangeErr.
		if (!string.IsNullOrWhiteSpace(CCDChg.prtErrCountValue) || !string.IsNullOrWhiteSpace(CCDChg.prtErrRange))
		{
			if (string.IsNullOrWhiteSpace(CCDChg.prtErrCountValue) || string.IsNullOrWhiteSpace(CCDChg.prtErrRange))
			{
				throw new Exception(Common.Resource.Resource.errCountValueAndRangeErr);
			}
			if (string.IsNullOrWhiteSpace(CCDChg.prtCurrAbs) && string.IsNullOrWhiteSpace(CCDChg.prtCurrPercent))
			{
				throw new Exception(Common.Resource.Resource.errCountValueMastSet);
			}
		}
		List<TelletiaVoltSectionPrt> list = new List<TelletiaVoltSectionPrt>();
		// There are always three rows. Each iteration adds exactly one entry, a null for a row
		// that fails CheckVotSection, so list[i] lines up with row i.
		for (int i = 0; i < 3; i++)
		{
			try
			{
				if (!TelletiaPrtData.CheckVotSection(dataGridViewCCDChgVoltDescend.Rows[i]))
				{
					list.Add(null);
					continue;
				}
				list.Add(new TelletiaVoltSectionPrt());
				TelletiaPrtData.GetVoltSection(dataGridViewCCDChgVoltDescend.Rows[i], list[i]);
			}
			catch (Exception ex)
			{
				// Any failure while reading a row is rethrown with its 1-based row number and the
				// original message. The original exception is not attached as the inner exception.
				throw new Exception(string.Format(Resource2.ccdchgVoltRiseErr, i + 1, ex.Message));
			}
		}
		// A null entry clears that section on the object.
		CCDChg.dchgVoltDescend1 = list[0];
		CCDChg.dchgVoltDescend2 = list[1];
		CCDChg.dchgVoltDescend3 = list[2];
		List<TelletiaWaveSectionPrt> voltWaveBiases = new List<TelletiaWaveSectionPrt>();
		for (int j = 0; j < 3; j++)
		{
			try
			{
				if (!TelletiaPrtData.CheckWave(dataGridViewCCDChgVoltWave.Rows[j]))
				{
					voltWaveBiases.Add(null);
					continue;
				}
				voltWaveBiases.Add(new TelletiaWaveSectionPrt());
				TelletiaPrtData.GetWave(dataGridViewCCDChgVoltWave.Rows[j], voltWaveBiases[j], Unit.type.Volt, false);
			}
			catch (Exception ex2)
			{
				throw new Exception(string.Format(Resource2.ccdchgVoltBiasErr, j + 1, ex2.Message));
			}
		}
		CCDChg.voltWaveBias1 = voltWaveBiases[0];
		CCDChg.voltWaveBias2 = voltWaveBiases[1];
		CCDChg.voltWaveBias3 = voltWaveBiases[2];
		// Each count must be at most 10, the same limit the cell validator enforces. An empty
		// result leaves VoltRiseErrCount unchanged.
		ErrorCount errCount = TelletiaPrtData.GetErrCount(dataGridViewCCDChgVoltWave);
		if (!errCount.IsEmpty())
		{
			foreach (byte count in errCount.Count)
			{
				if (count > 10)
				{
					throw new Exception($"{Common.Resource.Resource.CCDChg}-{Common.Resource.Resource.errCountErr}");
				}
			}
			CCDChg.VoltRiseErrCount = errCount;
		}
		if (!string.IsNullOrWhiteSpace(txtCCDChgVoltAbs.Text))
		{
			CCDChg.prtVoltRise = TelletiaPrtData.ToBaseValueStr(txtCCDChgVoltAbs, Unit.UnitIndex.V);
		}
		if (!string.IsNullOrWhiteSpace(txtCCDChgVoltL.Text))
		{
			CCDChg.prtVoltL = TelletiaPrtData.ToBaseValueStr(txtCCDChgVoltL, Unit.UnitIndex.V);
		}
		if (!string.IsNullOrWhiteSpace(txtTempRise.Text))
		{
			CCDChg.T4Temp = TelletiaPrtData.ToBaseValueStr(txtTempRise, Unit.UnitIndex.DegC);
		}
		if (!string.IsNullOrWhiteSpace(txtPressRise.Text))
		{
			CCDChg.P2Press = TelletiaPrtData.ToBaseValueStr(txtPressRise, Unit.UnitIndex.kPa);
		}
		// The check boxes map to "1" or an empty string, the form SetCCDChg expects.
		if (checkBoxCurrSave.Checked)
		{
			CCDChg.PrtCurrSafe = "1";
		}
		else
		{
			CCDChg.PrtCurrSafe = string.Empty;
		}
		if (checkBoxFirstStepEnable.Checked)
		{
			CCDChg.fristDelayEnable = "1";
		}
		else
		{
			CCDChg.fristDelayEnable = string.Empty;
		}
		if (!string.IsNullOrWhiteSpace(txtdelayStep.Text))
		{
			CCDChg.delayStep = TelletiaPrtData.ToBaseValueStr(txtdelayStep, Unit.UnitIndex.s);
		}
		if (!string.IsNullOrWhiteSpace(txtdelayMainAux.Text))
		{
			CCDChg.delayMainAux = TelletiaPrtData.ToBaseValueStr(txtdelayMainAux, Unit.UnitIndex.s);
		}
		if (!string.IsNullOrWhiteSpace(txtCycleIR.Text))
		{
			CCDChg.cycleIR = TelletiaPrtData.ToBaseValueStr(txtCycleIR, Unit.UnitIndex.Ohm);
		}
		if (!string.IsNullOrWhiteSpace(txtAuxDiffVolt.Text))
		{
			CCDChg.auxDiffVolt = TelletiaPrtData.ToBaseValueStr(txtAuxDiffVolt, Unit.UnitIndex.V);
		}
		if (!string.IsNullOrWhiteSpace(txtMainAuxDiffVolt.Text))
		{
			CCDChg.mainAuxDiffVolt = TelletiaPrtData.ToBaseValueStr(txtMainAuxDiffVolt, Unit.UnitIndex.V);
		}
		if (!string.IsNullOrWhiteSpace(txtDiffCurr.Text))
		{
			CCDChg.DiffCurr = TelletiaPrtData.ToBaseValueStr(txtDiffCurr, Unit.UnitIndex.A);
		}
		if (!string.IsNullOrWhiteSpace(txtVoltJump.Text))
		{
			CCDChg.voltJumpValue = TelletiaPrtData.ToBaseValueStr(txtVoltJump, Unit.UnitIndex.V);
		}
		if (!string.IsNullOrWhiteSpace(txtVoltJump2.Text))
		{
			CCDChg.VoltJumpDiff = TelletiaPrtData.ToBaseValueStr(txtVoltJump2, Unit.UnitIndex.V);
		}
		// The section list is rebuilt from the grid. A row is used only when all three cells are
		// filled; a partly filled row is skipped without error. Values are converted to base units
		// and then cast to float.
		CycleIRCurrSection cycleIRCurrSection = new CycleIRCurrSection();
		for (int j = 0; j < dataGridViewCycleIR.RowCount; j++)
		{
			DataGridViewRow dataGridViewRow = dataGridViewCycleIR.Rows[j];
			if (!TelletiaPrtData.IsEmpty(dataGridViewRow.Cells[colCurrL.Index]) && !TelletiaPrtData.IsEmpty(dataGridViewRow.Cells[colCurrH.Index]) && !TelletiaPrtData.IsEmpty(dataGridViewRow.Cells[colIR.Index]))
			{
				CycleIRCurrSectionItem cycleIRCurrSectionItem = new CycleIRCurrSectionItem();
				cycleIRCurrSectionItem.CurrH = (float)SystemUnit.ToBaseValue(dataGridViewRow.Cells[colCurrH.Index].Value.ToString(), Unit.UnitIndex.A);
				cycleIRCurrSectionItem.CurrL = (float)SystemUnit.ToBaseValue(dataGridViewRow.Cells[colCurrL.Index].Value.ToString(), Unit.UnitIndex.A);
				cycleIRCurrSectionItem.IR = (float)SystemUnit.ToBaseValue(dataGridViewRow.Cells[colIR.Index].Value.ToString(), Unit.UnitIndex.Ohm);
				// The upper current must be strictly greater than the lower one. For example,
				// CurrL 1 and CurrH 1 on the second row throws with row number 2.
				if (cycleIRCurrSectionItem.CurrH <= cycleIRCurrSectionItem.CurrL)
				{
					throw new Exception(string.Format(Resource1.upperLagerThenLower, j + 1));
				}
				cycleIRCurrSection.ListSections.Add(cycleIRCurrSectionItem);
			}
		}
		// CurrSection is replaced only when at least one row qualified. If every row is empty, the
		// object keeps its previous CurrSection, and the check below still applies to it.
		if (cycleIRCurrSection.ListSections.Count > 0)
		{
			CCDChg.CurrSection = cycleIRCurrSection;
		}
		// Any current sections require a cycle IR value, taken either from the box or already
		// present on the object.
		if (CCDChg.CurrSection != null && CCDChg.CurrSection.ListSections.Count > 0 && string.IsNullOrWhiteSpace(CCDChg.cycleIR))
		{
			throw new Exception(string.Format(Resource1.canNotEmpty, Common.Resource.Resource.cycleIRValue));
		}
		if (!string.IsNullOrWhiteSpace(txtDipVolt.Text))
		{
			CCDChg.VoltDip = TelletiaPrtData.ToBaseValueStr(txtDipVolt, Unit.UnitIndex.V);
		}
		if (!string.IsNullOrWhiteSpace(txtStartCap.Text))
		{
			CCDChg.StartCap = TelletiaPrtData.ToBaseValueStr(txtStartCap, Unit.UnitIndex.mAh);
		}
		if (!string.IsNullOrWhiteSpace(txtEndCap.Text))
		{
			CCDChg.EndCap = TelletiaPrtData.ToBaseValueStr(txtEndCap, Unit.UnitIndex.mAh);
		}
		if (!string.IsNullOrWhiteSpace(txtVoltInspect.Text))
		{
			CCDChg.voltInspect = TelletiaPrtData.ToBaseValueStr(txtVoltInspect, Unit.UnitIndex.V);
		}
	}

	/// <summary>
	/// When the helper rejects the cell, a message is shown and e.Cancel keeps focus in the cell
	/// until the input is corrected.
	/// </summary>
	private void dataGridViewCCDChgVoltDescend_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
	{
		if (!TelletiaPrtData.OnVoltSectionDataGridViewCellValiding(dataGridViewCCDChgVoltDescend.Rows[e.RowIndex].Cells[e.ColumnIndex], e.ColumnIndex))
		{
			MessageBox.Show(Resource.inputFormatErr);
			e.Cancel = true;
		}
	}

	private void dataGridViewCCDChgVoltWave_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
	{
		DataGridViewCell dataGridViewCell = dataGridViewCCDChgVoltWave.Rows[e.RowIndex].Cells[e.ColumnIndex];
		// After the general format check passes, the error-count column is also capped at 10,
		// matching the limit GetCCDChg applies when saving.
		if (!TelletiaPrtData.OnWaveDataGridViewCellValiding(dataGridViewCell, e.ColumnIndex))
		{
			MessageBox.Show(Resource.inputFormatErr);
			e.Cancel = true;
		}
		else if (e.ColumnIndex == colCCDChgVoltWaveErrCount.Index && TelletiaPrtData.GetErrCount(dataGridViewCell) > 10)
		{
			MessageBox.Show(Resource.errCountErr);
			e.Cancel = true;
		}
	}

	/// <summary>
	/// 사용 중인 모든 리소스를 정리합니다.
	/// </summary>
	/// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
	protected override void Dispose(bool disposing)
	{

		// The components container is disposed only on an explicit dispose, not from a finalizer.
		// base.Dispose runs afterwards in both cases.
		if (disposing && (components != null)) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}
}
}
