namespace Common
{
    /// <summary>
    /// 工步文件中的一个工步
    /// </summary>
    public class StepItem
    {
    }
}
