namespace Common
{
    /// <summary>
    /// 9系列变量的基类: 变量号与值的类型
    /// </summary>
    public class VarBase
    {
        public int VarID { get; set; }

        public ValueType.Type DataType { get; set; }
    }
}
