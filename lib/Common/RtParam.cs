/*
 * Carries the fields of one real-time parameter and has no behaviour. Every property can be set on
 * its own, and the strings start as null.
 */
namespace Common
{
    /// <summary>
    /// 9系列工步的实时参数
    /// </summary>
    public class RtParam
    {
        public string Name { get; set; }
        public uint AuxID { get; set; }
        public VarBuildIn.Type VarBuildInType { get; set; }
        public string DisplayName { get; set; }
        public string PrecisionFormat { get; set; }
        public string Description { get; set; }
    }
}
