using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SystemSet
    {
        public enum StartMode
        {
            Normal,
            USB_CAN,
            UDS_CAN,
            SerialPortMode,
            SPSocketMode,
            CollegeCustomized,
            启动模块化调整BMS
        }

        public enum StartMode81
        {
            Normal,
            StepMode
        }

        public enum StepDisplayType
        {
            SortByID,
            SortByName
        }

        public enum SaveAsNdaType
        {
            TestID,
            Barcode,
            Remark,
            StepFileName,
            Custom,
            mty
        }

        /// <summary>
        /// 自定义文件名的组成项
        /// </summary>
        public enum CustomFileNameType
        {
            Barcode,
            SN,
            CustomName,
            StartTime,
            Remark,
            DevID,
            ChlID
        }

        public StartMode StartModee { get; set; }
        /// <summary>
        /// 启动时搜索 BMS ID（发送 DBC 时不限信号个数）
        /// </summary>
        public bool IsStartSearchBmsID { get; set; }
        /// <summary>
        /// 允许编辑、另存 .xwdbc
        /// </summary>
        public bool AllowEidtXWdbc { get; set; }
        /// <summary>
        /// 表达式字节码（*.byte）目录
        /// </summary>
        public string ByteCodePath { get; set; } = "";
        public StartMode81 StartModee81 { get; set; }
        public StepDisplayType StepDisplayMode { get; set; }
        public List<StepType.type> ListStepType { get; set; } = new List<StepType.type>();
        public List<SysConfigParam.RightMenuType> ListDisplayRightMenu { get; set; } = new List<SysConfigParam.RightMenuType>();
        public Dictionary<SysConfigParam.RightMenuType, SysConfigParam.ShortCutKey> DicRightMenuShortKey { get; set; } = new Dictionary<SysConfigParam.RightMenuType, SysConfigParam.ShortCutKey>();
        public SystemDA.ExportType ReportType { get; set; }
        public SaveAsNdaType SaveAsNdaTypee { get; set; }
        public List<CustomFileNameType> BackupDefaultFileNameType { get; set; } = new List<CustomFileNameType>();
        public bool IsNominalSpecificCap { get; set; }
        public int CurveTime { get; set; }
        public string StepManagerDir { get; set; }
        public bool RenameIfNdaExist { get; set; }
        public bool ShowAllChls { get; set; }
        public bool ExportAutoBackup { get; set; }
        public bool HideCtrlStepID { get; set; }
        public bool MustSetCutoffCurrWhenCCCVChg { get; set; }
        public bool MustSetCutoffCurrWhenCCCVDCChg { get; set; }
        public bool MustSetCutoffCurrWhenCVDChg { get; set; }
        public bool MustSeCutoffCurrWhenCVChg { get; set; }
        public bool MustSetCutoffCurrWhenPCCCV { get; set; }

        public void Init()
        {
            StartModee = StartMode.Normal;
            StartModee81 = StartMode81.Normal;
            StepDisplayMode = StepDisplayType.SortByID;
            ListStepType = new List<StepType.type>(StepType.DefaulStepTypeColleges);
            ListDisplayRightMenu = new List<SysConfigParam.RightMenuType>(SysConfigParam.DefaultCollegeRigthMenuType);
            DicRightMenuShortKey = new Dictionary<SysConfigParam.RightMenuType, SysConfigParam.ShortCutKey>();
            ReportType = SystemDA.ExportType.CommonReport;
            SaveAsNdaTypee = SaveAsNdaType.TestID;
            BackupDefaultFileNameType = new List<CustomFileNameType>() { CustomFileNameType.Barcode };
            IsNominalSpecificCap = false;
            CurveTime = 30;
            StepManagerDir = string.Empty;
            RenameIfNdaExist = true;
            ShowAllChls = false;
            ExportAutoBackup = true;
            HideCtrlStepID = false;
        }

        public static string Text(CustomFileNameType t)
        {
            return EnumText.Get("FileName_", t);
        }
    }
}
