/*
 * Holds the record data-type codes and the NDC version list. IsPlus relies on numeric order: any
 * version at 100 or above counts as plus, while the values 0 to 6 do not.
 */
namespace Common.Ndc
{
    public class NdcDefine
    {
        public enum NDC_DATA_TYPE
        {
            NDC_DATA_INVALID = 0,
            NDC_DATA_FLOAT,
            NDC_DATA_INT
        }

        /// <summary>
        /// NDC 文件版本, 按先后排列; NdcVerPlus 及以后为 plus 设备的文件
        /// </summary>
        public enum NdcVer
        {
            NdcVerInvalid = 0,
            NdcVerV3_7_0,
            NdcVerV3_7_1,
            Ver_28_VS_1_00_09,
            Ver_9_VS_1_01_00,
            NdcVerLastest,
            LastestPulse,
            NdcVerPlus = 100,
        }

        public static bool IsPlus(NdcVer ver)
        {
            return ver >= NdcVer.NdcVerPlus;
        }
    }
}
