using System.Collections.Generic;

namespace Network
{
    /// <summary>
    /// 把通道映射发给设备(4X中位机)
    /// </summary>
    public class PacketSendChlMap70 : Packet
    {
        public class ChlMap
        {
            public byte UnitIDMap { get; set; }
            public byte ChlIDMap { get; set; }
            public byte AuxChlIDMap { get; set; }
            public byte RealChlID { get; set; }
        }

        public byte[] Guid { get; set; }
        public List<ChlMap> ListMap { get; set; } = new List<ChlMap>();
    }
}
