// Stands in for the 9-series BTS server (port 8002): the channel menu's start and stop of Client9. A
// started channel runs under a new test ID and the 9-series step it was sent comes back in the answer;
// a stopped channel stops. Answers are Event9 frames, which carry the middle machine's nuid.
using System.Collections.Generic;
using System.Linq;
using BTS9;
using Common;
using Network;

namespace BtsServer
{
    public partial class Server
    {
        /// <summary>
        /// Start9: 单元号[], 通道号[], 9系列工步(xml); Stop9: 单元号[], 通道号[]
        /// </summary>
        private bool AnswerStart9(Connection conn, string name, int seq, object[] v, byte devType, ushort devID, SimDevice dev)
        {
            if (name != "Start9" && name != "Stop9")
            {
                return false;
            }
            byte[] units = (byte[])v[2];
            List<Channel> chls = FindChls(devType, devID, units, (int[])v[3]);
            uint nuid = dev == null ? 0 : dev.Dev.Nuid;
            if (name == "Stop9")
            {
                StopChls(chls);
                conn.Send("Event9", seq, NetEvent.type.BTS9_RESP_STOP, devType, devID, nuid, devType, 0u, Heads(chls), null);
                return true;
            }
            Step9 step = new XmlStep9().LoadXml((string)v[4]);
            // 通道不全或有通道正在测试时不启动
            if (chls.Count != units.Length || chls.Any(c => c.IsRunning) || step == null)
            {
                conn.Send("Event9", seq, NetEvent.type.BTS9_RESP_START, devType, devID, nuid, devType, 1u, null, null);
                return true;
            }
            StartChls(devType, devID, chls);
            conn.Send("Event9", seq, NetEvent.type.BTS9_RESP_START, devType, devID, nuid, devType, 0u, Heads(chls), step);
            return true;
        }

        /// <summary>
        /// 9系列回应中的通道: 单元号、通道号、测试号
        /// </summary>
        private static List<PackHeadChl> Heads(List<Channel> chls)
        {
            return chls.Select(c => new PackHeadChl { UnitID = c.UnitID, ChlID = (byte)c.ChlID, TestID = c.TestID }).ToList();
        }
    }
}
