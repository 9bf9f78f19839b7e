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
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^-?\d+(\.\d+)?$");
        }
    }
}
