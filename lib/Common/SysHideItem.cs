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
            singleStepRange
        }

        public static string Text(HideType t)
        {
            return EnumText.Get("Hide_", t);
        }
    }
}
