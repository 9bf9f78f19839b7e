/*
 * Request for one segment of a device backup file under GET_ZWJ_FILE. It has the same fields as
 * the server-side request: data type, Guid, offset, length and byte file name.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 从中位机取备份文件的一段
    /// </summary>
    public class PacketGetZwjBackupFile : Packet
    {
        public PacketGetZwjBackupFile(byte devType) : base(CmdDefine.GET_ZWJ_FILE, devType)
        {
        }

        public CmdDefine.DATA_TYPE DataType { get; set; }
        public byte[] Guid { get; set; }
        public uint Offset { get; set; }
        public uint FileLen { get; set; }
        public byte[] FileName { get; set; }
    }
}
