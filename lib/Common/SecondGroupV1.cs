namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V1
    /// </summary>
    public class SecondGroupV1 : SecondGroupBase
    {
    }
}
