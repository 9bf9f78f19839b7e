/*
 * Request under SET_CHL_MOVE that moves channels after an upgrade. Each MoveChlInfo pairs a source
 * channel, with its test and sequence IDs, with a target channel and its new test ID.
 */
using System.Collections.Generic;
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 升级后迁移通道(每包最多50个通道)
    /// </summary>
    public class PacketSetChlMove : Packet
    {
        public class MoveChlInfo
        {
            public byte MoveFromDevType { get; set; }
            public byte MoveFromDevID { get; set; }
            public byte MoveFromUnitID { get; set; }
            public byte MoveFromChlID { get; set; }
            public uint MoveFromTestID { get; set; }
            public uint MoveFromSeqID { get; set; }
            public byte MoveToDevType { get; set; }
            public byte MoveToDevID { get; set; }
            public byte MoveToUnitID { get; set; }
            public byte MoveToChlID { get; set; }
            public uint MoveToTestID { get; set; }
        }

        public PacketSetChlMove(byte devType) : base(CmdDefine.SET_CHL_MOVE, devType)
        {
        }

        /// <summary>
        /// Index and ChlEndFlag are carried beside the list as plain values and are set by whoever
        /// builds the packet.
        /// </summary>
        public int Index { get; set; }
        public byte ChlEndFlag { get; set; }
        /// <summary>
        /// Nothing here caps the list at the 50 channels the class summary allows, so that limit
        /// rests with whoever fills it.
        /// </summary>
        public List<MoveChlInfo> ListMoveChlInfo { get; set; } = new List<MoveChlInfo>();
    }
}
