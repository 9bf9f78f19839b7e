/*
 * Code-behind for a popup that edits step files: a tree of step files and groups, a step editing
 * grid, an error list and DBC/SMBUS tables, with nearly all state held in the
 * WinStepEditerViewModel set as DataContext. Layout is kept per view type (Start, StepReset,
 * StepCopy, SubStep): InitWinConfig reads it into the window and view model through BTSAuto81
 * keys, and the Closing handler writes it back under the same keys. The tree handlers do
 * selection, Ctrl and Shift multi-select and renaming by hand; renaming moves files or folders on
 * disk or calls StepFileService for cloud items. The edit handlers set EditingStep.IsModified, and
 * BtnStart_Click sets DialogResult to true, which makes Closing skip the unsaved-changes check.
 * DataContext must be set before Loaded or InitWinConfig runs, because both return early without
 * it.
 */
using JalraVel.Views;
using BTSService;
using BTSService.Services;
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfCommon.Service;
using WpfControl.Controls;
using WpfControl.Utils;
using WpfStep.ViewModel;
using Size = System.Drawing.Size;

namespace WpfStep.View
{
    /// <summary>
    /// WinStepEditer.xaml 的交互逻辑
    /// </summary>
    public partial class WinStepEditer : WpfControl.Controls.WindowPopup
    {
        /// <summary>
        /// Builds the window, copies the example templates on first use, and hooks focus handling
        /// and language refresh.
        /// </summary>
        public WinStepEditer()
        {
            InitializeComponent();
            // Runs before any DataContext exists; it depends only on the BTSAuto81 flag and the
            // system configuration.
            InitStepTemplates();

            // A click on an empty part of the window ends any open cell edit in the step grid and
            // moves focus to the hidden txtFocus element. Pending text-box input is committed
            // through normal lost-focus handling before the next action.
            MouseDown += (t, s) =>
            {
                Keyboard.ClearFocus();
                stepEditerGrid.CancelEdit();
                txtFocus.Focus();
            };

            // Each language change re-applies the captions that Loaded and RefresLang set in code,
            // because those captions are not bound to resources.
            RuntimeData.LanguageChangedEvent += () => { RefresLang(); };
        }

        /// <summary>
        /// Adjusts controls for the view type once the window is shown. Start and StepCopy keep the
        /// XAML defaults; StepReset and SubStep fold the left panel and relabel the start button as
        /// OK.
        /// </summary>
        private void WindowPopup_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
                return;

            WinStepEditerViewModel model = this.DataContext as WinStepEditerViewModel;
            // Reset mode reuses the start-step caption for a reset caption and hides the
            // auto-backup list.
            if (model.ViewType == StepEditerViewType.StepReset)
            {
                model.IsFlodLeft = true;
                TextblockStartStep.Text = Resource.resetStep;
                BtnStart.Content = Resource.ok;
                expanderAutoBackup.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (model.ViewType == StepEditerViewType.SubStep)
            {
                // Sub-step mode also hides the save button, the auto-backup list and the channel
                // list, and turns off the battery-mass display, so the window is used only to pick
                // steps and confirm.
                model.IsFlodLeft = true;
                BtnStart.Content = Resource.ok;
                btnSaveStep.Visibility = System.Windows.Visibility.Collapsed;
                expanderAutoBackup.Visibility = System.Windows.Visibility.Collapsed;
                expanderChlList.Visibility = System.Windows.Visibility.Collapsed;
                model.IsShowBatteryMass = false;
            }
        }

        /// <summary>
        /// DialogResult is true only after BtnStart_Click succeeds. Any other close (title-bar
        /// close, Escape, code) first lets the view model decide whether the edited step needs
        /// saving.
        /// </summary>
        private void WindowPopup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 检查是否要保存
            if (this.DialogResult != true)
            {
                // Assumes DataContext is the view model; the layout save below checks for null,
                // but this call does not.
                WinStepEditerViewModel model = this.DataContext as WinStepEditerViewModel;
                model.CheckEditingStepSave();
            }

            // 保存布局
            this.SaveWinConfig();
        }

