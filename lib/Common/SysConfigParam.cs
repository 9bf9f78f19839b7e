/*
 * Keeps the application's user configuration: language, views, menus, alarms, servers, remarks and
 * channel-cell display. Init fills defaults. SaveSysConfig writes the object as indented JSON.
 * LoadConfigByIni rebuilds it by starting from defaults, or a copy of the current config, and
 * overlaying whatever the file holds. Both use the same JsonSettings, whose Replace mode makes
 * collections in the file replace the starting ones instead of being appended. The static arrays
 * describe which right-click menu items and views exist and their default order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 系统配置: 保存为json文本, 加载时先取默认值再用文件中的值覆盖
    /// </summary>
    [System.Serializable]
    public class SysConfigParam
    {
        /// <summary>
        /// GetCulture maps each value to a UI culture.
        /// </summary>
        public enum Language_Tpye
        {
            FollowSystem,
            Chinese,
            English,
            ChineseTraditional,
            Korean,
            Japanese,
            Portuguese,
            French,
            Spanish
        }

        /// <summary>
        /// 通道右键菜单
        /// </summary>
        public enum RightMenuType
        {
            None,
            /// <summary>
            /// Separator marks a divider position inside menu item arrays, as in
            /// DefaultCollegeRigthMenuType.
            /// </summary>
            Separator,
            TestChannelCmd,
            StopChannelCmd,
            StopCurrentStepCmd,
            StopCurrentTestCmd,
            BadChannelTestCmd,
            PauseSelectedChl,
            PauseNotSelectedChl,
            PauseAllChl,
            DispatchToSlave,
            ChlRigthManagerModifyRange,
            TestComment,
            SaveData,
            PrintData,
            Calculator,
            IrControlPanel,
            ColumnMenu_Log,
            Exit,
            HisContinue,
            ChlInfo,
            CancelReservePause,
            CommunicationParam,
            BinDataHistory
        }

        /// <summary>
        /// 通道视图
        /// </summary>
        public enum View_Type
        {
            CardView,
            ListView,
            DetailView,
            ListDetailView
        }

        /// <summary>
        /// 快捷键: WinForms的修饰键和按键
        /// </summary>
        public class ShortCutKey
        {
            /// <summary>
            /// Keys is a flags enum, so ModifierKeys may combine several modifiers, such as Control
            /// | Shift.
            /// </summary>
            public System.Windows.Forms.Keys ModifierKeys { get; set; }
            public System.Windows.Forms.Keys Key { get; set; }

            /// <summary>
            /// Leaves both keys at Keys.None, value 0.
            /// </summary>
            public ShortCutKey()
            {
            }

            public ShortCutKey(System.Windows.Forms.Keys modifierKeys, System.Windows.Forms.Keys key)
            {
                ModifierKeys = modifierKeys;
                Key = key;
            }
        }

        /// <summary>
        /// The array order is the menu order. PauseSelectedChl stands in for its whole group, whose
        /// other items come from CollegeSubRightMenuType.
        /// </summary>
        public static RightMenuType[] DefaultCollegeRigthMenuType = {
            RightMenuType.TestChannelCmd,
            RightMenuType.StopChannelCmd,
            RightMenuType.Separator,
            RightMenuType.PauseSelectedChl,
            RightMenuType.CancelReservePause,
            RightMenuType.Separator,
            RightMenuType.HisContinue,
            RightMenuType.ChlInfo,
            RightMenuType.CommunicationParam,
            RightMenuType.BinDataHistory,
            RightMenuType.ColumnMenu_Log
        };

        /// <summary>
        /// 组头的子菜单项 (设置中只列组头); 组头本身是其子菜单的第一项
        /// </summary>
        public static Dictionary<RightMenuType, RightMenuType[]> CollegeSubRightMenuType = new Dictionary<RightMenuType, RightMenuType[]>()
        {
            {
                RightMenuType.PauseSelectedChl, new[] {
                RightMenuType.PauseNotSelectedChl,
                RightMenuType.PauseAllChl
                }
            }
        };

        /// <summary>
        /// 普通模式和高校模式的右键菜单项
        /// </summary>
        public static RightMenuType[] NormalCollegeRigthMenuType = {
            RightMenuType.TestChannelCmd,
            RightMenuType.StopChannelCmd,
            RightMenuType.StopCurrentStepCmd,
            RightMenuType.StopCurrentTestCmd,
            RightMenuType.PauseSelectedChl,
            RightMenuType.PauseNotSelectedChl,
            RightMenuType.PauseAllChl,
            RightMenuType.CancelReservePause,
            RightMenuType.HisContinue,
            RightMenuType.ChlInfo,
            RightMenuType.CommunicationParam,
            RightMenuType.BinDataHistory,
            RightMenuType.TestComment,
            RightMenuType.ColumnMenu_Log
        };

        /// <summary>
        /// Built from Enum.GetValues, so it holds every member, including None and Separator, in
        /// declaration order, and new members join it automatically.
        /// </summary>
        public static RightMenuType[] AllCollegeRigthMenuType = (RightMenuType[])System.Enum.GetValues(typeof(RightMenuType));

        /// <summary>
        /// 可附加显示的通道视图
        /// </summary>
        public static View_Type[] AttachedViewType = { View_Type.ListView, View_Type.DetailView, View_Type.ListDetailView };

        /// <summary>
        /// 报警声音开关, 报警停止方式(0-3), 每个等级的声音文件, 每个日志码的报警等级, 不发声的日志码
        /// </summary>
        public bool IsBeep { get; set; }
        /// <summary>
        /// The alarm stop mode, from 0 to 3.
        /// </summary>
        public int AlarmType { get; set; }
        /// <summary>
        /// The sound file path for each alarm grade, keyed by grade.
        /// </summary>
        public Dictionary<int, string> dicgradePath { get; set; } = new Dictionary<int, string>();
        /// <summary>
        /// The alarm grade for each log code, keyed by log code.
        /// </summary>
        public Dictionary<int, int> dicLogGrade_voice { get; set; } = new Dictionary<int, int>();
        public List<int> ListPrtCode { get; set; } = new List<int>();

        public Language_Tpye Language { get; set; }
        public SystemSet sysSet { get; set; } = new SystemSet();
        public SystemDA SysDA { get; set; } = new SystemDA();
        public SystemUnit SysUnit { get; set; } = new SystemUnit();
        /// <summary>
        /// Per-index unit settings. Init empties it, so only indices saved in the file survive a
        /// load on top of defaults.
        /// </summary>
        public Dictionary<Unit.UnitIndex, SystemUnit> SysUnitDic { get; set; } = new Dictionary<Unit.UnitIndex, SystemUnit>();
        public AppSkinType AppSkinType { get; set; }
        public View_Type ViewType { get; set; }
        /// <summary>
        /// Stays null until Init runs or a loaded file supplies it.
        /// </summary>
        public Font CellFont { get; set; }
        public int CellValueHeight { get; set; }
        public bool ShowFreeWhenPrt { get; set; }
        /// <summary>
        /// ATL 保护用于所有设备(否则每台设备一份)
        /// </summary>
        public bool AtlPrtApplyToAll { get; set; }
        public List<BottomStatusType> BottomStatusList { get; set; } = new List<BottomStatusType>();

        /// <summary>
        /// 服务器列表("ip" 或 "ip:port")与各服务器的备注(键为 "ip:port")
        /// </summary>
        public List<string> AllSvrList { get; set; } = new List<string>();
        public Dictionary<string, string> DicSvrRemark { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// 设备备注, 键为 "服务器IP_设备类型_设备号"
        /// </summary>
        public Dictionary<string, string> DicDevRemark { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// 通道格子: 宽度(%), 大/小格子和测试结束后显示的项, 悬浮提示项, 隐藏的辅助通道数据, 大格子默认隐藏辅助数据, DBC 数据显示注释
        /// </summary>
        public int BatterySize { get; set; } = 100;
        /// <summary>
        /// These lists start empty, and Init does not fill them, so only a loaded file gives them
        /// content.
        /// </summary>
        public List<ChlViewDisplay.ChlViewDisplayType> ListLargeChlViewDisplay { get; set; } = new List<ChlViewDisplay.ChlViewDisplayType>();
        public List<ChlViewDisplay.ChlViewDisplayType> ListSmallChlViewDisplay { get; set; } = new List<ChlViewDisplay.ChlViewDisplayType>();
        public List<ChlViewDisplay.ChlViewDisplayType> ListBigFinishViewDisplay { get; set; } = new List<ChlViewDisplay.ChlViewDisplayType>();
        public List<SuspendedTip.SuspendedTipType> ListSuspendedType { get; set; } = new List<SuspendedTip.SuspendedTipType>();
        public List<string> ListHideLargeAuxParam { get; set; } = new List<string>();
        public List<string> ListHideSmallAuxParam { get; set; } = new List<string>();
        public bool HideAuxDefaultInLarge { get; set; }
        public bool AuxDBCShowCommentInLarge { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public void Init()
        {
            // Only the properties set here are reset. Others, such as IsBeep, BatterySize or the
            // alarm dictionaries, keep their initializer values on a new object or their current
            // values on an existing one.
            Language = Language_Tpye.FollowSystem;
            sysSet = new SystemSet();
            sysSet.Init();
            SysDA = new SystemDA();
            SysDA.Init();
            SysUnitDic = new Dictionary<Unit.UnitIndex, SystemUnit>();
            SysUnit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1);
            AppSkinType = AppSkinType.White;
            ViewType = View_Type.CardView;
            CellFont = new Font("Arial", 9);
            // Must follow the CellFont assignment, since it copies that font's line height.
            CellValueHeight = CellFont.Height;
            ShowFreeWhenPrt = false;
            BottomStatusList = new List<BottomStatusType>()
            {
                BottomStatusType.Notice, BottomStatusType.Error, BottomStatusType.Fan, BottomStatusType.Download
            };
            // On a fresh configuration the server list holds only the local machine.
            AllSvrList = new List<string>() { "127.0.0.1" };
            DicSvrRemark = new Dictionary<string, string>();
            DicDevRemark = new Dictionary<string, string>();
        }

        private static JsonSerializerSettings JsonSettings()
        {
            return new JsonSerializerSettings()
            {
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                Formatting = Formatting.Indented
            };
        }

        /// <summary>
        /// 保存配置到文件
        /// </summary>
        public static void SaveSysConfig(SysConfigParam param, string path)
        {
            // Creates the target folder first. A bare file name has no directory part, and it is
            // skipped.
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            string text = JsonConvert.SerializeObject(param, JsonSettings());
            // 先写临时文件再替换, 写一半时不会损坏原配置
            string tmp = path + ".tmp";
            File.WriteAllText(tmp, text, Encoding.UTF8);
            // File.Move fails if the destination exists, so the old file is deleted just before
            // the move.
            if (File.Exists(path))
                File.Delete(path);
            File.Move(tmp, path);
        }

        /// <summary>
        /// 从文件加载配置: 以默认值(或当前配置)为底, 文件中有的值覆盖
        /// </summary>
        public static SysConfigParam LoadConfigByIni(SysConfigParam current, string path)
        {
            SysConfigParam param;
            if (current != null)
            {
                // A serialize-then-deserialize round trip gives a deep copy, so the file's values
                // never change the caller's current object.
                param = JsonConvert.DeserializeObject<SysConfigParam>(JsonConvert.SerializeObject(current, JsonSettings()), JsonSettings());
            }
            else
            {
                // With no current object, a fresh one with Init defaults is the base.
                param = new SysConfigParam();
                param.Init();
            }
            // PopulateObject overwrites only the properties present in the file, so keys missing
            // from an older file keep the base values. A missing file makes File.ReadAllText
            // throw, and the exception reaches the caller.
            JsonConvert.PopulateObject(File.ReadAllText(path, Encoding.UTF8), param, JsonSettings());
            return param;
        }

        public static CultureInfo GetCulture(Language_Tpye lang)
        {
            // Values not listed, including Chinese and FollowSystem, fall to the default zh-CN.
            switch (lang)
            {
                case Language_Tpye.English: return CultureInfo.GetCultureInfo("en");
                case Language_Tpye.ChineseTraditional: return CultureInfo.GetCultureInfo("zh-TW");
                case Language_Tpye.Korean: return CultureInfo.GetCultureInfo("ko");
                case Language_Tpye.Japanese: return CultureInfo.GetCultureInfo("ja");
                case Language_Tpye.Portuguese: return CultureInfo.GetCultureInfo("pt");
                case Language_Tpye.French: return CultureInfo.GetCultureInfo("fr");
                case Language_Tpye.Spanish: return CultureInfo.GetCultureInfo("es");
                default: return CultureInfo.GetCultureInfo("zh-CN");
            }
        }

        /// <summary>
        /// The display text comes from EnumText with the "RightMenu_" prefix and the member.
        /// </summary>
        public static string Text(RightMenuType t)
        {
            return EnumText.Get("RightMenu_", t);
        }

        public static string Text(View_Type t)
        {
            return EnumText.Get("ViewType_", t);
        }
    }
}
