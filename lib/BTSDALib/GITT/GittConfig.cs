using System;
using System.Drawing;
using System.IO;
using Common;
using Newtonsoft.Json;

namespace BTSDALib.GITT
{
    /// <summary>
    /// GITT计算的设置, 保存在当前用户配置目录的 GittConfig.json
    /// </summary>
    public class GittConfig
    {
        private static GittConfig _instance;
        private static readonly object _lock = new object();

        public Color CurveColor { get; set; } = Color.Gray;

        private static string FilePath
        {
            get { return Path.Combine(BTS.CurrUserConfigDir(), "GittConfig.json"); }
        }

        public static GittConfig GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    try
                    {
                        if (File.Exists(FilePath))
                            _instance = JsonConvert.DeserializeObject<GittConfig>(File.ReadAllText(FilePath));
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                    if (_instance == null)
                        _instance = new GittConfig();
                }
                return _instance;
            }
        }

        public void Save()
        {
            lock (_lock)
            {
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
        }
    }
}
