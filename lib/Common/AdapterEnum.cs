/*
 * Gathers the adapter enums with helpers that turn them into display text, parse them back and
 * give the size and kind of data types. The Default arrays list every member in value order, built
 * once, for filling selection lists. Parsing falls back to a fixed default for each enum, except
 * WriteTypes, which is parsed from its localized display text, not its name, so Text(WriteTypes)
 * and GetWriteTypes have to change together.
 */
using System;

namespace Common
{
    /// <summary>
    /// 转接器相关的枚举与显示文字
    /// </summary>
    public class AdapterEnum
    {
        /// <summary>
        /// Names are shown as they are and read back by name through GetCrcTypes.
        /// </summary>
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
            /// <summary>
            /// Shown and read back as localized Append and Cover text, not by these names.
            /// </summary>
            DateCover,
            DateAppend,
        }

        /// <summary>
        /// 与外部设备(PLC)通信的协议
        /// </summary>
        public enum ProtocolTypes
        {
            MODBUS_TCP,
            MODBUS_RTU,
            CUSTOM,
        }

        /// <summary>
        /// CheckingParam requires Ip and Port for TCP and UDP only.
        /// </summary>
        public enum CommTypes
        {
            TCP,
            UDP,
            RS485,
            RS232,
        }

        /// <summary>
        /// 中位机作客户端或服务端
        /// </summary>
        public enum Types
        {
            Client,
            Server,
        }

        /// <summary>
        /// 通信错误的判断逻辑: 连续错误达上限, 或累计错误达上限
        /// </summary>
        public enum LogicTypes
        {
            SEVERITY,
            ACCUMULATE,
        }

        public enum EndianTypes
        {
            BigEndian,
            LittleEndian,
        }

        /// <summary>
        /// Byte sizes come from ByteLen, and float or integer kind from IsFloat and IsInteger.
        /// </summary>
        public enum DataTypes
        {
            UINT8,
            INT8,
            UINT16,
            INT16,
            UINT32,
            INT32,
            UINT64,
            INT64,
            FLOAT,
            DOUBLE,
        }

        /// <summary>
        /// 特定的字节交换(ABCD 为大端的字节顺序)
        /// </summary>
        public enum SpecialEndianTypes
        {
            NONE,
            BADC,
            CDAB,
            DCBA,
            GHEFCDAB,
            BADCFEHG,
        }

        /// <summary>
        /// 上传数据的内容: 原始字节或数值
        /// </summary>
        public enum DataContentTypes
        {
            Bytes,
            Value,
        }

        /// <summary>
        /// Enum.GetValues returns members ordered by value, which is declaration order here.
        /// </summary>
        public static readonly ProtocolTypes[] DefaultProtocolTypes = (ProtocolTypes[])Enum.GetValues(typeof(ProtocolTypes));
        public static readonly CommTypes[] DefaultCommTypes = (CommTypes[])Enum.GetValues(typeof(CommTypes));
        public static readonly Types[] DefaultTypes = (Types[])Enum.GetValues(typeof(Types));
        public static readonly LogicTypes[] DefaultLogicTypes = (LogicTypes[])Enum.GetValues(typeof(LogicTypes));
        public static readonly EndianTypes[] DefaultEndianTypes = (EndianTypes[])Enum.GetValues(typeof(EndianTypes));
        public static readonly DataTypes[] DefaultDataTypes = (DataTypes[])Enum.GetValues(typeof(DataTypes));
        /// <summary>
        /// 64位数据可用的字节交换
        /// </summary>
        public static readonly SpecialEndianTypes[] DefaultSpecialEndianTypes64 = (SpecialEndianTypes[])Enum.GetValues(typeof(SpecialEndianTypes));

        public static readonly CrcTypes[] DefaultCrcTypes = (CrcTypes[])Enum.GetValues(typeof(CrcTypes));
        public static readonly WriteTypes[] DefaultWriteTypes = (WriteTypes[])Enum.GetValues(typeof(WriteTypes));

        /// <summary>
        /// For a CrcTypes argument this overload wins over Text(Enum) because it is more specific;
        /// both give the member name.
        /// </summary>
        public static string Text(CrcTypes t)
        {
            return t.ToString();
        }

        public static string Text(WriteTypes t)
        {
            // Any value other than DateAppend gives the Cover text.
            return t == WriteTypes.DateAppend ? Resource.Resource.Append : Resource.Resource.Cover;
        }

        public static string Text(Enum t)
        {
            return t.ToString();
        }

        public static string TipText(LogicTypes t)
        {
            // SEVERITY gets its own tip; ACCUMULATE and any other value get the accumulate tip.
            return t == LogicTypes.SEVERITY ? Resource.Resource.AdapterLogicSeverityTip : Resource.Resource.AdapterLogicAccumulateTip;
        }

        public static bool IsFloat(DataTypes t)
        {
            return t == DataTypes.FLOAT || t == DataTypes.DOUBLE;
        }

        public static bool IsInteger(DataTypes t)
        {
            // Defined as the complement of IsFloat, so any new floating type must be added to
            // IsFloat.
            return !IsFloat(t);
        }

        /// <summary>
        /// 数据的字节数
        /// </summary>
        public static int ByteLen(DataTypes t)
        {
            // Example: FLOAT gives 4, INT16 gives 2.
            switch (t)
            {
                case DataTypes.UINT8: case DataTypes.INT8: return 1;
                case DataTypes.UINT16: case DataTypes.INT16: return 2;
                case DataTypes.UINT32: case DataTypes.INT32: case DataTypes.FLOAT: return 4;
                // Covers UINT64, INT64, DOUBLE and any value outside the enum.
                default: return 8;
            }
        }

        private static T Parse<T>(string text, T def) where T : struct
        {
            T t;
            // Enum.TryParse is case-sensitive and also takes numeric text; null, empty or unknown
            // text gives def.
            return Enum.TryParse(text, out t) ? t : def;
        }

        public static ProtocolTypes GetProtocolTypes(string text) { return Parse(text, ProtocolTypes.MODBUS_TCP); }
        public static CommTypes GetCommTypes(string text) { return Parse(text, CommTypes.TCP); }
        public static Types GetTypes(string text) { return Parse(text, Types.Client); }
        public static LogicTypes GetLogicTypes(string text) { return Parse(text, LogicTypes.SEVERITY); }
        public static EndianTypes GetEndianTypes(string text) { return Parse(text, EndianTypes.BigEndian); }
        public static DataTypes GetDataTypes(string text) { return Parse(text, DataTypes.UINT8); }
        public static SpecialEndianTypes GetSpecialEndianTypes(string text) { return Parse(text, SpecialEndianTypes.NONE); }

        public static CrcTypes GetCrcTypes(string text)
        {
            CrcTypes t;
            // Same fallback rule as Parse, with CRC16_MODBUS as the default.
            return Enum.TryParse(text, out t) ? t : CrcTypes.CRC16_MODBUS;
        }

        public static WriteTypes GetWriteTypes(string text)
        {
            // Matches the resource text of the current culture; any other string, the enum name
            // included, gives DateCover.
            return text == Text(WriteTypes.DateAppend) ? WriteTypes.DateAppend : WriteTypes.DateCover;
        }
    }
}
