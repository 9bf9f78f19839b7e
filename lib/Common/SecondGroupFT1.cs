namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 FT1
    /// </summary>
    public class SecondGroupFT1 : SecondGroupBase
    {
    }
}
