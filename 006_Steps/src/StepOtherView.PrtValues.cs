/*
 * Edits and collects a test step's protection settings, and loads its jump conditions into a
 * second grid. A double-click on a protection row opens an editor dialog chosen by the row's type
 * and writes the result back into the value cell, often as a typed object rather than text.
 * GetPrtValue later reads those cells back into _otherValue.ListStepPrt. GetSingleStepRange and
 * the cached _currRange both supply the current range for the capacity and energy editor.
 * InitIfCombBox fills the dropdown columns of the condition grid. InitIfValue then writes
 * _otherValue.ListIf into that grid and checks goto text against the colIfGoto items, so it
 * depends on those items already being filled.
 */
namespace Steps
{
    using Common;
    using CommonCtrl;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class StepOtherView : Form
    {
        /// <summary>
        /// A click on a header cell has a row or column index of -1 and is ignored. Each branch
        /// copies the current cell value into a dialog and writes the dialog's value back only on
        /// OK, so a cancelled dialog leaves the cell as it was. Most branches store typed objects
        /// in the value cell, and GetPrtValue casts them back by the same types.
        /// </summary>
        private void dataGridViewPrt_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && (e.RowIndex >= 0))
            {
                // A row with no type chosen yet has nothing to edit.
                if (dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtType.Name].Value == null)
                {
                    return;
                }
                // The type cell holds display text, and TextToType maps that text back to the
                // limit type that selects the dialog.
                SysStepLimit.type type = SysStepLimit.TextToType(dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtType.Name].Value.ToString());
                // The range editor opens only when _listStepRange has entries. Otherwise this type
                // falls through every branch, including the CycleIRCtrl test at the end, so
                // nothing happens.
                if ((type == SysStepLimit.type.MainVoltDiffRange) && (_listStepRange.Count > 0))
                {
                    // An empty string is passed when the value cell is null, so the dialog starts
                    // with no range selected.
                    string str = string.Empty;
                    if (dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value != null)
                    {
                        str = dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value.ToString();
                    }
                    CurrRange range = new CurrRange();
                    range.SysUnit = _sysConfig.SysUnit;
                    range.ListStepRange = this._listStepRange;
                    range.Range = str;
                    if (range.ShowDialog() == DialogResult.OK)
                    {
                        // The cell keeps the range text from the dialog. _currRange caches the
                        // same value converted to a base current and then to a display value in
                        // amps, for later use by the capacity and energy editor.
                        dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value = range.Range;
                        _currRange = (float)SystemUnit.ToDisplayValue(this._sysConfig.SysUnit.ToBaseValue(range.Range, Unit.type.Curr), Unit.UnitIndex.A);
                    }
                }
                else if (type == SysStepLimit.type.CycleCapTemp)
                {
                    // The same dialog serves CycleCapTemp and CapCountEnable. This branch leaves
                    // IsCycleCap at its default and exchanges the value through T.
                    CycleCapEnable enable = new CycleCapEnable();
                    enable.EnableEdit = _enableEdit;
                    if (dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value != null)
                    {
                        // The as cast gives null when the cell holds anything other than a
                        // CycleCapEnableType, and the dialog then keeps its own T.
                        CycleCapEnableType oldValue = dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value as CycleCapEnableType;
                        if (oldValue != null)
                            enable.T = oldValue;
                    }

                    if (enable.ShowDialog() == DialogResult.OK)
                    {
                        dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value = enable.T;
                    }
                }
                else if (type == SysStepLimit.type.CapCountEnable)
                {
                    CycleCapEnable enable = new CycleCapEnable();
                    enable.EnableEdit = _enableEdit;
                    // Setting IsCycleCap to false switches the dialog to the count form, and the
                    // value travels through T2 instead of T.
                    enable.IsCycleCap = false;
                    if (dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value != null)
                    {
                        CapCountEnableType oldValue = dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value as CapCountEnableType;
                        if (oldValue != null)
                            enable.T2 = oldValue;
                    }

                    if (enable.ShowDialog() == DialogResult.OK)
                    {
                        dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value = enable.T2;
                    }
                }
                else if ((type == SysStepLimit.type.Cap) || (type == SysStepLimit.type.Energy) || (type == SysStepLimit.type.SideEnergy))
                {
                    // Cap, Energy and SideEnergy share one record editor, and their value is a
                    // RecordStep.
                    SubRecordWnd wnd = new SubRecordWnd();
                    wnd.EnableEdit = this._enableEdit;
                    wnd.SysConfig = this._sysConfig;
                    // The range from the cached current is truncated to an integer. A
                    // MainVoltDiffRange row in the grid takes precedence, because
                    // GetSingleStepRange overwrites currRange only when that row parses.
                    double currRange = (int)Unit.GetCurrRange(_currRange);
                    GetSingleStepRange(ref currRange);
                    wnd.CurrRange = BTS.ToFloat(currRange);
                    // step is null for an empty cell or a cell holding text, and in that case the
                    // dialog keeps its own Record.
                    RecordStep step = dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value as RecordStep;
                    if (step != null)
                    {
                        wnd.Record = step;
                    }
                    if (wnd.ShowDialog() == DialogResult.OK)
                    {
                        dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value = wnd.Record;
                    }
                }
                else if (type == SysStepLimit.type.BoxTemp)
                {
                    TempFlowWnd wnd = new TempFlowWnd();
                    wnd.EnableEdit = this._enableEdit;
                    // The cast result is passed on even when it is null, so an empty cell gives
                    // the dialog a null TempFloww.
                    TempFlow flow = dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value as TempFlow;
                    wnd.TempFloww = flow;
                    if (wnd.ShowDialog() == DialogResult.OK)
                    {
                        dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value = wnd.TempFloww;
                    }
                }
                else if (type == SysStepLimit.type.VoltIntervalDiff)
                {
                    VoltIntervalDiffWnd wnd = new VoltIntervalDiffWnd();
                    wnd.EnableEdit = this._enableEdit;
                    // This dialog takes its value through SetValue and returns it through GetValue
                    // rather than through a property.
                    VoltIntervalDiffParam param = dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value as VoltIntervalDiffParam;
                    if (param != null)
                    {
                        wnd.SetValue(param);
                    }
                    if (wnd.ShowDialog() == DialogResult.OK)
                    {
                        dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value = wnd.GetValue();
                    }
                }
                else if (type == SysStepLimit.type.Rate)
                {
                    // The dialog works in time units, and Param is null when the cell holds no
                    // RateParam.
                    RateParamWnd wnd = new RateParamWnd();
                    wnd.UnitType = Unit.type.Time;
                    wnd.Param = dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value as RateParam;
                    if (wnd.ShowDialog() == DialogResult.OK)
                    {
                        dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtValue1.Name].Value = wnd.Param;
                    }
                }
                else
                {
                    // Only CycleIRCtrl has a dialog in this final branch. Every other type falls
                    // through and is edited directly in its cells.
                    if (type == SysStepLimit.type.CycleIRCtrl)
                    {
                        // The single-parameter option stays on when no start device is set, and
                        // otherwise follows _StartDev.
                        bool enalbeCycleIRSingleParam = true;
                        if (_StartDev != null)
                        {
                            enalbeCycleIRSingleParam = _StartDev.EnalbeCycleIRSingleParam;
                        }
                        CycleIRWnd wnd = new CycleIRWnd(this._sysConfig.SysUnit, enalbeCycleIRSingleParam);
                        wnd.EnableEdit = _enableEdit;
                        CycleIRParam oldParam = dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value as CycleIRParam;
                        if (oldParam != null)
                        {
                            wnd.IrValue = oldParam.CycleIRValue;
                            wnd.DiffVolt = oldParam.DiffVolt;
                            wnd.MainAuxDiffVolt = oldParam.MainAuxDiffVolt;
                            wnd.DiffCurr = oldParam.DiffCurr;
                            wnd.CurrSection = oldParam.CurrSection;
                        }
                        if (wnd.ShowDialog() == DialogResult.OK)
                        {
                            // A new CycleIRParam is built with the current SysUnit instead of
                            // changing the old object, so the previous cell value is untouched
                            // until it is replaced here.
                            CycleIRParam newParam = new CycleIRParam();
                            newParam.SysUnit = _sysConfig.SysUnit;
                            newParam.CycleIRValue = wnd.IrValue;
                            newParam.DiffVolt = wnd.DiffVolt;
                            newParam.MainAuxDiffVolt = wnd.MainAuxDiffVolt;
                            newParam.DiffCurr = wnd.DiffCurr;
                            newParam.CurrSection = wnd.CurrSection;
                            dataGridViewProtect.Rows[e.RowIndex].Cells[colPrtValue1.Name].Value = newParam;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// ListStepPrt is cleared before the rows are read. If validation fails, the method returns
        /// false and the list stays empty rather than keeping its old entries.
        /// </summary>
        private bool GetPrtValue()
        {
            _otherValue.ListStepPrt.Clear();
            List<StepPrtParam> list = this.GetPrtValue(this.GetRows(this.dataGridViewProtect.Rows));
            if (list == null)
            {
                return false;
            }
            _otherValue.ListStepPrt.AddRange(list);
            return true;
        }

        /// <summary>
        /// Only the first MainVoltDiffRange row whose value cell is non-null counts, because every
        /// path inside returns. A blank or unparsable value returns false and leaves dRange
        /// unchanged. A parsed value is converted from the configured current unit to amps before
        /// returning true. With no such row the result is false, and the caller keeps its own
        /// range.
        /// </summary>
        public bool GetSingleStepRange(ref double dRange)
        {
            foreach (DataGridViewRow row in this.dataGridViewProtect.Rows)
            {
                // A MainVoltDiffRange row whose value cell is null is skipped here, and the search
                // moves on to later rows.
                if (((row.Cells[this.colPrtType.Index].Value != null) && (row.Cells[this.colPrtValue1.Index].Value != null)))
                {
                    string str = row.Cells[this.colPrtType.Index].Value.ToString();
                    if (!string.IsNullOrWhiteSpace(str) && (SysStepLimit.TextToType(str) == SysStepLimit.type.MainVoltDiffRange))
                    {
                        string valueText = row.Cells[this.colPrtValue1.Index].Value.ToString();
                        if (string.IsNullOrWhiteSpace(valueText))
                        {
                            return false;
                        }
                        double result = 0.0;
                        // TryParse uses the current culture, so the decimal separator follows the
                        // machine's settings.
                        if (double.TryParse(valueText, out result))
                        {
                            dRange = SystemUnit.ToDisplayValue(this._sysConfig.SysUnit.ToBaseValue(result, Unit.type.Curr), Unit.UnitIndex.A);
                            return true;
                        }
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each row with a type becomes one StepPrtParam. Rows are skipped without notice when the
        /// type text is blank, the type is NoCheck, the value cell is null (except for BAK and
        /// CycleIRCtrl), the cell holds the wrong object type, or the first value is blank. The
        /// method returns null after showing a message only when BFGSFall, DTDT or
        /// ChgDchgStartVoltRate lacks its second value, and that discards every row collected so
        /// far.
        /// </summary>
        private List<StepPrtParam> GetPrtValue(List<DataGridViewRow> rows)
        {
            List<StepPrtParam> list = new List<StepPrtParam>();
            foreach (DataGridViewRow row in rows)
            {
                if (row.Cells[this.colPrtType.Index].Value != null)
                {
                    string str = row.Cells[this.colPrtType.Index].Value.ToString();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        StepPrtParam item = new StepPrtParam();
                        item.Type = SysStepLimit.TextToType(str);
                        // BAK and CycleIRCtrl pass this check with a null value. BAK gets a fixed
                        // value below, but CycleIRCtrl is still dropped further down if its cell
                        // holds no CycleIRParam.
                        if (item.Type != SysStepLimit.type.NoCheck && (row.Cells[this.colPrtValue1.Index].Value != null || item.Type == SysStepLimit.type.BAK || item.Type == SysStepLimit.type.CycleIRCtrl))
                        {
                            // Types edited through dialogs carry their object in Value3, and the
                            // text-based types use Value1 and Value2.
                            if ((item.Type == SysStepLimit.type.Cap) || (item.Type == SysStepLimit.type.Energy) || (item.Type == SysStepLimit.type.SideEnergy))
                            {
                                RecordStep step = row.Cells[this.colPrtValue1.Index].Value as RecordStep;
                                if (step == null)
                                {
                                    continue;
                                }
                                item.Value3 = step;
                            }
                            else if (item.Type == SysStepLimit.type.BoxTemp)
                            {
                                TempFlow flow = row.Cells[this.colPrtValue1.Index].Value as TempFlow;
                                if (flow == null)
                                {
                                    continue;
                                }
                                item.Value3 = flow;
                            }
                            else if (item.Type == SysStepLimit.type.VoltIntervalDiff)
                            {
                                VoltIntervalDiffParam param = row.Cells[this.colPrtValue1.Index].Value as VoltIntervalDiffParam;
                                if (param == null)
                                {
                                    continue;
                                }
                                item.Value3 = param;
                            }
                            else if (item.Type == SysStepLimit.type.Rate)
                            {
                                RateParam rateParam = row.Cells[this.colPrtValue1.Index].Value as RateParam;
                                if (rateParam == null)
                                {
                                    continue;
                                }
                                item.Value3 = rateParam;
                            }
                            else if (item.Type == SysStepLimit.type.CycleCapTemp)
                            {
                                CycleCapEnableType oldValue = row.Cells[this.colPrtValue1.Index].Value as CycleCapEnableType;
                                if (oldValue == null)
                                {
                                    continue;
                                }
                                item.Value3 = oldValue;
                            }
                            else if (item.Type == SysStepLimit.type.CapCountEnable)
                            {
                                CapCountEnableType capCountEnable = row.Cells[this.colPrtValue1.Index].Value as CapCountEnableType;
                                if (capCountEnable == null)
                                {
                                    continue;
                                }
                                item.Value3 = capCountEnable;
                            }
                            else if (item.Type == SysStepLimit.type.BAK)
                            {
                                // BAK ignores the value cell, and Value1 is always the text "1".
                                item.Value1 = "1";
                            }
                            else if (item.Type == SysStepLimit.type.CycleIRCtrl)
                            {
                                CycleIRParam cycleIRParam = row.Cells[this.colPrtValue1.Index].Value as CycleIRParam;
                                if (cycleIRParam == null)
                                {
                                    continue;
                                }
                                item.Value3 = cycleIRParam;
                            }
                            else
                            {
                                // From here on the types are plain text. The first value is
                                // checked before the second, so a row with a blank first value is
                                // skipped silently even when its type needs a second value.
                                string value1Text = row.Cells[this.colPrtValue1.Index].Value.ToString();
                                if (string.IsNullOrWhiteSpace(value1Text))
                                {
                                    continue;
                                }
                                // BFGSFall, DTDT and ChgDchgStartVoltRate each need a second
                                // value. A null or blank one shows that type's message and aborts
                                // the whole collection.
                                if (item.Type == SysStepLimit.type.BFGSFall)
                                {
                                    if (row.Cells[this.colPrtValue2.Index].Value == null)
                                    {
                                        MessageBox.Show(global::Common.Resource.Resource.bfgsMustSetTestTimeAndVOlt);
                                        return null;
                                    }
                                    string value2Text = row.Cells[this.colPrtValue2.Index].Value.ToString();
                                    if (string.IsNullOrWhiteSpace(value2Text))
                                    {
                                        MessageBox.Show(global::Common.Resource.Resource.bfgsMustSetTestTimeAndVOlt);
                                        return null;
                                    }
                                    item.Value2 = value2Text;
                                }
                                else if (item.Type == SysStepLimit.type.DTDT)
                                {
                                    if (row.Cells[this.colPrtValue2.Index].Value == null)
                                    {
                                        MessageBox.Show(global::Common.Resource.Resource.dtdtMustSet);
                                        return null;
                                    }
                                    string value2Text = row.Cells[this.colPrtValue2.Index].Value.ToString();
                                    if (string.IsNullOrWhiteSpace(value2Text))
                                    {
                                        MessageBox.Show(global::Common.Resource.Resource.dtdtMustSet);
                                        return null;
                                    }
                                    item.Value2 = value2Text;
                                }
                                else if (item.Type == SysStepLimit.type.ChgDchgStartVoltRate)
                                {
                                    if (row.Cells[this.colPrtValue2.Index].Value == null)
                                    {
                                        MessageBox.Show(global::Common.Resource.Resource.ChgDchgStartVoltRateMustSet);
                                        return null;
                                    }
                                    string value2Text = row.Cells[this.colPrtValue2.Index].Value.ToString();
                                    if (string.IsNullOrWhiteSpace(value2Text))
                                    {
                                        MessageBox.Show(global::Common.Resource.Resource.ChgDchgStartVoltRateMustSet);
                                        return null;
                                    }
                                    item.Value2 = value2Text;
                                }
                                // Value1 is assigned only after the second-value check has passed.
                                item.Value1 = value1Text;
                            }

                            list.Add(item);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The base list of condition types depends on the start mode. Types are then left out by
        /// configuration: AND is dropped when JoinResultCondition is among the system limits.
        /// BmsSendSignal is dropped when both goto lists are empty. The three adapter-related types
        /// are dropped when there is no adapter or it has no values. Items are appended to whatever
        /// the columns already hold.
        /// </summary>
        private void InitIfCombBox()
        {
            ConditionStep.type[] typeArray;
            if ((this._sysConfig.sysSet.StartModee == SystemSet.StartMode.LgStart))
            {
                typeArray = ConditionStep.DefaultLgType;
            }
            else if (this._sysConfig.sysSet.StartModee == SystemSet.StartMode.ClabStart)
            {
                typeArray = ConditionStep.DefaultClabType;
            }
            else
            {
                typeArray = ConditionStep.DefaultType;
            }
            // The goto lists are read before the loop because the BmsSendSignal check depends on
            // their counts. They are also kept in the properties for other code.
            this.ListDbcGotoStr = this.GetDbcGotoStr();
            this.ListSmbusGotoStr = this.GetSmbusGotoStr();
            foreach (ConditionStep.type type in typeArray)
            {
                if (type == ConditionStep.type.AND)
                {
                    if (this._sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.JoinResultCondition))
                    {
                        continue;
                    }
                }
                else if (type == ConditionStep.type.BmsSendSignal)
                {
                    if ((this.ListDbcGotoStr.Count == 0) && (this.ListSmbusGotoStr.Count == 0))
                    {
                        continue;
                    }
                }
                else if (((type == ConditionStep.type.Adapter) || (type == ConditionStep.type.ConvertFun)) || (type == ConditionStep.type.AdapterParamSet))
                {
                    if ((_adapter == null) || (this._adapter.HaveValue() == false))
                    {
                        continue;
                    }
                }
                // The dropdowns hold display text from ConditionStep.Text and CompareBase.Text,
                // and InitIfValue writes cell values with the same functions so that they match
                // these items.
                this.colIfValueType.Items.Add(ConditionStep.Text(type));
            }
            foreach (CompareBase.compareType type in CompareBase.AllCompareType)
            {
                this.colIfOperator.Items.Add(CompareBase.Text(type));
            }
            foreach (ConditionStep.jumpType type in ConditionStep.DefaultJumpType)
            {
                this.colIfGoto.Items.Add(ConditionStep.Text(type));
            }
        }

        /// <summary>
        /// Adds one grid row per ConditionStep in _otherValue.ListIf. It fills the cells according
        /// to the condition type and then sets per-cell read-only flags. A final grid-wide lock
        /// applies when editing is disabled.
        /// </summary>
        private void InitIfValue()
        {
            foreach (ConditionStep step in this._otherValue.ListIf)
            {
                dataGridViewIf.Rows.Add();
                // RowCount - 2 skips the grid's trailing new-row entry, so this addresses the row
                // that was just added.
                DataGridViewRow row = dataGridViewIf.Rows[dataGridViewIf.RowCount - 2];
                row.Cells[this.colIfValueType.Name].Value = ConditionStep.Text(step.ConditionType);

                // The function column gets an IfFuncationParam with a minimum and maximum when
                // FuncParam is set, and otherwise one built from step.Function alone.
                if (step.FuncParam != null)
                    row.Cells[this.colIfFunc.Name].Value = new IfFuncationParam(step.FuncParam.Function, step.FuncParam.MinValue, step.FuncParam.MaxValue);
                else
                    row.Cells[this.colIfFunc.Name].Value = new IfFuncationParam(step.Function);

                // CompareIndex, WaterCooler_Condition, Environment_Condition, Network and
                // BmsSendSignal get no operator, compare value or goto here. The first four are
                // handled further down, and Network gets only its fill cell.
                if (((step.ConditionType != ConditionStep.type.CompareIndex) && (step.ConditionType != ConditionStep.type.WaterCooler_Condition)) && (step.ConditionType != ConditionStep.type.Environment_Condition) && (step.ConditionType != ConditionStep.type.Network) && (step.ConditionType != ConditionStep.type.BmsSendSignal))
                {
                    row.Cells[this.colIfOperator.Name].Value = CompareBase.Text(step.CompareType);
                    if (step.ConditionType == ConditionStep.type.CurrDiff)
                    {
                        // CurrDiff values are divided by 1000 before unit conversion, so a stored
                        // 2500 becomes 2.5 in the base unit. The trim runs only when the text
                        // contains a dot, so an integer such as "10" keeps its zero, while "2.50"
                        // would become "2.5".
                        string displayValue = this._sysConfig.SysUnit.ToDisplayValue(step.Value / 1000.0, ConditionStep.UnitType(step.ConditionType)).ToString("0.############");
                        if (displayValue.Contains("."))
                        {
                            row.Cells[this.colIfCompareValue.Name].Value = displayValue.TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' });
                        }
                        else
                        {
                            row.Cells[this.colIfCompareValue.Name].Value = displayValue;
                        }
                    }
                    else if (step.ConditionType == ConditionStep.type.VoltRate_Condition)
                    {
                        row.Cells[this.colIfCompareValue.Name].Value = step.VoltRate;
                    }
                    else if (step.ConditionType == ConditionStep.type.TempRate_Condition)
                    {
                        row.Cells[this.colIfCompareValue.Name].Value = step.TempRate;
                    }
                    else if (step.ConditionType == ConditionStep.type.PressRate)
                    {
                        row.Cells[this.colIfCompareValue.Name].Value = step.PressRate;
                    }
                    else if (step.ConditionType == ConditionStep.type.PlcData)
                    {
                        row.Cells[colIfCompareValue.Name].Value = step.PlcCnd;
                    }
                    else if (step.ConditionType == ConditionStep.type.Adapter)
                    {
                        // The cell holds the adapter condition object, and its CompareValue text
                        // is filled from step.Value.
                        row.Cells[colIfCompareValue.Name].Value = step.AdapterCnd;
                        step.AdapterCnd.CompareValue = step.Value.ToString();
                    }
                    else if (step.ConditionType == ConditionStep.type.ConvertFun)
                    {
                        row.Cells[colIfCompareValue.Name].Value = step.ConvertFunCnd;
                        step.ConvertFunCnd.CompareValue = step.Value.ToString();
                    }
                    else if (step.ConditionType == ConditionStep.type.AdapterParamSet)
                    {
                        // AdapterParamSet rows always show the equality operator.
                        row.Cells[colIfOperator.Name].Value = CompareBase.Text(CompareBase.compareType.type_equal);
                        row.Cells[colIfCompareValue.Name].Value = step.AdapterParamSetCnd;
                    }
                    else
                    {
                        // All other numeric conditions are converted from the stored value into
                        // the display unit of their type, with the same zero trimming as above.
                        string displayValue = this._sysConfig.SysUnit.ToDisplayValue(step.Value, ConditionStep.UnitType(step.ConditionType)).ToString("0.############");
                        if (displayValue.Contains("."))
                        {
                            row.Cells[this.colIfCompareValue.Name].Value = displayValue.TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' });
                        }
                        else
                        {
                            row.Cells[this.colIfCompareValue.Name].Value = displayValue;
                        }
                    }
                    // The jump target is shown as text from GetJumpType. The goto cell is left
                    // blank only when that text is not among the dropdown items and JumpLine lies
                    // above 60672 and at most 65280. Any other jump text is written as is.
                    string jumpType = GetJumpType(step.JumpLine);
                    if (((this.colIfGoto.Items.IndexOf(jumpType) == -1) && (step.JumpLine > (ConditionStep.jumpType)60672) && (step.JumpLine <= (ConditionStep.jumpType)65280)))
                    {
                        row.Cells[this.colIfGoto.Name].Value = string.Empty;
                    }
                    else
                    {
                        row.Cells[this.colIfGoto.Name].Value = jumpType;
                    }
                    // An AdapterParamSet condition with no goto gets a blank, locked goto cell,
                    // and one with a goto stays editable.
                    if (step.ConditionType == ConditionStep.type.AdapterParamSet)
                    {
                        if (!step.AdapterParamSetCnd.HaveGoto)
                        {
                            row.Cells[this.colIfGoto.Name].Value = string.Empty;
                            row.Cells[this.colIfGoto.Name].ReadOnly = true;
                        }
                        else
                        {
                            row.Cells[this.colIfGoto.Name].ReadOnly = false;
                        }
                    }
                }
                // The three object-valued types skipped the compare block above and get their
                // objects here. Water and environment objects first receive the current SysUnit
                // when present.
                if (step.ConditionType == ConditionStep.type.WaterCooler_Condition)
                {
                    if (step.WaterParamm != null)
                    {
                        step.WaterParamm.SysUnt = this._sysConfig.SysUnit;
                    }
                    row.Cells[this.colIfCompareValue.Name].Value = step.WaterParamm;
                }
                else if (step.ConditionType == ConditionStep.type.Environment_Condition)
                {
                    if (step.Environment != null)
                    {
                        step.Environment.SysUnit = this._sysConfig.SysUnit;
                    }
                    row.Cells[this.colIfCompareValue.Name].Value = step.Environment;
                }
                else if (step.ConditionType == ConditionStep.type.BmsSendSignal)
                {
                    row.Cells[this.colIfCompareValue.Name].Value = step.BmsSendSignal;
                }
                // For these types the fill cell carries the whole step, with its expression as the
                // tooltip.
                if ((((step.ConditionType == ConditionStep.type.DbcData) || (step.ConditionType == ConditionStep.type.Network)) || (step.ConditionType == ConditionStep.type.CompareIndex)))
                {
                    row.Cells[this.colIfFill.Name].ToolTipText = step.Expression;
                    row.Cells[this.colIfFill.Name].Value = step;
                }
                // A CompareIndex whose VarType is not a space shows VarType followed by VarNumber,
                // for example 'A' and 2 give "A2".
                if ((step.ConditionType == ConditionStep.type.CompareIndex) && (step.VarType != ' '))
                {
                    row.Cells[this.colIfCompareValue.Name].Value = string.Format("{0}{1}", step.VarType, step.VarNumber);
                }
                // DbcData already had its step put in the fill cell above, and DbcStart and
                // SmbusData show their AuxID there instead.
                if (step.ConditionType == ConditionStep.type.DbcData)
                {
                    row.Cells[this.colIfFill.Name].Value = step;
                }
                else if (((step.ConditionType == ConditionStep.type.DbcStart) || (step.ConditionType == ConditionStep.type.SmbusData)))
                {
                    row.Cells[this.colIfFill.Name].Value = step.AuxID;
                }
                // The rate conditions lock the value and operator but leave goto editable, and
                // only when editing is enabled. With editing disabled they fall through to the
                // last branch, where all three cells are locked.
                if (_enableEdit && (((step.ConditionType == ConditionStep.type.VoltRate_Condition) || (step.ConditionType == ConditionStep.type.TempRate_Condition)) || (step.ConditionType == ConditionStep.type.PressRate)))
                {
                    row.Cells[this.colIfCompareValue.Name].ReadOnly = true;
                    row.Cells[this.colIfOperator.Name].ReadOnly = true;
                    row.Cells[this.colIfGoto.Name].ReadOnly = false;
                }
                else if (step.ConditionType == ConditionStep.type.PlcData)
                {
                    row.Cells[this.colIfCompareValue.Name].ReadOnly = true;
                    row.Cells[this.colIfOperator.Name].ReadOnly = false;
                    row.Cells[this.colIfGoto.Name].ReadOnly = false;
                }
                else if (step.ConditionType == ConditionStep.type.Adapter)
                {
                    row.Cells[this.colIfCompareValue.Name].ReadOnly = true;
                    row.Cells[this.colIfOperator.Name].ReadOnly = false;
                    row.Cells[this.colIfGoto.Name].ReadOnly = false;
                }
                else if (step.ConditionType == ConditionStep.type.ConvertFun)
                {
                    row.Cells[this.colIfCompareValue.Name].ReadOnly = true;
                    row.Cells[this.colIfOperator.Name].ReadOnly = false;
                    row.Cells[this.colIfGoto.Name].ReadOnly = false;
                }
                else if (step.ConditionType == ConditionStep.type.AdapterParamSet)
                {
                    row.Cells[this.colIfCompareValue.Name].ReadOnly = true;
                    row.Cells[this.colIfOperator.Name].ReadOnly = true;
                    row.Cells[this.colIfGoto.Name].ReadOnly = !step.AdapterParamSetCnd.HaveGoto;
                }
                else if (((((_enableEdit && (step.ConditionType != ConditionStep.type.Network)) && ((step.ConditionType != ConditionStep.type.CompareIndex) && (step.ConditionType != ConditionStep.type.WaterCooler_Condition))) && ((step.ConditionType != ConditionStep.type.Environment_Condition) && (step.ConditionType != ConditionStep.type.BmsSendSignal)))))
                {
                    row.Cells[this.colIfCompareValue.Name].ReadOnly = false;
                    row.Cells[this.colIfOperator.Name].ReadOnly = false;
                    row.Cells[this.colIfGoto.Name].ReadOnly = false;
                }
                else
                {
                    row.Cells[this.colIfCompareValue.Name].ReadOnly = true;
                    row.Cells[this.colIfOperator.Name].ReadOnly = true;
                    row.Cells[this.colIfGoto.Name].ReadOnly = true;
                }
                // The function column is editable only for DbcData, Network and CompareIndex.
                if (((step.ConditionType == ConditionStep.type.DbcData) || (step.ConditionType == ConditionStep.type.Network)) || (step.ConditionType == ConditionStep.type.CompareIndex))
                {
                    row.Cells[this.colIfFunc.Name].ReadOnly = false;
                }
                else
                {
                    row.Cells[this.colIfFunc.Name].ReadOnly = true;
                }
                // The fill cell is editable only for DbcStart and SmbusData in build-test mode.
                // The continue statements skip the generic lock that every other type receives.
                if ((step.ConditionType == ConditionStep.type.DbcStart) || (step.ConditionType == ConditionStep.type.SmbusData))
                {
                    if (this.IsBuildTest)
                    {
                        row.Cells[this.colIfFill.Name].ReadOnly = false;
                        continue;
                    }
                    row.Cells[this.colIfFill.Name].ReadOnly = true;
                    continue;
                }
                row.Cells[this.colIfFill.Name].ReadOnly = true;
            }
            // With editing disabled the whole grid becomes read-only, which overrides every
            // per-cell flag set above.
            if (!_enableEdit)
            {
                this.dataGridViewIf.ReadOnly = true;
            }
        }
    }
}
