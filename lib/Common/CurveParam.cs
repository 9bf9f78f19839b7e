using System.Collections.Generic;
using Common.Nda;

namespace Common
{
    /// <summary>
    /// 一个曲线图: X轴数据项和它的Y轴曲线
    /// </summary>
    [System.Serializable]
    public class CurveParam
    {
        public Curve.AxisType XType { get; set; } = Curve.AxisType.TotalTimevalue;
        public List<CurveLineParam> ListYLine { get; set; } = new List<CurveLineParam>();
        public bool IsShow { get; set; } = true;
        public string LabelName { get; set; }
        public System.Drawing.Color BackColor { get; set; } = System.Drawing.Color.White;
        public double Q0 { get; set; }
        public double DqdvVoltInterval { get; set; }
        public string BatModelName { get; set; }

        public CurveParam Clone()
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CurveParam>(Newtonsoft.Json.JsonConvert.SerializeObject(this),
                new Newtonsoft.Json.JsonSerializerSettings() { ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace });
        }
    }
}
