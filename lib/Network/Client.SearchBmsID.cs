/*
 * This part of Client sends one owner-carrying request; its owner is filed by sequence number and
 * comes back with the reply.
 */
using Common;

namespace Network
{
    /// <summary>
    /// 启动前搜索BMS的ID
    /// </summary>
    public partial class Client
    {
        /// <summary>
        /// 在通道chl的总线bus上搜索BMS的ID, 回应RespSearchBmsID(Msg1为owner, Msg2为找到的ID)
        /// </summary>
        public void SendSearchBmsID(Channel chl, byte bus, object owner)
        {
            SendRequest(owner, "SearchBmsID", (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, bus);
        }
    }
}
