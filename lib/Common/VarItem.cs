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
            Custom
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public VarBuildIn.Type VarBuildInType { get; set; }
        public Types T { get; set; }
        public double Default { get; set; }
        public ValueType.Type ValueType { get; set; }
        public Unit.UnitIndex Unit { get; set; } = Common.Unit.UnitIndex.None;
    }
}
