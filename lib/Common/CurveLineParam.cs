using System.Drawing;
using Common.Nda;

namespace Common
{
    /// <summary>
    /// 一条曲线: 数据项, 所在Y轴, 颜色
    /// </summary>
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
    }
}
