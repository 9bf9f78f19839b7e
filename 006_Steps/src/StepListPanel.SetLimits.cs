/*
 * Loads a list of steps into the step editor grid, one row per step in list order. SetStepLimit
 * clears the grid, resizes its row count, and adds any step type the type combo box lacks. It then
 * calls SetSingleLimit once per step with a shared row counter. SetSingleLimit writes the type,
 * the type-specific cells and an OtherValue bundle of conditions and protections into the row.
 * When the system setting hides control step IDs, stored jump targets are renumbered on clones
 * through GetDisplayStepIDs. The _isLoading flag and the disabled EnableCellValueChanged bracket
 * the whole load.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonCtrl;
using System.Linq;

namespace Steps
{
    public partial class StepListPanel : Panel
    {
        #region 接口方法...

        /// <summary>
        /// 根据传入的工步链表加载工步列表
        /// </summary>
        /// <param name="listStep">工步链表</param>
        /// <param name="bFreeCurrCell">传入false:加载前先选中第一个单元格</param>
        /// <param name="bRefreshWhenCapRateChanged">调用该方法是否是因为容量修正系数或者量程发生变化</param>
        public void SetStepLimit(List<Common.StepItem> listStep, bool bFreeCurrCell, bool bRefreshWhenCapRateChanged)
        {
            // The grid is about to be rewritten from the given list, so any pending edit flag no
            // longer applies.
            IsStepChanged = false;

            _isLoading = true;
            try
            {
                // Cell-change handling stays off until the load finishes, and layout is suspended
                // so the many cell writes below do not each trigger a relayout.
                dataGridView1.EnableCellValueChanged = false;
                dataGridView1.SuspendLayout();
                dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                dataGridView1.CurrentCell = null;
                if (!bFreeCurrCell)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[0];  // 必须要设置，不然第一次开始添加工步的时候不会显示新加的工步
                }

                // Every existing row is blanked first: column 1 holds the step type text, and
                // ClearStepValue clears the rest. Rows beyond the new list's length therefore end
                // up empty instead of keeping old steps.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    var r = dataGridView1.Rows[i];
                    r.Cells[1].Value = null;
                    ClearStepValue(i);
                }

                // Rows are sized relative to the list. A list longer than the grid gets 50 spare
                // rows with no cap. A list exactly filling the grid grows to count+50 if that fits
                // MaxStepCount, otherwise up to MaxStepCount. For example, with 100 rows, 100
                // steps and a maximum of 120, 150 exceeds 120, so the grid gets 120 rows. A
                // shorter list, or an empty grid, leaves the row count unchanged.
                if (dataGridView1.RowCount != 0 && listStep.Count > dataGridView1.RowCount)
                {
                    dataGridView1.RowCount = listStep.Count + 50;
                }
                else if (dataGridView1.RowCount != 0 && listStep.Count == dataGridView1.RowCount)
                {
                    int maxRowCount = listStep.Count + 50;
                    if (maxRowCount <= Common.Step.MaxStepCount(_devType))
                    {
                        dataGridView1.RowCount = maxRowCount;
                    }
                    else if (listStep.Count < Common.Step.MaxStepCount(_devType))
                    {
                        dataGridView1.RowCount = Common.Step.MaxStepCount(_devType);
                    }
                }

                int n = listStep.Count;
                int nRow = 0;
                // nRow is passed by ref and advanced by SetSingleLimit, so step i lands in row i.
                for (int i = 0; i < n; i++)
                {
                    #region 添加工步类型
                    // Step types missing from _allStepType are added to the step-type combo column
                    // so the loaded value can be shown and selected.
                    if (!_allStepType.Contains(listStep[i].StepTypee))
                    {
                        // 添加新的工步类型
                        foreach (DataGridViewColumn c in dataGridView1.Columns)
                        {
                            DataGridViewComboBoxColumn cbo = c as DataGridViewComboBoxColumn;
                            if (cbo != null && cbo.Name == Common.SysStepLimit.Text(Common.SysStepLimit.type.step))
                            {
                                // 添加到工步编辑器的允许选择的工步列表中
                                string strStepName = Text(listStep[i].StepTypee);
                                // With no display text, nothing is inserted and the type stays
                                // unrecorded. A later step of the same type will try again.
                                if (string.IsNullOrWhiteSpace(strStepName))
                                {
                                    break;
                                }
                                // Inserting before the last item keeps whatever entry is last in
                                // the combo list at the end.
                                cbo.Items.Insert(cbo.Items.Count - 1, strStepName);
                                _allStepType.Add(listStep[i].StepTypee);
                                break;
                            }
                        }
                    }
                    #endregion

                    SetSingleLimit(ref nRow, listStep, listStep[i], bRefreshWhenCapRateChanged, n);
                }

                // Background colours are set for the first n rows after all rows are filled.
                InitStepBackgroundColor(n);

                // Setting and then clearing the current cell leaves no selection. This is skipped
                // on a range or capacity-rate refresh, so the user's current cell is not reset in
                // that case.
                if (!bRefreshWhenCapRateChanged)
                {
                    if (dataGridView1.RowCount > 0 && dataGridView1.ColumnCount > 0)
                    {
                        dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[0];  // 必须要设置，不然第一次开始添加工步的时候不会显示新加的工步
                        dataGridView1.CurrentCell = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, for example from parsing a step's current range, is logged, and
                // the remaining steps are not loaded. The code below still runs, so layout,
                // cell-change handling and _isLoading are restored either way.
                Common.LogFile.LogErr(ex.ToString());
            }

            dataGridView1.ResumeLayout(false);

            // Step numbers are refreshed after layout resumes, over the rows just written.
            RefreshStepID();

            dataGridView1.EnableCellValueChanged = true;
            // The wrap mode follows the show-all menu item, replacing the no-wrap mode forced
            // during loading.
            if (MenuItemShowAll.Checked)
            {
                dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            else
            {
                dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }
            dataGridView1.Invalidate(); // 不加这个的话 滚动条出来了，在下面有一些死的空间显示有问题

            _isLoading = false;
        }

        void SetSingleLimit(ref int nRow, List<Common.StepItem> listStep, Common.StepItem stepItem, bool bRefreshWhenCapRateChanged, int nStepCount)
        {
            // An out-of-range row returns without advancing nRow, so every later step in the same
            // load is skipped too. This is what happens when the grid has fewer rows than the
            // list.
            if (nRow < 0 || nRow >= dataGridView1.RowCount)
                return;

            DataGridViewRow row = dataGridView1.Rows[nRow];

            // A step's own current range, when set, overrides the panel-wide _currRange for
            // scaling this row's values. A non-numeric string throws from float.Parse.
            float fCurrRange = _currRange;
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.CurrRange))
            {
                fCurrRange = float.Parse(stepItem.Prt.CurrRange);
            }
            else
            {
                fCurrRange = _currRange;
            }

            #region 根据工步类型读取参数

            Common.StepType.type t = stepItem.StepTypee;
            List<int> listDispId = null;
            string dispStartStepID = null;
            // Only Cycle steps carry a start step. listDispId is filled lazily through the ref
            // argument and reused by the condition loops below, so it is built at most once per
            // step.
            if (t == Common.StepType.type.Cycle && !string.IsNullOrWhiteSpace(stepItem.Limit.startStepID))
            {
                int startStepId = 0;
                int.TryParse(stepItem.Limit.startStepID, out startStepId);
                // The displayed step number is kept apart, so the caller's StepItem keeps its
                // stored startStepID. The jump conditions below are renumbered only on clones.
                dispStartStepID = ((int)SetHideCtrlStepID((Common.ConditionStep.jumpType)startStepId, listStep, ref listDispId)).ToString();
            }

            SetStepType(row, stepItem.StepTypee, nStepCount);

            // Each type with its own display format writes its cells here. Types ordered after DBC
            // are shown like AuxCtrl, through their control value.
            if (t == Common.StepType.type.Cycle)
            {
                SetCycleValue(nRow, new Common.StepLimitItem { startStepID = dispStartStepID ?? stepItem.Limit.startStepID, cycleCount = stepItem.Limit.cycleCount });
            }
            else if (t == Common.StepType.type.Pulse)
            {
                SetPulseStepValue(stepItem.Limit.pulseValue, nRow);
            }
            else if (t == Common.StepType.type.Slope)
            {
                SetSlopeStepValue(stepItem.Limit.SlopeValue, nRow);
            }
            else if (t == Common.StepType.type.Sim)
            {
                SetSimValueDisplay(stepItem.Limit.simStep, nRow);
            }
            else if (t == Common.StepType.type.AuxCtrl)
            {
                SetCtrlValueDisplay(stepItem.Limit.ctrlValue, nRow);
            }
            else if (t > Common.StepType.type.DBC)
            {
                SetCtrlValueDisplay(stepItem.Limit.ctrlValue, nRow);
            }
            else if (t == Common.StepType.type.SubStep)
            {
                SetSubStepDisplay(stepItem.SubStep, nRow);
            }
            else if (t == Common.StepType.type.Follow)
            {
                SetFollowValueDisplay(stepItem.Limit.followValue, nRow);
            }

            // Common values are written for every type, after the type-specific cells.
            SetSingleValue(nRow, t, fCurrRange, stepItem, bRefreshWhenCapRateChanged);

            // These types get nothing in the Other column. Every other type gets an OtherValue
            // built from the step's conditions, protections and optional Telletia block.
            switch (t)
            {
                case Common.StepType.type.None:
                case Common.StepType.type.Cycle:
                case Common.StepType.type.END:
                case Common.StepType.type.Pause:
                case Common.StepType.type.SubStep:
                break;
                default:
                {
                    OtherValue ov = new OtherValue(_sysConfig, _currRange);
                    ov.IsSplitCCCV = stepItem.Other.SplitCCCV;
                    ov.ListStepValue = SetOtherStepValue(stepItem, fCurrRange);

                    ov.SetPrtValue(stepItem.Prt, stepItem.Limit, fCurrRange);

                    ov.ListIf.Clear();
                    foreach (var c in stepItem.Limit.ListCondition)
                    {
                        // Conditions with TimeGoTo set are left out of the Other cell. The rest
                        // are cloned, so renumbering never touches the caller's list.
                        if (!c.TimeGoTo)
                        {
                            var cNew = c.Clone();
                            if (_sysConfig.sysSet.HideCtrlStepID)
                            {
                                // JumpLine is treated as a 1-based index into listStep. For
                                // example, with display IDs [1,2,2] from GetDisplayStepIDs, a jump
                                // to stored step 3 is shown as step 2.
                                if ((int)cNew.JumpLine > 0 &&
                                    (uint)cNew.JumpLine < 60672u &&
                                    (int)cNew.JumpLine >= 0 &&
                                    (int)cNew.JumpLine <= listStep.Count)
                                {
                                    if (listDispId == null)
                                    {
                                        listDispId = GetDisplayStepIDs(listStep);
                                    }
                                    cNew.JumpLine = (Common.ConditionStep.jumpType)listDispId[(int)cNew.JumpLine - 1];
                                }
                            }
                            ov.ListIf.Add(cNew);
                        }
                    }

                    foreach (var c in stepItem.Limit.ListDBC)
                    {
                        // The message, signal and comment are set from the source after cloning,
                        // so the clone carries the source's values for them whatever Clone copies.
                        Common.DBCcndStep cNew = (Common.DBCcndStep)c.Clone();
                        cNew.DBCmessage = c.DBCmessage;
                        cNew.DBCsignal = c.DBCsignal;
                        cNew.Comment = c.Comment;

                        cNew.JumpLine = SetHideCtrlStepID(cNew.JumpLine, listStep, ref listDispId);
                        ov.ListDBC.Add(cNew);
                    }

                    foreach (var c in stepItem.Limit.ListSmbusCnd)
                    {
                        Common.SmbusCnd cNew = (Common.SmbusCnd)c.Clone();
                        cNew.JumpLine = SetHideCtrlStepID(cNew.JumpLine, listStep, ref listDispId);
                        ov.ListSmbusCnd.Add(cNew);
                    }

                    // When Telletia protection is allowed per step, the clone keeps only the
                    // section that matches this step's type, and the other sections are replaced
                    // with new empty ones. The Rest section survives for Rest, AuxCtrl and types
                    // at or after DBC.
                    if (_sysConfig.sysSet.AllowTelletiaPrtInSingleStep)
                    {
                        if (stepItem.Telletia.GetValidItemCount() > 0)
                        {
                            ov.TelletiaPrt = stepItem.Telletia.Clone();
                            if (stepItem.StepTypee != Common.StepType.type.CCChg)
                            {
                                ov.TelletiaPrt.CCChg = new Common.TelletiaPrtCCChg();
                            }
                            if (stepItem.StepTypee != Common.StepType.type.CVChg)
                            {
                                ov.TelletiaPrt.CVChg = new Common.TelletiaPrtCVChg();
                            }
                            if (stepItem.StepTypee != Common.StepType.type.CCCVChg)
                            {
                                ov.TelletiaPrt.CCCVChg = new Common.TelletiaPrtCCCVChg();
                            }
                            if (stepItem.StepTypee != Common.StepType.type.CCDChg)
                            {
                                ov.TelletiaPrt.CCDChg = new Common.TelletiaPrtCCDChg();
                            }
                            if (stepItem.StepTypee != Common.StepType.type.Rest && stepItem.StepTypee != Common.StepType.type.AuxCtrl && stepItem.StepTypee < Common.StepType.type.DBC)
                            {
                                ov.TelletiaPrt.Rest = new Common.TelletiaPrtRest();
                            }
                        }
                    }
                    else if (_enableEdit)
                    {
                        ov.TelletiaPrt = null;
                    }
                    else
                    {
                        if (stepItem.Telletia.GetValidItemCount() > 0)
                        {
                            ov.TelletiaPrt = stepItem.Telletia.Clone();
                        }
                    }

                    SetOtherValueDisplay(dataGridView1.Rows[nRow].Cells[_colOther.Index], ov);
                }
                break;
            }

            // Advanced only after a successful write, so the caller's next step targets the next
            // row.
            nRow++;

            #endregion
        }

        /// <summary>
        /// Builds one display number per step, in list order. AuxCtrl steps and types at or after
        /// DBC share the number of the next counted step instead of taking their own. For example,
        /// [charge, AuxCtrl, rest], with charge and rest ordered before DBC, gives [1, 2, 2].
        /// </summary>
        private List<int> GetDisplayStepIDs(List<Common.StepItem> listStep)
        {
            List<int> listDispId = new List<int>();
            int id = 1;
            foreach (var s in listStep)
            {
                listDispId.Add(id);
                if (s.StepTypee != Common.StepType.type.AuxCtrl && s.StepTypee < Common.StepType.type.DBC)
                {
                    id++;
                }
            }

            return listDispId;
        }

        void SetStepType(DataGridViewRow row, Common.StepType.type t, int nStepCount)
        {
            // Column 1 holds the step type text, the same cell that SetStepLimit clears before
            // loading.
            row.Cells[1].Value = Text(t);
            InitStepBackgroundColor(row.Index, nStepCount);
        }

        /// <summary>
        /// Column 2 shows the start step and column 3 the cycle count, each as a resource label and
        /// value. Empty values leave their cell as cleared.
        /// </summary>
        void SetCycleValue(int nRow, Common.StepLimitItem limitItem)
        {
            DataGridViewRow row = dataGridView1.Rows[nRow];
            DataGridViewCell cell = row.Cells[2];
            if (!string.IsNullOrWhiteSpace(limitItem.startStepID))
            {
                cell.Value = string.Format("{0}:{1}", Common.Resource.Resource.startStep, limitItem.startStepID);
            }
            cell = row.Cells[3];
            if (!string.IsNullOrWhiteSpace(limitItem.cycleCount))
            {
                cell.Value = string.Format("{0}:{1}", Common.Resource.Resource.cycleCount, limitItem.cycleCount);
            }
        }

        void SetPulseStepValue(Common.PulseStep pulseStep, int nRow)
        {
            // A pulse step without pulse data leaves the row's pulse cells unchanged.
            if (pulseStep == null) return;

            PulseDisplay pulseDisplay = new PulseDisplay();
            pulseDisplay._pulseType = Common.PulseStep.Text(pulseStep.PulseType);
            pulseDisplay._voltL = _sysConfig.SysUnit.ToDisplayVoltStr(pulseStep.VoltL);
            pulseDisplay._voltH = _sysConfig.SysUnit.ToDisplayVoltStr(pulseStep.VoltH);
            pulseDisplay._pulseCount = pulseStep.Cycle.ToString();

            foreach (var p in pulseStep.ListPulse)
            {
                PulseDisplayItem pulseDisplayItem = new PulseDisplayItem();
                // Each pulse value is converted to display units as a current or a power,
                // depending on the pulse type. The pulse time is copied without conversion.
                if (pulseStep.PulseType == Common.PulseStep.type.CURR)
                {
                    pulseDisplayItem._value = _sysConfig.SysUnit.ToDisplayCurr(p.Value);
                }
                else
                {
                    pulseDisplayItem._value = _sysConfig.SysUnit.ToDisplayPow(p.Value);
                }
                pulseDisplayItem._time = p.PulseTime;
                pulseDisplay._listPulse.Add(pulseDisplayItem);
            }

            pulseDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt);
            // The unit label is chosen by comparing the type's display text with the CURR text: a
            // match gives the current unit, and anything else gives the power unit.
            if (pulseDisplay._pulseType == Common.PulseStep.Text(Common.PulseStep.type.CURR))
            {
                pulseDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Curr);
            }
            else
            {
                pulseDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Pow);
            }

            SetPulseValueDisplay(pulseDisplay, nRow);
        }

        void SetSlopeStepValue(Common.SlopeStep slopeStep, int nRow)
        {
            // A slope step without slope data leaves the row unchanged.
            if (slopeStep == null) return;

            SlopeDisplay slopeDisplay = new SlopeDisplay();
            slopeDisplay._SlopeType = Common.SlopeStep.Text(slopeStep.SlopeType);
            slopeDisplay._slopeCount = slopeStep.Cycle.ToString();

            foreach (var p in slopeStep.ListSlopeItem)
            {
                SlopeDisplayItem slopeDisplayItem = new SlopeDisplayItem();
                // Start and end values are converted as currents for current slopes and as
                // voltages for every other slope type. The slope value itself is copied as is.
                if (slopeStep.SlopeType == Common.SlopeStep.type.slopeCurr)
                {
                    slopeDisplayItem._start = _sysConfig.SysUnit.ToDisplayCurr(p.StartValue);
                    slopeDisplayItem._end = _sysConfig.SysUnit.ToDisplayCurr(p.EndValue);
                }
                else
                {
                    slopeDisplayItem._start = _sysConfig.SysUnit.ToDisplayVolt(p.StartValue);
                    slopeDisplayItem._end = _sysConfig.SysUnit.ToDisplayVolt(p.EndValue);
                }
                slopeDisplayItem._slope = p.SlopeValue;
                slopeDisplay._listSlope.Add(slopeDisplayItem);
            }

            slopeDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt);
            // The unit label likewise follows the slope type's display text: current for current
            // slopes, voltage otherwise.
            if (slopeDisplay._SlopeType == Common.SlopeStep.Text(Common.SlopeStep.type.slopeCurr))
            {
                slopeDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Curr);
            }
            else
            {
                slopeDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt);
            }

            SetSlopeValueDisplay(slopeDisplay, nRow);
        }
        #endregion
    }
}
