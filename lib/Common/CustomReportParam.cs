/*
 * Holds the settings for a custom report export. These cover which tables are included (channel
 * info, cycle, step, record, curve, aux, log, free data, units) and their names. They also cover
 * the cycle, step and step-type ranges that filter the layers, the columns and column titles of
 * each layer, and the charts to draw. Init fills in a starting set of charts, turns the unit, aux,
 * log and free tables on and copies the default column lists. Clone copies the whole object
 * through JSON.
 */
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

        /// <summary>
        /// Every ChlInfo item in declaration order, for offering all channel-information fields.
        /// </summary>
        public static ChlInfo[] AllChlInfo = (ChlInfo[])System.Enum.GetValues(typeof(ChlInfo));

        public static string Text(ChlInfo t)
        {
            return EnumText.Get("ChlInfo_", t);
        }

        /// <summary>
        /// The table names take the resource text when the object is constructed; a deserialized
        /// copy keeps whatever names were saved with it.
        /// </summary>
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
        /// <summary>
        /// 单位表名; 显示单位列表, 数据带单位, 单位接在标题后(否则在下一行)
        /// </summary>
        public string UnitTableName { get; set; } = Resource.Resource.unit;
        /// <summary>
        /// The unit display flags start false, except UnitAppendTitle.
        /// </summary>
        public bool DisplayUnitList { get; set; }
        public bool UnitInTable { get; set; }
        public bool UnitAppendTitle { get; set; } = true;
        /// <summary>
        /// 循环表: 全部循环或 CycleFrom..CycleTo; 数据从第几行起
        /// </summary>
        public bool AllCycle { get; set; } = true;
        /// <summary>
        /// Each range starts as the single item 1..1, and each data start row starts at 1.
        /// </summary>
        public uint CycleFrom { get; set; } = 1;
        public uint CycleTo { get; set; } = 1;
        public int CycleDataStartRow { get; set; } = 1;
        /// <summary>
        /// 工步表: 全部工步或 StepFrom..StepTo, 全部工步类型或只要充电/放电工步
        /// </summary>
        public bool AllStep { get; set; } = true;
        public uint StepFrom { get; set; } = 1;
        public uint StepTo { get; set; } = 1;
        public bool AllStepType { get; set; } = true;
        public bool ChgStepType { get; set; }
        public bool DChgStepType { get; set; }
        public int StepDataStartRow { get; set; } = 1;
        /// <summary>
        /// 记录表: 同上, 按循环、工步、工步类型筛选
        /// </summary>
        public bool AllCycleInRecord { get; set; } = true;
        public uint CycleFromInRecord { get; set; } = 1;
        public uint CycleToInRecord { get; set; } = 1;
        public bool AllStepInRecord { get; set; } = true;
        public uint StepFromInRecord { get; set; } = 1;
        public uint StepToInRecord { get; set; } = 1;
        public bool AllStepTypeInRecord { get; set; } = true;
        public bool ChgStepTypeInRecord { get; set; }
        public bool DChgStepTypeInRecord { get; set; }
        public int DetailDataStartRow { get; set; } = 1;
        public int AuxDataStartRow { get; set; } = 1;
        public Curve.DataType CustomTxtType { get; set; }
        /// <summary>
        /// The ListAll display lists and the title dictionaries start empty, and Init leaves them
        /// alone, unlike the ListCycleDisplay family that Init overwrites.
        /// </summary>
        public List<Curve.AxisType> ListAllCycleDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListAllStepDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListAllDetailDisplay { get; set; } = new List<Curve.AxisType>();
        public Dictionary<Curve.AxisType, string> DicCycleDisplayTitle { get; set; } = new Dictionary<Curve.AxisType, string>();
        public Dictionary<Curve.AxisType, string> DicStepDisplayTitle { get; set; } = new Dictionary<Curve.AxisType, string>();
        public Dictionary<Curve.AxisType, string> DicDetailDisplayTitle { get; set; } = new Dictionary<Curve.AxisType, string>();
        public List<AuxDataType.DataType> ListAuxDataType { get; set; } = new List<AuxDataType.DataType>();

        public List<CurveParam> ListCurve { get; set; } = new List<CurveParam>();
        /// <summary>
        /// HasUnit, HasAux, HasLog and HasFree start false on a new object and become true only
        /// through Init or an explicit set.
        /// </summary>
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
            // Replaces any existing charts rather than adding to them, then builds one chart per Y
            // item, voltage first and current second, each drawn over total time on the left Y
            // axis.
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
            // New lists are made from the default collections, so editing a report's columns never
            // changes the shared defaults.
            ListCycleDisplay = new List<Curve.AxisType>(Curve.DefaultCycleAxisCollege);
            ListStepDisplay = new List<Curve.AxisType>(Curve.DefaultStepAxisCollege);
            ListDetailDisplay = new List<Curve.AxisType>(Curve.DefaultDetailAxisCollege);
        }

        public CustomReportParam Clone()
        {
            // JSON round trip with Replace, so the copy gets new lists and dictionaries instead of
            // entries added to the ones the initializers made; Init is not run on the copy.
            return JsonConvert.DeserializeObject<CustomReportParam>(JsonConvert.SerializeObject(this),
                new JsonSerializerSettings() { ObjectCreationHandling = ObjectCreationHandling.Replace });
        }
    }
}
