using System.Collections.Generic;
using Common.Nda;

namespace Common
{
    /// <summary>
    /// 一个曲线图: X轴数据项和它的Y轴曲线
    /// </summary>
    public class CurveParam
    {
        public Curve.AxisType XType { get; set; } = Curve.AxisType.TotalTimevalue;
        public List<CurveLineParam> ListYLine { get; set; } = new List<CurveLineParam>();
        public bool IsShow { get; set; } = true;
    }
}
