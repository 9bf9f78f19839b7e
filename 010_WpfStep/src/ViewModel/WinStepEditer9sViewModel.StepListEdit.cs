/*
 * Keeps the editable step list of the step editor consistent while a user drags, inserts and edits
 * steps, and maps validation errors onto the rows that show them. Loop (Cycle) steps store their
 * start row index in a parameter string, and if-branches store a goto target; the correction
 * methods rewrite these values when a marker is dropped on a row, rejecting choices that would
 * break the ordering or nesting of loops. Rows that are if-branches are always resolved to their
 * parent step before an index is used. Every method that changes a stored value sets
 * EditingStep.IsModified only when the new value differs, except the parameter dialog path, which
 * marks it after every close.
 */
using JalraVel;
using Common;
using Common.Resource;
using Infrastructure;
using Newtonsoft.Json;
using Infrastructure.Utils;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;
using WpfStep.View;
using WpfStep.View.FlowChart;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WpfControl.Global;
using WinForms = System.Windows.Forms;
using System.Windows.Media.Animation;
using static WpfCommon.RuntimeData;
using Network;
using System.Windows.Media.Animation;
using Common.Log;
using System.Security.RightsManagement;
using System.Windows;


namespace WpfStep.ViewModel
{
    public partial class WinStepEditer9sViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        #region 方法
        /// <summary>
        /// 修正循坏结束的步次号要小于开始的步次号
        /// </summary>
        public void CorrectCycleStartStep(int index, StepItemModel9s cycleItemModel)
        {
            // An index outside the list is ignored, so a drop beyond the rows leaves the loop
            // start unchanged.
            if (index > StepItemList.Count - 1 || index < 0) return;

            var item = StepItemList[index];
            // An if-branch row shares the position of the step that owns it, so the owning step's
            // Index is the one a loop can jump back to.
            if (item.IsIfItem)
            {
                item = StepItemList[index].ParentItem;
            }

            //结束步次号要比循环开始步次号大
            if (item.Index >= cycleItemModel.Index) return;

            //循环嵌套时: 开始循环步次号要在之前循环的可选区间之外
            foreach (var tmpItem in StepItemList)
            {
                // Only other Cycle steps with a numeric start bound a range; loops with an empty
                // or unparsable start are not compared against.
                if (tmpItem.StepType != StepType.type.Cycle) continue;
                if (tmpItem == cycleItemModel) continue;
                if (string.IsNullOrEmpty(tmpItem.StepParamValue1)) continue;

                int tmpStep;
                if (!int.TryParse(tmpItem.StepParamValue1, out tmpStep)) continue;

                // tmpCycle像一个区间形式，[tmpStep, tmpItem.Index]
                // (1)新循环步次号在tmpCycle外较远一侧 或
                if ((tmpItem.Index < cycleItemModel.Index && item.Index <= tmpItem.Index && item.Index > tmpStep) ||
                // (2)新循环步次号在tmpCycle内
                    (cycleItemModel.Index < tmpItem.Index && cycleItemModel.Index > tmpStep && item.Index < tmpStep))
                {
                    // Returning leaves StepParamValue1 as it was, so an invalid drop simply has no
                    // effect.
                    return;
                }
            }

            //20240227
            if (cycleItemModel.StepParamValue1 != item.Index.ToString() && EditingStep != null)
            {
                // Compared as strings against the row's Index, so re-dropping on the current start
                // does not flag the step as edited.
                EditingStep.IsModified = true;
            }

            if (item.StepType == StepType.type.Cycle)
            {
                // A loop cannot start on another Cycle row, so the start is cleared rather than
                // pointed at a loop end.
                cycleItemModel.StepParamValue1 = string.Empty;
            }
            else
            {
                cycleItemModel.StepParamValue1 = item.Index.ToString(); //用判断后的item，保证start跳转位置为cut非cycle
            }
        }

