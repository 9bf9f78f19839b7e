/*
 * Describes one register value: its name, unit, read/write mode, factor, offset and the custom
 * variables it belongs to. It also lists the data formats a value can use. Helpers turn formats
 * into text and back, and give the fixed length of the float and double formats.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 寄存器（按位取值的数据项）及其数据格式
    /// </summary>
    public class BitRegister
    {
        public string Name = "";
        public string Unit = "";
        public SMBUS.RwType Rw = SMBUS.RwType.Read;
        public double dFactor = 1;
        public double dOffset;
        /// <summary>
        /// 归入的自定义变量
        /// </summary>
        public List<string> ListCustomVar = new List<string>();

        public BitRegister Clone()
        {
            // A new list follows the memberwise copy, so the copy's custom variables can change
            // without affecting the original.
            BitRegister reg = (BitRegister)MemberwiseClone();
            reg.ListCustomVar = new List<string>(ListCustomVar);
            return reg;
        }

        public enum FormatType
        {
            unsigned_type,
            signed_type,
            bcd_type,
            ascii_type,
            hex_type,
            bit_type,
            float_type,
            double_type,
        }

        /// <summary>
        /// RS485 信号可选的数据格式
        /// </summary>
        public static readonly FormatType[] Rs485FormatType = (FormatType[])Enum.GetValues(typeof(FormatType));

        public static string FormatToStr(FormatType t)
        {
            switch (t)
            {
                case FormatType.unsigned_type: return "Unsigned";
                case FormatType.signed_type: return "Signed";
                case FormatType.float_type: return "Float";
                case FormatType.double_type: return "Double";
                case FormatType.bcd_type: return "BCD";
                case FormatType.ascii_type: return "ASCII";
                case FormatType.hex_type: return "Hex";
                // bit_type, and any value outside the enum, read "Bit".
                default: return "Bit";
            }
        }

        /// <summary>
        /// 定长的数据格式(浮点)在报文数据类型下的长度: ASCII 为字符数, Hex 为位数
        /// </summary>
        public static bool GetLength(DBC.SignalDataType dataType, FormatType format, out int len)
        {
            len = 0;
            if (format == FormatType.float_type)
            {
                // float is 8 characters when the message data type is ASCII and 32 bits otherwise;
                // double is 16 or 64.
                len = dataType == DBC.SignalDataType.ASCII ? 8 : 32;
            }
            else if (format == FormatType.double_type)
            {
                len = dataType == DBC.SignalDataType.ASCII ? 16 : 64;
            }
            // Other formats have no fixed length: len stays 0 and the method returns false.
            return len > 0;
        }

        /// <summary>
        /// Reverse of the text lookup; text that matches no format, including text with different
        /// case, gives unsigned_type.
        /// </summary>
        public static FormatType FormatToStr(string str)
        {
            foreach (FormatType t in Rs485FormatType)
            {
                if (FormatToStr(t) == str)
                {
                    return t;
                }
            }
            return FormatType.unsigned_type;
        }
    }
}
