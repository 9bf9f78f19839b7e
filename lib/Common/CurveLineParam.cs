/*
 * Describes one curve line of a chart: which data item it plots, on which Y axis and in which
 * colour, plus the auxiliary-channel and signal details that identify the item. TypeID and
 * CustomType have no stored value; they are recomputed from AuxKey through Ndc.AuxKey on every
 * read, so they always follow the current AuxKey.
 */
using System.Drawing;
using Common.Nda;

namespace Common
{
    /// <summary>
    /// 一条曲线: 数据项, 所在Y轴, 颜色
    /// </summary>
    [System.Serializable]
    public class CurveLineParam
    {
        public Curve.AxisType AxisType { get; set; }
        public Curve.YAxisType YAxisType { get; set; }
        public Color Color { get; set; }
        public AuxDataType.type AuxDataType { get; set; }
        public long AuxKey { get; set; }
        public int AuxID { get; set; }
        public int AuxType { get; set; }
        public int MapAuxID { get; set; }
        public bool IsShow { get; set; } = true;
        public string SignalName { get; set; }
        public string SignalUnit { get; set; }
        /// <summary>
        /// ndf 辅助通道的名称与单位
        /// </summary>
        public string NdfAuxKey { get; set; }
        public Unit.UnitIndex NdfAuxUnitIndex { get; set; }
        /// <summary>
        /// 辅助通道键中的类型号与自定义数据类型
        /// </summary>
        public int TypeID { get { return Ndc.AuxKey.GetAuxTypeID(AuxKey); } }
        public Ndc.NdcDefine.NDC_DATA_TYPE CustomType { get { return Ndc.AuxKey.GetNdcDataType(AuxKey); } }
    }
}
