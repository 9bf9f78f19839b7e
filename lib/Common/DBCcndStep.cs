namespace Common
{
    /// <summary>
    /// 以 DBC 信号为变量的工步条件
    /// </summary>
    public class DBCcndStep : ConditionStep
    {
        public string DBCmessage { get; set; } = string.Empty;
        public string DBCsignal { get; set; } = string.Empty;
        /// <summary>
        /// 信号的单位文字
        /// </summary>
        public string Unit { get; set; } = string.Empty;
    }
}
