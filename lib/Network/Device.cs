namespace Network
{
    /// <summary>
    /// 服务器下的一台设备
    /// </summary>
    public class Device
    {
        public Common.DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
    }
}
