/*
 * Decides, row by row, which cells of the step-list grid may be edited and what colors they get,
 * from each row's step type and the current configuration. InitStepBackgroundColor(int) is the
 * entry point. It clears the shared read-only map, walks every grid row and passes each one to a
 * per-row method. That method dispatches on the step type to a helper that visits every column and
 * records editability in _dicCellReadOnly, keyed by row and column, while painting the cell.
 * Colors come from the system configuration's per-step-type tables, with fixed fallbacks. When
 * _enableEdit is false, every cell is forced read-only after the per-type rules have run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Common;
using System.Drawing;

namespace Steps
{
    public partial class StepListPanel : Panel
    {
        bool _isJumpWnd;
        bool _isBuildTest;
        bool _isSubStepWnd;
        ISubStep _parent;
        Common.DevType.type _devType;
        Device _StartDev;
        Channel _currChl;
        int _auxVoltRange, _auxTempRange;
        int _currStepID;
        bool _isStepChanged = false;

        #region 列

        ComboBoxColumn _colStepName;
        TextColumn _colOther;
        ComboBoxColumn _colTimeGoTo;
         
        #endregion

        bool _isInitListHead = false;

        #region 前台中间变量

        CommonCtrl.laltxt _Comlaltxt;
        bool _isRateChanging;
        bool _isExpressionLimitChanging;
        System.Windows.Forms.DataGridViewCell _lastCell;
     
        #endregion

        IContainer components;
        CommonCtrl.DataGridViewNF dataGridView1;
        ImageList imageList1;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem MenuItemInsert;
        ToolStripMenuItem MenuItemDelete;
        ToolStripMenuItem MenuItemCopy;
        ToolStripMenuItem MenuItemPause;
        ToolStripMenuItem MenuItemClear;
        ToolStripMenuItem MenuItemRecovery;
        ToolStripSeparator toolStripSeparator1;
        ToolStripSeparator toolStripSeparator2;
        ToolStripSeparator toolStripSeparator3;
        ToolStripMenuItem MenuItemShowAll;
        ToolStripMenuItem MenuItemCustomVar;

        bool _isLoading = false;

        /// <summary>
        /// Records a cell's editability under a key packed from its row and column indices by
        /// ValueValidate.MakeUint64, so the flag belongs to the grid position rather than to the
        /// cell object; a later call for the same position overwrites the earlier value.
        /// </summary>
        void SetReadOnly(DataGridViewCell cell, bool bReadOnly)
        {
            var nKey = ValueValidate.MakeUint64(cell.RowIndex, cell.ColumnIndex);
            _dicCellReadOnly[nKey] = bReadOnly;
        }
        /// <summary>
        /// Returns true when the position has no entry, so a cell that no helper visited stays
        /// locked by default; only an explicit false recorded through SetReadOnly makes a cell
        /// editable.
        /// </summary>
        bool IsReadOnly(DataGridViewCell cell)
        {
            var nKey = ValueValidate.MakeUint64(cell.RowIndex, cell.ColumnIndex);
            return (!_dicCellReadOnly.ContainsKey(nKey)) || _dicCellReadOnly[nKey];
        }
        /// <summary>
        /// Turns editing off for the whole grid: it clears _enableEdit, which the color passes
        /// consult, and sets ReadOnly on every row that exists now. Rows added later depend on a
        /// following color pass, which records every step cell read-only while _enableEdit is
        /// false.
        /// </summary>
        public void SetUnEnable()
        {
            _enableEdit = false;

            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                dataGridView1.Rows[i].ReadOnly = true;
            }
        }

        /// <summary>
        /// Rebuilds editability and colors for every row. Rows from index nStepCount on are treated
        /// as empty placeholders. For example, with 3 steps and 10 grid rows, rows 0 to 2 get their
        /// step-type rules and rows 3 to 9 are greyed and locked.
        /// </summary>
        public void InitStepBackgroundColor(int nStepCount = 0)
        {
            // The map is cleared before anything else, even for an empty grid, so no flag from an
            // earlier layout survives the rebuild.
            _dicCellReadOnly.Clear();

            // An empty grid has no row 0 to reopen, so the pass stops here once the map is
            // cleared.
            if (dataGridView1.Rows.Count == 0) return;
            
            // A value of 0 also means "not given", so it is always recomputed from GetStepCount();
            // a caller cannot force a count of zero over a non-zero step count.
            if (nStepCount == 0) 
                nStepCount = GetStepCount();
            for (int row = 0; row < this.dataGridView1.RowCount; row++)
            {
                InitStepBackgroundColor(row, nStepCount);
            }
            // With no steps and editing allowed, row 0 is itself a placeholder and the loop has
            // just locked it. Its step-type cell is reopened and whitened so the first step can
            // still be chosen there. This must come after the loop, which would otherwise
            // overwrite it.
            if(nStepCount == 0 && _enableEdit)
            {
                var name = SysStepLimit.Text(SysStepLimit.type.StepType);
                SetReadOnly(dataGridView1.Rows[0].Cells[name], false);
                dataGridView1.Rows[0].Cells[name].Style.BackColor = Color.White;
                dataGridView1.Rows[0].Cells[name].Style.SelectionBackColor = Color.White;
            }
        }
        /// <summary>
        /// Applies the rules for one row. Out-of-range indices are ignored and placeholder rows are
        /// greyed. A step row gets its type-specific helper, then its selection and text colors,
        /// then, when editing is off, a blanket read-only override.
        /// </summary>
        private void InitStepBackgroundColor(int nRow, int nStepCount)
        {
            if (nRow < 0 || nRow >= this.dataGridView1.RowCount) return;
            
            DataGridViewRow row = this.dataGridView1.Rows[nRow];
            // Rows at or past the step count hold no step. They are locked through row.ReadOnly
            // and get no map entries, so IsReadOnly also reports their cells as locked.
            if (nRow >= nStepCount)
            {
                InitStepBackgroundColorNone(row);
                // Placeholder rows keep the disabled color even when selected, so selecting one
                // shows no highlight.
                row.DefaultCellStyle.SelectionBackColor = this._disableColor;

                return;
            }
            // The type is read after the placeholder check, so it is only looked up for rows that
            // hold a step.
            StepType.type type = GetStepType(nRow);

            switch (type)
            {
                case StepType.type.CCChg:
                    this.InitStepBackgroundColorCCChg(row);
                    break;
                case StepType.type.CCDChg:
                    this.InitStepBackgroundColorCCDChg(row);
                    break;
                case StepType.type.CVChg:
                    this.InitStepBackgroundColorCVChg(row);
                    break;
                case StepType.type.Rest:
                    this.InitStepBackgroundColorRest(row);
                    break;
                case StepType.type.Cycle:
                    this.InitStepBackgroundColorCycle(row);
                    break;
                case StepType.type.END:
                    this.InitStepBackgroundColorEnd(row);
                    break;
                case StepType.type.CCCVChg:
                    this.InitStepBackgroundColorCCCVChg(row);
                    break;
                case StepType.type.CPDChg:
                    this.InitStepBackgroundColorCPDChg(row);
                    break;
                case StepType.type.CPChg:
                    this.InitStepBackgroundColorCPChg(row);
                    break;
                case StepType.type.CPCVDChg:
                    this.InitStepBackgroundColorCPCVDChg(row);
                    break;
                case StepType.type.CPCVChg:
                    this.InitStepBackgroundColorCPCVChg(row);
                    break;
                case StepType.type.CRDChg:
                    this.InitStepBackgroundColorCRDChg(row);
                    break;
                case StepType.type.CRChg:
                    this.InitStepBackgroundColorCRChg(row);
                    break;
                case StepType.type.CRCVDChg:
                    this.InitStepBackgroundColorCRCVDChg(row);
                    break;
                case StepType.type.CRCVChg:
                    this.InitStepBackgroundColorCRCVChg(row);
                    break;
                case StepType.type.Pause:
                    this.InitStepBackgroundColorPause(row); 
                    break;
                case StepType.type.Pulse:
                    this.InitStepBackgroundColorPulse(row);
                    break;
                case StepType.type.Slope:
                    this.InitStepBackgroundColorSlope(row);
                    break;
                case StepType.type.Sim:
                    this.InitStepBackgroundColorSim(row);
                    break;
                case StepType.type.PCCCVChg:
                    this.InitStepBackgroundColorPCCCVChg(row);
                    break;
                case StepType.type.CVDChg:
                    this.InitStepBackgroundColorCVDChg(row);
                    break;
                case StepType.type.CCCVDChg:
                    this.InitStepBackgroundColorCCCVDChg(row);
                    break;
                case StepType.type.Ctrl:
                    InitStepBackgroundColorCtrl(row);
                    break;
                case StepType.type.OCV:
                    InitStepBackgroundColorOcv(row);
                    break;
                case StepType.type.SubStep:
                    InitStepBackgroundColorSubStep(row);
                    break;
                case StepType.type.Follow:
                    InitStepBackgroundColorFollow(row);
                    break;
                default:
                    // Types without a case of their own: any value above 30 goes to the
                    // control-type handler, which also receives the type, and lower values are
                    // greyed and locked like a placeholder row.
                    if ((int)type > 30)
                        InitStepBackgroundColorCtrlTypeStep(row, type); 
                    else
                        InitStepBackgroundColorNone(row);
                    break;
            }
            // Rows of type None show the disabled color when selected; every other step row is
            // highlighted with RGB (255, 170, 5) on selection.
            if (type == StepType.type.None)
            {
                row.DefaultCellStyle.SelectionBackColor = this._disableColor;
            }
            else
            {
                // A per-cell selection color on the step-type cell, such as the white that
                // InitStepBackgroundColor sets on row 0 for an empty list, would override the row
                // default. Resetting it to an empty Color lets the cell inherit the row's
                // highlight again.
                var name = SysStepLimit.Text(SysStepLimit.type.StepType);
                var cl = row.Cells[name].Style.SelectionBackColor;
                if (!cl.IsEmpty)
                {
                    row.Cells[name].Style.SelectionBackColor = new Color();
                }
                row.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 170, 5);
            }
            // Text color comes from the configured per-type table and is black by default; the
            // selected-text color is one shared setting for every type.
            row.DefaultCellStyle.ForeColor = GetForeColor(type);
            row.DefaultCellStyle.SelectionForeColor = CommonCtrl.CtrlParameter.FontColor;

            // This runs after the type helper because it depends on that order. With editing off,
            // every cell of the row is recorded read-only, overriding whatever the helper allowed,
            // while the background colors the helper chose are kept.
            if (!_enableEdit)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    SetReadOnly(cell, true);
                }
            }
        }

        /// <summary>
        /// Greys out a whole row and locks it through the row's own ReadOnly flag rather than
        /// through the map.
        /// </summary>
        private void InitStepBackgroundColorNone(DataGridViewRow row)
        {
            row.ReadOnly = true;

            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = this._disableColor;
            }
        }
        /// <summary>
        /// Looks up the text color for a step type; a type missing from DicStepColor falls back to
        /// black.
        /// </summary>
        private Color GetForeColor(StepType.type t)
        {
            Color color = Color.Black;
            if (this._sysConfig.sysSet.DicStepColor.ContainsKey(t))
            {
                color = this._sysConfig.sysSet.DicStepColor[t];
            }
            return color;
        }
        /// <summary>
        /// Background for the cells of a step type that are editable or painted in the step color.
        /// It is taken from DicStepBlackColor, or white if the type has no entry. Greyed cells use
        /// _disableColor instead.
        /// </summary>
        private Color GetBackColor(StepType.type t)
        {
            Color color = Color.White;
            if (this._sysConfig.sysSet.DicStepBlackColor.ContainsKey(t))
            {
                color = this._sysConfig.sysSet.DicStepBlackColor[t];
            }
            return color;
        }
        /// <summary>
        /// Reports whether a column kind is in the configured list ListSysStepLimit; the helpers
        /// use it to learn whether a range column takes part.
        /// </summary>
        private bool IsDisplay(SysStepLimit.type t)
        {
            if (this._sysConfig.sysSet.ListSysStepLimit.Contains(t))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets every cell of a CC row. Each column's IStepColumn.T picks one of three outcomes:
        /// editable in the step color, locked in _disableColor, or locked but still painted in the
        /// step color. The first matching branch wins, so HideUBackUp lands in the
        /// locked-but-colored list before the HideU range test that would otherwise open it.
        /// </summary>
        private void InitStepBackgroundColorCCChg(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                // The cast throws InvalidCastException if a column does not implement IStepColumn,
                // so every grid column has to.
                var type = ((IStepColumn)column).T;
                Color bkColor = GetBackColor(StepType.type.CCChg);
                // Columns with no step field behind them are always locked and grey.
                if (type == SysStepLimit.type.None)
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (type == SysStepLimit.type.LimitCurr)
                {
                    // When Common.Step.IsRateModee(_rateType) holds and the CurrentRange column is
                    // listed as displayed, LimitCurr is locked and CurrentRange is opened instead.
                    // If the range column is not listed, LimitCurr stays editable.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.CurrentRange))
                    {
                        SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        SetReadOnly(cell, false);
                        cell.Style.BackColor = bkColor;
                    }
                }
                else if (type == SysStepLimit.type.CurrentRange)
                {
                    // The counterpart of the LimitCurr rule: the range cell opens only in rate
                    // mode. Example: rate mode with CurrentRange listed gives LimitCurr locked and
                    // CurrentRange editable; outside rate mode, LimitCurr is editable and
                    // CurrentRange is locked.
                    if (Common.Step.IsRateModee(_rateType))
                    {
                        SetReadOnly(cell, false);
                        cell.Style.BackColor = bkColor;
                    }
                    else
                    {
                        SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                }
                else if (type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.PropC ||
                    type == SysStepLimit.type.PropS ||
                    type == SysStepLimit.type.UCtrlDef ||
                    type == SysStepLimit.type.Expression
                   )
                {
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else if (type == SysStepLimit.type.DataTimeRec ||
                    type == SysStepLimit.type.DataVoltRec ||
                    type == SysStepLimit.type.DataCurrentRec ||
                    type == SysStepLimit.type.DataCapRec ||
                    type == SysStepLimit.type.DataTempRec ||
                    type == SysStepLimit.type.ExpressionLimit ||
                    type == SysStepLimit.type.Smart ||
                    type == SysStepLimit.type.TempProtectLimit ||
                    type == SysStepLimit.type.PropIsCheckCANStatus ||
                    type == SysStepLimit.type.DataDCRRec ||
                    type == SysStepLimit.type.DataT2TRec ||
                    type == SysStepLimit.type.DataT3TRec ||
                    type == SysStepLimit.type.StepSteps ||
                    type == SysStepLimit.type.AuxTempBalanceCheckEnable
                    )
                {
                    // Recording and protection settings. The result is the same as in the branch
                    // above.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else if (type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.StepStartRange ||
                    type == SysStepLimit.type.StepStartValue ||
                    type == SysStepLimit.type.LimitVolt ||
                    type == SysStepLimit.type.VoltageRange ||
                    type == SysStepLimit.type.EndVoltType ||
                    type == SysStepLimit.type.PropWActionV ||
                    type == SysStepLimit.type.WaitTime ||
                    type == SysStepLimit.type.PropVCutoffCondition ||
                    type == SysStepLimit.type.EndSocLimit ||
                    type == SysStepLimit.type.TimeGoto ||
                    type == SysStepLimit.type.SimeSignal ||
                    type == SysStepLimit.type.TerminateSignal
                    )
                {
                    // These fields get no value for this step type here, so they are locked and
                    // grey.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((type == SysStepLimit.type.PropTime || type == SysStepLimit.type.PropGoto || 
                    type == SysStepLimit.type.GotoUploadChl || type == SysStepLimit.type.StepEndRange || 
                    type == SysStepLimit.type.StepEndValue || type == SysStepLimit.type.HideUBackUp || 
                    type == SysStepLimit.type.ExpressionMax || type == SysStepLimit.type.ExpressionMin ||
                    type == SysStepLimit.type.PropWAction || type == SysStepLimit.type.PropTemperatureMode ||
                    type == SysStepLimit.type.PropSmartSet || type == SysStepLimit.type.PropRelaxLogUploadGatherType ||
                    type == SysStepLimit.type.WaitSoc || type == SysStepLimit.type.WaitSoh ||
                    type == SysStepLimit.type.PropRelaxLogUploadActionType || type == SysStepLimit.type.PropLogUploadType ||
                    type == SysStepLimit.type.CabinetSignalAction || type == SysStepLimit.type.PropSmartMode ||
                    type == SysStepLimit.type.AdvParam23Value
                    ))
                {
                    // Locked, but painted in the step color rather than grey, so these cells look
                    // like part of the step while being recorded as read-only.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = bkColor;
                } else if( (type >= SysStepLimit.type.HideU && type <= SysStepLimit.type.HideUBackUp) ||
                    (type >= SysStepLimit.type.ListControlS && type <= SysStepLimit.type.ListControlU) ||
                    (type > SysStepLimit.type.Hide && type < SysStepLimit.type.ControlS) 
                    )
                {
                    // Reached for the enum ranges HideU to HideUBackUp, ListControlS to
                    // ListControlU, and values strictly between Hide and ControlS. These tests
                    // depend on the declaration order of SysStepLimit.type, so inserting a member
                    // inside one of these ranges changes which columns open.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    // Any column kind not named above defaults to locked and grey.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }
        /// <summary>
        /// Follows the same branch layout as the CC helper but with different sets. UCtrlDef is
        /// greyed here while it is editable for CCChg. EndSocLimit and PropIRestrict are editable.
        /// PropDCRRecord and AssignProp are locked but keep the step color.
        /// </summary>
        private void InitStepBackgroundColorCCDChg(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                var type = ((IStepColumn)column).T;
                Color bkColor = GetBackColor(StepType.type.CCDChg);
                
                if (type == SysStepLimit.type.None)
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (type == SysStepLimit.type.LimitCurr)
                {
                    // Same rate-mode gating of LimitCurr against the CurrentRange column as for
                    // CCChg.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.CurrentRange))
                    {
                        SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        SetReadOnly(cell, false);
                        cell.Style.BackColor = bkColor;
                    }
                }
                else if (type == SysStepLimit.type.CurrentRange )
                {
                    // The range cell opens only in rate mode, as for CCChg.
                    if (Common.Step.IsRateModee(_rateType))
                    {
                        SetReadOnly(cell, false);
                        cell.Style.BackColor = bkColor;

                    }
                    else
                    {
                        SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                }
                else if (type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.PropC ||
                    type == SysStepLimit.type.PropS ||
                    type == SysStepLimit.type.Expression
                   )
                {
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else if (type == SysStepLimit.type.DataTimeRec ||
                    type == SysStepLimit.type.DataVoltRec ||
                    type == SysStepLimit.type.DataCurrentRec ||
                    type == SysStepLimit.type.DataCapRec ||
                    type == SysStepLimit.type.DataTempRec ||
                    type == SysStepLimit.type.ExpressionLimit ||
                    type == SysStepLimit.type.Smart ||
                    type == SysStepLimit.type.TempProtectLimit ||
                    type == SysStepLimit.type.PropIsCheckCANStatus ||
                    type == SysStepLimit.type.DataDCRRec ||
                    type == SysStepLimit.type.DataT2TRec ||
                    type == SysStepLimit.type.EndSocLimit ||
                    type == SysStepLimit.type.DataT3TRec ||
                    type == SysStepLimit.type.StepSteps ||
                    type == SysStepLimit.type.AuxTempBalanceCheckEnable ||
                    type == SysStepLimit.type.PropIRestrict
                    )
                {
                    // EndSocLimit is opened here, whereas CCChg greys it.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else if (type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.UCtrlDef ||
                    type == SysStepLimit.type.StepStartRange ||
                    type == SysStepLimit.type.StepStartValue ||
                    type == SysStepLimit.type.LimitVolt ||
                    type == SysStepLimit.type.VoltageRange ||
                    type == SysStepLimit.type.EndVoltType ||
                    type == SysStepLimit.type.PropWActionV ||
                    type == SysStepLimit.type.WaitTime ||
                    type == SysStepLimit.type.PropVCutoffCondition ||
                    type == SysStepLimit.type.TimeGoto ||
                    type == SysStepLimit.type.SimeSignal ||
                    type == SysStepLimit.type.TerminateSignal
                    )
                {
                    // UCtrlDef is greyed for this step type.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((type == SysStepLimit.type.PropTime || type == SysStepLimit.type.PropGoto ||
                    type == SysStepLimit.type.GotoUploadChl || type == SysStepLimit.type.StepEndRange ||
                    type == SysStepLimit.type.StepEndValue || type == SysStepLimit.type.HideUBackUp ||
                    type == SysStepLimit.type.ExpressionMax || type == SysStepLimit.type.ExpressionMin ||
                    type == SysStepLimit.type.PropWAction || type == SysStepLimit.type.PropTemperatureMode ||
                    type == SysStepLimit.type.PropSmartSet || type == SysStepLimit.type.PropRelaxLogUploadGatherType ||
                    type == SysStepLimit.type.WaitSoc || type == SysStepLimit.type.WaitSoh ||
                    type == SysStepLimit.type.PropRelaxLogUploadActionType || type == SysStepLimit.type.PropLogUploadType ||
                    type == SysStepLimit.type.CabinetSignalAction || type == SysStepLimit.type.PropDCRRecord ||
                    type == SysStepLimit.type.AssignProp || type == SysStepLimit.type.PropSmartMode ||
                    type == SysStepLimit.type.AdvParam23Value
                    ))
                {
                    // Locked but kept in the step color; this list adds PropDCRRecord and
                    // AssignProp to the CCChg one.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = bkColor;
                }
                else if ((type >= SysStepLimit.type.HideU && type <= SysStepLimit.type.HideUBackUp) ||
                    (type >= SysStepLimit.type.ListControlS && type <= SysStepLimit.type.ListControlU) ||
                     (type > SysStepLimit.type.Hide && type < SysStepLimit.type.ControlS)
                    )
                {
                    // Same enum-order range test as in the other helpers, reached only by kinds
                    // that no earlier branch matched.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }
        /// <summary>
        /// For CV rows, the current and voltage limits each follow the rate-mode gating against
        /// their own range column. Compared with the CC helpers, the cutoff roles swap: CutoffCurr
        /// is editable and CutoffVolt is locked. PropWAction is greyed while PropWActionV is locked
        /// but kept in the step color.
        /// </summary>
        private void InitStepBackgroundColorCVChg(DataGridViewRow row)
        {
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                var type = ((IStepColumn)column).T;
                Color bkColor = GetBackColor(StepType.type.CVChg);

                if (type == SysStepLimit.type.None)
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (type == SysStepLimit.type.LimitCurr)
                {
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.CurrentRange))
                    {
                        SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        SetReadOnly(cell, false);
                        cell.Style.BackColor = bkColor;
                    }
                }
                else if (type == SysStepLimit.type.LimitVolt)
                {

                    // LimitVolt mirrors LimitCurr: it is locked in rate mode only when
                    // VoltageRange is listed as displayed. Example: in rate mode with CurrentRange
                    // listed and VoltageRange not listed, LimitCurr is locked and LimitVolt stays
                    // editable.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.VoltageRange))
                    {
                        SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        SetReadOnly(cell, false);
                        cell.Style.BackColor = bkColor;
                    }
                }
                else if (type == SysStepLimit.type.CurrentRange || type == SysStepLimit.type.VoltageRange)
                {
                    // Both range columns open together, and only in rate mode.
                    if (Common.Step.IsRateModee(_rateType))
                    {
                        SetReadOnly(cell, false);
                        cell.Style.BackColor = bkColor;
                    }
                    else
                    {
                        SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                }
                else if (type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.PropC ||
                    type == SysStepLimit.type.PropS ||
                    type == SysStepLimit.type.Expression ||
                    type == SysStepLimit.type.DataTimeRec ||
                    type == SysStepLimit.type.DataVoltRec ||
                    type == SysStepLimit.type.DataCurrentRec ||
                    type == SysStepLimit.type.DataCapRec ||
                    type == SysStepLimit.type.DataTempRec ||
                    type == SysStepLimit.type.ExpressionLimit ||
                    type == SysStepLimit.type.PropVCutoffCondition ||
                    type == SysStepLimit.type.Smart ||
                    type == SysStepLimit.type.EndSocLimit ||
                    type == SysStepLimit.type.DataDCRRec ||
                    type == SysStepLimit.type.DataT2TRec ||
                    type == SysStepLimit.type.DataT3TRec ||
                    type == SysStepLimit.type.AuxTempBalanceCheckEnable ||
                    type == SysStepLimit.type.OCV_V1_delta
                   )
                {
                    // PropVCutoffCondition, which the CC helpers grey, is editable here, and so is
                    // OCV_V1_delta.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else if (type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.UCtrlDef ||
                    type == SysStepLimit.type.StepStartRange ||
                    type == SysStepLimit.type.StepStartValue ||
                    type == SysStepLimit.type.EndVoltType ||
                    type == SysStepLimit.type.PropWAction ||
                    type == SysStepLimit.type.WaitTime ||
                    type == SysStepLimit.type.TimeGoto ||
                    type == SysStepLimit.type.TempProtectLimit ||
                    type == SysStepLimit.type.PropIsCheckCANStatus ||
                    type == SysStepLimit.type.StepSteps ||
                    type == SysStepLimit.type.SimeSignal ||
                    type == SysStepLimit.type.TerminateSignal
                    )
                {
                    // TempProtectLimit, PropIsCheckCANStatus and StepSteps are greyed for CV rows,
                    // although the CC helpers make them editable.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((type == SysStepLimit.type.PropTime || type == SysStepLimit.type.PropGoto ||
                    type == SysStepLimit.type.GotoUploadChl || type == SysStepLimit.type.StepEndRange ||
                    type == SysStepLimit.type.StepEndValue || type == SysStepLimit.type.HideUBackUp ||
                    type == SysStepLimit.type.ExpressionMax || type == SysStepLimit.type.ExpressionMin ||
                    type == SysStepLimit.type.PropWActionV || type == SysStepLimit.type.PropTemperatureMode ||
                    type == SysStepLimit.type.PropSmartSet || type == SysStepLimit.type.WaitSoc ||
                    type == SysStepLimit.type.WaitSoh || type == SysStepLimit.type.PropRelaxLogUploadActionType ||
                    type == SysStepLimit.type.PropRelaxLogUploadGatherType || type == SysStepLimit.type.PropLogUploadType ||
                    type == SysStepLimit.type.CabinetSignalAction || type == SysStepLimit.type.PropSmartMode ||
                    type == SysStepLimit.type.AdvParam23Value
                    ))
                {
                    // PropWActionV is locked but kept in the step color here, whereas the CC
                    // helpers grey it.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = bkColor;
                }
                else if ((type >= SysStepLimit.type.HideU && type <= SysStepLimit.type.HideUBackUp) ||
                    (type >= SysStepLimit.type.ListControlS && type <= SysStepLimit.type.ListControlU) ||
                     (type > SysStepLimit.type.Hide && type < SysStepLimit.type.ControlS)
                    )
                {
                    // Same enum-order range test as in the CC helpers.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }

            }
        }
        /// <summary>
        /// A rest row opens its step type and a limited set of fields: LimitTime, WaitTime, the
        /// logging, recording and Smart columns, PropIRestrict, and the hidden and list ranges
        /// tested last. Every current, voltage and cutoff field, along with Expression and
        /// ExpressionLimit, is greyed.
        /// </summary>
        private void InitStepBackgroundColorRest(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type type = ((IStepColumn)column).T;
                var bkColor = GetBackColor(StepType.type.Rest);
                if (type == SysStepLimit.type.None)
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (type == SysStepLimit.type.StepType)
                {
                    SetReadOnly(cell, false);
                    // The step-type cell is painted white when it is the grid's current cell and
                    // in the step color otherwise, so the result depends on which cell is current
                    // when the pass runs.
                    if (this.dataGridView1.CurrentCell == cell)
                    {
                        cell.Style.BackColor = Color.White;
                    }
                    else
                    {
                        cell.Style.BackColor = bkColor;
                    }
                }
                else if (type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.PropLogStartVoltageAbsolute ||
                    type == SysStepLimit.type.PropLogInterval ||
                    type == SysStepLimit.type.DataTempRec ||
                    type == SysStepLimit.type.WaitTime ||
                    type == SysStepLimit.type.Smart ||
                    type == SysStepLimit.type.DataDCRRec ||
                    type == SysStepLimit.type.DataT2TRec ||
                    type == SysStepLimit.type.DataT3TRec ||
                    type == SysStepLimit.type.AuxTempBalanceCheckEnable
                    )
                {
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else if (type == SysStepLimit.type.DataTimeRec ||
                        type == SysStepLimit.type.DataVoltRec ||
                        type == SysStepLimit.type.DataCurrentRec ||
                        type == SysStepLimit.type.DataCapRec ||
                        type == SysStepLimit.type.PropIRestrict
                    )
                {
                    // Same outcome as the branch above.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else if (type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.LimitCurr ||
                    type == SysStepLimit.type.CurrentRange ||
                    type == SysStepLimit.type.PropC ||
                    type == SysStepLimit.type.PropS ||
                    type == SysStepLimit.type.UCtrlDef ||
                    type == SysStepLimit.type.StepStartRange ||
                    type == SysStepLimit.type.StepStartValue ||
                    type == SysStepLimit.type.LimitVolt ||
                    type == SysStepLimit.type.VoltageRange ||
                    type == SysStepLimit.type.Expression ||
                    type == SysStepLimit.type.EndVoltType ||
                    type == SysStepLimit.type.ExpressionLimit ||
                    type == SysStepLimit.type.PropVCutoffConditionValue ||
                    type == SysStepLimit.type.PropVCutoffConditionDif ||
                    type == SysStepLimit.type.PropWActionV ||
                    type == SysStepLimit.type.PropWAction ||
                    type == SysStepLimit.type.PropVCutoffCondition ||
                    type == SysStepLimit.type.EndSocLimit ||
                    type == SysStepLimit.type.TempProtectLimit ||
                    type == SysStepLimit.type.PropIsCheckCANStatus ||
                    type == SysStepLimit.type.StepSteps ||
                    type == SysStepLimit.type.SimeSignal ||
                    type == SysStepLimit.type.TerminateSignal ||
                    type == SysStepLimit.type.PropSmartMode )
                {
                    // Every current, voltage and cutoff input is locked and grey for a rest step.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((type == SysStepLimit.type.PropTime || type == SysStepLimit.type.PropGoto ||
                    type == SysStepLimit.type.GotoUploadChl || type == SysStepLimit.type.StepEndRange ||
                    type == SysStepLimit.type.StepEndValue || type == SysStepLimit.type.HideUBackUp ||
                    type == SysStepLimit.type.ExpressionMax || type == SysStepLimit.type.ExpressionMin ||
                    type == SysStepLimit.type.PropTemperatureMode || type == SysStepLimit.type.PropSmartSet ||
                    type == SysStepLimit.type.TimeGoto || type == SysStepLimit.type.WaitSoc ||
                    type == SysStepLimit.type.WaitSoh || type == SysStepLimit.type.PropRelaxLogUploadActionType ||
                    type == SysStepLimit.type.PropRelaxLogUploadGatherType || type == SysStepLimit.type.PropLogUploadType ||
                    type == SysStepLimit.type.CabinetSignalAction || type == SysStepLimit.type.PropDCRRecord ||
                    type == SysStepLimit.type.AssignProp || type == SysStepLimit.type.AdvParam23Value)
                    )
                {
                    // TimeGoto, which the charge helpers grey, is kept in the step color here,
                    // though it is still locked.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = bkColor;
                }
                else if ((type >= SysStepLimit.type.HideU && type <= SysStepLimit.type.HideUBackUp) ||
                    (type >= SysStepLimit.type.ListControlS && type <= SysStepLimit.type.ListControlU) ||
                     (type > SysStepLimit.type.Hide && type < SysStepLimit.type.ControlS)
                    )
                {
                    // Same enum-order range test as in the other helpers.
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }
        /// <summary>
        /// Cycle rows open the step-type column plus the columns at positions 2 and 3, chosen by
        /// index rather than by column kind. Reordering or inserting columns therefore changes
        /// which fields a cycle step can edit. A None column at index 2 or 3 still stays locked,
        /// because that test comes first.
        /// </summary>
        private void InitStepBackgroundColorCycle(DataGridViewRow row)
        {
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type type = ((IStepColumn)column).T;
                Color bkColor = GetBackColor(StepType.type.Cycle);
                
                if (type == SysStepLimit.type.None)
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (type == SysStepLimit.type.StepType || 
                    i == 2 ||
                    i == 3)
                {
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }
        /// <summary>
        /// An END row locks every cell except its step type, and that one only while _enableEdit is
        /// set. With editing off, the step-type cell is greyed like the rest instead of keeping the
        /// step color.
        /// </summary>
        private void InitStepBackgroundColorEnd(DataGridViewRow row)
        {
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type type = ((IStepColumn)column).T;
                Color bkColor = GetBackColor(StepType.type.END);
                if (type == SysStepLimit.type.None)
                {
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (type == SysStepLimit.type.StepType && this._enableEdit)
                {
                    SetReadOnly(cell, false);
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    // All other END cells, and the step-type cell when editing is off, end up
                    // here.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }
    }
}
