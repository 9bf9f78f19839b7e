/*
 * Base for server replies to command packets, where Result carries the outcome and zero means
 * success.
 */
namespace Network
{
    /// <summary>
    /// 服务器对命令包的回应, Result为0表示成功
    /// </summary>
    public class PacketResp : Packet
    {
        public uint Result { get; set; }

        public PacketResp()
        {
        }

        public PacketResp(ushort cmd, byte devType) : base(cmd, devType)
        {
        }
    }
}
