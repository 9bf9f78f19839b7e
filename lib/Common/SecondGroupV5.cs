namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V5
    /// </summary>
    public class SecondGroupV5 : SecondGroupBase
    {
    }
}
