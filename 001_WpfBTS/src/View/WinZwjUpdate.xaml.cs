/*
 * Code-behind for the terminal upgrade popup, which stores its size and maximized state under
 * ZwjUpdate keys. The constructor restores these settings. Closing first asks
 * Upgrade.ZwjUpgrade_FormClosing whether the window may close; if not, it shows an error and
 * cancels, otherwise it saves the configuration. Loaded binds the view model, subscribes to its
 * hide and close events and calls Init. The right-click menu handlers tick or untick highlighted
 * rows, with stricter rules while an upgrade is running.
 */
using System;
using System.Drawing;
using WpfBTS.ViewModel;
using Common;
using WpfCommon;
using WpfControl.Converters;
using WpfControl.Utils;
using System.Windows;
using System.Windows.Controls;
using BTSDALib;
using WpfBTS.Models;

namespace WpfBTS.View
{
    /// <summary> 终端机升级 </summary>
    public partial class WinZwjUpdate:WpfControl.Controls.WindowPopup
    {
        /// <summary>
        /// Stays null until Loaded finds a DataContext. Closing checks for null, so closing before
        /// that skips the upgrade check.
        /// </summary>
        public WinZwjUpdateViewModel ViewModel;       

        public WinZwjUpdate()
        {
            InitializeComponent();           
            InitWinConfig();
            this.Loaded += WinZwjUpdate_Loaded;
            this.Closing += WinZwjUpdate_Closing;
        }

        #region ==== 初始化或销毁界面 ====

        #region == 初始化界面 ==

        /// <summary>  初始化窗体配置 </summary>
        public void InitWinConfig()
        {
            try
            {
                System.Drawing.Size winSize = WpfCommon.BTSAuto81.ReadSize("ZwjUpdateSize81", "1240,508");
                // Only a stored value of 1 maximizes the window. Any other value uses the stored
                // size.
                if (WpfCommon.BTSAuto81.ReadInt("ZwjUpdateIsMax81", "0") == 1)
                {
                    WindowState = WindowState.Maximized;                 
                }
                else
                {
                    WindowState = WindowState.Normal;

                    this.Width = winSize.Width; Height = winSize.Height;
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
                // When maximized, the size key is left untouched, so the last normal size is kept.
                if (this.WindowState == WindowState.Maximized)
                {
                    WpfCommon.BTSAuto81.Write("ZwjUpdateIsMax81", "1");
                }
                else
                {
                    WpfCommon.BTSAuto81.WriteSize("ZwjUpdateSize81", new System.Drawing.Size(((int)Width), ((int)Height)));
                    WpfCommon.BTSAuto81.Write("ZwjUpdateIsMax81", "0");
                }
            }
            catch (Exception ex) { LogFile.LogErr(ex.ToString()); }
        }

        private void WinZwjUpdate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The && short-circuits, so with no view model the upgrade check is skipped and the
            // configuration is saved.
            if (this.ViewModel != null && this.ViewModel.Upgrade.ZwjUpgrade_FormClosing() == false)
            {
                MessageBoxEx.ShowError(Common.Resource.Resource.canNotCloseBeforeFinish, Common.Resource.Resource.error);               
                // Cancelling keeps the window open, and the return skips SaveWinConfig, so the
                // settings are written only when the window really closes.
                e.Cancel = true; return;
            }

            SaveWinConfig();
        }

        private void WinZwjUpdate_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
                this.ViewModel = this.DataContext as WinZwjUpdateViewModel;
                this.ViewModel.OnHideWindow += ViewModel_OnHideWindow;
                this.ViewModel.OnCloseWindow += ViewModel_OnCloseWindow;
                // Init runs after the event subscriptions, so hide or close requests raised during
                // Init reach this window.
                this.ViewModel.Init();
            }
        }

        #endregion

        private void ViewModel_OnCloseWindow(object sender, EventArgs e)
        {
            // Invoke blocks the raising thread until Close has run on the UI thread.
            this.Dispatcher.Invoke(() =>
            {
                this.Close();
            });
        }

        private void ViewModel_OnHideWindow(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.Hide();
            });
        }

        #endregion

        #region ==== 终端机升级菜单上的点击事件  ====

        #region ==== 点右键菜单上面的是否选中菜单  ====

        //右菜单上选中菜单
        private void MenuItemSelect_Click(object sender, RoutedEventArgs e)
        {
            //防止多次操作升级文件，只有当升级主窗口：UpgradeFinished 为false才能操作
            if (this.ViewModel.Upgrade.IsUpdateFinished)
                return;

            var listSelectZwjs = this.mainDataGrid.SelectedItems;
            foreach (UpdateZwjInfoModel selectItem in listSelectZwjs)
            { 
                if (selectItem != null)
                {
                    //如果正在升级则不察能设置所有内容，首先打勾的一定是待升级
                    if (this.ViewModel.Upgrade.IsRunningUpdate)
                    {
                        //如果升级状态为等待，支架也为待升级时
                        if (selectItem.UpgradeStatus == Upgrade.UpdateZwjStatus.type.Wait)
                        {
                            selectItem.IsChecked = true;
                            this.ViewModel.Upgrade.SetStatus(selectItem.UpdateInfo, Upgrade.UpdateZwjStatus.type.SelectedButWating);
                        }
                    }
                    else
                    {
                        // When no upgrade is running, only the check mark changes.
                        selectItem.IsChecked = true;
                    }
                }
            }
        }

        //右菜单上去选菜单
        private void MenuItemCancel_Click(object sender, RoutedEventArgs e)
        {           
            //防止多次操作升级文件，只有当升级主窗口：UpgradeFinished 为false才能操作
            if (this.ViewModel.Upgrade.IsUpdateFinished)
                return;

            var listSelectZwjs = this.mainDataGrid.SelectedItems;
            foreach (UpdateZwjInfoModel selectItem in listSelectZwjs)
            {
                if (selectItem != null)
                {
                    //如果正在升级则不察能设置所有内容
                    if (this.ViewModel.Upgrade.IsRunningUpdate)
                    {
                        //如果已打勾等待升级
                        if (selectItem.UpgradeStatus == Upgrade.UpdateZwjStatus.type.SelectedButWating)
                        {
                            selectItem.IsChecked = false;
                            this.ViewModel.Upgrade.SetStatus(selectItem.UpdateInfo, Upgrade.UpdateZwjStatus.type.Wait);
                        }
                    }
                    else
                    {
                        // Outside a run, the tick is cleared regardless of the row's status.
                        selectItem.IsChecked = false;
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
