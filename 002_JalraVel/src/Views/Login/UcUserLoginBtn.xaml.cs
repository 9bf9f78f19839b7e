/*
 * Code-behind for a login button with a drop-down. A Closed handler shuts the drop-down. Opening
 * the drop-down marks the view model as shown and, in some cases, requests a QR code.
 */
using JalraVel.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using WpfControl.Controls;

namespace JalraVel.Views.Login
{
    /// <summary>
    /// UcUserLoginBtn.xaml 的交互逻辑
    /// </summary>
    public partial class UcUserLoginBtn : UserControl
    {
        public UcUserLoginBtn()
        {
            InitializeComponent();
        }

        private void UcUserLoginView_Closed(object sender, RoutedEventArgs e)
        {
            loginDropDown.IsOpen = false;
        }

        private void LoginDropDown_Opened(object sender, EventArgs e)
        {
            var mm = this.DataContext as UcUserLoginViewModel;
            mm.IsDropShow = true;
            // The QR code is fetched only when no user is logged in and QR-code login is selected;
            // otherwise opening makes no request.
            if(!mm.IsLogined && mm.IsQRCodeLogin)
            {
                mm.GetQRCodeCmd.Execute(null);
            }
        }

        /// <summary>
        /// Lets other code set the main button checked, which happens while the drop-down briefly
        /// holds mouse capture.
        /// </summary>
        public void ShowDrop()
        {
            loginDropDown.CaptureMouse();
            mainbtn.IsChecked = true;
            loginDropDown.ReleaseMouseCapture();
        }


    }
}
