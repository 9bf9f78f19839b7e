namespace Common
{
    /// <summary>
    /// 表达式和全局变量
    /// </summary>
    public class Expression
    {
        public enum ValueType
        {
            None
        }

        /// <summary>
        /// 全局变量的键名
        /// </summary>
        public static string Key(ValueType t)
        {
            return t.ToString();
        }
    }
}
