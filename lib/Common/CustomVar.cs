/*
 * Names a custom variable with its calculation type and display unit, and collects the bus signals
 * assigned to it.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 自定义变量：名称与计算类型
    /// </summary>
    public class CustomVar
    {
        public string Name = "";
        public byte CusType;
        /// <summary>
        /// 单位(显示用)
        /// </summary>
        public string Unit = "";
        /// <summary>
        /// 归入本变量的信号与寄存器(带总线前缀), 由 DBC/SMBUS 的 SetCustomVarGroupsSigStr 填写, 不保存
        /// </summary>
        public List<string> ListSignalStr { get; } = new List<string>();

        public CustomVar Clone()
        {
            // Shallow copy: the clone shares the original's ListSignalStr list.
            return (CustomVar)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            CustomVar other = obj as CustomVar;
            // Two variables are equal when Name and CusType match; Unit and the signal list are
            // ignored.
            return other != null && other.Name == Name && other.CusType == CusType;
        }

        public override int GetHashCode()
        {
            // A null Name hashes like the empty string, so the hash stays consistent with Equals.
            return (Name ?? "").GetHashCode() ^ CusType;
        }
    }
}
