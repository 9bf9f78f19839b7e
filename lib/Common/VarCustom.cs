/*
 * Describes a user-defined variable with its name, setting expression, unit and default value;
 * VarItem.SetVarCustom copies these together with the data type from VarBase. AllUnit uses
 * Distinct because aliased names such as Default and Cus1 repeat values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 9系列自定义变量: 名称、表达式(Description)、单位与默认值
    /// </summary>
    public class VarCustom : VarBase
    {
        public string Name { get; set; } = "";

        /// <summary>
        /// 设定变量值的表达式
        /// </summary>
        public string Description { get; set; } = "";

        public Unit.UnitIndex Unit { get; set; } = Common.Unit.UnitIndex.None;

        public double DefaultValue { get; set; }

        /// <summary>
        /// 可选的单位(变量编辑窗口中列出)
        /// </summary>
        public static readonly List<Unit.UnitIndex> AllUnit = ((Unit.UnitIndex[])Enum.GetValues(typeof(Unit.UnitIndex))).Distinct().ToList();
    }
}
