/*
 * Reply to SET_DEV_INFO that adds MaxTestID, a 32-bit test number, to the inherited Result.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 设置设备信息的回应
    /// </summary>
    public class PacketSetDevInfoResp : PacketResp
    {
        public PacketSetDevInfoResp(byte devType) : base(CmdDefine.SET_DEV_INFO, devType)
        {
        }

        public uint MaxTestID { get; set; }
    }
}
