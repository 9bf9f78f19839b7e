// Stands in for the BTS server: the channel menu's start and stop. A started channel runs under a new
// test ID and the step it was sent comes back in the answer; a stopped channel stops.
using System.Collections.Generic;
using System.Linq;
using Common;
using Network;

namespace BtsServer
{
    public partial class Server
    {
        /// <summary>
        /// Start: 单元号[], 通道号[], 工步(xml); Stop: 单元号[], 通道号[]
        /// </summary>
        private bool AnswerStartStop(Connection conn, string name, int seq, object[] v, byte devType, ushort devID)
        {
            if (name != "Start" && name != "Stop")
            {
                return false;
            }
            byte[] units = (byte[])v[2];
            List<Channel> chls = FindChls(devType, devID, units, (int[])v[3]);
            if (name == "Stop")
            {
                StopChls(chls);
                return true;
            }
            Step step = new Step();
            string version;
            // 通道不全或有通道正在测试时不启动
            if (chls.Count != units.Length || chls.Any(c => c.IsRunning) || !new XmlStep().LoadStep((string)v[4], step, out version, string.Empty))
            {
                SendEvent(conn, seq, NetEvent.type.STEP_SEND_START, devType, devID, 1, 2);
                return true;
            }
            uint testID = StartChls(devType, devID, chls);
            SendEvent(conn, seq, NetEvent.type.STEP_START_START, devType, devID, 0, 2, testID, null, step);
            foreach (var unit in chls.GroupBy(c => c.UnitID))
            {
                SendEvent(conn, seq, NetEvent.type.START_BACKUP_STEP_START, devType, devID, 0, 0,
                    unit.Select(c => new PacketSendTestIDResp.ChlTestID { ChlID = (byte)c.ChlID, TestID = testID }).ToList(), null, null, unit.Key);
            }
            return true;
        }

        /// <summary>
        /// 设备上所列的(单元号, 通道号)主通道
        /// </summary>
        private List<Channel> FindChls(byte devType, ushort devID, byte[] units, int[] ids)
        {
            return Channels.Where(c => (byte)c.DevType == devType && c.DevID == devID && !c.IsAux
                && Enumerable.Range(0, units.Length).Any(i => c.UnitID == units[i] && c.ChlID == ids[i])).ToList();
        }

        /// <summary>
        /// 通道以设备上的新测试号开始测试, 发给所有客户端; 返回测试号
        /// </summary>
        private uint StartChls(byte devType, ushort devID, List<Channel> chls)
        {
            uint testID = Channels.Where(c => (byte)c.DevType == devType && c.DevID == devID).Max(c => c.TestID) + 1;
            foreach (Channel chl in chls)
            {
                chl.TestID = testID;
                chl.IsRunning = true;
                chl.WorkTypee = WorkType.type.Normal;
            }
            Broadcast("Chls", chls);
            return testID;
        }

        private void StopChls(List<Channel> chls)
        {
            foreach (Channel chl in chls)
            {
                chl.IsRunning = false;
                chl.WorkTypee = WorkType.type.STOP;
            }
            Broadcast("Chls", chls);
        }
    }
}
