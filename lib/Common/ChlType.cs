/*
 * Lists channel types as uint enum values and gives their display text, plus two fixed sets of
 * auxiliary types. Every type in the voltage set is also in the temperature set.
 */
namespace Common
{
    /// <summary>
    /// 通道(下位机)类型
    /// </summary>
    public partial class ChlType
    {
        public enum type : uint
        {
            /// <summary>
            /// 主通道; 通道视图与映射表里 0 为没有通道
            /// </summary>
            Main = 1,
            /// <summary>
            /// mainChl and ChlTypeMainChl are aliases with the same value 1 as Main, so they
            /// compare equal and cannot be separate case labels in one switch. Photic therefore
            /// gets 2, and the following members count up to PhoneBeiduData at 22.
            /// </summary>
            mainChl = Main,
            ChlTypeMainChl = Main,
            Photic,
            Phone,
            GPRS,
            PhonePhotic,
            GPRSPhoto,
            PhoneGPRS,
            PhoneGprsPhoto,
            Beidou,
            PhonePhotoBeiduData,
            Pre485Data,
            Can1,
            Can2,
            Pre485DataCan1,
            Pre485DataCan2,
            Can1Can2,
            Pre485DataCan1Can2,
            PreData485,
            BeidouPreData,
            PreData485485,
            PhotoPreData485,
            PhoneBeiduData,
            /// <summary>
            /// The values 0x60 to 0x63 are set explicitly and leave a gap after 22.
            /// </summary>
            XwjAtmelSmbus = 0x60,
            Gui2Xwj = 0x61,
            XwjMemory = 0x62,
            Video = 0x63,
        }

        public static string Text(type t)
        {
            return EnumText.Get("ChlType_", t);
        }

        /// <summary>
        /// 带电压数据(V_DATA)的辅助通道类型
        /// </summary>
        public static readonly type[] VoltAuxType = { type.BeidouPreData, type.PreData485485, type.PhoneBeiduData };

        /// <summary>
        /// 带温度数据(T_DATA)的辅助通道类型
        /// </summary>
        public static readonly type[] TempAuxType = { type.PreData485, type.BeidouPreData, type.PreData485485, type.PhotoPreData485, type.PhoneBeiduData };
    }
}
