/*
 * Holds the system-wide settings as one serializable object: the start mode, step editing rules
 * and required protections, barcode and anti-mistake prompts, display and data options, and backup
 * naming. Most fields take their defaults from initializers. Init resets only the start modes,
 * step display, column and menu lists, report and naming options and a few flags. Def_chlColor
 * rebuilds the channel color table. Static helpers classify a StartMode either by exact member or,
 * for the auto-line groups, by the text prefix of its member name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Common
{
    /// <summary>
    /// 系统设置
    /// </summary>
    [Serializable]
    public class SystemSet
    {
        /// <summary>
        /// Members have implicit values by position, so inserting or reordering one shifts the
        /// number of every later member, and any stored numeric value would then name a different
        /// mode; the prefix checks below also depend on the member names exactly as written.
        /// </summary>
        public enum StartMode
        {
            Normal,
            USB_CAN,
            UDS_CAN,
            SerialPortMode,
            SPSocketMode,
            CollegeCustomized,
            比亚迪面料,
            稳爱标签化成,
            稳创诺标签化成,
            闻泰标签化成,
            弗迪,
            启动模块化调整BMS,
            Auto,
            Quavilor,
            WX,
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
            CPief,
            G352_4T_50A,
            G352_6T_50A_CV,
            G352_8T_50A,
            G352_12T_80A,
            G352_32T_30V10A,
            G352_28T_20V25A,
            G352_4T_50A_CVM,
            G352_8T_1V4A_CVM,
            G352_16T_5V6A_CC_CVM,
            G352_24T_5V3A_CVA,
            G352_3T_20V25A,
            G352_28T_20V25A_CVM,
            G352_14T_20V25A,
            G352_10T_5V3A_CVM,
            G352_8T_6V4A_CVA,
            G352_5T_18V4A,
            G352_8T_50A_CP,
            G352_24T_20V25A,
            G352_20T_200A,
            G352_4T_200A,
            G352_8T_200A,
            G352_2T_5V20A,
            G352_4T_5V20A,
            G352_32T_5V20A,
            G352_36T_5V20A,
            G352_22T_5V20A,
            G352_16T_5V6A_CC_CVA,
            G352_16T_180V6A,
            G352_7T_18V4A,
            G352_16T_200A,
            G352_16T_50A,
            G352_2T_20V25A,
            G352_2T_50A,
            G352_32T_40A,
            G352_32T_40A_4IO,
            G352_28T_20V25A_CC_CVFAF,
            G352_8T_20VA_MS,
            G352_16T_30VA,
            G352_24T_30VA,
            G352_2T_18V6A,
            G352_8T_18V6A,
            G352_18T_30VA,
            G352_22T_20V25A,
            G352_30T_30VA,
            G352_16T_30VA_CC,
            G352_8T_30VA_CC,
            G352_16T_30VA_CVA,
            G352_16T_30VA_CVM,
            G352_18T_40A,
            G352_8T_9V19_7A,
            G352_8T_9V19_7A_CVM,
            G352_8T_6V20A_CVM,
            G352_8T_40A,
            G352_4T_30VA,
            G352_7T_30VA,
            G352_3T_30VA,
            G352_18T_200A,
            G352_24T_20V25A_C,
            G352_16T_30VA_CC_CVM_CVA_CP,
            G352_4T_30VA_2RS485,
            G352_BU,
            G352_28T_20V25A_CVACT_CVMS,
            G352_3T_30VA_2RS485,
            G352_2T_30VA_2RS485,
            G352_98T,
            MiniAcim_p300,
            MiniAcimp500,
            MiniAcimp100,
            MiniCetis_T200,
            G352_6T_10V25A,
            MiniCetis_T200_DemoV3,
            JC100,
            JCG25A,
            R1000,
            G802_WX,
            G802_4V_WX,
            G802_WX_CWJTM,
            Process9,
            ProcessTech,
            E7,
            HNREGU,
            ALDETOR80,
            XHKV020,
            XHKN020,
            Sorter,
            E1HK,
            E150E1,
            E150J2,
            ALDETOR,
            HNJWD,
            E2,
            Auto_BEIT_IV,
            E1,
            ACTIVE,
            Telnemex,
            zenravo,
            cqltlc,
            PopUp,
            CYTERIO,
            FORMATION_DCIR,
            LG,
            LgStart,
            ClabStart,
            PLC,
            RunningMachine,
            SBD,
            HC,
            HZDS,
            WorkStation,
            MSGNZL,
            /// <summary>
            /// 备注以文件启动、按文件启动(文件名)、BDMS 条码、按公司启动
            /// </summary>
            remarkFile,
            priralorFile,
            bdms,
            priralorCompany
        }

        /// <summary>
        /// 备份的默认文件名: 服务器IP_测试号 或 设备号_测试号
        /// </summary>
        public enum DefaultFileNameType
        {
            SvrIPTestID,
            DeviceIDTestID
        }

        /// <summary>
        /// 提示方式
        /// </summary>
        public enum TipType
        {
            /// <summary>
            /// One enum serves several kinds of prompt, and each field below uses only some of its
            /// members; Nothing, Tip and Forbidden form the set for the below-a-thousandth checks.
            /// </summary>
            NoTip,
            UserTip,
            SystemTip,
            SystemTipNoStop,
            Ignore,
            Swith,
            Cancel,
            Force,
            /// <summary>
            /// 工步值/记录值小于量程千分之一时: 不提示, 提示, 禁止
            /// </summary>
            Nothing,
            Tip,
            Forbidden
        }

        /// <summary>
        /// 单工步启动时的高级保护检查
        /// </summary>
        public enum AdvancedType
        {
            DontCheck,
            Prompt,
            Control,
            SOLTELIX,
            PRIRALOR,
            None,
            Normal,
            ALDETOR,
            CameFromStep,
        }

        public enum BarcodeFileType
        {
            Excel,
            CSV,
            Text
        }

        /// <summary>
        /// 关闭工步编辑时修改过的文件: 询问、保存、不保存
        /// </summary>
        public enum AutoSaveFile
        {
            Ask,
            Save,
            DontSave
        }

        /// <summary>
        /// Kept apart from StartMode; Init sets StartModee81 to its own Normal independently of
        /// StartModee.
        /// </summary>
        public enum StartMode81
        {
            Normal,
            StepMode,
            Professional,
            University,
            UnDefined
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
            /// <summary>
            /// Member order fixes each value; Text returns the display text for one member.
            /// </summary>
            Barcode,
            SN,
            CustomName,
            StartTime,
            Remark,
            DevID,
            ChlID
        }

        /// <summary>
        /// The static Is helpers below take a mode as an argument and never read this field.
        /// </summary>
        public StartMode StartModee { get; set; }
        /// <summary>
        /// MSGNZL 模式下另加一个按 AutoBackupParam.config 的独立备份任务
        /// </summary>
        public bool IndependentBackup { get; set; }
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
        /// <summary>
        /// The initializers give empty lists. Init fills ListStepType, ListSysStepLimit and
        /// ListDisplayRightMenu from defaults, so an object that was never initialized or loaded
        /// holds no step types, columns or menu items.
        /// </summary>
        public List<StepType.type> ListStepType { get; set; } = new List<StepType.type>();
        public List<SysConfigParam.RightMenuType> ListDisplayRightMenu { get; set; } = new List<SysConfigParam.RightMenuType>();
        /// <summary>
        /// Init replaces this with an empty dictionary, dropping every custom shortcut.
        /// </summary>
        public Dictionary<SysConfigParam.RightMenuType, SysConfigParam.ShortCutKey> DicRightMenuShortKey { get; set; } = new Dictionary<SysConfigParam.RightMenuType, SysConfigParam.ShortCutKey>();
        public SystemDA.ExportType ReportType { get; set; }
        public SaveAsNdaType SaveAsNdaTypee { get; set; }
        public DefaultFileNameType BackupDefaultFileNameType { get; set; }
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

        // 条码
        public BarcodeFileType BarcodeFileTypee { get; set; }
        public bool AllowSmallLetterBarcode { get; set; }
        public uint BarcodeLength { get; set; }
        public uint BarcodeCountEachUnit { get; set; } = 1;
        public string DefaultFormPath { get; set; } = "";
        public bool CheckHisBarcodeRepeate { get; set; }
        /// <summary>
        /// The history-repeat prompt defaults to Force and a missing barcode at start defaults to
        /// Ignore; Init changes neither, so only the initializer or a stored value sets them.
        /// </summary>
        public TipType RepeatWhenHisBarcode { get; set; } = TipType.Force;
        public TipType NoBarcodeWhenStart { get; set; } = TipType.Ignore;

        // 防呆
        public TipType StartIfProtected { get; set; }
        /// <summary>
        /// Unlike the barcode prompts these have no initializer, so they start at the zero member
        /// NoTip, as do StartTip and ContinueTip.
        /// </summary>
        public TipType ContinueIfProtected { get; set; }
        public TipType StartTip { get; set; }
        public TipType ContinueTip { get; set; }
        public string StartTipMsg { get; set; } = "";
        public string ContinueTipMsg { get; set; } = "";
        public bool IsNeedPwdCheckWhenSavePrt { get; set; }
        /// <summary>
        /// Defaults to DontCheck, the zero member of AdvancedType, because it has no initializer.
        /// </summary>
        public AdvancedType PrtWhenSingleStartt { get; set; }
        public bool TipWhenPrt { get; set; }
        public bool SaveBarcodeUnAuto { get; set; }
        public bool SaveSingleRemarkUnAuto { get; set; }
        public bool ChlCopyDisablePrt { get; set; }
        public bool ChlCopyDisableStop { get; set; }
        public bool ChlCopyDisablePause { get; set; }
        public bool IsResetContinue { get; set; }
        public bool IsMoveContinue { get; set; }
        public bool AllowStopWhenPause { get; set; }
        public bool StopAutoNoTip { get; set; }
        public bool SwitchNoPasswd { get; set; }
        public bool TipWhetherUploadApple { get; set; }
        public bool PwdWhenExit { get; set; }
        public bool ImprotantCtrlNoNeedPwd { get; set; }
        public bool ChkCustomStatusWhenExit { get; set; }
        public bool IsM2DPL { get; set; }

        // 工步
        public int VoltRange { get; set; }
        public int AuxVoltRange { get; set; }
        public int AuxTempRange { get; set; }
        public int CurrRange { get; set; }
        public List<float> ListCurrRange { get; set; } = new List<float>();
        public double PrtRange { get; set; }
        public string DefaultRecordTime { get; set; } = "";
        public string MinRecordTime { get; set; } = "";
        public Dictionary<StepType.type, string> DicStepStepTypeCustom { get; set; } = new Dictionary<StepType.type, string>();
        /// <summary>
        /// Step colors are kept per step type in two tables; StepDisableBackColor is reserved for
        /// disabled steps, so no step type color should equal it.
        /// </summary>
        public Dictionary<StepType.type, Color> DicStepColor { get; set; } = new Dictionary<StepType.type, Color>();
        public Dictionary<StepType.type, Color> DicStepBlackColor { get; set; } = new Dictionary<StepType.type, Color>();
        public List<SysHideItem.HideType> ListSysHideItem { get; set; } = new List<SysHideItem.HideType>();
        /// <summary>
        /// 工步列表显示的列(顺序即显示顺序)
        /// </summary>
        public List<SysStepLimit.type> ListSysStepLimit { get; set; } = new List<SysStepLimit.type>();
        public bool Is9sDev { get; set; }
        public string DefaultVoltH { get; set; } = "";
        public string DefaultVoltL { get; set; } = "";
        public string DefaultCurrH { get; set; } = "";
        public string DefaultCurrL { get; set; } = "";
        public string DefaultMinDuration { get; set; } = "";
        public string CurrAbsDefault { get; set; } = "";
        public uint CanDbcCount { get; set; }
        public uint Rs485Count { get; set; }
        /// <summary>
        /// Both default to Nothing, which comes after the general prompt members in TipType.
        /// </summary>
        public TipType TipWhenRecordLessThanThousand { get; set; } = TipType.Nothing;
        public TipType TipWhenStepValueLessThenThousand { get; set; } = TipType.Nothing;
        public bool IsCCToCV { get; set; }
        public bool IsCCToCVCurr { get; set; }
        public bool IsDCToDV { get; set; }
        public bool IsDCToDVCurr { get; set; }
        public bool AllowAtlPrtInSingleStep { get; set; }
        public bool NotCheckStepWhenSave { get; set; }
        public bool DisableChgPTNInStepManager { get; set; }
        public bool MustJudgeCutofflimitWhenCVChg { get; set; }
        /// <summary>
        /// 单工步/全局必须设置的保护项, 仅提示的项
        /// </summary>
        public List<SysStepLimit.type> ListMustSetSingleStep { get; set; } = new List<SysStepLimit.type>();
        /// <summary>
        /// Like ListMustSetSingleStep, these lists start empty and Init does not fill them, so no
        /// protection item is required until they are set or loaded.
        /// </summary>
        public List<SysStepLimit.type> ListMustSetGloble { get; set; } = new List<SysStepLimit.type>();
        public List<SysStepLimit.type> ListMustSetTipOnly { get; set; } = new List<SysStepLimit.type>();
        public bool MustSetCreator { get; set; }
        public bool MustSetSn { get; set; }
        public bool MustSetReamrk { get; set; }

        /// <summary>
        /// 禁用工步的背景色, 工步类型不能设为此色
        /// </summary>
        public static readonly Color StepDisableBackColor = Color.LightGray;

        // 显示和数据
        public bool ShowDevType { get; set; }
        public bool HideRealDevID { get; set; }
        public bool ShowInTaskBarWhenMin { get; set; }
        public int ChlCountEachRow { get; set; }
        public int SplitChlCount { get; set; }
        public List<SysConfigParam.View_Type> ViewTypes { get; set; } = new List<SysConfigParam.View_Type>();
        public bool IsExportAux { get; set; }
        public bool IsMergeMainAux { get; set; }

        /// <summary>
        /// 通道状态颜色
        /// </summary>
        public ChlColor ChlColorInfo { get; set; } = new ChlColor();

        /// <summary>
        /// 通道状态颜色恢复默认
        /// </summary>
        public void Def_chlColor()
        {
            // A fresh ChlColor replaces the old one, so any reference still held to the previous
            // object keeps the old colors.
            ChlColorInfo = new ChlColor();
            // Each default type gets the shared default fore color, its own default back color and
            // the flag true. The indexer adds the entry or overwrites an existing one, so if
            // DefaultType repeats a type, only the last item for it stays.
            foreach (ChlColor.type t in ChlColor.DefaultType)
            {
                ChlColorInfo.DicChlColor[t] = new ChlColor.ChlColorItem(t, ChlColor.ChlColorItem.DefalutForeColor, ChlColor.DefaultBackColor(t), true);
            }
        }

        /// <summary>
        /// Precision defaults to 0.001 and AutoSaveFileType to Ask; Init leaves both alone.
        /// </summary>
        public double Precision { get; set; } = 0.001;
        public AutoSaveFile AutoSaveFileType { get; set; } = AutoSaveFile.Ask;
        public bool AllowTelletiaPrtInSingleStep { get; set; }
        public uint VoltLDelayPrtTime { get; set; }
        public uint CurrHDelayPrtTime { get; set; }
        public double ChgDchgStartVoltRateVolt { get; set; }
        /// <summary>
        /// 审批项的默认值
        /// </summary>
        public PopupParam PopUp { get; set; } = new PopupParam();
        public string ExistLgTestNameRoot { get; set; } = "";
        /// <summary>
        /// Another Ignore default, like NoBarcodeWhenStart; the three backup flags below start
        /// false.
        /// </summary>
        public TipType StartNoMesInfo { get; set; } = TipType.Ignore;
        public bool BackupClearNetPath { get; set; }
        public bool BackupClearCustomName { get; set; }
        public bool BackupMustSetNetPath { get; set; }

        /// <summary>
        /// Each of these helpers matches exactly one member, so a related mode such as Auto_BEIT_IV
        /// does not count as Auto.
        /// </summary>
        public static bool IsAutoLineStartMode(StartMode mode)
        {
            return mode == StartMode.Auto;
        }

        public static bool IsQuavilor(StartMode mode)
        {
            return mode == StartMode.Quavilor;
        }

        public static bool IsWX(StartMode mode)
        {
            return mode == StartMode.WX;
        }

        /// <summary>
        /// Resets only the fields listed here; barcode, protection, step range, display and backup
        /// settings keep their current values, so calling Init on a loaded object mixes defaults
        /// with stored data.
        /// </summary>
        public void Init()
        {
            StartModee = StartMode.Normal;
            StartModee81 = StartMode81.Normal;
            StepDisplayMode = StepDisplayType.SortByID;
            // Default collections are copied into new lists, so later edits never change the
            // shared defaults held by StepType, SysStepLimit and SysConfigParam.
            ListStepType = new List<StepType.type>(StepType.DefaulStepTypeColleges);
            ListSysStepLimit = new List<SysStepLimit.type>(SysStepLimit.DefaultShowLimitType);
            ListDisplayRightMenu = new List<SysConfigParam.RightMenuType>(SysConfigParam.DefaultCollegeRigthMenuType);
            DicRightMenuShortKey = new Dictionary<SysConfigParam.RightMenuType, SysConfigParam.ShortCutKey>();
            ReportType = SystemDA.ExportType.CommonReport;
            SaveAsNdaTypee = SaveAsNdaType.TestID;
            BackupDefaultFileNameType = DefaultFileNameType.SvrIPTestID;
            IsNominalSpecificCap = false;
            // CurveTime becomes 30 here although its initializer leaves it at 0, so a new object
            // and an initialized one differ here.
            CurveTime = 30;
            StepManagerDir = string.Empty;
            RenameIfNdaExist = true;
            ShowAllChls = false;
            ExportAutoBackup = true;
            HideCtrlStepID = false;
        }

        /// <summary>
        /// CPief 模式: 二级保护按 10PPM 的条件组合
        /// </summary>
        public static bool IsCPief(StartMode m)
        {
            return m == StartMode.CPief;
        }

        public static bool IsTelletia(StartMode m)
        {
            // True for any of the three TELLETIA members and for no other mode.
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

        /// <summary>
        /// 自动线项目按启动模式名的前缀分组
        /// </summary>
        public static bool IsQHAutoProject(StartMode m)
        {
            // Tests the enum member name, so the result depends on the exact spelling of the
            // member; a value with no named member turns into its number as text and matches no
            // prefix.
            return m.ToString().StartsWith("QH");
        }

        public static bool IsL52AutoProject(StartMode m)
        {
            // StartsWith with a plain string argument uses a culture-sensitive comparison and is
            // case-sensitive, so a name starting with lowercase l52 would not match.
            return m.ToString().StartsWith("L52");
        }

        public static bool IsC2AutoProject(StartMode m)
        {
            return m.ToString().StartsWith("C2");
        }

        public static string Text(CustomFileNameType t)
        {
            // Passes the fixed prefix FileName_ together with the member to EnumText.Get and
            // returns its result unchanged.
            return EnumText.Get("FileName_", t);
        }
    }
}
