namespace Common
{
    /// <summary>
    /// 记录条件
    /// </summary>
    public class RecordStep
    {
    }
}
