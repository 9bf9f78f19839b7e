using System.IO;

namespace Common
{
    /// <summary>
    /// 文件的辅助方法
    /// </summary>
    public static class MyFile
    {
        /// <summary>
        /// 文件的字节数, 文件不存在时为 0
        /// </summary>
        public static long GetFileLength(string path)
        {
            FileInfo info = new FileInfo(path);
            return info.Exists ? info.Length : 0;
        }
    }
}
