/*
 * Saves and restores UI state as key/value text in the BTS section of BTSAuto.ini, through
 * IniFile's document-folder functions. Read and Write pass text straight through; ReadInt,
 * WriteSize and the JSON pair add conversions on top. Values written by WriteSize or
 * WriteJsonObjectStr are read back with ReadJsonObjectStr.
 */
using System;
using System.Drawing;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 界面状态的自动保存：BTSAuto.ini（当前用户文档）的 BTS 段
    /// </summary>
    public class BTSAuto
    {
        static string _FileName = "BTSAuto.ini";
        static string _App = "BTS";

        /// <summary>
        /// nSize is handed to IniFile as the read size.
        /// </summary>
        public static string Read(string key, string def, int nSize = 1024)
        {
            return IniFile.ReadDocuments(_FileName, _App, key, def, nSize);
        }

        /// <summary>
        /// 读整数；不是整数时为 def 的值（def 也不是整数时为 0）
        /// </summary>
        public static int ReadInt(string key, string def = "")
        {
            int value;
            // Example: a stored "abc" with def "5" gives 5; when neither is an integer the result
            // is 0.
            if (int.TryParse(Read(key, def), out value) || int.TryParse(def, out value))
            {
                return value;
            }
            return 0;
        }

        public static void Write(string key, string value)
        {
            IniFile.WriteDocuments(_FileName, _App, key, value);
        }

        /// <summary>
        /// 尺寸写成 JSON 字符串（两端带引号，读时去掉）
        /// </summary>
        public static void WriteSize(string key, Size size)
        {
            Write(key, JsonConvert.SerializeObject(size));
        }

        /// <summary>
        /// 读 JSON 保存的对象；读或解析失败时为 def
        /// </summary>
        public static T ReadJsonObjectStr<T>(string key, T def)
        {
            try
            {
                // def is serialized and used as the fallback text, with a 4096 read size for
                // longer JSON.
                string str = Read(key, def == null ? string.Empty : JsonConvert.SerializeObject(def), 1024 * 4);
                // Blank text gives default(T), not def.
                return string.IsNullOrWhiteSpace(str) ? default(T) : JsonConvert.DeserializeObject<T>(str);
            }
            catch (Exception ex)
            {
                // Bad JSON is logged and def is returned.
                LogFile.LogErr(ex.ToString());
                return def;
            }
        }

        public static void WriteJsonObjectStr(string key, object item)
        {
            Write(key, JsonConvert.SerializeObject(item));
        }
    }
}
