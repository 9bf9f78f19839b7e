/*
 * Shows channel information for a WinChannelInfoViewModel in a popup window, and provides a
 * template selector for the info rows. The window's size, its maximized flag and the step editor's
 * detail flag are stored under BTSAuto81 keys. InitWinConfig reads these values back, and the
 * Closing event writes them. The grid mouse handlers turn the clicked cell into a row and column
 * index and ask the view model for the matching StepHeadProprety. Depending on the column and
 * property type, they then open a folder, a read-only global-parameter dialog or the ZWJ/XWJ info
 * dialog. A right-click offers to copy the clicked value text to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Common;
using Common.Resource;
using System.ComponentModel;
using System.Diagnostics;
using Infrastructure.Utils;
using WpfBTSDALib.Models;
using WpfBTSDALib.ViewModel;
using WpfCommon;
using WpfControl.Controls;
using WpfControl.Global;
using WpfControl.Utils;
using WpfStep.View;
using WpfStep.ViewModel;
using Steps;

namespace WpfBTSDALib.View
{
    /// <summary>
    /// WinChannelInfo.xaml 的交互逻辑
    /// </summary>
    public partial class WinChannelInfo : WindowPopup
    {
        /// <summary>
        /// Holds the text captured by the last right-click until item_Click copies it. Each new
        /// context menu overwrites it.
        /// </summary>
        private string copyStr = string.Empty;
        public WinChannelInfo()
        {
            InitializeComponent();
            Loaded += WinChannelInfo_Loaded;
            // Saving on Closing means the geometry and detail flag are written every time the
            // window closes.
            Closing += WinChannelInfo_Closing;
        }

        private void WinChannelInfo_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        private void WinChannelInfo_Closing(object sender, CancelEventArgs e)
        {
            SaveWinConfig();
        }

        public void InitWinConfig()
        {
            try
            {
                // "1049,630" is the fallback used when the key is absent. The size is only applied
                // to Width and Height in the non-maximized branch.
                System.Drawing.Size size = BTSAuto81.ReadSize("ChlInfoMainSize81", "1049,630");
                if (BTSAuto81.ReadInt("ChlInfoMainIsMax81", "0") == 1)
                {
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowState = WindowState.Normal;
                    this.Width = size.Width;
                    this.Height = size.Height;
                }

                // With an as-cast, the detail flag is left untouched if DataContext is not yet a
                // WinChannelInfoViewModel. Both the 9s editor and the normal editor use the same
                // key, and Is9s picks which view model receives it.
                WinChannelInfoViewModel model = DataContext as WinChannelInfoViewModel;
                if (model != null)
                {
                    if (model.Is9s)
                    {
                        model.winStepEditer9sViewModel.IsShowDetail = BTSAuto81.ReadInt("StepInfoIsShowDetail81", "1") == 1;
                    }
                    else
                    {
                        model.winStepEditerViewModel.IsShowDetail = BTSAuto81.ReadInt("StepInfoIsShowDetail81", "1") == 1;
                    }

                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the window keeps whatever state was set
                // before the exception.
                LogFile.LogErr(ex.ToString());
            }
        }

        public void SaveWinConfig()
        {
            try
            {
                // When the window is maximized, only the flag is written. The stored size stays at
                // the last normal-state size, so the next normal open reuses it.
                if (WindowState == WindowState.Maximized)
                {

                    BTSAuto81.Write("ChlInfoMainIsMax81", "1");

                }
                else
                {
                    // The int casts drop fractions, so a width of 1049.6 is stored as 1049.
                    BTSAuto81.WriteSize("ChlInfoMainSize81", new System.Drawing.Size((int)Width, (int)Height));
                    BTSAuto81.Write("ChlInfoMainIsMax81", "0");
                }

                WinChannelInfoViewModel model = DataContext as WinChannelInfoViewModel;
                if (model != null)
                {
                    if (model.Is9s)
                    {
                        BTSAuto81.Write("StepInfoIsShowDetail81", model.winStepEditer9sViewModel.IsShowDetail ? "1" : "0");
                    }
                    else
                    {
                        BTSAuto81.Write("StepInfoIsShowDetail81", model.winStepEditerViewModel.IsShowDetail ? "1" : "0");
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void GridChlInfos_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            WinChannelInfoViewModel data = (WinChannelInfoViewModel) DataContext;
            DataGrid grid = sender as DataGrid;
            // Walks up the visual tree from the element actually clicked to its cell and row.
            // Clicks on headers or empty space give a null cell, and nothing happens.
            DataGridCell cell = ElementTreeUtil.FindVisualParent<DataGridCell>(e.OriginalSource as DependencyObject);
            DataGridRow row = ElementTreeUtil.FindVisualParent<DataGridRow>(cell);
            if (cell != null && row != null)
            {
                // The row index is the item's position in the grid. DisplayIndex is the column's
                // current visual position, and the view model uses the two together to find the
                // property.
                int rowIndex = grid.ItemContainerGenerator.IndexFromContainer(row);
                int colIndex = cell.Column.DisplayIndex;
                StepHead.StepHeadProprety pro = data.GetStepHeadProprety(rowIndex, colIndex);
                if (pro == null)
                {
                    return;
                }
                // This applies only when the Value column holds a MatTxtList and the click landed
                // directly on a TextBlock. Text that names an existing directory is opened through
                // the shell.
                if (colIndex == 3 && pro.ProType == StepHead.PropretyType.MatTxtList)//3是Value列
                {
                    if (e.OriginalSource is TextBlock)
                    {
                        TextBlock tb = e.OriginalSource as TextBlock;
                        if (tb != null)
                        {
                            string val = tb.Text;
                            if (!string.IsNullOrEmpty(val) && Directory.Exists(val))
                            {
                                Process.Start(val);
                            }
                        }
                    }
                }
                else if (colIndex == 5 && pro.ProType == StepHead.PropretyType.GobalParam)
                {
                    
                    // For a global parameter in column 5, the parameters built from data.step9 are
                    // shown read-only, owned by this window. ShowDialog blocks until the dialog
                    // closes.
                    WinOtherParamSetting win = new WinOtherParamSetting(WinStepEditer9sViewModel.GetGlobalPrtOtherParam9(data.step9), false, data.DevType, Common.StepType.type.None)
                    {
                        IsReadOnly = true,
                        Owner = this,
                        StartType = data.StartType
                    };
                    win.ShowDialog();
                }

            }
        }
        /// <summary>
        /// 单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridChlInfos_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            WinChannelInfoViewModel data = (WinChannelInfoViewModel)DataContext;
            DataGrid grid = sender as DataGrid;
            DataGridCell cell = ElementTreeUtil.FindVisualParent<DataGridCell>(e.OriginalSource as DependencyObject);
            DataGridRow row = ElementTreeUtil.FindVisualParent<DataGridRow>(cell);
            if (cell != null && row != null)
            {
                int rowIndex = grid.ItemContainerGenerator.IndexFromContainer(row);
                int colIndex = cell.Column.DisplayIndex;
                StepHead.StepHeadProprety pro = data.GetStepHeadProprety(rowIndex, colIndex);
                if (pro == null)
                {
                    return;
                }

                // Single-click handling applies only to non-9s channels. A click on column 5 of a
                // ZWJ, XWJ or PowerModule row opens the info dialog.
                if (!data.Is9s)
                {
                    if (colIndex == 5)
                    {//设置更多
                        if (pro.ProType == StepHead.PropretyType.ZWJ || pro.ProType == StepHead.PropretyType.XWJ ||
                            pro.ProType == StepHead.PropretyType.PowerModule)
                        {
                            OpenZwjXwjWin();
                        }
                       
                    }
                }
            }
        }
        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridChlInfos_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            WinChannelInfoViewModel data = (WinChannelInfoViewModel)DataContext;

            DataGrid grid = sender as DataGrid;
            // Hit-tests at the pointer position. Only a Run or a TextBlock yields text; any other
            // element leaves txt empty, so no menu appears.
            Point pnt = e.GetPosition(grid);
            DependencyObject hited = grid.InputHitTest(pnt) as DependencyObject;

            string txt = string.Empty;
            if (hited is Run)
            {
                txt = (hited as Run).Text;
            }
            else if (hited is TextBlock)
            {
                txt = (hited as TextBlock).Text;
            }
            // Gathers the Name1, Name2 and Name3 labels of all rows so that label text is never
            // offered for copying. For example, right-clicking text equal to any row's Name2 shows
            // no menu.
            List<string> nameList = data.InfoListModels.Select(mod => mod.Name1).ToList();
            nameList.AddRange(data.InfoListModels.Select(mod => mod.Name2));
            nameList.AddRange(data.InfoListModels.Select(mod => mod.Name3));

            if (txt != "" && !nameList.Contains(txt))
            {
                copyStr = txt;
                // A new menu is built on each right-click and opened directly, without being
                // attached to the grid.
                ContextMenu cm = new ContextMenu();
                MenuItem mi = new MenuItem();
                mi.Header = Resource.copy;
                mi.Click += item_Click;
                cm.Items.Add(mi);
                cm.IsOpen = true;
            }
        }

        void item_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clipboard access can throw when another process holds the clipboard. The
                // exception is caught and logged.
                Clipboard.SetDataObject(copyStr);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void UcStepEditerGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
           
        }

        #region 内部方法
        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenZwjXwjWin();
        }

        /// <summary>
        /// Builds a separate dialog view model. XwjSnList and ZwjSn are deep-copied, so the dialog
        /// works on its own copies of these lists, while the version fields and DicAuxXwjVer are
        /// assigned as they are.
        /// </summary>
        private void OpenZwjXwjWin()
        {
            if (DataContext == null)
            {
                return;
            }
            WinChannelInfoViewModel data = (WinChannelInfoViewModel)DataContext;

            WinZwjXwjInfo info = new WinZwjXwjInfo();
            WinZwjXwjInfoViewModel model = new WinZwjXwjInfoViewModel();
            model.StartType = data.StartType;
            model.Dev = data.Dev;
            model.XwjSnList = new ThreadSafeObservableCollection<XwjInfoModel>(data.XwjSnList.DeepCopy());
            //添加Model和ViewModel关系
            foreach (XwjInfoModel item in model.XwjSnList)
            {
                // Removing the handler before adding it keeps each item subscribed exactly once to
                // this model's login event.
                item.LoginGetEvent -= model.Info_LoginGetEvent;
                item.LoginGetEvent += model.Info_LoginGetEvent;
            }
            // Reporting is started before the remaining fields are set and before Init runs.
            model.StartGetReport();
            model.ZwjSn = data.ZwjSn.DeepCopy();
            model.Channel = data.Channel;
            model.ZwjVer = data.ZwjVer;
            model.MainXwjVer = data.MainXwjVer;
            model.AuxXwjVer = data.AuxXwjVer;
            model.DicAuxXwjVer = data.DicAuxXwjVer;
            model.Init();

            info.DataContext = model;
            info.ShowDialog();
            // Dispose runs after ShowDialog returns, which ends the model's work once the dialog
            // is closed.
            model.Dispose();
        }
        #endregion
    }

    /// <summary>
    /// Chooses a row template from Value3. "SpecialTextTemplate" is used when Value3 equals the
    /// click-to-get-more resource text; otherwise "NormalTextTemplate" is used.
    /// </summary>
    public class InfoTextDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            ChlInfoListModel moudle = (ChlInfoListModel)item;
            // A null item or an empty Value3 falls through to NormalTextTemplate.
            if (moudle != null && !string.IsNullOrEmpty(moudle.Value3))
            {
                // The comparison is against the localized resource string, so it matches the text
                // for the current UI language.
                if (moudle.Value3.Equals(Resource.clickToGetMore))
                {
                    return element.FindResource("SpecialTextTemplate") as DataTemplate;
                }
                else
                {
                    return element.FindResource("NormalTextTemplate") as DataTemplate;
                }

            }
            else
            {
                return element.FindResource("NormalTextTemplate") as DataTemplate;
            }
        }
    }
}
