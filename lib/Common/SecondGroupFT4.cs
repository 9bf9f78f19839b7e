namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 FT4
    /// </summary>
    public class SecondGroupFT4 : SecondGroupBase
    {
    }
}
