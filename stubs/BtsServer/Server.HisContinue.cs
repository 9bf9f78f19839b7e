// Stands in for the BTS server: the history continue request (a channel takes up a test read back
// from its .ndax file); the channel starts running under a new test ID and keeps what it was given.
using System.Collections.Generic;
using System.Linq;
using Common;
using Network;

namespace BtsServer
{
    public partial class Server
    {
        /// <summary>
        /// 接续到每个通道的历史测试: 原通道[设备类型, 设备号, 单元号, 通道号], 历史测试号, 工步文件, 最后记录, 最大序号
        /// </summary>
        public Dictionary<Channel, object[]> HisContinued { get; private set; } = new Dictionary<Channel, object[]>();

        private bool AnswerHisContinue(Connection conn, string name, int seq, object[] v, byte devType, ushort devID)
        {
            if (name != "HisContinue")
            {
                return false;
            }
            byte unitID = (byte)v[2];
            int chlID = (int)v[3];
            Channel chl = Channels.FirstOrDefault(c => (byte)c.DevType == devType && c.DevID == devID && c.UnitID == unitID && c.ChlID == chlID && !c.IsAux);
            // 正在测试的通道不能接续
            if (chl == null || chl.IsRunning)
            {
                SendEvent(conn, seq, NetEvent.type.HIS_CONTINUE_FAILED, devType, devID, 1, 0, null, null, null, unitID);
                return true;
            }
            int[] from = { (byte)v[4], (ushort)v[5], (byte)v[6], (int)v[7] };
            uint hisTestID = (uint)v[8];
            HisContinued[chl] = new object[] { from, hisTestID, v[9], v[10], v[11] };
            chl.TestID = Channels.Where(c => c.DevType == chl.DevType && c.DevID == chl.DevID).Max(c => c.TestID) + 1;
            chl.IsRunning = true;
            Broadcast("Chls", new List<Channel> { chl });
            SendEvent(conn, seq, NetEvent.type.HIS_CONTINUE, devType, devID, 0, 0, chlID, from, hisTestID, unitID);
            return true;
        }
    }
}
