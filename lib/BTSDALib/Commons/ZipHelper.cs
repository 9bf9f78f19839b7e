/*
 * Uses SharpZipLib to copy one file into an entry of a zip being written, reporting the running
 * byte count, and to extract a whole archive into a directory.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace BTSDALib.Commons
{
    /// <summary>
    /// zip 打包和解包
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// 把文件写入 zip 的一项 entryName, 每次读 bufferSize 字节; progress 得到已写的字节数
        /// </summary>
        public static void ZipFile(string fileName, ZipOutputStream zipStream, int bufferSize, string entryName, Action<long> progress)
        {
            using (var fs = File.OpenRead(fileName))
            {
                // The entry's Size is declared up front from the file length, which is exactly the
                // number of bytes the loop copies.
                zipStream.PutNextEntry(new ZipEntry(entryName) { DateTime = File.GetLastWriteTime(fileName), Size = fs.Length });
                // Example: bufferSize 4096 and a 100-byte file give a 100-byte buffer. An empty
                // file gets a 1-byte buffer; the loop then reads nothing, progress is never
                // called, and the entry stays empty.
                var buffer = new byte[Math.Min(bufferSize, Math.Max(1, fs.Length))];
                long total = 0;
                int n;
                while ((n = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    zipStream.Write(buffer, 0, n);
                    total += n;
                    progress?.Invoke(total);
                }
                zipStream.CloseEntry();
            }
        }

        /// <summary>
        /// 把 zip 文件全部解到目录 dir
        /// </summary>
        public static void UnZip(string zipFile, string dir)
        {
            // A null file filter extracts every entry.
            new FastZip().ExtractZip(zipFile, dir, null);
        }
    }
}
