namespace Common
{
    /// <summary>
    /// 服务器下的一台设备(中位机), 由Network.Client按服务器的设备列表维护
    /// </summary>
    public partial class Device
    {
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        public bool IsOnline { get; set; }
        /// <summary>
        /// 中位机软件版本
        /// </summary>
        public string ZwjVer { get; set; }
        /// <summary>
        /// 中位机GUID(16进制串)
        /// </summary>
        public string ZwjGuid { get; set; }
        public bool EnableNegativeRange { get; set; }
        public bool EnableUpgradeSmbus { get; set; }
        /// <summary>
        /// Plus设备上报的设备信息
        /// </summary>
        public BTSPLUS.TRespGetDeviceInfo DevInfoPlus { get; set; }
    }
}