        #region 窗口布局
        /// <summary>
        /// 初始化窗口布局
        /// </summary>
        public void InitWinConfig()
        {
            // Restores window size, panel folding, expander states and the step display type for
            // the current view type. Each view type has its own key prefix (StepMain, StepReset,
            // StepCopy, StepSub), so resizing one mode never changes another. Any exception is
            // logged, and the window then keeps whatever was already applied.
            try
            {
                if (this.DataContext == null)
                    return;

                WinStepEditerViewModel model = this.DataContext as WinStepEditerViewModel;
                // Start view. The default size "1304,664" applies when no size has been stored
                // yet.
                if (model.ViewType == StepEditerViewType.Start)
                {
                    // 窗口大小
                    Size size = BTSAuto81.ReadSize("StepMainSize81", "1304,664");
                    // A stored maximized flag of 1 wins over the stored size. The size is still
                    // read but ignored, and WPF keeps it as the restore size only if it was
                    // applied earlier.
                    if (BTSAuto81.ReadInt("StepMainIsMax81", "0") == 1)
                    {
                        this.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        this.Width = size.Width;
                        this.Height = size.Height;
                    }

                    // 左右两边栏是否折叠
                    bool isleft = BTSAuto81.ReadInt("StepMainIsFlodLeft81", "1") == 1;
                    // Defaults: left panel folded, step-file list, main channel list and detail
                    // expanded; everything else collapsed. Any stored value other than 1 reads as
                    // false.
                    bool isright = BTSAuto81.ReadInt("StepMainIsFlodRight81", "0") == 1;

                    // StepFile
                    bool bexpandStepFile = BTSAuto81.ReadInt("StepMainIsExpendStepFile81", "1") == 1;

                    // 自动备份列表
                    bool bexpandedAutoBackup = BTSAuto81.ReadInt("StepMainIsExpendAutoBackup81", "0") == 1;

                    // Chl曲线属性列表
                    bool bexpandedChl = BTSAuto81.ReadInt("StepMainIsExpendChl81", "0") == 1;

                    // DBC列表
                    bool bexpandedDBC = BTSAuto81.ReadInt("StepMainIsExpendDBC81", "0") == 1;

                    // SMBUS列表
                    bool bexpandedSMBUS = BTSAuto81.ReadInt("StepMainIsExpendSMBUS81", "0") == 1;

                    // 主通道
                    bool bexpandedMainChl = BTSAuto81.ReadInt("StepMainIsExpendMainChl81", "1") == 1;

                    // 辅助通道
                    bool bexpandedAuxChl = BTSAuto81.ReadInt("StepMainIsExpendAuxChl81", "0") == 1;

                    // 温度盒
                    bool bexpandedTempBox = BTSAuto81.ReadInt("StepMainIsExpendTempBox81", "0") == 1;

                    // 其他
                    bool bexpandedOther = BTSAuto81.ReadInt("StepMainIsExpendOther81", "0") == 1;

                    // 阶跃的基本信息
                    bool bshowDetail = BTSAuto81.ReadInt("StepMainIsShowDetail81", "1") == 1;

                    // 阶跃的展示类型
                    int showType = BTSAuto81.ReadInt("StepMainStepShowType81", "0");                    

                    // 更新变量
                    model.IsFlodLeft = isleft;
                    // These view-model flags drive the bound panels and expanders; SaveWinConfig
                    // reads the same properties back on closing.
                    model.IsFlodRight = isright;
                    model.IsExpandStepFile = bexpandStepFile;
                    model.IsExpandedAutoBackup = bexpandedAutoBackup;
                    model.IsExpandedChl = bexpandedChl;
                    model.IsExpandedDBC = bexpandedDBC;
                    model.IsExpandedSMBUS = bexpandedSMBUS;
                    model.IsExpandedMainChl = bexpandedMainChl;
                    model.IsExpandedAuxChl = bexpandedAuxChl;
                    model.IsExpandedTempBox = bexpandedTempBox;
                    model.IsExpandedOther = bexpandedOther;
                    model.IsShowDetail = bshowDetail;
                    // The stored integer is cast straight to StepViewType, so 0 (the default)
                    // gives the first enum value.
                    model.StepShowType = (StepViewType)showType;
                }
                else if (model.ViewType == StepEditerViewType.StepReset)
                {
                    // 窗口大小
                    Size size = BTSAuto81.ReadSize("StepResetSize81", "1304,664");
                    // Reset view: same logic and defaults as the Start branch, under
                    // StepReset-prefixed keys.
                    if (BTSAuto81.ReadInt("StepResetIsMax81", "0") == 1)
                    {
                        this.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        this.Width = size.Width;
                        this.Height = size.Height;
                    }

                    // 左右两边栏是否折叠
                    bool isleft = BTSAuto81.ReadInt("StepResetIsFlodLeft81", "1") == 1;
                    bool isright = BTSAuto81.ReadInt("StepResetIsFlodRight81", "0") == 1;

                    // StepFile
                    bool bexpandStepFile = BTSAuto81.ReadInt("StepResetIsExpendStepFile81", "1") == 1;

                    // 自动备份列表
                    bool bexpandedAutoBackup = BTSAuto81.ReadInt("StepResetIsExpendAutoBackup81", "0") == 1;

                    // Chl曲线属性列表
                    bool bexpandedChl = BTSAuto81.ReadInt("StepResetIsExpendChl81", "0") == 1;

                    // DBC列表
                    bool bexpandedDBC = BTSAuto81.ReadInt("StepResetIsExpendDBC81", "0") == 1;

                    // SMBUS列表
                    bool bexpandedSMBUS = BTSAuto81.ReadInt("StepResetIsExpendSMBUS81", "0") == 1;

                    // 主通道
                    bool bexpandedMainChl = BTSAuto81.ReadInt("StepResetIsExpendMainChl81", "1") == 1;

                    // 辅助通道
                    bool bexpandedAuxChl = BTSAuto81.ReadInt("StepResetIsExpendAuxChl81", "0") == 1;

                    // 温度盒
                    bool bexpandedTempBox = BTSAuto81.ReadInt("StepResetIsExpendTempBox81", "0") == 1;

                    // 其他
                    bool bexpandedOther = BTSAuto81.ReadInt("StepResetIsExpendOther81", "0") == 1;

                    // 阶跃的基本信息
                    bool bshowDetail = BTSAuto81.ReadInt("StepResetIsShowDetail81", "1") == 1;

                    // 阶跃的展示类型
                    int showType = BTSAuto81.ReadInt("StepResetStepShowType81", "0");

                    // 更新变量
                    model.IsFlodLeft = isleft;
                    model.IsFlodRight = isright;
                    model.IsExpandStepFile = bexpandStepFile;
                    model.IsExpandedAutoBackup = bexpandedAutoBackup;
                    model.IsExpandedChl = bexpandedChl;
                    model.IsExpandedDBC = bexpandedDBC;
                    model.IsExpandedSMBUS = bexpandedSMBUS;
                    model.IsExpandedMainChl = bexpandedMainChl;
                    model.IsExpandedAuxChl = bexpandedAuxChl;
                    model.IsExpandedTempBox = bexpandedTempBox;
                    model.IsExpandedOther = bexpandedOther;
                    model.IsShowDetail = bshowDetail;
                    model.StepShowType = (StepViewType)showType;
                }
                else if (model.ViewType == StepEditerViewType.StepCopy)
                {
                    // 窗口大小
                    Size size = BTSAuto81.ReadSize("StepCopySize81", "1304,664");
                    // Copy view: same logic and defaults, under StepCopy-prefixed keys.
                    if (BTSAuto81.ReadInt("StepCopyIsMax81", "0") == 1)
                    {
                        this.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        this.Width = size.Width;
                        this.Height = size.Height;
                    }

                    // 左右两边栏是否折叠
                    bool isleft = BTSAuto81.ReadInt("StepCopyIsFlodLeft81", "1") == 1;
                    bool isright = BTSAuto81.ReadInt("StepCopyIsFlodRight81", "0") == 1;

                    // StepFile
                    bool bexpandStepFile = BTSAuto81.ReadInt("StepCopyIsExpendStepFile81", "1") == 1;

                    // 自动备份列表
                    bool bexpandedAutoBackup = BTSAuto81.ReadInt("StepCopyIsExpendAutoBackup81", "0") == 1;

                    // Chl曲线属性列表
                    bool bexpandedChl = BTSAuto81.ReadInt("StepCopyIsExpendChl81", "0") == 1;

                    // DBC列表
                    bool bexpandedDBC = BTSAuto81.ReadInt("StepCopyIsExpendDBC81", "0") == 1;

                    // SMBUS列表
                    bool bexpandedSMBUS = BTSAuto81.ReadInt("StepCopyIsExpendSMBUS81", "0") == 1;

                    // 主通道
                    bool bexpandedMainChl = BTSAuto81.ReadInt("StepCopyIsExpendMainChl81", "1") == 1;

                    // 辅助通道
                    bool bexpandedAuxChl = BTSAuto81.ReadInt("StepCopyIsExpendAuxChl81", "0") == 1;

                    // 温度盒
                    bool bexpandedTempBox = BTSAuto81.ReadInt("StepCopyIsExpendTempBox81", "0") == 1;

                    // 其他
                    bool bexpandedOther = BTSAuto81.ReadInt("StepCopyIsExpendOther81", "0") == 1;

                    // 阶跃的基本信息
                    bool bshowDetail = BTSAuto81.ReadInt("StepCopyIsShowDetail81", "1") == 1;

                    // 阶跃的展示类型
                    int showType = BTSAuto81.ReadInt("StepCopyStepShowType81", "0");

                    // 更新变量
                    model.IsFlodLeft = isleft;
                    model.IsFlodRight = isright;
                    model.IsExpandStepFile = bexpandStepFile;
                    model.IsExpandedAutoBackup = bexpandedAutoBackup;
                    model.IsExpandedChl = bexpandedChl;
                    model.IsExpandedDBC = bexpandedDBC;
                    model.IsExpandedSMBUS = bexpandedSMBUS;
                    model.IsExpandedMainChl = bexpandedMainChl;
                    model.IsExpandedAuxChl = bexpandedAuxChl;
                    model.IsExpandedTempBox = bexpandedTempBox;
                    model.IsExpandedOther = bexpandedOther;
                    model.IsShowDetail = bshowDetail;
                    model.StepShowType = (StepViewType)showType;
                }
                else if (model.ViewType == StepEditerViewType.SubStep)
                {
                    // 窗口大小
                    Size size = BTSAuto81.ReadSize("StepSubSize81", "1304,664");
                    // Sub-step view: same logic and defaults, under StepSub-prefixed keys. Loaded
                    // later forces the left panel folded for this mode whatever is stored.
                    if (BTSAuto81.ReadInt("StepSubIsMax81", "0") == 1)
                    {
                        this.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        this.Width = size.Width;
                        this.Height = size.Height;
                    }

                    // 左右两边栏是否折叠
                    bool isleft = BTSAuto81.ReadInt("StepSubIsFlodLeft81", "1") == 1;
                    bool isright = BTSAuto81.ReadInt("StepSubIsFlodRight81", "0") == 1;

                    // StepFile
                    bool bexpandStepFile = BTSAuto81.ReadInt("StepSubIsExpendStepFile81", "1") == 1;

                    // 自动备份列表
                    bool bexpandedAutoBackup = BTSAuto81.ReadInt("StepSubIsExpendAutoBackup81", "0") == 1;

                    // Chl曲线属性列表
                    bool bexpandedChl = BTSAuto81.ReadInt("StepSubIsExpendChl81", "0") == 1;

                    // DBC列表
                    bool bexpandedDBC = BTSAuto81.ReadInt("StepSubIsExpendDBC81", "0") == 1;

                    // SMBUS列表
                    bool bexpandedSMBUS = BTSAuto81.ReadInt("StepSubIsExpendSMBUS81", "0") == 1;

                    // 主通道
                    bool bexpandedMainChl = BTSAuto81.ReadInt("StepSubIsExpendMainChl81", "1") == 1;

                    // 辅助通道
                    bool bexpandedAuxChl = BTSAuto81.ReadInt("StepSubIsExpendAuxChl81", "0") == 1;

                    // 温度盒
                    bool bexpandedTempBox = BTSAuto81.ReadInt("StepSubIsExpendTempBox81", "0") == 1;

                    // 其他
                    bool bexpandedOther = BTSAuto81.ReadInt("StepSubIsExpendOther81", "0") == 1;

                    // 阶跃的基本信息
                    bool bshowDetail = BTSAuto81.ReadInt("StepSubIsShowDetail81", "1") == 1;

                    // 阶跃的展示类型
                    int showType = BTSAuto81.ReadInt("StepSubStepShowType81", "0");

                    // 更新变量
                    model.IsFlodLeft = isleft;
                    model.IsFlodRight = isright;
                    model.IsExpandStepFile = bexpandStepFile;
                    model.IsExpandedAutoBackup = bexpandedAutoBackup;
                    model.IsExpandedChl = bexpandedChl;
                    model.IsExpandedDBC = bexpandedDBC;
                    model.IsExpandedSMBUS = bexpandedSMBUS;
                    model.IsExpandedMainChl = bexpandedMainChl;
                    model.IsExpandedAuxChl = bexpandedAuxChl;
                    model.IsExpandedTempBox = bexpandedTempBox;
                    model.IsExpandedOther = bexpandedOther;
                    model.IsShowDetail = bshowDetail;
                    model.StepShowType = (StepViewType)showType;
                }
            }
            catch (Exception ex)
            {
                // Errors reading layout are only logged, so a bad stored value never stops the
                // window from opening.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 保存窗口布局
        /// </summary>
        private void SaveWinConfig()
        {
            // Mirror of InitWinConfig: writes the current layout under the key prefix for the view
            // type, using "1"/"0" strings that the reader compares with 1.
            try
            {
                if (this.DataContext == null)
                    return;

                WinStepEditerViewModel model = this.DataContext as WinStepEditerViewModel;
                if (model.ViewType == StepEditerViewType.Start)
                {
                    // 窗口大小
                    if (this.WindowState == WindowState.Maximized)
                    {
                        // When maximized, only the flag is written. The previously stored normal
                        // size is left untouched, so the next non-maximized opening uses the last
                        // normal size.
                        BTSAuto81.Write("StepMainIsMax81", "1");
                    }
                    else
                    {
                        // Width and Height are doubles truncated to int; for example 1304.75 is
                        // stored as 1304.
                        BTSAuto81.WriteSize("StepMainSize81", new Size((int)this.Width, (int)this.Height));
                        BTSAuto81.Write("StepMainIsMax81", "0");
                    }

                    // 左右两边栏是否折叠
                    BTSAuto81.Write("StepMainIsFlodLeft81", model.IsFlodLeft ? "1" : "0");
                    // Each flag is written as "1" or "0" so that ReadInt(...) == 1 restores it
                    // exactly.
                    BTSAuto81.Write("StepMainIsFlodRight81", model.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendStepFile81", model.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendAutoBackup81", model.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendChl81", model.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendDBC81", model.IsExpandedDBC ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendSMBUS81", model.IsExpandedSMBUS ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendMainChl81", model.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendAuxChl81", model.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendTempBox81", model.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendOther81", model.IsExpandedOther ? "1" : "0");
                    BTSAuto81.Write("StepMainIsShowDetail81", model.IsShowDetail ? "1" : "0");
                    // The enum is stored as its integer text, for example "1", which InitWinConfig
                    // casts back.
                    BTSAuto81.Write("StepMainStepShowType81", ((int)model.StepShowType).ToString());
                }
                else if (model.ViewType == StepEditerViewType.StepReset)
                {
                    // 窗口大小
                    if (this.WindowState == WindowState.Maximized)
                    {
                        // Reset view: same keys as the Start branch with the StepReset prefix.
                        BTSAuto81.Write("StepResetIsMax81", "1");
                    }
                    else
                    {
                        BTSAuto81.WriteSize("StepResetSize81", new Size((int)this.Width, (int)this.Height));
                        BTSAuto81.Write("StepResetIsMax81", "0");
                    }

                    // 左右两边栏是否折叠
                    BTSAuto81.Write("StepResetIsFlodLeft81", model.IsFlodLeft ? "1" : "0");
                    BTSAuto81.Write("StepResetIsFlodRight81", model.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendStepFile81", model.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendAutoBackup81", model.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendChl81", model.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendDBC81", model.IsExpandedDBC ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendSMBUS81", model.IsExpandedSMBUS ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendMainChl81", model.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendAuxChl81", model.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendTempBox81", model.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendOther81", model.IsExpandedOther ? "1" : "0");
                    BTSAuto81.Write("StepResetIsShowDetail81", model.IsShowDetail ? "1" : "0");
                    BTSAuto81.Write("StepResetStepShowType81", ((int)model.StepShowType).ToString());
                }
                else if (model.ViewType == StepEditerViewType.StepCopy)
                {
                    // 窗口大小
                    if (this.WindowState == WindowState.Maximized)
                    {
                        // Copy view: same keys with the StepCopy prefix.
                        BTSAuto81.Write("StepCopyIsMax81", "1");
                    }
                    else
                    {
                        BTSAuto81.WriteSize("StepCopySize81", new Size((int)this.Width, (int)this.Height));
                        BTSAuto81.Write("StepCopyIsMax81", "0");
                    }

                    // 左右两边栏是否折叠
                    BTSAuto81.Write("StepCopyIsFlodLeft81", model.IsFlodLeft ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsFlodRight81", model.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendStepFile81", model.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendAutoBackup81", model.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendChl81", model.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendDBC81", model.IsExpandedDBC ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendSMBUS81", model.IsExpandedSMBUS ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendMainChl81", model.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendAuxChl81", model.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendTempBox81", model.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendOther81", model.IsExpandedOther ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsShowDetail81", model.IsShowDetail ? "1" : "0");
                    BTSAuto81.Write("StepCopyStepShowType81", ((int)model.StepShowType).ToString());
                }
                else if (model.ViewType == StepEditerViewType.SubStep)
                {
                    // 窗口大小
                    if (this.WindowState == WindowState.Maximized)
                    {
                        // Sub-step view: same keys with the StepSub prefix.
                        BTSAuto81.Write("StepSubIsMax81", "1");
                    }
                    else
                    {
                        BTSAuto81.WriteSize("StepSubSize81", new Size((int)this.Width, (int)this.Height));
                        BTSAuto81.Write("StepSubIsMax81", "0");
                    }

                    // 左右两边栏是否折叠
                    BTSAuto81.Write("StepSubIsFlodLeft81", model.IsFlodLeft ? "1" : "0");
                    BTSAuto81.Write("StepSubIsFlodRight81", model.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendStepFile81", model.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendAutoBackup81", model.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendChl81", model.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendDBC81", model.IsExpandedDBC ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendSMBUS81", model.IsExpandedSMBUS ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendMainChl81", model.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendAuxChl81", model.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendTempBox81", model.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendOther81", model.IsExpandedOther ? "1" : "0");
                    BTSAuto81.Write("StepSubIsShowDetail81", model.IsShowDetail ? "1" : "0");
                    BTSAuto81.Write("StepSubStepShowType81", ((int)model.StepShowType).ToString());
                }
            }
            catch (Exception ex)
            {
                // A failed write is logged and does not block the window from closing.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化系统语言
        /// </summary>
        /// <param name="type"></param>
        private void InitLanguage(SysConfigParam.Language_Tpye type)
        {
            // Hands the language choice to the shared base configuration model; the window's own
            // captions follow through LanguageChangedEvent and RefresLang.
            JalraVel.ViewModels.BaseConfigModel.SetLang(type);
        }

        /// <summary>
        /// 刷新语言
        /// </summary>
        private void RefresLang()
        {
            // Sets again the captions that Loaded sets in code, now in the new language. The final
            // else covers both Start and StepCopy, which use the start-step caption and Start
            // label.
            WinStepEditerViewModel windowStepEditorModel = this.DataContext as WinStepEditerViewModel;
            if (windowStepEditorModel.ViewType == StepEditerViewType.StepReset)
            {
                TextblockStartStep.Text = Resource.resetStep;
                BtnStart.Content = Resource.ok;
            }
            else if (windowStepEditorModel.ViewType == StepEditerViewType.SubStep)
            {
                BtnStart.Content = Resource.ok;
            }
            else
            {
                TextblockStartStep.Text = Resource.startStep;
                BtnStart.Content = Resource.start;
            }

            // The channel-selection button caption is set in every mode.
            BtnSelectChl.Content = Resource.selectChl;
        }

        #endregion

        #region ##00 操作演示

        /// <summary>
        /// Copies four bundled example step files into a Templates folder under the step manager
        /// directory, once per installation. The LoadedStepExample flag is written only after all
        /// four writes succeed, so if a write throws, the copy is tried again the next time the
        /// window is built. File.WriteAllText replaces any existing file of the same name.
        /// </summary>
        private void InitStepTemplates()
        {
            if (BTSAuto81.ReadInt("LoadedStepExample", "0") == 0)
            {
                string dir = RuntimeData.SysConfig.sysSet.StepManagerDir + "//Templates";
                // The folder is created when missing so the writes below have a target.
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                File.WriteAllText(dir + "//battery example test.xml", Properties.Resources.battery_example_test);
                File.WriteAllText(dir + "//CITT example test.xml", Properties.Resources.CITT_example_test);
                File.WriteAllText(dir + "//GITT example test.xml", Properties.Resources.GITT_example_test);
                File.WriteAllText(dir + "//PITT example test.xml", Properties.Resources.PITT_example_test);
                BTSAuto81.Write("LoadedStepExample", "1");
            }
        }
        #endregion

        #region ##01 重命名
        /// <summary>
        /// 重命名文本框加载完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditingTxb_Loaded(object sender, RoutedEventArgs e)
        {
            // Rename box present and visible when first loaded: give it focus and select all text,
            // so typing replaces the old name.
            TextBox txb = sender as TextBox;

            // 编辑状态
            if (txb.Visibility == Visibility.Visible)
            {
                txb.Focus();
                txb.SelectAll();
            }
        }

        /// <summary>
        /// 重命名显示隐藏事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditingTxb_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Covers a rename box that already exists and is shown later; it gets the same focus
            // and select-all as on load.
            TextBox txb = sender as TextBox;

            // 编辑状态
            if (txb.Visibility == Visibility.Visible)
            {
                txb.Focus();
                txb.SelectAll();
            }
        }

        /// <summary>
        /// 文本框失去焦点，重命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditingTxb_LostFocus(object sender, RoutedEventArgs e)
        {
            // Commits a rename when the edit box loses focus. Cloud items are renamed through the
            // service; local groups and files are moved on disk.
            TextBox txb = sender as TextBox;
            StepModel stepModel = txb.DataContext as StepModel;
            // The name is trimmed. An empty name, or one equal to the current name, just leaves
            // edit mode with nothing renamed.
            string newName = txb.Text.Trim();
            if (stepModel==null || string.IsNullOrEmpty(newName) || stepModel.Name == newName)
            {
                if (stepModel != null)
                    stepModel.IsEditName = false;
                return;
            }

            // 重命名
            if (newName.All(c => !Path.GetInvalidFileNameChars().Contains(c))) 
            {
                // The branches below run only when every character is valid in a file name.
                // Otherwise nothing is renamed and edit mode simply ends.
                if (stepModel.IsCloud) //云文件
                {
                    // For cloud items the file extension is added back to the new name, and the
                    // FileType argument tells the service whether a folder or a file is renamed.
                    var r = StepFileService.Rename(stepModel.CloudID, newName + stepModel.CloudFileExtension, stepModel.IsGroup ? WpfCommon.Service.FileType.Folder : WpfCommon.Service.FileType.File);
                    // Failure covers no response, a code other than 200, or a false Data flag. The
                    // service message is shown and the box goes back to the old name.
                    if (r == null || r.Code != 200 || !r.Data)
                    {
                        MessageBoxEx.ShowError("重命名云文件失败:" + r?.Message, Resource.error);
                        txb.Text = stepModel.Name;
                    }
                    else
                    {
                        stepModel.Name = txb.Text;
                    }
                }
                else if (stepModel.IsGroup) //组文件夹
                {
                    // A group is a folder, and the new folder is a sibling under the same parent.
                    // For example, Steps\GroupA renamed to GroupB becomes Steps\GroupB.
                    string newFullPath = Path.Combine(new DirectoryInfo(stepModel.FullPath).Parent.FullName, newName);
                    // An existing folder with that name blocks the rename and restores the old
                    // text instead of merging or overwriting.
                    if (Directory.Exists(newFullPath))
                    {
                        MessageBoxEx.Show(Resource.stepGroupNameRepeat, Resource.tip);
                        txb.Text = stepModel.Name;
                    }
                    else
                    {
                        // After Directory.Move the model's name and path are updated to match the
                        // disk.
                        Directory.Move(stepModel.FullPath, newFullPath);
                        stepModel.Name = newName;
                        stepModel.FullPath = newFullPath;

                        // 修改子工步
                        foreach (var childs in stepModel.Children)
                        {
                            // Direct children moved with the folder, so their paths are rebuilt
                            // under the new folder, for example Steps\GroupB\cycle.xml. Only one
                            // level of children is updated here.
                            childs.FullPath = Path.Combine(newFullPath, childs.NameAndExtension);
                        }
                    }
                }
                else  //文件
                {
                    // A step file always gets the .xml extension in its current folder. For
                    // example, Steps\GroupA\old.xml renamed "new" becomes Steps\GroupA\new.xml.
                    string newFullPath = Path.Combine(Path.GetDirectoryName(stepModel.FullPath), newName + ".xml");
                    // An existing file with that name blocks the rename and restores the old text,
                    // so no file is overwritten.
                    if (File.Exists(newFullPath))
                    {
                        MessageBoxEx.Show(Resource.stepFileNameRepeat, Resource.tip);
                        txb.Text = stepModel.Name;
                    }
                    else
                    {
                        // The file is moved first and the model updated afterwards; if the move
                        // throws, the model keeps its old name and path.
                        File.Move(stepModel.FullPath, newFullPath);
                        stepModel.Name = newName;
                        stepModel.FullPath = newFullPath;
                    }
                }
            }
            // Every path that reaches here, renamed or not, leaves edit mode.
            stepModel.IsEditName = false;
        }

        private void EditingTxb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            // Text containing characters invalid in a file name is rejected as it is typed. A tooltip
            // shows for 1.5 s; closing it happens on the UI thread because the delay continuation
            // runs elsewhere.
            if (e.Text.Any(c=>Path.GetInvalidFileNameChars().Contains(c)))
            {
                // Marking the input handled keeps the typed characters out of the box.
                e.Handled = true;

                // 提示非法字符
                ToolTip tip = new ToolTip();
                // A new tooltip with the invalid-text message opens under the box for each
                // rejected input.
                tip.Placement = PlacementMode.Bottom;
                tip.Content = Resource.invalid;
                tip.PlacementTarget = textbox;
                tip.IsOpen = true;

                // Task.Delay finishes off the UI thread, so closing the tooltip is sent to the
                // dispatcher.
                Task.Delay(1500).ContinueWith(t =>
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        tip.IsOpen = false;
                    });
                });
            }
        }
        #endregion

        #region ##02 StepTreeView

        /// <summary>
        /// 鼠标右键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Preview events tunnel from the outer group item down to the inner item, so each
            // TreeViewItem on the path gets this call. Only the item nearest the clicked element,
            // matched against sender, acts on it.
            TreeViewItem item = ElementTreeUtil.FindVisualParent<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (item == null || item != sender) return;
            StepModel stepModel = item.DataContext as StepModel;
            // 右击不是ctrl按下,若选择多个 -》不用恢复单选
            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                // Without Ctrl, right-clicking an unselected item makes it the only selection.
                // Right-clicking an item already in a multi-selection keeps the whole selection
                // for the context menu. Either way the item leaves rename mode.
                if (!stepModel.IsSelected) UnSelectedAll();
                stepModel.IsSelected = true;
                stepModel.IsEditName = false;
                // The TreeViewItem is selected too, so treeView.SelectedItem follows the
                // right-clicked item.
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// 鼠标左键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks on the expand arrow only expand or collapse; they never change the selection.
            if (e.Source is ToggleButton) return;
            // 根据点击的源头, 找到TreeViewItem
            TreeViewItem item = ElementTreeUtil.FindVisualParent<TreeViewItem>(e.OriginalSource as DependencyObject);
            // Same nearest-item check as for the right button, so an outer group does not also
            // handle a click on its child.
            if (item == null || item != sender) return;
            StepModel stepModel = item.DataContext as StepModel;

            // A plain click clears all selection before selecting the clicked item. Ctrl and Shift
            // keep the current selection as a starting point.
            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                UnSelectedAll();
            }

            // Shift选择
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // 为空时，则选中和点击的对象
                if (treeView.SelectedItem == null)
                {
                    // With no earlier item selected there is no anchor, so Shift-click just
                    // selects the clicked item.
                    stepModel.IsSelected = true;
                    return;
                }

                // Handling the event stops the item's normal mouse-down selection, so
                // treeView.SelectedItem stays at the earlier item and keeps serving as the anchor
                // for later Shift-clicks.
                e.Handled = true;

                // 鼠标点击两次的对象
                bool set = false;
                StepModel startModel = null;

                // 最后一个对象
                StepModel end = treeView.SelectedItem as StepModel;
                // The anchor also leaves rename mode so the range click does not leave it editing.
                if (end != null)
                {
                    // Walks groups and their direct children in display order. Selection turns on
                    // at whichever of the anchor or the clicked item comes first and turns off
                    // after the other one. Example: G1 holds a and b, G2 holds c; anchor a,
                    // Shift-click c. The walk G1, a, b, G2, c selects a, b, G2 and c, and G1 stays
                    // unselected. Shift-clicking the anchor itself selects only that item.
                    end.IsEditName = false; //不加可能导致ShiftSelect点击的Name编辑状态

                    // 设置选择的条目
                    foreach (StepModel group in treeView.ItemsSource)
                    {
                        // 确定起点
                        if (startModel == null)
                        {
                            if (group == end)
                            {
                                set = true;
                                startModel = stepModel;
                            }
                            else if (group == stepModel)
                            {
                                set = true;
                                startModel = end;
                            }
                        }

                        // Every item visited gets the current flag, so items outside the range are
                        // cleared as well.
                        group.IsSelected = set;

                        // 在选不上终点，则取消选择
                        if (set && group == startModel)
                        {
                            // The range end is included, then selection switches off for the rest
                            // of the walk.
                            set = false;
                        }

                        // Children get the same start/stop test; deeper levels are not walked.
                        if (group.Children.Any())
                        {
                            foreach (StepModel step in group.Children)
                            {
                                if (startModel == null)
                                {
                                    if (step == end)
                                    {
                                        set = true;
                                        startModel = stepModel;
                                    }
                                    else if (step == stepModel)
                                    {
                                        set = true;
                                        startModel = end;
                                    }
                                }

                                step.IsSelected = set;

                                // 在选不上终点，则取消选择
                                if (set && step == startModel)
                                {
                                    set = false;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Ctrl选择
                if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                {
                    // Ctrl-click toggles the item, so clicking a selected item removes it from the
                    // selection.
                    stepModel.IsSelected = !stepModel.IsSelected;
                }
                else
                {
                    // A plain click, after the earlier clear, leaves just this item selected.
                    stepModel.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// 右键菜单打开时按选中项决定各项是否可用
        /// </summary>
        private void TreeContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            (this.DataContext as WinStepEditerViewModel)?.ContextMenuOpeningCmd.Execute(null);
        }

        /// <summary>
        /// treeViewItem IsExpand设置False时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewItem_Collapsed(object sender, RoutedEventArgs e)
        {
            // Collapsing a group clears the selection on its direct children, so hidden items are
            // not acted on by selection-based commands.
            StepModel steps = (sender as TreeViewItem).DataContext as StepModel;
            if (steps != null)
            {
                foreach (var item in steps.Children)
                {
                    item.IsSelected = false;
                }
            }

            //阻断module向group齐射
            //!!!不能直接注释掉这个方法, 不然module的设置Collapsed时，仍会收到module的Collapsed齐射
            e.Handled = true;
        }

        /// <summary>
        /// 重写鼠标滚轮，处理treeview滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            
            // When the tree's own scroll viewer shows no vertical scrollbar, a new MouseWheel
            // event is raised on the tree with the same delta, so it bubbles up to enclosing
            // elements that can scroll.
            ScrollViewer scroll = ElementTreeUtil.FindVisualChild<ScrollViewer>(treeView);
            if (scroll.ComputedVerticalScrollBarVisibility == Visibility.Collapsed)
            {
                MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                treeView.RaiseEvent(eventArg);
            }
        }

        /// <summary>
        /// 全部不选
        /// </summary>
        private void UnSelectedAll()
        {
            // Clears IsSelected on every group and, through UnSelect, on all their descendants at
            // any depth.
            foreach (StepModel group in treeView.ItemsSource)
            {
                group.IsSelected = false;
                if (group.Children.Any())
                {
                    UnSelect(group.Children);
                }
            }
        }

        /// <summary>
        /// 取消选择
        /// </summary>
        /// <param name="stepModels"></param>
        private void UnSelect(IEnumerable<StepModel> stepModels)
        {
            // Recurses until it reaches items with no children.
            foreach (StepModel step in stepModels)
            {
                step.IsSelected = false;
                UnSelect(step.Children);
            }
        }

        #endregion

        #region ##03 编辑事件

        /// <summary>
        /// 输入文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StepData_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Typing marks the edited step as modified, but not before the window has loaded or
            // while the view model is loading data, so filling fields from code is not taken as a
            // user edit.
            if (IsLoaded)
            {
                WinStepEditerViewModel vmodel = this.DataContext as WinStepEditerViewModel;

                // 不在加载中
                if (!vmodel.IsLoading)
                {
                    vmodel.EditingStep.IsModified = true;
                }
            }
        }

        /// <summary>
        /// 输入改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StepData_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same rule for text changes. This also catches pasted or deleted text, which raises
            // no TextInput event.
            if (IsLoaded)
            {
                WinStepEditerViewModel vmodel = this.DataContext as WinStepEditerViewModel;

                // 不在加载中
                if (!vmodel.IsLoading)
                {
                    vmodel.EditingStep.IsModified = true;
                }
            }
        }

        /// <summary>
        /// 下拉列表改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StepData_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from any selector inside the editor, so only ComboBox
            // changes count as edits. IsLoading is not checked here.
            if (IsLoaded)
            {
                if (e.OriginalSource is ComboBox)
                {
                    WinStepEditerViewModel vmodel = this.DataContext as WinStepEditerViewModel;
                    vmodel.EditingStep.IsModified = true;
                }
            }
        }

        /// <summary>
        /// 数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Number_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Accepts digits, one leading minus and a single decimal point. A minus is allowed
            // only while the box is empty: typing "-" into "12" is rejected, into "" it is
            // accepted. A "." is rejected once the text already has one. The checks look only at
            // the current text, not at the caret or selection.
            TextBox tb = e.OriginalSource as TextBox;
            Regex regex = new Regex(@"^[0-9]*$");

            if (e.Text == "-")
            {
                // 减号只能在首位输入
                if (!string.IsNullOrEmpty(tb.Text))
                {
                    e.Handled = true;
                    return;
                }

            }
            else if (e.Text == ".")
            {
                // 不允许重复输入分隔符
                if (tb.Text.Contains("."))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!regex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
        }

        #endregion

        #region ##04 系统配置
        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // The shared configuration window is shown modally. The view model reloads the system
            // configuration afterwards so that channels changed there show up in the editor.
            WinConfigPlatform.Instance.Opacity = 1;
            WinConfigPlatform.Instance.LoadType(WinConfigPlatform.ConfigDisplayType.Normal);
            WinConfigPlatform.Instance.ShowDialog();
            // 重新加载通道
            WinStepEditerViewModel vmodel = this.DataContext as WinStepEditerViewModel;
            vmodel.LoadSysConfig();
        }
        #endregion

        #region ##05 编辑阶跃
        /// <summary>
        /// 只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txboxWidth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Digits only; signs and decimal points are rejected.
            Regex regex = new Regex(@"^[0-9]*$");
            if (!regex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 只能输入正数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PositiveNum_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Like Number_PreviewTextInput without the minus sign: digits and at most one decimal
            // point.
            TextBox tb = e.OriginalSource as TextBox;
            Regex regex = new Regex(@"^[0-9]*$");

            if (e.Text == ".")
            {
                // 不允许重复输入分隔符
                if (tb.Text.Contains("."))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!regex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
        }


        /// <summary>
        /// 向上按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            // Raises the start step by one up to the step limit for the device type, inclusive.
            // With a limit of 100, 99 becomes 100 and 100 stays 100.
            if (IsLoaded)
            {
                WinStepEditerViewModel vmodel = this.DataContext as WinStepEditerViewModel;
                if (vmodel.EditingStep.StartStepID < Step.MaxStepCount(vmodel.DevType))
                    vmodel.EditingStep.StartStepID += 1;
            }
        }

        /// <summary>
        /// 向下按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                WinStepEditerViewModel vmodel = this.DataContext as WinStepEditerViewModel;
                // Lowers the start step by one, with 1 as the lowest value.
                if (vmodel.EditingStep.StartStepID > 1)
                    vmodel.EditingStep.StartStepID -= 1;
            }
        }
        #endregion

