/*
 * Handles editing of the condition grid, whose rows pair a value type with a function, operator,
 * comparison value, jump target and fill cell. When an editor opens, the function column gets a
 * random-range control or a function combo box, and operator choices are filtered by row type.
 * Both function editors write into the cell kept in funcRandomCellEdit, and CellEndEdit copies the
 * final range, detaches handlers and disposes them. Changing a row's type resets its dependent
 * cells and sets their read-only state, CellValidating checks typed values per type, and headers
 * follow the current row's type.
 */
using CommonCtrl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Resource;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace Steps
{
    public partial class StepOtherView : Form
    {
        /// <summary>
        /// 编辑控件
        /// </summary>
        private void dataGridViewIf_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Any exception while building an editor is caught and logged at the end, so the grid
            // keeps running without the custom editor.
            try
            {
                // func
                if (colIfFunc.Index == dataGridViewIf.CurrentCell.ColumnIndex)
                {
                    // While bLoad is set, no custom editor is built. The current cell is cleared
                    // and then selected again, which leaves the cell without an open editor.
                    if (bLoad)
                    {
                        // The row and column are saved first because clearing CurrentCell on the
                        // next line means they can no longer be read from it.
                        int nRow = dataGridViewIf.CurrentCell.RowIndex;
                        int nCol = dataGridViewIf.CurrentCell.ColumnIndex;
                        dataGridViewIf.CurrentCell = null;
                        dataGridViewIf.CurrentCell = dataGridViewIf.Rows[nRow].Cells[nCol];
                        return;
                    }
                    // Both the cell and its row index are kept. CellEndEdit sets
                    // funcRandomCellEdit to null, but funcCellRowIndex still lets
                    // funcRandomCtrl_SelectEventArags find the row again afterwards.
                    funcRandomCellEdit = dataGridViewIf.CurrentCell;
                    funcCellRowIndex = dataGridViewIf.CurrentCell.RowIndex;
                    // An empty cell or a value of another type is treated as a parameter with
                    // FuncType.None. That value then shows the combo box rather than the range
                    // control.
                    IfFuncationParam val = funcRandomCellEdit.Value as IfFuncationParam;
                    if (val == null)
                    {
                        val = new IfFuncationParam(ConditionStep.FuncType.None);
                    }

                    // A Random function shows the min/max range control unless bFuncRandomSelect
                    // is set. That flag is set by funcRandomCtrl_SelectEventArags to reopen the
                    // same cell with the function list instead, so the user can switch away from
                    // Random.
                    if (val.Function == ConditionStep.FuncType.Random && !bFuncRandomSelect)
                    {
                        // The panel is emptied first so that only the newly built control is
                        // hosted in it.
                        dataGridViewIf.EditingPanel.Controls.Clear();
                        funcRandomCtrl = new FunctionRandomControl();
                        funcRandomCtrl.Dock = DockStyle.Fill;
                        // The range control is placed with an offset of 0 horizontally and -3
                        // vertically inside the editing panel.
                        funcRandomCtrl.SetControlLocationOff(0, -3);
                        funcRandomCtrl.SetTextValue(val.MinValue, val.MaxValue);
                        // Each handler is removed before it is added, so it is attached to the
                        // range control only once.
                        funcRandomCtrl.SelectEventArags -= funcRandomCtrl_SelectEventArags;
                        funcRandomCtrl.SelectEventArags += funcRandomCtrl_SelectEventArags;
                        funcRandomCtrl.RangeValueChanged -= funcRandomCtrl_RangeValueChanged;
                        funcRandomCtrl.RangeValueChanged += funcRandomCtrl_RangeValueChanged;

                        this.dataGridViewIf.EditingPanel.Controls.Add(funcRandomCtrl);

                    }
                    else
                    {
                        // A new combo box is built for each edit, so the handler added below is
                        // attached once per instance. CellEndEdit detaches it and disposes the
                        // box.
                        funcCellComboBox = new System.Windows.Forms.ComboBox();
                        funcCellComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        funcCellComboBox.FlatStyle = FlatStyle.Flat;
                        funcCellComboBox.Dock = DockStyle.Fill;
                        // The blank first entry lets the user clear the function.
                        // funcCellComboBox_SelectedIndexChanged turns blank text into a default
                        // parameter.
                        funcCellComboBox.Items.Add("");
                        foreach (ConditionStep.FuncType item in ConditionStep.DefaultFuncType)
                        {
                            funcCellComboBox.Items.Add(ConditionStep.Text(item));
                        }
                        // The existing function is shown by setting the text, which selects the
                        // list entry with the same text.
                        funcCellComboBox.Text = ConditionStep.Text(val.Function);

                        funcCellComboBox.SelectedIndexChanged += funcCellComboBox_SelectedIndexChanged;
                        dataGridViewIf.EditingPanel.Controls.Clear();
                        dataGridViewIf.EditingPanel.Controls.Add(funcCellComboBox);
                    }
                    // The flag has served its purpose once this editor is built, so it is cleared.
                    // The next edit of a Random cell then opens the range control again.
                    if (bFuncRandomSelect)
                    {
                        bFuncRandomSelect = false;
                    }
                }
                // The type and operator columns use the grid's own combo box editor, and that
                // editor is reached through e.Control.
                if (dataGridViewIf.CurrentCell is DataGridViewComboBoxCell)
                {
                    //type
                    if (colIfValueType.Index == dataGridViewIf.CurrentCell.ColumnIndex)
                    {
                        // The handler is removed before it is added so that, if the grid hands
                        // back the same editing control, a change fires
                        // IfComboBox_SelectedIndexChanged only once.
                        ComboBox ccb = (ComboBox)e.Control;
                        ccb.SelectedIndexChanged -= IfComboBox_SelectedIndexChanged;
                        ccb.SelectedIndexChanged += IfComboBox_SelectedIndexChanged;
                    }
                    //比较运算符
                    else if (colIfOperator.Index == dataGridViewIf.CurrentCell.ColumnIndex)
                    {
                        // The operator list depends on the committed type of this row. An empty
                        // type cell is converted from an empty string.
                        string type = string.Empty;
                        if (dataGridViewIf.Rows[dataGridViewIf.CurrentCell.RowIndex].Cells[colIfValueType.Index].Value != null)
                        {
                            type = dataGridViewIf.Rows[dataGridViewIf.CurrentCell.RowIndex].Cells[colIfValueType.Index].Value.ToString();
                        }
                        ConditionStep.type t = ConditionStep.TextToType(type);
                        ComboBox ccb = (ComboBox)e.Control;
                        // Items are removed only from this editing combo box, by their display
                        // text. Removing text that is not in the list has no effect.
                        foreach (var item in CompareBase.AllCompareType)
                        {
                            switch (t)
                            {
                                // For ocv, acr, modeSwitch and pwa every operator stays available.
                                case ConditionStep.type.ocv:
                                case ConditionStep.type.acr:
                                case ConditionStep.type.modeSwitch:
                                case ConditionStep.type.pwa:
                                    continue;

                                // For state and alarm only operators in DefaultCompareType2
                                // remain. For example, an operator absent from that set is removed
                                // from the list.
                                case ConditionStep.type.state:
                                case ConditionStep.type.alarm:
                                    {
                                        if (!CompareBase.DefaultCompareType2.Contains(item))
                                        {
                                            ccb.Items.Remove(CompareBase.Text(item));
                                        }
                                        continue;
                                    }
                                // Door, mdoor and INet rows keep only the operators in
                                // DefaultCompareType3.
                                case ConditionStep.type.door:
                                case ConditionStep.type.mdoor:
                                case ConditionStep.type.INet:
                                    {
                                        if (!CompareBase.DefaultCompareType3.Contains(item))
                                        {
                                            ccb.Items.Remove(CompareBase.Text(item));
                                        }
                                        continue;
                                    }
                                // Every other type, including an unrecognised one, keeps only the
                                // operators in DefaultCompareType.
                                default:
                                    {
                                        if (!CompareBase.DefaultCompareType.Contains(item))
                                        {
                                            ccb.Items.Remove(CompareBase.Text(item));
                                        }
                                        continue;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 选择随机函数
        /// </summary>
        private void funcRandomCtrl_SelectEventArags(object sender, EventArgs e)
        {
            try
            {
                // Clearing CurrentCell ends the current edit, and CellEndEdit then clears
                // bFuncRandomSelect. The flag is therefore raised only after this step, so that
                // the reopened edit sees it as true.
                dataGridViewIf.CurrentCell = null;
                bFuncRandomSelect = true;
                // Selecting the function cell of the remembered row and calling BeginEdit runs
                // EditingControlShowing again. With the flag raised, that call shows the function
                // combo box instead of the range control.
                dataGridViewIf.CurrentCell = dataGridViewIf.Rows[funcCellRowIndex].Cells[colIfFunc.Index];
                dataGridViewIf.BeginEdit(true);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }

        }
        /// <summary>
        /// The range is copied into the cell's existing IfFuncationParam on each change, so the
        /// cell value keeps the same object and only its bounds change. A missing or non-parameter
        /// cell value is ignored, and an exception is logged.
        /// </summary>
        private void funcRandomCtrl_RangeValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (funcRandomCtrl != null)
                {
                    IfFuncationParam val = funcRandomCellEdit.Value as IfFuncationParam;
                    if (val != null)
                    {
                        val.MinValue = funcRandomCtrl.MinValue;
                        val.MaxValue = funcRandomCtrl.MaxValue;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        private void funcCellComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is the combo box built in EditingControlShowing, and its text is a
                // function's display text.
                ComboBox cb = (ComboBox)sender;
                if (!string.IsNullOrWhiteSpace(cb.Text))
                {
                    ConditionStep.FuncType func = ConditionStep.TextToFuncType(cb.Text);
                    ConditionStep.FuncType old = ConditionStep.FuncType.None;
                    // The function already stored in the cell defaults to None when the cell holds
                    // no parameter object.
                    if (funcRandomCellEdit.Value != null && funcRandomCellEdit.Value is IfFuncationParam)
                    {
                        IfFuncationParam val = funcRandomCellEdit.Value as IfFuncationParam;
                        if (val != null)
                        {
                            old = val.Function;
                        }
                    }
                    // The value is replaced only when the function really changes. For example,
                    // choosing Random again for a cell already holding Random from 1 to 10 keeps
                    // that range, while choosing another function creates a fresh parameter.
                    if (func != old)
                    {
                        funcRandomCellEdit.Value = new IfFuncationParam(func);
                    }
                }
                else
                {
                    // Blank or whitespace text, such as the empty first entry, resets the cell to
                    // a parameter built with the default constructor.
                    funcRandomCellEdit.Value = new IfFuncationParam();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 改变控件
        /// </summary>
        private void IfComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler has no try/catch, so it depends on CurrentCell being set while the type
            // combo box is open.
            ComboBox cb = (ComboBox)sender;
            int cIndex = dataGridViewIf.CurrentCell.ColumnIndex;
            int rIndex = dataGridViewIf.CurrentCell.RowIndex;
            //type
            if (colIfValueType.Name == dataGridViewIf.Columns[cIndex].Name)
            {
                //Editing
                string nowValue = cb.Text;
                // readValue is the value committed in the cell before this edit, while nowValue is
                // the text just picked. A difference between them means the type has really
                // changed.
                string readValue = string.Empty;
                if (dataGridViewIf.CurrentCell.Value != null)
                {
                    readValue = dataGridViewIf.CurrentCell.Value.ToString();
                }
                ConditionStep.type readType = ConditionStep.TextToType(nowValue);
                if (nowValue != readValue)
                {//类型改变,重置
                    // On a type change, the cells tied to the old type are cleared so that no
                    // stale function, operator or comparison value carries over to the new type.
                    DataGridViewRow drr = dataGridViewIf.Rows[rIndex];
                    drr.Cells[colIfFunc.Name].Value = string.Empty;
                    drr.Cells[colIfCompareValue.Name].Value = string.Empty;
                    drr.Cells[colIfOperator.Name].Value = string.Empty;
                    // Line, AnodeAgingOR, mode, endMode and SimurlAgingStatus rows start with no
                    // jump target. Every other type starts with the display text for jumping to
                    // the Next step.
                    switch (readType)
                    {
                        case ConditionStep.type.line:
                        case ConditionStep.type.AnodeAgingOR:
                        case ConditionStep.type.mode:
                        case ConditionStep.type.endMode:
                        case ConditionStep.type.SimurlAgingStatus:
                            drr.Cells[colIfGoto.Name].Value = string.Empty;
                            break;
                        default:
                            {
                                drr.Cells[colIfGoto.Name].Value = ConditionStep.Text(ConditionStep.jumpType.Next);
                                break;
                            }
                    }
                    // The fill cell holds an auxiliary channel ID or an expression depending on
                    // type, so its value and tooltip are cleared as well.
                    drr.Cells[colIfFill.Name].Value = null;
                    drr.Cells[colIfFill.Name].ToolTipText = string.Empty;
                    // The read-only rules below are checked in order, and the first match sets the
                    // comparison, operator and goto cells. For example, with editing enabled a Run
                    // row falls to the fourth branch, so all three cells become editable.
                    if (_enableEdit && (readType == ConditionStep.type.SimRetention || readType == ConditionStep.type.SimPretreatment || readType == ConditionStep.type.SimDischarge))
                    {
                        drr.Cells[colIfCompareValue.Name].ReadOnly = true;
                        drr.Cells[colIfOperator.Name].ReadOnly = true;
                        drr.Cells[colIfGoto.Name].ReadOnly = false;
                    }
                    else
                    {
                        if (readType == ConditionStep.type.INet)
                        {
                            drr.Cells[colIfCompareValue.Name].ReadOnly = true;
                            drr.Cells[colIfOperator.Name].ReadOnly = false;
                            drr.Cells[colIfGoto.Name].ReadOnly = false;
                        }
                        else if (readType == ConditionStep.type.AnodeAging || readType == ConditionStep.type.AnodeAgingDif)
                        {
                            drr.Cells[colIfCompareValue.Name].ReadOnly = true;
                            drr.Cells[colIfOperator.Name].ReadOnly = false;
                            drr.Cells[colIfGoto.Name].ReadOnly = false;
                        }
                        else if (readType == ConditionStep.type.ocvTest)
                        {
                            // ocvTest rows lock all three cells and also clear the goto value that
                            // was set a few lines above.
                            drr.Cells[colIfCompareValue.Name].ReadOnly = true;
                            drr.Cells[colIfOperator.Name].ReadOnly = true;
                            drr.Cells[colIfGoto.Name].ReadOnly = true;
                            drr.Cells[colIfGoto.Name].Value = string.Empty;
                        }
                        else if (_enableEdit && (readType != ConditionStep.type.line && readType != ConditionStep.type.AnodeAgingOR && readType != ConditionStep.type.mode
                            && readType != ConditionStep.type.endMode && readType != ConditionStep.type.SimurlAgingStatus))
                        {
                            drr.Cells[colIfCompareValue.Name].ReadOnly = false;
                            drr.Cells[colIfOperator.Name].ReadOnly = false;
                            drr.Cells[colIfGoto.Name].ReadOnly = false;
                        }
                        else
                        {
                            drr.Cells[colIfCompareValue.Name].ReadOnly = true;
                            drr.Cells[colIfOperator.Name].ReadOnly = true;
                            drr.Cells[colIfGoto.Name].ReadOnly = true;
                        }
                    }
                    // The function cell can be edited only on line and AnodeAgingOR rows while
                    // editing is enabled.
                    if (_enableEdit && (readType == ConditionStep.type.line || readType == ConditionStep.type.AnodeAgingOR))
                    {
                        drr.Cells[colIfFunc.Name].ReadOnly = false;
                    }
                    else
                    {
                        drr.Cells[colIfFunc.Name].ReadOnly = true;
                    }
                    // The fill cell, which holds the auxiliary channel ID, is editable only for
                    // Run or DlgRun rows, only while editing is enabled, and only when IsBuildTest
                    // is true.
                    if (_enableEdit && (readType == ConditionStep.type.Run || readType == ConditionStep.type.DlgRun))
                    {
                        if (this.IsBuildTest)
                        {
                            drr.Cells[colIfFill.Name].ReadOnly = false;
                        }
                        else
                        {

                            drr.Cells[colIfFill.Name].ReadOnly = true;
                        }
                    }
                    else
                    {
                        drr.Cells[colIfFill.Name].ReadOnly = true;
                    }

                    // The new type is passed directly because the cell value has not been
                    // committed yet. The headers then match the type just chosen.
                    OnCurrIfCellChanged(nowValue);
                }
            }
        }
        /// <summary>
        /// 当单元格结束编辑值时发生
        /// </summary>
        private void dataGridViewIf_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indices, as for header cells, are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            //Func
            if (e.ColumnIndex == colIfFunc.Index)
            {
                // The last range typed in the random control is copied into the cell before the
                // control is discarded, so bounds set before leaving the cell are kept.
                if (funcRandomCtrl != null)
                {
                    IfFuncationParam val = funcRandomCellEdit.Value as IfFuncationParam;
                    if (val != null)
                    {
                        val.MinValue = funcRandomCtrl.MinValue;
                        val.MaxValue = funcRandomCtrl.MaxValue;
                    }
                    funcRandomCtrl.SelectEventArags -= funcRandomCtrl_SelectEventArags;
                    funcRandomCtrl.TextChanged -= funcRandomCtrl_RangeValueChanged;
                    funcRandomCtrl?.Dispose();
                    funcRandomCtrl = null;
                    dataGridViewIf.EditingPanel.Controls.Clear();
                    // Clearing the flag here is why funcRandomCtrl_SelectEventArags raises it only
                    // after it has cleared CurrentCell.
                    bFuncRandomSelect = false;
                }
                if (funcCellComboBox != null)
                {
                    // The handler is detached before disposal so that a disposed combo box no
                    // longer writes into the grid.
                    funcCellComboBox.SelectedIndexChanged -= funcCellComboBox_SelectedIndexChanged;
                    funcCellComboBox.Dispose();
                    funcCellComboBox = null;
                    if (dataGridViewIf.EditingPanel != null)
                    {
                        dataGridViewIf.EditingPanel.Controls.Clear();
                    }
                }
                // Dropping the edited cell reference means the function handlers work only while a
                // function edit is open.
                if (funcRandomCellEdit != null)
                {
                    funcRandomCellEdit = null;
                }
            }
        }
        /// <summary>
        /// 验证输入值
        /// </summary>
        private void dataGridViewIf_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // When editing is disabled no input is checked, and every value is accepted.
            if (!_enableEdit)
            {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            DataGridViewCell cell = dataGridViewIf.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The check uses the text being typed (EditedFormattedValue) rather than the committed
            // value. An empty entry is always allowed.
            if (cell.EditedFormattedValue == null)
            {
                return;
            }
            string strValue = cell.EditedFormattedValue.ToString();
            if (string.IsNullOrWhiteSpace(strValue))
            {
                return;
            }
            // The row's type comes from the committed value of its type column. A missing value
            // leaves it as None.
            ConditionStep.type type = ConditionStep.type.None;
            if (dataGridViewIf.Rows[e.RowIndex].Cells[colIfValueType.Name].Value != null)
            {
                type = ConditionStep.TextToType(dataGridViewIf.Rows[e.RowIndex].Cells[colIfValueType.Name].Value.ToString());
            }
            //ignore
            if (type == ConditionStep.type.mode || type == ConditionStep.type.endMode || type == ConditionStep.type.SimurlAgingStatus)
            {
                return;
            }
            if (e.ColumnIndex == colIfCompareValue.Index)
            {
                // Every type except the parameter-style ones listed here needs a numeric
                // comparison value. On a failure, e.Cancel keeps the user in the cell after the
                // message.
                if (type != ConditionStep.type.AnodeAging && type != ConditionStep.type.AnodeAgingDif &&
                    type != ConditionStep.type.AnodeAgingOR && type != ConditionStep.type.INet &&
                    type != ConditionStep.type.ocvTest && type != ConditionStep.type.SimRetention &&
                    type != ConditionStep.type.SimPretreatment && type != ConditionStep.type.SimDischarge && !ValueValidate.IsNumber(strValue))
                {
                    MessageBox.Show(Resource.inputFormatErr);
                    e.Cancel = true;
                    return;
                }
                //door && mode && polar
                if ((type == ConditionStep.type.mdoor || type == ConditionStep.type.door || type == ConditionStep.type.modeSwitch || type == ConditionStep.type.polar))
                {
                    // Door, mdoor, modeSwitch and polar accept only the exact text "0" or "1". For
                    // example, "1.0" passes the number check above but is rejected here.
                    if (strValue != "0" && strValue != "1")
                    {
                        MessageBox.Show(Resource.Only0Or1);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else if (e.ColumnIndex == colIfGoto.Index)
            {
                //jump
                if (this.GetJumpType(strValue) == ConditionStep.jumpType.Unknown)
                {
                    MessageBox.Show(Resource.inputFormatErr);
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.ColumnIndex == colIfFill.Index)
            {
                //辅通道id
                if (type == ConditionStep.type.Run || type == ConditionStep.type.DlgRun)
                {
                    // For Run and DlgRun rows the fill value must be an unsigned integer no larger
                    // than 248. For example, "249" is refused with the too-large message and "-1"
                    // with the format message.
                    if (!ValueValidate.IsUInt(strValue))
                    {
                        MessageBox.Show(Resource.inputFormatErr);
                        e.Cancel = true;
                        return;
                    }
                    if (UInt32.Parse(strValue) > 248)
                    {
                        MessageBox.Show(string.Format(Resource1.tooLarge, Resource.auxChlID));
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// 当前活动单元格发送更改时发生
        /// </summary>
        private void dataGridViewIf_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid clears its selection, as
            // funcRandomCtrl_SelectEventArags does, so there is nothing to update.
            if (dataGridViewIf.CurrentCell == null)
            {
                return;
            }
            int rowIndex = dataGridViewIf.CurrentCell.RowIndex;
            int colIndex = dataGridViewIf.CurrentCell.ColumnIndex;
            if (rowIndex < 0 || colIndex < 0)
            {
                return;
            }
            string strType = string.Empty;
            if (dataGridViewIf.Rows[rowIndex].Cells[colIfValueType.Index].Value != null)
            {
                strType = dataGridViewIf.Rows[rowIndex].Cells[colIfValueType.Index].Value.ToString();
            }
            // The headers are column-wide, so they are relabelled for the type of whichever row is
            // current.
            OnCurrIfCellChanged(strType);
        }
        /// <summary>
        /// 当前单元格发送更改时发生
        /// </summary>
        private void OnCurrIfCellChanged(string strType)
        {
            ConditionStep.type type = ConditionStep.TextToType(strType);
            // A unit found in the system configuration for this type takes priority over all the
            // special labels below.
            string strUnit = _sysConfig.SysUnit.GetUnitStr(ConditionStep.UnitType(type));
            if (!string.IsNullOrWhiteSpace(strUnit))
            {
                // With a unit, the header becomes the comparison label followed by the unit in
                // parentheses, and the tooltip is cleared.
                colIfCompareValue.HeaderText = string.Format("{0}({1})", Resource.ComparisonValue, strUnit);
                colIfCompareValue.ToolTipText = "";
            }
            else if (type == ConditionStep.type.door || type == ConditionStep.type.mdoor)
            {
                colIfCompareValue.HeaderText = Resource.ComparisonValue + "(0/1)";
                colIfCompareValue.ToolTipText = "";
            }
            else if (type == ConditionStep.type.modeSwitch)
            {
                colIfCompareValue.HeaderText = string.Format("{0}({1})", Resource.ComparisonValue, Resource.modeOpenClose01);
                colIfCompareValue.ToolTipText = "";
            }
            else if (type == ConditionStep.type.polar)
            {
                colIfCompareValue.HeaderText = string.Format("{0}({1})", Resource.ComparisonValue, Resource.PolarStatus01);
                colIfCompareValue.ToolTipText = "";
            }
            else if (type == ConditionStep.type.mode || type == ConditionStep.type.endMode
                || type == ConditionStep.type.AnodeAgingDif || type == ConditionStep.type.INet
                || type == ConditionStep.type.AnodeAging || type == ConditionStep.type.AnodeAgingOR
                || type == ConditionStep.type.ocvTest || type == ConditionStep.type.SimurlAgingStatus
                || type == ConditionStep.type.SimRetention || type == ConditionStep.type.SimPretreatment || type == ConditionStep.type.SimDischarge)
            {
                // Types whose value is a parameter rather than a number share the generic
                // parameter header.
                colIfCompareValue.HeaderText = Resource.param;
                colIfCompareValue.ToolTipText = "";
            }
            else if (type == ConditionStep.type.ocv || type == ConditionStep.type.acr)
            {
                // ocv and acr append a hint to the header and repeat it as the column tooltip.
                colIfCompareValue.HeaderText = string.Format(Resource.ComparisonValue) + "(" + Resource.ocvAcrTip + ")";
                colIfCompareValue.ToolTipText = Resource.ocvAcrTip;
            }
            else
            {
                colIfCompareValue.HeaderText = string.Format(Resource.ComparisonValue);
                colIfCompareValue.ToolTipText = "";
            }
            // The fill column header describes what the cell holds for this type: an expression,
            // an auxiliary channel ID, or nothing.
            if (type == ConditionStep.type.CanID || type == ConditionStep.type.AnodeAgingOR || type == ConditionStep.type.line)
            {
                colIfFill.HeaderText = Resource.Expression;
            }
            else if (type == ConditionStep.type.Run || type == ConditionStep.type.DlgRun)
            {
                colIfFill.HeaderText = Resource.auxChlID;
            }
            else
            {
                colIfFill.HeaderText = string.Empty;
            }
        }
        /// <summary>
        /// 获取条件跳转值
        /// </summary>
        /// <returns></returns>
        private bool GetIfValue()
        {
            // The list is cleared before conversion, so if the rows fail to convert it stays empty
            // and false is returned.
            _otherValue.ListIf.Clear();
            // The rows are read through GetRows and turned into conditions by the GetIfValue
            // overload. A null result means the grid content could not be converted.
            List<ConditionStep> listif = GetIfValue(GetRows(dataGridViewIf.Rows));
            if (listif == null)
            {
                return false;
            }
            _otherValue.ListIf.AddRange(listif);
            return true;
        }
    }
}
