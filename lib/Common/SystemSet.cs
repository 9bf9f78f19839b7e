using System;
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
            ChgTest,
            DschgTest,
            LoopTest,
            QCStart,
            LSMB,
            ValsaRen,
            MELVOFEN,
            CATLEAS,
            SOFT,
            PRIRALORLowBat,
            TELLETIA_NEXT_1005,
            TELLETIA_PAVE_OPTIMIZE,
            TELLETIA_POWER_OPTIMIZE,
            G802_WX,
            G802_WX_CWJTM,
            USB_CAN,
            UDS_CAN,
            SerialPortMode,
            SPSocketMode,
            CollegeCustomized,
            比亚迪面料,
            稳爱标签化成,
            稳创诺标签化成,
            闻泰标签化成,
            弗迪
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
        /// <summary>
        /// 备注的组成项: 每项为(备注名, 分隔符)
        /// </summary>
        public List<Tuple<string, string>> ListRemark { get; set; } = new List<Tuple<string, string>>();
        /// <summary>
        /// 启动时检查电池型号(批号)
        /// </summary>
        public bool BatteryTypeCheck { get; set; }
        /// <summary>
        /// 可选的电池型号(批号)
        /// </summary>
        public List<string> listBatteryType { get; set; } = new List<string>();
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

        /// <summary>
        /// 单工步启动时的保护来源
        /// </summary>
        public enum AdvancedType
        {
            None,
            SOLTELIX,
            PRIRALOR
        }

        public static bool IsTelletia(StartMode m)
        {
            return m == StartMode.TELLETIA_NEXT_1005 || m == StartMode.TELLETIA_PAVE_OPTIMIZE || m == StartMode.TELLETIA_POWER_OPTIMIZE;
        }

        public static bool IsALDETOR(StartMode m)
        {
            return m == StartMode.CATLEAS;
        }

        public static bool IsSoft(StartMode m)
        {
            return m == StartMode.SOFT;
        }

        public static bool IsWX(StartMode m)
        {
            return m == StartMode.G802_WX || m == StartMode.G802_WX_CWJTM;
        }

        /// <summary>
        /// 自动线项目按启动模式名的前缀分组
        /// </summary>
        public static bool IsQHAutoProject(StartMode m)
        {
            return m.ToString().StartsWith("QH");
        }

        public static bool IsL52AutoProject(StartMode m)
        {
            return m.ToString().StartsWith("L52");
        }

        public static bool IsC2AutoProject(StartMode m)
        {
            return m.ToString().StartsWith("C2");
        }

        public static string Text(CustomFileNameType t)
        {
            return EnumText.Get("FileName_", t);
        }
    }
}
