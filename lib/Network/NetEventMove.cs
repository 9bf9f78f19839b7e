/*
 * Extends an event with the channel number after a move and the full channel key before it.
 * MoveFromDevTypee reads MoveFromDevType as DevType.type.
 */
using Common;

namespace Network
{
    /// <summary>
    /// 迁移成功: 迁移前的通道(MoveFrom*)与迁移后的通道(DevType, DevID, UnitID, ChlID)
    /// </summary>
    public class NetEventMove : NetEvent
    {
        public int ChlID { get; set; }
        public byte MoveFromDevType { get; set; }
        public DevType.type MoveFromDevTypee { get { return (DevType.type)MoveFromDevType; } }
        public ushort MoveFromDevID { get; set; }
        public byte MoveFromUnitID { get; set; }
        public int MoveFromChlID { get; set; }
    }
}
