using System.Drawing;

namespace CommonCtrl
{
    /// <summary>
    /// 控件的公共外观参数
    /// </summary>
    public static class CtrlParameter
    {
        /// <summary>
        /// 文字颜色
        /// </summary>
        public static Color FontColor = Color.Black;
    }
}
