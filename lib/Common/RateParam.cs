namespace Common
{
    /// <summary>
    /// 变化率参数
    /// </summary>
    public class RateParam
    {
    }
}
