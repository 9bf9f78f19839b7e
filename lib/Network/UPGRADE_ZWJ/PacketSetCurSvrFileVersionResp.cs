/*
 * Reply to SET_CUR_SVR_FILE_VERSION with no fields beyond the inherited Result, where zero means
 * success.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 设置要恢复的备份版本的回应
    /// </summary>
    public class PacketSetCurSvrFileVersionResp : PacketResp
    {
        public PacketSetCurSvrFileVersionResp(byte devType) : base(CmdDefine.SET_CUR_SVR_FILE_VERSION, devType)
        {
        }
    }
}
