namespace Common
{
    /// <summary>
    /// 一个辅助数据项
    /// </summary>
    public class AuxDataTypeItem
    {
        public AuxDataType.type AuxDataTypee { get; set; }
        public long AuxKey { get; set; }
        public int MapAuxID { get; set; }

        public string Text(bool withMap)
        {
            return AuxDataType.TextAux(AuxDataTypee, AuxKey, MapAuxID, withMap);
        }
    }
}
