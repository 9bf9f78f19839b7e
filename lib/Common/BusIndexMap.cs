/*
 * Maps one channel, given by device uid, its numbers and its display numbers, to the device buses
 * it uses: CAN bus indexes, message channels and RS485 bus indexes. Each list starts empty.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 通道与设备总线的映射: CAN 总线序号、报文通道、RS485 总线序号
    /// </summary>
    public class BusIndexMap
    {
        public uint DevUid { get; set; }

        public ushort DevID { get; set; }

        public byte UnitID { get; set; }

        public int ChlID { get; set; }

        public int UnitIDDisplay { get; set; }

        public int ChlIDDisplay { get; set; }

        public List<byte> ListCanBusIndex { get; set; } = new List<byte>();

        public List<byte> ListMsgChl { get; set; } = new List<byte>();

        public List<byte> ListRs485BusIndex { get; set; } = new List<byte>();
    }
}
