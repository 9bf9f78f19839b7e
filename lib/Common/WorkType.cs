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
            /// 空闲、保护、暂停、等待按键、开路静置、等待、蜂鸣
            /// </summary>
            IDLE,
            PRT,
            PAUSE,
            WAIT_PTT,
            OCV,
            WAIT,
            BUZZER,
        }

        public static string Text(type t)
        {
            return EnumText.Get("WorkType_", t);
        }
    }
}
