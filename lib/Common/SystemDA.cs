/*
 * Holds the data-analysis settings as one serializable object: which report to export, how cycles
 * are counted, which log kinds and axis columns are shown, the curve list, the font and the export
 * thread count. Init sets the main fields to defaults. GetAllAxis merges a saved column order with
 * the full set of axes, so axes missing from the saved order still appear after the saved ones.
 */
using System.Collections.Generic;
using System.Drawing;
using Common.Nda;

namespace Common
{
    /// <summary>
    /// 数据分析设置
    /// </summary>
    [System.Serializable]
    public class SystemDA
    {
        public enum ExportType
        {
            Exce,
            CommonReport,
            CustomReport,
            /// <summary>
            /// CUSTOM is an alias with the same value as CustomReport (2), so numbering continues
            /// from it and CycleReport is 3; turning value 2 into text may give either name.
            /// </summary>
            CUSTOM = CustomReport,
            CycleReport,
            LayerReport,
            SimReport,
            HuaChengReport
        }

        /// <summary>
        /// 循环的统计方式: 模式, 起始工步, 工步数
        /// </summary>
        [System.Serializable]
        public class CycleModeParam
        {
            public Curve.CycleMode CycleMode { get; set; }
            public int CycleModeStartStep { get; set; } = 1;
            public int CycleModeStepRange { get; set; } = 1;
        }

        /// <summary>
        /// These members get values only from their initializers, never from Init, so Init leaves
        /// the cycle mode, the log light flags and the ListAll lists as they were.
        /// </summary>
        public CycleModeParam CycleMode { get; set; } = new CycleModeParam();
        public bool IsDisplayRecordLogLight { get; set; }
        public bool IsDisplayTipLogLight { get; set; }
        public bool IsDisplayWarningLogLight { get; set; }
        public bool IsDisplayErrLogLight { get; set; }
        public List<Curve.AxisType> ListAllCycleDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListAllStepDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListAllDetailDisplay { get; set; } = new List<Curve.AxisType>();

        /// <summary>
        /// 保存的顺序在前, 其余的按all的顺序接在后面
        /// </summary>
        public static List<Curve.AxisType> GetAllAxis(List<Curve.AxisType> saved, Curve.AxisType[] all)
        {
            // Copying saved first leaves the caller's list unchanged; a null saved throws here.
            // Example: saved [B, A] and all [A, B, C] give [B, A, C]. A member of all that is
            // already present is not added again, but duplicates inside saved stay.
            var list = new List<Curve.AxisType>(saved);
            foreach (var t in all)
            {
                if (!list.Contains(t))
                    list.Add(t);
            }
            return list;
        }

        public CustomReportParam CustomReport { get; set; } = new CustomReportParam();
        public List<CurveParam> ListCurve { get; set; } = new List<CurveParam>();
        /// <summary>
        /// Stays null until Init assigns it, because it has no initializer.
        /// </summary>
        public Font DisplayFont { get; set; }
        public int ExcelThreadCount { get; set; }
        public bool EmptyRowCopyStep { get; set; }
        public int DisplayCycleCount { get; set; }
        public bool IsDisplayRecordLog { get; set; }
        public bool IsDisplayTipLog { get; set; }
        public bool IsDisplayWarningLog { get; set; }
        public bool IsDisplayErrLog { get; set; }
        public List<Curve.AxisType> ListCycleDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListStepDisplay { get; set; } = new List<Curve.AxisType>();
        public List<Curve.AxisType> ListDetailDisplay { get; set; } = new List<Curve.AxisType>();

        public void Init()
        {
            CustomReport = new CustomReportParam();
            CustomReport.Init();
            ListCurve = new List<CurveParam>();
            DisplayFont = new Font("Arial", 9);
            ExcelThreadCount = 1;
            EmptyRowCopyStep = false;
            DisplayCycleCount = 0;
            IsDisplayRecordLog = true;
            IsDisplayTipLog = true;
            IsDisplayWarningLog = true;
            IsDisplayErrLog = true;
            // The defaults are copied into new lists, so later edits to these display lists leave
            // the shared Curve defaults unchanged.
            ListCycleDisplay = new List<Curve.AxisType>(Curve.DefaultCycleAxisCollege);
            ListStepDisplay = new List<Curve.AxisType>(Curve.DefaultStepAxisCollege);
            ListDetailDisplay = new List<Curve.AxisType>(Curve.DefaultDetailAxisCollege);
        }
    }
}
