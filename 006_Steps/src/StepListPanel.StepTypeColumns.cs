/*
 * Keeps the step grid consistent when a row's step type changes. When the editing combo box picks
 * a new type, the row's cells that do not apply to that type are cleared, and the combo items are
 * drawn in colors chosen by their type. OnStepChange runs after a cell value changes: it recolors
 * and renumbers the rows, and keeps _stepList in step with the grid. When the last step is edited,
 * it also writes END into the next row and can grow the grid by 50 rows. The columns carry their
 * SysStepLimit.type through IStepColumn, so the handlers can tell which parameter each column
 * holds.
 */
namespace Steps
{
    #region Includes

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Common;

    using CommonCtrl;

    #endregion

    public partial class StepListPanel : Panel
    {
        /// <summary>
        /// Acts only when the current cell is in the step-type column. It scans columns from index
        /// 2 onward, and each of those columns must implement IStepColumn, or the cast throws.
        /// </summary>
        private void OnStepTypeComboBoxIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = ((ComboBox)sender);
            int nColumnNo = dataGridView1.CurrentCell.ColumnIndex;
            int i = dataGridView1.CurrentCell.RowIndex;

            // 如果改变了步骤类型
            if (SysStepLimit.Text(SysStepLimit.type.StepType) == dataGridView1.Columns[nColumnNo].Name)
            {
                // Cells are cleared only when the chosen text differs from the value already in
                // the cell, so choosing the same type again keeps the row's parameters.
                if (c.Text != Convert.ToString(dataGridView1.CurrentCell.Value))
                {
                    StepType.type nType = StepType.GetStepType(c.Text);
                    for (int nCol = 2; nCol < dataGridView1.Columns.Count; nCol++)
                    {
                        SysStepLimit.type type = ((IStepColumn)dataGridView1.Columns[nCol]).T;
                        if (type == SysStepLimit.type.OtherValue)
                        {
                            // 根据步骤类型不同来显示"其他"列的值
                            OtherValue v = dataGridView1.Rows[i].Cells[nCol].Value as OtherValue;
                            if (v != null)
                            {
                                // The OtherValue object in the cell is kept and its lists are
                                // emptied. Of its protection entries, only those still visible for
                                // the new step type and device survive.
                                v.ListStepValue.Clear();
                                v.ListDBC.Clear();
                                v.ListSmbusCnd.Clear();
                                v.AtlPrt = null;
                                List<StepPrtParam> newListPrt = new List<StepPrtParam>();
                                foreach (StepPrtParam prtParam in v.ListStepPrt)
                                {
                                    if (SysStepLimit.IsVisableInStep(prtParam.Type, nType, _devType))
                                    {
                                        newListPrt.Add(prtParam);
                                    }
                                }
                                v.ListStepPrt = newListPrt; // 不在步骤内的PRT自动删除
                                SetOtherValueDisplay(dataGridView1.Rows[i].Cells[nCol], v);
                            }
                        }
                        else if (type == SysStepLimit.type.RCD)
                        {
                            // The RCD cell is always emptied on a type change, whatever the new
                            // type is.
                            dataGridView1.Rows[i].Cells[nCol].Value = null;
                            dataGridView1.Rows[i].Cells[nCol].ToolTipText = string.Empty;
                        }
                        else if (!SysStepLimit.AllPrtType.Contains(type) || !SysStepLimit.IsVisableInStep(type, nType, _devType))
                        {
                            dataGridView1.Rows[i].Cells[nCol].Value = null;
                            dataGridView1.Rows[i].Cells[nCol].ToolTipText = string.Empty;
                        }
                    }
                }
                // This check sits outside the text-changed test, so every pick of the control
                // type, even a repeat, resets the row to a default ADD_BIG_LOG_LINE control step.
                if (c.Text.Equals(this.Text(Common.StepType.type.Ctrl)))
                {
                    ControlStep s = new ControlStep();
                    s.ControlType = ControlStep.CtrlType.ADD_BIG_LOG_LINE;
                    SetCtrlValueDisplay(s, i);
                }
            }
        }

