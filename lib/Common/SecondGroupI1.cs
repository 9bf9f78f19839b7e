namespace Common
{
    /// <summary>
    /// 二级保护组合的条件 I1
    /// </summary>
    public class SecondGroupI1 : SecondGroupBase
    {
    }
}
