/*
 * Reply to GET_SVR_FILE with one segment of a server backup file: its data type, the offset it
 * starts at and its bytes.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 服务器上备份文件的一段
    /// </summary>
    public class PacketGetSvrBackupFileResp : PacketResp
    {
        public PacketGetSvrBackupFileResp(byte devType) : base(CmdDefine.GET_SVR_FILE, devType)
        {
        }

        public CmdDefine.DATA_TYPE DataType { get; set; }
        public uint Offset { get; set; }
        public byte[] FileData { get; set; }
    }
}
