/*
 * Handles selection changes in the step grid and the menu commands that bulk-edit the OtherValue
 * object held in each row's _colOther cell. On a selection change it first tells CurrentRowChanged
 * subscribers the step ID. It then sets the cell's read-only flag and calls
 * InitStepBackgroundColor for both the new row and the previous one, using _lastCell to remember
 * the prior cell. The Delete handlers strip one kind of data (AtlPrt, ListIf or ListStepPrt) from
 * every row; the Apply handlers copy sampling entries, condition entries or Atl settings from a
 * MenuEvent into each matching row except the source step. Every handler catches exceptions and
 * logs them through LogFile.LogErr.
 */
using System;
using System.Windows.Forms;
using Common;

namespace Steps
{
    public partial class StepListPanel : Panel
    {
        #region 方法

        /** 选中行发生改变 事件 */
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Any exception from the notification, the read-only lookup or the recoloring is
            // logged and swallowed. If it is thrown before the last statement, _lastCell keeps the
            // older cell, so the next change is compared against that one instead.
            try
            {
                // Subscribers hear about the change before any read-only flag or color is touched.
                // They are notified even when the selection moved to no cell at all.
                CurrRowChanged();
                //================================
                //选中行发生改变，处理背景颜色
                //================================
                if (dataGridView1.CurrentCell != null)
                {
                    #region 设置当前行是否只读
                    // The read-only decision is made on every current-cell change, including moves
                    // between columns of the same row, because IsReadOnly is given the cell itself
                    // rather than its row.
                    dataGridView1.CurrentCell.ReadOnly = IsReadOnly(dataGridView1.CurrentCell);
                    #endregion
                    // Recoloring runs only when there was no previous cell or the row index
                    // differs; moving between columns of one row skips it. Rows whose GetStepType
                    // is None are never recolored.
                    if (_lastCell == null || _lastCell.RowIndex != dataGridView1.CurrentCell.RowIndex)
                    {
                        #region 设置行间色
                        //=================================
                        //设置背景颜色
                        //=================================
                        if (GetStepType(dataGridView1.CurrentCell.RowIndex) != StepType.type.None)
                        {
                            // The same call, with the total from GetStepCount(), is used below for
                            // the row being left, so both rows go through one coloring routine.
                            InitStepBackgroundColor(dataGridView1.CurrentCell.RowIndex, GetStepCount());
                        }
                        #endregion
                    }
                }
                // With no previous cell, such as the first selection, there is no earlier row to
                // restore.
                if (_lastCell != null)
                {
                    // The old row is repainted when the selection was cleared or moved to another
                    // row. A move within the same row leaves it as it was just painted above.
                    if (dataGridView1.CurrentCell == null || _lastCell.RowIndex != dataGridView1.CurrentCell.RowIndex)
                    {
                        //=================================
                        //恢复上一行的颜色
                        //=================================
                        if (GetStepType(_lastCell.RowIndex) != StepType.type.None)
                        {
                            InitStepBackgroundColor(_lastCell.RowIndex, GetStepCount());
                        }
                    }
                }
                // Saved only after both rows are handled so the next change can compare against
                // it. It may be null when the grid has no current cell.
                _lastCell = dataGridView1.CurrentCell;
            }
            catch (Exception ex)
            {
                // Errors are written to the log and not shown to the user, so the grid may be left
                // with partly updated colors.
                LogFile.LogErr(ex.ToString());
            }
        }

