/*
 * Extension methods that convert between WPF System.Windows.Media.Color and System.Drawing.Color
 * by copying the alpha, red, green and blue bytes unchanged in both directions.
 */
using System.Drawing;

namespace WpfCommon.Helpers
{
    public static class ColorConverterUtil
    {
        /// <summary>
        /// WinForm的颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Color GetWfColor(this System.Windows.Media.Color color)
        {
            // FromArgb takes alpha first, then red, green and blue.
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// WPF的颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static System.Windows.Media.Color GetWpfColor(this Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
