// Stands in for the BTS server: the console host of BtsServer.Server (see Server.cs and README).
using System;
using System.IO;
using System.Threading;

namespace BtsServer
{
    public static class Program
    {
        /// <summary>
        /// BtsServer.exe [端口] [数据文件] [TFTP端口]: 不给端口时监听8001与8002(9系列); 给了TFTP端口时
        /// 设备在该端口收升级映像
        /// </summary>
        public static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt");
            int[] ports = args.Length > 0 ? new[] { int.Parse(args[0]) } : new[] { Network.Client.PORT, Network.Client9.PORT };
            foreach (int port in ports)
            {
                Server server = new Server(port);
                server.Load(dataFile);
                server.Start();
                if (args.Length > 2)
                {
                    server.StartTftp(int.Parse(args[2]));
                }
                Console.WriteLine("BTS server stand-in listening on 127.0.0.1:{0}, {1} devices, {2} channels", port, server.Devices.Count, server.Channels.Count);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