        /** 当前行发生改变 */
        private void CurrRowChanged()
        {
            // An exception thrown by a subscriber is logged here, and the caller still goes on to
            // its read-only and color handling.
            try
            {
                //=================================
                //通知外部 当前行发生改变
                //=================================
                if (CurrentRowChanged != null)
                {
                    //上传数据
                    CurrentRowChangedEventArgs eArg = new CurrentRowChangedEventArgs();
                    // With no current cell the event still fires, carrying whatever StepID a new
                    // CurrentRowChangedEventArgs holds. Note that GetStepID gets true here, while
                    // SetCurrSelectStepID passes false.
                    if (dataGridView1.CurrentCell != null)
                    {
                        //---测试结果中需要记录步次号---
                        eArg.StepID = GetStepID(dataGridView1.CurrentCell.RowIndex,true);
                    }

                    // Subscribers run synchronously, inside the current-cell change, before the
                    // colors are adjusted.
                    CurrentRowChanged(this, eArg);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /** 设置当前选中 步次 */
        public void SetCurrSelectStepID(int nStepID)
        {
            // Step IDs are 1-based. Zero, negatives and values above RowCount are ignored and
            // leave the selection unchanged. This upper bound is also checked before the search
            // branch below.
            if (nStepID > 0 && nStepID <= dataGridView1.RowCount)
            {
                // When HideCtrlStepID is false, the ID maps straight to a row position: nStepID 3
                // selects row index 2, column 0.
                if (_sysConfig.sysSet.HideCtrlStepID == false)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[nStepID - 1].Cells[0];
                    return;
                }

                // Otherwise each row's ID from GetStepID(i, false) is compared with nStepID.
                // nIndex stays -1 when no row matches.
                int nIndex = -1;
                // The loop never breaks. If several rows report the same ID, the last one wins.
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if (GetStepID(i, false) == nStepID)
                    {
                        nIndex = i;
                    }
                }
                // When nothing matches, the current selection is left as it was.
                if (nIndex >= 0)
                {
                    // Column 0 of the found row becomes the current cell, the same as in the
                    // direct branch above.
                    dataGridView1.CurrentCell = dataGridView1.Rows[nIndex].Cells[0];
                }

            }
        }


        /*****************************************/
        //*****   应用  只读 **********/
        /*****************************************/

        /** 删除所有 附加 采样数据 */
        private void Wnd_DeleteAllAtlPrt(object sender, EventArgs e)
        {
            // Rows whose _colOther cell holds no OtherValue are skipped. Every other row has its
            // AtlPrt set to null as a whole, not emptied part by part.
            try
            {
                //读取数据，删除
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                    if (orgOther != null)
                    {
                        orgOther.AtlPrt = null;
                        // The tooltip is rebuilt from Text() so the hover text no longer shows the
                        // removed Atl data. The cell is not passed to SetOtherValueDisplay here.
                        row.Cells[_colOther.Index].ToolTipText = orgOther.Text();
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // A failure partway through leaves the rows already handled cleared and skips the
                // Invalidate call.
                LogFile.LogErr(ex.ToString());
            }
        }

        /** 删除所有 监视条件 */
        private void Wnd_DeleteAllIf(object sender, EventArgs e)
        {
            // Works like Wnd_DeleteAllAtlPrt, but empties each row's ListIf collection instead of
            // dropping an object. This also covers rows after a None or TML step, because this
            // loop has no early stop.
            try
            {
                //读取数据，删除
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                    if (orgOther != null)
                    {
                        // Clear() empties the existing list in place; it assumes ListIf is never
                        // null for an OtherValue.
                        orgOther.ListIf.Clear();
                        // The tooltip text is recomputed so it matches the now-empty condition
                        // list.
                        row.Cells[_colOther.Index].ToolTipText = orgOther.Text();
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged, and rows already cleared stay cleared.
                LogFile.LogErr(ex.ToString());
            }

        }

        /** 删除 所有数据采样 */
        private void Wnd_DeleteAllPrt(object sender, EventArgs e)
        {
            // Empties ListStepPrt in every row that holds an OtherValue, walking all rows with no
            // stop at None or TML.
            try
            {
                //读取数据，删除
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                    if (orgOther != null)
                    {
                        // Only the sampling list is cleared; ListIf and AtlPrt in the same
                        // OtherValue are left alone.
                        orgOther.ListStepPrt.Clear();
                        row.Cells[_colOther.Index].ToolTipText = orgOther.Text();
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // An exception skips the Invalidate call, so the grid may not repaint until
                // something else invalidates it.
                LogFile.LogErr(ex.ToString());
            }
        }


        /** 应用 采样数据 相同步次类型 */
        private void Wnd_ApplyPrtToSameStepType(object sender, MenuEvent e)
        {
            // Copies e.ListStepPrt into each row whose type equals e.StepType, skipping the row
            // whose GetStepID(row.Index, true) equals e.StepID, which is the source step.
            try
            {
                // Rows are visited top to bottom in grid order.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    // The first None or TML row ends the whole walk through break, so no later row
                    // is visited even if it matches.
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // Rows of other types, and the source row itself, are passed over
                        // unchanged.
                        if (st == e.StepType && GetStepID(row.Index,true) != e.StepID)
                        {
                            if (e.StepType == st)
                            {
                                OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                if (orgOther == null)
                                {
                                    // A row with no OtherValue gets a new one built from
                                    // _sysConfig and _currRange. The cell only sees it when it is
                                    // passed to SetOtherValueDisplay below.
                                    orgOther = new OtherValue(_sysConfig, _currRange);
                                }

                                if (e.ApplyAll)
                                {
                                    orgOther.ListStepPrt.Clear();
                                }
                                // Existing sampling entries have been cleared above only when
                                // e.ApplyAll is set. Otherwise the new entries are appended to
                                // what the target had.
                                foreach (StepPrtParam item in e.ListStepPrt)
                                {
                                    // AddPrt is called once per entry, in the order the entries
                                    // appear in e.ListStepPrt.
                                    orgOther.AddPrt(item);
                                }

                                //设置
                                SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                            }
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // An exception stops the walk partway. Rows already processed keep their new
                // entries, later rows are untouched, and Invalidate is skipped.
                LogFile.LogErr(ex.ToString());
            }

        }
        /** 应用 采样数据 到 所有恒流放共 */
        private void Wnd_ApplyPrtToAllDChgStep(object sender, MenuEvent e)
        {

            // Like the same-type handler, except that a row qualifies when StepType.IsDisCharge
            // returns true for its type, whatever e.StepType is.
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    // The same early stop applies: rows below the first None or TML step are never
                    // reached.
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // The source row is recognised by its step ID, not its row index, so it is
                        // excluded even though its own type qualifies.
                        if (StepType.IsDisCharge(st) && GetStepID(row.Index,true) != e.StepID)
                        {
                            if (StepType.IsDisCharge(st))
                            {
                                OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                if (orgOther == null)
                                {
                                    // A new OtherValue starts from _sysConfig and _currRange
                                    // before the copied entries are added to it.
                                    orgOther = new OtherValue(_sysConfig, _currRange);
                                }

                                // With ApplyAll set, the row's own sampling list is emptied first,
                                // so it ends up holding exactly the source entries. Without it,
                                // the entries are added after whatever the row already had.
                                if (e.ApplyAll)
                                {
                                    orgOther.ListStepPrt.Clear();
                                }
                                foreach (StepPrtParam item in e.ListStepPrt)
                                {
                                    orgOther.AddPrt(item);
                                }

                                //设置
                                SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                            }
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged, and any rows already updated keep their changes.
                LogFile.LogErr(ex.ToString());
            }

        }
        /** 应用 采样数据 到 所有充电步次 */
        private void Wnd_ApplyPrtToAllChgStep(object sender, MenuEvent e)
        {
            // Like the discharge variant, but a row qualifies when StepType.IsCharge returns true
            // for its type.
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    // Stops at the first None or TML row; steps after it are not updated.
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // The step ID comparison uses GetStepID with true, the same form that
                        // CurrRowChanged reports to subscribers.
                        if (StepType.IsCharge(st) && GetStepID(row.Index,true) != e.StepID)
                        {
                            if (StepType.IsCharge(st))
                            {
                                OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                if (orgOther == null)
                                {
                                    orgOther = new OtherValue(_sysConfig, _currRange);
                                }
                                //清除，添加
                                if (e.ApplyAll)
                                {
                                    orgOther.ListStepPrt.Clear();
                                }

                                foreach (StepPrtParam item in e.ListStepPrt)
                                {
                                    // Entries are appended one at a time through AddPrt rather
                                    // than by assigning the list.
                                    orgOther.AddPrt(item);
                                }

                                //设置
                                SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                            }
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // A thrown exception leaves a partial result and skips the repaint.
                LogFile.LogErr(ex.ToString());
            }
        }
        /** 应用 采样数据 到 所有步次 */
        private void Wnd_ApplyPrtToAllStep(object sender, MenuEvent e)
        {
            // Copies sampling entries into every step except END, Goto, Record and LimitAdd rows
            // and the source step, stopping at the first None or TML row.
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // The step type alone decides here; no IsCharge or IsDisCharge test is
                        // applied.
                        switch (st)
                        {
                            case StepType.type.END:
                            case StepType.type.Goto:
                            case StepType.type.Record:
                            case StepType.type.LimitAdd:

                                // This break only leaves the switch, so the foreach moves on to
                                // the next row. The break on None/TML above ends the loop instead.
                                break;
                            default:
                                // Every row type not named in the cases above reaches this test,
                                // including Gen and the types at or above JSON.
                                if (GetStepID(row.Index,true) != e.StepID)
                                {
                                    OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (orgOther == null)
                                    {
                                        orgOther = new OtherValue(_sysConfig, _currRange);
                                    }
                                    //清除，添加
                                    if (e.ApplyAll)
                                    {
                                        // ApplyAll replaces the row's sampling entries; without it
                                        // they are added on top of the existing ones.
                                        orgOther.ListStepPrt.Clear();
                                    }

                                    foreach (StepPrtParam item in e.ListStepPrt)
                                    {
                                        orgOther.AddPrt(item);
                                    }

                                    //设置
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                                }
                                break;
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown.
                LogFile.LogErr(ex.ToString());
            }
        }
        /** 应用 采样数据 到 指定步次 */
        private void Wnd_ApplyPrtToDesignatedStep(object sender, MenuEvent e)
        {
            // Same as Wnd_ApplyPrtToAllStep, but limited to steps whose displayed number n lies
            // between e.FromStep and e.ToStep.
            try
            {
                // n is the running display number of the current row, starting at 0 and raised
                // before each row is tested, so the first counted step is 1.
                int n = 0;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {

                        // Gen rows and any type whose enum value is at or above JSON are counted
                        // only while HideCtrlStepID is false, so n follows the numbering shown
                        // when those steps are hidden.
                        if (st == StepType.type.Gen || (int)st >= (int)StepType.type.JSON)
                        {
                            if (_sysConfig.sysSet.HideCtrlStepID == false)
                            {
                                n++;
                            }
                        }
                        else
                        {
                            // All other step types always take the next number.
                            n++;
                        }

                        // n has already been raised before this switch, so END, Goto, Record and
                        // LimitAdd rows still use up a number even though they never receive data.
                        switch (st)
                        {
                            case StepType.type.END:
                            case StepType.type.Goto:
                            case StepType.type.Record:
                            case StepType.type.LimitAdd:

                                break;
                            default:
                                // Both bounds are inclusive. Example with HideCtrlStepID true and
                                // rows CCChg, Gen, CCDChg: n becomes 1, 1, 2, so FromStep 1 and
                                // ToStep 1 select both the CCChg and the Gen row, unless one of
                                // them is the source, while CCDChg at 2 is left out.
                                if (GetStepID(row.Index,true) != e.StepID && n >= e.FromStep && n <= e.ToStep)
                                {
                                    OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (orgOther == null)
                                    {
                                        orgOther = new OtherValue(_sysConfig, _currRange);
                                    }
                                    //清除，添加
                                    if (e.ApplyAll)
                                    {
                                        orgOther.ListStepPrt.Clear();
                                    }

                                    foreach (StepPrtParam item in e.ListStepPrt)
                                    {
                                        // Sampling entries are added in list order, after any
                                        // clearing that ApplyAll asked for.
                                        orgOther.AddPrt(item);
                                    }

                                    //设置
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                                }
                                break;
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // An exception ends the walk; rows processed so far keep their changes.
                LogFile.LogErr(ex.ToString());
            }
        }

        /** 应用 自动判点 到 相同步次类型 */
        private void Wnd_ApplyIfToSameStepType(object sender, MenuEvent e)
        {
            // Mirrors Wnd_ApplyPrtToSameStepType, but works on ListIf and adds each ConditionStep
            // through AddIf.
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    // As in the sampling handlers, the first None or TML row ends the loop.
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // Only rows of exactly e.StepType are considered, and the source step is
                        // excluded by its ID.
                        if (st == e.StepType && GetStepID(row.Index,true) != e.StepID)
                        {
                            if (e.StepType == st)
                            {
                                OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                if (orgOther == null)
                                {
                                    // A new OtherValue is created for rows that have none, so that
                                    // condition entries can be added to it.
                                    orgOther = new OtherValue(_sysConfig, _currRange);
                                }
                                //清除，添加
                                if (e.ApplyAll)
                                {
                                    // ApplyAll replaces the row's conditions; otherwise the
                                    // incoming ones are added after the existing ones.
                                    orgOther.ListIf.Clear();
                                }

                                foreach (ConditionStep item in e.ListIf)
                                {
                                    // AddIf receives each ConditionStep in the order it appears in
                                    // e.ListIf.
                                    orgOther.AddIf(item);
                                }

                                //设置
                                SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                            }
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged, which may leave only the earlier rows updated.
                LogFile.LogErr(ex.ToString());
            }
        }
        /** 应用 自动判点 到 所有恒流放共 */
        private void Wnd_ApplyIfToAllDChgStep(object sender, MenuEvent e)
        {
            // Applies e.ListIf to every row that StepType.IsDisCharge accepts, except the source
            // step.
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // A row qualifies by the discharge test on its own type; e.StepType is not
                        // consulted here.
                        if (StepType.IsDisCharge(st) && GetStepID(row.Index,true) != e.StepID)
                        {
                            if (StepType.IsDisCharge(st))
                            {
                                OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                if (orgOther == null)
                                {
                                    orgOther = new OtherValue(_sysConfig, _currRange);
                                }
                                //清除，添加
                                if (e.ApplyAll)
                                {
                                    // Only ListIf is touched; the row's sampling list and Atl data
                                    // are kept.
                                    orgOther.ListIf.Clear();
                                }

                                foreach (ConditionStep item in e.ListIf)
                                {
                                    orgOther.AddIf(item);
                                }

                                //设置
                                SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                            }
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // A failure ends the walk and skips Invalidate.
                LogFile.LogErr(ex.ToString());
            }

        }
        /** 应用 自动判点 到 所有充电步次 */
        private void Wnd_ApplyIfToAllChgStep(object sender, MenuEvent e)
        {
            // Applies e.ListIf to every row that StepType.IsCharge accepts, except the source
            // step, up to the first None or TML row.
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // The source row is identified by its step ID through GetStepID with true,
                        // not by its position.
                        if (StepType.IsCharge(st) && GetStepID(row.Index,true) != e.StepID)
                        {
                            if (StepType.IsCharge(st))
                            {
                                OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                if (orgOther == null)
                                {
                                    orgOther = new OtherValue(_sysConfig, _currRange);
                                }
                                //清除，添加
                                if (e.ApplyAll)
                                {
                                    // With ApplyAll the row keeps only the incoming conditions.
                                    orgOther.ListIf.Clear();
                                }

                                foreach (ConditionStep item in e.ListIf)
                                {
                                    orgOther.AddIf(item);
                                }

                                //设置
                                SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                            }
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown.
                LogFile.LogErr(ex.ToString());
            }
        }
        /** 应用 自动判点 到 所有步次 */
        private void Wnd_ApplyIfToAllStep(object sender, MenuEvent e)
        {
            // Applies conditions to every step except END, Goto, Record and LimitAdd and the
            // source step.
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // The excluded cases only skip the current row; the walk goes on.
                        switch (st)
                        {
                            case StepType.type.END:
                            case StepType.type.Goto:
                            case StepType.type.Record:
                            case StepType.type.LimitAdd:

                                break;
                            default:

                                // The source step is recognised by ID and never receives its own
                                // conditions a second time.
                                if (GetStepID(row.Index,true) != e.StepID)
                                {

                                    OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (orgOther == null)
                                    {
                                        orgOther = new OtherValue(_sysConfig, _currRange);
                                    }
                                    //清除，添加
                                    if (e.ApplyAll)
                                    {
                                        orgOther.ListIf.Clear();
                                    }

                                    foreach (ConditionStep item in e.ListIf)
                                    {
                                        // Conditions are added one at a time through AddIf.
                                        orgOther.AddIf(item);
                                    }

                                    //设置
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                                }
                                break;
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // A thrown exception leaves a partial result and skips the repaint.
                LogFile.LogErr(ex.ToString());
            }
        }
        /** 应用 自动判点 到 指定步次 */

        private void Wnd_ApplyIfToDesignatedStep(object sender, MenuEvent e)
        {
            // The condition version of Wnd_ApplyPrtToDesignatedStep, using the same visible-step
            // numbering with e.FromStep and e.ToStep.
            try
            {
                // Counting starts at 0 and is raised before the range test, so the first counted
                // row is step 1.
                int n = 0;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {

                        // Gen and types at or above JSON count only when HideCtrlStepID is false,
                        // the same rule as in the sampling handler.
                        if (st == StepType.type.Gen || (int)st >= (int)StepType.type.JSON)
                        {
                            if (_sysConfig.sysSet.HideCtrlStepID == false)
                            {
                                n++;
                            }
                        }
                        else
                        {
                            n++;
                        }
                        // The counter was already raised before this switch, so excluded types
                        // still take up a number.
                        switch (st)
                        {
                            case StepType.type.END:
                            case StepType.type.Goto:
                            case StepType.type.Record:
                            case StepType.type.LimitAdd:

                                break;
                            default:
                                // Range bounds are inclusive, and n is compared against them only
                                // after it has been raised for this row.
                                if (GetStepID(row.Index,true) != e.StepID && n >= e.FromStep && n <= e.ToStep)
                                {
                                    OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                                    if (orgOther == null)
                                    {
                                        orgOther = new OtherValue(_sysConfig, _currRange);
                                    }
                                    //清除，添加
                                    if (e.ApplyAll)
                                    {
                                        orgOther.ListIf.Clear();
                                    }

                                    foreach (ConditionStep item in e.ListIf)
                                    {
                                        // AddIf gets the conditions in list order after any
                                        // ApplyAll clearing.
                                        orgOther.AddIf(item);
                                    }

                                    //设置
                                    SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                                }
                                break;
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged; rows already changed stay changed.
                LogFile.LogErr(ex.ToString());
            }
        }


        /*****************************************/
        //*****   应用  Atl参数 **********/
        /*****************************************/
        /** 应用附加 到 相同步次类型 */
        private void Wnd_ApplyAtlToSameStepType(object sender, MenuEvent e)
        {
            // Copies the Atl settings carried by e.AtlPrt.Atl into every row of the same type as
            // e.StepType, except the source step. The copy is made group by group with Clone()
            // instead of replacing the whole AtlPrt.
            try
            {
                // With no source Atl object there is nothing to copy, so the handler returns
                // before touching any row and without invalidating. A null e.AtlPrt would instead
                // throw and be logged below.
                if (e.AtlPrt.Atl == null)
                    return;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    StepType.type st = GetStepType(row.Index);
                    // Like the other Apply handlers, the first None or TML row ends the walk.
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        if (st == e.StepType && GetStepID(row.Index,true) != e.StepID)
                        {
                            OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                            if (orgOther == null)
                            {
                                orgOther = new OtherValue(_sysConfig, _currRange);
                            }
                            // The holder is created when absent so that the assignments below have
                            // an object to write into.
                            if (orgOther.AtlPrt == null)
                            {
                                orgOther.AtlPrt = new StepTelletiaPrtItem();
                            }
                            //监视
                            if (st == StepType.type.CCCVChg)
                            {
                                // Only the monitor slot that matches the row's own type is
                                // replaced. The row's other type-specific slots keep their
                                // previous values.
                                orgOther.AtlPrt.CCCVChg = e.AtlPrt.Atl.CCCVChg.Clone();
                            }
                            else if (st == StepType.type.CCChg)
                            {
                                orgOther.AtlPrt.CCChg = e.AtlPrt.Atl.CCChg.Clone();
                            }
                            else if (st == StepType.type.CVChg)
                            {
                                orgOther.AtlPrt.CVChg = e.AtlPrt.Atl.CVChg.Clone();
                            }
                            else if (st == StepType.type.CCDChg)
                            {
                                orgOther.AtlPrt.CCDChg = e.AtlPrt.Atl.CCDChg.Clone();
                            }
                            else if
                                (
                                    st == StepType.type.Rest
                                    || st == StepType.type.Gen
                                    || (int)st > (int)StepType.type.JSON
                                    )
                            {
                                // Rest, Gen and types with an enum value strictly above JSON share
                                // the Rest slot. The Designated handlers count steps with
                                // at-or-above JSON instead.
                                orgOther.AtlPrt.Rest = e.AtlPrt.Atl.Rest.Clone();
                            }
                            //自动
                            orgOther.AtlPrt.Whole = e.AtlPrt.Atl.Whole.Clone();
                            // Whole, Record, Safe, Lead and Other are replaced on every matching
                            // row whatever its type, each with the result of Clone() on the
                            // source's group.
                            orgOther.AtlPrt.Record = e.AtlPrt.Atl.Record.Clone();
                            orgOther.AtlPrt.Safe = e.AtlPrt.Atl.Safe.Clone();
                            orgOther.AtlPrt.Lead = e.AtlPrt.Atl.Lead.Clone();
                            orgOther.AtlPrt.Other = e.AtlPrt.Atl.Other.Clone();

                            //设置
                            SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // An exception stops the walk; rows updated before it keep the copied settings.
                LogFile.LogErr(ex.ToString());
            }

        }
        /** 应用附加 到 所有放电步次 */
        private void Wnd_ApplyAtlToAllDChgStep(object sender, MenuEvent e)
        {
            // Same as Wnd_ApplyAtlToSameStepType, but a row is picked when StepType.IsDisCharge
            // accepts its type, not by equality with e.StepType.
            try
            {
                // Returns early when there is no source Atl object, leaving every row unchanged.
                if (e.AtlPrt.Atl == null)
                    return;

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {

                    StepType.type st = GetStepType(row.Index);
                    if (st == StepType.type.None || st == StepType.type.TML)
                    {
                        break;
                    }
                    else
                    {
                        // The source step is excluded by its ID, so its own settings are not
                        // copied onto itself.
                        if (StepType.IsDisCharge(st) && GetStepID(row.Index,true) != e.StepID)
                        {

                            OtherValue orgOther = row.Cells[_colOther.Index].Value as OtherValue;
                            if (orgOther == null)
                            {
                                orgOther = new OtherValue(_sysConfig, _currRange);
                            }
                            // A fresh StepTelletiaPrtItem is created when the row has none yet, so the
                            // copies below never write into a null holder.
                            if (orgOther.AtlPrt == null)
                            {
                                orgOther.AtlPrt = new StepTelletiaPrtItem();
                            }
                            //监视
                            if (st == StepType.type.CCCVChg)
                            {
                                // Each branch copies only the slot named after the row's type. A
                                // row matching none of them gets only the shared groups below.
                                orgOther.AtlPrt.CCCVChg = e.AtlPrt.Atl.CCCVChg.Clone();
                            }
                            else if (st == StepType.type.CCChg)
                            {
                                orgOther.AtlPrt.CCChg = e.AtlPrt.Atl.CCChg.Clone();
                            }
                            else if (st == StepType.type.CVChg)
                            {
                                orgOther.AtlPrt.CVChg = e.AtlPrt.Atl.CVChg.Clone();
                            }
                            else if (st == StepType.type.CCDChg)
                            {
                                orgOther.AtlPrt.CCDChg = e.AtlPrt.Atl.CCDChg.Clone();
                            }
                            else if
                                (
                                    st == StepType.type.Rest
                                    || st == StepType.type.Gen
                                    || (int)st > (int)StepType.type.JSON
                                    )
                            {
                                // The same Rest slot rule as in the same-type handler: Rest, Gen,
                                // or an enum value strictly above JSON.
                                orgOther.AtlPrt.Rest = e.AtlPrt.Atl.Rest.Clone();
                            }
                            //自动
                            orgOther.AtlPrt.Whole = e.AtlPrt.Atl.Whole.Clone();
                            orgOther.AtlPrt.Record = e.AtlPrt.Atl.Record.Clone();
                            orgOther.AtlPrt.Safe = e.AtlPrt.Atl.Safe.Clone();
                            orgOther.AtlPrt.Lead = e.AtlPrt.Atl.Lead.Clone();
                            // Five groups are copied on every matching row, whatever its type.
                            orgOther.AtlPrt.Other = e.AtlPrt.Atl.Other.Clone();
                            //设置
                            SetOtherValueDisplay(row.Cells[_colOther.Index], orgOther);
                        }
                    }
                }
                //刷新
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, which may leave only the earlier discharge
                // rows updated.
                LogFile.LogErr(ex.ToString());
            }

        }
#endregion
    }


}
