namespace Common.Cail
{
    /// <summary>
    /// IGBT工装的定义
    /// </summary>
    public class IGBT_ToolDefine
    {
        /// <summary>
        /// 工装状态码, 输入寄存器 30001
        /// </summary>
        public enum ToolStatus
        {
            Close = 0,
            Ready = 1,
            Stop = 2,
            Finish = 3,
        }
    }
}
