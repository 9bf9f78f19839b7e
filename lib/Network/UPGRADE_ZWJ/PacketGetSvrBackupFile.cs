/*
 * Request for one segment of a backup file held on the server, under GET_SVR_FILE. DataType picks
 * the kind of content, and Offset marks where the wanted data starts in FileName.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 从服务器取备份文件的一段
    /// </summary>
    public class PacketGetSvrBackupFile : Packet
    {
        public PacketGetSvrBackupFile(byte devType) : base(CmdDefine.GET_SVR_FILE, devType)
        {
        }

        public CmdDefine.DATA_TYPE DataType { get; set; }
        public byte[] Guid { get; set; }
        public uint Offset { get; set; }
        public uint FileLen { get; set; }
        public byte[] FileName { get; set; }
    }
}
