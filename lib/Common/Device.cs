/*
 * Describes one device (a middle unit) under a server: its type and ID, addresses, online flag,
 * version and GUID, capability flags and status. Nested classes hold fan-pan states, CPU, memory
 * and disk figures and per-lower-unit info. Their collections and status objects start non-null,
 * so readers can iterate them without checks. DevType and DevID are the inputs of DevUid in the
 * Upgrade part of this class.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 服务器下的一台设备(中位机), 由Network.Client按服务器的设备列表维护
    /// </summary>
    public partial class Device : ZwjItem
    {
        /// <summary>
        /// 温箱/风扇柜的状态: 各风扇盘的状态(1正常, 2异常)
        /// </summary>
        public class PlcStatus
        {
            public List<int> PanStatuss { get; set; } = new List<int>();
        }

        /// <summary>
        /// 中位机的CPU、内存、磁盘状态
        /// </summary>
        public class ZwjStatus
        {
            public class CpuInfo
            {
                public double Rate { get; set; }
            }

            public class MemoryInfo
            {
                public ulong Total { get; set; }
                public ulong Free { get; set; }

                public override string ToString()
                {
                    // Free comes before total; Free 2048 and Total 8192 print "2048/8192".
                    return string.Format("{0}/{1}", Free, Total);
                }
            }

            public class DiskInfo
            {
                public string Name { get; set; }
                public ulong Total { get; set; }
                public ulong Free { get; set; }

                public override string ToString()
                {
                    // Prints name, then free over total, such as "C: 100/500".
                    return string.Format("{0} {1}/{2}", Name, Free, Total);
                }
            }

            public CpuInfo CpuInfoo { get; set; } = new CpuInfo();
            public MemoryInfo MemoryInfoo { get; set; } = new MemoryInfo();
            public List<DiskInfo> ListDiskInfo { get; set; } = new List<DiskInfo>();
        }

        /// <summary>
        /// 一个下位机的信息
        /// </summary>
        public class XwjInfo
        {
            public string Guid { get; set; }
            public string Ver { get; set; }
            /// <summary>
            /// 辅板的功能位
            /// </summary>
            public uint XwjFunction { get; set; }
        }

        /// <summary>
        /// Changing DevType or DevID changes DevUid, which is computed from them on every read.
        /// </summary>
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        /// <summary>
        /// 9系列设备的唯一号
        /// </summary>
        /// <summary>
        /// 所在服务器与设备(中位机)的IP
        /// </summary>
        public string SvrIP { get; set; }
        public string IP { get; set; }
        /// <summary>
        /// Both status objects are created with the device, so a new Device reports no pan states,
        /// a zero CPU rate and zero memory until they are updated.
        /// </summary>
        public PlcStatus PlcWholeStatus { get; set; } = new PlcStatus();
        public ZwjStatus ZwjStatuss { get; set; } = new ZwjStatus();
        /// <summary>
        /// 9系列设备的各台中位机
        /// </summary>
        public List<ZwjItem> ListZwj { get; set; } = new List<ZwjItem>();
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
