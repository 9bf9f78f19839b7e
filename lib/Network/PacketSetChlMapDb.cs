namespace Network
{
    /// <summary>
    /// 把通道映射写入服务器数据库
    /// </summary>
    public class PacketSetChlMapDb : Packet
    {
        /// <summary>
        /// 一条通道映射, 字段同PacketDelChlMap.ChlMap
        /// </summary>
        public class ChlMap : PacketDelChlMap.ChlMap
        {
        }
    }
}
