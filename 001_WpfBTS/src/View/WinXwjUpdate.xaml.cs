/*
 * Code-behind for an upgrade popup that lists devices in mainDataGrid. It lets the user tick or
 * untick highlighted rows, re-sort by double-clicking a column header, and keeps the window size
 * across sessions. Size and maximized state are read from BTSAuto81 keys in the constructor and
 * written back on Closing. On Loaded the window takes its WinXwjUpdateViewModel from DataContext
 * and subscribes to the view model's hide and close events, running them on the UI thread. The
 * menu and header handlers all call into ViewModel.Upgrade, so they rely on Loaded having set
 * ViewModel first.
 */
using System;
using System.Drawing;
using System.Data;
using WpfBTS.ViewModel;
using Common;
using WpfCommon;
using WpfControl.Converters;
using WpfControl.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BTSDALib;
using WpfBTS.Models;

namespace WpfBTS.View
{
    /// <summary> 逆向机升级 </summary>
    public partial class WinXwjUpdate : WpfControl.Controls.WindowPopup
    {
        /// <summary>
        /// Stays null until Loaded finds a DataContext.
        /// </summary>
        public WinXwjUpdateViewModel ViewModel;

        public WinXwjUpdate()
        {
            InitializeComponent();
            // Runs in the constructor, before the window is shown, so the stored size applies at
            // first display.
            InitWinConfig();
            this.Loaded += WinXwjUpdate_Loaded;
            this.Closing += WinXwjUpdate_Closing; 
        }

        #region ==== 初始化或销毁界面 ====

        #region == 初始化界面 ==

        /// <summary>  初始化窗体配置 </summary>
        public void InitWinConfig()
        {
            // Any failure while reading the settings is logged, and the window keeps the size set
            // in its XAML.
            try
            {
                System.Drawing.Size winSize = WpfCommon.BTSAuto81.ReadSize("XwjUpdateSize81", "1240,508");
                // Only a stored value of 1 maximizes the window. Any other value restores the
                // normal state with the stored width and height.
                if (WpfCommon.BTSAuto81.ReadInt("XwjUpdateIsMax81", "0") == 1)
                {
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowState = WindowState.Normal;
                    Width = winSize.Width; Height = winSize.Height;
                }
            }
            catch (Exception ex) { LogFile.LogErr(ex.ToString()); }
        }

        #endregion

        #region == 销毁界面 ==

        public void SaveWinConfig()
        {
            try
            {
                // When maximized, only the flag is written and the size key is left as it was, so
                // the last normal size survives for the next session.
                if (this.WindowState == WindowState.Maximized)
                {
                    WpfCommon.BTSAuto81.Write("XwjUpdateIsMax81", "1");
                }
                else
                {
                    // The casts truncate fractional sizes, for example a width of 1240.7 is stored
                    // as 1240.
                    WpfCommon.BTSAuto81.WriteSize("XwjUpdateSize81", new System.Drawing.Size(((int)Width), ((int)Height)));
                    WpfCommon.BTSAuto81.Write("XwjUpdateIsMax81", "0");
                }
            }
            catch (Exception ex) { LogFile.LogErr(ex.ToString()); }
        }

        private void WinXwjUpdate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is never cancelled here, so the configuration is written on every close.
            SaveWinConfig();
        }

        private void WinXwjUpdate_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
                this.ViewModel = this.DataContext as WinXwjUpdateViewModel;

