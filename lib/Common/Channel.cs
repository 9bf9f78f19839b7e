namespace Common
{
    /// <summary>
    /// 设备下的一个通道, 由Network.Client按服务器的通道列表维护
    /// </summary>
    public partial class Channel
    {
        public string SvrIP { get; set; }
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        public byte UnitID { get; set; }
        public byte ChlID { get; set; }
        /// <summary>
        /// 所在下位机号
        /// </summary>
        public int XwjID { get; set; }
        /// <summary>
        /// 辅助通道所在下位机号
        /// </summary>
        public int AuxXwjID { get; set; }
        public bool IsOnline { get; set; }
        public bool IsRunning { get; set; }
        public uint TestID { get; set; }
        public string Remark { get; set; }
        public string Barcode { get; set; }
    }
}
