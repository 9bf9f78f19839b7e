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

        /// <summary>
        /// 从 buff 的 pos 处取 4 个字节的 uint, pos 移到其后, bBigEndian 为真时高字节在前
        /// </summary>
        public static uint DecodeUInt32(List<byte> buff, ref int pos, bool bBigEndian = false)
        {
            uint value = 0;
            for (int i = 0; i < 4; i++)
            {
                int shift = bBigEndian ? (3 - i) * 8 : i * 8;
                value |= (uint)buff[pos + i] << shift;
            }
            pos += 4;
            return value;
        }

        /// <summary>
        /// 把 double 的 8 个字节(按内存表示)追加到 buff, bBigEndian 为真时高字节在前
        /// </summary>
        public static void EncodeValue(List<byte> buff, double value, bool bBigEndian)
        {
            long bits = System.BitConverter.DoubleToInt64Bits(value);
            for (int i = 0; i < 8; i++)
            {
                int shift = bBigEndian ? (7 - i) * 8 : i * 8;
                buff.Add((byte)(bits >> shift));
            }
        }

        /// <summary>
        /// 从 buff 的 pos 处取 8 个字节的 ulong, pos 移到其后, bBigEndian 为真时高字节在前
        /// </summary>
        public static ulong DecodeUInt64(List<byte> buff, ref int pos, bool bBigEndian = false)
        {
            ulong value = 0;
            for (int i = 0; i < 8; i++)
            {
                int shift = bBigEndian ? (7 - i) * 8 : i * 8;
                value |= (ulong)buff[pos + i] << shift;
            }
            pos += 8;
            return value;
        }
    }
}
