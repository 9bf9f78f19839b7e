using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// ini 文件读写：Documents 为当前用户文档下的 BTS 目录，Local 为程序目录
    /// </summary>
    public class IniFile
    {
        private static readonly object _lock = new object();

        private static string DocumentsPath(string file)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BTS", file);
        }

        private static string LocalPath(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        public static string ReadDocuments(string file, string section, string key, string def, int nSize = 1024)
        {
            return Read(DocumentsPath(file), section, key, def, nSize);
        }

        public static void WriteDocuments(string file, string section, string key, string value)
        {
            Write(DocumentsPath(file), section, key, value);
        }

        public static string ReadLocal(string file, string section, string key, string def, int nSize = 1024)
        {
            return Read(LocalPath(file), section, key, def, nSize);
        }

        public static void WriteLocal(string file, string section, string key, string value)
        {
            Write(LocalPath(file), section, key, value);
        }

        /// <summary>
        /// 读一个键；没有时为 def。值两端的一对引号去掉，长度不超过 nSize-1
        /// </summary>
        public static string Read(string path, string section, string key, string def, int nSize = 1024)
        {
            string value = def;
            lock (_lock)
            {
                List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
                int index = FindKey(lines, section, key);
                if (index >= 0)
                {
                    string line = lines[index];
                    value = line.Substring(line.IndexOf('=') + 1).Trim();
                    if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                }
            }
            if (value != null && nSize > 0 && value.Length > nSize - 1)
            {
                value = value.Substring(0, nSize - 1);
            }
            return value;
        }

        public static void Write(string path, string section, string key, string value)
        {
            lock (_lock)
            {
                List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
                string entry = key + "=" + value;
                int index = FindKey(lines, section, key);
                if (index >= 0)
                {
                    lines[index] = entry;
                }
                else
                {
                    int sec = lines.FindIndex(p => p.Trim() == "[" + section + "]");
                    if (sec < 0)
                    {
                        lines.Add("[" + section + "]");
                        lines.Add(entry);
                    }
                    else
                    {
                        int end = sec + 1;
                        while (end < lines.Count && !lines[end].TrimStart().StartsWith("["))
                        {
                            end++;
                        }
                        lines.Insert(end, entry);
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
            }
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && line.Contains("=")
                    && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
