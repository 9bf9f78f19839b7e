/*
 * Code-behind for a step-editor popup that works through a WinStepEditer9sViewModel held in
 * DataContext. On load it changes labels and hides panels according to the view model's ViewType.
 * InitWinConfig reads the window size and panel fold/expand state from BTSAuto81 keys named by
 * that ViewType, and SaveWinConfig writes them back while the window closes; InitWinConfig does
 * nothing until DataContext is set. The left tree of step files and folders supports click, Ctrl
 * and Shift selection, and renames local or cloud entries from an inline text box. Other handlers
 * filter typed input, mark the editing step as modified, and close with DialogResult true when the
 * view model accepts the start.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.IO;
using WpfControl.Utils;
using WpfCommon;
using WpfStep.ViewModel;
using WpfCommon.Models.Step;
using Common;
using System.Text.RegularExpressions;
using JalraVel.Views;
using JalraVel.ViewModels;
using WpfCommon.Service;
using BTSService.Services;

namespace WpfStep.View
{
    /// <summary>
    /// WinStepEditer9s.xaml 的交互逻辑
    /// </summary>
    public partial class WinStepEditer9s : WpfControl.Controls.WindowPopup
    {
        #region 构造函数
        /// <summary>
        /// Every later language change calls RefresLang, which re-applies the localized texts of
        /// the start label and buttons to this window.
        /// </summary>
        public WinStepEditer9s()
        {
            InitializeComponent();
            MouseDown += WinStepEditer_MouseDown;
            RuntimeData.LanguageChangedEvent += () => { RefresLang(); };
        }
        /// <summary>
        /// A click on empty window space clears keyboard focus, asks stepEditerGrid to cancel its
        /// current edit, and then parks focus on txtFocus, so no editor control keeps focus after
        /// the click.
        /// </summary>
        void WinStepEditer_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Keyboard.ClearFocus();
            stepEditerGrid.CancelEdit();
            txtFocus.Focus();
        }

        #endregion
        #region 窗口

        /// <summary>
        /// Start and StepCopy keep the layout defined in XAML. Only StepReset and SubStep are
        /// reshaped here, and a window with no DataContext is left unchanged.
        /// </summary>
        private void WindowPopup_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            var winmodel = DataContext as WinStepEditer9sViewModel;
            // In peltenia mode the start-step box becomes a reset-step label, cannot be edited,
            // and the start button reads as OK.
            if (winmodel.ViewType == StepEditerViewType.StepReset)
            {
                winmodel.IsFlodLeft = true;
                this.TextblockStartStep.Text = Common.Resource.Resource.resetStep;
                this.NumicStartStepID.IsEnabled = false;
                this.BtnStart.Content = Common.Resource.Resource.ok;

                // The reset view also hides the auto-backup panel, so its saved expanded state has
                // no visible effect in that mode.
                this.expanderAutoBackup.Visibility = Visibility.Collapsed;
            }
            else if (winmodel.ViewType == StepEditerViewType.SubStep)
            {
                // The sub-step view folds the left panel and labels the start button OK. It hides
                // the save button and the auto-backup and channel-list panels, and turns off the
                // battery-mass display in the view model.
                winmodel.IsFlodLeft = true;
                this.BtnStart.Content = Common.Resource.Resource.ok;
                this.btnSaveStep.Visibility= Visibility.Collapsed;
                this.expanderAutoBackup.Visibility = Visibility.Collapsed;
                this.expanderChlList.Visibility = Visibility.Collapsed;
                winmodel.IsShowBatteryMass = false;
            }
        }

        private void WindowPopup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // DialogResult is true only after BtnStart_Click succeeds. Any other close, such as
            // the title-bar X, first lets the view model check the editing step for unsaved
            // changes.
            if (this.DialogResult != true) //点击X关闭
            {
                var datacontext = this.DataContext as WinStepEditer9sViewModel;
                datacontext.CheckEditingStepSave();
            }

            // Layout is saved on every close path, both after a successful start and after a
            // cancel.
            SaveWinConfig();
        }

        /// <summary>
        /// Each of the four branches reads the same settings under its own key prefix: StepMain for
        /// Start, StepReset, StepCopy and StepSub for SubStep. A flag counts as true only when it
        /// reads exactly 1. Fold-left, expand-step-file, expand-main-channel and show-detail pass
        /// "1" as their default, while the other flags pass none. Any ViewType outside these four
        /// applies nothing. An exception is logged and stops the method, so settings assigned
        /// before it stay applied.
        /// </summary>
        public void InitWinConfig()
        {
            try
            {
                if (DataContext == null)
                {
                    return;
                }

                var winmodel = DataContext as WinStepEditer9sViewModel;
                if (winmodel.ViewType == StepEditerViewType.Start)
                {
                    // The default "1304,664" is used when no size has been stored under this key.
                    var size = BTSAuto81.ReadSize("StepMainSize81", "1304,664");

                    // With the maximized flag set, the stored size is not applied here; it remains
                    // available for the next non-maximized session.
                    if (BTSAuto81.ReadInt("StepMainIsMax81") == 1)
                    {
                        WindowState = System.Windows.WindowState.Maximized;
                    }
                    else
                    {
                        Width = size.Width;
                        Height = size.Height;
                    }

                    bool isFlodLeft = BTSAuto81.ReadInt("StepMainIsFlodLeft81", "1") == 1;
                    bool isFlodRight = BTSAuto81.ReadInt("StepMainIsFlodRight81") == 1;
                    bool isExpandStepFile = BTSAuto81.ReadInt("StepMainIsExpendStepFile81", "1") == 1;
                    bool isExpandAutoBackup = BTSAuto81.ReadInt("StepMainIsExpendAutoBackup81") == 1;
                    bool isExpandedChl = BTSAuto81.ReadInt("StepMainIsExpendChl81") == 1;
                    bool isExpandedMainChl = BTSAuto81.ReadInt("StepMainIsExpendMainChl81", "1") == 1;
                    bool isExpandedAuxChl = BTSAuto81.ReadInt("StepMainIsExpendAuxChl81") == 1;
                    bool isExpandedTempBox = BTSAuto81.ReadInt("StepMainIsExpendTempBox81") == 1;
                    bool isShowDetail = BTSAuto81.ReadInt("StepMainIsShowDetail81", "1") == 1;
                    // The stored integer is cast straight to StepViewType. A number that matches
                    // no member still converts, because C# enum casts do not check the value.
                    int stepShowType = BTSAuto81.ReadInt("StepMainStepShowType81");

                    winmodel.IsFlodLeft = isFlodLeft;
                    winmodel.IsFlodRight = isFlodRight;
                    winmodel.IsExpandStepFile = isExpandStepFile;
                    winmodel.IsExpandedAutoBackup = isExpandAutoBackup;
                    winmodel.IsExpandedChl = isExpandedChl;
                    winmodel.IsExpandedMainChl = isExpandedMainChl;
                    winmodel.IsExpandedAuxChl = isExpandedAuxChl;
                    winmodel.IsExpandedTempBox = isExpandedTempBox;
                    winmodel.IsShowDetail = isShowDetail;
                    winmodel.StepShowType = (StepViewType)stepShowType;
                }
                else if (winmodel.ViewType == StepEditerViewType.StepReset)
                {
                    // Same layout as the Start branch, read under the StepReset prefix.
                    var size = BTSAuto81.ReadSize("StepResetSize81", "1304,664");

                    if (BTSAuto81.ReadInt("StepResetIsMax81") == 1)
                    {
                        WindowState = System.Windows.WindowState.Maximized;
                    }
                    else
                    {
                        Width = size.Width;
                        Height = size.Height;
                    }

                    bool isFlodLeft = BTSAuto81.ReadInt("StepResetIsFlodLeft81", "1") == 1;
                    bool isFlodRight = BTSAuto81.ReadInt("StepResetIsFlodRight81") == 1;
                    bool isExpandStepFile = BTSAuto81.ReadInt("StepResetIsExpendStepFile81", "1") == 1;
                    bool isExpandAutoBackup = BTSAuto81.ReadInt("StepResetIsExpendAutoBackup81") == 1;
                    bool isExpandedChl = BTSAuto81.ReadInt("StepResetIsExpendChl81") == 1;
                    bool isExpandedMainChl = BTSAuto81.ReadInt("StepResetIsExpendMainChl81", "1") == 1;
                    bool isExpandedAuxChl = BTSAuto81.ReadInt("StepResetIsExpendAuxChl81") == 1;
                    bool isExpandedTempBox = BTSAuto81.ReadInt("StepResetIsExpendTempBox81") == 1;
                    bool isShowDetail = BTSAuto81.ReadInt("StepResetIsShowDetail81", "1") == 1;
                    int stepShowType = BTSAuto81.ReadInt("StepResetStepShowType81");

                    winmodel.IsFlodLeft = isFlodLeft;
                    winmodel.IsFlodRight = isFlodRight;
                    winmodel.IsExpandStepFile = isExpandStepFile;
                    winmodel.IsExpandedAutoBackup = isExpandAutoBackup;
                    winmodel.IsExpandedChl = isExpandedChl;
                    winmodel.IsExpandedMainChl = isExpandedMainChl;
                    winmodel.IsExpandedAuxChl = isExpandedAuxChl;
                    winmodel.IsExpandedTempBox = isExpandedTempBox;
                    winmodel.IsShowDetail = isShowDetail;
                    winmodel.StepShowType = (StepViewType)stepShowType;
                }
                else if (winmodel.ViewType == StepEditerViewType.StepCopy)
                {
                    // Same layout as the Start branch, read under the StepCopy prefix.
                    var size = BTSAuto81.ReadSize("StepCopySize81", "1304,664");

                    if (BTSAuto81.ReadInt("StepCopyIsMax81") == 1)
                    {
                        WindowState = System.Windows.WindowState.Maximized;
                    }
                    else
                    {
                        Width = size.Width;
                        Height = size.Height;
                    }

                    bool isFlodLeft = BTSAuto81.ReadInt("StepCopyIsFlodLeft81", "1") == 1;
                    bool isFlodRight = BTSAuto81.ReadInt("StepCopyIsFlodRight81") == 1;
                    bool isExpandStepFile = BTSAuto81.ReadInt("StepCopyIsExpendStepFile81", "1") == 1;
                    bool isExpandAutoBackup = BTSAuto81.ReadInt("StepCopyIsExpendAutoBackup81") == 1;
                    bool isExpandedChl = BTSAuto81.ReadInt("StepCopyIsExpendChl81") == 1;
                    bool isExpandedMainChl = BTSAuto81.ReadInt("StepCopyIsExpendMainChl81", "1") == 1;
                    bool isExpandedAuxChl = BTSAuto81.ReadInt("StepCopyIsExpendAuxChl81") == 1;
                    bool isExpandedTempBox = BTSAuto81.ReadInt("StepCopyIsExpendTempBox81") == 1;
                    bool isShowDetail = BTSAuto81.ReadInt("StepCopyIsShowDetail81", "1") == 1;
                    int stepShowType = BTSAuto81.ReadInt("StepCopyStepShowType81");

                    winmodel.IsFlodLeft = isFlodLeft;
                    winmodel.IsFlodRight = isFlodRight;
                    winmodel.IsExpandStepFile = isExpandStepFile;
                    winmodel.IsExpandedAutoBackup = isExpandAutoBackup;
                    winmodel.IsExpandedChl = isExpandedChl;
                    winmodel.IsExpandedMainChl = isExpandedMainChl;
                    winmodel.IsExpandedAuxChl = isExpandedAuxChl;
                    winmodel.IsExpandedTempBox = isExpandedTempBox;
                    winmodel.IsShowDetail = isShowDetail;
                    winmodel.StepShowType = (StepViewType)stepShowType;
                }
                else if (winmodel.ViewType == StepEditerViewType.SubStep)
                {
                    // Same layout as the Start branch, read under the StepSub prefix.
                    var size = BTSAuto81.ReadSize("StepSubSize81", "1304,664");

                    if (BTSAuto81.ReadInt("StepSubIsMax81") == 1)
                    {
                        WindowState = System.Windows.WindowState.Maximized;
                    }
                    else
                    {
                        Width = size.Width;
                        Height = size.Height;
                    }

                    bool isFlodLeft = BTSAuto81.ReadInt("StepSubIsFlodLeft81", "1") == 1;
                    bool isFlodRight = BTSAuto81.ReadInt("StepSubIsFlodRight81") == 1;
                    bool isExpandStepFile = BTSAuto81.ReadInt("StepSubIsExpendStepFile81", "1") == 1;
                    bool isExpandAutoBackup = BTSAuto81.ReadInt("StepSubIsExpendAutoBackup81") == 1;
                    bool isExpandedChl = BTSAuto81.ReadInt("StepSubIsExpendChl81") == 1;
                    bool isExpandedMainChl = BTSAuto81.ReadInt("StepSubIsExpendMainChl81", "1") == 1;
                    bool isExpandedAuxChl = BTSAuto81.ReadInt("StepSubIsExpendAuxChl81") == 1;
                    bool isExpandedTempBox = BTSAuto81.ReadInt("StepSubIsExpendTempBox81") == 1;
                    bool isShowDetail = BTSAuto81.ReadInt("StepSubIsShowDetail81", "1") == 1;
                    int stepShowType = BTSAuto81.ReadInt("StepSubStepShowType81");

                    winmodel.IsFlodLeft = isFlodLeft;
                    winmodel.IsFlodRight = isFlodRight;
                    winmodel.IsExpandStepFile = isExpandStepFile;
                    winmodel.IsExpandedAutoBackup = isExpandAutoBackup;
                    winmodel.IsExpandedChl = isExpandedChl;
                    winmodel.IsExpandedMainChl = isExpandedMainChl;
                    winmodel.IsExpandedAuxChl = isExpandedAuxChl;
                    winmodel.IsExpandedTempBox = isExpandedTempBox;
                    winmodel.IsShowDetail = isShowDetail;
                    winmodel.StepShowType = (StepViewType)stepShowType;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors InitWinConfig key for key, so a rename must be made in both methods or the saved
        /// value will not be read back. Booleans are written as "1" or "0", and errors are logged
        /// rather than allowed to block the window from closing.
        /// </summary>
        private void SaveWinConfig()
        {
            try
            {
                if (DataContext == null)
                {
                    return;
                }

                var winmodel = DataContext as WinStepEditer9sViewModel;
                if (winmodel.ViewType == StepEditerViewType.Start)
                {
                    // While maximized only the flag is written. The previous normal size stays
                    // stored, so the window reopens at that size once it is no longer maximized.
                    if (WindowState == System.Windows.WindowState.Maximized)
                    {
                        BTSAuto81.Write("StepMainIsMax81", "1");
                    }
                    else
                    {
                        // Width and Height are doubles truncated by the int cast; for example
                        // 1304.7 is stored as 1304.
                        BTSAuto81.WriteSize("StepMainSize81", new System.Drawing.Size((int)Width, (int)Height));
                        BTSAuto81.Write("StepMainIsMax81", "0");
                    }

                    BTSAuto81.Write("StepMainIsFlodLeft81", winmodel.IsFlodLeft ? "1" : "0");
                    BTSAuto81.Write("StepMainIsFlodRight81", winmodel.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendStepFile81", winmodel.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendAutoBackup81", winmodel.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendChl81", winmodel.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendMainChl81", winmodel.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendAuxChl81", winmodel.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepMainIsExpendTempBox81", winmodel.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepMainIsShowDetail81", winmodel.IsShowDetail ? "1" : "0");
                    // The enum is stored as its underlying integer, which InitWinConfig casts
                    // back.
                    BTSAuto81.Write("StepMainStepShowType81", ((int)winmodel.StepShowType).ToString());
                }
                else if (winmodel.ViewType == StepEditerViewType.StepReset)
                {
                    if (WindowState == System.Windows.WindowState.Maximized)
                    {
                        BTSAuto81.Write("StepResetIsMax81", "1");
                    }
                    else
                    {
                        // Same branch structure as Start, under the StepReset prefix.
                        BTSAuto81.WriteSize("StepResetSize81", new System.Drawing.Size((int)Width, (int)Height));
                        BTSAuto81.Write("StepResetIsMax81", "0");
                    }

                    BTSAuto81.Write("StepResetIsFlodLeft81", winmodel.IsFlodLeft ? "1" : "0");
                    BTSAuto81.Write("StepResetIsFlodRight81", winmodel.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendStepFile81", winmodel.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendAutoBackup81", winmodel.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendChl81", winmodel.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendMainChl81", winmodel.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendAuxChl81", winmodel.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepResetIsExpendTempBox81", winmodel.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepResetIsShowDetail81", winmodel.IsShowDetail ? "1" : "0");
                    BTSAuto81.Write("StepResetStepShowType81", ((int)winmodel.StepShowType).ToString());
                }
                else if (winmodel.ViewType == StepEditerViewType.StepCopy)
                {
                    if (WindowState == System.Windows.WindowState.Maximized)
                    {
                        BTSAuto81.Write("StepCopyIsMax81", "1");
                    }
                    else
                    {
                        // Same branch structure as Start, under the StepCopy prefix.
                        BTSAuto81.WriteSize("StepCopySize81", new System.Drawing.Size((int)Width, (int)Height));
                        BTSAuto81.Write("StepCopyIsMax81", "0");
                    }

                    BTSAuto81.Write("StepCopyIsFlodLeft81", winmodel.IsFlodLeft ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsFlodRight81", winmodel.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendStepFile81", winmodel.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendAutoBackup81", winmodel.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendChl81", winmodel.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendMainChl81", winmodel.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendAuxChl81", winmodel.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsExpendTempBox81", winmodel.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepCopyIsShowDetail81", winmodel.IsShowDetail ? "1" : "0");
                    BTSAuto81.Write("StepCopyStepShowType81", ((int)winmodel.StepShowType).ToString());
                }
                else if (winmodel.ViewType == StepEditerViewType.SubStep)
                {
                    if (WindowState == System.Windows.WindowState.Maximized)
                    {
                        BTSAuto81.Write("StepSubIsMax81", "1");
                    }
                    else
                    {
                        // Same branch structure as Start, under the StepSub prefix.
                        BTSAuto81.WriteSize("StepSubSize81", new System.Drawing.Size((int)Width, (int)Height));
                        BTSAuto81.Write("StepSubIsMax81", "0");
                    }

                    BTSAuto81.Write("StepSubIsFlodLeft81", winmodel.IsFlodLeft ? "1" : "0");
                    BTSAuto81.Write("StepSubIsFlodRight81", winmodel.IsFlodRight ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendStepFile81", winmodel.IsExpandStepFile ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendAutoBackup81", winmodel.IsExpandedAutoBackup ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendChl81", winmodel.IsExpandedChl ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendMainChl81", winmodel.IsExpandedMainChl ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendAuxChl81", winmodel.IsExpandedAuxChl ? "1" : "0");
                    BTSAuto81.Write("StepSubIsExpendTempBox81", winmodel.IsExpandedTempBox ? "1" : "0");
                    BTSAuto81.Write("StepSubIsShowDetail81", winmodel.IsShowDetail ? "1" : "0");
                    BTSAuto81.Write("StepSubStepShowType81", ((int)winmodel.StepShowType).ToString());
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion
        #region 语言
        void InitLanguage(SysConfigParam.Language_Tpye type)
        {
            BaseConfigModel.SetLang(type);
        }

        /// <summary>
        /// Only StepReset gets the reset-step label and OK caption; every other ViewType gets the
        /// start-step label and start caption. The select-channel button text is refreshed in all
        /// cases.
        /// </summary>
        private void RefresLang()
        {
            var viewModel = DataContext as WinStepEditer9sViewModel;
            if (viewModel.ViewType == StepEditerViewType.StepReset)
            {
                this.TextblockStartStep.Text = Common.Resource.Resource.resetStep;
                this.BtnStart.Content = Common.Resource.Resource.ok;
            }
            else
            {
                this.TextblockStartStep.Text = Common.Resource.Resource.startStep;
                this.BtnStart.Content = Common.Resource.Resource.start;
            }

            this.BtnSelectChl.Content = Common.Resource.Resource.selectChl;
        }

        #endregion


        /// <summary>
        /// Writes the four bundled example step files into a Templates folder under the step
        /// manager directory, creating the folder if needed. It sets the LoadedStepExample flag
        /// afterwards, so later calls skip the copy. File.WriteAllText replaces any file of the
        /// same name already in the folder.
        /// </summary>
        void InitStepTemplates()
        {
            if (BTSAuto81.ReadInt("LoadedStepExample") == 0)
            {
                string directory = RuntimeData.SysConfig.sysSet.StepManagerDir + "//Templates";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                File.WriteAllText(directory + "//battery example test.xml", Properties.Resources.battery_example_test);
                File.WriteAllText(directory + "//CITT example test.xml", Properties.Resources.CITT_example_test);
                File.WriteAllText(directory + "//GITT example test.xml", Properties.Resources.GITT_example_test);
                File.WriteAllText(directory + "//PITT example test.xml", Properties.Resources.PITT_example_test);
                BTSAuto81.Write("LoadedStepExample", "1");
            }
        }

        /// <summary>
        /// Focusing and selecting all text when the rename box loads visible lets the user type the
        /// new name at once.
        /// </summary>
        private void EditingTxb_Loaded(object sender, RoutedEventArgs e)
        {
            var txb = sender as TextBox;
            if (txb.Visibility == Visibility.Visible)
            {
                txb.Focus();
                txb.SelectAll();
            }
        }

        /// <summary>
        /// Covers rename boxes that already exist and become visible later, when Loaded does not
        /// fire again; the test uses the Visibility property.
        /// </summary>
        private void EditingTxb_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var txb = sender as TextBox;
            if (txb.Visibility == Visibility.Visible)
            {
                txb.Focus();
                txb.SelectAll();
            }
        }

        /// <summary>
        /// Commits an inline rename when the box loses focus. A missing StepModel, an empty trimmed
        /// name or an unchanged name only leaves edit mode. A name containing characters that
        /// Path.GetInvalidFileNameChars reports is ignored without a message, and edit mode still
        /// ends. Any rejected rename of a real entry restores the text box to the current name.
        /// </summary>
        private void EditingTxb_LostFocus(object sender, RoutedEventArgs e)
        {
            var txb = sender as TextBox;
            var stepModel = txb.DataContext as StepModel;
            var name = txb.Text.Trim();
            if (stepModel == null || string.IsNullOrEmpty(name) || stepModel.Name == name)
            {
                if (stepModel != null)
                {
                    stepModel.IsEditName = false;
                }
                return;
            }

            //# A Windows file name is composed of any character except:
            //# 1) control codes 0x00 to 0x1F
            //# 2) and these:  \ / : * ? " < > |
            //# Bad filename chars = [/\:*?"<>|]
            //https://docs.microsoft.com/zh-cn/windows/win32/fileio/naming-a-file#naming-conventions
            if (name.All(c => !Path.GetInvalidFileNameChars().Contains(c)))
            {
                // Cloud entries are renamed through StepFileService using the stored cloud file
                // extension. The local model changes only when the response is non-null, has Code
                // 200 and Data is true; otherwise the service message is shown.
                if (stepModel.IsCloud)
                {
                    string ext = stepModel.CloudFileExtension;

                    ResultModelStepFile<bool> resp = StepFileService.Rename(stepModel.CloudID, $"{name}{ext}", stepModel.IsGroup ? FileType.Folder : FileType.File);
                    if (resp != null && resp.Code == 200 && resp.Data)
                    {
                        stepModel.Name = txb.Text;
                    }
                    else
                    {
                        MessageBoxEx.ShowError("重命名云文件失败:" + resp?.Message, Common.Resource.Resource.error);
                        txb.Text = stepModel.Name;
                    }
                }
                else if (stepModel.IsGroup)
                {
                    // A folder is renamed within its current parent directory; an existing
                    // directory with the target name blocks the move.
                    string newPath = Path.Combine(new DirectoryInfo(stepModel.FullPath).Parent.FullName, name);
                    if (Directory.Exists(newPath))
                    {
                        MessageBoxEx.Show(Common.Resource.Resource.stepGroupNameRepeat, Common.Resource.Resource.tip);
                        txb.Text = stepModel.Name;
                    }
                    else
                    {
                        Directory.Move(stepModel.FullPath, newPath);
                        stepModel.Name = name;
                        stepModel.FullPath = newPath;
                        // After a directory move, the cached paths of all descendants are
                        // rebuilt from the new folder path and their name with extension.
                        UpdateChildPaths(stepModel);
                    }
                }
                else
                {
                    string nameNew = Path.Combine(Path.GetDirectoryName(stepModel.FullPath), $"{name}.xml");
                    if (File.Exists(nameNew))
                    {
                        MessageBoxEx.Show(Common.Resource.Resource.stepFileNameRepeat, Common.Resource.Resource.tip);
                        txb.Text = stepModel.Name;
                    }
                    else
                    {
                        File.Move(stepModel.FullPath, nameNew);
                        stepModel.Name = name;
                        stepModel.FullPath = nameNew;
                    }
                }
            }

            stepModel.IsEditName = false;
        }

        private void UpdateChildPaths(StepModel parent)
        {
            foreach (var child in parent.Children)
            {
                child.FullPath = Path.Combine(parent.FullPath, child.NameAndExtension);
                UpdateChildPaths(child);
            }
        }

        /// <summary>
        /// Blocks a typed character that is invalid in file names and shows a short hint below the
        /// box. Names that still reach LostFocus with such characters are rejected there.
        /// </summary>
        private void EditingTxb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var txb = sender as TextBox;
            if (e.Text.Any(c => Path.GetInvalidFileNameChars().Contains(c)))
            {
                e.Handled = true;

                ToolTip toolTip = new ToolTip();
                toolTip.Placement = PlacementMode.Bottom;
                toolTip.Content = Common.Resource.Resource.invalid;
                toolTip.PlacementTarget = txb;
                toolTip.IsOpen = true;
                // The delay continuation runs off the UI thread, so the tooltip is closed through
                // the application Dispatcher after about 1500 ms.
                System.Threading.Tasks.Task.Delay(1500).ContinueWith(t =>
                {//引发线程禁止中访问
                    Application.Current.Dispatcher.Invoke(new System.Action(() => { toolTip.IsOpen = false; }));
                });
            }
        }

      

        #region 左侧列表
        // 选择项显示修改
        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Preview events tunnel through nested TreeViewItems from the outermost inward. Acting
            // only when the item nearest the clicked element is the sender makes only the
            // innermost item respond.
            var item = ElementTreeUtil.FindVisualParent<TreeViewItem>(e.OriginalSource as DependencyObject, "");
            if (item == null || item != sender)
            {
                return;
            }

            var dataContext = item.DataContext as StepModel;
            // Without Ctrl, right-clicking an item that is not selected clears every other
            // selection first. Right-clicking an already selected item keeps the whole
            // multi-selection, so the context menu works on all of it. With Ctrl held, nothing
            // changes.
            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            { // 未选中且未主动按住ctrl
                if (!dataContext.IsSelected)
                {
                    UnSelectedAll();
                }
                dataContext.IsSelected = true;
                dataContext.IsEditName = false;
                item.IsSelected = true;
            }
        }

        private void TreeViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks on an expander toggle are left to the tree so they only expand or collapse
            // the group.
            if (e.Source is ToggleButton) // 如groupItem的展开按钮
            {
                return;
            }
            var item = ElementTreeUtil.FindVisualParent<TreeViewItem>(e.OriginalSource as DependencyObject, "");
            if (item == null || item != sender)
            {
                return;
            }

            var dataContext = item.DataContext as StepModel;
            // Plain clicks start from a cleared selection; Ctrl and Shift keep the existing one.
            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                UnSelectedAll();
            }

            // 多选
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // With no TreeView anchor yet, a Shift-click just adds the clicked item and lets
                // the tree handle the click normally.
                if (treeView.SelectedItem == null)
                {
                    dataContext.IsSelected = true;
                    return;
                }
                // Marks the click handled so the normal single-item selection does not follow it
                // and the anchor stays in place.
                e.Handled = true;
                // Shift-click selects a contiguous range across the top-level items and their
                // direct children, in display order. inRange switches on at whichever endpoint
                // (the current anchor or the clicked item) appears first, and clickedItem becomes
                // the other endpoint. Example: with items A, B, C, D, anchor B and a click on D,
                // B, C and D are selected and A is cleared. Grandchildren are not visited.
                bool inRange = false; // 是否在范围中
                StepModel clickedItem = null;
                // The anchor is the TreeView's own SelectedItem, which plain clicks set because
                // they are not marked handled.
                var slect = treeView.SelectedItem as StepModel;
                if (slect != null)
                {
                    // Leaves name-edit mode on the anchor so a range selection never keeps a
                    // rename box open.
                    slect.IsEditName = false;
                    foreach (StepModel items in treeView.ItemsSource)
                    {
                        // item: 点击位置   slect: 选择中的实际位置
                        if (clickedItem == null)
                        {
                            if (items == slect)
                            {
                                inRange = true;
                                clickedItem = dataContext;
                            }
                            else if (items == dataContext)
                            {
                                inRange = true;
                                clickedItem = slect;
                            }
                        }
                        // Every visited item is assigned, so items outside the range are actively
                        // cleared. If the anchor itself is clicked, clickedItem equals the anchor
                        // and only that one item ends up selected.
                        items.IsSelected = inRange;
                        // The closing endpoint is selected before inRange turns off, so both ends
                        // of the range are included.
                        if (inRange && items == clickedItem)
                        {
                            inRange = false;
                        }

                        if (items.Children.Any())
                        {
                            // Children are tested the same way as top-level items, so either
                            // endpoint may be a child inside a folder.
                            foreach (var child in items.Children)
                            {
                                if (clickedItem == null)
                                {
                                    if (child == slect)
                                    {
                                        inRange = true;
                                        clickedItem = dataContext;
                                    }
                                    else if (child == dataContext)
                                    {
                                        inRange = true;
                                        clickedItem = slect;
                                    }
                                }
                                child.IsSelected = inRange;
                                if (inRange && child == clickedItem)
                                {
                                    inRange = false;
                                }
                            }
                        }
                    }
                }
            }
            else if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                dataContext.IsSelected = !dataContext.IsSelected;   // 内嵌流程不对子进行选择
            }
            else
            {
                // After UnSelectedAll above, the clicked item becomes the only selection.
                dataContext.IsSelected = true;
            }
        }

        // 文件夹，组收起时取消选中
        /// <summary>
        /// 右键菜单打开时按所选节点(云节点要登录)刷新各项是否可用
        /// </summary>
        private void TreeContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            (this.DataContext as WinStepEditer9sViewModel)?.ContextMenuOpeningCmd.Execute(null);
        }

        /// <summary>
        /// Collapsing a folder deselects only its direct children. Marking the event handled keeps
        /// the bubbling Collapsed event from reaching ancestor items that use the same handler,
        /// which would deselect their children too.
        /// </summary>
        private void TreeViewItem_Collapsed(object sender, RoutedEventArgs e)
        {
            var dataContext = (sender as TreeViewItem).DataContext as StepModel;
            if (dataContext != null)
            {
                foreach (var item in dataContext.Children)
                {
                    item.IsSelected = false;
                }
            }
            e.Handled = true;
        }

        private void TreeView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // When the tree shows no vertical scrollbar, the wheel event is raised again as a
            // bubbling MouseWheel from the tree so an outer container can scroll.
            if (ElementTreeUtil.FindVisualChild<ScrollViewer>(treeView, "").ComputedVerticalScrollBarVisibility == Visibility.Collapsed)
            { // 让滚动条在折叠状态也可用
                var mwe = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                mwe.RoutedEvent = MouseWheelEvent;
                mwe.Source = sender;
                treeView.RaiseEvent(mwe);
            }
        }

        // 之前的所有选择移出复选状态
        private void UnSelectedAll()
        {
            // Clears top-level items and, through UnSelect, descendants at every depth, which is
            // deeper than the two levels that Shift range selection visits.
            foreach (StepModel item in treeView.ItemsSource)
            {
                item.IsSelected = false;
                if (item.Children.Any())
                {
                    UnSelect(item.Children);
                }
            }
        }

        private void UnSelect(IEnumerable<StepModel> stepModels)
        {
            foreach (var item in stepModels)
            {
                item.IsSelected = false;
                UnSelect(item.Children);
            }
        }
        #endregion



        // 编辑步次信息
        private void StepData_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Text typed into a step field flags the step as modified only after the window has
            // loaded and while the view model is not loading. This keeps programmatic filling of
            // the fields from counting as a user edit.
            if (IsLoaded)
            {
                var model = DataContext as WinStepEditer9sViewModel;
                if (!model.IsLoading)
                {
                    model.EditingStep.IsModified = true;
                }
            }
        }

        private void StepData_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same rule as StepData_TextInput, also catching text changes such as pastes.
            if (IsLoaded)
            {
                var model = DataContext as WinStepEditer9sViewModel;
                if (!model.IsLoading)
                {
                    model.EditingStep.IsModified = true;
                }
            }
        }

        private void StepData_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles from any selector in the step fields; only a ComboBox
            // source marks the step modified. This handler does not check IsLoading.
            if (IsLoaded && e.OriginalSource is ComboBox)
            {
                (DataContext as WinStepEditer9sViewModel).EditingStep.IsModified = true;
            }
        }

        // 只允许输入数字和负号
        private void Number_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Allows digits, one decimal point and a minus sign only when the box is still empty.
            // Examples: empty text plus "-" is accepted, "12" plus "-" is rejected, and "1.5" plus
            // "." is rejected. The check uses the whole current text, not the caret position.
            TextBox txt = e.OriginalSource as TextBox;
            Regex numRegex = new Regex(@"^[0-9]*$");

            if (e.Text == "-")
            {
                if (!string.IsNullOrEmpty(txt.Text))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Text == ".")
            {
                if (txt.Text.Contains("."))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!numRegex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
        }

        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // Opens the shared configuration window modally on the common-config page. After it
            // closes, the view model reloads system settings so any change shows up in the editor.
            WinConfigPlatform.Instance.Opacity = 1;
            WinConfigPlatform.Instance.LoadType(WinConfigPlatform.ConfigDisplayType.comConfig);
            WinConfigPlatform.Instance.ShowDialog();
            (DataContext as WinStepEditer9sViewModel).LoadSysConfig();
        }

        // 左侧参数·只允许输入数字
        private void txboxWidth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Digits only: the minus sign and decimal point are both rejected.
            Regex numRegex = new Regex(@"^[0-9]*$");

            if (!numRegex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
        }

        // PositionNum：Motor:结束坐标； End Position：Go To :跳转位置
        private void PositiveNum_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Like Number_PreviewTextInput but without a minus sign, so only non-negative numbers
            // with at most one decimal point can be typed.
            TextBox txt = e.OriginalSource as TextBox;
            Regex numRegex = new Regex(@"^[0-9]*$");

            if (e.Text == ".")
            {
                if (txt.Text.Contains("."))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!numRegex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
        }

        private void UpRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                var model = DataContext as WinStepEditer9sViewModel;
                // Increments up to and including the device maximum; at the maximum the click does
                // nothing.
                if (model.EditingStep.StartStepID < Common.Step.MaxStepCount(model.DevType))
                {
                    model.EditingStep.StartStepID++;
                }
            }
        }

        private void DownRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                var model = DataContext as WinStepEditer9sViewModel;
                // Decrements down to 1; the start step never goes below 1 through this button.
                if (model.EditingStep.StartStepID > 1)
                {
                    model.EditingStep.StartStepID--;
                }
            }
        }

        private void ErrorDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (IsLoaded)
            {
                if (DataGridErr.SelectedItem != null)
                {
                    var item = DataGridErr.SelectedItem as StepErrorItemModel;
                    int step = 0;
                    // StepIndex is text. Only a value that parses to a positive integer selects
                    // that step in the editor grid; empty or non-numeric entries are ignored.
                    if (int.TryParse(item.StepIndex, out step) && step > 0)
                    {
                        stepEditerGrid.EditerSelectStep(step);
                    }
                }
            }
        }

        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Always re-raises the wheel as a bubbling MouseWheel starting at the grid itself, so
            // parent scroll containers scroll instead of the grid's own inner scrolling.
            var mwe = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            mwe.RoutedEvent = MouseWheelEvent;
            mwe.Source = sender;
            (sender as DataGrid).RaiseEvent(mwe);
        }

        private void btnEditType_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var datacontext = this.DataContext as WinStepEditer9sViewModel;
                if (datacontext == null)
                {
                    return;
                }
                // Switching the step display mode is handled by the view model; this handler only
                // logs any exception.
                datacontext.ChangedStepShowType();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StepModel model = null;
            // Only a Border or TextBlock under the pointer supplies the target StepModel; clicks
            // on other parts of the menu item do nothing.
            if (e.OriginalSource is Border)
            {
                model = (e.OriginalSource as Border)?.DataContext as StepModel;
            }
            else if (e.OriginalSource is TextBlock)
            {
                model = (e.OriginalSource as TextBlock)?.DataContext as StepModel;
            }
            if (model != null)
            {
                var datacontext = this.DataContext as WinStepEditer9sViewModel;
                if (datacontext == null)
                {
                    return;
                }
                // Passes the clicked step entry as the target of the view model's move command.
                datacontext.MoveToCmd.Execute(model);
            }
        }

        #region 开始工步

        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var datacontext = this.DataContext as WinStepEditer9sViewModel;
                if (datacontext == null)
                {
                    return;
                }
                // A false result leaves the window open. On true, setting DialogResult makes the
                // Closing handler skip the unsaved-changes check, and SaveWinConfig still runs.
                if (datacontext.OnStartStep())
                {
                    this.DialogResult = true;
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion
    }
}
