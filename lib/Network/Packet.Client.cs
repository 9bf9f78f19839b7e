/*
 * Holds the command word, device type and device number that every command packet carries. The
 * two-argument constructor leaves DevID at 0.
 */
namespace Network
{
    /// <summary>
    /// 发给服务器的命令包: 包内字段由Client/UpgradeZwjClient按NetCodec整体发送
    /// </summary>
    public partial class Packet
    {
        /// <summary>
        /// 命令字
        /// </summary>
        public ushort Cmd { get; set; }
        public byte DevType { get; set; }
        public ushort DevID { get; set; }

        public Packet()
        {
        }

        public Packet(ushort cmd, byte devType)
        {
            Cmd = cmd;
            DevType = devType;
        }
    }
}
