namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 S1
    /// </summary>
    public class SecondGroupS1 : SecondGroupBase
    {
    }
}
