/*
 * A dialog window base. When the application's main window has already been shown, it becomes this
 * window's Owner, which gives CenterOwner a reference. CenterToScreen places the window in the
 * middle of the work area. AnimateWindowSizeLocation animates position and size, one property at a
 * time through Animate. Each finished animation is replaced by a local value, so the user can
 * still move or resize the window afterwards.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace WpfControl.Controls
{
    /// <summary>
    /// 弹出窗口（对话框）基类：默认归属主窗口
    /// </summary>
    public class WindowPopup : WindowBase
    {
        public WindowPopup()
        {
            // 没有指定Owner时归属主窗口，CenterOwner才有参照；只能归属已经显示过的窗口
            Window main = Application.Current != null && Application.Current.Dispatcher.CheckAccess() ? Application.Current.MainWindow : null;
            // The owner check runs only on the UI thread, and never makes a window its own owner.
            // A nonzero handle shows the main window has been shown, since WPF refuses an Owner
            // that has not been shown.
            if (main != null && main != this && new WindowInteropHelper(main).Handle != IntPtr.Zero)
            {
                Owner = main;
            }
        }

        /// <summary>
        /// 窗口居中到屏幕工作区
        /// </summary>
        public void CenterToScreen()
        {
            Rect area = SystemParameters.WorkArea;
            // Before layout, ActualWidth is 0, so the set Width is used. An unset Width is NaN,
            // and the method then does nothing.
            double width = ActualWidth > 0 ? ActualWidth : Width;
            double height = ActualHeight > 0 ? ActualHeight : Height;
            if (double.IsNaN(width) || double.IsNaN(height))
            {
                return;
            }
            // For example, with a work area at left 0 and width 1920 and a window width 800, Left
            // = 0 + (1920 - 800) / 2 = 560.
            Left = area.Left + (area.Width - width) / 2;
            Top = area.Top + (area.Height - height) / 2;
        }

        /// <summary>
        /// 以动画方式把窗口移动、缩放到指定位置和大小
        /// </summary>
        /// <param name="left">目标左边</param>
        /// <param name="top">目标上边</param>
        /// <param name="width">目标宽度</param>
        /// <param name="height">目标高度</param>
        /// <param name="milliseconds">动画时长（毫秒）</param>
        public void AnimateWindowSizeLocation(double left, double top, double width, double height, int milliseconds)
        {
            Animate(LeftProperty, Left, left, milliseconds);
            Animate(TopProperty, Top, top, milliseconds);
            // The start values come from the actual size, because Width and Height may be NaN
            // (auto).
            Animate(WidthProperty, ActualWidth, width, milliseconds);
            Animate(HeightProperty, ActualHeight, height, milliseconds);
        }

        private void Animate(DependencyProperty property, double from, double to, int milliseconds)
        {
            // 值不变的属性不做动画，以免动画结束时覆盖期间对它的其他设置
            if (double.IsNaN(to) || (!double.IsNaN(from) && Math.Abs(from - to) < 0.5))
            {
                return;
            }
            // Without an explicit From, the animation starts from the property's current value.
            DoubleAnimation animation = new DoubleAnimation(to, TimeSpan.FromMilliseconds(milliseconds));
            animation.Completed += (s, e) =>
            {
                // 动画结束后去掉动画值，把目标值设为本地值，窗口仍可手动调整
                BeginAnimation(property, null);
                SetValue(property, to);
            };
            BeginAnimation(property, animation);
        }
    }
}
