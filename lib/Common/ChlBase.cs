/*
 * Carries one channel's mapping (ChlType, RealChlID) and its address (DevType, DevID, UnitID,
 * ChlID) as plain settable properties; ToString prints only the address part.
 */
namespace Common
{
    /// <summary>
    /// 通道映射中的一个通道: 类型与实际通道号; 通知等只需通道地址时也用它: 设备类型、设备号、单元号、通道号
    /// </summary>
    public class ChlBase
    {
        public ChlType.type ChlType { get; set; }
        public int RealChlID { get; set; }
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        public byte UnitID { get; set; }
        public int ChlID { get; set; }

        /// <summary>
        /// 设备类型:设备号-单元号-通道号
        /// </summary>
        public override string ToString()
        {
            // With DevID 3, UnitID 1 and ChlID 8 this gives the DevType text followed by ":3-1-8".
            return string.Format("{0}:{1}-{2}-{3}", DevType, DevID, UnitID, ChlID);
        }
    }
}
