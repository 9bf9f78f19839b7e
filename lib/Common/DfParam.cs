/*
 * Describes one data parameter of a 9-series step; TypeName shows Name, or the VarBuildInType enum
 * name when Name is blank.
 */
namespace Common
{
    /// <summary>
    /// 9系列工步的数据参数
    /// </summary>
    public class DfParam
    {
        public string Name { get; set; }
        public uint AuxID { get; set; }
        public VarBuildIn.Type VarBuildInType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// 参数的显示名称与单位
        /// </summary>
        public string TypeName { get { return string.IsNullOrWhiteSpace(Name) ? VarBuildInType.ToString() : Name; } }
        public string UnitText { get; set; } = "";
    }
}
