using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 设备日志码表, 读自配置目录的 DevLog.json (日志码表的列表), 没有该文件时为空
    /// </summary>
    public class DevLog
    {
        private static DevLog _instance;
        private static readonly object _lock = new object();

        public Dictionary<int, DevLogItem> DicLogs { get; } = new Dictionary<int, DevLogItem>();

        public static DevLog GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new DevLog();
                    _instance.Load(Path.Combine(BTS.ConfigDir(), "DevLog.json"));
                }
                return _instance;
            }
        }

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
            }
        }
    }
}
