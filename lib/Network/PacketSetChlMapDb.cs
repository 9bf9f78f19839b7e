namespace Network
{
    /// <summary>
    /// 把通道映射写入服务器数据库
    /// </summary>
    public class PacketSetChlMapDb : Packet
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
