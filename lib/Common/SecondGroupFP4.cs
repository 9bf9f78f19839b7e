namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 FP4
    /// </summary>
    public class SecondGroupFP4 : SecondGroupBase
    {
    }
}
