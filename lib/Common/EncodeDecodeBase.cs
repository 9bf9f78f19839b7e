using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 报文数值编码
    /// </summary>
    public class EncodeDecodeBase
    {
        /// <summary>
        /// 把 int 的 4 个字节追加到 buff, bBigEndian 为真时高字节在前
        /// </summary>
        public static void EncodeValue(List<byte> buff, int value, bool bBigEndian)
        {
            for (int i = 0; i < 4; i++)
            {
                int shift = bBigEndian ? (3 - i) * 8 : i * 8;
                buff.Add((byte)(value >> shift));
            }
        }
    }
}
