namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V3
    /// </summary>
    public class SecondGroupV3 : SecondGroupBase
    {
    }
}
