namespace Common
{
    /// <summary>
    /// 通道的工作状态
    /// </summary>
    public class WorkType
    {
        public enum type
        {
            /// <summary>
            /// 在线空闲, 没有测试
            /// </summary>
            Online,
            Invalid,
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
