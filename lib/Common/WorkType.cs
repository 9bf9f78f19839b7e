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
            Online
        }

        /// <summary>
        /// 该状态的通道所在设备可以升级
        /// </summary>
        public static bool AllowUpdate(type t)
        {
            return t == type.Online;
        }
    }
}
