namespace Common
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SystemSet
    {
        public enum StartMode
        {
            Normal,
            Auto,
        }

        /// <summary>
        /// 自动线启动模式
        /// </summary>
        public static bool IsAutoLineStartMode(StartMode mode)
        {
            return mode == StartMode.Auto;
        }
    }
}
