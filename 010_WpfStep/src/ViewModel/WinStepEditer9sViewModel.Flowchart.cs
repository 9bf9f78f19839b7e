/*
 * Lays out the 9-series step editor's flowchart from the rows in StepItemList. RefreshChildArea
 * first stacks every box from top to bottom. It then walks the rows in order and, for each cycle
 * or branch row, collects the rows its arrow spans, widens that row's arrow lane past those rows,
 * and builds the arrow polyline. All results are written onto the row objects (Area,
 * ArrowLineWidth, FlowChartCanvasArrowPosints), which is the only state the helpers share. Rows
 * covered by a backward arrow sit above it and have already been measured in this pass; rows
 * reached by a forward branch still hold the ArrowLineWidth of the previous pass. The remaining
 * methods turn a pointer position into a row index or an insertion guide line.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WpfCommon.Models.Step9;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 9系工步编辑器的流程图: 方框排列, 循环与分支的箭头, 拖放位置
    /// </summary>
    public partial class WinStepEditer9sViewModel
    {
        /// <summary>
        /// 流程图方框的上下间距
        /// </summary>
        public double FlowChartMargin { get; set; } = 40;

        /// <summary>
        /// 方框自上而下排列(ctrl 不为空时水平居中), 再算出循环与分支的箭头
        /// </summary>
        public void RefreshChildArea(ItemsControl ctrl)
        {
            try
            {
                // The first top edge is FlowChartMargin - 5, and each following top is the
                // previous bottom plus FlowChartMargin: with margin 40 and boxes 60 high, the tops
                // are 35, 135 and 235.
                double y = FlowChartMargin - 5;
                foreach (StepItemModel9s item in StepItemList)
                {
                    // Centres the box in the control, for example (400 - 120) / 2 = 140; with no
                    // control the box keeps its current X and only Y is restacked.
                    double x = ctrl != null ? (ctrl.ActualWidth - item.Area.Width) / 2 : item.Area.X;
                    item.Area = new Rect(x, y, item.Area.Width, item.Area.Height);
                    y += item.Area.Height + FlowChartMargin;
                }
                // Both maps are keyed by row index. For branches the bool is true when the jump
                // goes back up and false when it goes down.
                var dicCycle = new Dictionary<int, List<int>>();
                var dicIf = new Dictionary<int, Tuple<bool, List<int>>>();
                for (int i = 0; i < StepItemList.Count; i++)
                {
                    StepItemModel9s item = StepItemList[i];
                    if (item.StepType == StepType.type.Cycle)
                    {
                        // The helper always creates the entry and resets ArrowLineWidth to half
                        // the box width, so the width calculation must run after it and overwrites
                        // that reset.
                        GetCycleContainsStepIndex(item, i, dicCycle);
                        if (dicCycle.ContainsKey(i))
                            CalcCycleArrowLineWidth(item, dicCycle[i]);
                        // The polyline is built only after the lane width is final, because
                        // CycleArrowPoints places its vertical segment from ArrowLineWidth.
                        item.FlowChartCanvasArrowPosints = CycleArrowPoints(item, dicCycle.ContainsKey(i) ? dicCycle[i] : new List<int>());
                        item.FlowChartCanvasArrowPosintsConvertArrowPosints();
                    }
                    else if (item.IsIfItem)
                    {
                        // Same order as for cycles: collect the rows first, which resets the
                        // width, then widen, then build the points.
                        GetIfContainsStepIndex(item, i, dicIf);
                        if (dicIf.ContainsKey(i))
                            CalcIfArrowLineWidth(item, i, dicIf);
                        item.FlowChartCanvasArrowPosints = IfArrowPoints(item, dicIf.ContainsKey(i) ? dicIf[i].Item2 : new List<int>());
                        item.FlowChartCanvasArrowPosintsConvertArrowPosints();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the pass midway, so boxes and arrows already written keep
                // their new values while later rows keep their old ones.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 循环箭头: 从循环框右侧绕回循环起点; 没有起点时在框右侧折回框顶
        /// </summary>
        private List<Point> CycleArrowPoints(StepItemModel9s cycle, List<int> rows)
        {
            Rect a = cycle.Area;
            // The lane is at least 30 right of the box. For example, a box at X 140 and width 120
            // has its centre at 200 and its right edge at 260; with ArrowLineWidth 100 the lane is
            // max(300, 290) = 300.
            double laneX = Math.Max(a.X + a.Width / 2 + cycle.ArrowLineWidth, a.Right + 30);
            var points = new List<Point> { new Point(a.Right, a.Y + a.Height / 2), new Point(laneX, a.Y + a.Height / 2) };
            // With no start row the arrow ends in a short hook back onto the box's own top edge,
            // from right + 30 to right + 15.
            if (rows.Count == 0)
            {
                points.Add(new Point(a.Right + 30, a.Y));
                points.Add(new Point(a.Right + 15, a.Y));
                return points;
            }
            Rect start = StepItemList[rows[0]].Area;
            points.Add(new Point(laneX, start.Y + start.Height / 2));
            // The end point is centre + start.Width / 2, which is the start box's right edge when
            // both boxes are centred on the same axis.
            points.Add(new Point(a.X + a.Width / 2 + start.Width / 2, start.Y + start.Height / 2));
            return points;
        }

        /// <summary>
        /// 分支箭头: 从分支框左侧沿左边的线到跳转目标
        /// </summary>
        private List<Point> IfArrowPoints(StepItemModel9s ifItem, List<int> rows)
        {
            Rect a = ifItem.Area;
            // Mirror of the cycle lane on the left side: with centre 200, ArrowLineWidth 100 and X
            // 140, the lane is min(100, 110) = 100.
            double laneX = Math.Min(a.X + a.Width / 2 - ifItem.ArrowLineWidth, a.X - 30);
            var points = new List<Point> { new Point(a.X, a.Y + a.Height / 2), new Point(laneX, a.Y + a.Height / 2) };
            // A branch with no resolvable target draws only the horizontal stub out to its lane.
            if (rows.Count == 0)
                return points;
            // rows[0] is the jump target in both directions, because backward lists start at the
            // target and count up, and forward lists start at the target and count down.
            Rect target = StepItemList[rows[0]].Area;
            points.Add(new Point(laneX, target.Y + target.Height / 2));
            points.Add(new Point(a.X + a.Width / 2 - target.Width / 2, target.Y + target.Height / 2));
            return points;
        }

        /// <summary>
        /// 分支跳到的行: 往回跳为 (true, 目标行..分支前一行), 往下跳为 (false, 目标行..分支后一行)
        /// </summary>
        public void GetIfContainsStepIndex(StepItemModel9s ifItem, int nIndex, Dictionary<int, Tuple<bool, List<int>>> dicGotoIndexs)
        {
            // This reset, and the default entry below, make every early return leave a usable
            // zero-row result.
            ifItem.ArrowLineWidth = ifItem.Area.Width / 2;
            dicGotoIndexs[nIndex] = new Tuple<bool, List<int>>(true, new List<int>());
            int nGoto;
            // Next jumps to the step after the branch's parent step, and STOP jumps to the last
            // row's step number. Anything else must parse as a step number; Next with no parent
            // falls through to that parse.
            if (ifItem.GotoStepIndex == ConditionStep.jumpType.Next.ToString() && ifItem.ParentItem != null)
                nGoto = ifItem.ParentItem.Index + 1;
            else if (ifItem.GotoStepIndex == ConditionStep.jumpType.STOP.ToString())
                nGoto = StepItemList.Last().Index;
            else if (!int.TryParse(ifItem.GotoStepIndex, out nGoto))
                return;
            // Converts the step number into a row index by looking only at non-condition rows,
            // since condition rows carry their parent's number.
            int nGotoIndex = StepItemList.ToList().FindIndex(p => !p.IsIfItem && p.Index == nGoto);
            if (nGotoIndex == -1)
                return;
            var rows = new List<int>();
            // Example: a branch at row 5 jumping to row 2 gives (true, [2, 3, 4]); jumping to row
            // 8 gives (false, [8, 7, 6]).
            if (nGotoIndex < nIndex)
            {
                for (int i = nGotoIndex; i < nIndex; i++)
                    rows.Add(i);
                dicGotoIndexs[nIndex] = new Tuple<bool, List<int>>(true, rows);
            }
            else
            {
                for (int i = nGotoIndex; i > nIndex; i--)
                    rows.Add(i);
                dicGotoIndexs[nIndex] = new Tuple<bool, List<int>>(false, rows);
            }
        }

        /// <summary>
        /// 循环包含的行: 从循环起点(按工步号, 后移 nIfIndex 行)到循环前一行; 没有起点时为空
        /// </summary>
        public void GetCycleContainsStepIndex(StepItemModel9s cycleItem, int nIndex, Dictionary<int, List<int>> dicCycleIndexs, int nIfIndex = 0)
        {
            cycleItem.ArrowLineWidth = cycleItem.Area.Width / 2;
            dicCycleIndexs[nIndex] = new List<int>();
            int nCycleStart;
            // StepParamValue1 holds the step number where the cycle starts; if it is not an
            // integer, the cycle covers no rows.
            if (!int.TryParse(cycleItem.StepParamValue1, out nCycleStart))
                return;
            int nStartIndex = StepItemList.ToList().FindIndex(p => !p.IsIfItem && p.Index == nCycleStart);
            if (nStartIndex == -1)
                return;
            // Example: a start step at row 2 and the cycle at row 6 give rows 2 to 5; nIfIndex 1
            // would give rows 3 to 5.
            for (int i = nStartIndex + nIfIndex; i < nIndex; i++)
                dicCycleIndexs[nIndex].Add(i);
        }

        /// <summary>
        /// 循环线离框中心的距离: 包含的框(或内层循环线)最宽的一半加间距
        /// </summary>
        public void CalcCycleArrowLineWidth(StepItemModel9s itemCycle, List<int> listValue)
        {
            // Starts from half the cycle's own width. Example: boxes 120 and 160 wide plus a
            // nested cycle with ArrowLineWidth 140 give max(60, 60, 80, 140) + 40 = 180.
            double dMaxWidth = itemCycle.Area.Width / 2;
            foreach (int i in listValue)
            {
                StepItemModel9s item = StepItemList[i];
                // A nested cycle contributes its lane distance rather than its box, so an outer
                // loop clears the inner loop's arrow.
                dMaxWidth = Math.Max(dMaxWidth, item.StepType == StepType.type.Cycle ? item.ArrowLineWidth : item.Area.Width / 2);
            }
            itemCycle.ArrowLineWidth = dMaxWidth + FlowChartMargin;
        }

        /// <summary>
        /// 分支线离框中心的距离: 跳过的框(或内层分支线)最宽的一半加间距
        /// </summary>
        public void CalcIfArrowLineWidth(StepItemModel9s itemIf, int nItemIfIndex, Dictionary<int, Tuple<bool, List<int>>> dicIfIndexs)
        {
            double dMaxWidth = itemIf.Area.Width / 2;
            foreach (int i in dicIfIndexs[nItemIfIndex].Item2)
            {
                StepItemModel9s item = StepItemList[i];
                // A branch row inside the jump contributes its own lane distance, so nested branch
                // lines do not overlap.
                dMaxWidth = Math.Max(dMaxWidth, item.IsIfItem ? item.ArrowLineWidth : item.Area.Width / 2);
            }
            itemIf.ArrowLineWidth = dMaxWidth + FlowChartMargin;
        }

        /// <summary>
        /// 拖入的工步放在指针下方的第一个方框处, 在所有方框之下时为最后一行
        /// </summary>
        public int GetInsertIndex(Point pos)
        {
            // Returns the first row whose top is below the pointer. With tops 35, 135 and 235 and
            // pointer Y 150, the result is row 2. Below every box it returns the last row; with no
            // rows it returns -1.
            for (int i = 0; i < StepItemList.Count; i++)
            {
                if (pos.Y < StepItemList[i].Area.Top)
                    return i;
            }
            return StepItemList.Count - 1;
        }

        /// <summary>
        /// 箭头指向的行: 顶边(减半个间距)在指针之上的最后一行, 都在指针之下时为 -1
        /// </summary>
        public int GetGotoIndex(Point pos)
        {
            // Scans from the bottom, with each top raised by half a margin. With tops 35 and 135,
            // margin 40 and pointer Y 120, 135 - 20 = 115 < 120 gives row 1.
            for (int i = StepItemList.Count - 1; i >= 0; i--)
            {
                if (pos.Y > StepItemList[i].Area.Top - FlowChartMargin / 2)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 插入位置的提示线: index 行与上一行之间的中线, 与两框中较宽的同宽; 不能插入时为空
        /// 分支不能放在第一行前; 工步放到分支行上时放在分支所属工步之前
        /// </summary>
        public Rect GetIndexLine(int index, FlowChartStepType insertType)
        {
            // An index outside the list returns a default Rect, which is the empty line.
            if (index < 0 || index > StepItemList.Count - 1)
                return new Rect();
            if (insertType == FlowChartStepType.If && index == 0)
                return new Rect();
            // A step dropped on a condition row is moved up to that condition's parent step, so it
            // is not placed between a step and its conditions.
            if (insertType != FlowChartStepType.If && StepItemList[index].IsIfItem)
                index = StepItemList.IndexOf(StepItemList[index].ParentItem);
            Rect cur = StepItemList[index].Area;
            Rect pre = index > 0 ? StepItemList[index - 1].Area : new Rect(cur.X, cur.Y, cur.Width, 0);
            double left = Math.Min(cur.Left, pre.Left);
            double width = Math.Max(cur.Right, pre.Right) - left;
            // Example: the previous bottom is 95 and the current top is 135, so the 1-pixel line
            // sits at Y 115 and spans the wider of the two boxes.
            return new Rect(left, (pre.Bottom + cur.Top) / 2, width, 1);
        }

        /// <summary>
        /// 分支连同它的子条件依次放入 list (首条件在前), 子条件挪出分支
        /// </summary>
        private void ResetFormStepItemList(StepItemModel9s item, int level, List<StepItemModel9s> list)
        {
            // Depth-first, parent before children. Each child list is cleared after its children
            // are copied out, so every condition ends up once in the flat list.
            list.Add(item);
            if (item.ListChlidIfCnd == null)
                return;
            foreach (StepItemModel9s child in item.ListChlidIfCnd)
                ResetFormStepItemList(child, level + 1, list);
            item.ListChlidIfCnd = new List<StepItemModel9s>();
        }
    }
}
