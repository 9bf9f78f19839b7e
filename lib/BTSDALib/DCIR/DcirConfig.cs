using System;
using System.Drawing;
using System.IO;
using Common;
using Newtonsoft.Json;

namespace BTSDALib.DCIR
{
    /// <summary>
    /// DCIR计算的设置, 保存在当前用户配置目录的 DcirConfig.json
    /// </summary>
    public class DcirConfig
    {
        private static DcirConfig _instance;
        private static readonly object _lock = new object();

        public Color DcirCurveColor { get; set; } = Color.Gray;

        private static string FilePath
        {
            get { return Path.Combine(BTS.CurrUserConfigDir(), "DcirConfig.json"); }
        }

        public static DcirConfig GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    try
                    {
                        if (File.Exists(FilePath))
                            _instance = JsonConvert.DeserializeObject<DcirConfig>(File.ReadAllText(FilePath));
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                    if (_instance == null)
                        _instance = new DcirConfig();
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
