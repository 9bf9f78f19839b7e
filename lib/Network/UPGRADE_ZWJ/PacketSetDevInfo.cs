/*
 * Request under SET_DEV_INFO that sends device info for before or after an upgrade, with IsNewDev
 * marking which.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 设置升级前后中位机的设备信息
    /// </summary>
    public class PacketSetDevInfo : Packet
    {
        public PacketSetDevInfo(byte devType) : base(CmdDefine.SET_DEV_INFO, devType)
        {
        }

        public bool IsNewDev { get; set; }
    }
}
