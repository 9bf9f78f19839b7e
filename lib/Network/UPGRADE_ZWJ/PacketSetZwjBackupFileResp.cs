/*
 * Reply to SET_ZWJ_FILE that states an end flag, an offset and a data length for the segment it
 * answers.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 写回备份文件的回应
    /// </summary>
    public class PacketSetZwjBackupFileResp : PacketResp
    {
        public PacketSetZwjBackupFileResp(byte devType) : base(CmdDefine.SET_ZWJ_FILE, devType)
        {
        }

        public CmdDefine.END_FLAG FileEndFlag { get; set; }
        public uint Offset { get; set; }
        public uint FileDataLen { get; set; }
    }
}
