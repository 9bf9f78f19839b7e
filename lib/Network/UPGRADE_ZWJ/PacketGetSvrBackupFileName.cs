/*
 * Request for the server's backup file names under GET_SVR_FILE_INFO, carrying only
 * GottonFileNameNum.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 获取服务器上备份文件的名称
    /// </summary>
    public class PacketGetSvrBackupFileName : Packet
    {
        public PacketGetSvrBackupFileName(byte devType) : base(CmdDefine.GET_SVR_FILE_INFO, devType)
        {
        }

        public uint GottonFileNameNum { get; set; }
    }
}
