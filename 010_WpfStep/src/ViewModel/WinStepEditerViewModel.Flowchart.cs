/*
 * Lays out the step editor's flowchart: it stacks the step boxes vertically, builds connector
 * lines and side arrows for loop and conditional jumps, and maps pointer positions to insert or
 * jump targets. RefreshChildArea either runs the layout at once or, while loading or with 30 or
 * more steps, delays it with a one-second timer that restarts on each call and then runs it on a
 * background thread. The layout walks StepItemList in order, sets each item's Area and
 * LinePosints, and collects index lists into two dictionaries keyed by list position.
 * RefreshCycleArrowPosints and RefreshIfArrowPosints then turn those lists into ArrowPosints
 * polylines, widening each arrow past the boxes it passes. RefreshAllArrowPosints rebuilds only
 * the arrows from existing Areas, so it relies on an earlier layout, while
 * RefreshFlowChartStepItems separately rebuilds the palette of step types that can be inserted.
 */
using Common;
using Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using WpfCommon;
using WpfCommon.Models.Step;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel
    {
        /// <summary>
        /// 给If嵌套赋值用的
        /// </summary>
        /// <param name="item"></param>
        /// <param name="nIndex"></param>
        /// <param name="listItem"></param>
        public void ResetFlowchartStepItemList(StepItemModel item, ref int nIndex, int nCount, List<StepItemModel> listItem)
        {
            try
            {
                // Only a conditional that opens an else-if chain gathers children; any other item
                // goes to listItem unchanged. The children are read from StepItemList, so nIndex
                // and nCount must be positions in StepItemList, not in listItem.
                if (item.StepType == Common.StepType.type.If && item.IsIfItem &&
                    item.ExecuteType != null && item.ExecuteType == Common.ConditionStep.jumpType.IfElseIf)
                {
                    // The scan stops at the first item that is not an If item of the same
                    // IfItemType. It also stops after adding the first item whose ExecuteType is
                    // not IfElseIf, because that item closes the chain. Example: with nIndex 4,
                    // positions 5 (IfElseIf) and 6 (Execute_Continue) are added, and the scan
                    // stops at 6.
                    for (int i = nIndex + 1; i < nCount; i++)
                    {
                        var tempItem = StepItemList[i];
                        if (tempItem.StepType != Common.StepType.type.If || !tempItem.IsIfItem || tempItem.IfItemType != item.IfItemType)
                        {
                            break;
                        }
                        // The closing item is added before the check below, so it belongs to the
                        // group.
                        item.ListChlidIfCnd.Add(tempItem);
                        if (tempItem.ExecuteType == null || tempItem.ExecuteType != Common.ConditionStep.jumpType.IfElseIf)
                        {
                            break;
                        }
                    }
                    item.SetDisplayString();
                    listItem.Add(item);
                    // Moves the caller's index past the absorbed children so its loop does not
                    // handle them again. In the example, 4 + 2 = 6, and the caller's own increment
                    // then moves on to 7.
                    nIndex = nIndex + item.ListChlidIfCnd.Count;
                }
                else
                {
                    listItem.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so listItem may end up without this item.
                LogFile.LogErr(ex.ToString());
            }
        }

        public void RefreshFlowChartStepItems()
        {
            try
            {
                // Only step types whose enum name matches a FlowChartStepType name reach the
                // palette; the others are dropped silently.
                List<FlowChartStepType> listNameType = new List<FlowChartStepType>();
                if (FlowChartStepItems == null) FlowChartStepItems = new ThreadSafeObservableCollection<StepTypeBoxData>();

                foreach (Common.StepType.type type in StepTypes)
                {
                    FlowChartStepType flowChartStepType;
                    if (Enum.TryParse(type.ToString(), out flowChartStepType))
                    {
                        listNameType.Add(flowChartStepType);
                    }
                }
                // If is always offered, while IfDbc and IfSmbus are added only in professional
                // mode, and each is added at most once.
                if (!listNameType.Contains(FlowChartStepType.If))
                {
                    listNameType.Add(FlowChartStepType.If);
                }
                if (IsProfessionalMode)
                {
                    if (!listNameType.Contains(FlowChartStepType.IfDbc))
                    {
                        listNameType.Add(FlowChartStepType.IfDbc);
                    }

                    if (!listNameType.Contains(FlowChartStepType.IfSmbus))
                    {
                        listNameType.Add(FlowChartStepType.IfSmbus);
                    }
                }
                // Existing slots are overwritten in place and the surplus is trimmed afterwards,
                // rather than clearing the collection. Each slot gets a new StepTypeBoxData.
                int nIndex = 0;
                foreach (FlowChartStepType type in listNameType)
                {
                    if (FlowChartStepItems.Count > nIndex)
                    {
                        FlowChartStepItems[nIndex] = new StepTypeBoxData(type);
                    }
                    else
                    {
                        FlowChartStepItems.Add(new StepTypeBoxData(type));
                    }
                    nIndex++;
                }
                // Trims from the end until the count equals the number of palette types just
                // written.
                while (FlowChartStepItems.Count > nIndex)
                {
                    FlowChartStepItems.RemoveAt(FlowChartStepItems.Count - 1);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void RefreshChildArea(ItemsControl ctrl = null)
        {
            try
            {
                // Large or loading lists are debounced, because a full layout touches every item
                // and may call the dispatcher.
                if (IsLoading || StepItemList.Count >= 30)
                {
                    // The timer is created once and reused until it fires, and each later call
                    // restarts the countdown. A burst of calls within one second therefore gives
                    // one layout, using the ctrl captured by the call that created the timer.
                    if (_timerRefreshChildArea == null)
                    {
                        _timerRefreshChildArea = new Timer(1000);
                        _timerRefreshChildArea.AutoReset = false;
                        _timerRefreshChildArea.Elapsed += (o, e) =>
                       {
                           // The handler disposes the timer and clears the field so the next call
                           // creates a fresh one. The layout then runs on a new background thread,
                           // not on the timer's thread.
                           _timerRefreshChildArea?.Stop();
                           _timerRefreshChildArea?.Close();
                           _timerRefreshChildArea = null;
                           System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(RefreshChildAreaThread));
                           t.IsBackground = true;
                           t.Start(ctrl);
                       };
                    }
                    _timerRefreshChildArea.Stop();
                    _timerRefreshChildArea.Start();
                }
                else
                {
                    // For short lists outside loading, the layout runs synchronously on the
                    // calling thread.
                    RefreshChildAreaThread(ctrl);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void RefreshChildAreaThread(object obj)
        {
            try
            {
                ItemsControl ctrl = obj as ItemsControl;
                LogFile.LogDebug("RefreshChildArea");
                if (StepItemList == null) return;
                // The first box's top starts 5 units above FlowChartMargin.
                double dMargin = FlowChartMargin - 5;
                // ActualWidth is read through the control's Dispatcher because this method can run
                // on a background thread.
                double dCtrlWidth = ctrl != null ? ctrl.Dispatcher.Invoke(() => ctrl.ActualWidth) : 0;

                int nCount = StepItemList.Count;
                Dictionary<int, List<int>> dicCycleIndexs = new Dictionary<int, List<int>>();
                Dictionary<int, Tuple<bool, List<int>>> dicGotoIndexs = new Dictionary<int, Tuple<bool, List<int>>>();

                for (int i = 0; i < nCount; i++)
                {
                    StepItemModel item = StepItemList[i];

                    // Items in FlowDragExceptStepItemList keep their current Area, add no height
                    // to the stack and get no arrow entries.
                    if (FlowDragExceptStepItemList.Count > 0 && FlowDragExceptStepItemList.Contains(item))
                    {
                        continue;
                    }
                    if (ctrl != null)
                    {
                        // With a control, each box is centred horizontally. For example, width 400
                        // and box 200 give X 100. Without a control, the existing X is kept.
                        item.Area = new Rect((dCtrlWidth - item.Area.Width) / 2, dMargin, item.Area.Width, item.Area.Height);
                    }
                    else
                    {
                        item.Area = new Rect(item.Area.X, dMargin, item.Area.Width, item.Area.Height);
                    }

                    // The connector runs from the middle of the gap above (y = -FlowChartMargin)
                    // down to the box's top edge, in box-local coordinates at the horizontal
                    // centre. Zero-width boxes get no connector.
                    item.LinePosints = new List<Point>();
                    if ((int)item.Area.Width > 0)
                    {
                        item.LinePosints.Add(new Point(item.Area.Width / 2, -FlowChartMargin));
                        item.LinePosints.Add(new Point(item.Area.Width / 2, 0));
                    }
                    // Only index lists are collected here. Arrow geometry is computed after the
                    // loop, once every Area below a jump target is final.
                    GetCycleContainsStepIndex(item, i, dicCycleIndexs);
                    GetIfContainsStepIndex(item, i, dicGotoIndexs);

                    // The next top is this bottom plus the gap. For example, margin 20, top 15 and
                    // height 40 put the next top at 75.
                    dMargin = dMargin + item.Area.Height;
                    dMargin = dMargin + FlowChartMargin;
                }

                if (dicCycleIndexs != null && dicCycleIndexs.Count > 0)
                {
                    RefreshCycleArrowPosints(dicCycleIndexs);
                }
                if (dicGotoIndexs != null && dicGotoIndexs.Count > 0)
                {
                    RefreshIfArrowPosints(dicGotoIndexs);
                }

                RefreshFlowRecordWidth();
                return;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return;
            }
            finally
            {
                // Raised in every case, whether the layout completed, returned early or threw. It
                // may run on the background thread.
                ChildAreaRefreshFinishedEvent?.Invoke(this, null);
            }
        }

        public double GetFlowChatBaseHeight()
        {
            try
            {
                if (StepItemList == null || !StepItemList.Any()) return 0;
                // The lowest box bottom plus 40 of padding; an empty or null list gives 0.
                double dMax = StepItemList.Max(item => item.Area.Bottom);
                return dMax + 40;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return 0;
            }
        }

        public double GetFlowChatBaseWidth()
        {
            try
            {
                if (StepItemList == null || !StepItemList.Any()) return 0;
                List<double> list = new List<double>();
                foreach (StepItemModel item in StepItemList)
                {
                    // Each row's width is the box width plus twice the larger of the error tip
                    // width (only when error text exists) and the arrow lane width. For example,
                    // box 200 with ArrowLineWidth 150 gives 500, and the result is the widest row
                    // plus 40.
                    double dis = item.Area.Width;
                    double dTempMax = 0;
                    if (!string.IsNullOrEmpty(item.StepErrorInfo))
                    {
                        dTempMax = 2 * item.ErrorTipWidth;
                    }
                    if (2 * item.ArrowLineWidth > dTempMax)
                    {
                        dTempMax = 2 * item.ArrowLineWidth;
                    }
                    dis += dTempMax;
                    list.Add(dis);
                }

                double dMax = list.Max();
                return dMax + 40;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds arrows from the current Areas without moving boxes or resetting connectors.
        /// Unlike the layout, it also includes items excluded while dragging.
        /// </summary>
        public void RefreshAllArrowPosints()
        {
            try
            {
                if (StepItemList == null) return;

                int nCount = StepItemList.Count;
                Dictionary<int, List<int>> dicCycleIndexs = new Dictionary<int, List<int>>();
                Dictionary<int, Tuple<bool, List<int>>> dicGotoIndexs = new Dictionary<int, Tuple<bool, List<int>>>();

                for (int i = 0; i < nCount; i++)
                {
                    StepItemModel item = StepItemList[i];
                    if (item.StepType == Common.StepType.type.Cycle)
                    {
                        GetCycleContainsStepIndex(item, i, dicCycleIndexs);
                    }
                    if (item.StepType == Common.StepType.type.If && item.IsIfItem)
                    {
                        GetIfContainsStepIndex(item, i, dicGotoIndexs);
                    }
                }
                if (dicCycleIndexs != null && dicCycleIndexs.Count > 0)
                {
                    RefreshCycleArrowPosints(dicCycleIndexs);
                }
                if (dicGotoIndexs != null && dicGotoIndexs.Count > 0)
                {
                    RefreshIfArrowPosints(dicGotoIndexs);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 获取if中间包含的步骤索引
        /// </summary>
        /// <param name="ifItem"></param>
        /// <param name="nIndex"></param>
        /// <param name="dicGotoIndexs"></param>
        public void GetIfContainsStepIndex(StepItemModel ifItem, int nIndex, Dictionary<int, Tuple<bool, List<int>>> dicGotoIndexs)
        {
            // Fills dicGotoIndexs[nIndex] with a direction flag (true means backward) and the
            // positions the jump arrow passes, with the target's position first.
            try
            {
                if (ifItem.StepType != Common.StepType.type.If && !ifItem.IsIfItem)
                {
                    return;
                }
                // Arrow lists are cleared before the IfElseIf exit, so chain members other than
                // the closing one are left with no arrow.
                ifItem.ArrowPosints = new List<Point>();
                ifItem.FlowChartCanvasArrowPosints = new List<Point>();

                if (ifItem.ExecuteType != null && ifItem.ExecuteType == Common.ConditionStep.jumpType.IfElseIf)
                {
                    return;
                }
                // The lane starts at half the box width and is widened later by
                // CalcIfArrowLineWidth.
                ifItem.ArrowLineWidth = ifItem.Area.Width / 2;
                // The default entry has an empty list, and RefreshIfArrowPosints skips empty
                // entries. A None jump or an unresolved target therefore draws nothing.
                dicGotoIndexs[nIndex] = new Tuple<bool, List<int>>(true, new List<int>());
                int nGoto = 0;
                // A numeric GotoStepIndex is the target step's Index. Otherwise the target is
                // derived from ExecuteType.
                if (!int.TryParse(ifItem.GotoStepIndex, out nGoto))
                {
                    if (ifItem.ExecuteType != null && ifItem.ExecuteType == Common.ConditionStep.jumpType.None)
                    {
                        return;
                    }
                    if (ifItem.ExecuteType != null && ifItem.ExecuteType == Common.ConditionStep.jumpType.Execute_Continue)
                    {
                        // Continue lists only its own position, which makes RefreshIfArrowPosints
                        // draw the short hook instead of a jump.
                        dicGotoIndexs[nIndex].Item2.Add(nIndex);
                        return;
                    }
                    if (ifItem.ExecuteType != null && ifItem.ExecuteType == Common.ConditionStep.jumpType.Execute_Abort)
                    {
                        // Abort targets the step after the parent's Index; without a parent, nGoto
                        // stays 0.
                        if (ifItem.ParentItem != null)
                        {
                            nGoto = ifItem.ParentItem.Index + 1;
                        }
                    }
                    else if (ifItem.ExecuteType != null && ifItem.ExecuteType == Common.ConditionStep.jumpType.Execute_GoumpLabel)
                    {
                        // This jump type targets the Index of the last step.
                        nGoto = StepItemList.ToList().Last().Index;
                    }
                }

                // The target is the first non-If-child item with that Index. If none exists, the
                // default empty entry stays.
                int nGotoIndex = StepItemList.ToList().FindIndex(p => !p.IsIfItem && p.Index == nGoto);
                if (nGotoIndex == -1)
                {
                    return;
                }
                // A backward jump lists positions ascending from the target up to, but not
                // including, the if; for an if at 7 jumping to 3, the list is [3,4,5,6]. A forward
                // jump lists positions descending from the target down to, but not including, the
                // if; for an if at 2 jumping to 5, the list is [5,4,3].
                if (nGotoIndex < nIndex)
                {
                    List<int> listTemp = new List<int>();
                    for (int i = nGotoIndex; i < nIndex; i++)
                    {
                        listTemp.Add(i);
                    }
                    dicGotoIndexs[nIndex] = new Tuple<bool, List<int>>(true, listTemp);
                }
                else
                {
                    List<int> listTemp = new List<int>();
                    for (int i = nGotoIndex; i > nIndex; i--)
                    {
                        listTemp.Add(i);
                    }
                    dicGotoIndexs[nIndex] = new Tuple<bool, List<int>>(false, listTemp);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void RefreshIfArrowPosints(Dictionary<int, Tuple<bool, List<int>>> dicIfIndexs)
        {
            try
            {
                // Each entry counts how many positions in its span are themselves if entries in
                // the same direction, or any if entry when it jumps backward. Entries are then
                // drawn in ascending count, so inner arrows have their widths set before outer
                // ones read them. Example: the if at 4 jumps back to 3 with count 0, and the if at
                // 6 jumps back to 2 over position 4 with count 1, so 4 is drawn first and 6's lane
                // lies outside it.
                Dictionary<int, List<int>> dicIndexArrowLineCount = new Dictionary<int, List<int>>();
                List<int> listArrowLineCount = new List<int>();
                foreach (KeyValuePair<int, Tuple<bool, List<int>>> item in dicIfIndexs)
                {
                    if (item.Value.Item2.Count > 0)
                    {
                        int nArrowLineCount = 0;
                        foreach (int nGOTOIndex in item.Value.Item2)
                        {
                            if (dicIfIndexs.ContainsKey(nGOTOIndex))
                            {
                                if (dicIfIndexs[nGOTOIndex].Item1 == item.Value.Item1)
                                {
                                    ++nArrowLineCount;
                                }
                                else if (item.Value.Item1)
                                {
                                    ++nArrowLineCount;
                                }
                            }
                        }
                        if (!listArrowLineCount.Contains(nArrowLineCount))
                        {
                            listArrowLineCount.Add(nArrowLineCount);
                        }
                        if (!dicIndexArrowLineCount.ContainsKey(nArrowLineCount))
                        {
                            dicIndexArrowLineCount[nArrowLineCount] = new List<int>();
                        }
                        dicIndexArrowLineCount[nArrowLineCount].Add(item.Key);
                    }
                }
                listArrowLineCount.Sort();
                foreach (int nArrowLineCount in listArrowLineCount)
                {
                    if (dicIndexArrowLineCount.ContainsKey(nArrowLineCount))
                    {
                        foreach (int nIndex in dicIndexArrowLineCount[nArrowLineCount])
                        {
                            if (dicIfIndexs.ContainsKey(nIndex))
                            {
                                Tuple<bool, List<int>> tuple = dicIfIndexs[nIndex];
                                StepItemModel itemModel = StepItemList[nIndex];
                                CalcIfArrowLineWidth(itemModel, nIndex, dicIfIndexs);
                                itemModel.ArrowPosints = new List<Point>();
                                // Points are relative to the if box's top-left corner, and the
                                // arrow leaves its left edge at mid-height.
                                itemModel.ArrowPosints.Add(new Point(0, itemModel.Area.Height / 2));
                                // The arrow runs left to the lane x = W/2 - ArrowLineWidth, then
                                // to the target's mid-height, then right to the target's left
                                // edge, assuming centred boxes. Example: box W 200 at Y 100 with
                                // lane 120 gives x = -20. A target of W 160 at Y 20 with H 40
                                // gives y = -60, with the arrow ending at x = 20.
                                if (tuple != null && tuple.Item2.Count > 0 && tuple.Item2[0] != nIndex)
                                {
                                    StepItemModel itemModelIfGoto = StepItemList[tuple.Item2[0]];
                                    itemModel.ArrowPosints.Add(new Point(itemModel.Area.Width / 2 - itemModel.ArrowLineWidth, itemModel.Area.Height / 2));
                                    itemModel.ArrowPosints.Add(new Point(itemModel.Area.Width / 2 - itemModel.ArrowLineWidth, itemModelIfGoto.Area.Y - itemModel.Area.Y + itemModelIfGoto.Area.Height / 2));
                                    itemModel.ArrowPosints.Add(new Point(itemModel.Area.Width / 2 - itemModelIfGoto.Area.Width / 2, itemModelIfGoto.Area.Y - itemModel.Area.Y + itemModelIfGoto.Area.Height / 2));
                                }
                                else
                                {
                                    //指向底部
                                    itemModel.ArrowPosints.Add(new Point(-30, itemModel.Area.Height / 2));
                                    // The hook goes 30 left of the box, up to its top edge, then
                                    // right to x = -10.
                                    itemModel.ArrowPosints.Add(new Point(-30, 0));
                                    itemModel.ArrowPosints.Add(new Point(-10, 0));
                                }
                                // ArrowPosints must be complete before the canvas copy is made.
                                itemModel.ArrowPosintsConvertFlowChartCanvasArrowPosints();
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
        /// 获取循环中包含的步骤索引
        /// </summary>
        /// <param name="cycleItem"></param>
        /// <param name="nIndex"></param>
        /// <param name="dicCycleIndexs"></param>
        public void GetCycleContainsStepIndex(StepItemModel cycleItem, int nIndex, Dictionary<int, List<int>> dicCycleIndexs, int nIfIndex = 0)
        {
            try
            {
                if (cycleItem.StepType != Common.StepType.type.Cycle)
                {
                    return;
                }
                // Resets the lane to half the box width so repeated layouts start from the same
                // base.
                cycleItem.ArrowLineWidth = cycleItem.Area.Width / 2;
                int nCycleStart = 0;
                // StepParamValueBase1 holds the Index of the loop's first step. Unlike the if
                // lookup, any item with that Index matches, and an unresolved Index leaves no
                // entry, so no arrow is drawn.
                if (int.TryParse(cycleItem.StepParamValueBase1, out nCycleStart))
                {
                    int nCycleStartIndex = StepItemList.ToList().FindIndex(p => p.Index == nCycleStart);
                    if (nCycleStartIndex == -1)
                    {
                        return;
                    }
                    dicCycleIndexs[nIndex] = new List<int>();
                    int nStartIfIndex = nCycleStartIndex;
                    // A positive nIfIndex shifts the span start forward by that many positions;
                    // the default 0 leaves it unchanged.
                    if (nIfIndex > 0)
                    {
                        nStartIfIndex = nCycleStartIndex + nIfIndex;
                    }
                    // Positions run ascending from the loop start up to, but not including, the
                    // cycle. For example, start 2 and cycle 6 give [2,3,4,5]. A start at or after
                    // the cycle gives an empty list.
                    for (int i = nStartIfIndex; i < nIndex; i++)
                    {
                        dicCycleIndexs[nIndex].Add(i);
                    }
                }
                else
                {
                    // Without a parsable start the list is empty, and RefreshCycleArrowPosints
                    // still draws it as a hook, unlike an empty if entry.
                    dicCycleIndexs[nIndex] = new List<int>();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void RefreshCycleArrowPosints(Dictionary<int, List<int>> dicCycleIndexs)
        {
            try
            {
                if (dicCycleIndexs != null && dicCycleIndexs.Count > 0)
                {
                    // Entries are added in ascending position and a span holds only earlier
                    // positions, so any cycle inside a span has already had its lane widened when
                    // the outer cycle reads it.
                    foreach (KeyValuePair<int, List<int>> item in dicCycleIndexs)
                    {
                        StepItemModel itemCycle = StepItemList[item.Key];
                        CalcCycleArrowLineWidth(itemCycle, item.Value);

                        itemCycle.ArrowPosints = new List<Point>();

                        //指向下一步骤
                        if (item.Value.Count > 0)
                        {
                            // The loop-back arrow leaves the right edge at mid-height and runs out
                            // to the lane x = W/2 + ArrowLineWidth. It then runs to the start
                            // step's mid-height and back left to that step's right edge.
                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width, itemCycle.Area.Height / 2));
                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width / 2 + itemCycle.ArrowLineWidth, itemCycle.Area.Height / 2));
                            StepItemModel itemIfGoto = StepItemList[item.Value[0]];
                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width / 2 + itemCycle.ArrowLineWidth, itemIfGoto.Area.Y - itemCycle.Area.Y + itemIfGoto.Area.Height / 2));

                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width / 2 + itemIfGoto.Area.Width / 2, itemIfGoto.Area.Y - itemCycle.Area.Y + itemIfGoto.Area.Height / 2));
                        }
                        else
                        {
                            //指向底部
                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width, itemCycle.Area.Height / 2));
                            // The hook goes 30 right of the box, up to its top edge, then back to
                            // W + 15.
                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width + 30, itemCycle.Area.Height / 2));
                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width + 30, 0));
                            itemCycle.ArrowPosints.Add(new Point(itemCycle.Area.Width + 15, 0));
                        }
                        itemCycle.ArrowPosintsConvertFlowChartCanvasArrowPosints();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void CalcCycleArrowLineWidth(StepItemModel itemCycle, List<int> listValue)
        {
            // The lane is the largest of the cycle's own half width, the half widths of the
            // spanned boxes and the lanes of spanned cycles, plus FlowChartMargin. Example: halves
            // 100, 80 and 120 with an inner lane 140 and margin 20 give 160. Starting from the
            // half width, not the old lane, keeps repeated calls from growing.
            double dMaxWidth = itemCycle.Area.Width / 2;
            try
            {
                foreach (int nStepIndex in listValue)
                {
                    StepItemModel itemModel = StepItemList[nStepIndex];
                    if (itemModel.StepType == Common.StepType.type.Cycle)
                    {
                        dMaxWidth = Math.Max(dMaxWidth, itemModel.ArrowLineWidth);
                    }
                    else
                    {
                        dMaxWidth = Math.Max(dMaxWidth, itemModel.Area.Width / 2);
                    }
                }
                itemCycle.ArrowLineWidth = dMaxWidth + FlowChartMargin;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void CalcIfArrowLineWidth(StepItemModel itemIf, int nItemIfIndex, Dictionary<int, Tuple<bool, List<int>>> dicIfIndexs)
        {
            // Works the same way as the cycle version, but reads the lanes of spanned If children.
            double dMaxWidth = itemIf.Area.Width / 2;
            try
            {
                if (dicIfIndexs != null && dicIfIndexs.ContainsKey(nItemIfIndex))
                {
                    foreach (int nStepIndex in dicIfIndexs[nItemIfIndex].Item2)
                    {
                        StepItemModel itemModel = StepItemList[nStepIndex];
                        if (itemModel.StepType == Common.StepType.type.If && itemModel.IsIfItem)
                        {
                            dMaxWidth = Math.Max(dMaxWidth, itemModel.ArrowLineWidth);
                        }
                        else
                        {
                            dMaxWidth = Math.Max(dMaxWidth, itemModel.Area.Width / 2);
                        }
                    }
                }
                itemIf.ArrowLineWidth = dMaxWidth + FlowChartMargin;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 调整循环步骤
        /// </summary>
        /// <param name="index"></param>
        /// <param name="cycleItemModel"></param>
        public void CorrectCycleStartStep(int index, StepItemModel cycleItemModel)
        {
            // Sets the cycle's start to the step at list position index. Out-of-range positions
            // are ignored.
            if (index > StepItemList.Count - 1 || index < 0)
            {
                return;
            }
            StepItemModel itemModel = StepItemList[index];
            // An If child is replaced by its parent, so the start is the chain's head.
            if (itemModel.IsIfItem)
            {
                itemModel = StepItemList[index].ParentItem;
            }
            // Only a step before the cycle can be its start; otherwise nothing changes.
            if (itemModel.Index >= cycleItemModel.Index)
            {
                return;
            }
            // The choice is rejected if it would make loops overlap partly. The first case is an
            // earlier cycle whose range (after its start, up to the cycle itself) contains the
            // candidate. The second is a later cycle whose range contains this cycle while the
            // candidate lies before that range's start. Example: with cycle A at 5 starting from
            // 2, cycle B at 8 may not start from 4 but may start from 2.
            foreach (var cycelItem in StepItemList)
            {
                if (cycelItem.StepType == Common.StepType.type.Cycle && cycelItem != cycleItemModel && !string.IsNullOrEmpty(cycelItem.StepParamValue1) && int.TryParse(cycelItem.StepParamValue1, out int nCycleStart))
                {
                    if ((cycelItem.Index < cycleItemModel.Index)
                        && (itemModel.Index <= cycelItem.Index && itemModel.Index > nCycleStart))
                    {
                        return;
                    }
                    else if ((cycleItemModel.Index < cycelItem.Index)
                        && (cycleItemModel.Index > nCycleStart && itemModel.Index < nCycleStart))
                    {
                        return;
                    }
                }
            }
            // The edited step is flagged as modified only when the stored value actually changes.
            if (cycleItemModel.StepParamValue1 != itemModel.Index.ToString() && EditingStep != null)
            {
                EditingStep.IsModified = true;
            }
            // Choosing another cycle step as the start clears the value instead of storing it.
            if (itemModel.StepType == Common.StepType.type.Cycle)
            {
                cycleItemModel.StepParamValue1 = string.Empty;
            }
            else
            {
                cycleItemModel.StepParamValue1 = itemModel.Index.ToString();
            }
        }

        public int GetInsertIndex(System.Windows.Point pos)
        {
            // Returns the first position whose top lies below the pointer, meaning the drop goes
            // before it. Example: tops 15, 75 and 135 with y 100 give 2. Below every top the
            // result is nCount - 1, which is -1 for an empty list.
            int nIndex = 0;
            try
            {
                if (StepItemList == null) return nIndex;
                int nCount = StepItemList.Count;
                bool bFind = false;
                for (int i = 0; i < nCount; i++)
                {
                    var item = StepItemList[i];
                    if (pos.Y < item.Area.Top)
                    {
                        nIndex = i;
                        bFind = true;
                        break;
                    }
                }
                if (!bFind)
                {
                    return nCount - 1;
                }
                return nIndex;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return nIndex;
            }
        }

        public int GetGotoIndex(System.Windows.Point pos)
        {
            int nIndex = 0;
            try
            {
                if (StepItemList == null) return nIndex;
                int nCount = StepItemList.Count;
                bool bFind = false;
                // Scanning from the bottom, this returns the last item whose top minus half the
                // gap lies above the pointer, so the upper half-gap counts as that box. Example:
                // margin 20 and tops 15, 75 with y 70 give 1, since 70 > 65. Above the first box
                // the result is -1.
                for (int i = nCount - 1; i >= 0; i--)
                {
                    var item = StepItemList[i];
                    if (pos.Y > item.Area.Top - FlowChartMargin / 2)
                    {
                        nIndex = i;
                        bFind = true;
                        break;
                    }
                }
                if (!bFind)
                {
                    return -1;
                }
                return nIndex;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return nIndex;
            }
        }

        public System.Windows.Rect GetIndexLine(int index, FlowChartStepType InsertType)
        {
            // The result is a 1-unit-high marker midway in the gap above the item, spanning the
            // wider of the two boxes. An empty Rect means the drop is not allowed there.
            System.Windows.Rect rect = new System.Windows.Rect();
            if (index > StepItemList.Count - 1)
            {
                return rect;
            }
            System.Windows.Rect origRect = StepItemList[index].Area;
            if (InsertType == FlowChartStepType.If || InsertType == FlowChartStepType.IfDbc || InsertType == FlowChartStepType.IfSmbus)
            {
                bool bbb = true;
                // At position 0 the index becomes -1, and the final check then returns an empty
                // rect.
                if (index - 1 < 0)
                {
                    bbb = false;
                }
                else
                {
                    StepItemModel itemModelPre = StepItemList[index - 1];
                    StepItemModel itemModel = StepItemList[index];
                    // Conditionals cannot be placed directly after Flow, Cycle, Time or END steps.
                    if (itemModelPre.StepType == Common.StepType.type.Flow || itemModelPre.StepType == Common.StepType.type.Cycle
                         || itemModelPre.StepType == Common.StepType.type.Time || itemModelPre.StepType == Common.StepType.type.END
                        )
                    {
                        bbb = false;
                    }
                    if (InsertType == FlowChartStepType.If)
                    {
                        // A plain If cannot follow an If child of another kind.
                        if (itemModelPre.IsIfItem && itemModelPre.IfItemType != WpfCommon.StepIfItemType.If)
                        {
                            bbb = false;
                        }
                    }
                    else if (InsertType == FlowChartStepType.IfDbc)
                    {
                        // IfDbc is rejected in three cases. The first is when the previous item is
                        // not an If child but the current one is, with a kind ordered before
                        // DbcIf. The second is when both are If children, with the previous before
                        // DbcIf and the current before If. The third is when the previous child's
                        // kind is ordered after DbcIf.
                        if (!itemModelPre.IsIfItem && itemModel.IsIfItem && itemModel.IfItemType < WpfCommon.StepIfItemType.DbcIf)
                        {
                            bbb = false;
                        }
                        if (itemModelPre.IsIfItem && itemModelPre.IfItemType < WpfCommon.StepIfItemType.DbcIf && itemModel.IsIfItem && itemModel.IfItemType < WpfCommon.StepIfItemType.If)
                        {
                            bbb = false;
                        }
                        if (itemModelPre.IsIfItem && itemModelPre.IfItemType > WpfCommon.StepIfItemType.DbcIf)
                        {
                            bbb = false;
                        }
                    }
                    else if (InsertType == FlowChartStepType.IfSmbus)
                    {
                        // IfSmbus may only go before an If child that is itself SmbusIf.
                        if (itemModel.IsIfItem && itemModel.IfItemType != WpfCommon.StepIfItemType.SmbusIf)
                        {
                            bbb = false;
                        }
                    }
                    if (itemModel != null && itemModel.IsIfItem)
                    {
                        // IfDbc may not go before a plain If child, and IfSmbus may not go before
                        // If or DbcIf children.
                        if ((InsertType == FlowChartStepType.IfDbc && itemModel.IfItemType == WpfCommon.StepIfItemType.If)
                            || (InsertType == FlowChartStepType.IfSmbus && (itemModel.IfItemType == WpfCommon.StepIfItemType.If || itemModel.IfItemType == WpfCommon.StepIfItemType.DbcIf))
                            )
                        {
                            bbb = false;
                        }
                    }
                    if (bbb)
                    {
                        origRect = StepItemList[index].Area;
                    }
                    else
                    {
                        // A rejected drop sets index to -1, which makes both later index checks
                        // fail, so the empty rect is returned.
                        index = -1;
                    }
                }
            }
            else if (StepItemList[index].IsIfItem)
            {
                // A non-conditional dropped onto an If child places the marker above that child's
                // parent.
                StepItemModel itemModel = StepItemList[index].ParentItem;
                origRect = itemModel.Area;
                index = StepItemList.IndexOf(itemModel);
            }

            // At position 0 the previous rect has zero top and height, so the marker sits halfway
            // between 0 and the box top; a top of 15 gives y 7.5.
            System.Windows.Rect rectPre = new System.Windows.Rect();
            if (index > 0)
            {
                rectPre = StepItemList[index - 1].Area;
            }
            else
            {
                rectPre.X = origRect.X;
                rectPre.Width = origRect.Width;
            }
            rect.Width = Math.Max(origRect.Width, rectPre.Width);

            rect.X = Math.Min(origRect.Left, rectPre.Left);
            // Example: a previous bottom of 55 and a current top of 75 give y 65.
            rect.Y = rectPre.Bottom + (origRect.Top - rectPre.Bottom) / 2;
            rect.Height = 1;
            // This repeats the step-type rule for conditionals and also clears the rect for any
            // drop rejected above.
            if (InsertType == FlowChartStepType.If || InsertType == FlowChartStepType.IfDbc || InsertType == FlowChartStepType.IfSmbus)
            {
                if (index - 1 >= 0)
                {
                    if (StepItemList[index - 1].StepType == Common.StepType.type.Flow
                        || StepItemList[index - 1].StepType == Common.StepType.type.Cycle
                        || StepItemList[index - 1].StepType == Common.StepType.type.Time
                        || StepItemList[index - 1].StepType == Common.StepType.type.END
                        )
                    {
                        rect = new System.Windows.Rect();
                    }
                }
                else
                {
                    rect = new System.Windows.Rect();
                }
            }
            return rect;
        }
    }
}
