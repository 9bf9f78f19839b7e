namespace Common
{
    /// <summary>
    /// 模拟工步参数
    /// </summary>
    public class SimStepParam
    {
    }
}
