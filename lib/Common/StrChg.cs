using System.Globalization;
using System.Linq;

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
    }
}
