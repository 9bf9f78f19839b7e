namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V7
    /// </summary>
    public class SecondGroupV7 : SecondGroupBase
    {
    }
}
