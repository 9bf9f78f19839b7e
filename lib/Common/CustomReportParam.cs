using System.Collections.Generic;
using Common.Nda;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 自定义报表: 要导出的表和曲线
    /// </summary>
    public class CustomReportParam
    {
        public List<CurveParam> ListCurve { get; set; } = new List<CurveParam>();
        public bool HasUnit { get; set; }
        public bool HasAux { get; set; }
        public bool HasLog { get; set; }
        public bool HasFree { get; set; }
        public List<Curve.AxisType> ListCycleDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListStepDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListDetailDisplay { get; set; } = new List<Curve.AxisType>();

        /// <summary>
        /// 默认: 电压-时间和电流-时间两个曲线图
        /// </summary>
        public void Init()
        {
            ListCurve = new List<CurveParam>();
            foreach (var axis in new[] { Curve.AxisType.LineVoltage, Curve.AxisType.LineCurrent })
            {
                CurveParam curve = new CurveParam() { XType = Curve.AxisType.TotalTimevalue };
                curve.ListYLine.Add(new CurveLineParam() { AxisType = axis, YAxisType = Curve.YAxisType.YLeft });
                ListCurve.Add(curve);
            }
            HasUnit = true;
            HasAux = true;
            HasLog = true;
            HasFree = true;
            ListCycleDisplay = new List<Curve.AxisType>(Curve.DefaultCycleAxisCollege);
            ListStepDisplay = new List<Curve.AxisType>(Curve.DefaultStepAxisCollege);
            ListDetailDisplay = new List<Curve.AxisType>(Curve.DefaultDetailAxisCollege);
        }

        public CustomReportParam Clone()
        {
            return JsonConvert.DeserializeObject<CustomReportParam>(JsonConvert.SerializeObject(this),
                new JsonSerializerSettings() { ObjectCreationHandling = ObjectCreationHandling.Replace });
        }
    }
}
