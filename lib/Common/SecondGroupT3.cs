namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 T3
    /// </summary>
    public class SecondGroupT3 : SecondGroupBase
    {
    }
}
