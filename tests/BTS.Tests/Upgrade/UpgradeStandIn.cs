using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Common;
using Network;

namespace BTS.Tests.Upgrade
{
    /// <summary>
    /// The BTS server stand-in on a free loopback port with the devices of one data file, and a
    /// client connected to it
    /// </summary>
    internal sealed class UpgradeStandIn : IDisposable
    {
        private readonly string _dataFile = Path.GetTempFileName();

        public BtsServer.Server Server { get; private set; }
        public Client Client { get; private set; }

        public UpgradeStandIn(params string[] dataLines)
        {
            File.WriteAllLines(_dataFile, dataLines);
            Server = new BtsServer.Server(0);
            Server.Load(_dataFile);
            Server.Start();
            Client.SvrPort = Server.Port;
            Client = new Client("127.0.0.1", this, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem);
            Until(() => Client.LookForAllDev().Count > 0);
        }

        /// <summary>
        /// Waits up to 60 s for the condition
        /// </summary>
        public static bool Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// An image of size bytes that starts with bytes head and carries its version string
        /// </summary>
        public static byte[] Image(int size, byte[] head, string version)
        {
            byte[] image = new byte[size];
            Array.Copy(head, image, head.Length);
            byte[] ver = Encoding.ASCII.GetBytes(version);
            Array.Copy(ver, 0, image, size / 2, ver.Length);
            return image;
        }

        public void Dispose()
        {
            Client.Dispose();
            Server.Stop();
            Client.SvrPort = Client.PORT;
            File.Delete(_dataFile);
        }
    }
}
