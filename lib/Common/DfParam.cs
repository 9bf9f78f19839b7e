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
    }
}
