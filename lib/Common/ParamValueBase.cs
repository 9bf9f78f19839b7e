/*
 * Keeps a step parameter value that is a number, text or variable reference. XML serialization
 * skips Value and round-trips it through the ValueStr string, so a reloaded Value is a string.
 * IsVar depends only on VarName, which SetValue fills.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// 工步参数值的基类
    /// </summary>
    public class ParamValueBase
    {
        /// <summary>
        /// 参数值: 数值、文字或引用的变量参数; 文件中以 ValueStr 保存
        /// </summary>
        [XmlIgnore]
        public object Value;

        /// <summary>
        /// 值转换时用的单位设置
        /// </summary>
        [XmlIgnore]
        public SystemUnit SysUnit;

        /// <summary>
        /// 引用变量时的变量名
        /// </summary>
        public string VarName = "";

        /// <summary>
        /// 辅助通道变量的通道号
        /// </summary>
        public uint AuxID;

        public bool IsVar => !string.IsNullOrEmpty(VarName);

        public string ValueStr
        {
            // The invariant culture keeps decimal points stable across locales, so 1.5 stays "1.5"
            // rather than "1,5"; a null Value yields an empty string.
            get => Convert.ToString(Value, CultureInfo.InvariantCulture) ?? string.Empty;
            set => Value = value;
        }

        /// <summary>
        /// 参数改为引用变量
        /// </summary>
        public void SetValue(VarParam varParam)
        {
            VarName = varParam.Var.Name;
            AuxID = (uint)varParam.AuxID;
            Value = varParam.ToString();
        }

        public override string ToString()
        {
            return ValueStr;
        }
    }
}
