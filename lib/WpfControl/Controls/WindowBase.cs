/*
 * A Window base that tracks its own lifecycle. Closing records whether the close went ahead, and
 * Closed sets IsClosed. With CloseWhenDeactivated, the window closes itself when it loses
 * activation, unless it is already closing or closed. IsModal reads a private field of Window by
 * reflection.
 */
using System.Reflection;
using System.Windows;

namespace WpfControl.Controls
{
    /// <summary>
    /// 窗口基类
    /// </summary>
    public class WindowBase : Window
    {
        /// <summary>
        /// Looked up once for all windows. If the field does not exist, this is null, and IsModal
        /// then returns false.
        /// </summary>
        private static readonly FieldInfo _showingAsDialog = typeof(Window).GetField("_showingAsDialog", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// 窗口已关闭（关闭后不能再显示）
        /// </summary>
        public bool IsClosed { get; private set; }

        /// <summary>
        /// 失去焦点时自动关闭(如状态栏弹出的小窗口)
        /// </summary>
        public bool CloseWhenDeactivated { get; set; }

        private bool _closing;

        protected override void OnDeactivated(System.EventArgs e)
        {
            base.OnDeactivated(e);
            // The checks skip Close when deactivation happens during or after closing, so the
            // window is never asked to close a second time.
            if (CloseWhenDeactivated && !_closing && !IsClosed)
            {
                Close();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // If a Closing handler cancels, this stays false, so a later deactivation can still
            // close the window.
            _closing = !e.Cancel;
        }

        protected override void OnClosed(System.EventArgs e)
        {
            // Set before base.OnClosed, so Closed handlers already see true.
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
