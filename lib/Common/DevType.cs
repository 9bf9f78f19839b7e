namespace Common
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public partial class DevType
    {
        /// <summary>
        /// 设备类型: 值即协议中的设备类型字节, 新的类型排在后面
        /// </summary>
        public enum type : byte
        {
            undefined = 0,
            normal,
            BTS5,
            BTS25,
            BCTS,
            HXD2B,
            HXD2C,
            HXD4,
            HXD5,
            HXD8,
            fc6F4,
            newfcgv,
            C6S,
            iTECH,
            MCU_6CV3A,
            MCU_6CV5A,
            SC4_9MM_V1,
            dev22_4sV1X_samba = 22,
            dev23_4sV2X_samba = 23,
            dev24_4sV8X_samba = 24,
            ZWJ_C5S,
            ZWJ_CCSP,
            XAV08F,
            /// <summary>
            /// 中位机类型的上界(不含)
            /// </summary>
            MAX,
            BTS9S = 90,
            SINGLE_PLUS_SERIES = 0x80,
            Unknown = 0xFE,
        }

        /// <summary>
        /// 9系列设备
        /// </summary>
        public static bool Is9S(type t)
        {
            return t == type.BTS9S;
        }

        /// <summary>
        /// Plus系列设备
        /// </summary>
        public static bool IsPlus(type t)
        {
            return t == type.SINGLE_PLUS_SERIES;
        }

        public static bool IsPlus(byte t)
        {
            return IsPlus((type)t);
        }
    }
}
