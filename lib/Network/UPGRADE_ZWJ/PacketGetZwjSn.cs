/*
 * Request for the device serial number, carrying only the GET_ZWJ_SN command.
 */
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 获取中位机序列号
    /// </summary>
    public class PacketGetZwjSn : Packet
    {
        public PacketGetZwjSn(byte devType) : base(CmdDefine.GET_ZWJ_SN, devType)
        {
        }
    }
}
