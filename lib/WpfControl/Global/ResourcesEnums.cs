/*
 * Looks up named colors in the application's resources, where the key is the enum member's name.
 * If no match is found, it falls back to a color supplied by the caller. The lookup accepts either
 * a SolidColorBrush or a Color resource. The results are served as a frozen WPF brush with
 * optional opacity, or converted channel by channel to a System.Drawing.Color for WinForms code.
 */
using System.Windows;
using System.Windows.Media;

namespace WpfControl.Global
{
    /// <summary>
    /// 皮肤资源（Resources/Color.*.xaml）中按名称取颜色
    /// </summary>
    public static class ResourcesEnums
    {
        /// <summary>
        /// 资源键，名称与皮肤字典中的x:Key相同
        /// </summary>
        public enum Type
        {
            /// <summary> 流程图插入位置背景 </summary>
            InsertBackground,
            /// <summary> 流程图拖动框 </summary>
            FlowBoxBrush_Orange,
            FlowBoxBrush_DarkOrange,
            /// <summary> 流程图拖动工步 </summary>
            FlowStepBrush_LightGrey,
            FlowStepBrush_Grey,
            /// <summary> 校准窗口（WinForms）的皮肤颜色 </summary>
            CailWindowBorderColor,
            CailWindowBackgroundColor,
            CailWindowForegroundColor,
            CailWindowSelectColor,
            CailWindonwHeaderColor,
        }

        /// <summary>
        /// 取当前皮肤中的颜色，找不到时用默认颜色
        /// </summary>
        private static Color GetColor(Type type, Color defaultColor)
        {
            // When there is no Application, or no resource exists under the key, res is null, and
            // the default color is returned.
            object res = Application.Current?.TryFindResource(type.ToString());
            if (res is SolidColorBrush brush)
            {
                return brush.Color;
            }
            // Another brush type, such as a gradient, falls through to the default color.
            if (res is Color color)
            {
                return color;
            }
            return defaultColor;
        }

        /// <summary>
        /// 取当前皮肤中的颜色画刷
        /// </summary>
        public static SolidColorBrush GetSolidColorBrush(Type type, Color defaultColor, double opacity = 1)
        {
            SolidColorBrush brush = new SolidColorBrush(GetColor(type, defaultColor));
            // Opacity is set before Freeze, because a frozen brush can no longer be changed.
            brush.Opacity = opacity;
            // Freezing makes the brush read-only, and lets it be used from threads other than the
            // one that created it.
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// 取当前皮肤中的颜色，转为WinForms使用的System.Drawing.Color
        /// </summary>
        public static System.Drawing.Color GetSystemSetColor(Type type, System.Drawing.Color defaultColor)
        {
            // The WinForms default color is copied into a WPF color with the same A, R, G and B
            // bytes. The result is copied back the same way, so no channel is lost.
            Color color = GetColor(type, Color.FromArgb(defaultColor.A, defaultColor.R, defaultColor.G, defaultColor.B));
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
