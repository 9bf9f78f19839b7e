/*
 * Keeps one TCP connection to a calibration peripheral. StartRecv starts a background thread that
 * connects and then reads in a loop, logging the received bytes as hex. The loop ends when the
 * peer closes, an error occurs or StopRecvThread is called. IsTcpConnect is true only between a
 * successful Connect and the end of that loop. Send writes through the same TcpClient, so it
 * returns false until the receive thread has created and connected it.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace Common.Cail
{
    /// <summary>
    /// 与校准外设(温度校准电源等)的 TCP 连接: 接收线程负责连接和接收
    /// </summary>
    public class TcpNega
    {
        private readonly string _ip;
        private readonly int _port;
        private TcpClient _tcpClient;
        private Thread _recvThread;
        /// <summary>
        /// Volatile so the receive thread sees a stop request made from another thread.
        /// </summary>
        private volatile bool _bStop;

        public TcpNega(string ip, int port)
        {
            _ip = ip;
            _port = port;
        }

        public bool IsTcpConnect { get; private set; }

        /// <summary>
        /// 开启接收线程: 连接成功后 IsTcpConnect 为真, 对端断开后为假
        /// </summary>
        public void StartRecv()
        {
            _bStop = false;
            _recvThread = new Thread(RunRecv);
            _recvThread.IsBackground = true;
            _recvThread.Start();
        }

        private void RunRecv()
        {
            try
            {
                _tcpClient = new TcpClient();
                // Connect blocks only the receive thread; callers poll IsTcpConnect instead of
                // waiting on StartRecv.
                _tcpClient.Connect(_ip, _port);
                IsTcpConnect = true;
                NetworkStream stream = _tcpClient.GetStream();
                byte[] buff = new byte[1024];
                while (!_bStop)
                {
                    int len = stream.Read(buff, 0, buff.Length);
                    // Read returns 0 when the peer closes the connection, which ends the loop.
                    if (len <= 0)
                        break;
                    LogNC.LogHit(string.Format("TcpNega {0}:{1} 收到 {2}", _ip, _port, BitConverter.ToString(buff, 0, len)));
                }
            }
            catch (Exception ex)
            {
                // StopRecvThread closes the client, which makes a blocked Read throw. Because
                // _bStop is already set, that expected exception is not logged.
                if (!_bStop)
                    LogNC.LogErr(string.Format("TcpNega {0}:{1} {2}", _ip, _port, ex.Message));
            }
            IsTcpConnect = false;
        }

        public bool Send(byte[] buff)
        {
            try
            {
                // Before the receive thread creates the client, _tcpClient is null, so the call
                // ends in the catch and returns false.
                _tcpClient.GetStream().Write(buff, 0, buff.Length);
                return true;
            }
            catch (Exception ex)
            {
                LogNC.LogErr(string.Format("TcpNega Send {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 断开连接并结束接收线程
        /// </summary>
        public void StopRecvThread()
        {
            _bStop = true;
            if (_tcpClient != null)
                _tcpClient.Close();
            if (_recvThread != null)
                _recvThread.Join(1000);
            IsTcpConnect = false;
        }
    }
}
