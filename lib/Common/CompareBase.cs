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
            type_great_equal,
            /// <summary>
            /// 两值比较的结果: 无法比较, 大于, 小于, 相等
            /// </summary>
            CompareType_unknown,
            CompareType_higher,
            CompareType_lower,
            CompareType_equal
        }

        public static string Text(compareType t)
        {
            return EnumText.Get("Compare_", t);
        }
    }
}
