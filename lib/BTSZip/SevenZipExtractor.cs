/*
 * Opens a zip archive, lists its entries by position and extracts chosen entries into a folder.
 * ExtractFiles relies on the archive staying open from the constructor until Dispose, so use the
 * object in a using block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace BTSZip
{
    /// <summary>
    /// 解压升级包: 列出压缩包中的文件, 按序号解压到目录(zip格式由SharpZipLib读取)
    /// </summary>
    public class SevenZipExtractor : IDisposable
    {
        private readonly ZipFile _zip;

        public List<ArchiveFileInfo> ArchiveFileData { get; private set; }

        public SevenZipExtractor(string archiveFullName)
        {
            _zip = new ZipFile(archiveFullName);
            ArchiveFileData = new List<ArchiveFileInfo>();
            // ArchiveFileData follows entry order, so each item's Index matches the position
            // ExtractFiles expects.
            for (int i = 0; i < _zip.Count; i++)
            {
                ZipEntry entry = _zip[i];
                ArchiveFileData.Add(new ArchiveFileInfo { Index = i, FileName = entry.Name, IsDirectory = entry.IsDirectory, Size = (ulong)entry.Size });
            }
        }

        /// <summary>
        /// 把序号为indexes的文件解压到directory, 保留压缩包内的相对路径
        /// </summary>
        public void ExtractFiles(string directory, params int[] indexes)
        {
            foreach (int index in indexes)
            {
                ZipEntry entry = _zip[index];
                // Backslashes in entry names become forward slashes so that Path.Combine builds
                // the nested path.
                string path = Path.Combine(directory, entry.Name.Replace('\\', '/'));
                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(path);
                    continue;
                }
                // Parent folders are created first because an entry may come without its folder
                // entries; File.Create overwrites an existing file.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (Stream input = _zip.GetInputStream(entry))
                using (FileStream output = File.Create(path))
                {
                    input.CopyTo(output);
                }
            }
        }

        public void Dispose()
        {
            _zip.Close();
        }
    }
}
