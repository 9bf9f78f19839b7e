using Common;

namespace Network
{
    /// <summary>
    /// 选择历史接续成功(HIS_CONTINUE): 接续到的通道(UnitID, ChlID)和历史测试所在的原通道与测试号
    /// </summary>
    public class NetEventHisContinue : NetEvent
    {
        public int ChlID { get; set; }
        public byte MoveFromDevType { get; set; }
        public DevType.type MoveFromDevTypee { get { return (DevType.type)MoveFromDevType; } }
        public ushort MoveFromDevID { get; set; }
        public byte MoveFromUnitID { get; set; }
        public int MoveFromChlID { get; set; }
        public uint HisTestID { get; set; }
    }
}
