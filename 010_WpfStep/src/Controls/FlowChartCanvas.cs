/*
 * Draws a one-pixel insertion marker on a canvas while steps are dragged over it, and turns a
 * dropped StepTypeBoxData into a new step through a WinStepEditerViewModel taken from DataContext.
 * While a drag is over the canvas, OnDragOver gets an insert index and a marker rectangle from the
 * view model. It then writes whether insertion is allowed, and the step id at the marker, to
 * static FlowCursorHelper fields, and OnDragLeave clears the flag. SetInsertLine handles moving
 * existing items: it applies placement rules to the dragged group and computes the marker itself.
 * Every path only sets IsShowInsert and InsertRect and then invalidates, so OnRender is the one
 * place the marker is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using WpfStep.ViewModel;


namespace WpfStep.Controls
{
    /// <summary>
    /// Needs a WinStepEditerViewModel as DataContext. With any other DataContext, OnDragOver and
    /// SetInsertLine leave the marker as it was, and a drop only hides it.
    /// </summary>
    public class FlowChartCanvas:Canvas
    {
        #region Constructors

        public FlowChartCanvas()
        {
            // Without AllowDrop the canvas gets none of the OnDragOver, OnDrop or OnDragLeave
            // calls below.
            this.AllowDrop = true;
        }

        #endregion

        #region Overrides

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var point = e.GetPosition(this);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // Hides any marker left by SetInsertLine or a drag. InvalidateVisual is needed because
            // OnRender only runs again after the visual is invalidated.
            IsShowInsert = false;
            InvalidateVisual();
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            // Same reset as on mouse leave, so a marker does not stay drawn after the button is
            // released.
            IsShowInsert = false;
            InvalidateVisual();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }

        private void HitTesting(Point hitPoint)
        {
            var hitTest = this.InputHitTest(hitPoint);
            var result = hitTest as DependencyObject;
            while (result != null)
            {
                if (result.GetType() == typeof(FlowChartCanvas))
                {
                    break;
                }
                result = VisualTreeHelper.GetParent(result);
            }

           
        }

        /// <summary>
        /// Inserts a new step of the payload's FlowType at the index the view model resolves from
        /// the drop point, then hides the marker. Any exception is logged and not rethrown,
        /// including the null dereference when the drag carries no StepTypeBoxData.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            try
            {
                base.OnDrop(e);
                var stepfloweditoritem = (StepTypeBoxData)e.Data.GetData(typeof(StepTypeBoxData));
                var p = e.GetPosition(this);
                var viewmodel = DataContext as ViewModel.WinStepEditerViewModel;
                if (null != viewmodel)
                {
                    // The index comes from the drop point alone, not from InsertRect, so the step
                    // goes where GetInsertIndex maps the pointer, whatever marker OnDragOver drew
                    // last.
                    var insertIndex = viewmodel.GetInsertIndex(p);
                    viewmodel.InsertStepItem(stepfloweditoritem.FlowType, insertIndex);
                }
                IsShowInsert = false;
                this.InvalidateVisual();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        /// <summary>
        /// Runs repeatedly while a drag moves over the canvas, and each call recomputes the marker
        /// from the current pointer position.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);

             
            var endp = e.GetPosition(this);
            // A payload that is not a StepTypeBoxData gives null here and is ignored.
            var stepfloweditoritem = e.Data.GetData(typeof(StepTypeBoxData)) as StepTypeBoxData;
            if (stepfloweditoritem == null)
            {
                return;
            }

            var viewmodel = this.DataContext as ViewModel.WinStepEditerViewModel;
            if (null != viewmodel)
            {
                var insertIndex = viewmodel.GetInsertIndex(endp);
                // GetIndexLine gives the marker rectangle for that index and step type. The index
                // is then looked up again from the rectangle's top-left corner, so the step chosen
                // below is the one at the marker, not necessarily the one under the pointer.
                this.InsertRect = viewmodel.GetIndexLine(insertIndex, stepfloweditoritem.FlowType);
                var lastIndex = viewmodel.GetInsertIndex(InsertRect.Location);
                // Insertion counts as allowed only when the marker has positive width and sits
                // over an existing step. Example: with 4 steps, a lastIndex of 4 or -1 sets
                // CanInsertStep to false.
                if (InsertRect.Width > 0 && lastIndex >= 0 && lastIndex < viewmodel.StepItemList.Count)
                {

                    Helpers.FlowCursorHelper.CanInsertStep = true;
                    var stepitem = viewmodel.StepItemList[lastIndex];
                    // DragStepId holds the Index of the step at the marker, or 0 when that step is
                    // an If item.
                    if (stepitem.IsIfItem)
                    {
                        Helpers.FlowCursorHelper.DragStepId = 0;
                    }
                    else
                    {
                        Helpers.FlowCursorHelper.DragStepId = stepitem.Index;
                    }
                }
                else
                {
                    Helpers.FlowCursorHelper.CanInsertStep = false;
                }


                // The marker is shown even when CanInsertStep is false, so OnRender still draws
                // whatever rectangle GetIndexLine returned.
                IsShowInsert = true;

                this.InvalidateVisual();
            }
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            IsShowInsert = false;
            // Also clears the static flag, so a true CanInsertStep left by the last OnDragOver
            // does not remain after the drag leaves.
            Helpers.FlowCursorHelper.CanInsertStep = false;
            this.InvalidateVisual();

        }
        #endregion

        #region Methods
        /// <summary>
        /// 设置插入标记
        /// </summary>
        /// <param name="nIndex"></param>
        public  void SetInsertLine(int nIndex, List<WpfCommon.Models.Step.StepItemModel> stepItemModelList = null/*拖动列表*/)
        {
            // Places the marker for moving the items in stepItemModelList to list position nIndex,
            // between the nearest items outside that group, if the placement rules allow it. A
            // negative index, or a null or empty list, hides the marker.
            var viewmodel = this.DataContext as ViewModel.WinStepEditerViewModel;
            if (null != viewmodel)
            {
                if (nIndex < 0 || stepItemModelList == null || stepItemModelList.Count <= 0)
                {
                    IsShowInsert = false;
                    this.InsertRect = new Rect();
                }
                else
                {
                    bool canInsert = true;
                    // curIndex is the list position of the dragged item with the highest Index.
                    // When nIndex lies beyond it, index becomes 1 and both neighbour searches
                    // start one slot further down, past the group being moved. If that item is not
                    // in StepItemList, IndexOf gives -1, so any nIndex of 0 or more takes the
                    // shift.
                    var curIndex = viewmodel.StepItemList.IndexOf(stepItemModelList.OrderByDescending(item => item.Index).FirstOrDefault());//如果有重复的 取最后一个  避免list拼接条件分支后index 被重写
                    WpfCommon.Models.Step.StepItemModel stepItemBefore = null;
                    WpfCommon.Models.Step.StepItemModel stepItemAfter = null;
                    int index = 0;
                    if (nIndex > curIndex)
                    {
                        index = 1;
                    }
                    // Scans upward for the nearest item not in the group. Example: items A to E at
                    // positions 0 to 4, dragging B (curIndex 1) to nIndex 3. index is 1, so this
                    // scan starts at 3 and picks D, and the next scan starts at 4 and picks E,
                    // which puts the marker between D and E.
                    for (int i = Math.Min(nIndex - 1 + index, viewmodel.StepItemList.Count - 1); i >= 0; i--)
                    {
                        var item = viewmodel.StepItemList[i];
                        if (!stepItemModelList.Contains(item))
                        {
                            stepItemBefore = item; break;
                        }
                    }
                    // Scans downward for the nearest item not in the group. With nIndex 0 this
                    // starts at 0, while the upward scan starts at -1 and leaves stepItemBefore
                    // null.
                    for (int i = nIndex + index; i < viewmodel.StepItemList.Count; i++)
                    {
                        var item = viewmodel.StepItemList[i];
                        if (!stepItemModelList.Contains(item))
                        {
                            stepItemAfter = item; break;
                        }
                    }

                    // With no item after the drop point, the group cannot be placed at the end of
                    // the list.
                    if (stepItemAfter == null)
                    {
                        canInsert = false;
                    }
                    else if (stepItemAfter.IsIfItem)
                    {
                        // An If item below the drop point is allowed only when the group's item
                        // with the highest Index is itself an If item.
                        if (!stepItemModelList.OrderByDescending(item=>item.Index).First().IsIfItem)
                        { canInsert = false; }
                    }
                    // The first and last items are picked by Index, not by list order, so the
                    // rules below look at the ends of the group as numbered.
                    var firstItem = stepItemModelList.OrderBy(item => item.Index).First();
                    var lastItem = stepItemModelList.OrderBy(item => item.Index).Last();
                    // A group that starts with an If item needs a step above it, and that step may
                    // not be Pause, Cycle, SubStep or END. The other checks depend on the first
                    // item's IfItemType.
                    if (firstItem.IsIfItem && stepItemAfter != null)
                    {
                        if (stepItemBefore != null)
                        {
                            if (stepItemBefore.StepType == Common.StepType.type.Pause || stepItemBefore.StepType == Common.StepType.type.Cycle
                                || stepItemBefore.StepType == Common.StepType.type.SubStep
                                || stepItemBefore.StepType == Common.StepType.type.END)
                            {
                                canInsert = false;
                            }

                            // When the group starts with If, an If item directly above it must
                            // also be of type If.
                            if (firstItem.IfItemType == WpfCommon.StepIfItemType.If)
                            {
                                if (stepItemBefore.IsIfItem && stepItemBefore.IfItemType != WpfCommon.StepIfItemType.If)
                                {
                                    canInsert = false;                                    
                                }
                            }
                            else if (firstItem.IfItemType == WpfCommon.StepIfItemType.DbcIf)
                            {                             
                                // These checks compare IfItemType by enum order. They reject a
                                // non-If step above with an If item below that ranks before DbcIf.
                                // They also reject an If item above that ranks before DbcIf with
                                // an If item below that ranks before If, and any If item above
                                // that ranks after DbcIf.
                                if (!stepItemBefore.IsIfItem && stepItemAfter.IsIfItem && stepItemAfter.IfItemType < WpfCommon.StepIfItemType.DbcIf)
                                {
                                    canInsert = false;
                                }
                                if (stepItemBefore.IsIfItem && stepItemBefore.IfItemType < WpfCommon.StepIfItemType.DbcIf
                                    && stepItemAfter.IsIfItem && stepItemAfter.IfItemType < WpfCommon.StepIfItemType.If)
                                {
                                    canInsert = false;
                                }
                                if (stepItemBefore.IsIfItem && stepItemBefore.IfItemType > WpfCommon.StepIfItemType.DbcIf)
                                { 
                                    canInsert = false; 
                                }
                            }
                            else if (firstItem.IfItemType == WpfCommon.StepIfItemType.SmbusIf)
                            {
                                // A group starting with SmbusIf may sit above an If item only when
                                // that item is also SmbusIf.
                                if (stepItemAfter.IsIfItem && stepItemAfter.IfItemType != WpfCommon.StepIfItemType.SmbusIf)
                                {
                                    canInsert = false;
                                }
                            }
                           
                        }
                        else
                        {
                            canInsert = false;
                        }
                    }
                    // Apart from the checks above, a group whose last item is an If item cannot
                    // sit above an If item whose IfItemType comes earlier in enum order.
                    if (lastItem.IsIfItem && stepItemAfter != null && stepItemAfter.IsIfItem && lastItem.IfItemType > stepItemAfter.IfItemType)
                    {
                        canInsert = false;
                    }



                    if (canInsert)
                    {
                        // stepItemAfter is not null here, because a null one already set canInsert
                        // to false.
                        var afterStepItemArea = stepItemAfter.Area;


                        Rect rect;
                        // With nothing above, a zero-height rectangle at Y 0 is used, aligned to
                        // the item below, so the marker ends up halfway between 0 and that item's
                        // Top.
                        if (stepItemBefore == null)
                        {
                            rect = new Rect();
                            rect.X = afterStepItemArea.X;
                            rect.Width = afterStepItemArea.Width;
                        }
                        else
                        {
                            rect = stepItemBefore.Area;
                        }

                        // The marker starts at the leftmost of the two left edges, uses the larger
                        // width and sits halfway across the vertical gap. Example: the item above
                        // is at X 10, Y 100, height 40, width 200 (Bottom 140), and the item below
                        // is at X 20, Top 160, width 180. The marker is X 10, width 200, Y 150,
                        // height 1.
                        Rect newRect = new Rect();
                        newRect.Width = Math.Max(afterStepItemArea.Width, rect.Width);
                        newRect.X = Math.Min(afterStepItemArea.Left, rect.Left);
                        newRect.Y = rect.Bottom + ((afterStepItemArea.Top - rect.Bottom) / 2);
                        newRect.Height = 1;
                        this.InsertRect = newRect;
                        this.IsShowInsert = true;
                    }
                    else
                    {
                        IsShowInsert = false;
                        this.InsertRect = new Rect();
                    }

                }
                // Invalidates in every case, so a marker that was just hidden also disappears from
                // the screen.
                this.InvalidateVisual();

            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// IsShowInsert and InsertRect are the only state OnRender reads. Every handler above
        /// writes them and then invalidates.
        /// </summary>
        private bool IsShowInsert =false;
        private Rect InsertRect=new Rect();
        /// <summary>
        /// Resolved once for each canvas when the field initializer runs. The same brush both fills
        /// and outlines the marker.
        /// </summary>
        private Brush insertBackgroundBrush = WpfControl.Global.ResourcesEnums.GetSolidColorBrush(WpfControl.Global.ResourcesEnums.Type.InsertBackground, System.Windows.Media.Brushes.White.Color, 1);


        /// <summary>
        /// Draws after the base canvas background, so the marker lies over it. A 1-pixel-high
        /// InsertRect with a 1-pixel pen around it shows as a thin horizontal line.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (IsShowInsert)
            {
                var rect = InsertRect;
                Pen pen = new Pen(this.insertBackgroundBrush, 1);
                dc.DrawRectangle(this.insertBackgroundBrush, pen, InsertRect);
            }
        }
        #endregion
    }
}
