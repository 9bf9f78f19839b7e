/*
 * One aux channel entry: its kind, key, map ID and, for ndf channels, a name and unit; Text builds
 * its label through AuxDataType.TextAux.
 */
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
        /// <summary>
        /// ndf 辅助通道(AuxDataTypee 为 ndf辅助通道)的名称与单位
        /// </summary>
        public string NdfAuxKey { get; set; }
        public Unit.UnitIndex NdfAuxUnitIndex { get; set; }

        public string Text(bool withMap)
        {
            // withMap decides whether a positive MapAuxID is appended in brackets.
            return AuxDataType.TextAux(AuxDataTypee, AuxKey, MapAuxID, withMap);
        }
    }
}