        #region ##06 错误检查事件
        /// <summary>
        /// 双击datagrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErrorDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking an error row jumps the step grid to the step it refers to. StepIndex
            // is text, so a row whose index is not a positive number does nothing.
            if (IsLoaded)
            {
                if (DataGridErr.SelectedItem != null)
                {
                    StepErrorItemModel stepErrorModel = DataGridErr.SelectedItem as StepErrorItemModel;
                    int stepStartID = 0;
                    if (int.TryParse(stepErrorModel.StepIndex, out stepStartID) && stepStartID > 0)
                    {
                        stepEditerGrid.EditerSelectStep(stepStartID);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Every wheel turn over the grid raises a new MouseWheel event on the grid itself with the
        /// same delta and the grid as source.
        /// </summary>
        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = MouseWheelEvent;
            eventArg.Source = sender;
            (sender as DataGrid).RaiseEvent(eventArg);
        }

        /// <summary>
        /// Switches how steps are displayed through the view model. The chosen StepShowType is
        /// saved with the layout on closing.
        /// </summary>
        private void btnEditType_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(DataContext is WinStepEditerViewModel vmodel)) return;
                vmodel.ChangedStepShowType();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// The target group is taken from the Border or TextBlock under the pointer in the move-to
        /// menu. Clicks on any other element pass nothing to MoveToCmd.
        /// </summary>
        private void MenuItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StepModel stepModel = null;
            if (e.OriginalSource is Border border)
            {
                stepModel = border?.DataContext as StepModel;
            }
            else if (e.OriginalSource is TextBlock textBlock)
            {
                stepModel = textBlock?.DataContext as StepModel;
            }

            if (stepModel != null)
            {
                if (!(DataContext is WinStepEditerViewModel vmodel)) return;
                vmodel.MoveToCmd.Execute(stepModel);
            }
        }

