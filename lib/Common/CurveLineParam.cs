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
    }
}
