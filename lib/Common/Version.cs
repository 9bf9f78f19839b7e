namespace Common
{
    /// <summary>
    /// 客户端、服务器与升级协议的版本
    /// </summary>
    public class Version
    {
        /// <summary>
        /// 服务器从此版本起工步备注长2048
        /// </summary>
        public const uint STEP_NOTE_2048 = 0x08010000;

        public enum ClientVersion : uint
        {
            BTS_8_1_0_0 = 0x08010000,
        }

        public enum UpdateZwjVersion : ushort
        {
            UPDATE_ZWJ_VER1 = 1,
            UPDATE_ZWJ_VER2 = 2,
            UPDATE_ZWJ_VER3 = 3,
            UPDATE_ZWJ_VER4 = 4,
        }
    }
}
