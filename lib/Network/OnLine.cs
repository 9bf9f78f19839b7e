/*
 * Keeps one TCP connection to a server alive on a background thread. Start launches Run, which
 * connects, calls OnConnected and hands every frame to OnFrame. After a drop, Run calls
 * OnDisconnected, waits a second and tries again, until Dispose. Subclasses send with SendFrame
 * and report to subscribers with RaiseMsg. _sendLock guards the socket, the stream and the
 * subscriber list, so sends from other threads never see a half-set connection.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Common;

namespace Network
{
    /// <summary>
    /// 与服务器的一条TCP连接: 后台线程连接、断线后每秒重连, 收到的每一帧交给子类,
    /// 上下线与回应通过OnLineMsg通知
    /// </summary>
    public abstract class OnLine : IDisposable
    {
        private NetMsg _onLineMsg;
        /// <summary>
        /// 第一次连接等到有人订阅OnLineMsg(最多FIRST_CONNECT_WAIT毫秒), 以免构造后才订阅的一方错过上线事件
        /// </summary>
        private readonly ManualResetEvent _subscribed = new ManualResetEvent(false);
        private const int FIRST_CONNECT_WAIT = 500;

        /// <summary>
        /// Custom accessors let the first subscription release the connection thread waiting in
        /// Run. Later subscriptions set the event again with no effect.
        /// </summary>
        public event NetMsg OnLineMsg
        {
            add
            {
                lock (_sendLock)
                {
                    _onLineMsg += value;
                }
                _subscribed.Set();
            }
            remove
            {
                lock (_sendLock)
                {
                    _onLineMsg -= value;
                }
            }
        }

        private readonly object _sendLock = new object();
        private TcpClient _tcp;
        private NetworkStream _stream;
        private Thread _thread;
        private bool _disposed;
        /// <summary>
        /// Frame counter, advanced only under _sendLock. The first frame sent gets 1, so 0 never
        /// names a sent frame.
        /// </summary>
        private int _seq;

        public string SvrIP { get; private set; }
        public string Port { get; private set; }
        public bool Connected { get; private set; }
        /// <summary>
        /// 创建连接的对象
        /// </summary>
        public object Parent { get; private set; }

        protected OnLine(string svrIP, int port, object parent)
        {
            Parent = parent;
            SvrIP = svrIP;
            Port = port.ToString();
        }

        /// <summary>
        /// 启动连接线程
        /// </summary>
        protected void Start()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "OnLine " + SvrIP + ":" + Port };
            _thread.Start();
        }

        private void Run()
        {
            // Returns as soon as someone subscribes, or after 500 ms with no subscriber. Only the
            // first connection attempt waits.
            _subscribed.WaitOne(FIRST_CONNECT_WAIT);
            while (!_disposed)
            {
                try
                {
                    TcpClient tcp = new TcpClient();
                    tcp.Connect(SvrIP, int.Parse(Port));
                    lock (_sendLock)
                    {
                        _tcp = tcp;
                        _stream = tcp.GetStream();
                    }
                    // Connected turns true only after the socket and stream are published, so a
                    // failed connect leaves it false.
                    Connected = true;
                    LogFile.LogHit(string.Format("连接服务器{0}:{1}成功", SvrIP, Port));
                    OnConnected();
                    string name;
                    int seq;
                    object[] values;
                    while (!_disposed && NetCodec.ReadFrame(_stream, out name, out seq, out values))
                    {
                        // 处理函数的异常只记日志, 不断开连接
                        try
                        {
                            OnFrame(name, seq, values);
                        }
                        catch (Exception ex)
                        {
                            LogFile.LogErr(ex.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from failed connect attempts are not logged, because Connected is
                    // still false. A server that stays down therefore does not add a log entry
                    // every second.
                    if (Connected)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }
                // The socket is closed on every path out of the loop before Connected is checked.
                // OnDisconnected therefore runs once per established connection and never after
                // Dispose.
                Close();
                if (Connected)
                {
                    Connected = false;
                    LogFile.LogHit(string.Format("服务器{0}:{1}连接断开", SvrIP, Port));
                    if (!_disposed)
                    {
                        OnDisconnected();
                    }
                }
                if (!_disposed)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        private void Close()
        {
            lock (_sendLock)
            {
                if (_tcp != null)
                {
                    _tcp.Close();
                    _tcp = null;
                    _stream = null;
                }
            }
        }

        /// <summary>
        /// 连接建立后调用(在连接线程上)
        /// </summary>
        protected abstract void OnConnected();

        /// <summary>
        /// 连接断开后调用(在连接线程上)
        /// </summary>
        protected abstract void OnDisconnected();

        /// <summary>
        /// 收到服务器的一帧
        /// </summary>
        protected abstract void OnFrame(string name, int seq, object[] values);

        /// <summary>
        /// 发一帧给服务器, 返回本帧序号; 未连接时不发, 返回0
        /// </summary>
        protected int SendFrame(string name, params object[] values)
        {
            lock (_sendLock)
            {
                if (_stream == null)
                {
                    LogFile.LogErr(string.Format("服务器{0}:{1}未连接, {2}未发送", SvrIP, Port, name));
                    return 0;
                }
                int seq = ++_seq;
                byte[] frame = NetCodec.EncodeFrame(name, seq, values);
                try
                {
                    _stream.Write(frame, 0, frame.Length);
                }
                catch (Exception ex)
                {
                    LogFile.LogErr(ex.ToString());
                    // Closing the socket makes the blocking read in Run fail, which sends it down
                    // the normal disconnect path.
                    _tcp.Close();
                }
                return seq;
            }
        }

        protected void RaiseMsg(NetEvent e)
        {
            e.Client = this;
            e.SvrIP = SvrIP;
            // The delegate is copied first so a concurrent unsubscribe cannot make it null between
            // the check and the call. Handlers run on the caller's thread, usually the connection
            // thread.
            NetMsg handler = _onLineMsg;
            if (handler != null)
            {
                handler(e);
            }
        }

        public void Dispose()
        {
            // Setting _disposed before closing lets Run see it once the blocked read fails. Run
            // then skips OnDisconnected and the retry sleep, and exits.
            _disposed = true;
            Close();
        }
    }
}
