// Stands in for the BTS server: the BMS ID search on a channel's bus; it answers the IDs the device
// holds (the bms lines of the data file).
using System.Collections.Generic;
using Network;

namespace BtsServer
{
    public partial class Server
    {
        private bool AnswerSearchBmsID(Connection conn, string name, int seq, object[] v, byte devType, ushort devID, SimDevice dev)
        {
            if (name != "SearchBmsID")
            {
                return false;
            }
            SendEvent(conn, seq, NetEvent.type.RespSearchBmsID, devType, devID, dev == null ? 1u : 0u, 1, null,
                dev == null ? new List<uint>() : new List<uint>(dev.BmsIDs), null, (byte)v[2]);
            return true;
        }
    }
}
