namespace Common
{
    /// <summary>
    /// 工步的工作类型
    /// </summary>
    public class WorkType
    {
        public enum type
        {
            Invalid = 0,
            /// <summary>
            /// 在线空闲, 没有测试
            /// </summary>
            Online,
            /// <summary>
            /// 保护、暂停、等待按键、开路静置、等待、蜂鸣
            /// </summary>
            PRT,
            PAUSE,
            WAIT_PTT,
            OCV,
            WAIT,
            BUZZER,
        }

        /// <summary>
        /// 该状态的通道所在设备可以升级
        /// </summary>
        public static bool AllowUpdate(type t)
        {
            return t == type.Online;
        }

        public static string Text(type t)
        {
            return EnumText.Get("WorkType_", t);
        }
    }
}
