/*
 * Static helpers that convert between text, raw bytes and hex for database fields and device
 * replies. Several pass null or empty input straight through, while the byte helpers turn null
 * into an empty result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Common
{
    /// <summary>
    /// 字符串转换
    /// </summary>
    public static class StrChg
    {
        /// <summary>
        /// 十六进制文字转为数值（可带 0x 前缀与空格），不是十六进制时为 0
        /// </summary>
        public static uint HexStrToUInt(string str)
        {
            // Spaces are removed before the prefix check, so "0x1A 2B" becomes "1A2B" and parses
            // to 6699. More than eight hex digits overflow TryParse, and a '-' is not removed, so
            // both give 0.
            string hex = (str ?? "").Replace(" ", "");
            if (hex.StartsWith("0x") || hex.StartsWith("0X"))
            {
                hex = hex.Substring(2);
            }
            uint value;
            return uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// 用户输入放进 SQL 的 like '%...%' 前转义: 反斜杠、单引号, 以及 like 的通配符 % 和 _ 都按原字符匹配
        /// </summary>
        public static string ChgSymbol(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            // Backslash is replaced first, so the backslashes added later for % and _ are not
            // multiplied again. Example: "it's a_b" becomes "it''s a\_b".
            return str.Replace("\\", "\\\\\\\\").Replace("'", "''").Replace("%", "\\%").Replace("_", "\\_");
        }

        /// <summary>
        /// 字符串的 UTF-8 字节逐个作为一个字符, 对应 8.0.0 以前服务器存储的形式 (MySql.Utf8ToUnicode 还原)
        /// </summary>
        public static string UnicodeToUtf8Str(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            // Code page 28591 (ISO-8859-1) maps each byte 0-255 to the char with the same code.
            // "中", for example, gives three UTF-8 bytes and so three chars.
            return Encoding.GetEncoding(28591).GetString(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// 数据库中的电池条码: 去掉末尾补的 0 字节与空白
        /// </summary>
        public static string ChangeBarcode(string str)
        {
            // Unlike the other helpers here, null gives an empty string rather than null.
            return string.IsNullOrEmpty(str) ? string.Empty : str.TrimEnd('\0', ' ');
        }

        /// <summary>
        /// 逐字节存储的 GBK 字符串还原
        /// </summary>
        public static string GbkToUnicode(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            // This reverses the byte-per-char storage. Chars are turned back into bytes through
            // ISO-8859-1, and any char above U+00FF becomes '?'. The bytes are then decoded as
            // code page 936 (GBK).
            return Encoding.GetEncoding(936).GetString(Encoding.GetEncoding(28591).GetBytes(str));
        }

        /// <summary>
        /// 设备回应中以0结尾的字符串
        /// </summary>
        public static string ByteToStr(this byte[] buf)
        {
            return ByteToStr(buf, true);
        }

        /// <summary>
        /// 设备回应中的字符串: bEndWithZero时到第一个0字节为止
        /// </summary>
        public static string ByteToStr(this byte[] buf, bool bEndWithZero)
        {
            if (buf == null)
            {
                return string.Empty;
            }
            int len = buf.Length;
            if (bEndWithZero)
            {
                // Only the first zero byte counts. {0x41, 0x42, 0, 0x43} gives "AB". With no zero
                // byte, the whole buffer is decoded.
                int end = Array.IndexOf(buf, (byte)0);
                if (end >= 0)
                {
                    len = end;
                }
            }
            return Encoding.UTF8.GetString(buf, 0, len);
        }

        /// <summary>
        /// 字节串的十六进制文本, bSpace时字节之间加空格
        /// </summary>
        public static string BufToStr16(this byte[] buf, bool bSpace = true)
        {
            if (buf == null)
            {
                return string.Empty;
            }
            // {0x0A, 0xFF} gives "0A FF", or "0AFF" when bSpace is false.
            return string.Join(bSpace ? " " : string.Empty, buf.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// 字符串的UTF8字节
        /// </summary>
        public static byte[] StrToByte(this string str)
        {
            return Encoding.UTF8.GetBytes(str ?? string.Empty);
        }

        /// <summary>
        /// 十六进制文本(可带空格或'-')的字节
        /// </summary>
        public static List<byte> Str16ToBuf(this string str)
        {
            // Every non-hex char is dropped before pairing, so "0A-FF" and "0A FF" both give
            // {0x0A, 0xFF}. An odd last digit is ignored by the loop condition.
            string hex = new string((str ?? string.Empty).Where(Uri.IsHexDigit).ToArray());
            List<byte> buf = new List<byte>();
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                buf.Add(Convert.ToByte(hex.Substring(i, 2), 16));
            }
            return buf;
        }

        /// <summary>
        /// 网络字节序的IPv4地址(第一个字节为第一段)的点分文本
        /// </summary>
        public static string GetIpFromUint32(uint nIp)
        {
            return new System.Net.IPAddress(BitConverter.GetBytes(nIp)).ToString();
        }

        /// <summary>
        /// 设备回应中的时间, "yyyy-MM-dd HH:mm:ss"; 年为 0(未设)时为空
        /// </summary>
        public static string TimeToStrEx(this Nda.NdaDefine.NdaSysTime time)
        {
            if (time.wYear == 0)
            {
                return string.Empty;
            }
            // Fields are zero-padded to fixed width, so single-digit months, days and times still
            // sort and align as text.
            return $"{time.wYear:D4}-{time.wMonth:D2}-{time.wDay:D2} {time.wHour:D2}:{time.wMinute:D2}:{time.wSecond:D2}";
        }
    }
}
