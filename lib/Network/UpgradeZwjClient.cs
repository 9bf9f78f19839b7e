/*
 * Keeps one connection to the server's client port for the upgrade protocol and turns its events
 * into NetEvent messages. The version is stored before Start, because OnConnected sends it in an
 * UpgradeHello frame before it reports OnLineOk. Commands go out as Cmd frames. An incoming frame
 * is accepted only when it is a Resp frame whose first value is a PacketResp; that packet's
 * device, result and the packet itself then become an OnResponse event.
 */
using System;

namespace Network
{
    /// <summary>
    /// 平滑升级用的连接: 每台升级中的中位机一条, 发送UPGRADE_ZWJ命令包,
    /// 上线/掉线/回应分别以OnLineOk/OnLineOff/OnResponse(Msg1为回应包)通知
    /// </summary>
    public class UpgradeZwjClient : OnLine
    {
        /// <summary>
        /// 升级协议版本(Common.Version.UpdateZwjVersion)
        /// </summary>
        public UInt16 Ver { get; private set; }

        public UpgradeZwjClient(string svrIP, object owner, UInt16 ver)
            : base(svrIP, Client.SvrPort, owner)
        {
            // Set before Start, since connecting leads to OnConnected, which sends Ver.
            Ver = ver;
            Start();
        }

        public void SendCmd(Packet pkt)
        {
            SendFrame("Cmd", pkt);
        }

        protected override void OnConnected()
        {
            SendFrame("UpgradeHello", Ver);
            RaiseMsg(new NetEvent { MsgType = NetEvent.type.OnLineOk });
        }

        protected override void OnDisconnected()
        {
            RaiseMsg(new NetEvent { MsgType = NetEvent.type.OnLineOff });
        }

        protected override void OnFrame(string name, int seq, object[] values)
        {
            // An empty values array or a first value that is not a PacketResp yields null, and the
            // next check logs that frame and drops it.
            PacketResp resp = values.Length > 0 ? values[0] as PacketResp : null;
            if (name != "Resp" || resp == null)
            {
                Common.LogFile.LogErr(string.Format("升级连接{0}:{1}未知消息{2}", SvrIP, Port, name));
                return;
            }
            RaiseMsg(new NetEvent { MsgType = NetEvent.type.OnResponse, DevType = resp.DevType, DevID = resp.DevID, Result = resp.Result, Msg1 = resp });
        }
    }
}
