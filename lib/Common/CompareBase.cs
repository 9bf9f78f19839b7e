namespace Common
{
    /// <summary>
    /// 比较方式
    /// </summary>
    public class CompareBase
    {
        public enum compareType
        {
            None,
            type_equal,
            type_equal_valid,
            type_less,
            type_less_equal,
            type_great_equal
        }

        public static string Text(compareType t)
        {
            return EnumText.Get("Compare_", t);
        }
    }
}
