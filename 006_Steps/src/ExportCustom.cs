/*
 * Implements a WinForms dialog that edits an export report configuration (CustomReportParam) in
 * place. ExportCustom_Load copies the report into check boxes, text boxes, radio buttons, three
 * ordered data-item grids, a curve tree and an aux-channel grid. SaveConfig reads the same
 * controls back into the report. Each of the cycle, step and record grids has a select-all row 0
 * that OnCellValueChanged keeps in step with the item rows below it, and the up/down buttons
 * reorder those rows to set the saved column order. The _isSetting flag stops enable-state
 * refreshes and select-all syncing while the controls are being filled. SetTxtMode switches the
 * visible tabs and groups for the export file type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using CommonCtrl;
using Common;
using Common.Nda;
using Common.Resource;
using static Common.SystemSet;

namespace Steps
{
    /// <summary>
    /// 自定义格式。
    /// 2022/03/25
    /// </summary>
    public partial class ExportCustom : FormEx
    {
        /// <summary>
        /// ExportCustom_Load only reads this report, and SaveConfig overwrites its flags, names,
        /// ranges and lists from the controls.
        /// </summary>
        private CustomReportParam _customReport;    // 编辑中的自定义报表。
        /// <summary>
        /// Decides which aux types are listed, whether VibAmpl is offered and which detail columns
        /// exist. It is also handed to the curve configuration window.
        /// </summary>
        private Common.Nda.IBTSFile _file;          // 打开的数据文件，没有时为 null。
        /// <summary>
        /// ExportCustom_Load applies this point through MovingFormPos unless it is Point.Empty.
        /// </summary>
        private Point _parentRightPoint;            // 父窗口的右上角。
        /// <summary>
        /// Picks the candidate axis arrays. SBD and HC change the cycle and detail lists, while SBD
        /// and HZDS change the step list. Any other mode uses the default arrays.
        /// </summary>
        private StartMode _startMode;
        /// <summary>
        /// Only consulted when no file is open, to add ChlTCTemp to the aux list.
        /// </summary>
        private bool _is9s;
        /// <summary>
        /// When false, ExportCustom_Load calls SetDisable and skips RefreshEnable, and
        /// EnableUpDownBtn keeps the move buttons off.
        /// </summary>
        private bool _enableEidt = true;
        private bool _enableDispose = false;        // 为 false 时关闭窗口只是隐藏。
        /// <summary>
        /// Also makes OnCellValueChanged ignore the cell changes made while the grids are being
        /// filled.
        /// </summary>
        private bool _isSetting = false;            // 加载中，不刷新控件可用状态。
        /// <summary>
        /// Guards against re-entry, because each cell that OnCellValueChanged sets raises
        /// CellValueChanged again.
        /// </summary>
        private bool _isCheckAll = false;           // 正在按全选行勾选各行。

        /// <summary>
        /// 构造。customReport 由窗口直接编辑；file 为 null 时列出全部数据项。
        /// </summary>
        public ExportCustom(Point parentRightPoint, CustomReportParam customReport, Common.Nda.IBTSFile file)
        {
            // Designer controls must exist before any field below or any later handler touches
            // them.
            InitializeComponent();
            this.Icon = ProgramImage.Icon;
            _parentRightPoint = parentRightPoint;
            _customReport = customReport;
            _file = file;
        }

        /// <summary>
        /// 自定义报表，SaveConfig 后为界面上的设置。
        /// </summary>
        public CustomReportParam CustomReport
        {
            get { return _customReport; }
        }

        /// <summary>
        /// ExportCustom_Load reads this once, so it must be set before the form is first shown. A
        /// later change only affects the move buttons on the next selection change.
        /// </summary>
        public bool EnableEdit
        {
            get { return _enableEidt; }
            set { _enableEidt = value; }
        }

        /// <summary>
        /// Only read in ExportCustom_Load, so it has to be set before the form is shown for the
        /// first time.
        /// </summary>
        public StartMode StartMode
        {
            get { return _startMode; }
            set { _startMode = value; }
        }

        /// <summary>
        /// Only read in ExportCustom_Load, and only when no file was given.
        /// </summary>
        public bool Is9s
        {
            get { return _is9s; }
            set { _is9s = value; }
        }

        /// <summary>
        /// 为 true 时关闭窗口释放它，否则只隐藏。
        /// </summary>
        public bool EnableDispose
        {
            get { return _enableDispose; }
            set { _enableDispose = value; }
        }

        /// <summary>
        /// Keeps the instance and its edited controls alive between showings, so ExportCustom_Load
        /// does not run again on the next Show.
        /// </summary>
        private void ExportCustom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user-initiated close is turned into Hide. Other close reasons, such as the
            // application or owner shutting down, go through.
            if (!_enableDispose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// 把界面上的设置写回自定义报表。
        /// </summary>
        public void SaveConfig()
        {
            // Writes back the same groups of controls that ExportCustom_Load fills, in the same
            // order, so a new setting must be added to both methods.
            _customReport.HasUnit = checkBoxUnit.Checked;
            _customReport.HasChlInfo = checkBoxChlInfo.Checked;
            _customReport.HasCycle = checkBoxCycle.Checked;
            _customReport.HasStep = checkBoxStep.Checked;
            _customReport.HasRecord = checkBoxRecord.Checked;
            _customReport.HasCurve = checkBoxCurve.Checked;
            _customReport.HasAux = checkBoxAux.Checked;
            _customReport.HasLog = checkBoxLog.Checked;
            _customReport.HasFree = checkBoxFree.Checked;

            _customReport.UnitTableName = txtSheetNameUnit.Text;
            _customReport.ChlInfoTableName = txtSheetNameChlInfo.Text;
            _customReport.CycleTableName = txtSheetNameCycle.Text;
            _customReport.StepTableName = txtSheetNameStep.Text;
            _customReport.RecordTableName = txtSheetNameRecord.Text;
            _customReport.CurveTableName = txtSheetNameCurve.Text;
            _customReport.AuxTableName = txtSheetNameAux.Text;
            _customReport.LogTableName = txtSheetNameLog.Text;
            _customReport.FreeTableName = txtSheetNameFree.Text;

            // If none of the three radio buttons is checked, CustomTxtType keeps its previous
            // value.
            if (radioButtonCycle.Checked)
            {
                _customReport.CustomTxtType = Curve.DataType.Cycle;
            }
            else if (radioButtonStep.Checked)
            {
                _customReport.CustomTxtType = Curve.DataType.Step;
            }
            else if (radioButtonDetail.Checked)
            {
                _customReport.CustomTxtType = Curve.DataType.Detail;
            }

            _customReport.DisplayUnitList = checkBoxUnitFunction.Checked;
            _customReport.UnitInTable = checkBoxWithUnit.Checked;
            // rbUnitNextRow is loaded as the complement of this value, so only this radio needs to
            // be read.
            _customReport.UnitAppendTitle = rbUnitAppendTitle.Checked;

            // Rebuilt from scratch in grid order, which is the order of
            // CustomReportParam.AllChlInfo as filled at load time.
            _customReport.ListChlInfo.Clear();
            foreach (DataGridViewRow r in dataGridViewStepInfo.Rows)
            {
                if (Convert.ToBoolean(r.Cells[colChlInfoCheck.Name].Value))
                {
                    // The cast relies on ExportCustom_Load having put a ChlInfoCell in every value
                    // cell of this grid.
                    _customReport.ListChlInfo.Add(((ChlInfoCell)r.Cells[colChlInfoValue.Name].Value).T);
                }
            }

            // Each call saves one grid's full row order, its checked items and its custom titles.
            // Rows moved with the up/down buttons therefore change the saved order.
            SaveTitleGrid(dataGridViewCycle, colCycleTitleCheck, colCycleTitleParam, colCycleTitleCustom,
                _customReport.ListAllCycleDisplay, _customReport.ListCycleDisplay, _customReport.DicCycleDisplayTitle);
            SaveTitleGrid(dataGridViewStep, colStepTitleCheck, colStepTitleParam, colStepTitleCustom,
                _customReport.ListAllStepDisplay, _customReport.ListStepDisplay, _customReport.DicStepDisplayTitle);
            SaveTitleGrid(dataGridViewRecord, colRecordTitleCheck, colRecordTitleParam, colRecordTitleCustom,
                _customReport.ListAllDetailDisplay, _customReport.ListDetailDisplay, _customReport.DicDetailDisplayTitle);

            // The text of each range box is parsed even when the "all" radio is checked.
            // uint.Parse and int.Parse throw on empty, negative or non-numeric text, and the
            // exception leaves SaveConfig with the earlier fields already written.
            _customReport.AllCycle = rbCycleRangeAll.Checked;
            _customReport.CycleFrom = uint.Parse(txtCycleRangeFrom.Text);
            _customReport.CycleTo = uint.Parse(txtCycleRangeTo.Text);
            _customReport.CycleDataStartRow = int.Parse(txtCycleDataStartRow.Text);

            _customReport.AllStep = rbAllStep.Checked;
            _customReport.StepFrom = uint.Parse(txtStepFrom.Text);
            _customReport.StepTo = uint.Parse(txtStepTo.Text);
            _customReport.AllStepType = rbAllStepType.Checked;
            _customReport.ChgStepType = cbChgStep.Checked;
            _customReport.DChgStepType = cbDChgStep.Checked;
            _customReport.StepDataStartRow = int.Parse(txtStepDataStartRow.Text);

            _customReport.AllCycleInRecord = rbAllCycleDetail.Checked;
            _customReport.CycleFromInRecord = uint.Parse(txtCycleFromDetail.Text);
            _customReport.CycleToInRecord = uint.Parse(txtCycleToDetail.Text);
            _customReport.AllStepInRecord = rbAllStepDetail.Checked;
            _customReport.StepFromInRecord = uint.Parse(txtStepFromDetail.Text);
            _customReport.StepToInRecord = uint.Parse(txtStepToDetail.Text);
            _customReport.AllStepTypeInRecord = rbAllStepTypeDetail.Checked;
            _customReport.ChgStepTypeInRecord = cbChgStepDetail.Checked;
            _customReport.DChgStepTypeInRecord = cbDChgStepDetail.Checked;
            _customReport.DetailDataStartRow = int.Parse(txtDetailDataStartRow.Text);

            // 曲线: 树中的曲线, 勾选的显示
            _customReport.ListCurve.Clear();
            foreach (CurverConfigWnd.NodeCurve node in advTreeCurve.Nodes)
            {
                // The tree's checkbox, not the IsShow stored on the node's curve, decides whether
                // the saved curve is shown.
                CurveParam curve = node.Curve.Clone();
                curve.IsShow = node.Checked;
                _customReport.ListCurve.Add(curve);
            }

            // 辅助通道: 列出的类型按勾选加入或去掉, 没有列出的保持原样
            foreach (DataGridViewRow r in dataGridViewAux.Rows)
            {
                AuxDataType.DataType t = ((AuxDataType.DataTypeItem)r.Cells[colAuxParam.Name].Value).T;
                bool bChecked = Convert.ToBoolean(r.Cells[colSelectAux.Name].Value);
                // For example, with the list [A, B] and grid rows A checked, B unchecked and C
                // checked, the result is [A, C]. A type D that has no row keeps its place in the
                // list.
                if (bChecked && !_customReport.ListAuxDataType.Contains(t))
                {
                    _customReport.ListAuxDataType.Add(t);
                }
                else if (!bChecked)
                {
                    // List.Remove does nothing when t is absent, so unchecking an item that was
                    // never selected is harmless.
                    _customReport.ListAuxDataType.Remove(t);
                }
            }
            _customReport.AuxDataStartRow = int.Parse(txtAuxDataStartRow.Text);
        }

        /// <summary>
        /// 数据项表(第 0 行为全选行)写回: 全部项的顺序, 勾选的项, 非空的自定义标题。
        /// </summary>
        private void SaveTitleGrid(DataGridView grid, DataGridViewColumn colCheck, DataGridViewColumn colParam, DataGridViewColumn colCustom,
            List<Curve.AxisType> listAll, List<Curve.AxisType> listDisplay, Dictionary<Curve.AxisType, string> dicTitle)
        {
            // The caller's collections are emptied and refilled, so the report's own lists must be
            // passed for the result to persist.
            listAll.Clear();
            listDisplay.Clear();
            dicTitle.Clear();
            // Starts at 1 to skip the select-all row, whose Custom placeholder axis must never
            // enter the lists.
            for (int i = 1; i < grid.RowCount; i++)
            {
                DataGridViewRow r = grid.Rows[i];
                // Every item row carries a Curve.AxisTypeItem in its parameter cell, as
                // ExportCustom_Load sets it.
                Curve.AxisType axis = ((Curve.AxisTypeItem)r.Cells[colParam.Name].Value).T;
                listAll.Add(axis);
                if (Convert.ToBoolean(r.Cells[colCheck.Name].Value))
                {
                    listDisplay.Add(axis);
                }
                // Blank or whitespace-only titles add no entry to dicTitle. Stored titles are
                // trimmed, so "  Cap " is saved as "Cap".
                string title = Convert.ToString(r.Cells[colCustom.Name].Value);
                if (!string.IsNullOrWhiteSpace(title))
                {
                    dicTitle[axis] = title.Trim();
                }
            }
        }

        /// <summary>
        /// 数据项表的勾选改变: 勾选第 0 行(全选行)时各行跟着勾选或取消, 勾选其他行时全选行表示是否全部勾选。
        /// </summary>
        private void OnCellValueChanged(DataGridView grid, DataGridViewColumn colCheck, int rowIndex, int columnIndex)
        {
            // Returns for changes made while loading, changes made by this method itself, other
            // columns, and header (-1) or out-of-range rows.
            if (_isSetting || _isCheckAll || columnIndex != colCheck.Index || rowIndex < 0 || rowIndex >= grid.RowCount)
            {
                return;
            }

            // Set before any cell is written, and cleared in finally even if an assignment throws,
            // so the grid never stays muted.
            _isCheckAll = true;
            try
            {
                if (rowIndex == 0)
                {
                    // Row 0 toggled: every item row copies its new value, so one click checks or
                    // clears the whole grid.
                    bool bChecked = Convert.ToBoolean(grid.Rows[0].Cells[colCheck.Index].Value);
                    for (int i = 1; i < grid.RowCount; i++)
                    {
                        grid.Rows[i].Cells[colCheck.Index].Value = bChecked;
                    }
                }
                else
                {
                    // Starts true only when there is at least one item row. For example, rows 1 to
                    // 3 holding true, true, false give bAll false, so row 0 is cleared.
                    bool bAll = grid.RowCount > 1;
                    for (int i = 1; i < grid.RowCount; i++)
                    {
                        bAll = bAll && Convert.ToBoolean(grid.Rows[i].Cells[colCheck.Index].Value);
                    }
                    grid.Rows[0].Cells[colCheck.Index].Value = bAll;
                }
            }
            finally
            {
                _isCheckAll = false;
            }
        }

        /// <summary>
        /// A check box cell only raises CellValueChanged once its edit is committed. Committing as
        /// soon as it turns dirty makes a click apply, and sync the select-all row, right away.
        /// </summary>
        private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Routes each item grid to OnCellValueChanged together with its own check column.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Senders other than the three item grids are ignored.
            if (sender == dataGridViewCycle)
            {
                OnCellValueChanged(dataGridViewCycle, colCycleTitleCheck, e.RowIndex, e.ColumnIndex);
            }
            else if (sender == dataGridViewStep)
            {
                OnCellValueChanged(dataGridViewStep, colStepTitleCheck, e.RowIndex, e.ColumnIndex);
            }
            else if (sender == dataGridViewRecord)
            {
                OnCellValueChanged(dataGridViewRecord, colRecordTitleCheck, e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Recomputes the move buttons of whichever item grid changed its current row.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (sender == dataGridViewCycle)
            {
                EnableUpDownBtn(dataGridViewCycle, btnUpCycle, btnDownCycle);
            }
            else if (sender == dataGridViewStep)
            {
                EnableUpDownBtn(dataGridViewStep, btnUpStep, btnDownStep);
            }
            else if (sender == dataGridViewRecord)
            {
                EnableUpDownBtn(dataGridViewRecord, btnUpDetail, btnDownDetail);
            }
        }

        /// <summary>
        /// 上移、下移按钮: 第 0 行(全选行)不动, 第 1 行不能上移, 最后一行不能下移。
        /// </summary>
        private void EnableUpDownBtn(DataGridView grid, Button btnUp, Button btnDown)
        {
            // With no current row, index -1 turns both buttons off.
            int index = grid.CurrentRow == null ? -1 : grid.CurrentRow.Index;
            // Row 1 is the top movable row, so moving up needs index 2 or more. With rows 0 to 4:
            // row 1 gets up off and down on, row 4 gets up on and down off, and row 0 gets both
            // off.
            btnUp.Enabled = _enableEidt && index > 1;
            btnDown.Enabled = _enableEidt && index >= 1 && index < grid.RowCount - 1;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Any sender other than the cycle and step buttons is treated as the record grid's
            // button.
            MoveRow(sender == btnUpCycle ? dataGridViewCycle : (sender == btnUpStep ? dataGridViewStep : dataGridViewRecord), -1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // Maps each down button to its grid, falling back to the record grid, and moves the
            // current row one place down.
            MoveRow(sender == btnDownCycle ? dataGridViewCycle : (sender == btnDownStep ? dataGridViewStep : dataGridViewRecord), 1);
        }

        /// <summary>
        /// Moves the current row by step places within the item rows, keeping the same column
        /// selected.
        /// </summary>
        private void MoveRow(DataGridView grid, int step)
        {
            if (grid.CurrentRow == null)
            {
                return;
            }
            int index = grid.CurrentRow.Index;
            // The column is kept so the focus lands on the same cell of the moved row.
            int column = grid.CurrentCell == null ? 0 : grid.CurrentCell.ColumnIndex;
            int to = index + step;
            // Never moves the select-all row, and never moves a row into row 0 or past the end.
            // For example, index 1 with step -1 gives to = 0 and returns.
            if (index < 1 || to < 1 || to >= grid.RowCount)
            {
                return;
            }
            DataGridViewRow row = grid.Rows[index];
            // Removing and reinserting the same row object moves it together with its cell values.
            grid.Rows.RemoveAt(index);
            grid.Rows.Insert(to, row);
            // Re-selecting the moved row changes the selection, which refreshes the up/down
            // buttons through SelectionChanged.
            grid.CurrentCell = grid.Rows[to].Cells[column];
        }

        private void ExportCustom_Load(object sender, EventArgs e)
        {
            // Set first so the check and radio changes below trigger neither RefreshEnable nor
            // select-all syncing.
            _isSetting = true;

            try
            {
                checkBoxUnit.Checked = _customReport.HasUnit;
                checkBoxChlInfo.Checked = _customReport.HasChlInfo;
                checkBoxCycle.Checked = _customReport.HasCycle;
                checkBoxStep.Checked = _customReport.HasStep;
                checkBoxRecord.Checked = _customReport.HasRecord;
                checkBoxCurve.Checked = _customReport.HasCurve;
                checkBoxAux.Checked = _customReport.HasAux;
                checkBoxLog.Checked = _customReport.HasLog;
                checkBoxFree.Checked = _customReport.HasFree;

                txtSheetNameUnit.Text = _customReport.UnitTableName;
                txtSheetNameChlInfo.Text = _customReport.ChlInfoTableName;
                txtSheetNameCycle.Text = _customReport.CycleTableName;
                txtSheetNameStep.Text = _customReport.StepTableName;
                txtSheetNameRecord.Text = _customReport.RecordTableName;
                txtSheetNameCurve.Text = _customReport.CurveTableName;
                txtSheetNameAux.Text = _customReport.AuxTableName;
                txtSheetNameLog.Text = _customReport.LogTableName;
                txtSheetNameFree.Text = _customReport.FreeTableName;

                // A type other than these three leaves the radio buttons as the designer set them.
                switch (_customReport.CustomTxtType)
                {
                    case Curve.DataType.Cycle:
                        radioButtonCycle.Checked = true;
                        break;

                    case Curve.DataType.Step:
                        radioButtonStep.Checked = true;
                        break;

                    case Curve.DataType.Detail:
                        radioButtonDetail.Checked = true;
                        break;
                }

                checkBoxUnitFunction.Checked = _customReport.DisplayUnitList;
                checkBoxWithUnit.Checked = _customReport.UnitInTable;

                rbUnitAppendTitle.Checked = _customReport.UnitAppendTitle;
                // Both radio buttons are set explicitly so the pair always matches the saved flag.
                rbUnitNextRow.Checked = !_customReport.UnitAppendTitle;

                //显示通道信息参数
                foreach (CustomReportParam.ChlInfo chlInfo in CustomReportParam.AllChlInfo)
                {
                    ChlInfoCell chlCell = new ChlInfoCell();
                    chlCell.T = chlInfo;

                    dataGridViewStepInfo.Rows.Add();
                    DataGridViewRow r = dataGridViewStepInfo.Rows[dataGridViewStepInfo.RowCount - 1];
                    r.Cells[colChlInfoValue.Name].Value = chlCell;

                    if (_customReport.ListChlInfo.Contains(chlInfo))
                    {
                        r.Cells[colChlInfoCheck.Name].Value = true;
                    }
                    else
                    {
                        r.Cells[colChlInfoCheck.Name].Value = false;
                    }
                }

                // Defaults to true so that VibAmpl is offered when no file is open. With a file
                // open, it depends on whether the file has that custom aux type.
                bool hasV = true;

                if (_file != null)
                {
                    hasV = _file.HasCustomAuxType(Unit.type.VibAmpl);
                    _file.HasCustomAuxType(Unit.type.VibFreq);
                }

                //循环
                dataGridViewCycle.Rows.Clear();
                dataGridViewCycle.Rows.Add();
                DataGridViewRow dgr = dataGridViewCycle.Rows[dataGridViewCycle.RowCount - 1];

                Curve.AxisTypeItem axisItem = new Curve.AxisTypeItem();
                axisItem.T = Curve.AxisType.Custom;         //该项不需要添加到循环结果表
                dgr.Cells[colCycleTitleParam.Name].Value = axisItem;
                dgr.Cells[colCycleTitleCustom.Name].ReadOnly = true;
                dgr.Cells[colCycleTitleCheck.Name].Value = false;

                Curve.AxisType[] scAxis;

                // The start mode picks which cycle axes may be offered at all.
                if (_startMode == StartMode.SBD)
                {
                    scAxis = Curve.AllCustomCycleAxisSBD;
                }
                else if (_startMode == StartMode.HC)
                {
                    scAxis = Curve.AllCustomCycleAxisHC;
                }
                else
                {
                    scAxis = Curve.AllCustomCycleAxis;
                }

                // The first pass keeps the report's saved order for axes that are still
                // candidates. The second pass appends candidates the report has never listed. A
                // saved order [B, A] with candidates [A, B, C] gives rows B, A, C.
                foreach (Curve.AxisType axis in _customReport.ListAllCycleDisplay)
                {
                    // A saved axis that is not a current candidate, or VibAmpl when hasV is false,
                    // gets no row, so the next SaveConfig drops it from the saved order.
                    if ((axis != Curve.AxisType.VibAmpl || hasV) && scAxis.Contains(axis))
                    {
                        dataGridViewCycle.Rows.Add();
                        dgr = dataGridViewCycle.Rows[dataGridViewCycle.RowCount - 1];
                        axisItem = new Curve.AxisTypeItem();
                        axisItem.T = axis;
                        dgr.Cells[colCycleTitleParam.Name].Value = axisItem;

                        if (_customReport.ListCycleDisplay.Contains(axis))
                        {
                            dgr.Cells[colCycleTitleCheck.Name].Value = true;
                        }
                        else
                        {
                            dgr.Cells[colCycleTitleCheck.Name].Value = false;
                        }

                        if (_customReport.DicCycleDisplayTitle.ContainsKey(axis))
                        {
                            dgr.Cells[colCycleTitleCustom.Name].Value
                                = _customReport.DicCycleDisplayTitle[axis];
                        }
                    }
                }

                // Only candidates missing from the saved order are appended here, so no axis gets
                // two rows.
                foreach (Curve.AxisType axis in scAxis)
                {
                    if ((axis != Curve.AxisType.VibAmpl || hasV) && !_customReport.ListAllCycleDisplay.Contains(axis))
                    {
                        dataGridViewCycle.Rows.Add();
                        dgr = dataGridViewCycle.Rows[dataGridViewCycle.RowCount - 1];
                        axisItem = new Curve.AxisTypeItem();
                        axisItem.T = axis;
                        dgr.Cells[colCycleTitleParam.Name].Value = axisItem;

                        if (_customReport.ListCycleDisplay.Contains(axis))
                        {
                            dgr.Cells[colCycleTitleCheck.Name].Value = true;
                        }
                        else
                        {
                            dgr.Cells[colCycleTitleCheck.Name].Value = false;
                        }

                        if (_customReport.DicCycleDisplayTitle.ContainsKey(axis))
                        {
                            dgr.Cells[colCycleTitleCustom.Name].Value
                                = _customReport.DicCycleDisplayTitle[axis];
                        }
                    }
                }

                // Only one radio of the pair is set. Setting it checks it and clears its partner
                // in the same group.
                if (_customReport.AllCycle)
                {
                    rbCycleRangeAll.Checked = true;
                }
                else
                {
                    rbCycleRangeFrom.Checked = true;
                }

                txtCycleRangeFrom.Text = _customReport.CycleFrom.ToString();

                txtCycleRangeTo.Text = _customReport.CycleTo.ToString();

                txtCycleDataStartRow.Text = _customReport.CycleDataStartRow.ToString();

                //工步
                dataGridViewStep.Rows.Clear();
                dataGridViewStep.Rows.Add();
                dgr = dataGridViewStep.Rows[dataGridViewStep.RowCount - 1];

                axisItem = new Curve.AxisTypeItem();
                axisItem.T = Curve.AxisType.Custom;         //该项不需要添加到循环结果表
                dgr.Cells[colStepTitleParam.Name].Value = axisItem;
                dgr.Cells[colStepTitleCustom.Name].ReadOnly = true;
                dgr.Cells[colStepTitleCheck.Name].Value = false;

                if (_startMode == StartMode.SBD)
                {
                    scAxis = Curve.AllCustomStepAxisSBD;
                }
                else if (_startMode == StartMode.HZDS)
                {
                    scAxis = Curve.AllCustomStepAxis_HZ_DS;
                }
                else
                {
                    scAxis = Curve.AllCustomStepAxis;
                }

                foreach (Curve.AxisType axis in _customReport.ListAllStepDisplay)
                {
                    if ((axis != Curve.AxisType.VibAmpl || hasV) && scAxis.Contains(axis))
                    {
                        dataGridViewStep.Rows.Add();
                        dgr = dataGridViewStep.Rows[dataGridViewStep.RowCount - 1];
                        axisItem = new Curve.AxisTypeItem();
                        axisItem.T = axis;
                        dgr.Cells[colStepTitleParam.Name].Value = axisItem;

                        if (_customReport.ListStepDisplay.Contains(axis))
                        {
                            dgr.Cells[colStepTitleCheck.Name].Value = true;
                        }
                        else
                        {
                            dgr.Cells[colStepTitleCheck.Name].Value = false;
                        }

                        if (_customReport.DicStepDisplayTitle.ContainsKey(axis))
                        {
                            dgr.Cells[colStepTitleCustom.Name].Value
                                = _customReport.DicStepDisplayTitle[axis];
                        }
                    }
                }

                foreach (Curve.AxisType axis in scAxis)
                {
                    // Only candidates missing from the saved step order are appended here, so no
                    // axis gets two rows.
                    if (!_customReport.ListAllStepDisplay.Contains(axis) && (axis != Curve.AxisType.VibAmpl || hasV))
                    {
                        dataGridViewStep.Rows.Add();
                        dgr = dataGridViewStep.Rows[dataGridViewStep.RowCount - 1];
                        axisItem = new Curve.AxisTypeItem();
                        axisItem.T = axis;
                        dgr.Cells[colStepTitleParam.Name].Value = axisItem;

                        if (_customReport.ListStepDisplay.Contains(axis))
                        {
                            dgr.Cells[colStepTitleCheck.Name].Value = true;
                        }
                        else
                        {
                            dgr.Cells[colStepTitleCheck.Name].Value = false;
                        }

                        if (_customReport.DicStepDisplayTitle.ContainsKey(axis))
                        {
                            dgr.Cells[colStepTitleCustom.Name].Value
                                = _customReport.DicStepDisplayTitle[axis];
                        }
                    }
                }

                if (_customReport.AllStep)
                {
                    rbAllStep.Checked = true;
                }
                else
                {
                    rbStepFrom.Checked = true;
                }

                txtStepFrom.Text = _customReport.StepFrom.ToString();

                txtStepTo.Text = _customReport.StepTo.ToString();

                if (_customReport.AllStepType)
                {
                    rbAllStepType.Checked = true;
                }
                else
                {
                    rbSomeStepType.Checked = true;
                }

                cbChgStep.Checked = _customReport.ChgStepType;
                cbDChgStep.Checked = _customReport.DChgStepType;

                txtStepDataStartRow.Text = _customReport.StepDataStartRow.ToString();

                // Record grid: the same layout, but availability comes from the file's detail data
                // instead of hasV. With no file open, every candidate is listed.
                dataGridViewRecord.Rows.Clear();
                dataGridViewRecord.Rows.Add();
                dgr = dataGridViewRecord.Rows[dataGridViewRecord.RowCount - 1];

                axisItem = new Curve.AxisTypeItem();
                axisItem.T = Curve.AxisType.Custom;         //该项不需要添加到循环结果表
                dgr.Cells[colRecordTitleParam.Name].Value = axisItem;
                dgr.Cells[colRecordTitleCustom.Name].ReadOnly = true;
                dgr.Cells[colRecordTitleCheck.Name].Value = false;

                Curve.AxisType[] msList;

                if (_startMode == StartMode.SBD)
                {
                    msList = Curve.AllCustomDetailAxisSBD;
                }
                else if (_startMode == StartMode.HC)
                {
                    msList = Curve.AllCustomDetailAxisHC;
                }
                else
                {
                    msList = Curve.AllCustomDetailAxis;
                }

                foreach (Curve.AxisType axis in _customReport.ListAllDetailDisplay)
                {
                    if (msList.Contains(axis))
                    {
                        // Axes that the open file has no detail data for are hidden, and so they
                        // are dropped from the saved order on the next SaveConfig.
                        if (_file == null || _file.DetailExistsType(axis))
                        {
                            dataGridViewRecord.Rows.Add();
                            dgr = dataGridViewRecord.Rows[dataGridViewRecord.RowCount - 1];
                            axisItem = new Curve.AxisTypeItem();
                            axisItem.T = axis;
                            dgr.Cells[colRecordTitleParam.Name].Value = axisItem;

                            if (_customReport.ListDetailDisplay.Contains(axis))
                            {
                                dgr.Cells[colRecordTitleCheck.Name].Value = true;
                            }
                            else
                            {
                                dgr.Cells[colRecordTitleCheck.Name].Value = false;
                            }

                            if (_customReport.DicDetailDisplayTitle.ContainsKey(axis))
                            {
                                dgr.Cells[colRecordTitleCustom.Name].Value
                                    = _customReport.DicDetailDisplayTitle[axis];
                            }
                        }
                    }
                }

                foreach (Curve.AxisType axis in msList)
                {
                    // Only candidates missing from the saved detail order are appended here, so no
                    // axis gets two rows.
                    if (!_customReport.ListAllDetailDisplay.Contains(axis))
                    {
                        if (_file == null || _file.DetailExistsType(axis))
                        {
                            dataGridViewRecord.Rows.Add();
                            dgr = dataGridViewRecord.Rows[dataGridViewRecord.RowCount - 1];
                            axisItem = new Curve.AxisTypeItem();
                            axisItem.T = axis;
                            dgr.Cells[colRecordTitleParam.Name].Value = axisItem;

                            if (_customReport.ListDetailDisplay.Contains(axis))
                            {
                                dgr.Cells[colRecordTitleCheck.Name].Value = true;
                            }
                            else
                            {
                                dgr.Cells[colRecordTitleCheck.Name].Value = false;
                            }

                            if (_customReport.DicDetailDisplayTitle.ContainsKey(axis))
                            {
                                dgr.Cells[colRecordTitleCustom.Name].Value
                                    = _customReport.DicDetailDisplayTitle[axis];
                            }
                        }
                    }
                }

                if (_customReport.AllCycleInRecord)
                {
                    rbAllCycleDetail.Checked = true;
                }
                else
                {
                    rbCycleFromDetail.Checked = true;
                }

                txtCycleFromDetail.Text = _customReport.CycleFromInRecord.ToString();

                txtCycleToDetail.Text = _customReport.CycleToInRecord.ToString();

                if (_customReport.AllStepInRecord)
                {
                    rbAllStepDetail.Checked = true;
                }
                else
                {
                    rbStepFromDetail.Checked = true;
                }

                txtStepFromDetail.Text = _customReport.StepFromInRecord.ToString();

                txtStepToDetail.Text = _customReport.StepToInRecord.ToString();

                if (_customReport.AllStepTypeInRecord)
                {
                    rbAllStepTypeDetail.Checked = true;
                }
                else
                {
                    rbSomeStepTypeDetail.Checked = true;
                }

                cbChgStepDetail.Checked = _customReport.ChgStepTypeInRecord;
                cbDChgStepDetail.Checked = _customReport.DChgStepTypeInRecord;

                txtDetailDataStartRow.Text = _customReport.DetailDataStartRow.ToString();

                //显示曲线
                advTreeCurve.Nodes.Clear();

                foreach (CurveParam cur in _customReport.ListCurve)
                {
                    AddCurveToTree(cur.Clone());
                }

                //辅助记录
                List<AuxDataType.DataType> l = new List<AuxDataType.DataType>();

                if (_file != null)
                {
                    l = AuxDataType.GetAllDisplayAuxDataType(_file, null);
                }
                else
                {
                    l.AddRange(AuxDataType.AllDataType);

                    //接点通道温度
                    if (_is9s && !l.Contains(AuxDataType.DataType.ChlTCTemp))
                    {
                        l.Add(AuxDataType.DataType.ChlTCTemp);
                    }
                }

                // Setting RowCount creates all rows at once, and row i then shows l[i]. Selected
                // types that are missing from l get no row and survive SaveConfig untouched.
                dataGridViewAux.RowCount = l.Count();

                for (int i = 0; i < dataGridViewAux.RowCount; i++)
                {
                    AuxDataType.DataType t = l[i];
                    DataGridViewRow r = dataGridViewAux.Rows[i];
                    AuxDataType.DataTypeItem s = new AuxDataType.DataTypeItem();
                    s.T = t;
                    r.Cells[colAuxParam.Name].Value = s;

                    if (_customReport.ListAuxDataType.Contains(t))
                    {
                        r.Cells[colSelectAux.Name].Value = true;
                    }
                    else
                    {
                        r.Cells[colSelectAux.Name].Value = false;
                    }
                }

                txtAuxDataStartRow.Text = _customReport.AuxDataStartRow.ToString();

                // Sets the initial move-button state, since no selection change has happened yet.
                EnableUpDownBtn(dataGridViewRecord, btnUpDetail, btnDownDetail);
                EnableUpDownBtn(dataGridViewStep, btnUpStep, btnDownStep);
                EnableUpDownBtn(dataGridViewCycle, btnUpCycle, btnDownCycle);

                if (!_parentRightPoint.IsEmpty)
                {
                    MovingFormPos(_parentRightPoint);
                }

                // Runs while _isSetting is still true, after the curve tree is filled, so every
                // node can be disabled.
                if (!_enableEidt)
                {
                    SetDisable();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
                // RefreshEnable is skipped on read-only forms because it would re-enable the range
                // boxes that SetDisable turned off.
                _isSetting = false;

                if (_enableEidt)
                {
                    RefreshEnable();
                }
            }

            // Must run after _isSetting is cleared, or it would return at once. Passing row 1
            // takes the item-row branch and sets select-all to whether every item is checked. A
            // grid with only row 0 returns early and stays unchecked.
            OnCellValueChanged(dataGridViewCycle, colCycleTitleCheck, 1, colCycleTitleCheck.Index);
            OnCellValueChanged(dataGridViewStep, colStepTitleCheck, 1, colStepTitleCheck.Index);
            OnCellValueChanged(dataGridViewRecord, colRecordTitleCheck, 1, colRecordTitleCheck.Index);
        }

        // 屏蔽所有控件
        private void SetDisable()
        {
            // Grids are made read-only rather than disabled, and the curve tree nodes are disabled
            // one by one. The move buttons are instead kept off by EnableUpDownBtn through
            // _enableEidt.
            checkBoxChlInfo.Enabled = false;
            checkBoxCycle.Enabled = false;
            checkBoxStep.Enabled = false;
            checkBoxRecord.Enabled = false;
            checkBoxCurve.Enabled = false;
            checkBoxAux.Enabled = false;
            checkBoxLog.Enabled = false;

            txtSheetNameUnit.Enabled = false;
            txtSheetNameChlInfo.Enabled = false;
            txtSheetNameCycle.Enabled = false;
            txtSheetNameStep.Enabled = false;
            txtSheetNameRecord.Enabled = false;
            txtSheetNameCurve.Enabled = false;
            txtSheetNameAux.Enabled = false;
            txtSheetNameLog.Enabled = false;
            txtSheetNameFree.Enabled = false;

            radioButtonCycle.Enabled = false;
            radioButtonStep.Enabled = false;
            radioButtonDetail.Enabled = false;
            checkBoxUnitFunction.Enabled = false;
            checkBoxWithUnit.Enabled = false;

            rbUnitAppendTitle.Enabled = false;
            rbUnitNextRow.Enabled = false;

            dataGridViewStepInfo.ReadOnly = true;
            dataGridViewCycle.ReadOnly = true;

            rbCycleRangeAll.Enabled = false;
            rbCycleRangeFrom.Enabled = false;
            txtCycleRangeFrom.Enabled = false;
            txtCycleRangeTo.Enabled = false;

            dataGridViewStep.ReadOnly = true;

            rbAllStep.Enabled = false;
            rbStepFrom.Enabled = false;
            txtStepFrom.Enabled = false;
            txtStepTo.Enabled = false;
            rbAllStepType.Enabled = false;
            rbSomeStepType.Enabled = false;
            cbChgStep.Enabled = false;
            cbDChgStep.Enabled = false;

            dataGridViewRecord.ReadOnly = true;

            rbAllCycleDetail.Enabled = false;
            rbCycleFromDetail.Enabled = false;
            txtCycleFromDetail.Enabled = false;
            txtCycleToDetail.Enabled = false;
            rbAllStepDetail.Enabled = false;
            rbStepFromDetail.Enabled = false;
            txtStepFromDetail.Enabled = false;
            txtStepToDetail.Enabled = false;
            rbAllStepTypeDetail.Enabled = false;
            rbSomeStepTypeDetail.Enabled = false;
            cbChgStepDetail.Enabled = false;
            cbDChgStepDetail.Enabled = false;

            btnAddCurve.Enabled = false;

            // The tree must already be filled, which ExportCustom_Load guarantees by calling this
            // after building it.
            foreach (CurverConfigWnd.NodeCurve node in advTreeCurve.Nodes)
            {
                node.Enabled = false;
            }

            dataGridViewAux.ReadOnly = true;
        }

        public void SetRecordChecked()
        {
            // Only sets the control. The report's HasRecord changes on the next SaveConfig.
            checkBoxRecord.Checked = true;
        }

        /// <summary>
        /// 添加结点到曲线树中。
        /// </summary>
        /// <param name="cur">曲线参数。</param>
        private CurverConfigWnd.NodeCurve AddCurveToTree(CurveParam cur)
        {
            // The node holds the given curve object, and both callers pass cur.Clone() rather than
            // an instance that belongs to a list.
            CurverConfigWnd.NodeCurve curNode = new CurverConfigWnd.NodeCurve();
            curNode.Curve = cur;
            curNode.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox;
            curNode.CheckBoxVisible = true;
            // The node's checkbox mirrors IsShow here, and SaveConfig and btnAddCurve_Click copy
            // it back onto the cloned curves.
            curNode.Checked = cur.IsShow;

            advTreeCurve.Nodes.Add(curNode);

            return curNode;
        }

        public void MovingFormPos(Point parentRightPoint)
        {
            // Puts the form's top-left corner at the given point, which is the parent's top-right
            // corner.
            Top = parentRightPoint.Y;
            Left = parentRightPoint.X;
        }

        public void SetTxtMode(ExportFileType t)
        {
            // Txt and Csv hide the Excel settings and the channel-info and curve tabs, and show
            // the text settings in the Excel group's place. Any other type restores the Excel
            // layout.
            if (t == ExportFileType.Txt || t == ExportFileType.Csv)
            {
                groupBoxExcelSet.Visible = false;

                // The Contains checks let this method run repeatedly without failing on pages that
                // are already removed.
                if (tabControl.Controls.Contains(tabPageChlInfo))
                {
                    tabControl.Controls.Remove(tabPageChlInfo);
                }

                if (tabControl.Controls.Contains(tabPageCurve))
                {
                    tabControl.Controls.Remove(tabPageCurve);
                }

                checkBoxUnitFunction.Visible = false;

                groupBoxTxtSet.Visible = true;

                groupBoxExcelSet.Visible = false;

                // The text group takes the Excel group's position and size, so the two share one
                // spot on the form.
                groupBoxTxtSet.Location = groupBoxExcelSet.Location;

                groupBoxTxtSet.Size = groupBoxExcelSet.Size;

                if (t == ExportFileType.Txt)
                {
                    groupBoxTxtSet.Text = Resource.txtSet;
                }
                else
                {
                    groupBoxTxtSet.Text = Resource.csvSet;
                }
            }
            else
            {
                groupBoxExcelSet.Visible = true;

                // The tabs are rebuilt only after a Txt or Csv call removed them. Clearing first
                // and re-adding seven pages restores this fixed tab order.
                if (!tabControl.Controls.Contains(tabPageChlInfo))
                {
                    tabControl.Controls.Clear();

                    tabControl.Controls.Add(tabPageUnit);
                    tabControl.Controls.Add(tabPageChlInfo);
                    tabControl.Controls.Add(tabPageCycle);
                    tabControl.Controls.Add(tabPageStep);
                    tabControl.Controls.Add(tabPageRecord);
                    tabControl.Controls.Add(tabPageCurve);
                    tabControl.Controls.Add(tabPageAux);
                }

                checkBoxUnitFunction.Visible = true;

                groupBoxTxtSet.Visible = false;

                groupBoxExcelSet.Visible = true;
            }

            // Dbf also hides the unit placement radio buttons and every data-start-row input.
            // Other types show them again.
            if (t == ExportFileType.Dbf)
            {
                rbUnitAppendTitle.Visible = false;
                rbUnitNextRow.Visible = false;

                lblCycleDataStartRow.Visible = false;
                txtCycleDataStartRow.Visible = false;

                lblStepDataStartRow.Visible = false;
                txtStepDataStartRow.Visible = false;

                lblDetailDataStartRow.Visible = false;
                txtDetailDataStartRow.Visible = false;

                lblAuxDataStartRow.Visible = false;
                txtAuxDataStartRow.Visible = false;
            }
            else
            {
                rbUnitAppendTitle.Visible = true;
                rbUnitNextRow.Visible = true;

                lblCycleDataStartRow.Visible = true;
                txtCycleDataStartRow.Visible = true;

                lblStepDataStartRow.Visible = true;
                txtStepDataStartRow.Visible = true;

                lblDetailDataStartRow.Visible = true;
                txtDetailDataStartRow.Visible = true;

                lblAuxDataStartRow.Visible = true;
                txtAuxDataStartRow.Visible = true;
            }
        }

        /// <summary>
        /// Each "all" versus "from/some" radio pair enables its range or step-type inputs only when
        /// the "all" choice is off. It does nothing while loading.
        /// </summary>
        private void RefreshEnable()
        {
            if (_isSetting)
            {
                return;
            }

            if (rbCycleRangeAll.Checked)
            {
                txtCycleRangeFrom.Enabled = false;
                txtCycleRangeTo.Enabled = false;
            }
            else
            {
                txtCycleRangeFrom.Enabled = true;
                txtCycleRangeTo.Enabled = true;
            }

            if (rbAllStep.Checked)
            {
                txtStepFrom.Enabled = false;
                txtStepTo.Enabled = false;
            }
            else
            {
                txtStepFrom.Enabled = true;
                txtStepTo.Enabled = true;
            }

            if (rbAllStepType.Checked)
            {
                cbChgStep.Enabled = false;
                cbDChgStep.Enabled = false;
            }
            else
            {
                cbChgStep.Enabled = true;
                cbDChgStep.Enabled = true;
            }

            if (rbAllCycleDetail.Checked)
            {
                txtCycleFromDetail.Enabled = false;
                txtCycleToDetail.Enabled = false;
            }
            else
            {
                txtCycleFromDetail.Enabled = true;
                txtCycleToDetail.Enabled = true;
            }

            if (rbAllStepDetail.Checked)
            {
                txtStepFromDetail.Enabled = false;
                txtStepToDetail.Enabled = false;
            }
            else
            {
                txtStepFromDetail.Enabled = true;
                txtStepToDetail.Enabled = true;
            }

            if (rbAllStepTypeDetail.Checked)
            {
                cbChgStepDetail.Enabled = false;
                cbDChgStepDetail.Enabled = false;
            }
            else
            {
                cbChgStepDetail.Enabled = true;
                cbDChgStepDetail.Enabled = true;
            }
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // Shared CheckedChanged handler for the radio buttons, which keeps the dependent
            // inputs in step.
            RefreshEnable();
        }

        private void btnAddCurve_Click(object sender, EventArgs e)
        {
            // The curve window gets clones of the tree's curves, with visibility taken from the
            // node checkboxes.
            CurverConfigWnd c = new CurverConfigWnd(_file);

            foreach (CurverConfigWnd.NodeCurve node in advTreeCurve.Nodes)
            {
                CurveParam curve = node.Curve.Clone();
                curve.IsShow = node.Checked;
                c.ListCurve.Add(curve);
            }

            // Only OK replaces the tree, so Cancel leaves the current curves untouched. The report
            // itself changes only on SaveConfig.
            if (c.ShowDialog() == DialogResult.OK)
            {
                advTreeCurve.Nodes.Clear();

                foreach (CurveParam cur in c.ListCurve)
                {
                    AddCurveToTree(cur.Clone());
                }
            }
        }

        private void MenuItemDelCurve_Click(object sender, EventArgs e)
        {
            // Removes the selected node. The report's curve list is rebuilt from the remaining
            // nodes on the next SaveConfig.
            if (advTreeCurve.SelectedNode != null)
            {
                advTreeCurve.Nodes.Remove(advTreeCurve.SelectedNode);
            }
        }

        private void contextMenuStripCurve_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete is disabled when the tree has one curve or none, so this menu can never
            // remove the last curve.
            if (advTreeCurve.Nodes.Count <= 1)
            {
                MenuItemDelCurve.Enabled = false;
            }
            else
            {
                MenuItemDelCurve.Enabled = true;
            }
        }
    }
}