        /// <summary>
        /// Owner-draw handler for the editing combo box. e.Index is negative when there is no item
        /// to draw, so nothing is painted then.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;    // 区分第1行数据和其他行数据
            }
            int nColumnNo = dataGridView1.CurrentCell.ColumnIndex;

            if (SysStepLimit.Text(SysStepLimit.type.StepType) == dataGridView1.Columns[nColumnNo].Name)
            {
                if (_colStepName == null)
                {
                    return;
                }
                // The item text comes from the column's Items list, not from the sender combo, so
                // e.Index must line up with that list.
                string strStepName = _colStepName.Items[e.Index].ToString();
                StepType.type nCurStepType = GetStepType(strStepName);
                // Despite its name, this color is used for the text. The background is always
                // filled white.
                Color backColor = GetForeColor(nCurStepType);
                Font font = null;
                if (dataGridView1.RowsDefaultCellStyle.Font != null)
                {
                    font = dataGridView1.RowsDefaultCellStyle.Font;
                }
                else
                {
                    font = Font;
                }
                e.Graphics.FillRectangle(new SolidBrush(Color.White), e.Bounds);
                e.Graphics.DrawString(strStepName, font,
                    new SolidBrush(backColor),
                    new Rectangle(e.Bounds.X, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height - 4));
            }
            else if (SysStepLimit.Text(SysStepLimit.type.TimeGoto) == dataGridView1.Columns[nColumnNo].Name)
            {
                if (_colTimeGoTo == null)
                {
                    return;
                }
                string strStepName = _colTimeGoTo.Items[e.Index].ToString();
                StepType.type nCurStepType = GetStepType(strStepName);
                Color backColor = GetForeColor(nCurStepType);
                Font font = null;
                if (dataGridView1.RowsDefaultCellStyle.Font != null)
                {
                    font = dataGridView1.RowsDefaultCellStyle.Font;
                }
                else
                {
                    font = Font;
                }
                e.Graphics.FillRectangle(new SolidBrush(Color.White), e.Bounds);
                e.Graphics.DrawString(strStepName, font,
                    new SolidBrush(backColor),
                    new Rectangle(e.Bounds.X, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height - 4));
            }

            if (e.Index >= 0)
            {
                Rectangle br = e.Bounds;
                // The box is inset by one pixel. A focused item gets a blue border, and the white
                // border paints over a focus border drawn earlier.
                br.Inflate(-1, -1);
                if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                {
                    e.Graphics.DrawRectangle(Pens.Blue, br);
                }
                else
                {
                    e.Graphics.DrawRectangle(Pens.White, br);
                }
            }
        }

        // 每一行单元格列的定义
        private interface IStepColumn
        {
            /// <summary>
            /// Tells which parameter a column holds. OnStepTypeComboBoxIndexChanged reads it to
            /// decide whether to keep or clear each cell.
            /// </summary>
            SysStepLimit.type T
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Combo box grid column that carries its parameter type in T.
        /// </summary>
        public class ComboBoxColumn : DataGridViewComboBoxColumn, IStepColumn
        {
            #region IStepColumn 成员
            SysStepLimit.type _type;
            public virtual SysStepLimit.type T
            {
                get
                {
                    return _type;
                }
                set
                {
                    _type = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Text grid column with the same T tag, built on the limited text box column.
        /// </summary>
        public class TextColumn : DataGridViewLimitTextBoxColumn, IStepColumn
        {
            #region IStepColumn 成员
            SysStepLimit.type _type;
            public virtual SysStepLimit.type T
            {
                get
                {
                    return _type;
                }
                set
                {
                    _type = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Wraps a Step so it can be shown by its Remark. ToString returns an empty string when
        /// Step is null.
        /// </summary>
        [Serializable]
        public class SubStepParam
        {
            public Common.Step Step
            {
                get;
                set;
            }

            public override string ToString()
            {
                if (Step != null)
                {
                    return Step.Remark;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Presets the step-type cell before editing. It rewrites the cell when the row's type is
        /// not in _allStepType, or when the row is the last step row. Rows at or past MaxStepCount
        /// get END; earlier rows get Listen.
        /// </summary>
        private void BeginEditStepType(int nRow)
        {
            StepType.type stepType = GetStepType(nRow);
            if (!(_allStepType.Contains(stepType) && (nRow != GetStepCount() - 1)))
            {
                if (nRow >= Common.Step.MaxStepCount(_devType))
                {
                    dataGridView1.Rows[nRow].Cells[SysStepLimit.Text(SysStepLimit.type.StepType)].Value = this.Text(StepType.type.END);
                }
                else
                {
                    dataGridView1.Rows[nRow].Cells[SysStepLimit.Text(SysStepLimit.type.StepType)].Value = this.Text(StepType.type.Listen);
                }
            }
            return;
        }


        /// <summary>
        /// Ignored while _isLoading is set, so bulk loading does not trigger renumbering or row
        /// appends for every cell.
        /// </summary>
        private void OnStepChange(object sender, DataGridViewCellEventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            InitStepBackgroundColor(e.RowIndex, GetStepCount());
            RefreshStepID();
            int nCurrStep = GetStepID(e.RowIndex, true);


            StepType.type nStepType = GetZwjStepType(e.RowIndex);
            // 最后一行，不可以是其他
            if (e.RowIndex >= Common.Step.MaxStepCount(_devType))
            {
                // A row at or past the device's maximum step count whose next row is Err (empty)
                // is forced to END, so the list ends within the limit.
                StepType.type nNextType = GetZwjStepType(e.RowIndex + 1);
                if (nStepType != StepType.type.END && nNextType == StepType.type.Err)
                {
                    dataGridView1.Rows[e.RowIndex].Cells[SysStepLimit.Text(SysStepLimit.type.StepType)].Value = this.Text(StepType.type.END);
                }
            }


            if (nStepType != StepType.type.Err)
            {
                // The grid step number maps onto _stepList by one-based index. For example, with 3
                // items and nCurrStep 4, a new StepItem is appended; with nCurrStep 2, item 1's
                // type is updated. Either way, StepID is then set to the step number, truncated to
                // a byte.
                if (nCurrStep == _stepList.Count + 1)
                {
                    _stepList.Add(new StepItem(nStepType));
                }
                else if (nCurrStep <= _stepList.Count && nCurrStep > 0)
                {
                    _stepList[nCurrStep - 1].StepTypee = nStepType;
                }
                _stepList[nCurrStep - 1].StepID = (byte)nCurrStep;
            }

            // 显示状态栏信息
            if ((dataGridView1.CurrentCell != null) && (e.RowIndex == dataGridView1.CurrentCell.RowIndex))
            {
                // The status information is refreshed only when the changed row is the selected
                // one.
                CurrRowChanged();
            }

            StepType.type type = GetStepType(e.RowIndex);

            switch (type)
            {
                case StepType.type.Err:
                    break;
                case StepType.type.END:
                    break;
                default:    // "其他"

                    // Editing the last step writes END into the following row, which therefore has
                    // to exist in the grid.
                    if (e.RowIndex == GetStepCount() - 1) // 当前行是最后一行，追加新的空行
                    {
                        dataGridView1.Rows[e.RowIndex + 1].Cells[SysStepLimit.Text(SysStepLimit.type.StepType)].Value = this.Text(StepType.type.END);

                        // When the edited row is within the last two grid rows, the grid is
                        // extended, but only for an undefined device type or types from SC4_9MM_V1
                        // upward.
                        if (e.RowIndex >= dataGridView1.RowCount - 2)  // "总"显示的行数，少于基板上使用的步骤时
                        {
                            if (_devType == Common.DevType.type.undefined || _devType >= Common.DevType.type.SC4_9MM_V1)
                            {
                                // BeginInvoke delays the change in row count until after this
                                // cell-change event returns. InitStepBackgroundColor(0) then
                                // recolors starting from row 0, so the new rows are colored too.
                                dataGridView1.BeginInvoke(new Action(() =>
                                {
                                    dataGridView1.RowCount = dataGridView1.RowCount + 50;
                                    InitStepBackgroundColor(0);
                                }));
                            }
                        }
                    }

                    break;
            }
        }
    }
}
