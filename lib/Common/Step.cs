namespace Common
{
    /// <summary>
    /// 一个工步文件: 工步列表和全局参数
    /// </summary>
    public class Step
    {
        public System.Collections.Generic.List<StepItem> ListStep { get; set; } = new System.Collections.Generic.List<StepItem>();
    }
}
