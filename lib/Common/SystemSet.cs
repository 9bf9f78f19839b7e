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
            USB_CAN,
            UDS_CAN,
            SerialPortMode,
            SPSocketMode,
            Auto,
        }

        public StartMode StartModee = StartMode.Normal;
        /// <summary>
        /// 启动时搜索 BMS ID（发送 DBC 时不限信号个数）
        /// </summary>
        public bool IsStartSearchBmsID;
        /// <summary>
        /// 允许编辑、另存 .xwdbc
        /// </summary>
        public bool AllowEidtXWdbc;
        /// <summary>
        /// 表达式字节码（*.byte）目录
        /// </summary>
        public string ByteCodePath = "";

        /// <summary>
        /// 自动线启动模式
        /// </summary>
        public static bool IsAutoLineStartMode(StartMode mode)
        {
            return mode == StartMode.Auto;
        }
    }
}
