/*
 * Holds the version and fingerprint structures plus helpers for the board function word.
 * Byte-array fields are created at fixed sizes: 16 bytes for GUIDs and 32 for versions, serials
 * and names. The SYSTEMTIME-shaped NdaSysTime is embedded several times in the fingerprint
 * classes. The function word is a uint bit set; IsXwjSlope and IsNegativeVolt test the two named
 * bits, and XwjFunction lists every set bit.
 */
using System.Collections.Generic;

namespace Common.Nda
{
    /// <summary>
    /// 服务器回应的设备信息: 版本, 中位机(主板)和下位机(辅板)的指纹
    /// </summary>
    public static class NdaDefine
    {
        /// <summary>
        /// 设备上的时间(SYSTEMTIME 布局)
        /// </summary>
        public struct NdaSysTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        /// <summary>
        /// 一块辅板的版本
        /// </summary>
        public struct NdaAuxXwjVer
        {
            public byte btXwjID;
            /// <summary>
            /// Structs cannot initialise fields, so btXwjVer is null until assigned, unlike the
            /// 32-byte arrays in NdaVersionInfo.
            /// </summary>
            public byte[] btXwjVer;
        }

        /// <summary>
        /// 通道测试所用的版本(ASCII, 以 0 补足)
        /// </summary>
        public class NdaVersionInfo
        {
            public byte[] btServerVer = new byte[32];
            public byte[] btZwjVer = new byte[32];
            public byte[] btMainXwjVer = new byte[32];
            /// <summary>
            /// This list starts empty, and each entry carries its own btXwjID.
            /// </summary>
            public List<NdaAuxXwjVer> auxXwjVer = new List<NdaAuxXwjVer>();
        }

        /// <summary>
        /// 中位机(主板)指纹
        /// </summary>
        public class NdaZwjSn
        {
            public byte[] btGuid = new byte[16];
            public NdaSysTime stGuidTime;
            public byte[] btSN = new byte[32];
            public NdaSysTime stProductionTime;
            public uint dwCnp;
            public NdaSysTime stCpnTime;
            public byte btCpnLanguate;
            public byte btCompatibility;
        }

        /// <summary>
        /// 下位机(辅板)指纹
        /// </summary>
        public class NdaXwjSn
        {
            public byte btXwjID;
            public byte[] btGuid = new byte[16];
            public NdaSysTime stGuidTime;
            public byte[] btSN = new byte[32];
            public NdaSysTime stProductionTime;
            public NdaSysTime stEffectiveUseOf;
            public uint dwXwjFuncTion;
            public uint dwKbChangeCount;
            public NdaSysTime stFirstCaliTime;
            public NdaSysTime stLatestCaliTime;
            public uint dwLatestCaliSoftWareVer;
            public byte[] btLatestCaliWorker = new byte[32];
            public uint dwCpn;
            public NdaSysTime stCpnTime;
        }

        /// <summary>
        /// 辅板功能位的文字: 置位的功能位号, 如 "0x5" 为 "0,2"
        /// </summary>
        /// <summary>
        /// 辅板功能位: 支持斜坡工步、支持负电压
        /// </summary>
        public const uint XWJ_FUNC_SLOPE = 0x01;
        /// <summary>
        /// Each flag is one bit, so both can be set at once: a function word of 0x03 makes
        /// IsXwjSlope and IsNegativeVolt both true.
        /// </summary>
        public const uint XWJ_FUNC_NEGATIVE_VOLT = 0x02;

        public static bool IsXwjSlope(uint function)
        {
            return (function & XWJ_FUNC_SLOPE) != 0;
        }

        public static bool IsNegativeVolt(uint function)
        {
            return (function & XWJ_FUNC_NEGATIVE_VOLT) != 0;
        }

        public static string XwjFunction(int function)
        {
            // The cast keeps the bit pattern, so -1 becomes 0xFFFFFFFF and yields every bit number
            // from 0 to 31.
            return XwjFunction((uint)function);
        }

        public static string XwjFunction(this uint dwFunction)
        {
            var bits = new List<string>();
            // Bits are tested from the lowest up, so the numbers come out in ascending order: 0x12
            // gives "1,4", and 0 gives an empty string.
            for (int i = 0; i < 32; i++)
            {
                if ((dwFunction & (1u << i)) != 0)
                {
                    bits.Add(i.ToString());
                }
            }
            return string.Join(",", bits);
        }
    }
}
