/*
 * Code-behind for a popup where the user picks a curve from a list, assigns an X parameter and up
 * to four Y-axis parameters to it, and confirms or cancels. The constructor restores the stored
 * window size or maximized state, and the Closing handler writes it back. The axis Checked and
 * UnChecked handlers pass the CurveAxisModel bound to the clicked CurveAxisItem into
 * WinAddCurveViewModel. Y-axis checks can also add lines for checked auxiliary parameters, using a
 * different YAxisType for each axis. Changing the selected curve first calls
 * UpdateDataToSelectCurve, and OK runs the view model's duplicate and missing-Y checks before
 * returning DialogResult true.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using JalraVel.ViewModels;
using WpfControl.Controls;
using JalraVel.Models;
using static Common.Nda.Curve;
using JalraVel.Controls;
using WpfControl.Utils;
using Common.Resource;
using Microsoft.Win32;
using WpfCommon;
using WpfCommon.Helpers;
using Common;

namespace JalraVel.Views
{
    /// <summary>
    /// WinAddCurve.xaml 的交互逻辑
    /// </summary>
    public partial class WinAddCurve : WindowPopup
    {
        /// <summary>
        /// InitWinConfig runs after InitializeComponent, so the stored size replaces the size from
        /// XAML. The Loaded handler can then replace it again, because the DataContext is only read
        /// there, after the caller has assigned it.
        /// </summary>
        public WinAddCurve()
        {
            InitializeComponent();
            InitWinConfig();

            this.Loaded += WinAddCurve_Loaded;
            this.Closing += WinAddCurve_Closing;

        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinAddCurve_Loaded(object sender, RoutedEventArgs e)
        {
            // If the DataContext is not a WinAddCurveViewModel, the restored layout is kept
            // unchanged.
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // In line-chart mode only X and Y1 stay visible. The window is then fixed at 700x480,
            // cannot be resized and is recentred. Because Closing saves the current size, closing
            // in this mode writes 700,480 to the stored setting.
            if (ctx.IsLineChart)
            {
                girdRowDataGrid.Visibility = Visibility.Collapsed;
                girdRowTextBlock.Visibility = Visibility.Collapsed;
                gridColumnY2.Visibility = Visibility.Collapsed;
                gridColumnY3.Visibility = Visibility.Collapsed;
                gridColumnY4.Visibility = Visibility.Collapsed;
                this.MinWidth = 700;
                this.MinHeight = 480;
                this.ResizeMode = ResizeMode.NoResize;
                this.Width = 700;
                this.Height = 480;
                this.CenterToScreen();
            }
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinAddCurve_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, whether from OK, Cancel or the window frame.
            SaveWinConfig();
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public void InitWinConfig()
        {
            try
            {
                // The keys are read with the second arguments "1200,656" and "0". Only a stored
                // flag of 1 maximizes the window; any other value gives a normal window at the
                // stored width and height. If reading throws, the error is logged and the window
                // keeps the size it already had.
                var sizeRect = BTSAuto81.ReadSize("CurveSetSize81", "1200,656");
                if (BTSAuto81.ReadInt("CurveSetIsMax81", "0") == 1)
                {
                    this.WindowState = System.Windows.WindowState.Maximized;
                }
                else
                {
                    this.WindowState = System.Windows.WindowState.Normal;
                    this.Width = sizeRect.Width;
                    this.Height = sizeRect.Height;
                }
            }
            catch (Exception ex)
            {
                global::Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 保存窗体参数
        /// </summary>
        public void SaveWinConfig()
        {
            try
            {
                // When the window is maximized, only the flag is written and the previously stored
                // size stays as it was. The next normal-state open therefore uses the last
                // non-maximized size.
                if (this.WindowState == System.Windows.WindowState.Maximized)
                {
                    BTSAuto81.Write("CurveSetIsMax81", "1");
                }
                else
                {
                    // Width and Height are doubles truncated by the int cast, so a width of 700.6
                    // is stored as 700.
                    BTSAuto81.WriteSize("CurveSetSize81", new System.Drawing.Size((int)this.Width, (int)this.Height));
                    BTSAuto81.Write("CurveSetIsMax81", "0");
                }
            }
            catch (Exception ex)
            {
                global::Common.LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// 曲线列表点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only events with ClickCount 1 are handled. The first press of a double-click still
            // selects; the second press (ClickCount 2) returns early.
            if (e.ClickCount != 1)//单击
            {
                return;
            }
            // Every list item is deselected before the clicked one is marked, so at most one item
            // looks selected. If the list has no items, nothing changes.
            var items = ControlsSearchHelper.GetChildObjects<ExportCustomCurveListItem>(sender as ItemsControl);
            if (items?.Count == 0) { return; }
            items.ForEach(item =>
            {
                item.IsSelected = false;
            });
            // Walks up from the element actually hit to its ExportCustomCurveListItem. A click on
            // empty space leaves all items deselected, while ctx.SelectAdvCurve keeps its old
            // value.
            var clickItem = ElementTreeUtil.FindVisualParent<ExportCustomCurveListItem>((DependencyObject)e.OriginalSource, "");
            if (clickItem == null)
            {
                return;
            }
            clickItem.IsSelected = true;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            if (clickItem.DataContext == null) { return; }
            var curveModel = clickItem.DataContext as ExportCustomCurveModel;
            // Edits shown in the dialog are written into the current curve by
            // UpdateDataToSelectCurve before SelectAdvCurve moves to the new one. Clicking the
            // curve that is already selected does nothing more.
            if (ctx.SelectAdvCurve != curveModel)
            {
                ctx.UpdateDataToSelectCurve();
                ctx.SelectAdvCurve = curveModel;
            }
        }

        /// <summary>
        /// 选中X轴参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XCurveAxisItem_Checked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The X-axis handler only assigns SelectXAxis when it changes and adds no lines,
            // unlike the Y handlers.
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            if (ctx.SelectXAxis != curveAxisModel)
            {
                ctx.SelectXAxis = curveAxisModel;
            }
        }

        /// <summary>
        /// 选中Y1轴参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y1CurveAxisItem_Checked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Setting null first means the property passes through a different value even when the
            // same model is checked again.
            ctx.SelectY1Axis = null;
            ctx.SelectY1Axis = curveAxisModel;
            // For a main parameter (IsSub false) that has auxiliary parameters, each auxiliary
            // item with IsChecked true becomes a line on the left Y axis; unchecked items are
            // skipped.
            if (!curveAxisModel.IsSub && curveAxisModel.HaveSub)//子参数，有辅参数，直接绘制所有被选中辅参数
            {
                foreach (var item in curveAxisModel.AuxCurveParamList)
                {
                    if (!item.IsChecked) { continue; }
                    ctx.AddYLine(item, YAxisType.YLeft);
                }
            }
        }

        /// <summary>
        /// 选中Y2轴参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y2CurveAxisItem_Checked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Same pattern as Y1, using SelectY2Axis and placing auxiliary lines on YRight.
            ctx.SelectY2Axis = null;
            ctx.SelectY2Axis = curveAxisModel;
            if (!curveAxisModel.IsSub && curveAxisModel.HaveSub)//子参数，有辅参数，直接绘制所有被选中辅参数
            {
                foreach (var item in curveAxisModel.AuxCurveParamList)
                {
                    if (!item.IsChecked) { continue; }
                    ctx.AddYLine(item, YAxisType.YRight);
                }
            }
        }

        /// <summary>
        /// 选中Y3轴参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y3CurveAxisItem_Checked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Same pattern as Y1, using SelectY3Axis and YAxisType.YRight1of1.
            ctx.SelectY3Axis = null;
            ctx.SelectY3Axis = curveAxisModel;
            if (!curveAxisModel.IsSub && curveAxisModel.HaveSub)//子参数，有辅参数，直接绘制所有被选中辅参数
            {
                foreach (var item in curveAxisModel.AuxCurveParamList)
                {
                    if (!item.IsChecked) { continue; }
                    ctx.AddYLine(item, YAxisType.YRight1of1);
                }
            }
        }

        /// <summary>
        /// 选中Y4轴参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y4CurveAxisItem_Checked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Same pattern as Y1, using SelectY4Axis and YAxisType.YRight2of1.
            ctx.SelectY4Axis = null;
            ctx.SelectY4Axis = curveAxisModel;
            if (!curveAxisModel.IsSub && curveAxisModel.HaveSub)//子参数，有辅参数，直接绘制所有被选中辅参数
            {
                foreach (var item in curveAxisModel.AuxCurveParamList)
                {
                    if (!item.IsChecked) { continue; }
                    ctx.AddYLine(item, YAxisType.YRight2of1);
                }
            }
        }

        /// <summary>
        /// 取消选中Y1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y1CurveAxisItem_UnChecked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Unchecking Y1 hands the model to the Y1-specific RemoveYLine1; the view model
            // decides what to remove.
            ctx.RemoveYLine1(curveAxisModel);
        }

        /// <summary>
        /// 取消选中Y2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y2CurveAxisItem_UnChecked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Each Y axis has its own remove method, here RemoveYLine2.
            ctx.RemoveYLine2(curveAxisModel);
        }

        /// <summary>
        /// 取消选中Y3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y3CurveAxisItem_UnChecked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Forwards the model to RemoveYLine3.
            ctx.RemoveYLine3(curveAxisModel);
        }

        /// <summary>
        /// 取消选中Y4
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Y4CurveAxisItem_UnChecked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var curveAxisItem = sender as CurveAxisItem;
            if (curveAxisItem == null) { return; }
            if (curveAxisItem.DataContext == null) { return; }
            var curveAxisModel = curveAxisItem.DataContext as CurveAxisModel;
            var ctx = this.DataContext as WinAddCurveViewModel;
            if (ctx == null) { return; }
            // Forwards the model to RemoveYLine4.
            ctx.RemoveYLine4(curveAxisModel);
        }

        /// <summary>
        /// 添加绘图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var ctx = this.DataContext as WinAddCurveViewModel;
            // Without a view model, OK behaves like Cancel.
            if (ctx == null)
            {
                this.DialogResult = false;
                this.Close();
                return;
            }
            // NoUpDataFlag is cleared, and then the dialog's current edits are written into the
            // selected curve, so the checks below see the latest values.
            ctx.NoUpDataFlag = false;
            ctx.UpdateDataToSelectCurve();//修正数据
            var repeatName = ctx.CheckRepeat();//检查重复和报警判断
            // A non-empty name from CheckRepeat stops the confirm. The name is shown between 【】 in
            // an error box, and the dialog stays open for correction.
            if (!string.IsNullOrEmpty(repeatName))
            {
                MessageBoxEx.ShowError(Resource.curve + "【" + repeatName + "】" + Resource.repeat + "！", Resource.error);
                return;
            }
            bool r = ctx.CheckNoYSelect();//检查是否选中
            // CheckNoYSelect returning true means no Y axis is chosen; the error is shown and the
            // dialog stays open.
            if (r)
            {
                MessageBoxEx.ShowError(Resource.atleastChoose1Yaxis, Resource.error);
                return;
            }
            // ClearNoY runs only after both checks pass. Setting DialogResult requires the window
            // to have been opened with ShowDialog; otherwise WPF throws InvalidOperationException.
            ctx.ClearNoY();
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 取消修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel returns DialogResult false; the Closing handler still saves the window size.
            this.DialogResult = false;
            this.Close();
        }


    }

}
