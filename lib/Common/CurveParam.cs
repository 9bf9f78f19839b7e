/*
 * Describes one chart, made of an X-axis data item and the Y lines drawn against it, together with
 * display settings; it is serializable and is copied through JSON.
 */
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
        /// <summary>
        /// 曲线的线型(只用于部分X轴)
        /// </summary>
        public LineType.type LineTypee { get; set; } = LineType.type.无;

        /// <summary>
        /// 曲线图的名称: 有 LabelName 时为它, 否则为 "Y数据项,...-X数据项"
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(LabelName))
            {
                return LabelName;
            }
            // Each line contributes its SignalName, or its axis text when the name is blank. Two
            // unnamed lines for voltage and current over total time give the voltage text, a
            // comma, the current text, a dash, then the time text.
            List<string> listY = ListYLine.ConvertAll(line => string.IsNullOrWhiteSpace(line.SignalName) ? Curve.Text(line.AxisType) : line.SignalName);
            return listY.Count == 0 ? Curve.Text(XType) : string.Join(",", listY) + "-" + Curve.Text(XType);
        }

        public CurveParam Clone()
        {
            // Copies by a JSON round trip. Replace makes the deserializer build new collections
            // instead of filling the ones the property initializers created, so the copy shares no
            // list with the original.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CurveParam>(Newtonsoft.Json.JsonConvert.SerializeObject(this),
                new Newtonsoft.Json.JsonSerializerSettings() { ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace });
        }
    }
}
