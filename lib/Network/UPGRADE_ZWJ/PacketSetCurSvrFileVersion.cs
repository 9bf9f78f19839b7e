/*
 * Request under SET_CUR_SVR_FILE_VERSION that picks which server backup version to restore, with
 * the version given as raw bytes.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 设置要恢复的备份版本
    /// </summary>
    public class PacketSetCurSvrFileVersion : Packet
    {
        public PacketSetCurSvrFileVersion(byte devType) : base(CmdDefine.SET_CUR_SVR_FILE_VERSION, devType)
        {
        }

        public byte[] FileVersion { get; set; }
    }
}
