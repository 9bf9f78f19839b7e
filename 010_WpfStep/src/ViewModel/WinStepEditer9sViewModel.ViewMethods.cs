/*
 * Editor-side handlers for a multi-step flow chart. They route the jump arrow of a conditional
 * (If) row while the mouse drags it, give all rows the same trailing record width, move the
 * selection up or down, and test whether selected rows form a contiguous run. They also merge
 * comparison parameters into If rows and their child conditions, and let the user pick a variable
 * into one of a step's parameter slots. Everything works on the shared StepItemList, where each If
 * row hangs off a ParentItem; the arrow handler writes the jump target into GotoStepIndex, flags
 * EditingStep as modified when that target changes, and rebuilds the arrow's polyline. The
 * variable picker runs a modal dialog, and its text-box wrapper refreshes the binding only after a
 * confirmed pick.
 */
using Common;
using Infrastructure.Utils;
using Steps;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;
using WpfStep.View;
using ConditionStep = Common.ConditionStep;
using Point = System.Windows.Point;
using StepValueItem = Common.StepValueItem;
using VarItem = Common.VarItem;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 工艺（新工步）编辑界面 ，多工步一起编辑
    /// </summary>
    public partial class WinStepEditer9sViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {

        #region View的方法

        /// <summary>
        /// 设置工步item拖动If箭头
        /// </summary>
        /// <param name="IfStep"></param>
        /// <param name="mousePoint"></param>
        public void IfStepItemArrowMouseMove(StepItemModel9s IfStep, Point mousePoint)
        {
            // Any failure, including an empty StepItemList making the indexing below throw, is
            // caught at the end and only logged, so the arrow points are left unchanged rather
            // than the drag breaking the UI.
            try
            {
                // Keyed by the dragged row's index; the tuple holds a direction flag and the row
                // indices the arrow spans, which later decide the arrow width and where its head
                // ends.
                Dictionary<int, Tuple<bool, List<int>>> ifCheckGroupArea = new Dictionary<int, Tuple<bool, List<int>>>();
                int srcIndex = this.StepItemList.IndexOf(IfStep);
                Point movePoint = new Point(mousePoint.X, mousePoint.Y);

                // The drop point is clamped between the vertical centres of the first and last
                // rows, so GetGotoIndex always gets a Y inside the list; e.g. rows centred at 20
                // and 500 turn a mouse Y of 640 into 500.
                double firstY = this.StepItemList[0].Area.Y + this.StepItemList[0].Area.Height / 2.0;
                double lastY = this.StepItemList.Last().Area.Y + this.StepItemList.Last().Area.Height / 2.0;
                if (movePoint.Y > lastY)
                {
                    movePoint.Y = lastY;
                }
                if (movePoint.Y < firstY)
                {
                    movePoint.Y = firstY;
                }
                int gotoIndex = GetGotoIndex(movePoint);
                StepItemModel9s stepItemTarget = this.StepItemList[gotoIndex];
                // Dropping on an If row counts as dropping on the step it belongs to, because
                // jumps target steps, not conditions.
                if (stepItemTarget.IsIfItem)
                {
                    stepItemTarget = this.StepItemList[gotoIndex].ParentItem;
                }
                string gotoStr = String.Empty;

                //向下IF组合图Jump范围设置
                if (stepItemTarget == IfStep.ParentItem)
                {
                    // Pointing back at its own parent step keeps the jump inside the If group, so
                    // it is stored as SELECTED rather than as a step number.
                    gotoStr = ConditionStep.jumpType.SELECTED.ToString();
                    // IsModified is raised only when the stored target actually changes, so
                    // hovering over the same target does not mark the step dirty.
                    if (IfStep.GotoStepIndex != gotoStr && EditingStep is not null)
                    {
                        EditingStep.IsModified = true;
                    }
                    IfStep.GotoStepIndex = gotoStr;
                    //设置IF组合图内箭头跳转
                    if (gotoIndex < srcIndex)   //向下Jump
                    {
                        // Collects the rows from the drop row up to the one just before the If
                        // row; e.g. srcIndex 5 and gotoIndex 2 give [2,3,4] with flag true.
                        List<int> list = new List<int>();
                        for (int i = gotoIndex; i < srcIndex; i++)
                        {
                            list.Add(i);
                        }
                        ifCheckGroupArea[srcIndex] = new Tuple<bool, List<int>>(true, list);
                    }
                    else //向上Jump
                    {
                        // Here gotoIndex is at or past srcIndex and is counted back toward it:
                        // srcIndex 5 and gotoIndex 7 give [7,6] with flag false, while gotoIndex
                        // equal to srcIndex gives an empty list.
                        List<int> list = new List<int>();
                        for (int i = gotoIndex; i > srcIndex; i--)
                        {
                            list.Add(i);
                        }
                        ifCheckGroupArea[srcIndex] = new Tuple<bool, List<int>>(false, list);
                    }
                }
                else
                {
                    //排除IF组合图内箭头设置
                    if (stepItemTarget.Index == IfStep.ParentItem.Index + 1)
                    {
                        // Outside the group the target is encoded as Next when it is the step
                        // right after the parent, STOP when it is the last row, otherwise as the
                        // target's Index in text; Next is tested first, so it wins when the
                        // following step is also the last.
                        gotoStr = ConditionStep.jumpType.Next.ToString();
                    }
                    else if (stepItemTarget.Index == this.StepItemList.Last().Index)
                    {
                        gotoStr = ConditionStep.jumpType.STOP.ToString();
                    }
                    else
                    {
                        gotoStr = stepItemTarget.Index.ToString();
                    }
                    if (IfStep.GotoStepIndex != gotoStr && EditingStep is not null)
                    {
                        EditingStep.IsModified = true;
                    }
                    IfStep.GotoStepIndex = gotoStr;
                    //设置IF组合图内箭头跳转
                    GetIfContainsStepIndex(IfStep, srcIndex, ifCheckGroupArea);
                }
                //计算IF组合图内箭头宽度(定义组合箭头好判断区域重叠)
                if (ifCheckGroupArea is not null && ifCheckGroupArea.Count > 0 && ifCheckGroupArea.ContainsKey(srcIndex))
                {
                    // Runs only when a span was recorded for this row; otherwise ArrowLineWidth
                    // keeps its previous value, which the points below still use.
                    CalcIfArrowLineWidth(IfStep, srcIndex, ifCheckGroupArea);
                }

                //搜集所有IfStep用到点
                var movingPoints = new List<Point>();
                // Polyline: start at the row's left edge at mid-height, go left to a vertical
                // corridor, then up or down to the drop Y.
                movingPoints.Add(new Point(IfStep.Area.X, IfStep.Area.Y + IfStep.Area.Height / 2.0));
                // The corridor X is the smaller of the centre minus ArrowLineWidth and 30 px left
                // of the row; with X 100, Width 200 and ArrowLineWidth 40 that is min(160, 70) =
                // 70, so the corridor never lies closer than 30 px to the row's left edge.
                movingPoints.Add(new Point(Math.Min(IfStep.Area.X + IfStep.Area.Width / 2.0 - IfStep.ArrowLineWidth, IfStep.Area.X - 30), IfStep.Area.Y + IfStep.Area.Height / 2.0));
                movingPoints.Add(new Point(Math.Min(IfStep.Area.X + IfStep.Area.Width / 2.0 - IfStep.ArrowLineWidth, IfStep.Area.X - 30), movePoint.Y));
                // When a span exists and the drop is on another row, the head stops where the
                // first spanned row's left edge would be if that row shared the If row's centre
                // line.
                if (gotoIndex != srcIndex && ifCheckGroupArea is not null && ifCheckGroupArea.Count > 0 && ifCheckGroupArea.ContainsKey(srcIndex) && ifCheckGroupArea[srcIndex].Item2.Count > 0)
                {
                    var stepTarget = this.StepItemList[ifCheckGroupArea[srcIndex].Item2[0]];
                    movingPoints.Add(new Point(IfStep.Area.X + IfStep.Area.Width / 2.0 - stepTarget.Area.Width / 2.0, movePoint.Y));
                }
                else
                {
                    // Otherwise the head ends 20 px right of the corridor, capped at 10 px left of
                    // the row; with the numbers above that is min(180, 90) = 90.
                    movingPoints.Add(new Point(Math.Min(IfStep.Area.X + IfStep.Area.Width / 2.0 - IfStep.ArrowLineWidth + 20, IfStep.Area.X - 10), movePoint.Y));
                }
                // The points are assigned before the conversion call so that it works on the new
                // set.
                IfStep.FlowChartCanvasArrowPosints = movingPoints;
                IfStep.FlowChartCanvasArrowPosintsConvertArrowPosints();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// 重新调整flow尾部item宽度一致
        /// </summary>
        public void RefreshFlowRecordWidth()
        {
            // Every row gets the widest actual record width plus a 10 px margin so the trailing
            // columns line up; an empty list leaves nothing to update.
            var maxRecordWidth = 0.0;
            if (this.StepItemList.Count > 0)
                maxRecordWidth = this.StepItemList.Max(step => step.RecordWidthActual);
            foreach (var st in this.StepItemList)
            {
                st.RecordWidth = maxRecordWidth + 10;
            }
        }


        /// <summary>
        /// 按当前所选item位置上下选择Item
        /// </summary>
        /// <param name="isUp"></param>
        public void StepItemUpDownSelect(bool isUp)
        {
            try
            {
                // Only the first selected row serves as the anchor when several are selected.
                var orgSel = this.GetSelectedStepItems().FirstOrDefault();
                if (isUp)
                {
                    // With no selection, Up starts from the last row and Down from the first.
                    if (orgSel is null)
                    {
                        if (this.StepItemList.Count > 0)
                            this.SelectStep(this.StepItemList.Last());
                    }
                    else
                    {
                        // Movement stops at the ends rather than wrapping: from index 0, Up gives
                        // -1, which fails the range check, so the selection is unchanged.
                        int index = this.StepItemList.IndexOf(orgSel) - 1;
                        if (index >= 0 && index <= this.StepItemList.Count - 1)
                            this.SelectStep(index);
                    }
                }
                else
                {
                    if (orgSel is null)
                    {
                        if (this.StepItemList.Count > 0)
                            this.SelectStep(this.StepItemList.First());
                    }
                    else
                    {
                        // From the last row, Down gives Count, which is out of range, so the
                        // selection stays put.
                        int index = this.StepItemList.IndexOf(orgSel) + 1;
                        if (index >= 0 && index <= this.StepItemList.Count - 1)
                            this.SelectStep(index);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// 当前选中StepItem集合是否是连续
        /// </summary>
        /// <param name="stepItems"></param>
        /// <returns></returns>
        public bool IsContinuousStepList(List<StepItemModel9s> stepItems)
        {
            // Positions come from IndexOf, so the caller's order does not matter; a row not in
            // StepItemList yields -1.
            List<int> indexs = new List<int>();
            foreach (var stepItem in stepItems)
            {
                indexs.Add(this.StepItemList.IndexOf(stepItem));
            }
            // Zero or one row counts as contiguous.
            if (indexs.Count <= 1)
            {
                return true;
            }
            // After sorting, each neighbour must be exactly one higher: [4,2,3] sorts to [2,3,4]
            // and passes, [1,3] fails, and a repeated row such as [2,2] also fails.
            var ascIndexs = indexs.OrderBy(item => item).ToList();
            for (int i = 1; i < ascIndexs.Count; i++)
            {
                if (ascIndexs[i - 1] + 1 != ascIndexs[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 将本步用到参数加入新插入IF参数集合中
        /// </summary>
        public void RefreshIfComapreParamTypeList()
        {
            // Only If rows are touched; their candidate parameters come from the parent step's
            // type through one CreateCompareParmList call per If row.
            foreach (var IfStep in this.StepItemList)
            {
                if (IfStep.IsIfItem)
                {
                    foreach (var v in CreateCompareParmList(IfStep.ParentItem.StepType))
                    {
                        // Entries with a ParamValue are matched on its string form and those
                        // without on CompareType; existing entries are kept and only missing ones
                        // are appended.
                        if (v.ParamValue is not null)
                        {
                            if (!IfStep.ComparedParamList.Any(p => p.ParamValue?.ToString() == v.ParamValue.ToString()))
                            {
                                IfStep.ComparedParamList.Add(v);
                            }
                        }
                        else
                        {
                            if (!IfStep.ComparedParamList.Any(p => p.CompareType == v.CompareType))
                            {
                                IfStep.ComparedParamList.Add(v);
                            }
                        }

                        // Child conditions receive the same candidate objects under the same
                        // matching rules, so parent and children share those instances.
                        if (IfStep.ListChlidIfCnd is not null && IfStep.ListChlidIfCnd.Count > 0)
                        {
                            foreach (var childIfStep in IfStep.ListChlidIfCnd)
                            {
                                if (v.ParamValue is not null)
                                {
                                    if (!childIfStep.ComparedParamList.Any(p => p.ParamValue?.ToString() == v.ParamValue.ToString()))
                                    {
                                        childIfStep.ComparedParamList.Add(v);
                                    }
                                }
                                else
                                {
                                    if (!childIfStep.ComparedParamList.Any(p => p.CompareType == v.CompareType))
                                    {
                                        childIfStep.ComparedParamList.Add(v);
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 选择数据
        /// </summary>
        /// <param name="txtbox"></param>
        /// <param name="paramType"></param>
        public static void ParamSelectVar(TextBox txtbox, Dictionary<VarItem.Types, List<VarItem>> dicVarTypeItem, SetParamVarType paramType, WinStartType startType = WinStartType.Alone)
        {
            // The step to edit is carried in the text box's Tag, so a missing box or a Tag that is
            // not a StepItemModel9s makes this a silent no-op.
            if (txtbox == null)
            {
                return;
            }

            var currStep = txtbox.Tag as StepItemModel9s;
            if (currStep == null)
            {
                return;
            }

            if (SelectVar(currStep, dicVarTypeItem, paramType, startType))
            {
                // The step was changed directly rather than through the box, so the binding target
                // is re-read to show the new value, and the caret is then moved to the end.
                txtbox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
                txtbox.SelectionStart = txtbox.Text.Length;
            }
        }

        /// <summary>
        /// 变量列表中选中的变量成为工步该项参数; 取消时返回 false
        /// </summary>
        public static bool SelectVar(StepItemModel9s currStep, Dictionary<VarItem.Types, List<VarItem>> dicVarTypeItem, SetParamVarType paramType, WinStartType startType)
        {
            // Modal variable list covering all variable types from the given dictionary; only a
            // true dialog result applies a choice.
            var wv = new WinVarList9s();
            wv.VarType = ViewGlobalPrt.Step9VarType.ALL;
            wv.DicVarTypeItem = dicVarTypeItem;
            wv.StartType = startType;
            if (wv.ShowDialog() == true)
            {
                var varParam = new VarParam(wv.CurrVarItem);
                // AuxID is copied only when positive, so a zero or negative selection keeps the
                // value VarParam already holds.
                if (wv.CurrAuxID > 0)
                {
                    varParam.AuxID = wv.CurrAuxID;
                }
                ParamValueBase pvb = new ParamValueBase();
                pvb.SetValue(varParam);
                // Each slot is created on first use and its Value then replaced with the wrapped
                // variable; StepValue1-3 use StepValueItem, while the cutoff and If comparison
                // slots use CutoffValueItem.
                switch (paramType)
                {
                    case SetParamVarType.StepValue1:
                        if (currStep.StepParamValueBase1 is null)
                        {
                            currStep.StepParamValueBase1 = new StepValueItem();
                        }
                        currStep.StepParamValueBase1.Value = pvb;
                        break;
                    case SetParamVarType.StepValue2:
                        if (currStep.StepParamValueBase2 is null)
                        {
                            currStep.StepParamValueBase2 = new StepValueItem();
                        }
                        currStep.StepParamValueBase2.Value = pvb;
                        break;
                    case SetParamVarType.StepValue3:
                        if (currStep.StepParamValueBase3 is null)
                        {
                            currStep.StepParamValueBase3 = new StepValueItem();
                        }
                        currStep.StepParamValueBase3.Value = pvb;
                        break;
                    case SetParamVarType.CutoffValue:
                        if (currStep.AbortParamValueBase is null)
                        {
                            currStep.AbortParamValueBase = new CutoffValueItem();
                        }
                        currStep.AbortParamValueBase.Value = pvb;
                        break;
                    case SetParamVarType.IfValue:
                        if (currStep.ComparedValueBase is null)
                        {
                            currStep.ComparedValueBase = new CutoffValueItem();
                        }
                        currStep.ComparedValueBase.Value = pvb;
                        break;
                    // Any other paramType stores nothing, yet the method still returns true after
                    // a confirmed dialog.
                    default:
                        break;
                }
                return true;
            }
            return false;
        }

        #endregion



        #region 构造函数


        /// <summary>
        /// Chooses which step slot SelectVar writes into; values 1-5 match the switch cases there.
        /// </summary>
        public enum SetParamVarType
        {
            StepValue1 = 1,
            StepValue2 = 2,
            StepValue3 = 3,
            CutoffValue = 4,
            IfValue = 5
        }

        #endregion

        #region UI显示属性及方法

        /// <summary>
        /// Only sets the disposed flag; nothing else is released here.
        /// </summary>
        public void Dispose()
        {
            this.disposed = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


    }
}
