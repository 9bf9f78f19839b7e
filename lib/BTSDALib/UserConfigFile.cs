/*
 * Keeps one lazily loaded settings object per type T. It is read from a JSON file named after T in
 * the current user's config directory and written back by Save. T must derive from this class with
 * itself as the type argument and have a public parameterless constructor, which is used when no
 * file exists or the file fails to parse. Loading and saving hold the same lock.
 */
using System;
using System.IO;
using Common;
using Newtonsoft.Json;

namespace BTSDALib
{
    /// <summary>
    /// 保存在当前用户配置目录下"类型名.json"中的一份设置, 进程内只有一个实例
    /// </summary>
    public class UserConfigFile<T> where T : UserConfigFile<T>, new()
    {
        private static T _instance;
        private static readonly object _lock = new object();

        private static string FilePath
        {
            // Evaluated on every access, so the directory is looked up again on each load and
            // save.
            get { return Path.Combine(BTS.CurrUserConfigDir(), typeof(T).Name + ".json"); }
        }

        public static T GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    try
                    {
                        // A missing file, unreadable JSON and a JSON null all end in a default new
                        // T(); read and parse errors are only logged.
                        if (File.Exists(FilePath))
                            _instance = JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath));
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                    if (_instance == null)
                        _instance = new T();
                }
                return _instance;
            }
        }

        public void Save()
        {
            lock (_lock)
            {
                // Serializes this object, not the cached instance, and overwrites the whole file.
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
        }
    }
}
