namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 V8
    /// </summary>
    public class SecondGroupV8 : SecondGroupBase
    {
    }
}
