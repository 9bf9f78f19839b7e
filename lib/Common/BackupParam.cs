using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 通道测试的自动备份设置: 备份到哪里、文件名怎么取; 由 BackupManager 按通道与测试号保存
    /// </summary>
    [Serializable]
    public class BackupParam
    {
        public enum FileType
        {
            /// <summary>
            /// 单个 .ndax 文件
            /// </summary>
            Single,
        }

        public enum FileNameType
        {
            /// <summary>
            /// 按系统设置的默认文件名项(SystemSet.BackupDefaultFileNameType)
            /// </summary>
            Default,
            Barcode,
            SN,
            Customize,
        }

        public string SvrIP { get; set; } = string.Empty;
        public DevType.type DeviceType { get; set; }
        public int DevID { get; set; }
        public int UnitID { get; set; }
        public int ChlID { get; set; }
        public uint TestID { get; set; }
        /// <summary>
        /// 秒杀过滤的独立备份任务
        /// </summary>
        public bool Independent { get; set; }

        public FileType FileTypee { get; set; } = FileType.Single;
        public FileNameType FileNameTypee { get; set; } = FileNameType.Default;
        /// <summary>
        /// 备份目录与另存一份的远程目录(可空)
        /// </summary>
        public string BackupDir { get; set; } = string.Empty;
        public string RemoteDir { get; set; } = string.Empty;
        public bool CreateDirByDate { get; set; }
        public bool CreateDirByRemark { get; set; }
        /// <summary>
        /// 自定义文件名
        /// </summary>
        public string CustomFileName { get; set; } = string.Empty;

        /// <summary>
        /// 备份文件的完整路径(不带扩展名): 备份目录(bRemote 时为远程目录)[\开始日期][\备注]\文件名, 目录不存在时创建;
        /// customFileName 得到另存一份的目录(远程目录下同样的子目录, 没有远程目录时为空)
        /// </summary>
        public string Path(string barcode, string sn, string customName, List<SystemSet.CustomFileNameType> listDefaultName,
            ref string customFileName, bool bRemote, DateTime startTime, string remark)
        {
            string subDir = string.Empty;
            if (CreateDirByDate)
            {
                subDir = System.IO.Path.Combine(subDir, startTime.ToString("yyyy-MM-dd"));
            }
            if (CreateDirByRemark && !string.IsNullOrWhiteSpace(remark))
            {
                subDir = System.IO.Path.Combine(subDir, ValidName(remark));
            }
            customFileName = string.IsNullOrWhiteSpace(RemoteDir) ? string.Empty : System.IO.Path.Combine(RemoteDir, subDir);
            string dir = System.IO.Path.Combine(bRemote ? RemoteDir : BackupDir, subDir);
            Directory.CreateDirectory(dir);

            string name;
            switch (FileNameTypee)
            {
                case FileNameType.Barcode: name = barcode; break;
                case FileNameType.SN: name = sn; break;
                case FileNameType.Customize: name = customName; break;
                default:
                    name = string.Join("_", (listDefaultName ?? new List<SystemSet.CustomFileNameType>())
                        .Select(t => DefaultNamePart(t, barcode, sn, customName, startTime, remark))
                        .Where(s => !string.IsNullOrWhiteSpace(s)));
                    break;
            }
            if (string.IsNullOrWhiteSpace(name))
            {
                name = string.Format("{0}_{1}_{2}_{3}", DevID, UnitID, ChlID, TestID);
            }
            return System.IO.Path.Combine(dir, ValidName(name));
        }

        private string DefaultNamePart(SystemSet.CustomFileNameType t, string barcode, string sn, string customName, DateTime startTime, string remark)
        {
            switch (t)
            {
                case SystemSet.CustomFileNameType.Barcode: return barcode;
                case SystemSet.CustomFileNameType.SN: return sn;
                case SystemSet.CustomFileNameType.CustomName: return customName;
                case SystemSet.CustomFileNameType.StartTime: return startTime.ToString("yyyyMMddHHmmss");
                case SystemSet.CustomFileNameType.Remark: return remark;
                case SystemSet.CustomFileNameType.DevID: return DevID.ToString();
                case SystemSet.CustomFileNameType.ChlID: return string.Format("{0}-{1}", UnitID, ChlID);
                default: return string.Empty;
            }
        }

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
