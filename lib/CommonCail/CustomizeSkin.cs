/*
 * Holds the five colours of a custom skin as public fields. The backgrounds, select colour and
 * title colour all start white, and the font colour starts black.
 */
using System.Drawing;

namespace Common.Cail
{
    /// <summary>
    /// 自定义皮肤颜色
    /// </summary>
    public class CustomizeSkin
    {
        public Color background_Deep = Color.White;
        public Color background_Shallow = Color.White;
        public Color fontColor = Color.Black;
        public Color selectColor = Color.White;
        public Color titleColor = Color.White;
    }
}
