/*
 * Loads the device log table once per process and keeps it in three dictionaries keyed by log
 * code, one for each table column value. GetInstance creates the instance under a lock and loads
 * DevLog.txt from the program directory before returning it, so every caller sees filled
 * dictionaries. Load can also be called directly; it only adds or overwrites entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// 设备日志表: 程序目录下 DevLog.txt, 每行 "表\t日志编号\t级别\t中文\t英文", 表为 BTS, 9 或 PLUS;
    /// 级别为 DevLogItem.LogLeaver 的名称; 以 # 开头的行为注释
    /// </summary>
    public class DevLog
    {
        static DevLog _instance;
        static readonly object _lock = new object();

        public Dictionary<uint, DevLogItem> DicLogs { get; } = new Dictionary<uint, DevLogItem>();

        public Dictionary<uint, DevLogItem> DicLogs9 { get; } = new Dictionary<uint, DevLogItem>();

        public Dictionary<uint, DevLogItem> DicLogsPlus { get; } = new Dictionary<uint, DevLogItem>();

        public static DevLog GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new DevLog();
                    // The instance is stored before loading and kept even if the file is missing,
                    // so GetInstance then always returns empty dictionaries and never retries.
                    _instance.Load(Path.Combine(BTS.ExePath(), "DevLog.txt"));
                }
                return _instance;
            }
        }

        public void Load(string path)
        {
            if (!File.Exists(path))
            {
                LogFile.LogErr($"日志表{path}不存在");
                return;
            }
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.StartsWith("#"))
                {
                    continue;
                }
                var parts = line.Split('\t');
                uint code;
                DevLogItem.LogLeaver leaver;
                // Skips lines with fewer than four fields, a code that is not an unsigned integer,
                // or a level that matches no LogLeaver name or number.
                if (parts.Length < 4 || !uint.TryParse(parts[1], out code) || !Enum.TryParse(parts[2], out leaver))
                {
                    continue;
                }
                var item = new DevLogItem { LogCode = (int)code, LogLeaverr = leaver, PrtCh = parts[3], PrtChTW = parts[3], PrtEn = parts.Length > 4 ? parts[4] : string.Empty };
                // Only "9" and "PLUS" pick their own tables; any other first column, BTS included,
                // goes to DicLogs. A repeated code overwrites the earlier line, and the
                // traditional text is the same Chinese column.
                switch (parts[0])
                {
                    case "9": DicLogs9[code] = item; break;
                    case "PLUS": DicLogsPlus[code] = item; break;
                    default: DicLogs[code] = item; break;
                }
            }
        }
    }
}
