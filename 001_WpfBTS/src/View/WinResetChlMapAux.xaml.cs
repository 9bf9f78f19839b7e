/*
 * Code-behind for a popup in which channels are dragged from a list onto auxiliary channel items.
 * A mouse-down inside DevsGrid selects the clicked MapChannelItemAux and clears the selection on
 * all others. A left-button press on the channel grid records a start point. A later move past the
 * system drag threshold starts a drag of the view model's SelectListChl, with custom cursors
 * supplied through GiveFeedback. The drop handler accepts only an unmapped, non-main channel
 * dropped on an unmapped item whose main channel is already mapped, and then marks the parent view
 * model as edited.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfControl.Utils;
using WpfCommon.Helpers;
using WpfBTS.Controls;
using WpfBTS.ViewModel;
using WpfBTS.Models;
using Common;
using WpfCommon.Models;

namespace WpfBTS.View
{
    /// <summary> 重定向辅控通道 </summary>
    public partial class WinResetChlMapAux : WpfControl.Controls.WindowPopup
    {
        /// <summary> 是否是拖起来主通道 </summary>
        public bool IsDragMainChl { get; set; }

        public WinResetChlMapAux()
        {
            InitializeComponent();
            this.IsVisibleChanged += WinResetChlMapAux_IsVisibleChanged;
        }

        private void WinResetChlMapAux_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        #region ====辅控通道的相关====

        /// <summary> 鼠标左键按下 </summary>
        private void DevsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element, so clicks that land outside any
            // channel item are ignored.
            MapChannelItemAux item = ElementTreeUtil.FindVisualParent<MapChannelItemAux>(e.OriginalSource as DependencyObject);
            if (item == null) return;
            if (e.ClickCount == 1)
            {
                List<MapChannelItemAux> list = ControlsSearchHelper.GetChildObjects<MapChannelItemAux>(this.DevsGrid);
                // Returns when the grid holds no channel items.
                if (list?.Count == 0) return;
                list.ForEach(delegate (MapChannelItemAux mapChannelItem)
                {
                    mapChannelItem.IsSelected = false;
                });
                // After the loop, exactly the clicked item is selected.
                item.IsSelected = true;
            }
        }

        //拖动开始坐标
        protected Point m_DragStartPoint;
        //是否拖动
        protected bool m_IsDraging = false;

        /// <summary> 鼠标左键按下 </summary>
        private void ChlGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to the window, which is the same reference the move
            // handler uses for its comparison.
            m_DragStartPoint = e.GetPosition(null);
        }

        /// <summary> 鼠标移动 </summary>
        private void ChlGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            WinResetChlMapAuxViewModel vm = this.DataContext as WinResetChlMapAuxViewModel;
            if (vm == null)
                return;
            if (vm.SelectListChl == null)
                return;
            // A channel that is already mapped cannot be dragged.
            if (vm.SelectListChl.IsMaped)
                return;

            // m_IsDraging stays true for the whole blocking DoDragDrop call, which keeps a second
            // drag from starting while one is active.
            if (e.LeftButton == MouseButtonState.Pressed && !m_IsDraging)
            {
                Point position = e.GetPosition(null);
                // Either axis alone can start the drag. For example, with a threshold of 4, a move
                // of 5 px right and 1 px down starts it.
                if (Math.Abs(position.X - m_DragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(position.Y - m_DragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    m_IsDraging = true;
                    // The payload is keyed by the ResetChlMapNodeModel type, which is the same key
                    // the drop handler checks with GetDataPresent.
                    DataObject dataObj = new DataObject(typeof(ResetChlMapNodeModel), vm.SelectListChl);
                    // Records whether the dragged channel is a main channel on both the view model
                    // and the window, before the drag begins.
                    vm.IsDragMainChl = vm.SelectListChl.NodeMap.ChannelType == ChlType.type.mainChl;
                    this.IsDragMainChl = vm.SelectListChl.NodeMap.ChannelType == ChlType.type.mainChl;
                    Grid grid = sender as Grid;
                    // The feedback handler is attached only for the length of this drag. After
                    // DoDragDrop returns it is detached and the cursor is reset to the arrow.
                    grid.GiveFeedback += WinResetChlMap_GiveFeedback;
                    DragDrop.DoDragDrop(grid, dataObj, DragDropEffects.All);
                    grid.GiveFeedback -= WinResetChlMap_GiveFeedback;
                    Mouse.SetCursor(Cursors.Arrow);
                    m_IsDraging = false;
                }
            }
        }

        private void WinResetChlMap_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // A None effect means the current target will not accept the drop, so the not-allowed
            // cursor is shown.
            if (e.Effects == DragDropEffects.None)
            {
                System.Windows.Input.Mouse.SetCursor(WpfBTS.Helper.BtsCursors.MapAuxNotAllowCur);
            }
            else
            {
                System.Windows.Input.Mouse.SetCursor(WpfBTS.Helper.BtsCursors.MapAuxAllowCur);
            }
            e.Handled = true;
        }

        /// <summary> 拖进去放下 </summary>
        private void DevsGrid_PreviewDrop(object sender, DragEventArgs e)
        {
            var dataObj = e.Data;
            if (dataObj.GetDataPresent(typeof(ResetChlMapNodeModel)))
            {
                var auxMapModel = dataObj.GetData(typeof(ResetChlMapNodeModel)) as ResetChlMapNodeModel;
                // The same rules as the drag start apply here: mapped channels are refused.
                if (auxMapModel.IsMaped) return;
                var winResetViewModel = this.DataContext as WinResetChlMapAuxViewModel;
                if (winResetViewModel == null)
                    return;
                //不能拖动的支架通道
                if ((auxMapModel.NodeMap).ChannelType == ChlType.type.mainChl)
                {
                    return;
                }
                // The target item is found from the element under the drop point, so a drop
                // between items does nothing.
                MapChannelItemAux item = ElementTreeUtil.FindVisualParent<MapChannelItemAux>(e.OriginalSource as DependencyObject);
                if (item == null) return;
                MapAuxChlModel chlModel = item.DataContext as MapAuxChlModel;
                if (chlModel == null)
                    return;
                //只能放在未使用的辅控通道上、主通道已重定向的设备
                if (chlModel.IsMaped) return;
                // The target device's main channel must already be redirected before an auxiliary
                // channel can be placed on it.
                if (!chlModel.MainChl.MainIsMaped) return;
                // The only effect of a valid drop here is to set Edited on the parent view model.
                winResetViewModel.ParentVM.Edited = true;
            }
        }

        #endregion
    }
}
