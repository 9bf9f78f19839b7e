/*
 * Request under SET_RMK_INFO that sets the device's remark, given as raw bytes.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 设置中位机备注
    /// </summary>
    public class PacketSetRemarkInfo : Packet
    {
        public PacketSetRemarkInfo(byte devType) : base(CmdDefine.SET_RMK_INFO, devType)
        {
        }

        public byte[] Remark { get; set; }
    }
}
