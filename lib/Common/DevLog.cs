using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
<<<<<<< HEAD
using Newtonsoft.Json;
=======
>>>>>>> p008

namespace Common
{
    /// <summary>
<<<<<<< HEAD
    /// 设备日志码表, 读自配置目录的 DevLog.json (日志码表的列表), 没有该文件时为空
    /// </summary>
    public class DevLog
    {
        private static DevLog _instance;
        private static readonly object _lock = new object();

        public Dictionary<int, DevLogItem> DicLogs { get; } = new Dictionary<int, DevLogItem>();
=======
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
>>>>>>> p008

        public static DevLog GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new DevLog();
<<<<<<< HEAD
                    _instance.Load(Path.Combine(BTS.ConfigDir(), "DevLog.json"));
=======
                    _instance.Load(Path.Combine(BTS.ExePath(), "DevLog.txt"));
>>>>>>> p008
                }
                return _instance;
            }
        }

<<<<<<< HEAD
        private void Load(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return;
                var items = JsonConvert.DeserializeObject<List<DevLogItem>>(File.ReadAllText(path, Encoding.UTF8));
                foreach (var item in items)
                {
                    DicLogs[item.LogCode] = item;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
=======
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
                if (parts.Length < 4 || !uint.TryParse(parts[1], out code) || !Enum.TryParse(parts[2], out leaver))
                {
                    continue;
                }
                var item = new DevLogItem { LogLeaverr = leaver, TextCn = parts[3], TextEn = parts.Length > 4 ? parts[4] : string.Empty };
                switch (parts[0])
                {
                    case "9": DicLogs9[code] = item; break;
                    case "PLUS": DicLogsPlus[code] = item; break;
                    default: DicLogs[code] = item; break;
                }
>>>>>>> p008
            }
        }
    }
}
