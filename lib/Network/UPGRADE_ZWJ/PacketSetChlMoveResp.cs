/*
 * Reply to SET_CHL_MOVE; only the inherited Result tells whether the move succeeded.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 迁移通道的回应
    /// </summary>
    public class PacketSetChlMoveResp : PacketResp
    {
        public PacketSetChlMoveResp(byte devType) : base(CmdDefine.SET_CHL_MOVE, devType)
        {
        }
    }
}
