using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 变量值的类型: None 不检查表达式, Str16/Str32/Str64 为最多 16/32/64 个字符的文字
    /// </summary>
    public class ValueType
    {
        public enum Type
        {
            None,
            Double,
            Int,
            Str16,
            Str32,
            Str64
        }

        /// <summary>
        /// 可选的类型(变量编辑窗口中列出)
        /// </summary>
        public static readonly List<Type> AllType = ((Type[])System.Enum.GetValues(typeof(Type))).Where(t => t != Type.None).ToList();
    }
}
