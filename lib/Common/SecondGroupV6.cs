namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V6
    /// </summary>
    public class SecondGroupV6 : SecondGroupBase
    {
    }
}
