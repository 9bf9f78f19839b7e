/*
 * Code-behind for the login view. Its close button raises a bubbling Closed routed event, so an
 * ancestor can react without a direct reference. Because PasswordBox.Password cannot be
 * data-bound, each password box's text is copied into the view model by hand. The box's Tag string
 * picks which view-model property receives the text.
 */
using System.Windows;
using System.Windows.Controls;
using JalraVel.ViewModels;

namespace JalraVel.Views.Login
{
    /// <summary>
    /// UcUserLoginView.xaml 的交互逻辑
    /// </summary>
    public partial class UcUserLoginView : UserControl
    {
        /// <summary>
        /// The Bubble strategy sends the event up from this control to every ancestor that adds a
        /// handler.
        /// </summary>
        public static readonly RoutedEvent ClosedEvent =
            EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UcUserLoginView));

        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }
        public UcUserLoginView()
        {
            InitializeComponent();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Source is this control, so handlers see the view rather than the button as the
            // origin.
            RoutedEventArgs eventArgs = new RoutedEventArgs(ClosedEvent, this);
            base.RaiseEvent(eventArgs);
        }

        /// <summary>
        /// 密码框不能绑定, 输入时写到Tag指定的属性
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var box = (PasswordBox)sender;
            var vm = DataContext as UcUserLoginViewModel;
            // Typing before a view model is attached is ignored instead of throwing.
            if (vm == null)
            {
                return;
            }
            // A null Tag or one not listed matches no case, so the text is dropped. For example,
            // Tag "NewPassword" writes vm.NewPassword on each change.
            switch ((string)box.Tag)
            {
                case "LoginPassword": vm.LoginPassword = box.Password; break;
                case "RegisterPassword": vm.RegisterPassword = box.Password; break;
                case "ResetPwd": vm.ResetPwd = box.Password; break;
                case "ResetPwdConfirm": vm.ResetPwdConfirm = box.Password; break;
                case "OldPassword": vm.OldPassword = box.Password; break;
                case "NewPassword": vm.NewPassword = box.Password; break;
                case "NewPasswordConfirm": vm.NewPasswordConfirm = box.Password; break;
            }
        }
    }
}
