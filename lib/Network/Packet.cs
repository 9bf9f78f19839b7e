/*
 * Appends values to a growing byte list, and reads them back from a byte array at a given offset.
 * Each DecodeValue returns how many bytes it consumed, so callers can advance their offset.
 */
using System;
using System.Collections.Generic;

namespace Network
{
    /// <summary>
    /// 报文字段的编解码: 数值按字节序写入/读出(bigEndian为假时低字节在前),
    /// 字节数组逐字节写入, 读出时按数组长度取字节; Decode返回读掉的字节数
    /// </summary>
    public partial class Packet
    {
        public static void EncodeValue(List<byte> Data, ushort value, bool bigEndian)
        {
            Data.AddRange(Order(BitConverter.GetBytes(value), bigEndian));
        }

        public static void EncodeValue(List<byte> Data, short value, bool bigEndian)
        {
            Data.AddRange(Order(BitConverter.GetBytes(value), bigEndian));
        }

        /// <summary>
        /// Byte arrays are copied as they are. bigEndian is ignored here and in the matching
        /// DecodeValue.
        /// </summary>
        public static void EncodeValue(List<byte> Data, byte[] value, bool bigEndian)
        {
            Data.AddRange(value);
        }

        public static void EncodeValue(List<byte> Data, byte value)
        {
            Data.Add(value);
        }

        public static int DecodeValue(byte[] Data, int from, ref ushort value, bool bigEndian)
        {
            value = BitConverter.ToUInt16(Order(Take(Data, from, 2), bigEndian), 0);
            return 2;
        }

        public static int DecodeValue(byte[] Data, int from, ref short value, bool bigEndian)
        {
            value = BitConverter.ToInt16(Order(Take(Data, from, 2), bigEndian), 0);
            return 2;
        }

        /// <summary>
        /// value must already be allocated, because its length decides how many bytes are copied
        /// and is the count returned.
        /// </summary>
        public static int DecodeValue(byte[] Data, int from, ref byte[] value, bool bigEndian)
        {
            Array.Copy(Data, from, value, 0, value.Length);
            return value.Length;
        }

        public static int DecodeValue(byte[] Data, int from, ref byte value)
        {
            value = Data[from];
            return 1;
        }

        static byte[] Take(byte[] Data, int from, int len)
        {
            byte[] bytes = new byte[len];
            Array.Copy(Data, from, bytes, 0, len);
            return bytes;
        }

        static byte[] Order(byte[] bytes, bool bigEndian)
        {
            // Reverses only when the wanted order differs from the machine's. On a little-endian
            // machine, ushort 0x1234 becomes bytes 12 34 with bigEndian true and stays 34 12 with
            // false.
            if (bigEndian == BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }
    }
}
