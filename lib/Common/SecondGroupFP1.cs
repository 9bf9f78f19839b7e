namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 FP1
    /// </summary>
    public class SecondGroupFP1 : SecondGroupBase
    {
    }
}
