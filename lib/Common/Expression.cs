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
    }
}
