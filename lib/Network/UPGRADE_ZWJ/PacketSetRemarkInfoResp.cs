/*
 * Reply to SET_RMK_INFO, carrying only the inherited Result.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 设置备注的回应
    /// </summary>
    public class PacketSetRemarkInfoResp : PacketResp
    {
        public PacketSetRemarkInfoResp(byte devType) : base(CmdDefine.SET_RMK_INFO, devType)
        {
        }
    }
}
