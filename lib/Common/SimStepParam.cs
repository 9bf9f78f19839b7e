namespace Common
{
    /// <summary>
    /// 模拟工步参数
    /// </summary>
    public class SimStepParam
    {
        public string SimData { get; set; } = string.Empty;
        public string SimModeStr { get; set; } = string.Empty;
        public double SimMult { get; set; } = 1;
    }
}
