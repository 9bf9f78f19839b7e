/*
 * Static input checks and small packing helpers. IsSubNetMask builds on IsIP. The dev-uid helpers
 * pack and unpack the same type * 10000 + number layout. IsCycle parses whatever GetCycleValue
 * leaves after stripping the localized loop-cell prefix.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// 输入值校验
    /// </summary>
    public class ValueValidate
    {
        /// <summary>
        /// 是否为数字(可带负号和小数)
        /// </summary>
        public static bool IsNumber(string str)
        {
            // Needs digits on both sides of a decimal point: "-1.5" passes, while ".5", "1." and
            // "+1" fail.
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^-?\d+(\.\d+)?$");
        }

        /// <summary>
        /// 是否为非负数字(可带小数)
        /// </summary>
        public static bool IsUNumber(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^\d+(\.\d+)?$");
        }

        /// <summary>
        /// 是否为非负整数
        /// </summary>
        public static bool IsUInt(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^\d+$");
        }

        /// <summary>
        /// 是否为 IPv4 地址(四段 0-255)
        /// </summary>
        public static bool IsIP(string str)
        {
            string[] parts = (str ?? string.Empty).Split('.');
            byte b;
            // Each part must be 1 to 3 digits and parse as a byte, so "256" and empty parts fail
            // while "010" passes. A null string is treated as empty and gives a single part.
            return parts.Length == 4 && parts.All(p => Regex.IsMatch(p, @"^\d{1,3}$") && byte.TryParse(p, out b));
        }

        /// <summary>
        /// 是否为子网掩码: 二进制为前面连续的 1 后面连续的 0
        /// </summary>
        public static bool IsSubNetMask(string str)
        {
            if (!IsIP(str))
            {
                return false;
            }
            uint mask = str.Split('.').Aggregate(0u, (v, p) => (v << 8) | uint.Parse(p));
            uint inv = ~mask;
            return (inv & (inv + 1)) == 0;
        }

        /// <summary>
        /// 文件是否被其它程序占用(存在且不能独占打开)
        /// </summary>
        public static bool IsFileUsed(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                // FileShare.None asks for sole access, so another open handle makes the
                // constructor throw IOException. Only that exception counts as the file being in
                // use.
                using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// 本机当前时区(小时)
        /// </summary>
        public static double GetCurrTimeZone()
        {
            // Uses the offset for the current moment, so daylight saving is included; a machine at
            // UTC+8 gives 8.
            return TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
        }

        /// <summary>
        /// 设备唯一号: 设备类型 * 10000 + 设备号, 如服务器数据库的 dev_uid (dev_uid / 10000 为类型, dev_uid % 10000 为设备号);
        /// (类型+1, 0) 即为该类型之后的第一个号
        /// </summary>
        public static uint MakeDevUid(byte devType, int devID)
        {
            // devID must stay below 10000 for the Get helpers to split the value back. Type 3 with
            // id 25 gives 30025, which splits into 3 and 25.
            return (uint)(devType * 10000 + devID);
        }

        public static uint MakeDevUid(byte devType, uint devID)
        {
            return MakeDevUid(devType, (int)devID);
        }

        /// <summary>
        /// 低字节与高字节组成的16位数
        /// </summary>
        public static ushort MakeUint16(byte btLow, byte btHigh)
        {
            // For example, low 0x34 and high 0x12 give 0x1234.
            return (ushort)(btLow | (btHigh << 8));
        }

        public static byte GetDevTypeFromDevUid(uint devUid)
        {
            return (byte)(devUid / 10000);
        }

        public static ushort GetDevIDFromDevUid(uint devUid)
        {
            return (ushort)(devUid % 10000);
        }
    

        /// <summary>
        /// 两个 32 位数(高、低)组成的 64 位数
        /// </summary>
        public static ulong MakeUint64(int high, int low)
        {
            // Each half is cast to uint first so it does not sign-extend: high 1 with low -1 gives
            // 0x00000001FFFFFFFF rather than all ones.
            return ((ulong)(uint)high << 32) | (uint)low;
        }

        private static string CyclePrefix(int index)
        {
            // Any index other than 1 gets the cycle-count prefix.
            return index == 1 ? Resource.Resource.startStep : Resource.Resource.cycleCount;
        }

        /// <summary>
        /// 循环工步单元格的文字("起始工步:3"、"循环次数:5" 或只有数字)中取出数字文字; index 1 为起始工步, 2 为循环次数
        /// </summary>
        public static string GetCycleValue(string text, int index)
        {
            string value = (text ?? string.Empty).Trim();
            string prefix = CyclePrefix(index) + ":";
            // Only the prefix for the given index, followed by ':', is stripped; text without it
            // comes back trimmed but otherwise unchanged.
            if (value.StartsWith(prefix))
            {
                value = value.Substring(prefix.Length).Trim();
            }
            return value;
        }

        /// <summary>
        /// 循环工步单元格的文字是否为正整数(可带前缀)
        /// </summary>
        public static bool IsCycle(string text, int index)
        {
            uint n;
            // uint parsing rejects signs and decimals, and n > 0 rejects zero, so "0" and "-1"
            // both fail.
            return uint.TryParse(GetCycleValue(text, index), out n) && n > 0;
        }
    }
}
