using System.Collections.Generic;
using Common.Nda;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 自定义报表: 要导出的表和曲线
    /// </summary>
    [System.Serializable]
    public class CustomReportParam
    {
        /// <summary>
        /// 通道信息表的项
        /// </summary>
        public enum ChlInfo
        {
            DevID,
            ChlID,
            Barcode,
            StepFile,
            StartTime,
            EndTime,
            Remark,
            Cycle,
            Step,
            Record
        }

        public static ChlInfo[] AllChlInfo = (ChlInfo[])System.Enum.GetValues(typeof(ChlInfo));

        public static string Text(ChlInfo t)
        {
            return EnumText.Get("ChlInfo_", t);
        }

        public string ChlInfoTableName { get; set; } = Resource.Resource.ChlInfo;
        public bool HasChlInfo { get; set; } = true;
        public string CycleTableName { get; set; } = Resource.Resource.cycleLayer;
        public bool HasCycle { get; set; } = true;
        public string StepTableName { get; set; } = Resource.Resource.stepLayer;
        public bool HasStep { get; set; } = true;
        public string RecordTableName { get; set; } = Resource.Resource.recordLayer;
        public bool HasRecord { get; set; } = true;
        public string CurveTableName { get; set; } = Resource.Resource.curve;
        public bool HasCurve { get; set; } = true;
        public string AuxTableName { get; set; } = Resource.Resource.auxChl;
        public string LogTableName { get; set; } = Resource.Resource.log;
        public string FreeTableName { get; set; } = Resource.Resource.freeData;
        public List<ChlInfo> ListChlInfo { get; set; } = new List<ChlInfo>();
        public Curve.DataType CustomTxtType { get; set; }
        public List<Curve.AxisType> ListAllCycleDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListAllStepDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListAllDetailDisplay { get; set; } = new List<Curve.AxisType>();
        public Dictionary<Curve.AxisType, string> DicCycleDisplayTitle { get; set; } = new Dictionary<Curve.AxisType, string>();
        public Dictionary<Curve.AxisType, string> DicStepDisplayTitle { get; set; } = new Dictionary<Curve.AxisType, string>();
        public Dictionary<Curve.AxisType, string> DicDetailDisplayTitle { get; set; } = new Dictionary<Curve.AxisType, string>();
        public List<AuxDataType.DataType> ListAuxDataType { get; set; } = new List<AuxDataType.DataType>();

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
