/*
 * Shows a one-pixel insertion marker on a canvas during drags and turns a dropped StepTypeBoxData
 * into a new step through a WinStepEditer9sViewModel found in DataContext. OnDragOver gets the
 * insert index and the marker rectangle from the view model and writes CanInsertStep and
 * DragStepId on the static FlowCursorHelper, and OnDragLeave resets the flag. SetInsertLine serves
 * moves of existing StepItemModel9s items: it finds the nearest items outside the dragged group,
 * applies If-item placement rules and computes the marker itself. Each path only sets IsShowInsert
 * and InsertRect and invalidates, which leaves all drawing to OnRender.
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
    public class FlowChartCanvas9s:Canvas
    {
        #region Constructors

        public FlowChartCanvas9s()
        {
            // Without AllowDrop none of the drag handlers below are called for this canvas.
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
            // Hides any marker from SetInsertLine or a drag, and invalidates so that OnRender runs
            // again without it.
            IsShowInsert = false;
            InvalidateVisual();
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            // Same reset on button release, so a marker does not stay drawn after the mouse action
            // ends.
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
                if (result.GetType() == typeof(FlowChartCanvas9s))
                {
                    break;
                }
                result = VisualTreeHelper.GetParent(result);
            }

        }

        /// <summary>
        /// Adds a step of the payload's FlowType at the index resolved from the drop point, then
        /// hides the marker. Any exception, including one from a drag with no StepTypeBoxData, is
        /// logged and not rethrown.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            try
            {
                base.OnDrop(e);
                var stepfloweditoritem = (StepTypeBoxData)e.Data.GetData(typeof(StepTypeBoxData));
                var p = e.GetPosition(this);
                var viewmodel = DataContext as ViewModel.WinStepEditer9sViewModel;
                if (null != viewmodel)
                {
                    // The drop point is used, not InsertRect, so the step goes wherever
                    // GetInsertIndex maps the pointer.
                    var insertIndex = viewmodel.GetInsertIndex(p);
                    viewmodel.InsertStepItem(stepfloweditoritem.FlowType,insertIndex);
                }
                IsShowInsert = false;
                this.InvalidateVisual();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
          
            var endp = e.GetPosition(this);
            
   
            var stepfloweditoritem = (StepTypeBoxData)e.Data.GetData(typeof(StepTypeBoxData));
         
            var viewmodel = this.DataContext as ViewModel.WinStepEditer9sViewModel;
            // With no StepTypeBoxData on the drag, or a different DataContext, nothing changes and
            // the last marker stays as it was.
            if (null != viewmodel && null != stepfloweditoritem)
            {
                var insertIndex = viewmodel.GetInsertIndex(endp);
                 // The index is resolved again from the marker rectangle's top-left corner, so the
                 // step examined below is the one at the marker rather than the one under the
                 // pointer.
                 this.InsertRect = viewmodel.GetIndexLine(insertIndex, stepfloweditoritem.FlowType) ;
                var lastIndex = viewmodel.GetInsertIndex(InsertRect.Location);
                // Allowed only with a marker of positive width over an existing step. Example:
                // with 3 steps, a lastIndex of 3 makes CanInsertStep false.
                if (InsertRect.Width > 0 && lastIndex >= 0 && lastIndex < viewmodel.StepItemList.Count)
                {
                   
                    Helpers.FlowCursorHelper.CanInsertStep = true;
                    var stepitem = viewmodel.StepItemList[lastIndex];
                    // DragStepId becomes 0 for an If item at the marker, and that step's Index
                    // otherwise.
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

               
                // Shown even when insertion is not allowed, so OnRender draws whatever rectangle
                // GetIndexLine returned.
                IsShowInsert = true;
               
                this.InvalidateVisual();
            }
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            IsShowInsert = false;
            // Resets the static flag so a true value from the last OnDragOver is not left behind
            // once the drag leaves.
            Helpers.FlowCursorHelper.CanInsertStep = false;
            this.InvalidateVisual();
            
        }
        #endregion

        /// <summary>
        /// 设置插入标记
        /// </summary>
        /// <param name="nIndex"></param>
        public  void SetInsertLine(int nIndex,List<WpfCommon.Models.Step9.StepItemModel9s> stepItemModelList =null/*拖动列表*/)
        {
            // Places the marker for moving the items in stepItemModelList to list position nIndex,
            // between the nearest items outside that group. A negative index, or a null or empty
            // list, hides the marker.
            var viewmodel = this.DataContext as ViewModel.WinStepEditer9sViewModel;
            if (null != viewmodel)
            {
                if (nIndex < 0 || stepItemModelList == null ||stepItemModelList.Count <= 0)
                {
                    IsShowInsert = false;
                    this.InsertRect = new Rect();
                }
                else
                {
                    bool canInsert = true;
                    // curIndex is the list position of the dragged item with the highest Index.
                    // When nIndex is past it, both searches start one slot lower to skip over the
                    // group being moved. An item not in the list gives -1, which makes any nIndex
                    // of 0 or more shift.
                    var curIndex = viewmodel.StepItemList.IndexOf(stepItemModelList.OrderByDescending(item => item.Index).FirstOrDefault());//如果有重复的 取最后一个  避免list拼接条件分支后index 被重写
                    WpfCommon.Models.Step9.StepItemModel9s stepItemBefore = null;
                    WpfCommon.Models.Step9.StepItemModel9s stepItemAfter = null;
                    int index = 0;
                    if (nIndex > curIndex) 
                    {
                        index = 1;
                    }
                    // Example: items A to E, dragging B (curIndex 1) to nIndex 3. The shift is 1,
                    // so this upward scan starts at 3 and picks D, and the downward scan starts at
                    // 4 and picks E.
                    for (int i = Math.Min(nIndex - 1+index, viewmodel.StepItemList.Count - 1);i>=0;i--)
                    {
                        var item = viewmodel.StepItemList[i];
                        if (!stepItemModelList.Contains(item))
                        {
                            stepItemBefore = item; break;
                        }
                    }
                    // With nIndex 0 this scan starts at 0, while the upward scan starts at -1 and
                    // leaves stepItemBefore null.
                    for (int i = nIndex+index; i < viewmodel.StepItemList.Count; i++)
                    {
                        var item = viewmodel.StepItemList[i];
                            if (!stepItemModelList.Contains(item))
                            {
                                stepItemAfter = item; break;
                            }
                    }

                    // A missing item below is allowed here. An If item below is allowed only when
                    // the group's item with the highest Index is also an If item.
                    if (stepItemAfter != null && stepItemAfter.IsIfItem)
                    {
                        if (!stepItemModelList.OrderByDescending(item=>item.Index).First().IsIfItem) 
                        { canInsert = false; }
                    }
                    // A group starting with an If item needs a step above it that is not Pause,
                    // Cycle, SubStep or END.
                    if (stepItemModelList.OrderBy(item=>item.Index).First().IsIfItem)
                    {
                        if (stepItemBefore != null)
                        {
                            if (stepItemBefore.StepType== Common.StepType.type.Pause|| stepItemBefore.StepType == Common.StepType.type.Cycle
                                || stepItemBefore.StepType == Common.StepType.type.SubStep
                                || stepItemBefore.StepType == Common.StepType.type.END )
                            {
                                canInsert = false;
                            }
                        }else
                        {
                            canInsert = false;
                        }
                    }
                 
                   
                    // At least one neighbour is needed. A group that covers the whole list leaves
                    // both null and hides the marker.
                    if (canInsert && (stepItemAfter != null || stepItemBefore != null))
                    {
                        // With no item below, a zero-height rectangle at the Bottom of the item
                        // above is used, so the marker sits exactly on that Bottom. Example: an
                        // item above at Y 100 with height 40 puts the marker at Y 140.
                        var afterStepItemArea = stepItemAfter != null ? stepItemAfter.Area : new Rect(stepItemBefore.Area.Left, stepItemBefore.Area.Bottom, stepItemBefore.Area.Width, 0);
                      

                        Rect rect;
                        // With nothing above, a zero-height rectangle at Y 0 is used, which puts
                        // the marker halfway between 0 and the Top of the item below.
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

                        // Leftmost edge, larger width and the middle of the vertical gap. Example:
                        // above is X 10, Bottom 140, width 200, and below is X 20, Top 160, width
                        // 180, which gives X 10, width 200, Y 150 and height 1.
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
                // Invalidates in every case, so a marker that has just been hidden is also removed
                // from the screen.
                this.InvalidateVisual();

            }
        }

        #region Methods

        #endregion

        #region Properties

        /// <summary>
        /// These two fields are all that OnRender reads, and every handler sets them before
        /// invalidating.
        /// </summary>
        private bool IsShowInsert=false;
        private Rect InsertRect= new Rect(); 
        /// <summary>
        /// Resolved once for each canvas instance. The same brush fills and outlines the marker.
        /// </summary>
        private Brush insertBackgroundBrush = WpfControl.Global.ResourcesEnums.GetSolidColorBrush(WpfControl.Global.ResourcesEnums.Type.InsertBackground, System.Windows.Media.Brushes.White.Color, 1);


        /// <summary>
        /// Drawn after the base background, so a 1-pixel-high InsertRect shows as a thin line over
        /// the canvas.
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
