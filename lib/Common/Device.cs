namespace Common
{
    /// <summary>
    /// 服务器下的一台设备(中位机)
    /// </summary>
    public partial class Device
    {
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
    }
}
