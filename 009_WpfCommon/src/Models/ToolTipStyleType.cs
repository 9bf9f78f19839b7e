/*
 * Declares the tooltip style enum, whose members take implicit values 0 to 2.
 */
namespace WpfCommon.Models
{
    /// <summary>
    /// 通道工具光阻栏气泡类型
    /// </summary>
    public enum ToolTipStyleType
    {
        Undefined,
        Foreground,
        /// <summary>
        /// Count follows the last style, so its value 2 equals the style count.
        /// </summary>
        Count
    }

}
