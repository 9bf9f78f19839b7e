namespace Common
{
    /// <summary>
    /// 以 SMBUS 寄存器为变量的工步条件
    /// </summary>
    public class SmbusCnd : ConditionStep
    {
        /// <summary>
        /// 寄存器名
        /// </summary>
        public string Name { get; set; } = string.Empty;
        public string Unit { get; set; } = string.Empty;
    }
}
