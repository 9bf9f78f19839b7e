/*
 * Reads and writes whole text files as UTF-8. Writing creates the parent directory first; a bare
 * file name with no directory part skips that step.
 */
using System.IO;
using System.Text;

namespace WpfCommon.Helpers
{
    public class FileHelper
    {
        public static string GetFileAllText(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        /// <summary>
        /// 写入整个文件, 目录不存在时创建
        /// </summary>
        public static void WriteFileAllText(string path, string text)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllText(path, text, Encoding.UTF8);
        }
    }
}
