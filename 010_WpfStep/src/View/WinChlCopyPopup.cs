/*
 * Shows a grid of check boxes, one per channel, for choosing which channels a step is copied to.
 * The constructor sizes the window and grid from the largest unit and channel numbers, then marks
 * each box as selectable or read-only by testing it against CurrentChl. On OK, the caller's
 * CopyChlList object is cleared and refilled in place with the checked, selectable channels, and
 * the window closes with DialogResult true. Cancel leaves that list untouched.
 */
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using static WpfCommon.RuntimeData;
using WpfControl.Controls;
using WpfControl.Utils;

namespace WpfStep.View
{
    /// <summary>
    /// WinChlCopyPopup.xaml 的交互逻辑
    /// </summary>
    public partial class WinChlCopyPopup : WindowPopup
    {
        /// <summary>
        /// Size of one grid cell in device-independent units, used both for the window size and for
        /// the grid's own size when the window is capped.
        /// </summary>
        private Size DefaultCellSize = new Size(70, 34);
        /// <summary>
        /// Keyed by the "unit-channel" display text, so the click handler can find the reason from
        /// a check box's content alone.
        /// </summary>
        private Dictionary<string, string> tooltipDic = new Dictionary<string, string>();  // 不可勾选通道的提示
        /// <summary>
        /// Maps the display text back to its Channel; if two channels produce the same text, the
        /// later one overwrites the earlier.
        /// </summary>
        private Dictionary<string, Channel> channlDic = new Dictionary<string, Channel>();
        /// <summary>
        /// Each of these holds the largest UnitID and ChlIDDisplay seen, which become the row and
        /// column counts, so the numbering is treated as starting at 1.
        /// </summary>
        private int RowCount;
        private int ColumnCount;
        public List<Channel> ChannelList { get; set; }
        public Channel CurrentChl { get; set; }
        public List<Channel> CopyChlList { get; set; }

        public WinChlCopyPopup(List<Channel> channelList, Channel currentChl, List<Channel> copyChlList)
        {
            InitializeComponent();
            ChannelList = channelList;
            CurrentChl = currentChl;
            // The list is kept by reference, so whatever OK writes into it is visible to the
            // caller after the dialog closes.
            CopyChlList = copyChlList;
            InitChl();
        }

        private void WindowPopup_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #region 加载通道

        /// <summary>
        /// Must run after InitializeComponent, because it fills mainGrid and reads the style
        /// resources defined there.
        /// </summary>
        private void InitChl()
        {
            // 获取通道编号
            foreach (Channel chl in ChannelList)
            {
                if (ColumnCount < chl.ChlIDDisplay)
                {
                    ColumnCount = chl.ChlIDDisplay;
                }
                if (RowCount < chl.UnitID)
                {
                    RowCount = chl.UnitID;
                }
            }

            // 计算弹窗宽高
            Width = ColumnCount * DefaultCellSize.Width + 48;
            Height = RowCount * DefaultCellSize.Height + 135;
            // Example: 10 channel columns give 10*70+48 = 748 wide, which is kept; 20 units give
            // 20*34+135 = 815 high, so the window is capped at 632 and mainGrid is fixed at 20*34
            // = 680 to keep every cell at its full height.
            if (Width > 1240)
            {
                Width = 1240;
                mainGrid.Width = ColumnCount * DefaultCellSize.Width;
            }
            if (Height > 632)
            {
                Height = 632;
                mainGrid.Height = RowCount * DefaultCellSize.Height;
            }

            // 创建通道格子
            for (int i = 0; i < ColumnCount; i++)
            {
                // Default definitions split the grid's size evenly among the rows and columns.
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition());
            }
            for (int i = 0; i < RowCount; i++)
            {
                mainGrid.RowDefinitions.Add(new RowDefinition());
            }

            // 添加通道控件
            foreach (Channel chl in ChannelList)
            {
                // For example, unit 2 with display channel 3 shows "2-3", and that text is the key
                // into both dictionaries.
                string displayText = string.Format("{0}-{1}", chl.UnitID, chl.ChlIDDisplay);
                ReadonlyCheckBox checkBox = new ReadonlyCheckBox();
                checkBox.Content = displayText;
                checkBox.IsChecked = false;
                checkBox.HorizontalAlignment = HorizontalAlignment.Center;
                checkBox.Click += CheckBox_Click;
                channlDic[displayText] = chl;
                // UnitID 1 and display channel 1 land in row 0, column 0, the top-left cell.
                checkBox.SetValue(Grid.ColumnProperty, chl.ChlIDDisplay - 1);
                checkBox.SetValue(Grid.RowProperty, chl.UnitID - 1);
                mainGrid.Children.Add(checkBox);
            }

