/*
 * Loads and saves the two global protection flags as JSON in the config directory. Load never
 * throws: a missing, unreadable or empty file gives a default object with both flags 0. Save lets
 * file errors reach the caller.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 全局保护设置, 保存在配置目录的 SysGlobalPrt.json
    /// </summary>
    public class SysGlobalPrt
    {
        /// <summary>
        /// 0为记录零电流
        /// </summary>
        public byte ZeroRecord { get; set; }

        /// <summary>
        /// 0为不记录
        /// </summary>
        public byte PrtWhenPanErr { get; set; }

        /// <summary>
        /// The path is built anew on each call from the current BTS.ConfigDir().
        /// </summary>
        public static string FilePath()
        {
            return Path.Combine(BTS.ConfigDir(), "SysGlobalPrt.json");
        }

        /// <summary>
        /// 文件不存在或无法读取时返回默认设置
        /// </summary>
        public static SysGlobalPrt Load()
        {
            try
            {
                if (File.Exists(FilePath()))
                {
                    // DeserializeObject returns null for a file holding only "null" or whitespace,
                    // so the ?? still gives a usable object.
                    return JsonConvert.DeserializeObject<SysGlobalPrt>(File.ReadAllText(FilePath(), Encoding.UTF8)) ?? new SysGlobalPrt();
                }
            }
            catch (Exception ex)
            {
                // The error is logged, and execution falls through to return defaults.
                LogFile.LogErr(ex.ToString());
            }
            return new SysGlobalPrt();
        }

        public void Save()
        {
            // Creates the config directory if needed, then overwrites the file in place as
            // unindented JSON.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath()));
            File.WriteAllText(FilePath(), JsonConvert.SerializeObject(this), Encoding.UTF8);
        }
    }
}
