using System;

namespace Common
{
    /// <summary>
    /// 转接器相关的枚举与显示文字
    /// </summary>
    public class AdapterEnum
    {
        public enum CrcTypes
        {
            CRC16_MODBUS,
            CRC16_CCITT,
            CRC8,
            CRC32,
            SUM8,
            XOR8,
        }

        /// <summary>
        /// 数据写入方式：覆盖或追加
        /// </summary>
        public enum WriteTypes
        {
            DateCover,
            DateAppend,
        }

        public static readonly CrcTypes[] DefaultCrcTypes = (CrcTypes[])Enum.GetValues(typeof(CrcTypes));
        public static readonly WriteTypes[] DefaultWriteTypes = (WriteTypes[])Enum.GetValues(typeof(WriteTypes));

        public static string Text(CrcTypes t)
        {
            return t.ToString();
        }

        public static string Text(WriteTypes t)
        {
            return t == WriteTypes.DateAppend ? Resource.Resource.Append : Resource.Resource.Cover;
        }

        public static CrcTypes GetCrcTypes(string text)
        {
            CrcTypes t;
            return Enum.TryParse(text, out t) ? t : CrcTypes.CRC16_MODBUS;
        }

        public static WriteTypes GetWriteTypes(string text)
        {
            return text == Text(WriteTypes.DateAppend) ? WriteTypes.DateAppend : WriteTypes.DateCover;
        }
    }
}
