/*
 * Holds the packet type for deleting a device's channel mappings, with a nested record of four
 * byte-wide mapping fields.
 */
namespace Network
{
    /// <summary>
    /// 删除数据库中设备的通道映射
    /// </summary>
    public class PacketDelChlMap : Packet
    {
        public class ChlMap
        {
            public byte UnitIDMap { get; set; }
            public byte ChlIDMap { get; set; }
            public byte AuxChlIDMap { get; set; }
            public byte RealChlID { get; set; }
        }
    }
}
