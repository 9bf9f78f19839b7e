/*
 * Holds one step variable: its kind, built-in type, name, expression, default, value type and
 * unit. SetVarCustom fills most of these from a VarCustom.
 */
namespace Common
{
    /// <summary>
    /// 工步变量
    /// </summary>
    public class VarItem
    {
        public enum Types
        {
            Auto,
            Custom,
            custom9
        }

        public VarItem()
        {
        }

        public VarItem(Types t)
        {
            T = t;
        }

        /// <summary>
        /// Name and Description start as null, unlike Unit, which starts at None.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }
        public VarBuildIn.Type VarBuildInType { get; set; }
        public Types T { get; set; }
        public double Default { get; set; }
        public ValueType.Type ValueType { get; set; }
        public Unit.UnitIndex Unit { get; set; } = Common.Unit.UnitIndex.None;

        /// <summary>
        /// 取9系列自定义变量的名称、表达式、默认值、类型与单位
        /// </summary>
        public void SetVarCustom(VarCustom var)
        {
            // T and VarBuildInType are not changed here.
            Name = var.Name;
            Description = var.Description;
            Default = var.DefaultValue;
            ValueType = var.DataType;
            Unit = var.Unit;
        }
    }
}
