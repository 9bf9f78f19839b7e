namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 T1
    /// </summary>
    public class SecondGroupT1 : SecondGroupBase
    {
    }
}
