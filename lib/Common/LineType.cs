/*
 * Line styles for curves (none, solid, dashed, dash-dot); Text gets the display text from EnumText
 * under the LineType_ prefix.
 */
namespace Common
{
    /// <summary>
    /// 曲线的线型
    /// </summary>
    public class LineType
    {
        public enum type
        {
            无,
            实线,
            虚线,
            点划线
        }

        public static string Text(type t)
        {
            return EnumText.Get("LineType_", t);
        }
    }
}
