using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 服务器下的一台设备(中位机), 由Network.Client按服务器的设备列表维护
    /// </summary>
    public partial class Device
    {
        /// <summary>
        /// 一个下位机的信息
        /// </summary>
        public class XwjInfo
        {
            public string Guid { get; set; }
            public string Ver { get; set; }
        }

        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        /// <summary>
        /// 9系列设备的唯一号
        /// </summary>
        public uint Nuid { get; set; }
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
        /// 设备支持预约暂停(空闲计时)
        /// </summary>
        public bool EnableFreeTime { get; set; }
        /// <summary>
        /// 设备的循环内阻可只设单个参数(压差、主辅压差可空)
        /// </summary>
        public bool EnalbeCycleIRSingleParam { get; set; }
        /// <summary>
        /// Plus设备上报的设备信息
        /// </summary>
        public BTSPLUS.TRespGetDeviceInfo DevInfoPlus { get; set; }
        /// <summary>
        /// 各下位机的信息, 键为下位机号(板号+1)
        /// </summary>
        public Dictionary<int, XwjInfo> DicXwjInfo { get; set; } = new Dictionary<int, XwjInfo>();
    }
}
