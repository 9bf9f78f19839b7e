using System.Globalization;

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
    }
}