                // These subscriptions let the view model hide or close the window without holding
                // a reference to it.
                this.ViewModel.OnHideWindow += ViewModel_OnHideWindow;
                this.ViewModel.OnCloseWindow += ViewModel_OnCloseWindow;
            }
        }

        #endregion

        #region == 窗口显示和窗口隐藏 同vm互动

        private void ViewModel_OnHideWindow(object sender, EventArgs e)
        {
            // Invoke runs the call synchronously on the UI thread, so the event can be raised from
            // a worker thread. The raiser waits until Hide completes.
            this.Dispatcher.Invoke(() =>
            {
                this.Hide();
            });
        }

        private void ViewModel_OnCloseWindow(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.Close();
            });
        }

        #endregion



        #endregion

        #region ==== 逆向机升级菜单上的点击事件  ====

        #region ==== 点右键菜单上面的是否选中菜单  ====

        //选中项打勾
        private void MenuItemSelect_Click(object sender, RoutedEventArgs e)
        {
            //防止多次操作升级文件，只有当升级主窗口：UpgradeFinished 为false才能操作
            if (this.ViewModel.Upgrade.IsUpdateFinished)
                return;

            // SelectedItems are the highlighted rows, not the checked ones. Each highlighted row
            // is handled on its own.
            var listSelectXwjs = this.mainDataGrid.SelectedItems;
            foreach (UpdateXwjInfoModel selectItem in listSelectXwjs)
            {
                if (selectItem != null)
                {
                    //如果正在升级则不察能设置所有内容，首先打勾的一定是待升级
                    if (this.ViewModel.Upgrade.IsRunningUpdate)
                    {
                        //如果升级状态为等待，支架也为待升级时
                        if (selectItem.UpgradeStatus == Upgrade.UpdateXwjStatus.type.Wait)
                        {
                            // During a run, a waiting row is ticked only if two conditions hold:
                            // no row for the same device type and ID has reached Update or a later
                            // status, and the row's channel type matches the view model's current
                            // channel type.
                            bool isSelect = true;//是否打勾
                            DevType.type selectDevType = selectItem.UpdateInfo.DevType;
                            ushort selectDevID = selectItem.UpdateInfo.DevID;
                            // Finds the status rows for the same device, identified by device type
                            // and device ID.
                            var rows = this.ViewModel.Upgrade.LookForRow((byte)selectDevType, selectDevID, false);
                            foreach (Upgrade.UpdateXwjStatus row in rows)
                            {
                                // The >= comparison relies on the enum order, where every status
                                // from Update onward counts as already in progress for that
                                // device.
                                if (row.UpdateStatus >= Upgrade.UpdateXwjStatus.type.Update)
                                {
                                    isSelect = false;
                                    break;
                                }
                            }
                            if (isSelect && selectItem.UpdateInfo.ChlTypeStr != this.ViewModel._currChlType)
                            {
                                isSelect = false;
                            }
                            if (isSelect)
                            {
                                selectItem.IsChecked = true;
                                // The row is queued as SelectedButWating, which the cancel handler
                                // can later revert to Wait.
                                this.ViewModel.Upgrade.SetStatus(selectItem.UpdateInfo, Upgrade.UpdateXwjStatus.type.SelectedButWating);
                            }
                        }
                    }
                    else
                    {
                        // When no upgrade is running, only the check mark changes and the upgrade
                        // status is left alone.
                        selectItem.IsChecked = true;
                    }
                }
            }
        }

        //选中项去勾
        private void MenuItemCancel_Click(object sender, RoutedEventArgs e)
        {
            //防止多次操作升级文件，只有当升级主窗口：UpgradeFinished 为false才能操作
            if (this.ViewModel.Upgrade.IsUpdateFinished)
                return;

            var listSelectXwjs = this.mainDataGrid.SelectedItems;
            foreach (UpdateXwjInfoModel selectItem in listSelectXwjs)
            {
                if (selectItem != null)
                {
                    //如果正在升级则不察能设置所有内容，首先打勾的一定是待升级
                    if (this.ViewModel.Upgrade.IsRunningUpdate)
                    {
                        //如果已打勾等待升级，
                        if (selectItem.UpgradeStatus == Upgrade.UpdateXwjStatus.type.SelectedButWating)
                        {
                            selectItem.IsChecked = false;
                            this.ViewModel.Upgrade.SetStatus(selectItem.UpdateInfo, Upgrade.UpdateXwjStatus.type.Wait);
                        }
                    }
                    else
                    {
                        // Outside a run, the tick is cleared on any highlighted row, whatever its
                        // status.
                        selectItem.IsChecked = false;
                    }
                }
            }
        }

        #endregion

        #region ==== 表头为单位的点击事件  ====

        private void mainDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click on a data cell finds no column header and does nothing.
            DataGridColumnHeader columnHeader = ElementTreeUtil.FindVisualParent<DataGridColumnHeader>(e.OriginalSource as DependencyObject);
            if (columnHeader != null)
            {
                // Columns are matched by reference against the named XAML columns. Any header
                // double-click, even on an unmatched column, is followed by a reload of the list.
                if (columnHeader.Column == this.colIndex)
                {
                    this.ViewModel.Upgrade.OrderByIndex();
                }
                else if (columnHeader.Column == this.colCheck)
                {
                    this.ViewModel.Upgrade.OrderByChecked();
                }
                else if (columnHeader.Column == this.colDevType)
                {
                    this.ViewModel.Upgrade.OrderByDevType();
                }
                else if (columnHeader.Column == this.colDevID)
                {
                    this.ViewModel.Upgrade.OrderByDevID();
                }
                else if (columnHeader.Column == this.colXwjID)
                {
                    this.ViewModel.Upgrade.OrderByXwjID();
                }
                else if (columnHeader.Column == this.colChlType)
                {
                    this.ViewModel.Upgrade.OrderByChlType();
                }
                else if (columnHeader.Column == this.colGuid)
                {
                    this.ViewModel.Upgrade.OrderByGuid();
                }
                else if (columnHeader.Column == this.colOldVer)
                {
                    this.ViewModel.Upgrade.OrderByOldVer();
                }
                else if (columnHeader.Column == this.colNewVer)
                {
                    this.ViewModel.Upgrade.OrderByNewVer();
                }
                else if (columnHeader.Column == this.colStatus)
                {
                    this.ViewModel.Upgrade.OrderByStatus();
                }
                // 重新装载列表
                this.ViewModel.ReloadInfoList();
            }
        }

        #endregion

        #endregion
    }
}
