/*
 * Packs four fields into one long so that a single dictionary key can name an auxiliary data file,
 * and unpacks them again. Each field is masked, so a value wider than its slot loses high bits;
 * for example, aux ID 0x10001 is stored as 1.
 */
namespace Common.Ndc
{
    /// <summary>
    /// 辅助通道键: 低16位通道号, 再8位类型, 再16位类型内序号, 再8位数据类型
    /// </summary>
    public class AuxKey
    {
        public static long GetKey(int auxID, int auxType, int typeID, NdcDefine.NDC_DATA_TYPE dataType)
        {
            // Example: GetKey(3, 2, 1, NDC_DATA_FLOAT) is 3 + (2 << 16) + (1 << 24) + (1L << 40),
            // which equals 1099528536067.
            return (auxID & 0xFFFFL) | ((auxType & 0xFFL) << 16) | ((typeID & 0xFFFFL) << 24) | (((long)dataType & 0xFFL) << 40);
        }

        public static int GetAuxID(long key)
        {
            return (int)(key & 0xFFFF);
        }

        public static int GetAuxType(long key)
        {
            return (int)((key >> 16) & 0xFF);
        }

        public static int GetAuxTypeID(long key)
        {
            return (int)((key >> 24) & 0xFFFF);
        }

        public static NdcDefine.NDC_DATA_TYPE GetNdcDataType(long key)
        {
            return (NdcDefine.NDC_DATA_TYPE)((key >> 40) & 0xFF);
        }
    }
}
