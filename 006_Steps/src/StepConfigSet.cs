/*
 * A settings dialog that edits a SysConfigParam: units, ranges, step columns, step types and their
 * colours, default step values, tip and check rules, and must-set fields. The constructor fills
 * the unit combo boxes. Load marks _isLoading, builds one check box per start mode, then
 * InitSysSet copies _sysConfig into every control. GetSysSetFromDisplay goes the other way,
 * writing control contents into the sysSet and SysUnit of the SysConfigParam it is given, in
 * place. The column buttons reorder the shown step-column grid or pass selected rows to ToRight,
 * and they keep its first three rows fixed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonCtrl;
using Common;

namespace Steps {
	public partial class StepConfigSet : FormEx {
		/// <summary>
		/// Starts as a fresh default instance; replace it through SysConfig before the form loads,
		/// because Load reads whatever is held here.
		/// </summary>
		private SysConfigParam _sysConfig = new SysConfigParam();
		/// <summary>
		/// 加载显示时为真, 启动模式与9s设备的改变事件不处理
		/// </summary>
		private bool _isLoading = false;
		/// <summary>
		/// Read only in GetSysSetFromDisplay, where entries with bHide true become the saved
		/// ListSysHideItem.
		/// </summary>
		private List<SysHideItem> _listSysHide = new List<SysHideItem>();

		/// <summary>
		/// 打开前设置, 点确定后为修改过的配置
		/// </summary>
		public SysConfigParam SysConfig {
			get { return _sysConfig; }
			set { _sysConfig = value; }
		}

		/// <summary>
		/// Unit items are added here, before Load runs, so the unit texts InitSysSet assigns can
		/// match items already in each combo box.
		/// </summary>
		public StepConfigSet() {
			InitializeComponent();
			InitUnitComboBox();
			Icon = ProgramImage.Icon;
		}

		private void StepConfigSet_Load(object sender, EventArgs e) {
			// The flag is true only while the two init calls run and is reset right after them.
			_isLoading = true;
			InitStartMode();
			InitSysSet(_sysConfig);
			_isLoading = false;
		}

		/// <summary>
		/// 每个启动模式一个选项, 选中时按该模式的默认列与工步类型刷新显示; 当前的启动模式为选中
		/// </summary>
		private void InitStartMode() {
			flowLayoutPanelStartMode.Controls.Clear();
			foreach (SystemSet.StartMode mode in Enum.GetValues(typeof(SystemSet.StartMode))) {
				CheckBoxStartMode cb = new CheckBoxStartMode();
				cb.T = mode;
				cb.Text = mode.ToString();
				cb.AutoSize = true;
				// Checked is set before the handler is attached, so marking the current start mode
				// raises no CheckedChanged call.
				cb.Checked = mode == _sysConfig.sysSet.StartModee;
				cb.CheckedChanged += radioButtonNormal_CheckedChanged;
				flowLayoutPanelStartMode.Controls.Add(cb);
			}
		}

		/// <summary>
		/// 每个物理量的单位下拉框列出该量的全部单位
		/// </summary>
		private void InitUnitComboBox() {
			// combos and types are parallel arrays: combos[i] receives the units of types[i], so
			// both must keep the same order and the same length, 13 here.
			ComboBox[] combos = { comboBoxTime, comboBoxStepTime, comboBoxVolt, comboBoxCurr, comboBoxCap, comboBoxEng, comboBoxPow,
				comboBoxIR, comboBoxTemp, comboBoxWeight, comboBoxF, comboBoxPa, comboBoxLength };
			Unit.type[] types = { Unit.type.Time, Unit.type.StepTime, Unit.type.Volt, Unit.type.Curr, Unit.type.Cap, Unit.type.Eng, Unit.type.Pow,
				Unit.type.IR, Unit.type.Temp, Unit.type.Weight, Unit.type.F, Unit.type.Pa, Unit.type.Length };
			for (int i = 0; i < combos.Length; i++) {
				foreach (Unit.UnitIndex u in Enum.GetValues(typeof(Unit.UnitIndex))) {
					string text = Unit.Text(u);
					// Every UnitIndex value is tested against each combo; empty unit texts are
					// skipped and a text already listed is not added twice.
					if (Unit.GetUnitType(u) == types[i] && !string.IsNullOrEmpty(text) && !combos[i].Items.Contains(text))
						combos[i].Items.Add(text);
				}
			}
		}

		/// <summary>
		/// Copies every setting from sysConfig into the controls; sysConfig is only read here.
		/// </summary>
		private void InitSysSet(SysConfigParam sysConfig) {
			SystemSet sysSet = sysConfig.sysSet;
			cb9SDev.Checked = sysSet.Is9sDev;
			comboBoxTime.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Time);
			comboBoxStepTime.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.StepTime);
			comboBoxVolt.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
			comboBoxCurr.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
			comboBoxCap.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Cap);
			comboBoxEng.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Eng);
			comboBoxPow.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Pow);
			comboBoxIR.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.IR);
			comboBoxTemp.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
			comboBoxWeight.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Weight);
			comboBoxF.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.F);
			comboBoxPa.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Pa);
			comboBoxLength.Text = sysConfig.SysUnit.GetUnitStr(Unit.type.Length);
			txtRadioTime.Text = sysConfig.SysUnit.RadioTime;
			txtRadioVolt.Text = sysConfig.SysUnit.RadioVolt;
			txtRadioCurr.Text = sysConfig.SysUnit.RadioCurr;
			txtRadioCap.Text = sysConfig.SysUnit.RadioCap;
			txtRadioEng.Text = sysConfig.SysUnit.RadioEng;
			txtRadioPow.Text = sysConfig.SysUnit.RadioPow;
			txtRadioIr.Text = sysConfig.SysUnit.RadioIR;
			txtRadioTemp.Text = sysConfig.SysUnit.RadioTemp;
			txtRadioWeight.Text = sysConfig.SysUnit.RadioWeight;
			txtRadioF.Text = sysConfig.SysUnit.RadioF;
			txtRadioPa.Text = sysConfig.SysUnit.RadioPa;
			txtRadioLength.Text = sysConfig.SysUnit.RadioLength;
			// A range of zero leaves its text box as designed instead of showing 0.
			if (sysSet.VoltRange != 0)
				txtRangeVolt.Text = sysSet.VoltRange.ToString();
			if (sysSet.CurrRange != 0) {
				// CurrRange holds the encoded value that GetCurrRange below produces, so it passes
				// through Unit.GetCurrRange before display.
				txtRangeCurr.Text = Unit.GetCurrRange(sysSet.CurrRange).ToString();
			}
			if (sysSet.AuxVoltRange != 0)
				txtRangeAuxVolt.Text = sysSet.AuxVoltRange.ToString ();
			if (sysSet.AuxTempRange != 0)
				txtRangeAuxTemp.Text = sysSet.AuxTempRange.ToString ();

			// At most four entries of ListCurrRange are shown; since GetSysSetFromDisplay rebuilds
			// the list from these four boxes only, any further entries are not kept on save.
			if (sysSet.ListCurrRange.Count > 0) {
				txtRange1.Text = Unit.GetCurrRange(sysSet.ListCurrRange[0]).ToString();
			}

			if (sysSet.ListCurrRange.Count > 1) {
				txtRange2.Text = Unit.GetCurrRange(sysSet.ListCurrRange[1]).ToString();
			}

			if (sysSet.ListCurrRange.Count > 2) {
				txtRange3.Text = Unit.GetCurrRange(sysSet.ListCurrRange[2]).ToString();
			}

			if (sysSet.ListCurrRange.Count > 3) {
				txtRange4.Text = Unit.GetCurrRange(sysSet.ListCurrRange[3]).ToString();
			}

			dataGridViewStepColShow.Rows.Clear();
			for (int i = 0; i < sysSet.ListSysStepLimit.Count; i++) {
				this.dataGridViewStepColShow.Rows.Add();
				this.dataGridViewStepColShow.Rows[this.dataGridViewStepColShow.RowCount - 1].Cells[0].Value =
					SysStepLimit.Text(sysSet.ListSysStepLimit[i]);
				// The first three rows are drawn grey; these are the rows the up, down and
				// move-right buttons refuse to move.
				if (i <= 2) {
					this.dataGridViewStepColShow.Rows[this.dataGridViewStepColShow.RowCount - 1].Cells[0].Style.ForeColor = Color.Gray;
					this.dataGridViewStepColShow.Rows[this.dataGridViewStepColShow.RowCount - 1].Cells[0].Style.SelectionForeColor = Color.Gray;
				}
			}

			dataGridViewStepColHide.Rows.Clear();
			SysStepLimit.type[] allType = SysStepLimit.AllType;
			for (int i = 0; i < allType.Count(); i++) {
				// The hidden grid gets every type of AllType that is not in the shown list, so the
				// two grids together list each type once.
				if (!sysSet.ListSysStepLimit.Contains(allType[i])) {
					this.dataGridViewStepColHide.Rows.Add();
					this.dataGridViewStepColHide.Rows[this.dataGridViewStepColHide.RowCount - 1].Cells[0].Value =
						SysStepLimit.Text(allType[i]);
				}
			}


			dataGridViewStepType.Rows.Clear();
			List<StepType.type> display = StepType.DisplayStepType.ToList();
			// A 9s device switches to the other list of displayable step types;
			// GetSysSetFromDisplay makes the same choice from the check box when reading back.
			if (sysSet.Is9sDev)
				display = StepType.DisplayStepType9s.ToList();
			for (int i = 0; i < display.Count();i++ ) {
				StepType.type step = display[i];
				this.dataGridViewStepType.Rows.Add();
				DataGridViewRow row = this.dataGridViewStepType.Rows[this.dataGridViewStepType.RowCount - 1];
				if (sysSet.ListStepType.Contains(display[i])) {
					row.Cells[colStepTypeCheck.Index].Value = true;
				} else {
					row.Cells[colStepTypeCheck.Index].Value = false;
				}
				row.Cells[colStepType.Index].Value = StepType.Text(display[i]);
				// The back-colour column also shows the step name, so its cell previews the text
				// colour on the background colour.
				row.Cells[colStepBackColor.Index].Value = StepType.Text(step);
				// Missing dictionary entries fall back to no custom name, black text and white
				// background.
				if (sysSet.DicStepStepTypeCustom.ContainsKey(step)) {
					row.Cells[colStepTypeCustom.Index].Value = sysSet.DicStepStepTypeCustom[step];
				}
				Color stepColor = Color.Black;
				if (sysSet.DicStepColor.ContainsKey(step)) {
					stepColor = sysSet.DicStepColor[step];
				}
				Color stepBLackColor = Color.White;
				if (sysSet.DicStepBlackColor.ContainsKey(step)) {
					stepBLackColor = sysSet.DicStepBlackColor[step];
				}
				row.Cells[colStepType.Index].Style.ForeColor = stepColor;
				row.Cells[colStepType.Index].Style.SelectionForeColor = stepColor;
				row.Cells[colStepTypeCustom.Index].Style.ForeColor = stepColor;
				row.Cells[colStepTypeCustom.Index].Style.SelectionForeColor = stepColor;
				row.Cells[colStepBackColor.Index].Style.ForeColor = stepColor;
				row.Cells[colStepBackColor.Index].Style.SelectionForeColor = stepColor;
				row.Cells[colStepBackColor.Index].Style.BackColor = stepBLackColor;
				row.Cells[colStepBackColor.Index].Style.SelectionBackColor = stepBLackColor;
				// The EIS row's check cell is read-only, so its stored checked state cannot be
				// changed in the grid.
				if (display[i] == StepType.type.EIS) {
					row.Cells[colStepTypeCheck.Index].ReadOnly = true;
				}
			}
			txtStepDefaultRecord.Text = sysSet.DefaultRecordTime.ToString();
			txtStepMinRecord.Text = sysSet.MinRecordTime.ToString();
			txtStepDefaultVoltH.Text = sysSet.DefaultVoltH;
			txtStepDefaultVoltL.Text = sysSet.DefaultVoltL;
			txtStepDefaultCurrH.Text = sysSet.DefaultCurrH;
			txtStepDefaultCurrL.Text = sysSet.DefaultCurrL;
			txtStepMinDuration.Text = sysSet.DefaultMinDuration;
			txtStepRangePercent.Text = sysSet.PrtRange.ToString();
			txtStepCurrAbsDefault.Text = sysSet.CurrAbsDefault;
			txtCanDbcCount.Text = sysSet.CanDbcCount.ToString();
			txtRs485Count.Text = sysSet.Rs485Count.ToString();

            // Each setting maps to a pair of check boxes; only the box matching the stored value
            // is set here, and GetSysSetFromDisplay reads back just the first box of each pair.
            if (sysSet.MustSetCutoffCurrWhenCCCVChg) {
				checkBoxStepCCCVChgCutoffCurr.Checked = true;
			} else {
				checkBoxStepCCCVChgNoCutoffCurr.Checked = true;
			}
			if (sysSet.MustSetCutoffCurrWhenCCCVDCChg) {
				checkBoxStepCCCVDCChgCutoffCurr.Checked = true;
			} else {
				checkBoxStepCCCVDCChgNoCutoffCurr.Checked = true;
			}
			if (sysSet.MustSeCutoffCurrWhenCVChg) {
				checkBoxStepCVChgCutoffCurr.Checked = true;
			} else {
				checkBoxStepCVChgNoCutoffCurr.Checked = true;
			}
			if (sysSet.MustSetCutoffCurrWhenCVDChg) {
				checkBoxStepCVDChgCutoffCurr.Checked = true;
			} else {
				checkBoxStepCVDChgNoCutoffCurr.Checked = true;
			}
			if (sysSet.MustSetCutoffCurrWhenPCCCV) {
				checkBoxStepPCCCVChgCutoffCurr.Checked = true;
			} else {
				checkBoxStepPCCCVChgNoCutoffCurr.Checked = true;
			}
			// A TipType outside the three listed cases checks none of the boxes.
			switch (sysSet.TipWhenRecordLessThanThousand) {
				case SystemSet.TipType.Nothing:
					checkBoxStepRecordRangeLimitNoTip.Checked = true;
					break;
				case SystemSet.TipType.Tip:
					checkBoxStepRecordRangeLimitTip.Checked = true;
					break;
				case SystemSet.TipType.Forbidden:
					checkBoxStepRecordRangeLimitForbit.Checked = true;
					break;
			}
			switch (sysSet.TipWhenStepValueLessThenThousand) {
				case SystemSet.TipType.Nothing:
					checkBoxStepRangeLimitNoTip.Checked = true;
					break;
				case SystemSet.TipType.Tip:
					checkBoxStepRangeLimitTip.Checked = true;
					break;
				case SystemSet.TipType.Forbidden:
					checkBoxStepRangeLimitForbit.Checked = true;
					break;
			}
			if (sysSet.IsCCToCV) {
				checkBoxStepCCToCVYes.Checked = true;
			} else {
				checkBoxStepCCToCVNo.Checked = true;
			}
			if (sysSet.IsCCToCVCurr) {
				checkBoxStepCCToCVCurrYes.Checked = true;
			} else {
				checkBoxStepCCToCVCurrNo.Checked = true;
			}
			if (sysSet.IsDCToDV) {
				checkBoxStepDCToDVYes.Checked = true;
			} else {
				checkBoxStepDCToDVNo.Checked = true;
			}
			if (sysSet.IsDCToDVCurr) {
				checkBoxStepDCToDVCurrYes.Checked = true;
			} else {
				checkBoxStepDCToDVCurrNo.Checked = true;
			}
			checkBoxStepLoadAtlPrtInSingleStep.Checked = sysSet.AllowAtlPrtInSingleStep;
			checkBoxStepHideCtrlStepID.Checked = sysSet.HideCtrlStepID;
			// NotCheckStepWhenSave and, below, DisableChgPTNInStepManager are shown negated, and
			// they are negated again when read back.
			checkBoxCheckWhenSave.Checked = !sysSet.NotCheckStepWhenSave;
			checkBoxAllowEidtXwDbc.Checked = sysSet.AllowEidtXWdbc;
			txtStepPTN.Text = sysSet.StepManagerDir;
			checkBoxStepPTN.Checked = !sysSet.DisableChgPTNInStepManager;
			if (sysSet.MustJudgeCutofflimitWhenCVChg) {
				checkcutofflimit.Checked = true;
			} else {
				checkBoxcutofflimitNO.Checked = true;
			}
			if (sysSet.IsNominalSpecificCap) {
				checkBoxNominalSpecificCap.Checked = true;
			} else {
				checkBoxNominalCap.Checked = true;
			}

			dataGridViewMustSet.Rows.Clear();
			// One row per AllPrtType; a check cell is set only when its list holds the type, so
			// the other cells stay null, which is why reading back tests for null.
			foreach (SysStepLimit.type type in SysStepLimit.AllPrtType) {
				dataGridViewMustSet.Rows.Add();
				DataGridViewRow row = dataGridViewMustSet.Rows[dataGridViewMustSet.RowCount - 1];
				row.Cells[colStepMustSetValueType.Name].Value = SysStepLimit.Text(type);
				if (sysSet.ListMustSetSingleStep.Contains(type)) {
					row.Cells[colStepMustSetCheckSingle.Name].Value = true;
				}
				if (sysSet.ListMustSetGloble.Contains(type)) {
					row.Cells[colStepMustStepCheckGloble.Name].Value = true;
				}
				if (sysSet.ListMustSetTipOnly.Contains(type)) {
					row.Cells[colStepMustSetTipOnly.Name].Value = true;
				}
			}
			checkBoxStepMustSetCreator.Checked = sysSet.MustSetCreator;
			checkBoxStepMustSetSn.Checked = sysSet.MustSetSn;
			checkBoxStepMustSetRemark.Checked = sysSet.MustSetReamrk;
			InitHideItem(sysSet);
		}
		/// <summary>
		/// Writes into the given sysConfig in place. Most fields whose text fails to parse keep
		/// their previous value; CanDbcCount and Rs485Count are the exceptions.
		/// </summary>
		private void GetSysSetFromDisplay(SysConfigParam sysConfig) {
			SystemSet sysSet = sysConfig.sysSet;
			sysSet.Is9sDev = cb9SDev.Checked;
			// The mask keeps the low four bits of the unit index, so each stored value lies in
			// 0..15; an index of 0x12, for example, is stored as 2.
			sysConfig.SysUnit.Time = (int)Unit.GetIndex(comboBoxTime.Text) & 15;
			sysConfig.SysUnit.Volt = (int)Unit.GetIndex(comboBoxVolt.Text) & 15;
			sysConfig.SysUnit.Curr = (int)Unit.GetIndex(comboBoxCurr.Text) & 15;
			sysConfig.SysUnit.Cap = (int)Unit.GetIndex(comboBoxCap.Text) & 15;
			sysConfig.SysUnit.Eng = (int)Unit.GetIndex(comboBoxEng.Text) & 15;
			sysConfig.SysUnit.Pow = (int)Unit.GetIndex(comboBoxPow.Text) & 15;
			sysConfig.SysUnit.IR = (int)Unit.GetIndex(comboBoxIR.Text) & 15;
			sysConfig.SysUnit.Temp = (int)Unit.GetIndex(comboBoxTemp.Text) & 15;
			sysConfig.SysUnit.Weight = (int)Unit.GetIndex(comboBoxWeight.Text) & 15;
			sysConfig.SysUnit.F = (int)Unit.GetIndex(comboBoxF.Text) & 15;
			sysConfig.SysUnit.Pa = (int)Unit.GetIndex(comboBoxPa.Text) & 15;
			sysConfig.SysUnit.Length = (int)Unit.GetIndex(comboBoxLength.Text) & 15;
			// The step-time combo was filled from the StepTime unit type but is stored into
			// StepEditTime.
			sysConfig.SysUnit.StepEditTime = (int)Unit.GetIndex(comboBoxStepTime.Text) & 15;
			sysConfig.SysUnit.RadioTime = txtRadioTime.Text;
			sysConfig.SysUnit.RadioVolt = txtRadioVolt.Text;
			sysConfig.SysUnit.RadioCurr = txtRadioCurr.Text;
			sysConfig.SysUnit.RadioCap = txtRadioCap.Text;
			sysConfig.SysUnit.RadioEng = txtRadioEng.Text;
			sysConfig.SysUnit.RadioPow = txtRadioPow.Text;
			sysConfig.SysUnit.RadioIR = txtRadioIr.Text;
			sysConfig.SysUnit.RadioTemp = txtRadioTemp.Text;
			sysConfig.SysUnit.RadioWeight = txtRadioWeight.Text;
			sysConfig.SysUnit.RadioF = txtRadioF.Text;
			sysConfig.SysUnit.RadioPa = txtRadioPa.Text;
			sysConfig.SysUnit.RadioLength = txtRadioLength.Text;

			float fRange = 0;
			int iRange = 0;
			double dRange = 0;

			// When the text is not an integer, VoltRange keeps its old value.
			if (Int32.TryParse(txtRangeVolt.Text, out iRange)) {
				sysSet.VoltRange = iRange;
			}
			// A converted result of zero, meaning input below 0.001, leaves CurrRange unchanged;
			// the int cast truncates, so "2.5" becomes -2.5f and then -2.
			if (double.TryParse(txtRangeCurr.Text, out dRange)) {
				fRange =  GetCurrRange(dRange);
				if (fRange != 0)
					sysSet.CurrRange = (int)fRange;
			}
			if (Int32.TryParse(txtRangeAuxVolt.Text, out iRange)) {
				sysSet.AuxVoltRange = iRange;
			}
			if (Int32.TryParse(txtRangeAuxTemp.Text, out iRange)) {
				sysSet.AuxTempRange = iRange;
			}
			// The list is cleared and rebuilt in box order; blank, unparsable or too-small boxes
			// are skipped, so box 1 empty and box 2 "5" give the list [-5].
			sysSet.ListCurrRange.Clear();
			if (double.TryParse(txtRange1.Text, out dRange)) {
				fRange = GetCurrRange(dRange);
				if (fRange != 0)
					sysSet.ListCurrRange.Add(fRange);
			}
			if (double.TryParse(txtRange2.Text, out dRange)) {
				fRange = GetCurrRange(dRange);
				if (fRange != 0)
					sysSet.ListCurrRange.Add(fRange);
			}
			if (double.TryParse(txtRange3.Text, out dRange)) {
				fRange = GetCurrRange(dRange);
				if (fRange != 0)
					sysSet.ListCurrRange.Add(fRange);
			}
			if (double.TryParse(txtRange4.Text, out dRange)) {
				fRange = GetCurrRange(dRange);
				if (fRange != 0)
					sysSet.ListCurrRange.Add(fRange);
			}
			List<SysStepLimit.type> listType = new List<SysStepLimit.type>();
			foreach (object o in this.dataGridViewStepColShow.Rows) {
				// Each row's text is mapped back to a type; text that maps to None is dropped.
				SysStepLimit.type type = SysStepLimit.TextToType(((DataGridViewRow)o).Cells[0].Value.ToString());
				if (type != SysStepLimit.type.None) {
					listType.Add(type);
				}
			}
			// The shown-column list is replaced only when more than four types were collected;
			// otherwise the previous list stays.
			if (listType.Count > 4) {
				sysSet.ListSysStepLimit.Clear();
				sysSet.ListSysStepLimit.AddRange(listType);
			}


			// ListStepType and the custom names are rebuilt from scratch, but DicStepColor and
			// DicStepBlackColor are not cleared, so entries for unchecked rows remain.
			sysSet.ListStepType.Clear();
			sysSet.DicStepStepTypeCustom.Clear();
			List<StepType.type> display = StepType.DisplayStepType.ToList();
			if (sysSet.Is9sDev)
				display = StepType.DisplayStepType9s.ToList();
			foreach (DataGridViewRow row in this.dataGridViewStepType.Rows) {
				// Rows with no check value or no step name are skipped.
				if (row.Cells[colStepTypeCheck.Index].Value == null || row.Cells[colStepType.Index].Value == null)
					continue;
				if ((bool)row.Cells[colStepTypeCheck.Index].Value) {
					string str = (string)row.Cells[colStepType.Index].Value;
					StepType.type step = StepType.GetStepType(str);
					// A checked step outside the current display list is left out of ListStepType
					// but still has its colours and custom name stored.
					if (display .Contains (step))
						sysSet.ListStepType.Add(step);
					sysSet.DicStepColor[step] = row.Cells[colStepType.Index].Style.ForeColor;
					sysSet.DicStepBlackColor[step] = row.Cells[colStepBackColor.Index].Style.BackColor;
					if (row.Cells[colStepTypeCustom.Index].Value != null) {
						string customType = row.Cells[colStepTypeCustom.Index].Value.ToString();
						// Blank or whitespace-only custom names are not stored, so that step has
						// no custom entry after the clear above.
						if (!string.IsNullOrWhiteSpace(customType)) {
							sysSet.DicStepStepTypeCustom[step] = customType;
						}
					}
				}
			}
			
			sysSet.DefaultRecordTime = txtStepDefaultRecord.Text;
			sysSet.DefaultVoltH = txtStepDefaultVoltH.Text;
			sysSet.DefaultVoltL = txtStepDefaultVoltL.Text;
			sysSet.DefaultCurrH = txtStepDefaultCurrH.Text;
			sysSet.DefaultCurrL = txtStepDefaultCurrL.Text;
			sysSet.DefaultMinDuration = txtStepMinDuration.Text;
			sysSet.MinRecordTime = txtStepMinRecord.Text;
			// PrtRange keeps its old value when the percent text does not parse.
			if (double.TryParse(txtStepRangePercent.Text, out dRange)) {
				sysSet.PrtRange = dRange;
			}
			sysSet.CurrAbsDefault = txtStepCurrAbsDefault.Text;

			uint iCanDbcCount = 0;
			// UInt32.TryParse sets its out value to 0 on failure, so invalid or negative text
			// stores 0; the same variable is then reused for Rs485Count.
			UInt32.TryParse(txtCanDbcCount.Text, out iCanDbcCount);
			sysSet.CanDbcCount = iCanDbcCount;
			UInt32.TryParse(txtRs485Count.Text, out iCanDbcCount);
			sysSet.Rs485Count = iCanDbcCount;

			if (checkBoxStepCCCVChgCutoffCurr.Checked) {
				sysSet.MustSetCutoffCurrWhenCCCVChg = true;
			} else {
				sysSet.MustSetCutoffCurrWhenCCCVChg = false;
			}
			if (checkBoxStepCCCVDCChgCutoffCurr.Checked) {
				sysSet.MustSetCutoffCurrWhenCCCVDCChg = true;
			} else {
				sysSet.MustSetCutoffCurrWhenCCCVDCChg = false;
			}
			if (checkBoxStepCVChgCutoffCurr.Checked) {
				sysSet.MustSeCutoffCurrWhenCVChg = true;
			} else {
				sysSet.MustSeCutoffCurrWhenCVChg = false;
			}
			if (checkBoxStepCVDChgCutoffCurr.Checked) {
				sysSet.MustSetCutoffCurrWhenCVDChg = true;
			} else {
				sysSet.MustSetCutoffCurrWhenCVDChg = false;
			}
			if (checkBoxStepPCCCVChgCutoffCurr.Checked) {
				sysSet.MustSetCutoffCurrWhenPCCCV = true;
			} else {
				sysSet.MustSetCutoffCurrWhenPCCCV = false;
			}
			// If none of the three boxes is checked, the previous TipType is kept; the record rule
			// below behaves the same way.
			if (checkBoxStepRangeLimitNoTip.Checked) {
				sysSet.TipWhenStepValueLessThenThousand = SystemSet.TipType.Nothing;
			} else if (checkBoxStepRangeLimitTip.Checked) {
				sysSet.TipWhenStepValueLessThenThousand = SystemSet.TipType.Tip;
			} else if (checkBoxStepRangeLimitForbit.Checked) {
				sysSet.TipWhenStepValueLessThenThousand = SystemSet.TipType.Forbidden;
			}
			if (checkBoxStepRecordRangeLimitNoTip.Checked) {
				sysSet.TipWhenRecordLessThanThousand = SystemSet.TipType.Nothing;
			} else if (checkBoxStepRecordRangeLimitTip.Checked) {
				sysSet.TipWhenRecordLessThanThousand = SystemSet.TipType.Tip;
			} else if (checkBoxStepRecordRangeLimitForbit.Checked) {
				sysSet.TipWhenRecordLessThanThousand = SystemSet.TipType.Forbidden;
			}
			if (checkBoxStepCCToCVYes.Checked) {
				sysSet.IsCCToCV = true;
			} else {
				sysSet.IsCCToCV = false;
			}
			if (checkBoxStepCCToCVCurrYes.Checked) {
				sysSet.IsCCToCVCurr = true;
			} else {
				sysSet.IsCCToCVCurr = false;
			}
			if (checkBoxStepDCToDVYes.Checked) {
				sysSet.IsDCToDV = true;
			} else {
				sysSet.IsDCToDV = false;
			}
			if (checkBoxStepDCToDVCurrYes.Checked) {
				sysSet.IsDCToDVCurr = true;
			} else {
				sysSet.IsDCToDVCurr = false;
			}
			sysSet.AllowAtlPrtInSingleStep = checkBoxStepLoadAtlPrtInSingleStep.Checked;
			sysSet.HideCtrlStepID = checkBoxStepHideCtrlStepID.Checked;
			sysSet.AllowEidtXWdbc = checkBoxAllowEidtXwDbc.Checked;
			sysSet.StepManagerDir = txtStepPTN.Text;
			sysSet.DisableChgPTNInStepManager = !checkBoxStepPTN.Checked;

			if (checkcutofflimit.Checked) {
				sysSet.MustJudgeCutofflimitWhenCVChg = true;
			} else {
				sysSet.MustJudgeCutofflimitWhenCVChg = false;
			}
			if (checkBoxNominalSpecificCap.Checked) {
				sysSet.IsNominalSpecificCap = true;
			} else {
				sysSet.IsNominalSpecificCap = false;
			}
			sysSet.ListMustSetSingleStep.Clear();
			sysSet.ListMustSetGloble.Clear();
			sysSet.ListMustSetTipOnly.Clear();
			foreach (DataGridViewRow row in dataGridViewMustSet.Rows) {
				// The type name cell was filled for every row at load, so its Value is taken as
				// non-null here, unlike the check cells.
				SysStepLimit.type type = SysStepLimit.TextToType(row.Cells[colStepMustSetValueType.Name].Value.ToString());
				if (row.Cells[colStepMustSetCheckSingle.Name].Value != null && (bool)row.Cells[colStepMustSetCheckSingle.Name].Value)
					sysSet.ListMustSetSingleStep.Add(type);
				if (row.Cells[colStepMustStepCheckGloble.Name].Value != null && (bool)row.Cells[colStepMustStepCheckGloble.Name].Value)
					sysSet.ListMustSetGloble.Add(type);
				if (row.Cells[colStepMustSetTipOnly.Name].Value != null && (bool)row.Cells[colStepMustSetTipOnly.Name].Value)
					sysSet.ListMustSetTipOnly.Add(type);
			}
			sysSet.NotCheckStepWhenSave = !checkBoxCheckWhenSave.Checked;
			sysSet.MustSetCreator = checkBoxStepMustSetCreator.Checked;
			sysSet.MustSetSn = checkBoxStepMustSetSn.Checked;
			sysSet.MustSetReamrk = checkBoxStepMustSetRemark.Checked;

			// Only items flagged bHide are saved, as a new list built from _listSysHide.
			sysSet.ListSysHideItem = _listSysHide.Where(p => p.bHide).Select(p => p.HideItem).ToList();
		}

		/// <summary>
		/// 获取量程档位
		/// </summary>
		private float GetCurrRange(double dRange) {
			// Encodes a current range typed in the text boxes: below 0.001 gives 0, which callers
			// treat as "not set"; 1000 and above is kept as a positive value; below 1 is scaled by
			// 1e9 and negated; anything else is negated as is. Examples: 0.0005 gives 0, 2000
			// gives 2000, 0.5 gives -500000000, 5 gives -5.
			if (dRange < 0.001) {
                return 0;
            }
			if (dRange >= 1000) {
				return (float)dRange;
			}
            if (dRange < 1) {
                return -(float)(dRange * 1000000000);
            } else {
				return -(float)dRange;
			}
		}

		/// <summary>
		/// Swaps only the current cell's value with the row above and moves the selection with it;
		/// rows 0 to 3 cannot move up, so the three grey rows stay fixed and nothing swaps into
		/// them.
		/// </summary>
		private void btnStepColUp_Click(object sender, EventArgs e) {
			DataGridViewCell current = this.dataGridViewStepColShow.CurrentCell;
			if (current == null || current.RowIndex <= 3)
				return;
			DataGridViewCell cellUp = this.dataGridViewStepColShow.Rows[current.RowIndex - 1].Cells[current.ColumnIndex];
			object v1 = cellUp.Value;
			cellUp.Value = current.Value;
			current.Value = v1;
			this.dataGridViewStepColShow.CurrentCell = cellUp;
		}

		private void btnStepColDown_Click(object sender, EventArgs e) {
			DataGridViewCell current = this.dataGridViewStepColShow.CurrentCell;
			// Rows 0 to 2 and the last row cannot move down; otherwise the value swaps with the
			// row below and the selection follows.
			if (current == null || current.RowIndex <= 2 || current.RowIndex >= this.dataGridViewStepColShow.RowCount -1)
				return;
			DataGridViewCell cellUp = this.dataGridViewStepColShow.Rows[current.RowIndex + 1].Cells[current.ColumnIndex];
			object v1 = cellUp.Value;
			cellUp.Value = current.Value;
			current.Value = v1;
			this.dataGridViewStepColShow.CurrentCell = cellUp;
		}

		private void btnToRigth_Click(object sender, EventArgs e) {
			List<DataGridViewRow> list = new List<DataGridViewRow>();
			// The grey rows 0 to 2 are never passed on. Selected rows are gathered into a separate
			// list first, so SelectedRows is fully read before any row is handed to ToRight.
			foreach (DataGridViewRow row in this.dataGridViewStepColShow.SelectedRows) {
				if (row.Index > 2)
					list.Add(row);
			}

			foreach (DataGridViewRow row in list) {
				this.ToRight(row);
			}
		}
	}
}
