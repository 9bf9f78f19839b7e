/*
 * Opens configuration dialogs for the cells of the step table and writes what they return back
 * into the grid. Each handler returns at once for a cell painted with _disableColor, seeds a modal
 * window from the object stored in the row (or a fresh default), and on OK stores the result,
 * often through a Set...Display helper that also fills the row's summary cells and tooltips.
 * Pulse, Slope, Sim, Ctrl, SubStep and Follow rows keep their parameter object in column 2 and
 * text in columns 3 and 4, while BMS and cutoff cells hold the object in the clicked cell itself.
 * The 'Other' dialog also routes its bulk apply and delete events to the panel's Wnd_ handlers,
 * and after OK it keeps the row's multiplied-limit and expression-limit columns in step, using two
 * flags to block re-entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Resource;
using CommonCtrl;

namespace Steps
{
    public partial class StepListPanel : System.Windows.Forms.Panel
    {
        #region ///////////  'Other'操作

        /// <summary>
        /// 'Other'单元格点击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnClickOther(DataGridViewCell cell)
        {
            // The back colour is what marks a cell as not editable, so no dialog opens for it;
            // code that repaints cells has to keep this exact colour on disabled ones or they
            // become clickable.
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            // The cell may be empty or hold another type; `as` yields null in both cases, and a
            // default OtherValue built from the system config and the panel-wide current range is
            // used instead, so the dialog always has an object to edit.
            OtherValue otherValue = cell.Value as OtherValue;

            if (otherValue == null)
            {
                otherValue = new OtherValue(_sysConfig, _currRange);
            }

            // Every setting the dialog needs is copied in as a property before ShowDialog below,
            // so a new panel field that the dialog should see has to be added to this list.
            StepOtherView view = new StepOtherView(otherValue);
            view.IsBuildTest = this.IsBuildTest;
            view.CurrChl = CurrChl;
            view.StartDev = _StartDev;
            view.DevTypee = _devType;
            view.SysConfig = _sysConfig;


            // The row's step type and ID are read from the clicked row; GetStepID gets true here,
            // the same flag the SubStep handler uses.
            view.StepType = GetStepType(cell.RowIndex);
            view.StepID = GetStepID(cell.RowIndex, true);
            view.ListStepRange = _listStepRange;    // 传递挡位列表
            view.EnableEdit = _enableEdit;          // 允许编辑
            view.HaveAux = _haveAux;                // 有辅助
            view.VoltRange = _voltRange;            // 电压挡位
            // A local copy of the panel-wide current range goes by ref to GetSingleStepRange,
            // which can replace it with the range that applies to this row; the _currRange field
            // itself is not changed, so other rows keep the panel default.
            float currRange = _currRange;           // 电流挡位
            GetSingleStepRange(cell.RowIndex, ref currRange);
            view.CurrRange = currRange;             // 电流挡位
            view.AuxVoltRange = _auxVoltRange;      // 辅助电压量程
            view.AuxTempRange = _auxTempRange;      // 辅助温度量程
            view.ListDbc = _listDbc;                // 列表DBC
            view.CusVarGroup = _cusVarGroup;        // 自定义变量组
            view.Smbus = _smbus;                    // SMBUS控制器
            view.Adapter = _adapter;                // 转接板配置信息

            // The handlers are attached to a view created on each call, so subscriptions never
            // pile up across openings; protection, If and Atl each have their own five targets
            // covering all steps, charge steps, discharge steps, the same step type and designated
            // steps.
            view.ApplyPrtToAllStep += new StepOtherView.MenuMsg(Wnd_ApplyPrtToAllStep);
            view.ApplyPrtToAllChgStep += new StepOtherView.MenuMsg(Wnd_ApplyPrtToAllChgStep);
            view.ApplyPrtToAllDChgStep += new StepOtherView.MenuMsg(Wnd_ApplyPrtToAllDChgStep);
            view.ApplyPrtToSameStepType += new StepOtherView.MenuMsg(Wnd_ApplyPrtToSameStepType);
            view.ApplyPrtToDesignatedStep += new StepOtherView.MenuMsg(Wnd_ApplyPrtToDesignatedStep);

            view.ApplyIfToAllStep += new StepOtherView.MenuMsg(Wnd_ApplyIfToAllStep);
            view.ApplyIfToAllChgStep += new StepOtherView.MenuMsg(Wnd_ApplyIfToAllChgStep);
            view.ApplyIfToAllDChgStep += new StepOtherView.MenuMsg(Wnd_ApplyIfToAllDChgStep);
            view.ApplyIfToSameStepType += new StepOtherView.MenuMsg(Wnd_ApplyIfToSameStepType);
            view.ApplyIfToDesignatedStep += new StepOtherView.MenuMsg(Wnd_ApplyIfToDesignatedStep);

            view.ApplyAtlToAllStep += new StepOtherView.MenuMsg(Wnd_ApplyAtlToAllStep);
            view.ApplyAtlToAllChgStep +=new StepOtherView.MenuMsg(Wnd_ApplyAtlToAllChgStep);
            view.ApplyAtlToAllDChgStep +=new StepOtherView.MenuMsg(Wnd_ApplyAtlToAllDChgStep);
            view.ApplyAtlToSameStepType +=new StepOtherView.MenuMsg(Wnd_ApplyAtlToSameStepType);
            view.ApplyAtlToDesignatedStep +=new StepOtherView.MenuMsg(Wnd_ApplyAtlToDesignatedStep);

            // Deleting only the protection types named in the event goes to Wnd_DeleteAllThisPrt
            // below; the other delete events carry a plain EventArgs.
            view.DeleteAllThisPrt += new StepOtherView.MenuMsg(Wnd_DeleteAllThisPrt);
            view.DeleteAllPrt += new EventHandler(Wnd_DeleteAllPrt);
            view.DeleteAllIf += new EventHandler(Wnd_DeleteAllIf);
            view.DeleteAllAtlPrt +=new EventHandler(Wnd_DeleteAllAtlPrt);

            // DBC and SMBUS apply requests share the same five generic Wnd_ApplyTo... handlers, so
            // a change to one of those handlers affects both.
            view.ApplyDBCToAllStep += new StepOtherView.MenuMsg(Wnd_ApplyToAllStep);
            view.ApplyDBCToAllChgStep += new StepOtherView.MenuMsg(Wnd_ApplyToAllChgStep);
            view.ApplyDBCToAllDChgStep += new StepOtherView.MenuMsg(Wnd_ApplyToAllDChgStep);
            view.ApplyDBCToSameStepType += new StepOtherView.MenuMsg(Wnd_ApplyToSameStepType);
            view.ApplyDBCToDesignatedStep += new StepOtherView.MenuMsg(Wnd_ApplyToDesignatedStep);
            view.DeleteAllDBC += new EventHandler(Wnd_DeleteAllDBC);

            view.ApplySmbusToAllStep += new StepOtherView.MenuMsg(Wnd_ApplyToAllStep);
            view.ApplySmbusToAllChgStep += new StepOtherView.MenuMsg(Wnd_ApplyToAllChgStep);
            view.ApplySmbusToAllDChgStep += new StepOtherView.MenuMsg(Wnd_ApplyToAllDChgStep);
            view.ApplySmbusToSameStepType += new StepOtherView.MenuMsg(Wnd_ApplyToSameStepType);
            view.ApplySmbusToDesignatedStep += new StepOtherView.MenuMsg(Wnd_ApplyToDesignatedStep);
            view.DeleteAllSmbus += new EventHandler(Wnd_DeleteAllSmbus);

            // On Cancel the cell is left as it was; on OK the step list is marked as changed, the
            // cell gets the view's OtherValueParam, and the dependent limit columns of the same
            // row are updated.
            if (view.ShowDialog() == DialogResult.OK)
            {
                IsStepChanged = true;
                SetOtherValueDisplay(cell, view.OtherValueParam);


                // Copies the low and high limits into their multiplied columns when a nonzero
                // multiplier is set; while _isRateChanging is true, any re-entry into this block
                // is skipped, so the writes below cannot start a second pass.
                if (MultCapDouble != 0 && !_isRateChanging)    // 倍率数值不为0,且没有变化过时
                {
                    _isRateChanging = true;
                    // A limit type listed in the system's ListSysStepLimit is left alone when the
                    // dialog lacks it; only types absent from that list get an empty value below.
                    bool setLowLimit = true;
                    bool setHighLimit = true;
                    if (_sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.LowLimit))
                    {
                        setLowLimit = false;
                    }
                    if (_sysConfig.sysSet.ListSysStepLimit.Contains(SysStepLimit.type.HighLimit))
                    {
                        setHighLimit = false;
                    }

                    bool haveLowLimit = false;
                    bool haveHighLimit = false;
                    //遍历所有数值的Type,如果有下上限,就把对应数值×倍率
                    foreach (StepValueParam sv in view.OtherValueParam.ListStepValue)
                    {
                        // The unit type of each entry tells ToBaseValueStr how to turn the
                        // dialog's display value into the base-unit string that the multiplied
                        // column receives.
                        Unit.type t = SysStepLimit.UnitType(sv.Type);
                        if (sv.Type == SysStepLimit.type.LowLimit)
                        {
                            SetValueOnRateChanged(cell.RowIndex, SysStepLimit.type.LowLimitMult, _sysConfig.SysUnit.ToBaseValueStr(sv.Value, t));
                            haveLowLimit = true;
                        }
                        else if (sv.Type == SysStepLimit.type.HighLimit)
                        {
                            SetValueOnRateChanged(cell.RowIndex, SysStepLimit.type.HighLimitMult, _sysConfig.SysUnit.ToBaseValueStr(sv.Value, t));
                            haveHighLimit = true;
                        }
                    }
                    // Example: if the dialog returned only a HighLimit and ListSysStepLimit holds
                    // neither limit type, HighLimitMult gets the converted high value and
                    // LowLimitMult is set to the empty string, so no stale low value stays in the
                    // row.
                    if (setLowLimit && !haveLowLimit)
                    {
                        SetValueOnRateChanged(cell.RowIndex, SysStepLimit.type.LowLimitMult, string.Empty);
                    }
                    if (setHighLimit && !haveHighLimit)
                    {
                        SetValueOnRateChanged(cell.RowIndex, SysStepLimit.type.HighLimitMult, string.Empty);
                    }
                    _isRateChanging = false;
                }

                // An expression limit in the dialog empties the plain limit columns of the row: an
                // If expression clears LowLimit and LowLimitMult, an Atl expression clears
                // AtlHighLimit and a BMS expression clears BmsHighLimit. While the flag is set,
                // re-entry into this block is skipped.
                if (!_isExpressionLimitChanging) //界限切换中不再次执行
                {
                    _isExpressionLimitChanging = true;
                    foreach (StepValueParam valueParam in view.OtherValueParam.ListStepValue)
                    {
                        if (valueParam.Type == SysStepLimit.type.IfExpressionLimit)
                        {
                            ClearValueWhenExpressionLimitChanged(cell.RowIndex, SysStepLimit.type.LowLimit);
                            ClearValueWhenExpressionLimitChanged(cell.RowIndex, SysStepLimit.type.LowLimitMult);
                        }
                        else if (valueParam.Type == SysStepLimit.type.AtlExpressionLimit)
                        {
                            ClearValueWhenExpressionLimitChanged(cell.RowIndex, SysStepLimit.type.AtlHighLimit);
                        }
                        else if (valueParam.Type == SysStepLimit.type.BmsExpressionLimit)
                        {
                            ClearValueWhenExpressionLimitChanged(cell.RowIndex, SysStepLimit.type.BmsHighLimit);
                        }
                    }
                    _isExpressionLimitChanging = false;
                }
            }
        }

        /// <summary>
        /// 从所有工步项的杂项中删除与指定杂项同类型的保护
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e"></param>
        void Wnd_DeleteAllThisPrt(object sender, MenuEvent e)
        {
            // Any exception is logged and ends the pass, so rows after the failing one keep their
            // protections and the grid is not invalidated.
            try
            {
                #region 获取单元格值

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // Rows of the If, If2, Atl, SetVar and Ctrl step types are skipped; every
                    // other row is processed, including one whose Other cell is empty.
                    switch (GetStepType(row.Index))
                    {
                        case StepType.type.If:
                        case StepType.type.If2:
                        case StepType.type.Atl:
                        case StepType.type.SetVar:
                        case StepType.type.Ctrl:
                            continue;
                    }

                    OtherValue otherValue = row.Cells[_colOther.Index].Value as OtherValue;

                    // An empty Other cell gets a fresh default OtherValue, which is written back
                    // below, so after this handler every processed row holds an OtherValue.
                    if (otherValue == null)
                    {
                        otherValue = new OtherValue(_sysConfig, _currRange);
                    }
                    // Matches are collected first and removed afterwards, because removing from
                    // ListStepPrt while enumerating it makes List<T> throw
                    // InvalidOperationException. Example: with type A in the event and a row
                    // holding A, A and B, both A entries are collected and only B remains. If the
                    // event names a type twice, an entry is collected twice and the second Remove
                    // finds nothing.
                    List<StepPrtParam> list2Del = new List<StepPrtParam>();
                    foreach (StepPrtParam prtParamCurr in e.ListStepPrt)
                    {
                        foreach (StepPrtParam prtParam in otherValue.ListStepPrt)
                        {
                            if (prtParamCurr.Type == prtParam.Type)
                            {
                                list2Del.Add(prtParam);
                            }
                        }
                    }
                    foreach (StepPrtParam prt in list2Del)
                    {
                        otherValue.ListStepPrt.Remove(prt);
                    }

                    // Written back through SetOtherValueDisplay so the tooltip follows the current
                    // Show all state.
                    SetOtherValueDisplay(row.Cells[_colOther.Index], otherValue);
                }

                #endregion
                // A single Invalidate after the loop repaints the grid once for all changed rows.
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 'Other'设置显示
        /// </summary>
        /// <param name="cell">单元格</param>
        /// <param name="otherValue">设置对象</param>
        void SetOtherValueDisplay(DataGridViewCell cell, OtherValue otherValue)
        {
            // Show all is a check-on-click menu toggle; its state is stored on the value through
            // ShowAllValue, and the tooltip is empty while it is checked and holds
            // otherValue.Text() while it is not.
            bool showAll = MenuItemShowAll.Checked;
            otherValue.ShowAllValue = showAll;
            
            cell.Value = otherValue;
            if (showAll)
            {
                cell.ToolTipText = "";
            }
            else
            {
                cell.ToolTipText = otherValue.Text();
            }
            
        }

        #endregion


        #region ///////////  'Pulse'操作

        /// <summary>
        /// 'Pulse'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickPulse(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            // Unit strings are passed as text from the system units, unlike the Slope window,
            // which receives unit indexes.
            PulseWnd form = new PulseWnd();
            form.EnableEdit = _enableEdit;
            form.VoltUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
            form.CurrUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
            form.PowUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Pow);

            // The pulse object is read from column 2 of the row, whichever cell was
            // double-clicked; if it is missing or of another type the window opens with its own
            // defaults.
            PulseDisplay pulseDisplay = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as PulseDisplay;
            if (pulseDisplay != null)
            {
                form.PulseType = pulseDisplay._pulseType;
                form.VoltL = pulseDisplay._voltL;
                form.VoltH = pulseDisplay._voltH;
                form.PulseCount = pulseDisplay._pulseCount;
                form.SetPulseItems(pulseDisplay._listPulse);
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                // A new PulseDisplay is built from the window on OK instead of editing the old
                // one, so Cancel leaves the row as it was.
                pulseDisplay = new PulseDisplay();

                //从通道到设备
                pulseDisplay._pulseType = form.PulseType;
                pulseDisplay._voltL = form.VoltL;
                pulseDisplay._voltH = form.VoltH;
                pulseDisplay._pulseCount = form.PulseCount;
                pulseDisplay._listPulse = form.GetPulseItems();
                pulseDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);

                // The value unit follows the pulse type: the CURR type shows the current unit, and
                // every other type shows the power unit.
                if (pulseDisplay._pulseType == PulseStep.Text(PulseStep.type.CURR))
                {
                    pulseDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
                }
                else
                {
                    pulseDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Pow);
                }
                SetPulseValueDisplay(pulseDisplay, cell.RowIndex);
            }
        }

        /// <summary>
        /// 'Pulse'设置显示
        /// </summary>
        /// <param name="pulseDisplay">设置对象</param>
        /// <param name="nRow">行号</param>
        void SetPulseValueDisplay(PulseDisplay pulseDisplay, int nRow)
        {
            // Errors such as a row index outside the grid are logged instead of thrown.
            try
            {
                // Null clears the object cell 2 and the summary cell 3 with their tooltips;
                // otherwise cell 3 shows the pulse-count label and the count, for example label:5
                // for five pulses, and both cells carry the same tooltip.
                if (pulseDisplay == null)
                {
                    dataGridView1.Rows[nRow].Cells[2].Value = null;
                    dataGridView1.Rows[nRow].Cells[2].ToolTipText = null;
                    dataGridView1.Rows[nRow].Cells[3].Value = null;
                    dataGridView1.Rows[nRow].Cells[3].ToolTipText = null;
                }
                else
                {
                    dataGridView1.Rows[nRow].Cells[2].Value = pulseDisplay;
                    dataGridView1.Rows[nRow].Cells[2].ToolTipText = pulseDisplay.ToolTip();
                    dataGridView1.Rows[nRow].Cells[3].Value = string.Format("{0}:{1}", Resource.pulseCount, pulseDisplay._pulseCount);
                    dataGridView1.Rows[nRow].Cells[3].ToolTipText = pulseDisplay.ToolTip();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion



        #region ///////////  'Slope'操作

        /// <summary>
        /// 'Slope'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickSlope(DataGridViewCell cell)
        {
            // The whole handler, dialog included, is wrapped so any exception is logged instead of
            // leaving the grid event.
            try
            {
                if (cell.Style.BackColor == _disableColor)
                {
                    return;
                }
                SlopeWnd form = new SlopeWnd();
                form.EnableEdit = _enableEdit;
                // The slope window gets unit indexes from GetUnitIndex, plus the CurrRange
                // property, the step range list and the VoltRange property.
                form.VoltUnit = _sysConfig.SysUnit.GetUnitIndex(Unit.type.Volt);
                form.CurrUnit = _sysConfig.SysUnit.GetUnitIndex(Unit.type.Curr);
                form.CurrRange = this.CurrRange;
                form.ListStepRange = _listStepRange;
                form.VoltRange = this.VoltRange;

                // As with pulses, the slope object is read from column 2.
                SlopeDisplay slopeDisplay = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as SlopeDisplay;
                if (slopeDisplay != null)
                {
                    form.SlopeType = slopeDisplay._SlopeType;
                    form.SlopeCount = slopeDisplay._slopeCount;
                    form.SetSlopeItems(slopeDisplay._listSlope);
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    slopeDisplay = new SlopeDisplay();

                    //从通道到设备
                    slopeDisplay._SlopeType = form.SlopeType;
                    slopeDisplay._slopeCount = form.SlopeCount;
                    slopeDisplay._listSlope = form.GetSlopeItems();
                    slopeDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);

                    // The slopeCurr type uses the current unit; every other slope type uses the
                    // voltage unit.
                    if (slopeDisplay._SlopeType == SlopeStep.Text(SlopeStep.type.slopeCurr))
                    {
                        slopeDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
                    }
                    else
                    {
                        slopeDisplay._valueUnit = _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
                    }
                    SetSlopeValueDisplay(slopeDisplay, cell.RowIndex);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 'Slope'设置显示
        /// </summary>
        /// <param name="slopeDisplay">设置对象</param>
        /// <param name="nRow">行号</param>
        void SetSlopeValueDisplay(SlopeDisplay slopeDisplay, int nRow)
        {
            try
            {
                // Same layout as pulses: cell 2 holds the object, cell 3 the slope-count label and
                // count, and both share the ToolTip() text; null clears both.
                if (slopeDisplay == null)
                {
                    dataGridView1.Rows[nRow].Cells[2].Value = null;
                    dataGridView1.Rows[nRow].Cells[2].ToolTipText = null;
                    dataGridView1.Rows[nRow].Cells[3].Value = null;
                    dataGridView1.Rows[nRow].Cells[3].ToolTipText = null;
                }
                else
                {
                    dataGridView1.Rows[nRow].Cells[2].Value = slopeDisplay;
                    dataGridView1.Rows[nRow].Cells[2].ToolTipText = slopeDisplay.ToolTip();
                    dataGridView1.Rows[nRow].Cells[3].Value = string.Format("{0}:{1}", Resource.slopeCount, (slopeDisplay._slopeCount));
                    dataGridView1.Rows[nRow].Cells[3].ToolTipText = slopeDisplay.ToolTip();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion


        #region ///////////  'Sim'操作

        /// <summary>
        /// 'Simement'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickSim(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            // The constructor receives the inverse of _enableEdit.
            SimStepWnd wnd = new SimStepWnd(!_enableEdit);
            SimStepParam simItem = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as SimStepParam;
            if (simItem != null)
            {
                // The window gets a serializer clone of the stored parameter, so edits made before
                // Cancel never reach the object in the cell; on OK the window's SimParam is
                // stored.
                wnd.SimParam = Serializer.CloneObject(simItem);
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                SetSimValueDisplay(wnd.SimParam, cell.RowIndex);
            }
        }

        /// <summary>
        /// 'Simement'设置显示
        /// </summary>
        /// <param name="SimItem">设置对象</param>
        /// <param name="nRow">行号</param>
        void SetSimValueDisplay(SimStepParam simItem, int nRow)
        {
            // Sim rows use three cells: 2 holds the parameter, 3 the mode text and 4 the
            // multiplier text, e.g. ratio label:2 for a multiplier of 2; all three carry SimData
            // as tooltip, and null clears all three.
            if (simItem == null)
            {
                dataGridView1.Rows[nRow].Cells[2].Value = null;
                dataGridView1.Rows[nRow].Cells[2].ToolTipText = null;
                dataGridView1.Rows[nRow].Cells[3].Value = null;
                dataGridView1.Rows[nRow].Cells[3].ToolTipText = null;
                dataGridView1.Rows[nRow].Cells[4].Value = null;
                dataGridView1.Rows[nRow].Cells[4].ToolTipText = null;
            }
            else
            {
                dataGridView1.Rows[nRow].Cells[2].Value = simItem;
                dataGridView1.Rows[nRow].Cells[2].ToolTipText = simItem.SimData;
                dataGridView1.Rows[nRow].Cells[3].Value = Resource.mode + ":" + simItem.SimModeStr;
                dataGridView1.Rows[nRow].Cells[3].ToolTipText = simItem.SimData;
                dataGridView1.Rows[nRow].Cells[4].Value = Resource.ratio + ":" + simItem.SimMult.ToString();
                dataGridView1.Rows[nRow].Cells[4].ToolTipText = simItem.SimData;
            }
        }
        #endregion


        #region ///////////  'Ctrl'操作

        /// <summary>
        /// 'Ctrlement'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickCtrl(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            // The ControlStep found in column 2 is assigned to the window with no clone made here,
            // and on OK whatever the window's CtrlStep then holds is displayed.
            CtrlStepWnd wnd = new CtrlStepWnd();             
            wnd.EnableEdit = _enableEdit;
            wnd.SysConfig = _sysConfig;
            wnd.Adapter = _adapter;
            ControlStep ctrlItem = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as ControlStep;
            if (ctrlItem != null)
            {
                wnd.CtrlStep = ctrlItem;
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                SetCtrlValueDisplay(wnd.CtrlStep, cell.RowIndex);
            }
        }

        /// <summary>
        /// 双击BMS数据
        /// </summary>
        /// <param name="cell"></param>
        void OnDoubleClickBmsData(DataGridViewCell cell)
        {
            // BMS data opens the binary data window instead of CtrlStepWnd, using the ControlStep
            // in column 2 as its source.
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            ControlStep ctrlItem = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as ControlStep;
            List<DBC> canList = new List<DBC>();
            List<DBC> rsList = new List<DBC>();
            SMBUS smbus = new SMBUS();
            // Defaults used when column 2 holds no ControlStep: empty lists, a new SMBUS and the
            // Stop jump type.
            ControlStep.CtrlJumpType jumpType = ControlStep.CtrlJumpType.Stop;

            // Read-only panels open the window in CtrlRedisplay mode, editable ones in CtrlBinData
            // mode.
            BinDataWnd.ShowMode showMode = BinDataWnd.ShowMode.CtrlBinData;
            if (_enableEdit == false)
            {
                showMode = BinDataWnd.ShowMode.CtrlRedisplay;
            }

            if (ctrlItem != null)
            {
                // The stored entries are split by send type into a CAN list (CAN and CAN_FD) and
                // an RS485 list (C485 and Rs485Bin); entries of any other send type are not shown
                // and are absent from the step rebuilt on OK.
                canList = ctrlItem.ListBinDbc.FindAll(delegate(DBC p) { return p.sendType == DBC.Type.CAN || p.sendType == DBC.Type.CAN_FD; });
                rsList = ctrlItem.ListBinDbc.FindAll(delegate(DBC p) { return p.sendType == DBC.Type.C485 || p.sendType == DBC.Type.Rs485Bin; });
                jumpType = ctrlItem.CtrlJump;
                smbus = ctrlItem.BinSmbus;
            }
            
            BinDataWnd wnd = new BinDataWnd();
            wnd.BinEditType = BinDataWnd.EditType.All;
            wnd.ShowType = showMode;
            wnd.EnableEdit = _enableEdit;
            wnd.CtrlJump = jumpType;
            wnd.ListCanDbc = canList;
            wnd.ListRs485 = rsList;
            wnd.BinSmbus = smbus;
            // The window is told how many CAN and RS485 entries the system allows, taken from
            // CanDbcCount and Rs485Count.
            wnd.DicCount = new System.Collections.Generic.Dictionary<NetCommItem.Type, int> { { NetCommItem.Type.CAN, (int)_sysConfig.sysSet.CanDbcCount }, { NetCommItem.Type.RS485, (int)_sysConfig.sysSet.Rs485Count } };
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                // On OK a new ControlStep of type BmsCtrlStep is built: the window's CAN list
                // becomes ListBinDbc and the RS485 entries are appended to that same list, so CAN
                // entries always come first.
                ControlStep step = new ControlStep();
                step.CtrlJump = wnd.CtrlJump;
                step.ControlType = ControlStep.CtrlType.BmsCtrlStep;
                step.ListBinDbc = wnd.ListCanDbc;
                step.ListBinDbc.AddRange(wnd.ListRs485);
                step.BinSmbus = wnd.BinSmbus;

                SetCtrlValueDisplay( step, cell.RowIndex);
            }
            
        }

        /// <summary>
        /// Opens the control-step window for rows whose step type is itself a control type, passed
        /// as t; IsCtrlTypeStep marks this case for the window.
        /// </summary>
        private void OnDoubleClickCtrlStepType(DataGridViewCell cell, StepType.type t)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            CtrlStepWnd wnd = new CtrlStepWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.SysConfig = _sysConfig;
            wnd.Adapter = _adapter;
            wnd.IsCtrlTypeStep = true;
            if (dataGridView1.Rows[cell.RowIndex].Cells[2].Value is ControlStep)
            {
                wnd.CtrlStep = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as ControlStep;
            }
            else
            {
                ControlStep ctrlItem = new ControlStep();
                // With no ControlStep in column 2, a new one is typed by offsetting t from CtrlIr:
                // t equal to CtrlIr gives CtrlType value 1 and each following StepType member the
                // next value, so both enums must keep their members in matching order from there
                // on.
                ControlStep.CtrlType ctrlType = (ControlStep.CtrlType)((int)t - (int)StepType.type.CtrlIr + 1);
                ctrlItem.ControlType = ctrlType;
                wnd.CtrlStep = ctrlItem;
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                SetCtrlValueDisplay( wnd.CtrlStep, cell.RowIndex);
            }
        }
        #endregion


        #region ///////////  'SubStep'操作

        /// <summary>
        /// 'SubStep'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickSubStep(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            Step step = null;
            // A sub-step keeps its Step inside a SubStepParam in column 2; step stays null for an
            // empty cell, and OnSubStep takes it by ref so it can hand back a new or edited Step.
            SubStepParam subStepParam = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as SubStepParam;
            if (subStepParam != null)
            {
                step = subStepParam.Step;
            }
            // Only a StepEdit parent is checked for OK and has the row refreshed here; for any
            // other parent OnSubStep is called and the cells are not updated by this method.
            if (_parent is StepEdit)
            {
                if (((StepEdit)_parent).OnSubStep(ref step, GetStepID(cell.RowIndex, true)) == DialogResult.OK)
                {
                    SetSubStepDisplay(step, cell.RowIndex);
                }
            }
            else
            {
                _parent.OnSubStep(ref step, GetStepID(cell.RowIndex, true));
            }
        }

        /// <summary>
        /// 'SubStep'设置显示
        /// </summary>
        /// <param name="step">设置对象</param>
        /// <param name="nRow">行号</param>
        void SetSubStepDisplay(Step step, int nRow)
        {
            // Null clears cells 2 to 4; otherwise a new SubStepParam wraps the step in cell 2 and
            // cell 3 shows the step-count label and count.
            if (step == null)
            {
                dataGridView1.Rows[nRow].Cells[2].Value = null;
                dataGridView1.Rows[nRow].Cells[3].Value = null;
                dataGridView1.Rows[nRow].Cells[4].Value = null;
            }
            else
            {
                SubStepParam subStepParam = new SubStepParam();
                subStepParam.Step = step;
                dataGridView1.Rows[nRow].Cells[2].Value = subStepParam;
                // With HideCtrlStepID set, Ctrl items are left out of the count: 5 items of which
                // 2 are Ctrl show 3; without it all 5 are counted.
                if (_sysConfig.sysSet.HideCtrlStepID)
                {
                    int cnt = 0;
                    foreach (StepItem item in step.ListStep)
                    {
                        if (item.StepTypee != StepType.type.Ctrl)
                        {
                            cnt++;

                        }
                    }

                    dataGridView1.Rows[nRow].Cells[3].Value = string.Format("{0}:{1}", Resource.stepCount, cnt);
                }
                else
                {
                    dataGridView1.Rows[nRow].Cells[3].Value = string.Format("{0}:{1}", Resource.stepCount, (step.ListStep.Count));
                }
            }
        }

        #endregion


        #region ///////////  'FollowStep'操作

        /// <summary>
        /// 'FollowStep'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickFollowStep(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            FollowStepWnd wnd = new FollowStepWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.ListDbc = _listDbc;
            wnd.Smbus = _smbus;
            // FollowStep keeps its object in column 2; the window also receives the panel's DBC
            // list and SMBUS controller, and on OK its FolStep is displayed.
            FollowStep folStep = dataGridView1.Rows[cell.RowIndex].Cells[2].Value as FollowStep;
            if (folStep != null)
            {
                wnd.FolStep = folStep;
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                SetFollowValueDisplay(wnd.FolStep, cell.RowIndex);
            }
        }

        /// <summary>
        /// 'FollowStep'设置显示
        /// </summary>
        /// <param name="folStep">设置对象</param>
        /// <param name="nRow">行号</param>
        void SetFollowValueDisplay(FollowStep folStep, int nRow)
        {
            // Null clears cells 2, 3 and 4; a non-null step writes cell 2 with its FollowData
            // tooltip and cell 3 with the signal name, leaving cell 4 as it was.
            if (folStep == null)
            {
                dataGridView1.Rows[nRow].Cells[2].Value = null;
                dataGridView1.Rows[nRow].Cells[2].ToolTipText = null;
                dataGridView1.Rows[nRow].Cells[3].Value = null;
                dataGridView1.Rows[nRow].Cells[4].Value = null;
            }
            else
            {
                dataGridView1.Rows[nRow].Cells[2].Value = folStep;
                dataGridView1.Rows[nRow].Cells[2].ToolTipText = folStep.FollowData();
                dataGridView1.Rows[nRow].Cells[3].Value = folStep.DisplaySignalName();
            }
        }

        #endregion


        #region ///////////  'BmsLimit'操作

        /// <summary>
        /// 'BmsLimit'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickBmsLimit(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            // BMS limit cells hold their parameter object in the clicked cell itself, not in
            // column 2; an empty cell starts from a new default object.
            BmsLimitParam bmsLimit = new BmsLimitParam();
            BmsLimitParam limit = cell.Value as BmsLimitParam;
            if (limit != null)
            {
                bmsLimit = limit;
            }

            BmsLimitWnd wnd = new BmsLimitWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.ListDbc = _listDbc;
            wnd.CusVarGroup = _cusVarGroup;
            wnd.Smbus = _smbus;
            // The window edits a Clone() of the object, and the cell receives the window's
            // BmsLimit only on OK.
            wnd.BmsLimit = bmsLimit.Clone();
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.BmsLimit;
            }
        }

        #endregion


        #region ///////////  'BmsChgDchgLimit'操作

        /// <summary>
        /// 'BmsChgDchgLimit'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickBmsChgDchgLimit(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            BmsChgDchgLimitParam bmsLimit = new BmsChgDchgLimitParam();
            BmsChgDchgLimitParam limit = cell.Value as BmsChgDchgLimitParam;
            if (limit != null)
            {
                bmsLimit = limit;
            }

            // The window also receives the row's step type, read with GetStepType, along with the
            // DBC list, custom variable group and SMBUS controller.
            StepType.type stepType = GetStepType(cell.RowIndex);

            BmsChgDchgLimitWnd wnd = new BmsChgDchgLimitWnd();     
            wnd.StepType = stepType;
            wnd.EnableEdit = _enableEdit;
            wnd.ListDbc = _listDbc;
            wnd.CusVarGroup = _cusVarGroup;
            wnd.Smbus = _smbus;
            // As with BMS limits, a Clone() is edited and the cell takes the window's SignalLimit
            // only on OK.
            wnd.SignalLimit = bmsLimit.Clone();
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.SignalLimit;
            }
        }

        #endregion


        #region ///////////  'BmsPrtSet'操作

        /// <summary>
        /// 'BmsPrtSet'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickBmsPrtSet(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            // Same pattern: a default object for an empty cell, a Clone() edited in the window,
            // stored back in the clicked cell only on OK.
            BmsPrtSetValue bmsPrtSet = new BmsPrtSetValue();
            BmsPrtSetValue prtSet = cell.Value as BmsPrtSetValue;
            if (prtSet != null)
            {
                bmsPrtSet = prtSet;
            }

            BmsPrtSetWnd wnd = new BmsPrtSetWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.ListDbc = _listDbc;
            wnd.Smbus = _smbus;
            wnd.BmsPrtSet = bmsPrtSet.Clone();
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.BmsPrtSet;
            }
        }

        #endregion


        #region ///////////  'BmsCommTimeSet'操作

        /// <summary>
        /// 'BmsCommTimeSet'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickBmsCommTimeSet(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            // Same pattern again, with only the edit flag and the cloned parameter passed to the
            // window.
            BmsCommTimeParam bmsCommTime = new BmsCommTimeParam();
            BmsCommTimeParam commTime = cell.Value as BmsCommTimeParam;
            if (commTime != null)
            {
                bmsCommTime = commTime;
            }

            BmsCommTimeWnd wnd = new BmsCommTimeWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.BmsCommTime = bmsCommTime.Clone();
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.BmsCommTime;
            }
        }

        #endregion

        #region ///////////  'CutoffAbsTime'操作

        /// <summary>
        /// 'CutoffAbsTime'单元格双击显示对话框配置窗口
        /// </summary>
        /// <param name="cell">单元格</param>
        private void OnDoubleClickCutoffAbsTime(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }

            CutoffAbsTimeWnd wnd = new CutoffAbsTimeWnd();
            wnd.EnableEdit = _enableEdit;
            // No default object is made here: a cell without a CutoffAbsTimeParam passes null to
            // the window's CutoffAbsTime property, and on OK the cell takes whatever that property
            // returns.
            wnd.CutoffAbsTime = cell.Value as CutoffAbsTimeParam;
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.CutoffAbsTime;
            }
        }

        #endregion




    }
}
