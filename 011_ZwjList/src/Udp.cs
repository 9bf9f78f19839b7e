/*
 * Sends and receives UDP datagrams through one UdpClient per local IPv4 address, or one client on
 * a fixed port. A background thread per client blocks on Receive and raises ClientAppEvent with
 * the payload and sender address. Each Send overload stores its target in the shared remoteIpep
 * field and starts a thread that sends the datagram from every client. In address mode,
 * CheckLocalIP rebinds all clients when a new local address appears. ClearClient, also reached
 * through Dispose, closes the sockets and ends the receive threads.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ZwjList
{
    public class Udp : IDisposable
    {
        /// <summary>
        /// Keyed by local IP string in address mode or by port string in port mode; every Send goes
        /// out through every client here.
        /// </summary>
        private Dictionary<string, UdpClient> _dicClient = new Dictionary<string, UdpClient>();
        List<System.Threading.Thread> _listThreadRecv = new List<System.Threading.Thread>();
        public delegate void appMsg(byte[] msg, string strIp);//声明一个处理数据的委托
        public event appMsg ClientAppEvent;
        /// <summary>
        /// Shared send target, set by each Send overload just before its thread starts and read by
        /// SendMessage when that thread runs.
        /// </summary>
        IPEndPoint remoteIpep;
        /// <summary>
        /// Target of Send(msg): 255.255.255.255 unless the environment variable ZWJ_BROADCAST_IP
        /// names another address. A loopback address points the search at this machine (the
        /// middle-machine stand-in); then the loopback interface gets a socket as well.
        /// </summary>
        public static IPAddress BroadcastAddress { get; set; } = IPAddress.Parse(Environment.GetEnvironmentVariable("ZWJ_BROADCAST_IP") ?? "255.255.255.255");
        /// <summary>
        /// Stays true for the port constructor, so CheckLocalIP skips address refresh; the
        /// parameterless constructor sets it false.
        /// </summary>
        bool _AutoIP = true;
        /// <summary>
        /// Binds one client to the given port on all local addresses; a bind failure such as a port
        /// already in use is logged and leaves no client, so later sends reach nobody.
        /// </summary>
        public Udp(int port)
        {
            try
            {
                UdpClient client = new UdpClient(port);
                if (client != null)
                {
                    _dicClient[port.ToString()] = client;
                }
                else
                {
                    LogFile.LogErr(string.Format("PORT{0}创建Client失败", port));
                }
                StartRec();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("Udp构造初始化时，错误{0}", ex.Message));
            }
        }

        /// <summary>
        /// Binds one client per usable local IPv4 address, each on a port the system picks.
        /// </summary>
        public Udp()
        {
            try
            {
                _AutoIP = false;
                var listIP = GetAllIP();
                InitAllIPClient(listIP);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("Udp构造初始化时，错误{0}", ex.Message));
            }
        }

        /// <summary>
        /// An address that fails to bind is logged and skipped, so the rest still work; receive
        /// threads then start for every client present.
        /// </summary>
        private void InitAllIPClient(List<string> listIP)
        {
            foreach (string strIP in listIP)
            {
                try
                {
                    UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Parse(strIP), 0));
                    if (client != null)
                    {
                        _dicClient[strIP] = client;
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("IP{0}创建Client失败", strIP));
                    }
                }
                catch (Exception ex)
                {
                    LogFile.LogErr(ex.ToString());
                }
            }
            StartRec();
        }

        /// <summary>
        /// Collects IPv4 addresses of Ethernet and Wi-Fi adapters that are up, plus loopback
        /// addresses when BroadcastAddress is loopback; IPv6 addresses are left out.
        /// </summary>
        private List<string> GetAllIP()
        {
            List<string> result = new List<string>();
            //IP4地址类型，如果是IP6请将 AddressFamily.InterNetwork 修改为 AddressFamily.InterNetworkV6 
            //获取所有IP设备
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Mono reports the loopback interface's status as Unknown, so it is not asked to be Up.
                bool bLoopback = ni.NetworkInterfaceType == NetworkInterfaceType.Loopback && IPAddress.IsLoopback(BroadcastAddress);
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet || ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || bLoopback)
                {
                    if (ni.OperationalStatus == OperationalStatus.Up || bLoopback)
                    {
                        IPInterfaceProperties iPInterfaceProperties = ni.GetIPProperties();
                        foreach (UnicastIPAddressInformation ip in iPInterfaceProperties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                result.Add(ip.Address.ToString());
                            }
                        }
                    }
                }
            }
            return result;
        }

        #region ***SendMessage***
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="msg">发送的数据，数组大小请不要大于512，在局域网中一般不会有问题</param>
        public void Send(byte[] msg)
        {
            CheckLocalIP();
            // Unlike the other overloads, this uses a foreground thread, so the process does not
            // exit before this send finishes.
            remoteIpep = new IPEndPoint(BroadcastAddress, 9999);  //默认255.255.255.255
            System.Threading.Thread sendThread = new System.Threading.Thread(SendMessage);
            sendThread.Start(msg);
        }

        public void Send(byte[] msg, string _strIp)
        {
            CheckLocalIP();
            // Parse throws FormatException for text that is not an IP address, before any thread
            // starts.
            remoteIpep = new IPEndPoint(IPAddress.Parse(_strIp), 9999);
            System.Threading.Thread sendThread = new System.Threading.Thread(SendMessage) { IsBackground = true };
            sendThread.Start(msg);
        }

        public void Send(byte[] msg, string _strIp, int _nProt)
        {
            CheckLocalIP();
            remoteIpep = new IPEndPoint(IPAddress.Parse(_strIp), _nProt);
            System.Threading.Thread sendThread = new System.Threading.Thread(SendMessage) { IsBackground = true };
            sendThread.Start(msg);
        }

        private void CheckLocalIP()
        {
            if (_AutoIP)
            {
                return;
            }
            var listIP = GetAllIP();

            bool isEquals = true;
            foreach (string strIP in listIP)
            {
                if (!_dicClient.ContainsKey(strIP))
                {
                    isEquals = false;
                    break;
                }
            }
            if (!isEquals)
            {
                lock (_dicClient)
                {
                    ClearClient();
                    InitAllIPClient(listIP);
                }
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="obj">发送的数据，组大小请不要大于512，在局域网中一般不会有问题</param>
        private void SendMessage(object obj)
        {
            Common.BTS.RefreshLanguage(Common.BTS.Language, null, true);
            byte[] msg = (byte[])obj;
            lock (_dicClient)
            {
                // The same datagram goes out once per bound client; a failing client is logged and
                // the loop moves on to the next.
                foreach (var pair in _dicClient)
                {
                    try
                    {
                        pair.Value.Send(msg, msg.Length, remoteIpep);
                    }
                    catch (Exception exc)
                    {
                        Common.LogFile.LogErr("发送UDP信息错误：" + exc.ToString());
                    }
                }
            }
        }
        #endregion

        #region ***ReceiveMessage***
        /// <summary>
        /// 启动接收线程
        /// </summary>
        public void StartRec()  //启动接收线程
        {
            // Starts one background receive thread per client and keeps it in _listThreadRecv so
            // ClearClient can wait for it.
            foreach (var pair in _dicClient)
            {
                //开启一个线程连续不断的接收数据
                System.Threading.Thread recThread = new System.Threading.Thread(ReceiveMessage);
                recThread.IsBackground = true;
                recThread.Start(pair.Value);
                _listThreadRecv.Add(recThread);
            }
        }

        //接收数据
        private void ReceiveMessage(object objClient)
        {
            Common.BTS.RefreshLanguage(Common.BTS.Language, null, false);
            var udpClient = (UdpClient)objClient;
            // This local endpoint shadows the field, so receives never change the send target.
            IPEndPoint remoteIpep = new IPEndPoint(IPAddress.Any, 0); // 可以任意连接
            while (true)
            {
                //尽量减少使用ThreadAbortException的代码来终止线程，
                //由于在线程abort后会进入catch代码块，如果包括复杂逻辑处理容易导致奇怪的问题
                try
                {
                    // ClearClient's emptying of the dictionary is the stop signal, checked before
                    // each blocking receive.
                    if (_dicClient.Count <= 0)
                    {
                        break;
                    }
                    byte[] receiveBytes = udpClient.Receive(ref remoteIpep);   //IP,port here
                    if (ClientAppEvent != null)
                    {
                        // Raised on this receive thread, so handlers run off the caller's thread
                        // and may run concurrently when several clients receive at once.
                        ClientAppEvent(receiveBytes, remoteIpep.Address.ToString());
                    }
                }
                catch (SocketException e)
                {
                    // WSAEINTR: 由于其他线程中对 WSACancelBlockingCall 的调用而中断了一个阻止调用
                    //每次关闭connectSocket时都会执行下面的代码
                    if (e.ErrorCode != 10004)
                        Common.LogFile.LogErr("发生套接字错误时引发的异常：" + e.ToString());
                }
                catch (Exception exc)
                {
                    // A closed client can throw something other than SocketException; that ends
                    // the thread once the thread list is empty, otherwise it is logged and the
                    // next pass meets the dictionary check.
                    if (_listThreadRecv.Count <= 0)
                    {
                        break;
                    }
                    Common.LogFile.LogErr("接收数据错误：" + exc.ToString());
                }
            }
        }
        #endregion

        #region ***IDispose***
        //实现IDispose接口目的在于关闭Udp连接，释放内存
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //以下为实现IDisposable中定义的方法  
        protected virtual void Dispose(bool disposing)//该bool参数如果为true，则释放所有资源，如果false，则只释放非托管资源。  
        {
            // Only the managed path closes sockets; a call with false leaves everything open.
            if (disposing)
            {
                ClearClient();
            }
        }

        /// <summary>
        /// Order matters: sockets close first to release blocking receives, the dictionary empties
        /// next so woken threads see the stop signal, and only then are threads joined.
        /// </summary>
        private void ClearClient()
        {
            foreach (var pair in _dicClient)
            {
                pair.Value.Close();
            }
            _dicClient.Clear();

            foreach (var t in _listThreadRecv)
            {
                // A receive released by the close ends its thread by itself; only a thread still
                // running after a short wait is aborted (under Mono, aborting a thread that is
                // just ending crashes the process).
                if (t.IsAlive && !t.Join(500))
                {
                    t.Abort();
                }
            }
            _listThreadRecv.Clear();
        }
        #endregion
    }
}
