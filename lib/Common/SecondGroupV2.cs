namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V2
    /// </summary>
    public class SecondGroupV2 : SecondGroupBase
    {
    }
}
