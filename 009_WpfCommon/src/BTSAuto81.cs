/*
 * Stores per-user settings as key/value strings in section "BTS" of BTSAuto81.ini, leaving all
 * file access to Common.IniFile. Write and Read handle raw strings, and the Size and generic JSON
 * helpers add Json.NET serialization on top. A value written by WriteSize or WriteJsonObjectStr is
 * read back by ReadSize or ReadJsonObjectStr under the same key.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;

namespace WpfCommon
{
    public class BTSAuto81
    {
        static string _FileName = "BTSAuto81.ini";
        static string _App = "BTS";
        public static string Read(string key, string def, int nSize = 1024)
        {
            return Common.IniFile.ReadCurrUserDocuments(_FileName, _App, key, def, nSize);
        }

        public static int ReadInt(string key, string def = "")
        {
            return Common.IniFile.ReadCurrUserDocumentsInt(_FileName, _App, key, def);
        }

        /// <summary>
        /// Returns Size.Empty when the stored text is blank or cannot be parsed, because any
        /// exception here is swallowed.
        /// </summary>
        public static Size ReadSize(string key,string def)
        {
            Size result = Size.Empty;
            try
            {
                string size = Read(key, def);
                if (!string.IsNullOrWhiteSpace(size))
                {
                    // Wrapping the raw text in quotes turns it into a JSON string, which Json.NET
                    // converts to Size through the type's string converter, so text such as 10, 20
                    // gives width 10 and height 20.
                    result = JsonConvert.DeserializeObject<Size>("\"" + size + "\"");
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// The default is serialized and passed to the ini layer as the fallback, so a missing key
        /// yields a fresh copy of def. The buffer is 4096 characters rather than 1024. Blank stored
        /// text returns default(T), and a parse failure is logged and def itself is returned.
        /// </summary>
        public static T ReadJsonObjectStr<T>(string key, T def)
        {
            T result = default(T);
            try
            {
                string defStr = string.Empty;
                if (def != null)
                {
                    defStr = JsonConvert.SerializeObject(def);
                }

                string preDataStr = Read(key, defStr, 1024 * 4);
                if (!string.IsNullOrWhiteSpace(preDataStr))
                {
                    result = JsonConvert.DeserializeObject<T>(preDataStr);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return def;
            }
            return result;
        }

        public static void WriteSize(string key, Size size)
        {
            Write(key, JsonConvert.SerializeObject(size));
        }

        public static void Write(string key, string value)
        {
            Common.IniFile.WriteCurrUserDocuments(_FileName, _App, key, value);
        }

        public static void WriteJsonObjectStr(string key, object item)
        {
            Write(key, JsonConvert.SerializeObject(item));
        }
    }
}
