using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// ini 文件读写: [节] 下的 键=值
    /// </summary>
    public class IniFile
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// 读取键值, 文件/节/键不存在时返回默认值, 结果最长 nSize-1 个字符
        /// </summary>
        public static string Read(string file, string section, string key, string def, int nSize)
        {
            lock (_lock)
            {
                string value = def;
                if (File.Exists(file))
                {
                    string curr = null;
                    foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        string line = raw.Trim();
                        if (line.StartsWith("[") && line.EndsWith("]"))
                        {
                            curr = line.Substring(1, line.Length - 2).Trim();
                            continue;
                        }
                        int pos = line.IndexOf('=');
                        if (pos > 0 && string.Equals(curr, section, StringComparison.OrdinalIgnoreCase)
                            && string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        {
                            value = line.Substring(pos + 1).Trim();
                            break;
                        }
                    }
                }
                if (value != null && nSize > 0 && value.Length > nSize - 1)
                {
                    value = value.Substring(0, nSize - 1);
                }
                return value;
            }
        }

        /// <summary>
        /// 写入键值, 没有的节和键会添加
        /// </summary>
        public static void Write(string file, string section, string key, string value)
        {
            lock (_lock)
            {
                List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file, Encoding.UTF8)) : new List<string>();
                string curr = null;
                int sectionEnd = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i].Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        curr = line.Substring(1, line.Length - 2).Trim();
                        continue;
                    }
                    if (!string.Equals(curr, section, StringComparison.OrdinalIgnoreCase))
                        continue;
                    sectionEnd = i + 1;
                    int pos = line.IndexOf('=');
                    if (pos > 0 && string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(file, lines, new UTF8Encoding(false));
                        return;
                    }
                }
                if (sectionEnd < 0)
                {
                    int header = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
                    if (header < 0)
                    {
                        lines.Add("[" + section + "]");
                        header = lines.Count - 1;
                    }
                    sectionEnd = header + 1;
                }
                lines.Insert(sectionEnd, key + "=" + value);
                File.WriteAllLines(file, lines, new UTF8Encoding(false));
            }
        }
    }
}
