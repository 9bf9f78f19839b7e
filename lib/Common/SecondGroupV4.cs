namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V4
    /// </summary>
    public class SecondGroupV4 : SecondGroupBase
    {
    }
}
