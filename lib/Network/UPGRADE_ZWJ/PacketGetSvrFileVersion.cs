/*
 * Request for the backup versions the server keeps, under GET_SVR_FILE_VERSION, carrying only
 * GottonVersionNum.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 获取服务器保存的备份版本
    /// </summary>
    public class PacketGetSvrFileVersion : Packet
    {
        public PacketGetSvrFileVersion(byte devType) : base(CmdDefine.GET_SVR_FILE_VERSION, devType)
        {
        }

        public uint GottonVersionNum { get; set; }
    }
}
