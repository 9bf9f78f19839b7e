/*
 * Lists the extra items a channel hover tip may show, and which of them users can pick in
 * settings.
 */
namespace Common
{
    /// <summary>
    /// 通道悬浮提示中可选显示的项目
    /// </summary>
    public class SuspendedTip
    {
        public enum SuspendedTipType
        {
            /// <summary>
            /// As the first member, 无 has value 0, so an unset SuspendedTipType field holds it.
            /// </summary>
            无,
            id,
            remark,
            creator,
            defaultBat,
            negativeAbsMax,
            scheduleName,
            backupDir
        }

        /// <summary>
        /// 可选的提示项(不含"无")
        /// </summary>
        public static SuspendedTipType[] CollegeType = {
            SuspendedTipType.id,
            SuspendedTipType.remark,
            SuspendedTipType.creator,
            SuspendedTipType.defaultBat,
            SuspendedTipType.negativeAbsMax,
            SuspendedTipType.scheduleName,
            SuspendedTipType.backupDir
        };
    }
}
