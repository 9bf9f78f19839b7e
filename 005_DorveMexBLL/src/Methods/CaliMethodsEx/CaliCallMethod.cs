using Common.Cail;

namespace DorveMex.Methods.CaliMethodsEx
{
    /// <summary>
    /// 校准提示文本
    /// </summary>
    public class CaliCallMethod
    {
        /// <summary>
        /// 通道、校准类型和量程, 如 "127.0.0.1-1-2 充电电压 量程1"
        /// </summary>
        public static string EquiCaliPrint(CaliChannel caliChl, byte byCaliType, byte nRangeIndex)
        {
            return string.Format("{0} {1} 量程{2}", caliChl, CaliType.Text(CaliType.GetType(byCaliType)), nRangeIndex + 1);
        }
    }
}