        /// <summary>
        /// When the view model refuses to start, the window stays open. On success DialogResult is
        /// set to true, so the Closing handler skips the unsaved-changes check and only saves the
        /// layout.
        /// </summary>
        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(DataContext is WinStepEditerViewModel vmodel)) return;
                if (!vmodel.OnStartStep()) return;
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Validates and applies an edited DBC interface ID. Only the interface column is handled,
        /// and its value is read from the LimitTextBox inside the editing cell.
        /// </summary>
        private void datagridDBC_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                if (e.Column == colDbcInferface)
                {
                    if (!(DataContext is WinStepEditerViewModel vmodel)) return;

                    LimitTextBox txt = ElementTreeUtil.FindVisualChild<LimitTextBox>(e.EditingElement);
                    if (txt == null) return;

                    int index = e.Row.GetIndex();
                    string sttID = txt.Text;

                    // CheckInterfaceID returns a non-empty string when the ID is not allowed for
                    // this row index. The entered text is shown as the error, and cancelling keeps
                    // the cell in edit mode.
                    if (!string.IsNullOrWhiteSpace(DBC.CheckInterfaceID(sttID, vmodel.ListDbc, index)))
                    {
                        MessageBoxEx.ShowError(sttID, Resource.error);
                        e.Cancel = true;
                        return;
                    }

                    // The parse result is ignored, so text that is not a valid uint gives a CAN ID
                    // of 0.
                    uint.TryParse(sttID, out uint value);
                    if (index < vmodel.ListDBCItem.Count)
                    {
                        // The prefix is read before CanID changes, so the custom variable group
                        // signal strings can be rewritten from the old prefix to the new one.
                        var oldPrefix = vmodel.ListDBCItem[index].DBC.GetPrefix();
                        vmodel.ListDBCItem[index].DBC.CanID = value;
                        vmodel.ListDBCItem[index].DBC.SetCustomVarGroupsSigStr(vmodel.CusVarGroup, oldPrefix);
                        // The change is applied only when the row index exists in ListDBCItem, and
                        // then the step is marked modified.
                        vmodel.EditingStep.IsModified = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Passes the grid's current multi-selection to the view model on every selection change.
        /// </summary>
        private void datagridDBC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as WinStepEditerViewModel)?.DBCSelectedChangedCmd.Execute(datagridDBC.SelectedItems);
        }

        /// <summary>
        /// Same forwarding for the current-DBC grid.
        /// </summary>
        private void datagridCurrentDbc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as WinStepEditerViewModel)?.CurrDBCSelectedChangedCmd.Execute(datagridCurrentDbc.SelectedItems);
        }

        /// <summary>
        /// Same forwarding for the SMBUS grid.
        /// </summary>
        private void datagridSmbus_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as WinStepEditerViewModel)?.SmbusSelectedChangedCmd.Execute(datagridSmbus.SelectedItems);
        }
    }
}
