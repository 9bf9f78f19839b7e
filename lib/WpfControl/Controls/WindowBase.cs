using System.Reflection;
using System.Windows;

namespace WpfControl.Controls
{
    /// <summary>
    /// 窗口基类
    /// </summary>
    public class WindowBase : Window
    {
        private static readonly FieldInfo _showingAsDialog = typeof(Window).GetField("_showingAsDialog", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// 窗口已关闭（关闭后不能再显示）
        /// </summary>
        public bool IsClosed { get; private set; }

        protected override void OnClosed(System.EventArgs e)
        {
            IsClosed = true;
            base.OnClosed(e);
        }

        /// <summary>
        /// 窗口是否以ShowDialog方式打开（只有模态窗口可以设置DialogResult）
        /// </summary>
        public static bool IsModal(Window window)
        {
            if (window == null || _showingAsDialog == null)
            {
                return false;
            }
            return (bool)_showingAsDialog.GetValue(window);
        }
    }
}
