namespace Common
{
    /// <summary>
    /// 一个工步文件: 工步列表和全局参数
    /// </summary>
    public class Step
    {
    }
}
