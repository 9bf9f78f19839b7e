namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 T2
    /// </summary>
    public class SecondGroupT2 : SecondGroupBase
    {
    }
}
