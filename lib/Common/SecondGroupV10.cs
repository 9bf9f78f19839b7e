namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V10
    /// </summary>
    public class SecondGroupV10 : SecondGroupBase
    {
    }
}
