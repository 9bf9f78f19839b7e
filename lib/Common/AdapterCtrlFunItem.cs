/*
 * Pairs one adapter board write function with the values to write to it.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 转接板的一个写功能与要写入的值
    /// </summary>
    public class AdapterCtrlFunItem
    {
        public List<string> ListSetValue = new List<string>();
        /// <summary>
        /// May be null; AdapterParamSetCondition.ToString shows an empty name then.
        /// </summary>
        public WriteFunItems WriteFun;

        /// <summary>
        /// 写入的值, 以逗号分隔
        /// </summary>
        public string GetSetValueStr()
        {
            // Example: values "1" and "2" give "1,2"; an empty list gives an empty string.
            return string.Join(",", ListSetValue);
        }
    }
}
