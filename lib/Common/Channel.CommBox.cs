namespace Common
{
    public partial class Channel
    {
        /// <summary>
        /// 通道接的通讯盒 IP, 空为未接
        /// </summary>
        public string CommBoxIP { get; set; } = string.Empty;
        /// <summary>
        /// 映射到通讯盒的 CAN 口(1~4), 0 为未映射
        /// </summary>
        public byte CommBoxCan { get; set; }
        /// <summary>
        /// 映射到通讯盒的 RS485 口(1~4), 0 为未映射
        /// </summary>
        public byte CommBoxRs485 { get; set; }
    }
}
