/*
 * This part of Client covers the heartbeat, the server status values and requests that act on many
 * channels at once. Multi-channel requests group the channels by DevType and DevID and send one
 * frame per device, with parallel UnitID and ChlID arrays. The heartbeat timer starts on connect
 * and shuts itself down at the first tick that finds no connection. OnSvrStatus fills the status
 * properties from fixed positions in the SvrStatus frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common;

namespace Network
{
    public partial class Client
    {
        /// <summary>
        /// 操作日志中记的用户
        /// </summary>
        public class User
        {
            /// <summary>
            /// UserStr is read from the operating system account when the User is created, and can
            /// be replaced afterwards.
            /// </summary>
            public string UserStr { get; set; } = Environment.UserName;
        }

        public User UserInfo { get; set; } = new User();

        /// <summary>
        /// 心跳周期(ms): 连接后每周期发一次 ClientHeart, 服务器回应 COM_CLIENT_HEART_BEAT_RESP(Msg1 为 TRespClientHeart);
        /// 断开后停止, 再连上时重新开始
        /// </summary>
        public static int HeartPeriod { get; set; } = 10000;
        /// <summary>
        /// _heartTimer is null when no heartbeat is running, and StartHeart creates a timer only
        /// then.
        /// </summary>
        private Timer _heartTimer;

        private void StartHeart()
        {
            // A timer still alive from before a quick reconnect is kept rather than doubled.
            if (_heartTimer == null)
            {
                // HeartPeriod is read here, as both the first delay and the period, so changing it
                // later only affects the next timer created.
                _heartTimer = new Timer(_ =>
                {
                    if (Connected)
                    {
                        SendFrame("ClientHeart");
                    }
                    else
                    {
                        // The timer ends itself on the first tick with no connection and clears
                        // the field, so the next OnConnected can start a new one.
                        _heartTimer.Dispose();
                        _heartTimer = null;
                    }
                }, null, HeartPeriod, HeartPeriod);
            }
        }

        /// <summary>
        /// 服务器已授权(未授权时设备树显示 UnLicense)
        /// </summary>
        public bool SvrEnable { get; private set; }
        /// <summary>
        /// 服务器磁盘、内存、线程、数据库的告警状态(0为正常)
        /// </summary>
        public int SvrDisStatus { get; private set; }
        public int SvrMemoryStatus { get; private set; }
        public int SvrThreadStatus { get; private set; }
        public int SvrMysqlStatus { get; private set; }
        /// <summary>
        /// 服务器保存数据文件(ndc)的目录与其磁盘的总空间、剩余空间(GB)
        /// </summary>
        public string NdcRoot { get; private set; }
        public int NdcTotalDisk { get; private set; }
        public int NdcFreeDisk { get; private set; }

        /// <summary>
        /// 通道的预约暂停(按循环号、工步号)或取消预约, 每台设备一个请求
        /// </summary>
        public void SendReservePause(List<Channel> listChl, ReservePause.ReservePauseStepOrCycle value, ReservePause.Action action)
        {
            // Both value.CycleID and value.StepID are always sent, and action goes as its int
            // value.
            foreach (var dev in listChl.GroupBy(c => new { c.DevType, c.DevID }))
            {
                SendFrame("ReservePause", (byte)dev.Key.DevType, dev.Key.DevID, dev.Select(c => c.UnitID).ToArray(), dev.Select(c => c.ChlID).ToArray(), value.CycleID, value.StepID, (int)action);
            }
        }

        /// <summary>
        /// 查询通道的预约暂停: Plus设备回应 DEV_QURE_RESERVE_STOP_PLUS(Msg3 为 TRespReserveGet),
        /// 其他设备回应 DEV_QURE_RESERVE_STOP(Msg3 为 ProtocGetReserveStop82Resp)
        /// </summary>
        public void SendGetReservePause(Channel chl)
        {
            SendFrame("GetReservePause", (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID);
        }

        /// <summary>
        /// 以工步step启动通道, 每台设备一个请求: 成功回应STEP_START_START(Msg1测试号, Msg2该设备的通道, Msg3工步)
        /// 和各单元的START_BACKUP_STEP_START(Msg1各通道的测试号), 失败STEP_SEND_START
        /// </summary>
        public void SendStart(List<Channel> listChl, Step step)
        {
            // The step is turned into text once and shared by every device's frame.
            string strStep = new XmlStep().GetStepStr(step, string.Empty);
            foreach (var dev in listChl.GroupBy(c => new { c.DevType, c.DevID }))
            {
                // The owner is this device's channel list, so each device's reply carries back its
                // own channels.
                SendRequest(dev.ToList(), "Start", (byte)dev.Key.DevType, dev.Key.DevID, dev.Select(c => c.UnitID).ToArray(), dev.Select(c => c.ChlID).ToArray(), strStep);
            }
        }

        /// <summary>
        /// 停止通道的测试, 每台设备一个请求; 服务器发回停止后的通道(Chls)
        /// </summary>
        public void SendStop(List<Channel> listChl)
        {
            foreach (var dev in listChl.GroupBy(c => new { c.DevType, c.DevID }))
            {
                // This is sent without an owner, so the reply's owner slot finds nothing filed.
                SendFrame("Stop", (byte)dev.Key.DevType, dev.Key.DevID, dev.Select(c => c.UnitID).ToArray(), dev.Select(c => c.ChlID).ToArray());
            }
        }

        /// <summary>
        /// 服务器状态: 授权, 四个告警状态, ndc目录, 总空间, 剩余空间; 在 ServerInfo 之前到, 由其通知 ServerStatus
        /// </summary>
        private void OnSvrStatus(object[] values)
        {
            // Values are read by fixed position: fewer than eight values, or a value of another
            // type, throws here.
            SvrEnable = (bool)values[0];
            SvrDisStatus = (int)values[1];
            SvrMemoryStatus = (int)values[2];
            SvrThreadStatus = (int)values[3];
            SvrMysqlStatus = (int)values[4];
            NdcRoot = (string)values[5];
            NdcTotalDisk = (int)values[6];
            NdcFreeDisk = (int)values[7];
        }
    }
}
