/*
 * Server reply with the test numbers for channels of one unit; each ChlTestID pairs a byte channel
 * ID with a 32-bit test ID.
 */
namespace Network
{
    /// <summary>
    /// 启动后服务器发回的各通道测试号(同一单元)
    /// </summary>
    public class PacketSendTestIDResp : PacketResp
    {
        /// <summary>
        /// 一个通道与其测试号
        /// </summary>
        public class ChlTestID
        {
            public byte ChlID { get; set; }
            public uint TestID { get; set; }
        }
    }
}
