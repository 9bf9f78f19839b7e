/*
 * Copies protection settings and step conditions from one step onto many rows of dataGridView1,
 * and routes single and double clicks on grid cells to per-column editors. Each bulk handler walks
 * the rows from the top and ends the loop at the first row typed START or END. It skips the row
 * whose step ID equals e.StepID, takes the OtherValue from the Other column or builds a new one,
 * changes it, and passes it to SetOtherValueDisplay. The grid is repainted once after the loop,
 * and any exception is only logged, so rows changed before the failure keep their changes.
 * Double-click handling chooses an editor from the column name and, for condition columns, from
 * the row's step type.
 */
using System;
using System.Windows.Forms;
using CommonCtrl;
using Common;

namespace Steps
{
    public partial class StepListPanel : System.Windows.Forms.Panel
    {
        #region 菜单项
        /// <summary>
        /// Copies the external protection set in e.AtlPrt.Atl onto every charge row that
        /// StepType.IsCharge accepts, except the row the command came from. One section that
        /// depends on the step type is replaced, and the five common sections are replaced on every
        /// matched row.
        /// </summary>
        private void Wnd_ApplyAtlToAllChgStep(object sender, MenuEvent e)  //应用外部ATL到全部充电步骤
        {
            try
            {
                // With no external set, the handler returns at once: no row changes and the grid
                // is not invalidated.
                if (e.AtlPrt.Atl == null) return;

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    // This is a break, not a continue, so rows after the first START or END row
                    // are never visited, whatever their type.
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    // GetStepID(row.Index, true) is compared with e.StepID so that the source step
                    // is not overwritten with its own settings.
                    if (StepType.IsCharge(stepType) && GetStepID(row.Index, true) != e.StepID)
                    {
                        // The Other cell may hold no OtherValue. A fresh one is then built from
                        // _sysConfig and _currRange, and it reaches the cell only through
                        // SetOtherValueDisplay below.
                        OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                        if (other == null)
                        {
                            other = new OtherValue(_sysConfig, _currRange);
                        }
                        // AtlPrt is created on demand so that the section assignments below never
                        // run against a null container.
                        if (other.AtlPrt == null) other.AtlPrt = new StepTelletiaPrtItem();

                        // At most one type-specific section is replaced per row. A CCChg row gets
                        // only CCChg, and the other type sections already in its AtlPrt keep their
                        // values. A row whose type matches no branch still gets the five common
                        // sections.
                        if (stepType == StepType.type.CCCVChg)
                        {
                            other.AtlPrt.CCCVChg = e.AtlPrt.Atl.CCCVChg.Clone();
                        }
                        else if (stepType == StepType.type.CCChg)
                        {
                            other.AtlPrt.CCChg = e.AtlPrt.Atl.CCChg.Clone();
                        }
                        else if (stepType == StepType.type.CVChg)
                        {
                            other.AtlPrt.CVChg = e.AtlPrt.Atl.CVChg.Clone();
                        }
                        else if (stepType == StepType.type.CCDChg)
                        {
                            other.AtlPrt.CCDChg = e.AtlPrt.Atl.CCDChg.Clone();
                        }
                        else if (stepType == StepType.type.Rest || stepType == StepType.type.Ctrl || stepType > StepType.type.EXP)
                        {
                            other.AtlPrt.Rest = e.AtlPrt.Atl.Rest.Clone();
                        }

                        // The Whole, Record, Safe, Lead and Other sections are replaced on every
                        // matched row, whatever its type.
                        other.AtlPrt.Whole = e.AtlPrt.Atl.Whole.Clone();
                        other.AtlPrt.Record = e.AtlPrt.Atl.Record.Clone();
                        other.AtlPrt.Safe = e.AtlPrt.Atl.Safe.Clone();
                        other.AtlPrt.Lead = e.AtlPrt.Atl.Lead.Clone();
                        other.AtlPrt.Other = e.AtlPrt.Atl.Other.Clone();
                        // Handing the object back is what attaches a newly built OtherValue to the
                        // cell. An existing one is passed back too, so its display follows the new
                        // values.
                        SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                    }
                }

                // The grid is invalidated once after the loop rather than once per row.
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed. The menu action ends quietly, and rows
                // handled before the failure are not rolled back.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same copy as for charge steps, but it targets every row type except Cycle, Goto and
        /// StopIf, which get no protection settings.
        /// </summary>
        private void Wnd_ApplyAtlToAllStep(object sender, MenuEvent e)  //应用外部ATL到全部步骤
        {
            try
            {
                if (e.AtlPrt.Atl == null) return;

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    // Cycle, Goto and StopIf rows fall to this break and stay untouched. All other
                    // types reach the default block.
                    switch (stepType)
                    {
                        case StepType.type.START:
                        case StepType.type.END:
                        case StepType.type.Cycle:
                        case StepType.type.Goto:
                        case StepType.type.StopIf:
                            break;
                        default:
                            {
                                // Only the source row is skipped. Its step ID comes from GetStepID
                                // with the same second argument as in the other handlers.
                                if (GetStepID(row.Index, true) != e.StepID)
                                {
                                    OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (other == null)
                                    {
                                        other = new OtherValue(_sysConfig, _currRange);
                                    }
                                    if (other.AtlPrt == null) other.AtlPrt = new StepTelletiaPrtItem();

                                    // The type branches and common sections match the charge-only
                                    // handler. Here they can also meet types such as discharge
                                    // steps, which receive only the common sections unless one of
                                    // these branches matches them.
                                    if (stepType == StepType.type.CCCVChg)
                                    {
                                        other.AtlPrt.CCCVChg = e.AtlPrt.Atl.CCCVChg.Clone();
                                    }
                                    else if (stepType == StepType.type.CCChg)
                                    {
                                        other.AtlPrt.CCChg = e.AtlPrt.Atl.CCChg.Clone();
                                    }
                                    else if (stepType == StepType.type.CVChg)
                                    {
                                        other.AtlPrt.CVChg = e.AtlPrt.Atl.CVChg.Clone();
                                    }
                                    else if (stepType == StepType.type.CCDChg)
                                    {
                                        other.AtlPrt.CCDChg = e.AtlPrt.Atl.CCDChg.Clone();
                                    }
                                    else if (stepType == StepType.type.Rest || stepType == StepType.type.Ctrl || stepType > StepType.type.EXP)
                                    {
                                        other.AtlPrt.Rest = e.AtlPrt.Atl.Rest.Clone();
                                    }

                                    other.AtlPrt.Whole = e.AtlPrt.Atl.Whole.Clone();
                                    other.AtlPrt.Record = e.AtlPrt.Atl.Record.Clone();
                                    other.AtlPrt.Safe = e.AtlPrt.Atl.Safe.Clone();
                                    other.AtlPrt.Lead = e.AtlPrt.Atl.Lead.Clone();
                                    other.AtlPrt.Other = e.AtlPrt.Atl.Other.Clone();
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                                }
                            }
                            break;
                    }
                }

                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Copies the external protection set onto the non-structural rows whose displayed step
        /// number falls between e.FromStep and e.ToStep, inclusive.
        /// </summary>
        private void Wnd_ApplyAtlToDesignatedStep(object sender, MenuEvent e)  //应用外部ATL到指定步骤
        {
            try
            {
                if (e.AtlPrt.Atl == null) return;

                // index holds a 1-based step number built up while walking the rows. It is raised
                // before the range test, so the first counted row is number 1.
                int index = 0;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    // Ctrl steps and types at or above EXP are counted only when HideCtrlStepID is
                    // false. Example: rows CCChg, Ctrl, Rest give indexes 1, 1, 2 when hiding is
                    // on and 1, 2, 3 when it is off. With From=1 and To=1 and hiding on, both the
                    // CCChg and the Ctrl rows match.
                    if (stepType != StepType.type.Ctrl && stepType < StepType.type.EXP)
                    {
                        index++;
                    }
                    else if (_sysConfig.sysSet.HideCtrlStepID == false)
                    {
                        index++;
                    }

                    // Cycle, Goto and StopIf rows still raised index above before being skipped
                    // here, so they take up step numbers without being changed.
                    switch (stepType)
                    {
                        case StepType.type.START:
                        case StepType.type.END:
                        case StepType.type.Cycle:
                        case StepType.type.Goto:
                        case StepType.type.StopIf:
                            break;
                        default:
                            {
                                // Both range ends are inclusive. If FromStep is greater than
                                // ToStep, no row matches, and the source row is excluded even
                                // inside the range.
                                if (GetStepID(row.Index, true) != e.StepID && index >= e.FromStep && index <= e.ToStep)
                                {
                                    OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (other == null)
                                    {
                                        other = new OtherValue(_sysConfig, _currRange);
                                    }
                                    if (other.AtlPrt == null) other.AtlPrt = new StepTelletiaPrtItem();

                                    // The section copy is the same as in the other two protection
                                    // handlers, so a change to which sections are copied has to be
                                    // made in all three.
                                    if (stepType == StepType.type.CCCVChg)
                                    {
                                        other.AtlPrt.CCCVChg = e.AtlPrt.Atl.CCCVChg.Clone();
                                    }
                                    else if (stepType == StepType.type.CCChg)
                                    {
                                        other.AtlPrt.CCChg = e.AtlPrt.Atl.CCChg.Clone();
                                    }
                                    else if (stepType == StepType.type.CVChg)
                                    {
                                        other.AtlPrt.CVChg = e.AtlPrt.Atl.CVChg.Clone();
                                    }
                                    else if (stepType == StepType.type.CCDChg)
                                    {
                                        other.AtlPrt.CCDChg = e.AtlPrt.Atl.CCDChg.Clone();
                                    }
                                    else if (stepType == StepType.type.Rest || stepType == StepType.type.Ctrl || stepType > StepType.type.EXP)
                                    {
                                        other.AtlPrt.Rest = e.AtlPrt.Atl.Rest.Clone();
                                    }

                                    other.AtlPrt.Whole = e.AtlPrt.Atl.Whole.Clone();
                                    other.AtlPrt.Record = e.AtlPrt.Atl.Record.Clone();
                                    other.AtlPrt.Safe = e.AtlPrt.Atl.Safe.Clone();
                                    other.AtlPrt.Lead = e.AtlPrt.Atl.Lead.Clone();
                                    other.AtlPrt.Other = e.AtlPrt.Atl.Other.Clone();
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                                }
                            }
                            break;
                    }
                }

                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the condition carried by e to every row whose step type equals e.StepType, except
        /// the source row.
        /// </summary>
        private void Wnd_ApplyToSameStepType(object sender, MenuEvent e)//应用条件值到同类型步骤
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    // The row type must equal the source type exactly. Types are not grouped here
                    // the way IsCharge and IsDisCharge group them.
                    if (stepType == e.StepType && GetStepID(row.Index, true) != e.StepID && e.StepType == stepType)
                    {
                        OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                        if (other == null)
                        {
                            other = new OtherValue(_sysConfig, _currRange);
                        }

                        // When ApplyAll is set, every existing condition of kind e.cndType is
                        // cleared from the row first. Otherwise AddCondition works on top of the
                        // conditions the row already holds.
                        if (e.ApplyAll)
                        {
                            other.ClearCondition(e.cndType);
                        }
                        other.AddCondition(e);
                        SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                    }
                }
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the condition in e to every row that StepType.IsDisCharge accepts, except the
        /// source row, clearing conditions of the same kind first when ApplyAll is set.
        /// </summary>
        private void Wnd_ApplyToAllDChgStep(object sender, MenuEvent e)  //应用条件值到全部放电步骤
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    if (StepType.IsDisCharge(stepType) && GetStepID(row.Index, true) != e.StepID && StepType.IsDisCharge(stepType))
                    {
                        OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                        if (other == null)
                        {
                            other = new OtherValue(_sysConfig, _currRange);
                        }

                        // The clear comes before AddCondition. In the opposite order the condition
                        // just added would be removed whenever it has the kind e.cndType.
                        if (e.ApplyAll)
                        {
                            other.ClearCondition(e.cndType);
                        }
                        other.AddCondition(e);
                        SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                    }
                }
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the condition in e to every row that StepType.IsCharge accepts, except the source
        /// row. This is the condition counterpart of Wnd_ApplyAtlToAllChgStep.
        /// </summary>
        private void Wnd_ApplyToAllChgStep(object sender, MenuEvent e)//应用条件值到全部充电步骤
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    if (StepType.IsCharge(stepType) && GetStepID(row.Index, true) != e.StepID && StepType.IsCharge(stepType))
                    {
                        OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                        if (other == null)
                        {
                            other = new OtherValue(_sysConfig, _currRange);
                        }

                        // ApplyAll decides between replacing all conditions of this kind and
                        // adding one more next to them.
                        if (e.ApplyAll)
                        {
                            other.ClearCondition(e.cndType);
                        }
                        other.AddCondition(e);
                        SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                    }
                }
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the condition in e to every row except Cycle, Goto and StopIf rows and the source
        /// row.
        /// </summary>
        private void Wnd_ApplyToAllStep(object sender, MenuEvent e)//应用条件值到全部步骤
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    switch (stepType)
                    {
                        case StepType.type.START:
                        case StepType.type.END:
                        case StepType.type.Cycle:
                        case StepType.type.Goto:
                        case StepType.type.StopIf:
                            break;
                        default:
                            {
                                // Rows of types excluded nowhere else, including Ctrl and types
                                // above EXP, receive the condition here.
                                if (GetStepID(row.Index, true) != e.StepID)
                                {
                                    OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (other == null)
                                    {
                                        other = new OtherValue(_sysConfig, _currRange);
                                    }

                                    if (e.ApplyAll)
                                    {
                                        other.ClearCondition(e.cndType);
                                    }
                                    other.AddCondition(e);
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                                }
                            }
                            break;
                    }
                }
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the condition in e to rows whose displayed step number lies in [e.FromStep,
        /// e.ToStep]. Rows are numbered by the same counting rule as Wnd_ApplyAtlToDesignatedStep,
        /// so one range selects the same rows in both handlers.
        /// </summary>
        private void Wnd_ApplyToDesignatedStep(object sender, MenuEvent e)//应用条件值到指定步骤
        {
            try
            {
                int index = 0;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type stepType = GetStepType(row.Index);
                    if (stepType == StepType.type.START || stepType == StepType.type.END) break;

                    // Changing this counting rule changes which rows a given range selects. It has
                    // to stay in line with how step numbers are shown to the user, which depends
                    // on HideCtrlStepID.
                    if (stepType != StepType.type.Ctrl && stepType < StepType.type.EXP)
                    {
                        index++;
                    }
                    else if (_sysConfig.sysSet.HideCtrlStepID == false)
                    {
                        index++;
                    }

                    switch (stepType)
                    {
                        case StepType.type.START:
                        case StepType.type.END:
                        case StepType.type.Cycle:
                        case StepType.type.Goto:
                        case StepType.type.StopIf:
                            break;
                        default:
                            {
                                // The range test uses the index value already raised for this row.
                                // A skipped structural row still takes up a number.
                                if (GetStepID(row.Index, true) != e.StepID && index >= e.FromStep && index <= e.ToStep)
                                {

                                    OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (other == null)
                                    {
                                        other = new OtherValue(_sysConfig, _currRange);
                                    }

                                    if (e.ApplyAll)
                                    {
                                        other.ClearCondition(e.cndType);
                                    }
                                    other.AddCondition(e);
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], other);
                                }
                                break;
                            }
                    }
                }
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Removes every DBC condition from each row that holds an OtherValue. It visits all rows,
        /// including those after START or END, and skips no source row.
        /// </summary>
        private void Wnd_DeleteAllDBC(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                    if (other != null)
                    {
                        other.ClearCondition(ConditionStep.CndType.DBC);
                        // Only the tooltip is refreshed from other.Text() here, not the full
                        // display update used by the apply handlers. Rows with no OtherValue are
                        // left as they are.
                        row.Cells[_colOther.Index].ToolTipText = other.Text();
                    }
                }
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Removes every SMBUS condition from each row that holds an OtherValue, in the same way as
        /// Wnd_DeleteAllDBC, and refreshes only the tooltip.
        /// </summary>
        private void Wnd_DeleteAllSmbus(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    OtherValue other = row.Cells[_colOther.Index].Value as OtherValue;
                    if (other != null)
                    {
                        other.ClearCondition(ConditionStep.CndType.SMBUS);
                        row.Cells[_colOther.Index].ToolTipText = other.Text();
                    }
                }
                dataGridView1.Invalidate();
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region dataGridView1 事件
        /// <summary>
        /// Single click: header clicks, which have negative indexes, and clicks in column 1 are
        /// ignored. The Other column opens its editor on a single click. Any other accepted click
        /// then moves focus to _Comlaltxt when it exists.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                if (e.ColumnIndex == 1) return;

                DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // The Other column is recognised by its Name matching the text of
                // SysStepLimit.type.Other, not by its position.
                if (dataGridView1.Columns[e.ColumnIndex].Name == SysStepLimit.Text(SysStepLimit.type.Other))
                {
                    OnClickOther(cell);
                }

                // Focus moves even after OnClickOther returns, so _Comlaltxt ends up focused after
                // any accepted cell click.
                if (_Comlaltxt != null)
                {
                    _Comlaltxt.Focus();
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Double click: the column name is turned into a SysStepLimit.type, and the first matching
        /// branch below opens that column's editor. Header cells and column 1 are ignored, as in
        /// the single-click handler.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                if (e.ColumnIndex == 1) return;

                SysStepLimit.type stepLimit = SysStepLimit.TextToType(dataGridView1.Columns[e.ColumnIndex].Name);
                DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // The Other column is excluded on purpose: its editor opens on single click, so a
                // double click there does nothing.
                if (dataGridView1.Columns[e.ColumnIndex].Name == SysStepLimit.Text(SysStepLimit.type.Other))
                {
                }
                else if (stepLimit == SysStepLimit.type.Range) //范围
                {
                    OnDoubleClickRange(cell);
                }
                else if (stepLimit == SysStepLimit.type.CycleCap) //循环容量使能
                {
                    OnDoubleClickCycleCapEnable(cell);
                }
                else if (stepLimit == SysStepLimit.type.CapCountEnable) //计数容量使能
                {
                    OnDoubleClickCapCountEnable(cell);
                }
                else if (stepLimit == SysStepLimit.type.SubRecord1 //辅助记录
                    || stepLimit == SysStepLimit.type.SubRecord2
                    || stepLimit == SysStepLimit.type.SubRecord3) //辅助记录
                {
                    OnDoubleClickSubRecord(cell);
                }
                else if (stepLimit == SysStepLimit.type.BoxTemp) //温度流量
                {
                    OnDoubleClickTempFlow(cell);
                }
                else if (stepLimit == SysStepLimit.type.WaterCooler) //水冷系
                {
                    OnDoubleClickWaterCooler(cell);
                }
                else if (stepLimit == SysStepLimit.type.Environment) //环境
                {
                    OnDoubleClickEnvironment(cell);
                }
                else if (stepLimit == SysStepLimit.type.BmsLimit) //bms温流压
                {
                    OnDoubleClickBmsLimit(cell);
                }
                else if (stepLimit == SysStepLimit.type.BmsChgDchgLimit) //bms充放电温流压
                {
                    OnDoubleClickBmsChgDchgLimit(cell);
                }
                else if (stepLimit == SysStepLimit.type.BmsPrtSet) //bms保护参数
                {
                    OnDoubleClickBmsPrtSet(cell);
                }
                else if (stepLimit == SysStepLimit.type.BmsCommTime)  //bms通信时间
                {
                    OnDoubleClickBmsCommTimeSet(cell);
                }
                else if (stepLimit == SysStepLimit.type.CutoffAbsTime) //绝对时间截止 
                {
                    OnDoubleClickCutoffAbsTime(cell);
                }
                else if (stepLimit == SysStepLimit.type.dVdt) //dVdt
                {
                    OnDoubleClickdVdtParam(cell);
                }
                else if (SysStepLimit.type.CapEnergyEngineer == stepLimit)
                {
                    OnDoubleClickCapEngParam(cell);
                }
                else if (stepLimit == SysStepLimit.type.Cutoff || stepLimit == SysStepLimit.type.Limit || stepLimit == SysStepLimit.type.Endcut) //表达式
                {
                    OnDoubleClickExpressionLimit(cell);
                }
                else if (SysStepLimit.type.ChgDchgHoldTime == stepLimit)
                {
                    OnDoubleClickVoltIntervalDiff(cell);
                }
                else if (SysStepLimit.type.PressDiffVolt == stepLimit)
                {
                    OnDoubleClickPressRate(cell);
                }
                else if (stepLimit > SysStepLimit.type.Mode && stepLimit <= SysStepLimit.type.Time) //条件1-4
                {
                    StepType.type stepType = GetStepType(e.RowIndex);
                    if (stepType == StepType.type.Pulse) //脉冲
                    {
                        OnDoubleClickPulse(cell);
                    }
                    else if (stepType == StepType.type.CycleJump) //梯形
                    {
                        OnDoubleClickSlope(cell);
                    }
                    else if (stepType == StepType.type.Sim) //模拟
                    {
                        OnDoubleClickSim(cell);
                    }
                    else if (stepType == StepType.type.Ctrl) //自定义控制
                    {
                        OnDoubleClickCtrl(cell);
                    }
                    else if (stepType > StepType.type.EXP && stepType != StepType.type.DpuPress)
                    {
                        if (stepType == StepType.type.BmsCtrl)
                        {
                            OnDoubleClickBmsData(cell);
                        }
                        else
                        {
                            OnDoubleClickCtrlStepType(cell, stepType);
                        }
                    }
                    else if (stepType == StepType.type.Cycle) //子流程
                    {
                        OnDoubleClickSubStep(cell);
                    }
                    else if (stepType == StepType.type.Goto) //Goto
                    {
                        OnDoubleClickFollowStep(cell);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Edits the capacity-count enable value with the CycleCapEnable dialog switched to its
        /// non-cycle mode (IsCycleCap = false), which reads and writes T2.
        /// </summary>
        void OnDoubleClickCapCountEnable(DataGridViewCell cell)
        {
            // A cell is treated as disabled when its background equals _disableColor. The colour
            // alone decides whether the editor opens.
            if (cell.Style.BackColor == _disableColor) return;
            SysStepLimit.type stepLimit = SysStepLimit.TextToType(cell.OwningColumn.Name);
            // The column is checked again, so a call with a cell from another column is ignored.
            if (SysStepLimit.type.CapCountEnable != stepLimit)
            {
                return;
            }

            CycleCapEnable dlg = new CycleCapEnable();
            dlg.EnableEdit = _enableEdit;
            dlg.IsCycleCap = false;

            // A value of some other type is not passed in, and the dialog keeps whatever T2 it
            // starts with.
            if (cell.Value != null)
            {
                CapCountEnableType data = cell.Value as CapCountEnableType;
                if (data != null)
                {
                    dlg.T2 = data;
                }
            }

            // The cell is written only on OK. Cancel leaves the value unchanged.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cell.Value = dlg.T2;
            }
        }

        /// <summary>
        /// Edits the cycle-capacity enable value through the same dialog class, using T instead of
        /// T2 and leaving IsCycleCap at the dialog's own setting.
        /// </summary>
        void OnDoubleClickCycleCapEnable(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor) return;
            SysStepLimit.type stepLimit = SysStepLimit.TextToType(cell.OwningColumn.Name);
            if (SysStepLimit.type.CycleCap != stepLimit)
            {
                return;
            }

            CycleCapEnable dlg = new CycleCapEnable();
            dlg.EnableEdit = _enableEdit;

            if (cell.Value != null)
            {
                CycleCapEnableType data = cell.Value as CycleCapEnableType;
                if (data != null)
                {
                    dlg.T = data;
                }
            }

            // On OK the dialog's T replaces the cell value, even when the cell held nothing
            // before.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cell.Value = dlg.T;
            }
        }

        /// <summary>
        /// Edits a row's current range as text. It does nothing when the cell is disabled, when no
        /// step ranges are configured in _listStepRange, or when the cell is not in the Range
        /// column.
        /// </summary>
        void OnDoubleClickRange(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor) return;
            if (_listStepRange.Count <= 0) return;
            SysStepLimit.type stepLimit = SysStepLimit.TextToType(cell.OwningColumn.Name);
            if (stepLimit != SysStepLimit.type.Range)
            {
                return;
            }

            // An empty cell is passed as an empty string. Any other value is passed through
            // ToString, so the dialog works with the range's text form.
            string strRange = string.Empty;
            if (cell.Value != null)
            {
                strRange = cell.Value.ToString();
            }

            CurrRange dlg = new CurrRange();
            dlg.SysUnit = _sysConfig.SysUnit;
            dlg.ListStepRange = _listStepRange;
            dlg.Range = strRange;

            // Only an OK result stores dlg.Range in the cell, as text returned by the dialog.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cell.Value = dlg.Range;
            }
        }
        #endregion
    }
}
