/*
 * Lists the stages of a middle-machine upgrade in flow order and maps a stage to display text
 * through EnumText with the "ZwjStatus_" prefix.
 */
using Common;

namespace Upgrade
{
    /// <summary>
    /// 中位机升级状态
    /// </summary>
    public class UpdateZwjStatus
    {
        /// <summary>
        /// 按升级流程的先后排列: 比较大小的地方依赖这个次序(Wait之后为升级中, Finish之后为失败)
        /// </summary>
        public enum type
        {
            /// <summary>
            /// A new stage must be inserted at its place in the flow, not after Failed, or range
            /// comparisons would count it as failed. Undefine is the default value.
            /// </summary>
            Undefine,
            ChlRunning,
            ChlWorking,
            SelectedButWating,
            Wait,
            Ready,
            PreLoad,
            OldZwjInfo,
            OldZwjPN,
            Remark,
            GetZWJFileName,
            GetZwjFile,
            GetZwjFileNameFromSvr,
            GetSvrFile,
            SetCurSvrFileVer,
            SetZwjFile,
            SetTftp,
            SendFile,
            SendTftpUpgradeFile,
            SendTftpZwjFile,
            WaitRestart,
            WaitZwjSecondRestart,
            WaitChangeZwj,
            ChangeFile,
            NewZwjInfo,
            NewZwjPN,
            ResetMap,
            SendMap,
            TempMap,
            ChlParal,
            ChlMove,
            Move,
            Finish,
            Failed,
        }

        /// <summary>
        /// 状态的显示文字(资源ZwjStatus_状态名), 没有则为状态名
        /// </summary>
        public static string Text(type t)
        {
            return EnumText.Get("ZwjStatus_", t);
        }
    }
}
