/*
 * Hosts a popup editor window whose work is done by a WinSmbusEditViewModel taken from
 * DataContext. Button clicks call the view model's OnNew, OnOpen, OnSave, OnSaveAs and OnOk, and
 * each left click on the register grid asks it to reload register data. On load the window builds
 * two context-menu lists of custom variables bound to view-model commands, then hides several
 * buttons when the view model is in redisplay mode. Window size and maximized state are saved on
 * every close; InitWinConfig reads them back and is not called by this class itself.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Size = System.Drawing.Size;
using PopupControl = WpfControl.Controls;
using Common;
using WpfStep.ViewModel.NetComm;
using WpfCommon;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// Interaction logic for WinSmbusEdit.xaml
    /// </summary>
    public partial class WinSmbusEdit : PopupControl.WindowPopup
    {       
        #region 构造函数

        public WinSmbusEdit()
        {
            InitializeComponent();

            // Menu building and button hiding wait for Loaded because both read DataContext; if it
            // is not a WinSmbusEditViewModel by then, both return without changing anything.
            Loaded += WinSmbusEdit_Loaded;
            MouseDown += WinSmbusEdit_MouseDown;            
            Closing += WinSmbusEdit_Closing;
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// 鼠标按下，聚于焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinSmbusEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A press that reaches the window moves keyboard focus onto txtFocus, away from
            // whichever control held it.
            txtFocus.Focus();
        }

        /// <summary>
        /// 加载完成后进行控件的初始化
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数，无需用到</param>
        private void WinSmbusEdit_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshMenuCustomVar();
            Init();
        }

        /// <summary>
        /// 窗体关闭前保存配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinSmbusEdit_Closing(object sender, CancelEventArgs e)
        {
            // This also runs when Btn_OK_Click calls Close, so the size or maximized state is
            // stored on every way of closing.
            SaveWinConfig();            
        }

        #endregion

        #region 方法

        private void RefreshMenuCustomVar()
        {
            try
            {
                if (!(DataContext is WinSmbusEditViewModel viewModel))
                {
                    return;
                }

                // varIndex counts every list entry, skipped ones included, and names use varIndex
                // + 1. Example: [A type 1, B type 6, C type 2] gives MenuItemCusVar2_1 for A,
                // nothing for B, and MenuItemCusVar4_2 for C.
                int varIndex = 1;
                foreach (CustomVar cus in viewModel.GroupsEdit.ListCusGroup)
                {
                    // Type 6 entries get no menu item in either list but still advance varIndex,
                    // so later names keep their list position.
                    if (cus.CusType == 6)
                    {
                        varIndex++;
                        continue;
                    }

                    MenuItem menuItem = new MenuItem();
                    menuItem.Header = cus.Name;
                    menuItem.Name = $"MenuItemCusVar{varIndex + 1}_{cus.CusType}";
                    menuItem.Command = viewModel.RegisterSetCustomVarCmd;
                    // Both commands receive the variable's name as their parameter, the same text
                    // shown as the header.
                    menuItem.CommandParameter = cus.Name;
                    menuRegisterSetCustomVar.Items.Add(menuItem);

                    MenuItem menuItemBit = new MenuItem();
                    menuItemBit.Header = cus.Name;
                    menuItemBit.Name = $"MenuItemBitCusVar{varIndex + 1}_{cus.CusType}";
                    menuItemBit.Command = viewModel.BitRegisterSetCustomVarCmd;
                    menuItemBit.CommandParameter = cus.Name;
                    menuBitRegisterSetCustomVar.Items.Add(menuItemBit);
                    varIndex++;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so a failure partway leaves the menus with
                // only the items added before it.
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Init()
        {
            try
            {
                if (!(DataContext is WinSmbusEditViewModel viewModel))
                {
                    return;
                }

                //修改模式，添加Grid等按钮暂时不需要 
                if (viewModel.SmbusShowMode == WinSmbusEditViewModel.ShowMode.RedisplayMode)
                {
                    btnNew.Visibility       = Visibility.Collapsed;
                    btnOpen.Visibility      = Visibility.Collapsed;
                    btnSaveAs.Visibility    = Visibility.Collapsed;
                    btnOK.Visibility        = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #region 窗口加载配置

        public void InitWinConfig()
        {
            try
            {
                // The strings "1200,700" and "0" are passed as the fallback values for the size
                // and the maximized flag.
                Size size = BTSAuto81.ReadSize("SmbusEditSize81", "1200,700");

                // When the flag is 1 the saved size is read but not applied.
                if (BTSAuto81.ReadInt("SmbusEditIsMax81", "0") == 1)
                {
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowState = WindowState.Normal;
                    Width       = size.Width;
                    Height      = size.Height;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }

        }

        public void SaveWinConfig()
        {
            try
            {
                // While maximized only the flag is written, so the size stored at the last
                // normal-state close is kept for the next restore.
                if (WindowState == WindowState.Maximized)
                {
                    BTSAuto81.Write("SmbusEditIsMax81", "1");
                }
                else
                {
                    // Fractional Width and Height are truncated by the int cast.
                    BTSAuto81.WriteSize("SmbusEditSize81", new Size((int)Width, (int)Height));
                    BTSAuto81.Write("SmbusEditIsMax81", "0");
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion
        #endregion

        #region 事件绑定

        /// <summary>
        /// 每次单击都刷新RegisterPattern列表，代替ComboBox的展开单击得到数据事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void datagridRegister_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is WinSmbusEditViewModel viewModel)
            {
                // The preview event tunnels from the window down, so the reload happens before the
                // clicked cell or its combo box processes the press; the click is not marked
                // handled and continues normally.
                viewModel.GetRegisterData();
            }
        }

        private void Btn_New_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is WinSmbusEditViewModel viewModel)
            {
                viewModel.OnNew();
            }
        }

        private void Btn_Open_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is WinSmbusEditViewModel viewModel)
            {
                viewModel.OnOpen();
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is WinSmbusEditViewModel viewModel)
            {
                viewModel.OnSave();
            }
        }


        private void Btn_SaveAs_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is WinSmbusEditViewModel viewModel)
            {
                viewModel.OnSaveAs();
            }
        }

        private void Btn_OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DataContext is WinSmbusEditViewModel viewModel)
                {
                    // A false result keeps the window open with DialogResult unset.
                    if (viewModel.OnOk() == false)
                    {
                        return;
                    }

                    // WPF allows DialogResult to be set only on a window shown with ShowDialog and
                    // throws otherwise, which is why modality is checked first.
                    if (PopupControl.WindowBase.IsModal(this))
                    {
                        DialogResult = true;
                    }

                    Close();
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
