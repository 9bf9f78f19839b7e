/*
 * Lists device type codes as the byte used in the protocol. Ordinary types run from 0 to 27, with
 * MAX = 28 as their bound; BTS9S is 90, the Plus series 0x80 and Unknown 0xFE. Static helpers test
 * a type against these single values, and two lists give the choices for history search.
 */
using System.Collections.Generic;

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
            /// <summary>
            /// The explicit values leave 17 to 21 unassigned, and the members after 24 continue
            /// from it, so ZWJ_C5S is 25 and MAX is 28.
            /// </summary>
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
            /// <summary>
            /// Max, iTestN and the DCIR and iTemp constants all equal 28, so comparing against any
            /// of them means the same thing.
            /// </summary>
            Max = MAX,
            /// <summary>
            /// 此前的类型循环号不超过 65535, 工步号不超过 254
            /// </summary>
            iTestN = MAX,
            /// <summary>
            /// Set to 90 explicitly, so it lies above MAX and is outside the ordinary range.
            /// </summary>
            BTS9S = 90,
            /// <summary>
            /// 此后(9 系列与 Plus)的设备可把一个辅助通道映射到所有/多个主通道
            /// </summary>
            DVR09Plus = BTS9S,
            SINGLE_PLUS_SERIES = 0x80,
            Unknown = 0xFE,
        }

        /// <summary>
        /// 此后(不含 Plus)的设备的工步容量和日志在 83 表(cap_step83, cap_plat83, h_log_mid83)
        /// </summary>
        public const type DCIR = type.MAX;

        /// <summary>
        /// 此后的设备支持搜索 BMS 的 ID
        /// </summary>
        public const type iTemp = type.iTestN;

        /// <summary>
        /// 历史数据查询可选的设备类型(undefined 为全部); 9 系列服务器只有 9 系列设备
        /// </summary>
        public static List<type> HisSearchDevType = new List<type>
        {
            type.undefined, type.normal, type.BTS5, type.BTS25, type.BCTS, type.HXD2B, type.HXD2C, type.HXD4, type.HXD5, type.HXD8,
            type.fc6F4, type.newfcgv, type.C6S, type.iTECH, type.MCU_6CV3A, type.MCU_6CV5A, type.SC4_9MM_V1,
            type.dev22_4sV1X_samba, type.dev23_4sV2X_samba, type.dev24_4sV8X_samba, type.ZWJ_C5S, type.ZWJ_CCSP, type.XAV08F,
            type.SINGLE_PLUS_SERIES
        };

        /// <summary>
        /// The full list above covers every type below MAX plus the Plus series, but not BTS9S,
        /// which is offered only here.
        /// </summary>
        public static List<type> HisSearchDevType9 = new List<type> { type.BTS9S };

        /// <summary>
        /// 设备类型的文字(枚举名)
        /// </summary>
        public static string Text(type t)
        {
            // For 28 or 90, which carry several names, Enum.ToString does not fix which alias is
            // returned.
            return t.ToString();
        }

        /// <summary>
        /// 9系列设备
        /// </summary>
        public static bool Is9S(type t)
        {
            return t == type.BTS9S;
        }

        public static bool Is4SNormal(type t)
        {
            // Delegates to the Is4SNormal extension on type.
            return t.Is4SNormal();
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
            // Any byte is cast without a range check; only 0x80 returns true.
            return IsPlus((type)t);
        }
    }
}