        /// <summary>
        /// 当修改步次后调用
        /// </summary>
        public void CheckAndResetAllCycleStartStep()
        {
            // Copied to a list first so the loop works over a fixed snapshot of the Cycle steps.
            var cycleSteps = StepItemList.Where(item => item.StepType == StepType.type.Cycle).ToList();
            foreach (var item in cycleSteps)
            {
                int cycleStart;
                // This pass reads and writes StepParamValueBase1, not StepParamValue1 used by the
                // drag corrections above.
                if (int.TryParse(item.StepParamValueBase1.ValueStr, out cycleStart))
                {
                    // After rows move, a start that is now at or after its own loop row is
                    // invalid; e.g. a loop at row 5 whose start reads 7 is cleared.
                    if (cycleStart >= item.Index)
                    {
                        item.StepParamValueBase1.Value = string.Empty;
                    }
                    else if (cycleStart <= 0)
                    {
                        // Row indexes stored here start above zero, so a start of 0 or below is
                        // also cleared.
                        item.StepParamValueBase1.Value = string.Empty;
                    }
                }
                else
                {
                    // A start that is empty or not an integer is normalized to an empty string.
                    item.StepParamValueBase1.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// if分支中的Goto处理
        /// </summary>
        public void CorrectIfGotoStep(int index, StepItemModel9s ifItemModel)
        {
            // Same bounds and if-branch-to-parent mapping as the loop correction, so the goto
            // target is always a top-level step.
            if (index > StepItemList.Count - 1 || index < 0) return;

            var item = StepItemList[index];
            if (item.IsIfItem)
            {
                item = StepItemList[index].ParentItem;
            }

            // goto被拖动到if分支中
            if (item == ifItemModel.ParentItem) return;

            string gotoStr = string.Empty;
            // 紧接着if语句
            if (item.Index == ifItemModel.ParentItem.Index + 1)
            {
                gotoStr = ConditionStep.jumpType.Next.ToString();
            }
            // 最后一个
            else if (item.Index == StepItemList.Last().Index)
            {
                gotoStr = ConditionStep.jumpType.STOP.ToString();
            }
            // 正常情况
            else
            {
                gotoStr = item.Index.ToString();
            }

            //20240227
            if (ifItemModel.GotoStepIndex != gotoStr && EditingStep != null)
            {
                // The modified flag compares against the branch's own goto before it is
                // overwritten below.
                EditingStep.IsModified = true;
            }

            //包括嵌套的if分支中
            if (ifItemModel.ListChlidIfCnd != null && ifItemModel.ListChlidIfCnd.Count > 0)
            {
                // When the branch carries nested child conditions, the last one receives the same
                // goto as the branch itself.
                ifItemModel.ListChlidIfCnd.Last().GotoStepIndex = gotoStr;
            }

            //20241205 size和子节点都直接赋值到本身节点上 取消了将使用结束值的判断
            ifItemModel.GotoStepIndex = gotoStr;
        }

        /// <summary>
        /// 插入步次
        /// </summary>
        /// <param name="tt"></param>
        /// <param name="nIndex"></param>
        public void InsertStepItem(FlowChartStepType tt, int nIndex)
        {
            // Any exception during insertion is caught and logged, so a failed insert leaves no
            // dialog and only a log entry.
            try
            {
                // nIndex equal to Count passes this check. The step path then starts from the
                // last row, so a drop after the end inserts after it.
                if (StepItemList == null || StepItemList.Count < nIndex)
                {
                    // Returning here leaves SelectedStepItem untouched; past this point it is
                    // cleared before a new selection is chosen.
                    return;
                }
                SelectedStepItem = null;

                // Flow chart types below 30 are cast straight to StepType.type and inserted as
                // ordinary steps, while If is handled by its own branch; any other value does
                // nothing.
                if ((int)tt < 30)
                {
                    if (nIndex > 0)
                    {
                        // Walks back from the drop position to the nearest row that is not an
                        // if-branch, since an ordinary step is placed relative to a top-level
                        // step. Example: 5 rows, nIndex 5, rows 3 and 4 are branches: i starts at
                        // min(5, 4) = 4 and stops at row 2.
                        for (int i = Math.Min(nIndex, StepItemList.Count - 1); i >= 0; i--)
                        {
                            StepItemModel9s item = StepItemList[i];
                            if (!item.IsIfItem)
                            {
                                SelectedStepItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A drop at position 0 selects the first row, which holds the start marker
                        // of the chart.
                        SelectedStepItem = StepItemList.First();
                    }

                    if (SelectedStepItem == null)
                    {
                        // If every row from the drop point back is an if-branch, nothing is
                        // selected and no step is inserted.
                        return;
                    }
                    // The single-argument overload is called only after SelectedStepItem has been
                    // set, which is the anchor it is given for the insertion.
                    InsertStepItem((StepType.type)tt);
                }
                else if (tt == FlowChartStepType.If)
                {
                    if (StepItemList.Count > nIndex - 1)
                    {
                        // For an if condition the anchor is the row just above the drop position.
                        SelectedStepItem = StepItemList[nIndex - 1];
                    }
                    else
                    {
                        return;
                    }
                    // An if condition cannot follow a loop end, a Cycle, an if end or the
                    // whole-condition row, so a drop after any of these is ignored.
                    if (SelectedStepItem.StepType == StepType.type.LoopEnd ||
                         SelectedStepItem.StepType == StepType.type.Cycle|| 
                         SelectedStepItem.StepType == StepType.type.IFEnd ||
                         SelectedStepItem.StepType == StepType.type.wholecondition 
                            )
                    {
                        return;
                    }
                    // InsertIfCnd takes no position; it relies on SelectedStepItem set just above.
                    InsertIfCnd();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 刷新错误提示
        /// </summary>
        public void RefreshErrorTip()
        {
            try
            {
                // All error text is cleared first, including on branch rows and their child
                // conditions, so a null ErrorList still leaves every row without an error tip.
                foreach (var item in StepItemList)
                {
                    item.StepErrorInfo = null;
                    item.IfItems?.ForEach(ifitem => ifitem.StepErrorInfo = null);
                    item.ListChlidIfCnd?.ForEach(ifitem => ifitem.StepErrorInfo = null);
                }

                if (ErrorList == null) return;

                //if错误
                string strError = string.Empty;

                // 20241205 兼容性提示改为单独处理
                string strCompatibility = "";

                // Ranges default to zero when there is no channel, so the range hints then read as
                // zero.
                int auxVoltRange = 0, auxTempRange = 0;
                double voltRange = 0;
                // Only the first channel and its first auxiliary channel supply the ranges for all
                // hints.
                Channel channel = ChannelList?.First().Channel;
                if (channel != null)
                {
                    Channel auxChl = channel.ListAuxChl.Any() ? channel.ListAuxChl.First() : null;
                    auxVoltRange = (int)(auxChl?.VoltRange ?? 0);
                    auxTempRange = (int)(auxChl?.TempRange ?? 0);
                    // The channel voltage range is converted to its base value in volts before
                    // being formatted for display.
                    voltRange = SystemUnit.ToBaseValue(channel.VoltRange, Unit.UnitIndex.V);
                }
                var currRange = Unit.GetCurrRange(CurrRange);

                string currStr = SysConfig.SysUnit.GetUnitStr(Unit.type.Curr);
                // The plain range strings show the full range; the HL variants scale it by the
                // protection percentage PrtRange. Example: a 5 V range with PrtRange 110 shows 5 *
                // 110 / 100 = 5.5 V.
                string currRangeStr = "(" + SysConfig.SysUnit.ToDisplayCurrStr(currRange.ToString(), CurrRange, true) + currStr + ")"; //支路的电流量程
                string currRangeStrHL = "(" + SysConfig.SysUnit.ToDisplayCurrStr((currRange * SysConfig.sysSet.PrtRange / 100d).ToString(), CurrRange, true) + currStr + ")";
                string voltStr = SysConfig.SysUnit.GetUnitStr(Unit.type.Volt); //支路的电压量程
                string voltRangeStr = "(" + SysConfig.SysUnit.ToDisplayVoltStr(voltRange.ToString(), true) + voltStr + ")";
                string voltRangeStrHL = "(" + SysConfig.SysUnit.ToDisplayVoltStr((voltRange * SysConfig.sysSet.PrtRange / 100d).ToString(), true) + voltStr + ")";

                string auxVoltRangeStr = "(" + SysConfig.SysUnit.ToDisplayVoltStr(auxVoltRange.ToString(), true) + voltStr + ")";
                string auxVoltRangeStrHL = "(" + SysConfig.SysUnit.ToDisplayVoltStr((auxVoltRange * SysConfig.sysSet.PrtRange / 100d).ToString(), true) + voltStr + ")";

                string tempStr = SysConfig.SysUnit.GetUnitStr(Unit.type.Temp);
                string auxTempRangeHL = "(" + SysConfig.SysUnit.ToDisplayTempStr(auxTempRange.ToString(), true) + tempStr + ")";
                string auxTempRangeStrHL = "(" + SysConfig.SysUnit.ToDisplayTempStr((auxTempRange * SysConfig.sysSet.PrtRange / 100d).ToString(), true) + tempStr + ")";
                // Each error is routed by kind: if-condition errors go to a branch row,
                // single-condition errors go to their step row, compatibility errors and all
                // others are collected for the whole-condition row.
                foreach (var err in ErrorList)
                {
                    if (err.ParamType == Resource.ifCnd)
                    {
                        // A non-numeric StepIndex parses to 0 and the error is then dropped by the
                        // check below, as is a CutoffIndex of 0 or less.
                        int.TryParse(err.StepIndex, out var stepid);
                        var condIndex = err.CutoffIndex;
                        if (stepid > 0&&condIndex>0)
                        {
                            var stepItem = StepItemList.Where(item => item.Index == stepid).FirstOrDefault();
                            if (stepItem != null)
                            {
                                // CutoffIndex counts branches together with their nested child
                                // conditions in order. Example: branch A with 2 children and
                                // branch B: A brings j to 3, so condIndex 1 to 3 lands on A and 4
                                // lands on B; a child's error is shown on its parent branch.
                                int j = 0;//用于累加分支数
                                foreach (var subitem in stepItem.IfItems)
                                {
                                    j++;
                                    if(subitem.ListChlidIfCnd!=null) { j += subitem.ListChlidIfCnd.Count; }
                                    if (j >= condIndex)
                                    {
                                        
                                        // Messages on one row are joined with newlines, with no
                                        // leading newline for the first one.
                                        if (string.IsNullOrEmpty(subitem.StepErrorInfo))
                                        {
                                            subitem.StepErrorInfo += string.Format("{0}", err.ErrorMsg);
                                            break;
                                        }
                                        else
                                        {
                                            subitem.StepErrorInfo += string.Format("\n{0}", err.ErrorMsg);
                                            break;
                                        }
                                        
                                    }
                                }
                               

                            }
                        }
                    }
                    else if (err.ParamType == Resource.singleCnd)
                    {
                        // Single-condition errors match the step by comparing Index as text with
                        // StepIndex.
                        var stepItem = StepItemList.Where(item => item.Index.ToString() == err.StepIndex).FirstOrDefault();
                        if (stepItem != null)
                        {
                            string errMsg = err.ErrorMsg;
                            // The range hint appended depends on which resource message the error
                            // carries; the first group whose list contains the message decides the
                            // suffix.
                            if (errMsg == Resource.currCutoffOutofRange || errMsg == Resource.currLimitOutofRange || errMsg == Resource.currLOutofRange ||
                                errMsg == Resource.currRecordOutofRange || errMsg == Resource.currCutoffTooSmall || errMsg == Resource.currLimitTooSmall || errMsg == Resource.CurrRecordTooSmall)
                            {
                                errMsg = errMsg + currRangeStr;
                            }
                            else if (errMsg == Resource.currHOutofRange || errMsg == Resource.currLOutofRange)
                            {
                                errMsg = errMsg + currRangeStrHL;
                            }
                            else if (errMsg == Resource.dvCutoffOutofRange ||
                                errMsg == Resource.voltCutoffOutofRange || errMsg == Resource.pulseVoltHOutofRange ||
                                errMsg == Resource.pulseVoltLOutofRange || errMsg == Resource.voltLimitOutofRange ||
                                errMsg == Resource.voltRecordOutofRange || errMsg == Resource.dvCutoffTooSmall ||
                                errMsg == Resource.voltCutoffTooSmall || errMsg == Resource.voltLimitTooSmall || errMsg == Resource.VoltRecordTooSmall)
                            {
                                errMsg = errMsg + voltRangeStr;
                            }
                            else if (errMsg == Resource.voltHOutofRange || errMsg == Resource.voltLOutofRange)
                            {
                                errMsg = errMsg + voltRangeStrHL;
                            }
                            else if (errMsg == Resource.maxViOutofRange || errMsg == Resource.minViOutofRange ||
                            errMsg == Resource.singleVoltLimitOutofRange || errMsg == Resource.auxVoltRecordTooSmall ||
                             errMsg == Resource.maxViTooSmall || errMsg == Resource.minViTooSmall || errMsg == Resource.singleVoltLimitTooSmall)
                            {
                                errMsg = errMsg + auxVoltRangeStr;
                            }
                            else if (errMsg == Resource.auxVoltHOutofRange || errMsg == Resource.auxVoltLOutofRange)
                            {
                                errMsg = errMsg + auxVoltRangeStrHL;
                            }
                            else if (errMsg == Resource.maxTiOutofRange || errMsg == Resource.minTiOutofRange ||
                            errMsg == Resource.auxTempRecordTooSmall || errMsg == Resource.maxTiTooSmall || errMsg == Resource.minTiTooSmall)
                            {
                                errMsg = errMsg + auxTempRangeHL;
                            }
                            else if (errMsg == Resource.tempContinueHOutofRange || errMsg == Resource.tempContinueLOutofRange ||
                            errMsg == Resource.auxTempHOutofRange || errMsg == Resource.auxTempLOutofRange)
                            {
                                errMsg = errMsg + auxTempRangeStrHL;
                            }
                            else if (errMsg == Resource.powLimitOutofRange || errMsg == Resource.powLimitTooSmall)
                            {
                                // Power limits depend on both current and voltage, so both
                                // full-range hints are appended.
                                errMsg = errMsg + currRangeStr + voltRangeStr;
                            }
                            if (string.IsNullOrEmpty(stepItem.StepErrorInfo))
                            {
                                stepItem.StepErrorInfo += string.Format("{0}", errMsg);
                            }
                            else
                            {
                                stepItem.StepErrorInfo += string.Format("\n{0}", errMsg);
                            }
                        }
                    }
                    else if(err.IsCompatibility)
                    {
                        if (string.IsNullOrEmpty(strCompatibility))
                        {
                            strCompatibility += string.Format("{0}", err.ErrorMsg);
                        }
                        else
                        {
                            strCompatibility += string.Format("\n{0}", err.ErrorMsg);
                        }
                    }
                    else
                    {
                        // Errors that belong to no step are gathered into one newline-separated
                        // block.
                        if (string.IsNullOrEmpty(strError))
                        {
                            strError += string.Format("{0}", err.ErrorMsg);
                        }
                        else
                        {
                            strError += string.Format("\n{0}", err.ErrorMsg);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strError)|| !string.IsNullOrEmpty(strCompatibility))
                {
                    // Gathered whole-condition and compatibility errors appear only on the first
                    // whole-condition row; if the list has none, they are not shown anywhere.
                    var item = StepItemList.Where(e => e.StepType == StepType.type.wholecondition).FirstOrDefault();
                    if (item != null)
                    {
                        if (!string.IsNullOrEmpty(strError))
                        {
                            if (string.IsNullOrEmpty(item.StepErrorInfo))
                            {
                                // Each block gets its heading line first, then its messages on the
                                // following lines, appended after any error already on that row.
                                item.StepErrorInfo += string.Format("{0}:", Resource.wholeCnd);
                            }
                            else
                            {
                                item.StepErrorInfo += string.Format("\n{0}:", Resource.wholeCnd);
                            }

                            item.StepErrorInfo += string.Format("\n{0}", strError);
                        }
                        // 20241205 兼容性错误单独处理
                        if (!string.IsNullOrEmpty(strCompatibility))
                        {
                            if (string.IsNullOrEmpty(item.StepErrorInfo))
                            {
                                item.StepErrorInfo += string.Format("{0}:", Resource.Compatibility);
                            }
                            else
                            {
                                item.StepErrorInfo += string.Format("\n{0}:", Resource.Compatibility);
                            }
                            item.StepErrorInfo += string.Format("\n{0}", strCompatibility);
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
        /// 查看步次属性
        /// </summary>
        /// <param name="itemStep"></param>
        public void ShowStepItemAttribute(StepItemModel9s itemStep)
        {
            // If-branches open the condition dialog, while every other step opens the parameter
            // dialog.
            if (itemStep.IsIfItem)
            {
                var ifStepList = new List<StepItemModel9s>();
                //将if步次恢复一层
                ResetFormStepItemList(itemStep.DeepClone(), 1, ifStepList);
                var parent = itemStep.ParentItem;
                // Both positions are taken before the dialog so the edited branch can be put back
                // in the same place in the parent and in the row list.
                int currIndex = StepItemList.IndexOf(itemStep);
                int ifIndex = parent.IfItems.IndexOf(itemStep);

                var winIfSet = new WinFlowIfParamSet9s(ifStepList, this);
                winIfSet.CurrChl = CurrentChannel;

                bool? dialogResult = winIfSet.ShowDialog();
                if (dialogResult != null && dialogResult == true)
                {
                    // Every row returned by the dialog is reattached to the original parent step.
                    foreach (var ifWinItem in winIfSet.IfStepList)
                    {
                        ifWinItem.ParentItem = parent;
                    }
                    // The first returned row becomes the branch and the rest become its nested
                    // child conditions.
                    var newIf = winIfSet.IfStepList.First();
                    //if包含全条件存在
                    var subConditIfStepList = winIfSet.IfStepList.Skip(1).ToList();
                    newIf.ListChlidIfCnd = subConditIfStepList;

                    parent.IfItems.RemoveAt(ifIndex);
                    parent.IfItems.Insert(ifIndex, newIf);

                    StepItemList.RemoveAt(currIndex);
                    StepItemList.Insert(currIndex, newIf);
                    newIf.SetDisplayString();
                    //设置为已编辑状态
                    if (EditingStep != null)
                    {
                        EditingStep.IsModified = true;
                    }
                }
                // Errors are checked again even when the dialog is cancelled.
                CheckStepErrorList();
            }
            else
            {
                // If-branches are left out of a multiple selection, since they use the other
                // dialog.
                var selItems = GetSelectedStepItems()
                    .Where(item => !item.IsIfItem)
                    .ToList();
                var winParamSet = new WinFlowStepParamSet9s(StepItemList);
                winParamSet.DicVarTypeItem = this._dicVarTypeItem;
                winParamSet.IsReadOnly = isReadOnly;
                winParamSet.CurrRange = CurrRange;
                winParamSet.CurrRangeList = CurrRangeList;
                winParamSet.VoltRange = ((int)VoltRange);
                // With more than one step selected, the dialog edits a blank placeholder step
                // whose shared fields are applied to all selected steps.
                if (selItems.Count > 1)
                {
                    //复制功能，输入所有的选择项，批量处理公共字段【备注、结束条件、保护条件的单条件设置】
                    winParamSet.SelectedStepList = selItems;
                    winParamSet.CurrentStep = new StepItemModel9s(StepType.type.None, false);
                }
                else
                {
                    winParamSet.CurrentStep = itemStep;
                }

                // The dialog result is not read: the step is marked modified and every refresh
                // below runs after any close.
                winParamSet.ShowDialog();

                //设置为已编辑状态
                if (EditingStep != null)
                {
                    EditingStep.IsModified = true;
                }

                //当用户在此界面中修改了如：电流/电压量程,电流范围，都需要刷新图表
                //20240227
                OnMultiCapDataChanged();

                // Display text is rebuilt for every row, since a batch edit or a range change can
                // affect rows other than the clicked one.
                foreach (var item in StepItemList)
                {
                    item.SetDisplayString();
                }

                //在修改步次参数后，检查错误
                CheckStepErrorList();
                ResetStepItemControlsWidth?.Invoke(this, null);
                RefreshChildArea(null);

                //20240110 记录变化，用于ctrl+z响应
                undoManager.RecordStatus();// 记录操作前的状态
            }
        }

        /// <summary>
        /// 拖动循环开始标记折线
        /// </summary>
        public void CycleStepItemArrowMouseMove(StepItemModel9s cycleStep, Point mousePoint)
        {
            // Called on each mouse move while a loop's start arrow is dragged; it updates the
            // stored start and redraws the arrow, logging any exception.
            try
            {
                var newCycleArea = new Dictionary<int, List<int>>();
                int currIndex = StepItemList.IndexOf(cycleStep);

                Point newMousePoint = new Point(mousePoint.X, mousePoint.Y);

                // The upper bound is the vertical middle of the first row, which holds the scan
                // start marker and cannot be dragged.
                double scanFlagY = StepItemList[0].Area.Y + StepItemList[0].Area.Height / 2;
                //scanFlag也不会拖动，那么最大位置就是scanFlag所在
                double cycleFlagY = cycleStep.Area.Y;
                // The pointer is clamped between that marker and the top of the loop's own row,
                // since a loop may only jump backwards.
                if (newMousePoint.Y > cycleFlagY)
                {
                    newMousePoint.Y = cycleFlagY;
                }

                if (newMousePoint.Y < scanFlagY)
                {
                    newMousePoint.Y = scanFlagY;
                }

                //先计算bookmark指向的位置
                int destIndex = GetGotoIndex(newMousePoint);
                //Cycle自己指向自己，就取消
                var destStep = StepItemList[destIndex];
                // Pointing at the loop itself or at another Cycle row clears the start, so the
                // loop has no jump target.
                if (destIndex == currIndex || destStep.StepType == StepType.type.Cycle)
                {
                    //20240227
                    if (!string.IsNullOrWhiteSpace(cycleStep.StepParamValue1) && EditingStep != null)
                    {
                        EditingStep.IsModified = true;
                    }
                    cycleStep.StepParamValue1 = string.Empty;
                }
                else
                {
                    int subIndex = 0;
                    if (destStep.IsIfItem)
                    {
                        // A branch row is mapped to its parent if step, and subIndex keeps how far
                        // below the parent row the pointer was so the loop area can still be
                        // computed from inside the if box.
                        destStep = StepItemList[destIndex].ParentItem;
                        subIndex = destIndex - StepItemList.IndexOf(destStep);
                    }
                    //20240227
                    if (cycleStep.StepParamValue1 != destStep.Index.ToString() && EditingStep != null)
                    {
                        EditingStep.IsModified = true;
                    }
                    cycleStep.StepParamValue1 = destStep.Index.ToString();
                    //if里面的会返回if框外侧节点记录
                    GetCycleContainsStepIndex(cycleStep, currIndex, newCycleArea, subIndex);
                }

                // The arrow width is recalculated only when a loop area was computed for this row;
                // a cleared start keeps the previous width.
                if (newCycleArea != null && newCycleArea.Count > 0 && newCycleArea.ContainsKey(currIndex))
                {
                    CalcCycleArrowLineWidth(cycleStep, newCycleArea[currIndex]);
                }

                // The arrow is a polyline: out from the middle of the right edge, across to a
                // vertical run, up to the pointer height, then in toward the target.
                List<Point> newPoints = new List<Point>();
                //由循环右侧到mousePopint
                newPoints.Add(new Point(cycleStep.Area.Right, cycleStep.Area.Y + cycleStep.Area.Height / 2));
                // The vertical run lies at the larger of center plus ArrowLineWidth and 30 past
                // the right edge. Example: X 100, Width 200, ArrowLineWidth 50: max(250, 330) =
                // 330.
                newPoints.Add(new Point(Math.Max(cycleStep.Area.X + cycleStep.Area.Width / 2 + cycleStep.ArrowLineWidth, cycleStep.Area.X + cycleStep.Area.Width + 30), cycleStep.Area.Y + cycleStep.Area.Height / 2));
                newPoints.Add(new Point(Math.Max(cycleStep.Area.X + cycleStep.Area.Width / 2 + cycleStep.ArrowLineWidth, cycleStep.Area.X + cycleStep.Area.Width + 30), newMousePoint.Y));

                //如果目标循环范围很大，要指向循环框的上面
                if (newCycleArea != null && newCycleArea.Count > 0 && newCycleArea.ContainsKey(currIndex) && newCycleArea[currIndex].Count > 0)
                {
                    // When the loop encloses steps, the arrow ends at the right edge of the first
                    // enclosed step as measured from the loop's center, pointing at the top of the
                    // loop box.
                    var cycleAreaFirstStep = StepItemList[newCycleArea[currIndex][0]];
                    //指向循环框的上表面，下面图形会比较奇怪
                    newPoints.Add(new Point(cycleStep.Area.X + cycleStep.Area.Width / 2 + cycleAreaFirstStep.Area.Width / 2, newMousePoint.Y));
                }
                else
                {
                    // Otherwise it stops short of the vertical run; with the same numbers max(230,
                    // 315) = 315.
                    newPoints.Add(new Point(Math.Max(cycleStep.Area.X + cycleStep.Area.Width / 2 + cycleStep.ArrowLineWidth - 20, cycleStep.Area.X + cycleStep.Area.Width + 15), newMousePoint.Y));
                }

                // The new points are assigned first, and the conversion call after it works from
                // them.
                cycleStep.FlowChartCanvasArrowPosints = newPoints;
                cycleStep.FlowChartCanvasArrowPosintsConvertArrowPosints();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion 方法
    }
}
