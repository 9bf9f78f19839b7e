/*
 * Sends a search packet to a device and answers its reply with a modify packet that gives the
 * device this computer's address in the same network segment. ModifySerIp picks the local IPv4
 * address, sends the search through a shared Udp instance and then blocks on the event.
 * UDPReceiveEventMethod runs on a receive thread: it decodes the reply, sends the modify packet
 * and sets the event.
 */
using Common.Resource;
using Network;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace ZwjList
{
    public class MServerIP
    {
        /// <summary>
        /// ModifySerIp passes this wait to StartLock; the 1000 ms default of StartLock applies only
        /// to direct callers.
        /// </summary>
        public int millisecondsTimeout { get; set; } = 2000;

        public Action<string> actLog;

        /// <summary>
        /// Starts signaled; StartLock resets it and then waits, returning true only if ReleaseLock
        /// runs within the timeout.
        /// </summary>
        ManualResetEvent _manualEvent = new ManualResetEvent(true);

        public bool StartLock(int millisecondsTimeout = 1000)
        {
            _manualEvent.Reset();
            return _manualEvent.WaitOne(millisecondsTimeout);
        }

        private void ReleaseLock()
        {
            _manualEvent.Set();
        }

        Udp udp;

        string _zwjIP;

        string _locatIP;

        public bool ModifySerIp(string zwjIP)
        {
            _zwjIP = zwjIP;
            _locatIP = GetSameNetworkSegmentIP(zwjIP);
            // If no local address shares the device's first three dotted parts, nothing is sent
            // and false is returned.
            if (string.IsNullOrWhiteSpace(_locatIP))
            {
                actLog?.Invoke(string.Format(Resource1.GetTheDeviceIpLocalIpSameNetworkSegmentIsEmpty, zwjIP));
                return false;
            }
            // Built only once, so the handler is subscribed a single time and later calls reuse
            // the same sockets.
            if (udp == null)
            {
                udp = new Udp();
                udp.ClientAppEvent += UDPReceiveEventMethod;
            }
            List<byte> SendData = new List<byte>();
            com2net Info = new com2net();
            Info.EncodeSearch(SendData);
            udp.Send(SendData.ToArray(), zwjIP);

            return StartLock(millisecondsTimeout);
        }

        void UDPReceiveEventMethod(byte[] msg, string strIp)
        {
            // The decoded reply supplies the MAC, ports, mask and gateway that the modify packet
            // sends back.
            com2net com = new com2net();
            com.DecodeValue(msg);
            set(com, _zwjIP, _locatIP);
            ReleaseLock();
        }

        /// <summary>
        /// The packet goes to the first argument's address, which also becomes its local-IP field,
        /// with the second argument as remote IP. As called here, the device keeps its own address
        /// and gets this computer's address as remote.
        /// </summary>
        void set(com2net com, string locatIP,string serverIP)
        {
            List<byte> SendData = new List<byte>();
            com.EncodeModify(SendData, locatIP, serverIP);
            udp.Send(SendData.ToArray(), locatIP);
        }

        string GetSameNetworkSegmentIP(string strIP)
        {
            var ips = GetAllNetworkIP();
            var currSegment = GetNetworkSegment(strIP);
            var samesegments= ips.Where(f => GetNetworkSegment(f) == currSegment).ToList();
            if(samesegments.Count>0)
            {
                return samesegments[0];
            }
            return "";
        }

        string GetNetworkSegment(string strIP)
        {
            var splis = strIP.Split('.');
            if(splis.Length>=3)
            {
                return $"{splis[0]}.{splis[1]}.{splis[2]}";
            }
            return "";
        }

        List<string> GetAllNetworkIP()
        {
            List<string> result = new List<string>();
            //IP4地址类型，如果是IP6请将 AddressFamily.InterNetwork 修改为 AddressFamily.InterNetworkV6 
            //获取所有IP设备
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only Ethernet adapters count here, and their up or down state is not checked;
                // loopback counts too while Udp.BroadcastAddress points at this machine.
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet || (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback && IPAddress.IsLoopback(Udp.BroadcastAddress)))
                {
                    foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            result.Add(ip.Address.ToString());
                        }
                    }
                }
            }
            return result;
        }


    }
}
