/*
 * A BinaryReader that reads strings as UTF-8 and leaves its stream open when disposed, so the
 * stream can be shared.
 */
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// 与写入器共用一个文件流的读取器: 关闭时不关闭流
    /// </summary>
    public class MyBinaryReader : BinaryReader
    {
        public MyBinaryReader(Stream input)
            : base(input, Encoding.UTF8, true)
        {
        }
    }
}
