/*
 * Protection-parameter grid of the other-step form, plus conversion of step-value rows into
 * parameter objects. InitPrtValueCombBox fills the type drop-down with the protection types
 * allowed for this system, step and device, and InitPrtValue loads the step's saved protection
 * parameters into grid rows. While the user edits, the editing-control handler hides types already
 * used in other rows and wires the combo box so that a new type clears the row's values.
 * OnCurrPrtCellChanged runs both on that type change and on every move of the current cell, and
 * sets the column headers and per-cell read-only state for the row's type. Cell validation checks
 * number format, sign, zero and range, and a click below the last row clears the current cell of
 * five grids so pending edits get validated.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 其它工步类型窗口类
    /// </summary>
    public partial class StepOtherView : System.Windows.Forms.Form
    {
        /// <summary>
        /// 获取当前的步次参数容器
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        private List<StepValueParam> GetStepValue(List<DataGridViewRow> rows)
        {
            // Builds one StepValueParam per usable row, in grid order; duplicate types are not
            // filtered, and an empty input list gives an empty result.
            List<StepValueParam> listValue = new List<StepValueParam>();

            foreach (DataGridViewRow row in rows)
            {
                // A row is skipped when either its type cell or its value cell holds null, such as
                // an empty row the user never filled.
                if ((row.Cells[this.colStepValueType.Index].Value == null) || (row.Cells[this.colStepValue.Index].Value == null))
                {
                    continue;
                }

                // Type cells with only whitespace are skipped before parsing, so TextToType only
                // sees non-blank display text.
                string strValueType = row.Cells[this.colStepValueType.Index].Value.ToString();
                if (string.IsNullOrWhiteSpace(strValueType))
                {
                    continue;
                }

                StepValueParam stepvalue = new StepValueParam();
                // The cell holds the display text produced by SysStepLimit.Text, so TextToType
                // turns it back into the enum value that is stored.
                stepvalue.Type = Common.SysStepLimit.TextToType(strValueType);

                //无效参数则不处理
                if (stepvalue.Type == Common.SysStepLimit.type.None)
                {
                    continue;
                }

                // For these types the cell's value object is kept as-is in Value2, with no string
                // conversion and no blank check. Every other type goes through the else branch,
                // which stores trimmed-check text in Value.
                if (    stepvalue.Type == Common.SysStepLimit.type.SMB2
                     || stepvalue.Type == Common.SysStepLimit.type.SMB3
                     || stepvalue.Type == Common.SysStepLimit.type.SMB3_2
                     || stepvalue.Type == Common.SysStepLimit.type.MIV3
                     || stepvalue.Type == Common.SysStepLimit.type.MIV3_2
                     || stepvalue.Type == Common.SysStepLimit.type.MI4
                     || stepvalue.Type == Common.SysStepLimit.type.MI4_2
                     || stepvalue.Type == Common.SysStepLimit.type.MOV3
                     || stepvalue.Type == Common.SysStepLimit.type.MOV3_2
                     || stepvalue.Type == Common.SysStepLimit.type.MO4
                     || stepvalue.Type == Common.SysStepLimit.type.MO4_2
                     || stepvalue.Type == Common.SysStepLimit.type.DBC_Bits)
                {
                    stepvalue.Value2 = row.Cells[this.colStepValue.Index].Value;
                }
                else
                {
                    //步次属性参数无效数据统一由此处理
                    string strValue = row.Cells[this.colStepValue.Index].Value.ToString();
                    // A value cell that is blank as text drops the whole row, so a type chosen
                    // without a value is not saved.
                    if (string.IsNullOrWhiteSpace(strValue))
                    {
                        continue;
                    }

                    stepvalue.Value = strValue;
                }

                // Only rows that passed every check reach here, each with exactly one of Value or
                // Value2 filled.
                listValue.Add(stepvalue);
            }

            return listValue;
        }

         /// <summary>
        /// 在单元格编辑模式下，点击空白区域，让单元格焦点消失自动Validate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            // Can serve any grid, because the grid comes from sender rather than from a fixed
            // field.
            try
            {
                DataGridView gridView = sender as DataGridView;
                if (gridView == null)
                {
                    return;
                }

                // An empty grid has no last row to measure, so the click is ignored.
                if (gridView.RowCount > 0)
                {
                    // When the last row is not on screen the rectangle comes back empty and Bottom
                    // is 0, so the check below ignores the click. Example: last row bottom at 120
                    // px, click at Y=200 → the click is in the blank area under the rows.
                    Rectangle rangle = gridView.GetRowDisplayRectangle(gridView.RowCount - 1, false); //无垂直滚动条情况下,为0
                    // Clicks on or above the last row are left to the grid's normal handling.
                    if (rangle.Bottom > 0 && e.Y > rangle.Bottom)
                    {
                        //在编辑模式下，点击空白区域，让单元格焦点消失自动Validate

                        this.dataGridViewLoseFouse();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are only logged, so a failing click never reaches the user.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Setting CurrentCell to null makes each grid end its edit and run its validation, which
        /// is what commits or rejects pending input.
        /// </summary>
        private void dataGridViewLoseFouse()
        {
            try
            {
                // The grids are cleared in this order. An exception from one of them ends the
                // sequence in the empty catch, and the grids after it keep their current cell.
                this.dataGridViewStepValue.CurrentCell = null;
                this.dataGridViewProtect.CurrentCell = null;
                this.dataGridViewIf.CurrentCell = null;
                this.dataGridViewOtherDBC.CurrentCell = null;
                this.dataGridViewSmbus.CurrentCell = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 初始化信息都显示下拉组合框
        /// </summary>
        private void InitPrtValueCombBox()
        {
            // Only the combo-box column named like colPrtType is rebuilt; every other column is
            // passed over.
            foreach (DataGridViewColumn column in this.dataGridViewProtect.Columns)
            {
                DataGridViewComboBoxColumn _column = column as DataGridViewComboBoxColumn;
                if (_column == null)
                {
                    continue;
                }

                if (_column.Name != this.colPrtType.Name)
                {
                    continue;
                }

                // Items are cleared first, so calling this again rebuilds the list instead of
                // appending duplicates.
                _column.Items.Clear();

                Common.SysStepLimit.type[] pType = Common.SysStepLimit.AllPrtType;     //保护类型
                // In SELSALIO start mode the SELSALIO type list replaces the full list; the system
                // mask and step filter below still apply to whichever list is used.
                if(_sysConfig.sysSet.StartModee == SystemSet.StartMode.LG)
                {
                    pType = Common.SysStepLimit.LgPrtType;
                }

                // Filters run in this order: types masked in the system settings, then the Depdv
                // special case, then the step/device visibility rule. A type must pass all three
                // to be listed.
                foreach (SysStepLimit.type type in pType)
                {
                    //去掉系统配置中屏蔽的保护功能
                    if (_sysConfig.sysSet.ListSysStepLimit.Contains(type))
                    {
                        continue;
                    }

                    //若无line参数设置，则去掉Depdv保护功能
                    //用参数中是否存在该降额来防止二次编辑出错。
                    if (type == SysStepLimit.type.Depdv && _listStepRange.Count <= 0 && _enableEdit)
                    {
                        bool isWork = false;
                        // The loop does not stop at the first match. Any Depdv entry in
                        // ListStepPrt is enough to set isWork.
                        foreach (StepPrtParam prtParam in _otherValue.ListStepPrt)
                        {
                            if (prtParam.Type == SysStepLimit.type.Depdv)
                            {
                                isWork = true;
                            }
                        }
                        if (!isWork)
                        {
                            continue;
                        }
                    }

                    //filter by business type
                    if (!SysStepLimit.IsVisableInStep(type, _stepType, _devType))
                    {
                        continue;
                    }

                    // Items are display text; every other handler turns them back into types with
                    // TextToType.
                    _column.Items.Add(SysStepLimit.Text(type));
                }
            }
        }

        /// <summary>
        /// 初始化此项参数信息
        /// </summary>
        private void InitPrtValue()
        {
            // Creates one grid row per saved protection parameter, in the order of ListStepPrt.
            foreach (StepPrtParam param in this._otherValue.ListStepPrt)
            {
                //Plus设备不显示充电电压参数
                if (   Common.DevType.IsPlus(_devType)
                    && param.Type == SysStepLimit.type.MC)
                {
                    // On Plus devices an MC parameter gets no row. Because GetStepValue-style
                    // saving reads rows, such a parameter is not shown or edited here.
                    continue;
                }

                // The grid keeps its new-record row last, so the row just added sits at RowCount -
                // 2. This index depends on that placeholder row being present.
                this.dataGridViewProtect.Rows.Add();
                DataGridViewRow row = this.dataGridViewProtect.Rows[this.dataGridViewProtect.RowCount - 2];
                row.Cells[this.colPrtType.Name].Value = SysStepLimit.Text(param.Type);

                // These single-value types keep their value in Value3 but show it in the first
                // value column, which OnCurrPrtCellChanged labels as the value. For example, a
                // Finish parameter's Value3 appears under colPrtValue1.
                if (param.Type == SysStepLimit.type.Finish || param.Type == SysStepLimit.type.Rest
                     || param.Type == SysStepLimit.type.SwPump || param.Type == SysStepLimit.type.Fire
                     || param.Type == SysStepLimit.type.Tvdvy || param.Type == SysStepLimit.type.AhcDis
                     || param.Type == SysStepLimit.type.DeptwAhc || param.Type == SysStepLimit.type.RateEndChg)
                {
                    row.Cells[this.colPrtValue1.Name].Value = param.Value3;
                }
                else if (param.Type == SysStepLimit.type.DI)
                {
                    // DI uses the same Value3-in-column-1 layout as the types above.
                    row.Cells[this.colPrtValue1.Name].Value = param.Value3;
                }
                else if (param.Type == SysStepLimit.type.PrtContinueTime)
                {
                    // PrtContinueTime also shows its Value3 in the first value column.
                    row.Cells[this.colPrtValue1.Name].Value = param.Value3;
                }
                else
                {
                    // All remaining types map Value1, Value2 and Value3 straight onto the three
                    // value columns.
                    row.Cells[this.colPrtValue1.Name].Value = param.Value1;
                    row.Cells[this.colPrtValue2.Name].Value = param.Value2;
                    row.Cells[this.colPrtValue3.Name].Value = param.Value3;
                }
            }

            // In view-only mode the whole grid is locked after loading, which overrides any
            // per-cell ReadOnly set later.
            if (!this._enableEdit)
            {
                this.dataGridViewProtect.ReadOnly = true;
            }
        }

        #region 保护参数值下拉组合框设置

        /// <summary>
        /// Configures the editor control just before a protection cell enters edit mode. The type
        /// column and the first value column are handled differently.
        /// </summary>
        private void dataGridViewPrt_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                //组合框设置
                if (this.colPrtType.Index == this.dataGridViewProtect.CurrentCell.ColumnIndex)
                {
                    if (!(this.dataGridViewProtect.CurrentCell is DataGridViewComboBoxCell))
                    {
                        return;
                    }

                    // For a combo-box cell the editing control is a ComboBox, so this cast holds
                    // once the cell-type check above has passed.
                    ComboBox cb = (ComboBox)e.Control;

                    //防止重复选择
                    foreach (DataGridViewRow rowPrt in this.dataGridViewProtect.Rows)
                    {
                        // Rows with no type yet and the row being edited are skipped, so the
                        // current row keeps its own type in the list.
                        if (rowPrt.Cells[colPrtType.Name].Value == null)
                        {
                            continue;
                        }

                        if (rowPrt.Index == this.dataGridViewProtect.CurrentCell.RowIndex)
                        {
                            continue;
                        }

                        string str = rowPrt.Cells[colPrtType.Name].Value.ToString();
                        if (!string.IsNullOrWhiteSpace(str))
                        {
                            // Every type already used in another row is removed from this editor's
                            // list, so the user cannot pick the same protection type twice.
                            cb.Items.Remove(str);
                        }
                    }

                    //增加类型索引改变显示事件
                    cb.SelectedIndexChanged -= new EventHandler(PrtComboBox_SelectedIndexChanged);
                    // The grid reuses its editing control. Removing the handler before adding it
                    // keeps exactly one subscription however many times editing starts.
                    cb.SelectedIndexChanged += new EventHandler(PrtComboBox_SelectedIndexChanged);
                }
                //输入框设置
                else if (this.colPrtValue1.Index == this.dataGridViewProtect.CurrentCell.ColumnIndex)//在初始化输入框时就要设置能否输入
                {
                    if (!(e.Control is CommonCtrl.LimitTextBox))
                    {
                        return;
                    }

                    // The row's type text decides the input rules. A row with no type makes
                    // ToString throw, and the catch below only logs it.
                    CommonCtrl.LimitTextBox lTxt = (CommonCtrl.LimitTextBox)e.Control;
                    SysStepLimit.type limitType = SysStepLimit.TextToType(this.dataGridViewProtect.Rows[this.dataGridViewProtect.CurrentCell.RowIndex].Cells[this.colPrtType.Name].Value.ToString());

                    //默认为非法输入类型
                    if (limitType == SysStepLimit.type.LogName)
                    {
                        // Both branches start from InvalideInput and differ only in length: 50
                        // characters for LogName and 7 for everything else, matching the column
                        // limits set in OnCurrPrtCellChanged.
                        lTxt.TextInputType = CommonCtrl.LimitTextBox.InputType.InvalideInput;

                        lTxt.MaxLength = 50;
                    }
                    else
                    {
                        lTxt.TextInputType = CommonCtrl.LimitTextBox.InputType.InvalideInput;
                        lTxt.MaxLength = 7;
                    }
                    // Only Tvdvt and RecordTime are switched to numeric input with bounds 0 to
                    // 655.35. Every other type keeps the InvalideInput setting chosen above.
                    switch (limitType)
                    {
                        case SysStepLimit.type.Tvdvt:        //电压值时间
                        case SysStepLimit.type.RecordTime:   //温度检测时间
                            {
                                lTxt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                                lTxt.Max = 655.35;
                                lTxt.Min = 0;
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception during setup is logged and the editor is shown as configured up to
                // that point.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the shared combo-box editor whenever its selection changes, before the choice is
        /// committed to the cell.
        /// </summary>
        private void PrtComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //在索引改变后再改变单元格的类型
            ComboBox cb = (ComboBox)sender;
            int nColumn = this.dataGridViewProtect.CurrentCell.ColumnIndex;
            int nRow = this.dataGridViewProtect.CurrentCell.RowIndex;

            // The editor can stay subscribed after the current cell moves, so the handler returns
            // unless the current cell is in the type column.
            if (this.colPrtType.Name != this.dataGridViewProtect.Columns[nColumn].Name)
            {
                return;
            }

            string strType = cb.Text;
            string strPreType = string.Empty;
            // CurrentCell.Value still holds the committed, previous type while cb.Text holds the
            // new selection. An empty cell compares as an empty string.
            if (this.dataGridViewProtect.CurrentCell.Value != null)
            {
                strPreType = this.dataGridViewProtect.CurrentCell.Value.ToString();
            }

            //ComboBox发生索引改变触发本处理
            if (strType != strPreType)
            {
                // The old values belong to the previous type and would be misread under the new
                // one. Example: switching a row from one type to another empties all three value
                // cells.
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].Value = null;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].Value = null;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].Value = null;

                // Headers and read-only state are refreshed at once for the newly chosen type, not
                // only when the current cell moves.
                this.OnCurrPrtCellChanged(strType, nRow);
            }
        }

        #endregion

        #region 保护参数输入值合法性验证

        /// <summary>
        /// 检测有限制的值是否有效;
        /// 添加非法输入验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewPrt_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Checks a protection cell's edited text before it is committed; setting e.Cancel
            // keeps the user in the cell.
            try
            {
                // In view-only mode nothing is validated.
                if (!this._enableEdit)
                {
                    return;
                }
                // Negative indexes come from header cells and are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Cells of rows without a type are accepted without checks.
                if (this.dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtType.Name].Value == null)
                {
                    return;
                }

                SysStepLimit.type eType = SysStepLimit.TextToType(this.dataGridViewProtect.Rows[e.RowIndex].Cells[this.colPrtType.Name].Value.ToString());

                // These types skip every check. Their value cells are made read-only in
                // OnCurrPrtCellChanged, and LogName holds free text rather than a number.
                if (eType == SysStepLimit.type.Rest ||
                    eType == SysStepLimit.type.Finish ||
                    eType == SysStepLimit.type.SwPump ||
                    eType == SysStepLimit.type.Fire ||
                    eType == SysStepLimit.type.Tvdvy ||
                    eType == SysStepLimit.type.AhcDis ||
                    eType == SysStepLimit.type.DeptwAhc ||
                    eType == SysStepLimit.type.LogName ||
                    eType == SysStepLimit.type.RateEndChg ||
                    eType == SysStepLimit.type.PrtContinueTime)
                {
                    return;
                }

                DataGridViewCell cell = this.dataGridViewProtect.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // EditedFormattedValue is the text in the editor, not the committed value, so the
                // new input is what gets checked.
                if (cell.EditedFormattedValue == null)
                {
                    return;
                }

                string strNewValue = cell.EditedFormattedValue.ToString();
                // Blank input is accepted, and GetStepValue later drops such rows.
                if (string.IsNullOrWhiteSpace(strNewValue))
                {
                    return;
                }

                //添加负数和range验证
                if (e.ColumnIndex == this.colPrtValue1.Index
                    || e.ColumnIndex == this.colPrtValue2.Index
                    || e.ColumnIndex == this.colPrtValue3.Index)
                {
                    //非法输入，无条件返回错误
                    if (!Common.ValueValidate.IsNumber(strNewValue))
                    {
                        MessageBox.Show(Common.Resource.Resource.inputFormatErr);
                        e.Cancel = true;
                    }

                    // Values for these types must not be negative. Example: "-1" for MC shows the
                    // negative-value message and cancels the edit.
                    if (   eType == SysStepLimit.type.AhTimeChg//充电电流(AhtimeChg)
                        || eType == SysStepLimit.type.AhcChg//充电容量(AhcChg)
                        || eType == SysStepLimit.type.AvgChg//充电均值(AvgChg)
                        || eType == SysStepLimit.type.MC//充电电压(Mc)
                        || eType == SysStepLimit.type.Rc//充电内阻(Rc)
                        || eType == SysStepLimit.type.AhTimeDis//放电电流(AhtimeDis)
                        || eType == SysStepLimit.type.AvgDis//放电均值(AvgDis)
                        || eType == SysStepLimit.type.Rd//放电内阻(Rd)
                        || eType == SysStepLimit.type.DepdvAhc//Depdv(AhcDepdv)
                        || eType == SysStepLimit.type.DepdvCurr//DepdvCurr(CurrDepdv)
                        || eType == SysStepLimit.type.RateChg//充电倍率(RateChg)
                        || eType == SysStepLimit.type.RE//充电截止电阻
                        || eType == SysStepLimit.type.VarVre//充电末压波动(VarVre)
                        || eType == SysStepLimit.type.StartDelay
                        || eType == SysStepLimit.type.ChgwAhc//充电安时(ChgwAhc)
                        || eType == SysStepLimit.type.ChgwVol//充电电量(ChgwVol)
                        || eType == SysStepLimit.type.DeptwVol//放电电量(DeptwVol)
                        || eType == SysStepLimit.type.Last_RateCyc//最近x次循环均倍率校正(cycle)(Last_Ratecyc)
                        || eType == SysStepLimit.type.Tvdayt
                        || eType == SysStepLimit.type.Tvdvt
                        || eType == SysStepLimit.type.RecordTime//温度检测时间(RecordTime) 
                        || eType == SysStepLimit.type.BatCurr//电池电流切换(Batcurr)
                        || eType == SysStepLimit.type.TemUp)//温升比较值(TemUp)
                    {
                        // A text that fails to parse leaves dTmp at 0, which passes this check.
                        double dTmp = 0;
                        double.TryParse(strNewValue, out dTmp);

                        //值不能小于0
                        if (dTmp < 0)
                        {
                            MessageBox.Show(Common.Resource.Resource.canNotSetNegative);
                            e.Cancel = true;
                        }
                    }

                    // AhTimeChg and MC also reject zero. Example: "0" passes the negative check
                    // above but is stopped here.
                    if (eType == SysStepLimit.type.AhTimeChg || eType == SysStepLimit.type.MC)
                    {
                        double dTmp = 0;
                        double.TryParse(strNewValue, out dTmp);

                        //值不能为0
                        if (Common.BTS.IsZero(dTmp))
                        {
                            MessageBox.Show(Common.Resource.Resource.CannotBe0);
                            e.Cancel = true;
                        }
                    }
                }

                // The range check runs only when the earlier checks passed. It is outside the
                // column test, so it also applies to a non-blank edit in any other column of a
                // typed row, including the type column.
                if (!e.Cancel)
                {
                    //range验证
                    e.Cancel = !this.CheckRange(cell, this._stepType, eType);
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged, and e.Cancel keeps whatever value it had when the
                // exception occurred.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        #region 保护参数类型值改变

        /// <summary>
        /// Fires on every move of the current cell, including the move to null made by
        /// dataGridViewLoseFouse, which the null check filters out.
        /// </summary>
        private void dataGridViewPrt_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewProtect.CurrentCell == null)
            {
                return;
            }

            int nRow = this.dataGridViewProtect.CurrentCell.RowIndex;
            int nColumn = this.dataGridViewProtect.CurrentCell.ColumnIndex;
            // A negative index means no real cell is current, so nothing is changed.
            if (nRow < 0 || nColumn < 0)
            {
                return;
            }

            string strType = string.Empty;
            // A row with no type passes an empty string, and OnCurrPrtCellChanged lays the row out
            // for whatever type that text maps to.
            if (this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtType.Index].Value != null)
            {
                strType = this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtType.Index].Value.ToString();
            }

            this.OnCurrPrtCellChanged(strType, nRow);
        }

        /// <summary>
        /// Value-column headers are column-wide, so they always describe the current row's type.
        /// ReadOnly is set per cell of row nRow. Cells are only unlocked when _enableEdit is true,
        /// but they are locked regardless of it.
        /// </summary>
        private void OnCurrPrtCellChanged(string strType, int nRow)
        {
            Common.SysStepLimit.type eType = SysStepLimit.TextToType(strType);
            // In developer mode the type header also shows the mapping returned by GetMap for the
            // current type.
            if (TestSimuIni.IsDeveloperMode())
            {
                this.colPrtType.HeaderText = Common.Resource.Resource.param + SysStepLimit.GetMap(eType);
            }

            // The column limits here mirror the editor limits set in
            // dataGridViewPrt_EditingControlShowing: 50 characters, with ChDoubleLen set, for
            // LogName, and 7 otherwise.
            if (eType == SysStepLimit.type.LogName)
            {
                colPrtValue1.MaxInputLength = 50;
                this.colPrtValue1.ChDoubleLen = true;
            }
            else
            {
                colPrtValue1.MaxInputLength = 7;
                this.colPrtValue1.ChDoubleLen = false;
            }

            string strUnit = string.Empty;

            // StartDelay uses two inputs: a time in column 1 and a voltage in column 2, each
            // labelled with the unit configured in the system settings.
            if (eType == SysStepLimit.type.StartDelay)
            {
                strUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Time);
                this.colPrtValue1.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.testTime, strUnit);

                strUnit = _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt);
                this.colPrtValue2.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.voltValue, strUnit);
                if (this._enableEdit)
                {
                    this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = false;
                    this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = false;
                }
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue3.HeaderText = "";
            }
            else if (eType == SysStepLimit.type.DI)
            {
                // DI rows are fully read-only and all three headers are blank.
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = "";
                this.colPrtValue2.HeaderText = "";
                this.colPrtValue3.HeaderText = "";
            }
            else if (eType == SysStepLimit.type.Depdv)
            {
                // Depdv rows are read-only, and only column 1 is labelled, with the unit from the
                // type's unit category.
                strUnit = _sysConfig.SysUnit.GetUnitStr(SysStepLimit.UnitType(eType));
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.value, strUnit);
                this.colPrtValue2.HeaderText = "";
                this.colPrtValue3.HeaderText = "";
            }
            else if (eType == SysStepLimit.type.SwPump 
                || eType == SysStepLimit.type.Fire)
            {
                // SwPump and Fire rows are read-only and show a plain value header without a unit.
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = Common.Resource.Resource.value;
                this.colPrtValue2.HeaderText = "";
                this.colPrtValue3.HeaderText = "";
            }
            else if (eType == SysStepLimit.type.Rest || eType == SysStepLimit.type.AhcDis || eType == SysStepLimit.type.Finish   //放电容量、休眠、完成 不可编辑
                || eType == SysStepLimit.type.DeptwAhc || eType == SysStepLimit.type.Tvdvy || eType == SysStepLimit.type.RateEndChg)
            {
                // These types keep one fixed value, shown in column 1 by InitPrtValue, and none of
                // their cells can be edited.
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = string.Format("{0}", Common.Resource.Resource.value);
                this.colPrtValue2.HeaderText = "";
                this.colPrtValue3.HeaderText = "";
            }
            else if (eType == SysStepLimit.type.LogName) //日志命名
            {
                // For LogName only column 1 is editable, as free text. It is not unlocked in
                // view-only mode only because InitPrtValue already made the whole grid read-only.
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = false;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = Common.Resource.Resource.value;
                this.colPrtValue2.HeaderText = "";
                this.colPrtValue3.HeaderText = "";
            }
            else if (eType == SysStepLimit.type.None)
            {
                // A type that does not resolve locks all three value cells but still labels each
                // column as a value.
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = string.Format("{0}", Common.Resource.Resource.value);
                this.colPrtValue2.HeaderText = string.Format("{0}", Common.Resource.Resource.value);
                this.colPrtValue3.HeaderText = string.Format("{0}", Common.Resource.Resource.value);
            }
            else if (eType == SysStepLimit.type.PrtContinueTime)
            {
                // PrtContinueTime is read-only, and column 1 carries the cycle-IR header.
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = string.Format("{0}", Common.Resource.Resource.cycleIR);
                this.colPrtValue2.HeaderText = string.Empty;
                this.colPrtValue3.HeaderText = string.Empty;
            }
            else if (eType == SysStepLimit.type.ProtectTemDecrease)
            {
                // ProtectTemDecrease takes a temperature difference in column 1 and a time
                // interval in column 2, each with its configured unit.
                if (this._enableEdit)
                {
                    this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = false;
                    this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = false;
                }
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.diffTemp, _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Temp));
                this.colPrtValue2.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.timeInterval, _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Time));
                this.colPrtValue3.HeaderText = "";
            }
            else if (eType == SysStepLimit.type.Tvdayt)
            {
                // Tvdayt takes a time in column 1 and a voltage change in column 2.
                if (this._enableEdit)
                {
                    this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = false;
                    this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = false;
                }
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
                this.colPrtValue1.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.time, _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Time));
                this.colPrtValue2.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.voltVariation, _sysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt));
                this.colPrtValue3.HeaderText = "";
            }
            else
            {
                // Every other type has one editable value whose header gets the type's unit.
                // Example: a unit text "V" gives "value(V)", while a blank unit leaves the plain
                // value header with no parentheses.
                strUnit = _sysConfig.SysUnit.GetUnitStr(SysStepLimit.UnitType(eType));
                if (!string.IsNullOrWhiteSpace(strUnit))
                {
                    this.colPrtValue1.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.value, strUnit);
                    this.colPrtValue2.HeaderText = "";
                    this.colPrtValue3.HeaderText = "";
                }
                else
                {
                    this.colPrtValue1.HeaderText = Common.Resource.Resource.value;
                    this.colPrtValue2.HeaderText = "";
                    this.colPrtValue3.HeaderText = "";
                }

                // Only column 1 can be unlocked for these types. Columns 2 and 3 are locked even
                // though InitPrtValue may have filled them from Value2 and Value3.
                if (this._enableEdit)
                {
                    this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue1.Index].ReadOnly = false;
                }
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue2.Index].ReadOnly = true;
                this.dataGridViewProtect.Rows[nRow].Cells[this.colPrtValue3.Index].ReadOnly = true;
            }
        }

        #endregion
    }
}
