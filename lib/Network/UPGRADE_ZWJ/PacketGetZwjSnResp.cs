/*
 * Reply to GET_ZWJ_SN that holds the device serial number as raw bytes.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 中位机序列号
    /// </summary>
    public class PacketGetZwjSnResp : PacketResp
    {
        public PacketGetZwjSnResp(byte devType) : base(CmdDefine.GET_ZWJ_SN, devType)
        {
        }

        public byte[] SN { get; set; }
    }
}
