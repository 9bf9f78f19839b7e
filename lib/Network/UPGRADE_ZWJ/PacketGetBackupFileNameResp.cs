/*
 * One page of the device's backup file names under GET_ZWJ_FILE_INFO. Each FileInfo gives a raw
 * byte name and its length, TotalFileInfoNum gives the full count, and the server-side reply
 * reuses FileInfo.
 */
using System.Collections.Generic;
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 中位机备份文件的名称(分页)
    /// </summary>
    public class PacketGetBackupFileNameResp : PacketResp
    {
        public class FileInfo
        {
            public byte[] FileName { get; set; }
            public uint FileLen { get; set; }
        }

        public PacketGetBackupFileNameResp(byte devType) : base(CmdDefine.GET_ZWJ_FILE_INFO, devType)
        {
        }

        public uint TotalFileInfoNum { get; set; }
        public List<FileInfo> ListFileInfo { get; set; } = new List<FileInfo>();
    }
}
