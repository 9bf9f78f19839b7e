/*
 * Carries channel mappings to be sent to a device, tagged with a Guid byte array; the nested
 * ChlMap reuses the four fields of the delete packet's mapping unchanged.
 */
using System.Collections.Generic;

namespace Network
{
    /// <summary>
    /// 把通道映射发给设备(4X中位机)
    /// </summary>
    public class PacketSendChlMap70 : Packet
    {
        /// <summary>
        /// 一条通道映射, 字段同PacketDelChlMap.ChlMap
        /// </summary>
        public class ChlMap : PacketDelChlMap.ChlMap
        {
        }

        public byte[] Guid { get; set; }
        public List<ChlMap> ListMap { get; set; } = new List<ChlMap>();
    }
}
