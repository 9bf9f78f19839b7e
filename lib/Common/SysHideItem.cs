/*
 * Lists the step-editor items a user may hide, with one flag per item and its display text.
 */
namespace Common
{
    /// <summary>
    /// 工步编辑器中可隐藏的项
    /// </summary>
    public class SysHideItem
    {
        public enum HideType
        {
            Aux,
            TempBox,
            Other,
            Profile,
            singleStepRange,
            /// <summary>
            /// 其他参数窗口中的各页: 工步值、条件、DBC 条件、SMBUS 条件
            /// </summary>
            StepvalueFunc,
            IfFunc,
            DBCFunc,
            SMBUSFunc
        }

        /// <summary>
        /// 可隐藏的全部项(Profile, Aux 为大项)
        /// </summary>
        public static readonly HideType[] DefaultHideItem = (HideType[])System.Enum.GetValues(typeof(HideType));

        public HideType HideItem;
        public bool bHide;

        /// <summary>
        /// The display text comes from EnumText with the "Hide_" prefix.
        /// </summary>
        public static string Text(HideType t)
        {
            return EnumText.Get("Hide_", t);
        }

        /// <summary>
        /// Forwards to the static Text with this instance's HideItem.
        /// </summary>
        public string Text()
        {
            return Text(HideItem);
        }
    }
}
