/*
 * Describes one zip entry; Index is its position, which SevenZipExtractor.ExtractFiles uses to
 * extract it.
 */
namespace BTSZip
{
    /// <summary>
    /// 压缩包中的一个文件
    /// </summary>
    public class ArchiveFileInfo
    {
        public int Index { get; set; }
        public string FileName { get; set; }
        public bool IsDirectory { get; set; }
        public ulong Size { get; set; }
    }
}
