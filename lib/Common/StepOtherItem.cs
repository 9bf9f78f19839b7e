namespace Common
{
    /// <summary>
    /// 工步的其他选项
    /// </summary>
    public class StepOtherItem
    {
        /// <summary>
        /// 恒流恒压工步分为恒流段与恒压段记录
        /// </summary>
        public bool SplitCCCV;
    }
}
