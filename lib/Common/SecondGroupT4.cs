namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 T4
    /// </summary>
    public class SecondGroupT4 : SecondGroupBase
    {
    }
}
