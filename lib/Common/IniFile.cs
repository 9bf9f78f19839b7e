using System;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// ini文件读写: 本地(程序目录), 文档目录, 当前用户文档目录
    /// </summary>
    public class IniFile
    {
        private static readonly object _lock = new object();

        public static string LocalPath(string fileName)
        {
            return Path.Combine(BTS.ExePath(), fileName);
        }

        public static string CurrUserDocumentsPath(string fileName)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // When the system reports no Documents folder, the BTS config directory is used
            // instead of combining an empty folder with the file name.
            if (string.IsNullOrEmpty(dir))
                dir = BTS.CurrUserConfigDir();
            return Path.Combine(dir, fileName);
        }

        /// <summary>
        /// 当前用户文档下 BTS 目录中的文件
        /// </summary>
        public static string DocumentsPath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BTS", fileName);
        }

        public static string ReadDocuments(string fileName, string section, string key, string def = "", int nSize = 1024)
        {
            return Read(DocumentsPath(fileName), section, key, def, nSize);
        }

        public static void WriteDocuments(string fileName, string section, string key, string value)
        {
            Write(DocumentsPath(fileName), section, key, value);
        }

        public static string ReadLocal(string fileName, string section, string key, string def, int nSize = 1024)
        {
            return Read(LocalPath(fileName), section, key, def, nSize);
        }

        public static int ReadLocalInt(string fileName, string section, string key, string def)
        {
            return ToInt(ReadLocal(fileName, section, key, def), def);
        }

        public static void WriteLocal(string fileName, string section, string key, string value)
        {
            Write(LocalPath(fileName), section, key, value);
        }

        public static string ReadCurrUserDocuments(string fileName, string section, string key, string def, int nSize = 1024)
        {
            return Read(CurrUserDocumentsPath(fileName), section, key, def, nSize);
        }

        public static int ReadCurrUserDocumentsInt(string fileName, string section, string key, string def)
        {
            return ToInt(ReadCurrUserDocuments(fileName, section, key, def), def);
        }

        public static void WriteCurrUserDocuments(string fileName, string section, string key, string value)
        {
            Write(CurrUserDocumentsPath(fileName), section, key, value);
        }

        private static int ToInt(string value, string def)
        {
            int result;
            // Uses the stored text if it parses as an int, otherwise the default text. If neither
            // parses, the result is 0, because a failed TryParse leaves 0. Example: value "abc"
            // with def "5" gives 5; value "" with def "x" gives 0.
            if (int.TryParse(value, out result))
                return result;
            int.TryParse(def, out result);
            return result;
        }

        /// <summary>
        /// 读取键值, 文件/节/键不存在时返回def; 值最长nSize-1个字符
        /// </summary>
        public static string Read(string path, string section, string key, string def, int nSize = 1024)
        {
            lock (_lock)
            {
                string value = def;
                if (File.Exists(path))
                {
                    string curr = null;
                    foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        string line = raw.Trim();
                        // A bracketed line switches the current section, and a header line is
                        // never read as a key. Lines before any header have a null section, so a
                        // null section argument matches them.
                        if (line.StartsWith("[") && line.EndsWith("]"))
                        {
                            curr = line.Substring(1, line.Length - 2).Trim();
                            continue;
                        }
                        int eq = line.IndexOf('=');
                        // eq > 0 skips lines without '=' and lines starting with it, so an empty
                        // key name never matches.
                        if (eq > 0 && string.Equals(curr, section, StringComparison.OrdinalIgnoreCase)
                            && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        {
                            // The first matching line wins and the loop stops. The value is
                            // trimmed, then one matching pair of quotes is removed: 'abc' becomes
                            // abc, while 'abc" stays as it is.
                            value = line.Substring(eq + 1).Trim();
                            // 和系统的ini读取一样, 去掉值两边成对的引号
                            if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                                value = value.Substring(1, value.Length - 2);
                            break;
                        }
                    }
                }
                // Cuts the result to nSize - 1 characters; with the default of 1024, at most 1023
                // come back. An nSize of 0 or less disables the cut, and a null default passes
                // through untouched.
                if (value != null && nSize > 0 && value.Length > nSize - 1)
                    value = value.Substring(0, nSize - 1);
                return value;
            }
        }

        /// <summary>
        /// 写入键值, 没有文件/节时新建
        /// </summary>
        public static void Write(string path, string section, string key, string value)
        {
            lock (_lock)
            {
                // The file is loaded whole, edited as a list and written back in one piece. If the
                // file does not exist, the list starts empty.
                var lines = File.Exists(path) ? new System.Collections.Generic.List<string>(File.ReadAllLines(path, Encoding.UTF8))
                    : new System.Collections.Generic.List<string>();
                string curr = null;
                // sectionEnd is where a new key goes. It stays -1 until the section header is
                // seen, then moves to just after the header and after each non-blank line of that
                // section. Example: header at 0, keys at 1 and 2, blank at 3 gives 3, so the new
                // key lands after the last entry and before the trailing blank line.
                int sectionEnd = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i].Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        curr = line.Substring(1, line.Length - 2).Trim();
                        if (string.Equals(curr, section, StringComparison.OrdinalIgnoreCase))
                            sectionEnd = i + 1;
                        continue;
                    }
                    if (!string.Equals(curr, section, StringComparison.OrdinalIgnoreCase))
                        continue;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        // An existing key is rewritten in place as key=value using the caller's
                        // spelling of the key, dropping any spacing or quotes the old line had.
                        // The method then returns without adding a line.
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines, Encoding.UTF8);
                        return;
                    }
                    if (line.Length > 0)
                        sectionEnd = i + 1;
                }
                // If the section was not found, its header is appended at the end and the key goes
                // directly after it.
                if (sectionEnd < 0)
                {
                    lines.Add("[" + section + "]");
                    sectionEnd = lines.Count;
                }
                lines.Insert(sectionEnd, key + "=" + value);
                // The folder is created only on this path, where the file may not exist yet. A
                // bare file name has an empty directory part and is skipped.
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                File.WriteAllLines(path, lines, Encoding.UTF8);
            }
        }
    }
}
