namespace Common
{
    /// <summary>
    /// 通道(下位机)类型
    /// </summary>
    public partial class ChlType
    {
        public enum type : uint
        {
            Main = 0,
            XwjAtmelSmbus = 0x60,
            Gui2Xwj = 0x61,
        }

        public static string Text(type t)
        {
            return EnumText.Get("ChlType_", t);
        }
    }
}
