/*
 * Reply to GET_ZWJ_FILE with one segment of a device backup file; unlike the server reply, it also
 * states FileDataLen beside the data bytes.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 中位机备份文件的一段
    /// </summary>
    public class PacketGetZwjBackupFileResp : PacketResp
    {
        public PacketGetZwjBackupFileResp(byte devType) : base(CmdDefine.GET_ZWJ_FILE, devType)
        {
        }

        public CmdDefine.DATA_TYPE DataType { get; set; }
        public uint Offset { get; set; }
        public uint FileDataLen { get; set; }
        public byte[] FileData { get; set; }
    }
}
