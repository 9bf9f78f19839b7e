/*
 * Supplies a shared program icon and image. Each is created on first access and cached in a static
 * field for later calls.
 */
using System.Drawing;

namespace Common
{
    /// <summary>
    /// 程序图标与图片（窗体标题栏用）；没有图片资源时为空白占位
    /// </summary>
    public class ProgramImage
    {
        private static Icon _icon;
        private static Image _image;

        public static Icon Icon
        {
            // Clones the system application icon, so the cached icon is a separate object from the
            // shared system one. The image is a blank 16×16 bitmap.
            get { return _icon ?? (_icon = (Icon)SystemIcons.Application.Clone()); }
        }

        public static Image Image
        {
            get { return _image ?? (_image = new Bitmap(16, 16)); }
        }
    }
}
