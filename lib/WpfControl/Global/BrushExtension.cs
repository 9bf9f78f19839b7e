/*
 * Extension methods that convert between a WPF SolidColorBrush and its Color.
 */
using System.Windows.Media;

namespace WpfControl.Global
{
    /// <summary>
    /// 画刷和颜色互换
    /// </summary>
    public static class BrushExtension
    {
        public static Color ToColor(this SolidColorBrush brush)
        {
            return brush.Color;
        }

        public static SolidColorBrush ToBrush(this Color color)
        {
            // Creates a new, unfrozen brush on every call.
            return new SolidColorBrush(color);
        }
    }
}
