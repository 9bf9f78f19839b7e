/*
 * Code-behind for a popup that reaches its view model only through DataContext. Any mouse press
 * moves focus to txtFocus, and the start button runs the view model's OnOK and then closes the
 * window, logging any exception instead of rethrowing it.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfControl.Controls;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// 搜索BMSID
    /// </summary>
    public partial class WinSearchBmsID : WindowPopup
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WinSearchBmsID()
        {
            InitializeComponent();

            this.MouseDown += WinSearchBmsID_MouseDown;
        }

        private void WinSearchBmsID_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtFocus.Focus();
        }

        #region - 按钮点击事件 -
        //保存
        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If DataContext is not this view model type, the click does nothing and the
                // window stays open.
                if (DataContext is WinSearchBmsIDViewModel vm)
                {
                    vm.OnOK();

                    // WPF allows DialogResult only on a window shown as a dialog and throws
                    // otherwise, so it is set only when the window is modal.
                    if (IsModal(this))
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
