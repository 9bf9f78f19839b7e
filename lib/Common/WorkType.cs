/*
 * Lists channel work states and groups them by the actions a channel may take. Online and the
 * stopped states allow a new start. Only Online allows a device update or channel mapping. The
 * paused-like states allow continuing. Invalid and the running states Normal, Simulation,
 * Controller, logging and cup allow none of these.
 */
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
            /// <summary>
            /// 测试已停止; 用户保护、辅助通道保护
            /// </summary>
            STOP,
            USER_PRT,
            AUX_PRT,
            /// <summary>
            /// 正常测试、模拟测试、控制器测试
            /// </summary>
            Normal,
            Simulation,
            Controller,
            /// <summary>
            /// 记录仪模式、杯测模式
            /// </summary>
            logging,
            cup,
        }

        /// <summary>
        /// 该状态的通道可以启动新的测试
        /// </summary>
        public static bool AllowStart(type t)
        {
            // A start is allowed when the channel is idle or after a stop, including user and
            // auxiliary protection stops. PRT and PAUSE are excluded because they belong to
            // AllowContinue.
            return t == type.Online || t == type.STOP || t == type.USER_PRT || t == type.AUX_PRT;
        }

        /// <summary>
        /// 该状态的通道所在设备可以升级
        /// </summary>
        public static bool AllowUpdate(type t)
        {
            return t == type.Online;
        }

        /// <summary>
        /// 该状态的通道可以重新映射
        /// </summary>
        public static bool AllowMap(type t)
        {
            return t == type.Online;
        }

        /// <summary>
        /// 该状态(保护、暂停、等待按键、开路静置、等待、蜂鸣)的通道有未结束的测试, 可接续
        /// </summary>
        public static bool AllowContinue(type t)
        {
            return t == type.PRT || t == type.PAUSE || t == type.WAIT_PTT || t == type.OCV || t == type.WAIT || t == type.BUZZER;
        }

        public static string Text(type t)
        {
            // The text is looked up with the "WorkType_" prefix and the state.
            return EnumText.Get("WorkType_", t);
        }
    }
}
