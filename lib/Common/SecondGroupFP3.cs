namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 FP3
    /// </summary>
    public class SecondGroupFP3 : SecondGroupBase
    {
    }
}
