/*
 * Holds the automatic backup settings for one channel test and turns them into a backup file path.
 * Path builds optional date and remark subfolders under the backup or remote folder and creates
 * that folder. It then picks the file name by FileNameTypee, and uses the device, unit, channel
 * and test numbers when the chosen name is blank. DefaultNamePart supplies each selected part of a
 * custom name, and ValidName makes every folder and file name part usable on the file system.
 * Clone gives either a shallow copy that shares the lists and report settings, or an independent
 * copy made by a JSON round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 通道测试的自动备份设置: 备份到哪里、文件名怎么取; 由 BackupManager 按通道与测试号保存
    /// </summary>
    [Serializable]
    public class BackupParam
    {
        /// <summary>
        /// Kind of file the backup or report export produces; new settings use Ndax.
        /// </summary>
        public enum FileType
        {
            /// <summary>
            /// 单个 .ndax 文件
            /// </summary>
            Ndax,
            Excel,
            Csv,
            /// <summary>
            /// 报表出自的数据文件: BTS 数据文件或 Excel 文件(报表设置窗口 ExportSet 用)
            /// </summary>
            BTSFile,
            ExcelFile,
        }

        /// <summary>
        /// 备份方式(可组合)
        /// </summary>
        [Flags]
        public enum BackupType
        {
            /// <summary>
            /// Each mode is one bit, so OnTime | Finish (value 9) asks for both interval and
            /// on-finish backups; None (0) sets no mode.
            /// </summary>
            None = 0,
            /// <summary>
            /// 按时间间隔(OnTimeInterval 分钟)
            /// </summary>
            OnTime = 1,
            /// <summary>
            /// 每天的定时(FixedTime 点)
            /// </summary>
            FixedTime = 2,
            /// <summary>
            /// 空闲时
            /// </summary>
            Free = 4,
            /// <summary>
            /// 测试完成时
            /// </summary>
            Finish = 8,
        }

        /// <summary>
        /// In Path only Barcode, SN and Custom have their own branch; every other value,
        /// BatchAndDefault included, takes the default-name branch.
        /// </summary>
        public enum FileNameType
        {
            /// <summary>
            /// 按系统设置的默认文件名项(SystemSet.BackupDefaultFileNameType)
            /// </summary>
            Default,
            Barcode,
            SN,
            Custom,
            /// <summary>
            /// 批次号_默认文件名
            /// </summary>
            BatchAndDefault,
        }

        public string SvrIP { get; set; } = string.Empty;
        public DevType.type DeviceType { get; set; }
        /// <summary>
        /// DevID, UnitID, ChlID and TestID also form the fallback file name
        /// DevID_UnitID_ChlID_TestID, e.g. 3_1_8_120.
        /// </summary>
        public int DevID { get; set; }
        public int UnitID { get; set; }
        public int ChlID { get; set; }
        public uint TestID { get; set; }
        /// <summary>
        /// 秒杀过滤的独立备份任务
        /// </summary>
        public bool Independent { get; set; }

        /// <summary>
        /// Path does not read this value, and the path it returns has no extension.
        /// </summary>
        public FileType FileTypee { get; set; } = FileType.Ndax;
        public FileNameType FileNameTypee { get; set; } = FileNameType.Default;
        /// <summary>
        /// 备份目录与另存一份的远程目录(可空)
        /// </summary>
        public string BackupDir { get; set; } = string.Empty;
        /// <summary>
        /// When this is not blank, Path reports the matching remote folder through customFileName,
        /// and bRemote makes Path build the file under it.
        /// </summary>
        public string RemoteDir { get; set; } = string.Empty;
        /// <summary>
        /// Each flag adds one subfolder level in Path: the start date as yyyy-MM-dd comes first,
        /// then the cleaned remark.
        /// </summary>
        public bool CreateDirByDate { get; set; }
        public bool CreateDirByRemark { get; set; }
        /// <summary>
        /// 自定义文件名
        /// </summary>
        public string CustomFileName { get; set; } = string.Empty;
        /// <summary>
        /// 文件重名时文件名加上时间
        /// </summary>
        public bool AddTimeWhenRepeat { get; set; }
        /// <summary>
        /// 自定义文件名可选的项与选中的项(按顺序接在自定义名后), SaveFileNameMiddleLine 时以 - 分隔, 否则以 _ 分隔
        /// </summary>
        public List<SystemSet.CustomFileNameType> AllCustomFileNameTypee { get; set; } = new List<SystemSet.CustomFileNameType>();
        /// <summary>
        /// Order matters: Path appends the parts after the custom name in this list's order.
        /// </summary>
        public List<SystemSet.CustomFileNameType> SelectCustomFileNameType { get; set; } = new List<SystemSet.CustomFileNameType>();
        /// <summary>
        /// Chooses the joiner for custom names: "-" when true, "_" when false.
        /// </summary>
        public bool SaveFileNameMiddleLine { get; set; }

        /// <summary>
        /// New settings back up only when the test finishes.
        /// </summary>
        public BackupType BackupTypee { get; set; } = BackupType.Finish;
        /// <summary>
        /// 定时备份的间隔(分钟, 至少 60)
        /// </summary>
        public int OnTimeInterval { get; set; } = 60;
        /// <summary>
        /// 每天定点备份的钟点(0..23)
        /// </summary>
        public uint FixedTime { get; set; }

        /// <summary>
        /// 备份为 Excel/CSV 时的报表
        /// </summary>
        public SystemDA.ExportType ExportTypee { get; set; } = SystemDA.ExportType.CustomReport;
        public bool ExportAux { get; set; } = true;
        public bool ExportMainAuxMerge { get; set; } = true;
        /// <summary>
        /// A shallow Clone shares this object with the original; a deep Clone gets its own
        /// instance.
        /// </summary>
        public CustomReportParam CustomReport { get; set; }

        /// <summary>
        /// 复制; bDeep 时连同列表和自定义报表一起复制, 否则共用它们
        /// </summary>
        public BackupParam Clone(bool bDeep)
        {
            if (!bDeep)
            {
                // MemberwiseClone copies values and string references, but both lists and
                // CustomReport stay shared, so editing one copy's list also changes the other.
                return (BackupParam)MemberwiseClone();
            }
            // ObjectCreationHandling.Replace makes Json.NET build new lists instead of adding
            // items into the empty lists that the property initializers already created.
            return JsonConvert.DeserializeObject<BackupParam>(JsonConvert.SerializeObject(this),
                new JsonSerializerSettings() { ObjectCreationHandling = ObjectCreationHandling.Replace });
        }

        /// <summary>
        /// 备份文件的完整路径(不带扩展名): 备份目录(bRemote 时为远程目录)[\开始日期][\备注]\文件名, 目录不存在时创建;
        /// 默认文件名为 服务器IP_测试号 或 设备号_测试号(defaultName);
        /// customFileName 得到另存一份的目录(远程目录下同样的子目录, 没有远程目录时为空)
        /// </summary>
        public string Path(string barcode, string sn, string customName, SystemSet.DefaultFileNameType defaultName,
            ref string customFileName, bool bRemote, DateTime startTime, string remark)
        {
            // subDir is relative, and it is joined onto both the local and the remote root, so
            // both copies land in the same subfolders.
            string subDir = string.Empty;
            if (CreateDirByDate)
            {
                subDir = System.IO.Path.Combine(subDir, startTime.ToString("yyyy-MM-dd"));
            }
            // A blank remark adds no folder, even when CreateDirByRemark is set.
            if (CreateDirByRemark && !string.IsNullOrWhiteSpace(remark))
            {
                // Cleaning keeps the remark as one folder level: the remark "A/B" becomes "A_B",
                // not two folders.
                subDir = System.IO.Path.Combine(subDir, ValidName(remark));
            }
            // Set regardless of bRemote; a blank RemoteDir gives an empty string.
            customFileName = string.IsNullOrWhiteSpace(RemoteDir) ? string.Empty : System.IO.Path.Combine(RemoteDir, subDir);
            string dir = System.IO.Path.Combine(bRemote ? RemoteDir : BackupDir, subDir);
            // Creates every missing level; a bad path or denied access throws out of Path.
            Directory.CreateDirectory(dir);

            string name;
            switch (FileNameTypee)
            {
                case FileNameType.Barcode: name = barcode; break;
                case FileNameType.SN: name = sn; break;
                // Example: customName "Cell", selected parts Barcode then ChlID, an empty barcode,
                // UnitID 1 and ChlID 8, with the middle line off, gives "Cell_1-8". Blank parts,
                // including a blank customName, are dropped, so separators never double.
                case FileNameType.Custom:
                    // 自定义名后按顺序接上选中的项
                    name = string.Join(SaveFileNameMiddleLine ? "-" : "_", new[] { customName }
                        .Concat(SelectCustomFileNameType.Select(t => DefaultNamePart(t, barcode, sn, customName, startTime, remark)))
                        .Where(s => !string.IsNullOrWhiteSpace(s)));
                    break;
                default:
                    // With DeviceIDTestID, DevID 12 and TestID 345 give "12_345". Otherwise the
                    // server address comes first, and ValidName later replaces any ':' in it.
                    name = string.Format("{0}_{1}", defaultName == SystemSet.DefaultFileNameType.DeviceIDTestID ? DevID.ToString() : SvrIP, TestID);
                    break;
            }
            // Catches a blank barcode, a blank SN, or a custom name whose parts are all blank.
            if (string.IsNullOrWhiteSpace(name))
            {
                name = string.Format("{0}_{1}_{2}_{3}", DevID, UnitID, ChlID, TestID);
            }
            // The file name is cleaned here, after the fallback, so every branch goes through
            // ValidName.
            return System.IO.Path.Combine(dir, ValidName(name));
        }

        /// <summary>
        /// Gives the text for one selectable custom-name part; an unhandled part gives an empty
        /// string, which the blank filter in Path then drops.
        /// </summary>
        private string DefaultNamePart(SystemSet.CustomFileNameType t, string barcode, string sn, string customName, DateTime startTime, string remark)
        {
            switch (t)
            {
                case SystemSet.CustomFileNameType.Barcode: return barcode;
                case SystemSet.CustomFileNameType.SN: return sn;
                case SystemSet.CustomFileNameType.CustomName: return customName;
                // 14 digits that sort by time and contain no characters that ValidName would
                // replace.
                case SystemSet.CustomFileNameType.StartTime: return startTime.ToString("yyyyMMddHHmmss");
                case SystemSet.CustomFileNameType.Remark: return remark;
                case SystemSet.CustomFileNameType.DevID: return DevID.ToString();
                // Joins unit and channel, e.g. "1-8".
                case SystemSet.CustomFileNameType.ChlID: return string.Format("{0}-{1}", UnitID, ChlID);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Replaces every character the platform forbids in file names, plus '\\', '/' and ':',
        /// with '_', then trims surrounding white space; "a:b " becomes "a_b".
        /// </summary>
        private static string ValidName(string name)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':' }))
            {
                name = name.Replace(c, '_');
            }
            return name.Trim();
        }
    }
}
