/*
 * Computes a CRC-32 checksum over data supplied in one or more pieces, keeping the running value
 * in the instance; a new instance starts in the reset state. The lookup table for all 256 byte
 * values is built once for the type and shared by every instance.
 */
namespace Common
{
    /// <summary>
    /// 分段累计的CRC-32(IEEE 802.3): Reset后逐段CalcCrc32, Get取结果
    /// </summary>
    public class Crc32
    {
        private static readonly uint[] _table = MakeTable();
        private uint _crc = 0xFFFFFFFF;

        private static uint[] MakeTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    // Shifts right eight times and XORs in the reflected polynomial whenever the
                    // low bit was set, giving the table entry for least-significant-bit-first
                    // processing.
                    c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320 : c >> 1;
                }
                table[i] = c;
            }
            return table;
        }

        public void Reset()
        {
            _crc = 0xFFFFFFFF;
        }

        /// <summary>
        /// 把data从nStart起的字节累计进校验值
        /// </summary>
        public void CalcCrc32(byte[] data, int nStart)
        {
            // Feeding bytes over several calls gives the same result as one call over all of them;
            // a start at or past the end adds nothing.
            for (int i = nStart; i < data.Length; i++)
            {
                _crc = _table[(_crc ^ data[i]) & 0xFF] ^ (_crc >> 8);
            }
        }

        public uint Get()
        {
            // Complements the running value without changing it, so more data can still be added
            // afterwards; for the bytes of "123456789" after Reset it returns 0xCBF43926.
            return ~_crc;
        }
    }
}
