/*
 * One page of the server's backup file names under GET_SVR_FILE_INFO. It reuses the device reply's
 * FileInfo, so both lists share one shape, and TotalFileInfoNum gives the full count.
 */
using System.Collections.Generic;
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 服务器上备份文件的名称(分页)
    /// </summary>
    public class PacketGetSvrBackupFileNameResp : PacketResp
    {
        public PacketGetSvrBackupFileNameResp(byte devType) : base(CmdDefine.GET_SVR_FILE_INFO, devType)
        {
        }

        public uint TotalFileInfoNum { get; set; }
        public List<PacketGetBackupFileNameResp.FileInfo> ListFileInfo { get; set; } = new List<PacketGetBackupFileNameResp.FileInfo>();
    }
}
