namespace Common
{
    /// <summary>
    /// 内置变量
    /// </summary>
    public class VarBuildIn
    {
        public enum Type
        {
            None,
            QCCellInput,
            CurrTime
        }
    }
}
