namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 P1
    /// </summary>
    public class SecondGroupP1 : SecondGroupBase
    {
    }
}
