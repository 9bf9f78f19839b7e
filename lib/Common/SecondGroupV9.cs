namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V9
    /// </summary>
    public class SecondGroupV9 : SecondGroupBase
    {
    }
}
