namespace Common
{
    /// <summary>
    /// 通道类型: 主通道和各种辅助通道
    /// </summary>
    public class ChlType
    {
        public enum type
        {
            Main,
            Volt,
            Temp
        }

        public static string Text(type t)
        {
            return EnumText.Get("ChlType_", t);
        }
    }
}
