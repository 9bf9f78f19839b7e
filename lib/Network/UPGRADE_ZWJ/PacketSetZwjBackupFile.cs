/*
 * Request under SET_ZWJ_FILE that writes one segment of a backup file back to the device, with
 * FileEndFlag marking whether more segments follow.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 把备份文件的一段写回中位机
    /// </summary>
    public class PacketSetZwjBackupFile : Packet
    {
        public PacketSetZwjBackupFile(byte devType) : base(CmdDefine.SET_ZWJ_FILE, devType)
        {
        }

        public byte[] Guid { get; set; }
        public CmdDefine.END_FLAG FileEndFlag { get; set; }
        public uint Offset { get; set; }
        public byte[] FileName { get; set; }
        /// <summary>
        /// Defaults to an empty array, so a packet sent without data still has a non-null payload.
        /// </summary>
        public byte[] FileData { get; set; } = new byte[0];
    }
}
