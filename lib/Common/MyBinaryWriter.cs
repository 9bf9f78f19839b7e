/*
 * A BinaryWriter using UTF-8 that leaves its stream open when disposed and adds a Seek taking a
 * long offset.
 */
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// 与读取器共用一个文件流的写入器: 关闭时不关闭流, 可按long偏移定位
    /// </summary>
    public class MyBinaryWriter : BinaryWriter
    {
        public MyBinaryWriter(Stream output)
            : base(output, Encoding.UTF8, true)
        {
        }

        public long Seek(long offset, SeekOrigin origin)
        {
            // Flushes first, so bytes written so far reach the stream before its position changes.
            Flush();
            return BaseStream.Seek(offset, origin);
        }
    }
}
