/*
 * Stores data-filter options as indented JSON in the current user's configuration directory. Load
 * overlays the file onto this instance, so properties missing from the file keep their current
 * values, and a bad file only logs an error. Save creates the directory if needed and overwrites
 * the file, and its exceptions reach the caller.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Common.Spec
{
    /// <summary>
    /// 数据筛选的条件和保存位置, 保存在当前用户配置目录的 DataFilterConfig.json; 时间以秒, 电压以基本单位保存
    /// </summary>
    public class DataFilterConfig
    {
        public string FilterSaveDir { get; set; } = string.Empty;
        public bool FilterDelErrVolt { get; set; }
        public bool FilterOpenWhenFinish { get; set; }
        public bool Del0Record { get; set; }
        public bool IsFilterByTimeRange { get; set; }
        public int FilterRecordCount { get; set; }
        public double FilterSection1Time { get; set; }
        public double FilterSection1Volt { get; set; }
        public double FilterSection2Time1 { get; set; }
        public double FilterSection2Time2 { get; set; }
        public double FilterSection3Volt { get; set; }

        static string FilePath
        {
            get { return Path.Combine(BTS.CurrUserConfigDir(), "DataFilterConfig.json"); }
        }

        public void Load()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    // PopulateObject writes into this existing instance instead of creating a new
                    // one, so Load works on an object the caller already holds.
                    JsonConvert.PopulateObject(File.ReadAllText(FilePath), this);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"读取筛选设置失败 {ex.Message}");
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
