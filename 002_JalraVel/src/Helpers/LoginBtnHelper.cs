/*
 * Declares two attached properties for login buttons. IsShowUserName is a bool that defaults to
 * true, and DisplayType is a LoginBtnType that defaults to Popup. Each has the static Get/Set pair
 * that XAML uses to read and write the value on any DependencyObject.
 */
using System.Windows;

namespace JalraVel.Helpers
{
    /// <summary>
    /// 登录按钮附加属性
    /// </summary>
    public class LoginBtnHelper
    {
        /// <summary>
        /// 是否显示用户名
        /// </summary>
        public static readonly DependencyProperty IsShowUserNameProperty =
            DependencyProperty.RegisterAttached("IsShowUserName", typeof(bool), typeof(LoginBtnHelper), new PropertyMetadata(true));

        public static bool GetIsShowUserName(DependencyObject obj)
        {
            // If nothing has been set on obj, the registered metadata supplies true.
            return (bool)obj.GetValue(IsShowUserNameProperty);
        }
        public static void SetIsShowUserName(DependencyObject obj, bool value)
        {
            obj.SetValue(IsShowUserNameProperty, value);
        }

        /// <summary>
        /// 按钮显示类型
        /// </summary>
        public static readonly DependencyProperty DisplayTypeProperty =
            DependencyProperty.RegisterAttached("DisplayType", typeof(LoginBtnType), typeof(LoginBtnHelper), new PropertyMetadata(LoginBtnType.Popup));

        public static LoginBtnType GetDisplayType(DependencyObject obj)
        {
            // If no value has been set on obj, the registered default Popup is returned.
            return (LoginBtnType)obj.GetValue(DisplayTypeProperty);
        }
        public static void SetDisplayType(DependencyObject obj, LoginBtnType value)
        {
            obj.SetValue(DisplayTypeProperty, value);
        }
    }
}
