/*
 * Names the comparison kinds used by step conditions and gives their display text, fixed menus of
 * them and a reverse lookup from text.
 */
namespace Common
{
    /// <summary>
    /// 比较方式
    /// </summary>
    public class CompareBase
    {
        /// <summary>
        /// The operators come first, with None at 0, and the CompareType_ outcome members follow
        /// them, so adding an operator before the outcomes renumbers them.
        /// </summary>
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

        /// <summary>
        /// 条件中可选的比较方式
        /// </summary>
        public static compareType[] AllCompareType = {
            compareType.type_equal, compareType.type_equal_valid, compareType.type_less, compareType.type_less_equal, compareType.type_great_equal
        };

        /// <summary>
        /// 数值条件用大小比较；状态与报警用等于；门与网络状态只用等于
        /// </summary>
        public static compareType[] DefaultCompareType = {
            compareType.type_equal, compareType.type_less, compareType.type_less_equal, compareType.type_great_equal
        };

        /// <summary>
        /// DefaultCompareType above is AllCompareType without type_equal_valid; this array keeps
        /// only the two equality kinds.
        /// </summary>
        public static compareType[] DefaultCompareType2 = { compareType.type_equal, compareType.type_equal_valid };

        public static compareType[] DefaultCompareType3 = { compareType.type_equal };

        /// <summary>
        /// 由显示文字得到比较方式, 不认识为 None
        /// </summary>
        public static compareType TextToCompareType(string text)
        {
            // Walks every member in numeric order, outcome values included, so on equal texts the
            // lower value wins. Unmatched text gives None, the same result as None's own text.
            foreach (compareType t in System.Enum.GetValues(typeof(compareType)))
            {
                if (Text(t) == text)
                {
                    return t;
                }
            }
            return compareType.None;
        }
    }
}
