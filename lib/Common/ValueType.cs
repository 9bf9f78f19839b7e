namespace Common
{
    /// <summary>
    /// 变量值的类型
    /// </summary>
    public class ValueType
    {
        public enum Type
        {
            Double,
            Int,
            String
        }
    }
}