            // 处理可勾选通道
            foreach (ReadonlyCheckBox checkBox in mainGrid.Children)
            {
                // The checks run in this order and the first one that matches wins, so a channel
                // that is both offline and locked shows only the offline message. Each rejected
                // box is made read-only, given a style, and recorded in tooltipDic.
                string content = checkBox.Content as string;
                Channel tempChl;
                if (!channlDic.TryGetValue(content, out tempChl))
                {
                    checkBox.IsReadOnly = true;
                    tooltipDic[content] = Resource.chlNotExit;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                }
                else if (tempChl.UnitID == CurrentChl.UnitID && tempChl.ChlIDDisplay == CurrentChl.ChlIDDisplay)
                {
                    // The source channel is matched by unit and display number rather than by
                    // object reference.
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["currentCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlCanNotCopy;
                }
                else if (!tempChl.IsOnline)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlOffline;
                }
                else if (!tempChl.IsAuxOnline)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.auxChlOffline;
                }
                else if (tempChl.ListAuxChl.Count != CurrentChl.ListAuxChl.Count)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.auxChlCountNotSame;
                }
                else if (tempChl.Locked)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlLocked;
                }
                else if (tempChl.ChgCurrRange != CurrentChl.ChgCurrRange)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlRangeNotSame;
                }
                else if (tempChl.ParallMainChl != null)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.paralChlCanNotCopy;
                }
                else if (tempChl.ParallChls.Count != CurrentChl.ParallChls.Count)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.paralChlNotSame;
                }
                else if (tempChl.IsRunning)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlRunning;
                }
                else if ((tempChl.WorkTypee == WorkType.type.PRT || tempChl.WorkTypee == WorkType.type.USER_PRT || tempChl.WorkTypee == WorkType.type.AUX_PRT) && SysConfig.sysSet.ChlCopyDisablePrt)
                {
                    // The three protection work types, the stop state and the pause state block a
                    // channel only when the matching system setting is turned on.
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlPrt;
                }
                else if (tempChl.WorkTypee == WorkType.type.STOP && SysConfig.sysSet.ChlCopyDisableStop)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlStop;
                }
                else if (tempChl.WorkTypee == WorkType.type.PAUSE && SysConfig.sysSet.ChlCopyDisablePause)
                {
                    checkBox.IsReadOnly = true;
                    checkBox.SetValue(StyleProperty, Resources["disableCheckboxStyle"]);
                    tooltipDic[content] = Resource.chlPause;
                }
                else if (CopyChlList.Contains(tempChl))
                {
                    // A box is pre-checked only if it passed every check, so earlier choices that
                    // are no longer allowed are dropped.
                    checkBox.IsChecked = true;
                }
            }
        }
        #endregion

        // 获取勾选的通道
        private void GetCopyChl()
        {
            foreach (ReadonlyCheckBox checkBox in mainGrid.Children)
            {
                // Read-only boxes are skipped even if they are checked, so rejected channels never
                // reach the result.
                if (!checkBox.IsReadOnly)
                {
                    // An indeterminate box (null) and an unchecked box both count as not selected.
                    if (checkBox.IsChecked.HasValue)
                    {
                        if (checkBox.IsChecked.Value)
                        {
                            string name = checkBox.Content as string;
                            if (channlDic.ContainsKey(name))
                            {
                                // Appends to the existing list; btnOk_Click clears the list first,
                                // so the result holds only the current selection.
                                CopyChlList.Add(channlDic[name]);
                            }
                        }
                    }
                }
            }
        }

        // 显示勾选提示
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            string displayText = (sender as CheckBox).Content as string;
            // Only read-only boxes have an entry, so clicking a selectable box shows no message.
            if (tooltipDic.TryGetValue(displayText, out string tip))
            {
                MessageBoxEx.ShowError(tip, Resource.error, this);
            }
        }

        #region 按钮事件
        //确认
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The original selection is lost here, even when the check below fails and the dialog
            // stays open.
            CopyChlList.Clear();
            GetCopyChl();
            // Keeps the dialog open until at least one channel is selected.
            if (CopyChlList.Count == 0)
            {
                // 至少需要选中一个通道
                MessageBoxEx.ShowError(Resource.select0Chl, Resource.error, this);
                return;
            }
            // Setting DialogResult ends ShowDialog in the caller with true; Close follows it.
            DialogResult = true;
            Close();
        }

        //取消
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Returns false to the caller without changing CopyChlList.
            DialogResult = false;
            Close();
        }
        #endregion

    }
}
