/*
 * A CheckBox that can be locked by IsReadOnly. While locked, clicks leave the check state
 * unchanged, and the control can still be focused and styled as usual.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfControl.Controls
{
    /// <summary>
    /// 可设为只读的复选框：只读时点击不改变勾选状态
    /// </summary>
    public class ReadonlyCheckBox : CheckBox
    {
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(ReadonlyCheckBox), new PropertyMetadata(false));

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        protected override void OnClick()
        {
            if (IsReadOnly)
            {
                // Returning before base.OnClick skips the toggle, and also skips the Click event
                // and any Command, because ButtonBase raises those from OnClick.
                return;
            }
            base.OnClick();
        }
    }
}
