namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 P2
    /// </summary>
    public class SecondGroupP2 : SecondGroupBase
    {
    }
}
