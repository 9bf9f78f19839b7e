namespace Common
{
    /// <summary>
    /// 工步文件的全局设置：有效的辅助通道数
    /// </summary>
    public class StepGlobalPrt
    {
        public string ValidAuxChlCount = string.Empty;
    }
}
