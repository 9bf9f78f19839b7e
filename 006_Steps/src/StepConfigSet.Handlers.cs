/*
 * Handles the events of a step-configuration dialog and keeps its controls in step with the
 * configuration objects behind them. Column names move one row at a time between a "shown" grid
 * and a "hidden" grid. A virtual-mode grid reads and writes hide flags in _listSysHide. A
 * step-type grid carries per-type colours and custom names, and it is rebuilt from a fixed type
 * list while keeping what the user has already entered. Changing the start mode or importing a
 * file builds a fresh SysConfigParam and redisplays it through InitSysSet; _sysConfig itself is
 * written only by btnOK_Click, after CheckDisplay and then OnApplay both pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Text;
using System.Windows.Forms;
using System.Resources;
using Common;
using Common.Resource;
using CommonCtrl;

namespace Steps
{
    public partial class StepConfigSet : FormEx
    {
        /// <summary>
        /// Moves every row except the first three of the shown-columns grid into the hidden-columns
        /// grid.
        /// </summary>
        private void btnToRightAll_Click(object sender, EventArgs e)
        {
            // The rows are copied into a separate list first, because ToRight removes rows from
            // dataGridViewStepColShow and that would disturb an enumeration of the live Rows
            // collection.
            List<DataGridViewRow> listRow = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dataGridViewStepColShow.Rows)
            {
                // Index 0 to 2 are kept, so after "move all" the shown grid still holds exactly
                // those three rows plus any row whose name is blank.
                if (row.Index > 2)//点击全部移入时,还是保留 状态 电流 电压
                {
                    listRow.Add(row);
                }
            }

            foreach (DataGridViewRow row in listRow)
            {
                ToRight(row);
            }
        }
        /// <summary>
        /// Moves one column name from the shown grid to the end of the hidden grid by adding a new
        /// row with the same name in cell 0 and then removing the source row.
        /// </summary>
        private void ToRight(DataGridViewRow row)
        {
            string name = row.Cells[0].Value as string;
            // A row with a null, empty or whitespace name is left where it is, so blank rows never
            // end up in the hidden grid.
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }
            this.dataGridViewStepColHide.Rows.Add();
            this.dataGridViewStepColHide.Rows[this.dataGridViewStepColHide.RowCount - 1].Cells[0].Value = name;
            this.dataGridViewStepColShow.Rows.Remove(row);
        }
        /// <summary>
        /// Moves the rows selected in the hidden grid back to the shown grid, appending them at the
        /// end in the order SelectedRows yields them.
        /// </summary>
        private void btnToLeft_Click(object sender, EventArgs e)
        {
            // SelectedRows is copied first, because each ToLeft call removes a row and that
            // changes both the selection and the grid's row collection.
            List<DataGridViewRow> listRow = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.dataGridViewStepColHide.SelectedRows)
            {
                listRow.Add(row);
            }

            foreach (DataGridViewRow row in listRow)
            {
                ToLeft(row);
            }
        }
        /// <summary>
        /// Moves every hidden row back to the shown grid, again from a copied list because ToLeft
        /// removes rows as it goes.
        /// </summary>
        private void btnToLeftAll_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> listRow = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.dataGridViewStepColHide.Rows)
            {
                listRow.Add(row);
            }

            foreach (DataGridViewRow row in listRow)
            {
                ToLeft(row);
            }
        }
        /// <summary>
        /// Mirror of ToRight: blank names are skipped, and any other name is appended to the shown
        /// grid and removed from the hidden grid.
        /// </summary>
        private void ToLeft(DataGridViewRow row)
        {
            string name = row.Cells[0].Value as string;
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }
            this.dataGridViewStepColShow.Rows.Add();
            this.dataGridViewStepColShow.Rows[this.dataGridViewStepColShow.RowCount - 1].Cells[0].Value = name;
            this.dataGridViewStepColHide.Rows.Remove(row);
        }

        /// <summary>
        /// Checks only that the four range text boxes are not blank; their contents are not parsed
        /// here. The first blank box shows its message and returns false, so the user sees one
        /// message at a time, in the order volt, current, aux volt, aux temp.
        /// </summary>
        private bool CheckDisplay()
        {
            if (string.IsNullOrWhiteSpace(this.txtRangeVolt.Text))
            {
                MessageBox.Show(Common.Resource.Resource.voltRangeEmpty);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.txtRangeCurr.Text))
            {
                MessageBox.Show(Common.Resource.Resource.currRangeEmpty);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.txtRangeAuxVolt.Text))
            {
                MessageBox.Show(Common.Resource.Resource.auxVoltRangeEmpty);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.txtRangeAuxTemp.Text))
            {
                MessageBox.Show(Common.Resource.Resource.auxTempRangeEmpty);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 点击确定
        /// </summary>
        private bool OnApplay()
        {
            // Checked only when both boxes of a pair are filled; if either is blank the pair
            // passes.
            if (!string.IsNullOrWhiteSpace(this.txtStepDefaultVoltH.Text)
                    && !string.IsNullOrWhiteSpace(this.txtStepDefaultVoltL.Text))
            {
                double min = 0;
                // The H box goes into min and the L box into max, and TryParse leaves 0 when it
                // fails. The pair is rejected unless L is strictly below H: H=4.2 and L=2.5
                // passes, H=L=4.2 fails, and H="x" with L=2 gives min=0, max=2 and fails.
                double.TryParse(this.txtStepDefaultVoltH.Text, out min);
                double max = 0;
                double.TryParse(this.txtStepDefaultVoltL.Text, out max);
                if (max >= min)
                {
                    MessageBox.Show(Common.Resource.Resource.defaultVoltErr);
                    return false;
                }
            }
            // The same rule for the current pair: the L value must be strictly below the H value,
            // otherwise defaultCurrErr is shown and false stops the caller.
            if (!string.IsNullOrWhiteSpace(this.txtStepDefaultCurrH.Text)
                    && !string.IsNullOrWhiteSpace(this.txtStepDefaultCurrL.Text))
            {
                double min = 0;
                double.TryParse(this.txtStepDefaultCurrH.Text, out min);
                double max = 0;
                double.TryParse(this.txtStepDefaultCurrL.Text, out max);
                if (max >= min)
                {
                    MessageBox.Show(Common.Resource.Resource.defaultCurrErr);
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// 初始化隐藏项列表，列表中不存在的默认为显示
        /// </summary>
        /// <param name="sysSet"></param>
        private void InitHideItem(Common.SystemSet sysSet)
        {
            // Rebuilds _listSysHide from scratch, so any earlier edits to the hide flags are
            // dropped. An exception is only logged, which can leave the list and the grid partly
            // filled.
            try
            {
                _listSysHide = new List<SysHideItem>();
                foreach (var item in SysHideItem.DefaultHideItem)
                {
                    // Profile and Aux are skipped, so they never get a row in dataGridViewTabHide.
                    if (item == SysHideItem.HideType.Profile
                        || item == SysHideItem.HideType.Aux)
                    {
                        continue;//只针对小项，大项不处理
                    }
                    SysHideItem sysHide = new SysHideItem();
                    sysHide.bHide = false;
                    sysHide.HideItem = item;
                    // An item is marked hidden only if it appears in sysSet.ListSysHideItem;
                    // everything else starts as shown.
                    if (sysSet.ListSysHideItem.Contains(item))
                    {
                        sysHide.bHide = true;
                    }
                    _listSysHide.Add(sysHide);
                }
                // The combo column offers exactly the two strings that CellValueNeeded and
                // CellValuePushed compare against, with "no" first.
                colHide.Items.Clear();
                colHide.Items.Add(Common.Resource.Resource.no);
                colHide.Items.Add(Common.Resource.Resource.yes);
                // Setting RowCount to 0 and then to the list size makes the virtual-mode grid drop
                // its cached rows and ask CellValueNeeded again for each cell.
                this.dataGridViewTabHide.RowCount = 0;
                this.dataGridViewTabHide.RowCount = _listSysHide.Count;

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }

        }
        /// <summary>
        /// Virtual-mode supplier for dataGridViewTabHide: each cell is read on demand from
        /// _listSysHide at the same row index.
        /// </summary>
        private void dataGridViewTabHide_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The bounds check covers header cells (index -1) and any grid row beyond the
                // list, for example while RowCount and _listSysHide differ in size.
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= _listSysHide.Count)
                {
                    return;
                }

                SysHideItem item = _listSysHide[e.RowIndex];
                if (e.ColumnIndex == this.colName.Index)
                {
                    e.Value = item.Text();
                }
                else if (e.ColumnIndex == this.colHide.Index)
                {
                    // The bool flag is shown as the localised yes/no string so that it matches an
                    // item of the colHide combo.
                    e.Value = item.bHide ? Common.Resource.Resource.yes : Common.Resource.Resource.no;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Writes an edited colHide cell back into _listSysHide; edits in any other column are
        /// ignored.
        /// </summary>
        private void dataGridViewTabHide_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {

            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= _listSysHide.Count)
                {
                    return;
                }
                if (e.ColumnIndex == this.colHide.Index)
                {
                    //是否隐藏
                    string strHide = string.Empty;
                    if (e.Value != null)
                    {
                        strHide = e.Value.ToString();
                    }
                    // Only an exact match with the yes string sets the flag; null, the no string
                    // or any other text sets it to false.
                    if (strHide.Equals(Common.Resource.Resource.yes))
                    {
                        _listSysHide[e.RowIndex].bHide = true;
                    }
                    else
                    {
                        _listSysHide[e.RowIndex].bHide = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Double-click opens a colour picker. On colStepType it sets the text colour; on
        /// colStepBackColor it sets the background colour.
        /// </summary>
        private void dataGridViewStepType_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                DataGridViewRow thisRow = this.dataGridViewStepType.Rows[e.RowIndex];


                if (e.ColumnIndex == this.colStepType.Index)
                {
                    DataGridViewCell cell = this.dataGridViewStepType.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    ColorDialog color = new ColorDialog();
                    color.Color = cell.Style.ForeColor;
                    if (color.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen text colour is also copied to the colStepBackColor cell of
                        // the same row, so that cell's label stays in the same colour as the type
                        // name.
                        cell.Style.ForeColor = color.Color;//前景色
                        cell.Style.SelectionForeColor = color.Color;//选中前景色

                        thisRow.Cells[this.colStepBackColor.Index].Style.ForeColor = color.Color;
                        thisRow.Cells[this.colStepBackColor.Index].Style.SelectionForeColor = color.Color;
                    }
                }
                else if (e.ColumnIndex == this.colStepBackColor.Index)
                {
                    DataGridViewCell cell = this.dataGridViewStepType.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    ColorDialog color = new ColorDialog();
                    color.Color = cell.Style.BackColor;
                    if (color.ShowDialog() == DialogResult.OK)
                    {
                        // A background equal to SystemSet.StepDisableBackColor is refused with a
                        // message, and the cell keeps its previous colour.
                        if (color.Color == SystemSet.StepDisableBackColor)
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.disableSetColor, color.Color.ToString()));
                            return;
                        }
                        cell.Style.BackColor = color.Color;
                        cell.Style.SelectionBackColor = color.Color;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("dataGridViewStepType_CellDoubleClick {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Custom painting for the step-type grid. It fills the whole cell with the cell's own
        /// BackColor and draws the borders itself. Because e.Handled is set, the default painting,
        /// including the selection background, is skipped, so a selected cell keeps its own back
        /// colour and is marked only by a frame.
        /// </summary>
        private void dataGridViewStepType_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView thisdgv = sender as DataGridView;
            if (thisdgv == null)
            {
                return;
            }
            // rect is one pixel smaller than the cell so the content is laid out inside the right
            // and bottom grid lines.
            Rectangle rect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
            Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor);
            e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

            Pen gridColor = new Pen(thisdgv.GridColor, 1);
            // The top line is drawn one pixel above the cell, over the previous row's bottom edge.
            // Row 0 skips it because there is no row above. No left line is drawn, so vertical
            // separators come only from each cell's right edge.
            if (e.RowIndex != 0)
            {
                e.Graphics.DrawLine(gridColor, e.CellBounds.Left, e.CellBounds.Top - 1,
                      e.CellBounds.Right - 1, e.CellBounds.Top - 1);
            }
            e.Graphics.DrawLine(gridColor, e.CellBounds.Left, e.CellBounds.Bottom - 1,
                      e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(gridColor, e.CellBounds.Right - 1, e.CellBounds.Top,
                   e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);

            // A selected cell gets a DimGray frame inset two pixels, and its content is then
            // painted inside that smaller rectangle.
            if (thisdgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
            {
                gridColor = new Pen(Color.DimGray, 1);
                rect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
                e.Graphics.DrawRectangle(gridColor, rect);
            }
            //画文本
            if (e.Value != null)
            {
                e.PaintContent(rect);
            }
            e.Handled = true;
        }
        /// <summary>
        /// Rejects a value that duplicates a custom name already in another row. Whatever cell is
        /// being validated, its formatted value is compared with the colStepTypeCustom cell of
        /// every other row.
        /// </summary>
        private void dataGridViewStepType_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Blank values are not checked, so any number of rows may have no custom name.
                if (e.FormattedValue == null || string.IsNullOrWhiteSpace(e.FormattedValue.ToString()))
                {
                    return;
                }
                string newValue = e.FormattedValue.ToString();
                for (int i = 0; i < this.dataGridViewStepType.RowCount; i++)
                {
                    // The edited row is skipped, so committing a row's current name again is not a
                    // conflict.
                    if (i != e.RowIndex)
                    {
                        DataGridViewCell customCell = this.dataGridViewStepType.Rows[i].Cells[this.colStepTypeCustom.Index];
                        if (customCell.Value != null)
                        {
                            string val = customCell.Value.ToString();
                            // The comparison is exact and case-sensitive: "Rest" and "rest" may
                            // both exist. On a match the edit is cancelled and focus stays in the
                            // cell.
                            if (!string.IsNullOrWhiteSpace(val)
                                && newValue == val)
                            {
                                MessageBox.Show(string.Format(Common.Resource.Resource1.exist, val));
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr("dataGridViewStepType_CellValidating " + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the step-type grid from the type list for the current device choice. It first
        /// snapshots the checked state, colours and custom names per step type, then clears the
        /// grid and restores that snapshot onto the new rows.
        /// </summary>
        private void RefreshDataGridViewStepType()
        {
            List<StepType.type> listChecked = new List<StepType.type>();
            Dictionary<StepType.type, Color> dicRowForeColor = new Dictionary<StepType.type, Color>();
            Dictionary<StepType.type, Color> dicRowBackColor = new Dictionary<StepType.type, Color>();
            Dictionary<StepType.type, string> dicCustomName = new Dictionary<StepType.type, string>();
            foreach (DataGridViewRow row in this.dataGridViewStepType.Rows)
            {
                // Rows without a check value or a type name are left out of the snapshot, so they
                // behave like new types when the grid is refilled.
                if (row.Cells[this.colStepTypeCheck.Index].Value == null
                  || row.Cells[this.colStepType.Index].Value == null)
                {
                    continue;
                }
                Common.StepType.type type = StepType.GetStepType(row.Cells[this.colStepType.Index].Value as string);
                if ((bool)row.Cells[this.colStepTypeCheck.Index].Value)
                {
                    listChecked.Add(type);
                }
                // Later rows for the same type overwrite earlier ones, because the dictionaries
                // are keyed by type.
                dicRowForeColor[type] = row.Cells[this.colStepType.Index].Style.ForeColor;
                dicRowBackColor[type] = row.Cells[this.colStepBackColor.Index].Style.BackColor;
                if (row.Cells[this.colStepTypeCustom.Index].Value != null)
                {
                    string customName = row.Cells[this.colStepTypeCustom.Index].Value.ToString();
                    if (!string.IsNullOrWhiteSpace(customName))
                    {
                        dicCustomName[type] = customName;
                    }
                }
            }

            dataGridViewStepType.Rows.Clear();

            //此行类型列表调整走此处
            List<StepType.type> listStepType = StepType.DisplayStepType.ToList();
            // When cb9SDev is checked the 9s type list replaces the normal one. A type missing
            // from the chosen list loses its snapshot, and a type added by the switch starts
            // unchecked.
            if (cb9SDev.Checked)
            {
                listStepType = StepType.DisplayStepType9s.ToList();
            }
            for (int i = 0; i < listStepType.Count(); i++)
            {
                StepType.type st = listStepType[i];

                this.dataGridViewStepType.Rows.Add();

                DataGridViewRow newRow = this.dataGridViewStepType.Rows[this.dataGridViewStepType.RowCount - 1];
                //是否检查checkbox
                if (listChecked.Contains(listStepType[i]))
                {
                    newRow.Cells[this.colStepTypeCheck.Index].Value = true;
                }
                else
                {
                    newRow.Cells[this.colStepTypeCheck.Index].Value = false;
                }
                // Both the type column and the back-colour column show the type's text, so the
                // back-colour cell displays the name on the chosen background as a sample.
                newRow.Cells[this.colStepType.Index].Value = Common.StepType.Text(listStepType[i]);
                newRow.Cells[this.colStepBackColor.Index].Value = Common.StepType.Text(st);
                if (dicCustomName.ContainsKey(st))
                {
                    newRow.Cells[this.colStepTypeCustom.Index].Value = dicCustomName[st];
                }
                // Colour precedence: first the value the user already had in the grid, then the
                // saved DicStepColor, then black. For example, a type never edited and absent from
                // DicStepColor gets black.
                Color foreColor = Color.Black;//前景色
                if (dicRowForeColor.ContainsKey(st))
                {
                    foreColor = dicRowForeColor[st];
                }
                else if (_sysConfig.sysSet.DicStepColor.ContainsKey(st))
                {
                    foreColor = _sysConfig.sysSet.DicStepColor[st];
                }
                // Background uses the same precedence: the grid snapshot, then DicStepBlackColor
                // from the saved settings, then white.
                Color backColor = Color.White;
                if (dicRowBackColor.ContainsKey(st))
                {
                    backColor = dicRowBackColor[st];
                }
                else if (_sysConfig.sysSet.DicStepBlackColor.ContainsKey(st))
                {
                    backColor = _sysConfig.sysSet.DicStepBlackColor[st];
                }
                newRow.Cells[this.colStepType.Index].Style.ForeColor = foreColor;//前景色
                newRow.Cells[this.colStepType.Index].Style.SelectionForeColor = foreColor;//选中前景色

                // The custom-name cell shares the text colour so the whole row reads in one
                // colour.
                newRow.Cells[this.colStepTypeCustom.Index].Style.ForeColor = foreColor;//前景色
                newRow.Cells[this.colStepTypeCustom.Index].Style.SelectionForeColor = foreColor;//选中前景色

                newRow.Cells[this.colStepBackColor.Index].Style.ForeColor = foreColor;//前景色
                newRow.Cells[this.colStepBackColor.Index].Style.SelectionForeColor = foreColor;//选中前景色

                newRow.Cells[this.colStepBackColor.Index].Style.BackColor = backColor;
                newRow.Cells[this.colStepBackColor.Index].Style.SelectionBackColor = backColor;
                // The Sleep row's checkbox is made read-only, so its checked state can only be
                // what the snapshot restored or false.
                if (st == StepType.type.Sleep)
                {
                    dataGridViewStepType.Rows[this.dataGridViewStepType.RowCount - 1].Cells[this.colStepTypeCheck.Index].ReadOnly = true;
                }
            }
        }
        /// <summary>
        /// 确定并保存数据文件
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validation runs before anything is copied, so a rejected entry leaves _sysConfig
            // exactly as it was.
            if (!CheckDisplay())
            {
                return;
            }
            if (!OnApplay())
            {
                return;
            }
            // Only this path copies the controls into _sysConfig; cancel, import and start-mode
            // changes never write to it.
            GetSysSetFromDisplay(_sysConfig);

            this.Close();
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling GetSysSetFromDisplay, so every edit made in the dialog is
            // discarded.
            this.Close();
        }
        /// <summary>
        /// 点击某些控件把焦点设置为panelStay
        /// </summary>
        private void panelStay_Click(object sender, EventArgs e)
        {
            // Moving focus to the panel ends editing in whichever control held focus, so that
            // control commits or validates its value.
            this.panelStay.Focus();
        }
        /// <summary>
        /// 更改启动模式
        /// </summary>
        private void radioButtonNormal_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while _isLoading is set, so check changes made in code during loading don't
            // rebuild the configuration.
            if (_isLoading)
            {
                return;
            }
            try
            {
                // Only the control that has just become checked reacts; the one being unchecked
                // returns here, so the rebuild runs once per switch.
                CheckBoxStartMode cb = sender as CheckBoxStartMode;
                if (cb == null
                   || !cb.Checked)
                {
                    return;
                }
                // A new SysConfigParam is filled from the current controls, so edits on other tabs
                // survive the mode change; only the three settings below are replaced.
                Common.SysConfigParam sysConfig = new Common.SysConfigParam();
                GetSysSetFromDisplay(sysConfig);

                // Each group of modes sets whether the control step ID is hidden and replaces the
                // step-limit list and step-type list with that group's preset. Modes not listed
                // use the general defaults.
                switch (cb.T)
                {
                    #region  350W
                    case Common.SystemSet.StartMode.G352_4T_50A://恒流恒压
                    case Common.SystemSet.StartMode.G352_6T_50A_CV://恒流恒压
                    case Common.SystemSet.StartMode.G352_8T_50A:
                    case Common.SystemSet.StartMode.G352_12T_80A:
                    case Common.SystemSet.StartMode.G352_32T_30V10A:
                    case Common.SystemSet.StartMode.G352_28T_20V25A:
                    case Common.SystemSet.StartMode.G352_4T_50A_CVM:
                    case Common.SystemSet.StartMode.G352_8T_1V4A_CVM:
                    case Common.SystemSet.StartMode.G352_16T_5V6A_CC_CVM:
                    case Common.SystemSet.StartMode.G352_24T_5V3A_CVA:
                    case Common.SystemSet.StartMode.G352_3T_20V25A:
                    case Common.SystemSet.StartMode.G352_28T_20V25A_CVM:
                    case Common.SystemSet.StartMode.G352_14T_20V25A:
                    case Common.SystemSet.StartMode.G352_10T_5V3A_CVM:
                    case Common.SystemSet.StartMode.G352_8T_6V4A_CVA:
                    case Common.SystemSet.StartMode.G352_5T_18V4A:
                    case Common.SystemSet.StartMode.G352_8T_50A_CP:
                    case Common.SystemSet.StartMode.G352_24T_20V25A:
                    case Common.SystemSet.StartMode.G352_20T_200A:
                    case Common.SystemSet.StartMode.G352_4T_200A:
                    case Common.SystemSet.StartMode.G352_8T_200A:
                    case Common.SystemSet.StartMode.G352_2T_5V20A:
                    case Common.SystemSet.StartMode.G352_4T_5V20A:
                    case Common.SystemSet.StartMode.G352_32T_5V20A:
                    case Common.SystemSet.StartMode.G352_36T_5V20A:
                    case Common.SystemSet.StartMode.G352_22T_5V20A:
                    case Common.SystemSet.StartMode.G352_16T_5V6A_CC_CVA:
                    case Common.SystemSet.StartMode.G352_16T_180V6A:
                    case Common.SystemSet.StartMode.G352_7T_18V4A:
                    case Common.SystemSet.StartMode.G352_16T_200A:
                    case Common.SystemSet.StartMode.G352_16T_50A:
                    case Common.SystemSet.StartMode.G352_2T_20V25A:
                    case Common.SystemSet.StartMode.G352_2T_50A:
                    case Common.SystemSet.StartMode.G352_32T_40A:
                    case Common.SystemSet.StartMode.G352_32T_40A_4IO:
                    case Common.SystemSet.StartMode.G352_28T_20V25A_CC_CVFAF:
                    case Common.SystemSet.StartMode.G352_8T_20VA_MS:
                    case Common.SystemSet.StartMode.G352_16T_30VA:
                    case Common.SystemSet.StartMode.G352_24T_30VA:
                    case Common.SystemSet.StartMode.G352_2T_18V6A:
                    case Common.SystemSet.StartMode.G352_8T_18V6A:
                    case Common.SystemSet.StartMode.G352_18T_30VA:
                    case Common.SystemSet.StartMode.G352_22T_20V25A:
                    case Common.SystemSet.StartMode.G352_30T_30VA:
                    case Common.SystemSet.StartMode.G352_16T_30VA_CC:
                    case Common.SystemSet.StartMode.G352_8T_30VA_CC:
                    case Common.SystemSet.StartMode.G352_16T_30VA_CVA:
                    case Common.SystemSet.StartMode.G352_16T_30VA_CVM:
                    case Common.SystemSet.StartMode.G352_18T_40A:
                    case Common.SystemSet.StartMode.G352_8T_9V19_7A:
                    case Common.SystemSet.StartMode.G352_8T_9V19_7A_CVM:
                    case Common.SystemSet.StartMode.G352_8T_6V20A_CVM:
                    case Common.SystemSet.StartMode.G352_8T_40A:
                    case Common.SystemSet.StartMode.G352_4T_30VA:
                    case Common.SystemSet.StartMode.G352_7T_30VA:
                    case Common.SystemSet.StartMode.G352_3T_30VA:
                    case Common.SystemSet.StartMode.G352_18T_200A:
                    case Common.SystemSet.StartMode.G352_24T_20V25A_C:
                    case Common.SystemSet.StartMode.G352_16T_30VA_CC_CVM_CVA_CP:
                    case Common.SystemSet.StartMode.G352_4T_30VA_2RS485:
                    case Common.SystemSet.StartMode.G352_BU:
                    case Common.SystemSet.StartMode.G352_28T_20V25A_CVACT_CVMS:
                    case Common.SystemSet.StartMode.G352_3T_30VA_2RS485:
                    case Common.SystemSet.StartMode.G352_2T_30VA_2RS485:
                    case Common.SystemSet.StartMode.G352_98T:
                        #endregion
                        // The 350W group hides the control step ID and uses the MiniCell352 limit
                        // and step-type presets.
                        sysConfig.sysSet.HideCtrlStepID = true;
                        sysConfig.sysSet.ListSysStepLimit.Clear();
                        sysConfig.sysSet.ListSysStepLimit.AddRange(SysStepLimit.DefaultShowLimitTypeMiniCell352);
                        sysConfig.sysSet.ListStepType.Clear();
                        //没有自定义步序
                        sysConfig.sysSet.ListStepType.AddRange(StepType.DisplayStepTypeMiniCell352);
                        break;
                    case Common.SystemSet.StartMode.MiniAcim_p300://恒流，恒压
                    case Common.SystemSet.StartMode.MiniAcimp500:
                    case Common.SystemSet.StartMode.MiniAcimp100:
                    case Common.SystemSet.StartMode.MiniCetis_T200:
                        // These modes show the control step ID, use the default limits and use the
                        // Lg step-type list.
                        sysConfig.sysSet.HideCtrlStepID = false;
                        sysConfig.sysSet.ListSysStepLimit.Clear();
                        sysConfig.sysSet.ListSysStepLimit.AddRange(SysStepLimit.DefaultShowLimitType);
                        sysConfig.sysSet.ListStepType.Clear();
                        sysConfig.sysSet.ListStepType.AddRange(StepType.DisplayStepTypeLg);
                        break;
                    case Common.SystemSet.StartMode.G352_6T_10V25A://恒流恒压
                    case Common.SystemSet.StartMode.MiniCetis_T200_DemoV3://恒流，恒压
                    case Common.SystemSet.StartMode.JC100:
                    case Common.SystemSet.StartMode.JCG25A:
                        // Same step types as the 350W group but with the N2 limit preset.
                        sysConfig.sysSet.HideCtrlStepID = true;
                        sysConfig.sysSet.ListSysStepLimit.Clear();
                        sysConfig.sysSet.ListSysStepLimit.AddRange(SysStepLimit.DefaultShowLimitTypeN2);
                        sysConfig.sysSet.ListStepType.Clear();
                        //没有自定义步序
                        sysConfig.sysSet.ListStepType.AddRange(StepType.DisplayStepTypeMiniCell352);
                        break;
                    case Common.SystemSet.StartMode.R1000://恒流，恒压
                    case Common.SystemSet.StartMode.G802_WX:
                    case Common.SystemSet.StartMode.G802_4V_WX:
                    case Common.SystemSet.StartMode.G802_WX_CWJTM:
                        // The WX group hides the control step ID and uses the WX presets for both
                        // lists.
                        sysConfig.sysSet.HideCtrlStepID = true;
                        sysConfig.sysSet.ListSysStepLimit.Clear();
                        sysConfig.sysSet.ListSysStepLimit.AddRange(SysStepLimit.DefaultShowLimitTypeWX);
                        sysConfig.sysSet.ListStepType.Clear();
                        sysConfig.sysSet.ListStepType.AddRange(StepType.DisplayStepTypeWX);
                        break;
                    default:
                        sysConfig.sysSet.HideCtrlStepID = false;
                        sysConfig.sysSet.ListSysStepLimit.Clear();
                        sysConfig.sysSet.ListSysStepLimit.AddRange(SysStepLimit.DefaultShowLimitType);
                        sysConfig.sysSet.ListStepType.Clear();
                        sysConfig.sysSet.ListStepType.AddRange(StepType.DisplayStepType);
                        break;
                }
                // Redisplays the rebuilt configuration; _sysConfig itself is still unchanged until
                // OK.
                InitSysSet(sysConfig);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// step pattern(步序默认路径)选择文件夹
        /// </summary>
        private void btnStepPTN_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current text; if it is cancelled, the path stays as it was.
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.SelectedPath = this.txtStepPTN.Text;
            if (folder.ShowDialog() == DialogResult.OK)
            {
                this.txtStepPTN.Text = folder.SelectedPath;
            }

        }
        /// <summary>
        /// 导入配置
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "*.StepConfig|*.StepConfig";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The filter only limits what the dialog lists. A null result is reported as a
                    // load failure, while exceptions from reading the file are shown by the catch
                    // below.
                    SysConfigParam obj = Serializer.DeserializeBinary<SysConfigParam>(fileDialog.FileName, Encoding.UTF8, "Steps.StepConfigSet.btnImport_Click");
                    if (obj != null)
                    {
                        // The imported settings only fill the controls; they reach _sysConfig only
                        // if the user then presses OK.
                        InitSysSet(obj);
                    }
                    else
                    {
                        MessageBox.Show(Common.Resource.Resource.loadFailed);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 导出配置
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {

            try
            {
                // Export uses the same checks as OK. Its own try block makes an exception during
                // validation stop the export before any file dialog opens.
                if (!CheckDisplay())
                {
                    return;
                }
                if (!OnApplay())
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            try
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Filter = "*.StepConfig|*.StepConfig";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // A fresh SysConfigParam is filled from the controls and written, so exporting
                    // does not change _sysConfig.
                    SysConfigParam config = new SysConfigParam();
                    GetSysSetFromDisplay(config);
                    Serializer.SerializeBinary<SysConfigParam>(config, fileDialog.FileName, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the step-type list when the device option changes, except during loading.
        /// Entries the user has already made are carried over by RefreshDataGridViewStepType.
        /// </summary>
        private void cb9SDev_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            RefreshDataGridViewStepType();
        }

        /// <summary>
        /// Disposes the components container when called with disposing true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
