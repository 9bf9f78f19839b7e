/*
 * Holds how one kind of external adapter data is written: write mode, byte order, data type, an
 * optional byte swap, and integer and decimal length texts. CheckDataType checks the swap against
 * the data type's byte length. Equals and GetHashCode compare two formats by their settings.
 */
namespace Common
{
    /// <summary>
    /// 外部适配器数据的格式: 写入方式, 字节序, 数据类型, 特定字节交换, 整数与小数的长度(文字)
    /// </summary>
    public class InsertDataFormat
    {
        public AdapterEnum.DataContentTypes DataContentType;
        public AdapterEnum.WriteTypes WriteType = AdapterEnum.WriteTypes.DateCover;
        public AdapterEnum.EndianTypes EndianType = AdapterEnum.EndianTypes.BigEndian;
        public AdapterEnum.DataTypes DataType = AdapterEnum.DataTypes.UINT8;
        public AdapterEnum.SpecialEndianTypes SpecifyParseType = AdapterEnum.SpecialEndianTypes.NONE;
        public string IntegerLen = "";
        public string DecimalLen = "";

        public InsertDataFormat(AdapterEnum.DataContentTypes contentType)
        {
            DataContentType = contentType;
        }

        /// <summary>
        /// 特定字节交换须与数据长度相符: 16位的交换(BADC)要至少4字节, 32位的(CDAB, DCBA)要4字节以上, 64位的只用于8字节
        /// </summary>
        public bool CheckDataType(out string strErr)
        {
            strErr = string.Empty;
            // The byte length comes from AdapterEnum.ByteLen. Any swap not named in the switch
            // falls into the default case and needs at least 4 bytes, so a new swap type follows
            // that rule unless it gets its own case.
            int len = AdapterEnum.ByteLen(DataType);
            bool ok;
            switch (SpecifyParseType)
            {
                case AdapterEnum.SpecialEndianTypes.NONE:
                    ok = true;
                    break;
                case AdapterEnum.SpecialEndianTypes.GHEFCDAB:
                case AdapterEnum.SpecialEndianTypes.BADCFEHG:
                    ok = len == 8;
                    break;
                default:
                    ok = len >= 4;
                    break;
            }
            if (!ok)
            {
                // Fills Resource1.invalid with the swap text and the data type text; on success
                // strErr stays empty.
                strErr = string.Format(Common.Resource.Resource1.invalid, AdapterEnum.Text(SpecifyParseType) + " " + AdapterEnum.Text(DataType));
            }
            return ok;
        }

        public override bool Equals(object obj)
        {
            InsertDataFormat other = obj as InsertDataFormat;
            return other != null && other.DataContentType == DataContentType && other.WriteType == WriteType && other.EndianType == EndianType
                && other.DataType == DataType && other.SpecifyParseType == SpecifyParseType && other.IntegerLen == IntegerLen && other.DecimalLen == DecimalLen;
        }

        public override int GetHashCode()
        {
            // Uses only DataType and EndianType. Formats that Equals calls equal always share
            // these two fields, so they always get equal hash codes.
            return (int)DataType ^ ((int)EndianType << 8);
        }
    }
}
