/*
 * Request for the device's backup file names under GET_ZWJ_FILE_INFO; the reply uses the same code
 * and returns the names page by page.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 获取中位机备份文件的名称
    /// </summary>
    public class PacketGetBackupFileName : Packet
    {
        public PacketGetBackupFileName(byte devType) : base(CmdDefine.GET_ZWJ_FILE_INFO, devType)
        {
        }

        public byte[] Guid { get; set; }
        public byte FileType { get; set; }
        public uint GottonFileInfoNum { get; set; }
        public byte UnitID { get; set; }
        public byte ChlID { get; set; }
    }
}
