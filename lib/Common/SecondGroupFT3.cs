namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 FT3
    /// </summary>
    public class SecondGroupFT3 : SecondGroupBase
    {
    }
}
