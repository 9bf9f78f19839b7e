namespace Common
{
    /// <summary>
    /// 截止条件项
    /// </summary>
    public class CutoffValueItem
    {
        public enum Type
        {
            _default
        }

        public static string Text(Type t)
        {
            return EnumText.Get("Cutoff", t);
        }
    }
}
