namespace Network
{
    /// <summary>
    /// 校准命令的回应: 读采样时 Value 为通道当前的码值
    /// </summary>
    public class PacketCaliResp : PacketResp
    {
        public byte ChlID { get; set; }
        public uint Value { get; set; }
    }
}
