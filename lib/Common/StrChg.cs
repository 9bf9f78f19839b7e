using System.Globalization;
using System.Linq;
using System.Text;

namespace Common
{
    /// <summary>
    /// 字符串转换
    /// </summary>
    public class StrChg
    {
        /// <summary>
        /// 十六进制文字转为数值（可带 0x 前缀与空格），不是十六进制时为 0
        /// </summary>
        public static uint HexStrToUInt(string str)
        {
            string hex = (str ?? "").Replace(" ", "");
            if (hex.StartsWith("0x") || hex.StartsWith("0X"))
            {
                hex = hex.Substring(2);
            }
            uint value;
            return uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// 字节串的十六进制文本, bSpace时字节之间加空格
        /// </summary>
        public static string BufToStr16(byte[] buf, bool bSpace = true)
        {
            if (buf == null)
            {
                return string.Empty;
            }
            return string.Join(bSpace ? " " : string.Empty, buf.Select(b => b.ToString("X2")));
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
            return Encoding.GetEncoding(28591).GetString(Encoding.UTF8.GetBytes(str));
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
            return Encoding.GetEncoding(936).GetString(Encoding.GetEncoding(28591).GetBytes(str));
        }
    }
}
