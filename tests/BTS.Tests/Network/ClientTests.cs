/*
 * Connects Network.Client and Client9 to a BtsServer.Server loaded from devices.txt. It checks the
 * device and channel model they build, query replies carrying the caller's owner, image upload
 * progress, and what happens when the server stops or a handler throws. Every client is kept in
 * _clients and disposed before the server stops. WaitFor skips other message types in the shared
 * queue until the wanted one arrives. Dispose puts both static SvrPort values back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common;
using Network;
using Xunit;

namespace BTS.Tests.Network
{
    /// <summary>
    /// Network.Client / UpgradeZwjClient against the BTS server stand-in on a free loopback port
    /// </summary>
    [Collection("BTS server stand-in")]
    public class ClientTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        private readonly BtsServer.Server _server;
        private readonly BlockingCollection<NetEvent> _events = new BlockingCollection<NetEvent>();
        /// <summary>
        /// OnLine is the common type of Client and Client9 here, so Dispose closes both kinds.
        /// </summary>
        private readonly List<OnLine> _clients = new List<OnLine>();

        public ClientTests()
        {
            _server = new BtsServer.Server(0);
            _server.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt"));
            _server.Start();
            Client.SvrPort = _server.Port;
        }

        public void Dispose()
        {
            foreach (OnLine client in _clients)
            {
                client.Dispose();
            }
            _server.Stop();
            Client.SvrPort = Client.PORT;
            Client9.SvrPort = Client9.PORT;
        }

        private Client Connect()
        {
            Client client = new Client("127.0.0.1", this, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem);
            _clients.Add(client);
            client.OnLineMsg += e => _events.Add(e);
            // Returns only after DEV_DEVLIST, so callers can look up devices at once.
            WaitFor(NetEvent.type.DEV_DEVLIST);
            return client;
        }

        private NetEvent WaitFor(NetEvent.type type)
        {
            NetEvent e;
            // Each TryTake waits up to 10 seconds, and the wait restarts with every unrelated
            // event, so a steady stream of other messages delays the timeout.
            while (_events.TryTake(out e, Wait))
            {
                if (e.MsgType == type)
                {
                    return e;
                }
            }
            // Thrown once 10 seconds pass with no event at all; the message names the type being
            // waited for.
            throw new TimeoutException(type.ToString());
        }

        [Fact]
        public void ConnectListsTheServersDevicesAndChannelsAndReportsOffline()
        {
            Client client = Connect();

            Assert.True(client.Connected);
            // devices.txt gives three devices, and four channels on dev24 device 1, two of them
            // under sub-controller 1.
            Assert.Equal(3, client.LookForAllDev().Count);
            Assert.Equal(4, client.LookForChls(DevType.type.dev24_4sV8X_samba, 1).Count);
            Assert.Equal(2, client.LookForChlsByXwjID(DevType.type.dev24_4sV8X_samba, 1, 1).Count);
            Assert.Equal("X_1.0.3", client.LookForDev(DevType.type.dev24_4sV8X_samba, 1).DicXwjInfo[2].Ver);
            Assert.Equal("4S_2.15.9", client.LookForDev(DevType.type.dev23_4sV2X_samba, 2).ZwjVer);
            Assert.True(client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 1).IsRunning);
            Assert.True(client.AllowNegativeRange);
            Assert.False(client.AllowCanFD);
            // This is the server version that svr lines write as 08010000.
            Assert.Equal(0x08010000u, client.SvrVersion);

            // Stopping the server must raise DEV_SERVER_OFFLINE from this client and mark its
            // devices offline.
            _server.Stop();
            NetEvent off = WaitFor(NetEvent.type.DEV_SERVER_OFFLINE);
            Assert.Same(client, off.Client);
            Assert.False(client.Connected);
            Assert.False(client.LookForDev(DevType.type.dev23_4sV2X_samba, 2).IsOnline);
        }

        [Fact]
        public void NineSeriesClientFindsChannelsByTheDevicesNuid()
        {
            // Client9 has its own static SvrPort, which Dispose also resets.
            Client9.SvrPort = _server.Port;
            Client9 client = new Client9("127.0.0.1", this, "9.0", true, SysConfigParam.Language_Tpye.FollowSystem);
            _clients.Add(client);
            client.OnLineMsg += e => _events.Add(e);
            WaitFor(NetEvent.type.DEV_DEVLIST);
            // 9 series lookups below are keyed by the device's Nuid instead of type and id.
            uint nuid = client.LookForDev(DevType.type.BTS9S, 3).Nuid;

            List<Channel> aux = client.LookForAuxChls(nuid);

            Assert.Equal(new[] { 1, 2 }, aux.Select(c => c.AuxMapChlID).OrderBy(i => i));
            Assert.False(client.LookForChl(nuid, 1, 2).IsAux);
            // The main channel's Zwj is the same device object that LookForDev returns.
            Assert.Same(client.LookForDev(DevType.type.BTS9S, 3), client.LookForChl(nuid, 1, 2).Zwj);
        }

        [Fact]
        public void QueryReplyCarriesTheCallersOwner()
        {
            Client client = Connect();
            // The owner goes out with the query and comes back in the reply, so callers can tell
            // their replies apart.
            object owner = new object();

            client.SendGetZwjVer(DevType.type.dev23_4sV2X_samba, 2, owner);
            NetEvent ver = WaitFor(NetEvent.type.RespGetZwjVer);
            client.SendGetChlView(DevType.type.dev24_4sV8X_samba, 1, owner);
            NetEvent view = WaitFor(NetEvent.type.GetChlView);

            // In the version reply Msg1 holds ASCII bytes and Msg2 the owner; the channel view
            // reply puts the owner in Msg1 and raw bytes in Msg2.
            Assert.Equal("4S_2.15.9", Encoding.ASCII.GetString((byte[])ver.Msg1));
            Assert.Same(owner, ver.Msg2);
            Assert.Equal(2, ver.DevID);
            Assert.Same(owner, view.Msg1);
            Assert.IsType<byte[]>(view.Msg2);
        }

        [Fact]
        public void PushedImageReportsProgressAndItsVersionReadsBack()
        {
            Client client = Connect();
            byte[] image = new byte[2500];
            // The version text sits at offset 100 of the image; the version read back after the
            // upload matches it.
            Encoding.ASCII.GetBytes("4S_8.1.0.6").CopyTo(image, 100);

            client.SendUpdateZwj((byte)DevType.type.dev24_4sV8X_samba, 1, image);
            List<int> progress = new List<int>();
            NetEvent e;
            do
            {
                e = WaitFor(NetEvent.type.RespUpdateZwj);
                Assert.Equal((byte)0, e.Msg1);
                Assert.Equal(3, e.Msg3);
                progress.Add((int)e.Msg2);
            }
            while ((int)e.Msg2 <= (int)e.Msg3 + 1);
            // DEV_DEV_UPDATED follows the last progress event, and only then is the version read
            // back.
            NetEvent restarted = WaitFor(NetEvent.type.DEV_DEV_UPDATED);
            client.SendGetZwjVer(DevType.type.dev24_4sV8X_samba, 1, null);
            NetEvent ver = WaitFor(NetEvent.type.RespGetZwjVer);

            Assert.Equal(new[] { 0, 1, 2, 3, 5 }, progress);
            // The server holds exactly the bytes that were sent.
            Assert.Equal(image, _server.FindDev((byte)DevType.type.dev24_4sV8X_samba, 1).ZwjImage);
            Assert.Equal("4S_8.1.0.6", Encoding.ASCII.GetString((byte[])ver.Msg1));
            Assert.Equal("4S_8.1.0.6", client.LookForDev(DevType.type.dev24_4sV8X_samba, 1).ZwjVer);
        }

        [Fact]
        public void HandlerThatThrowsDoesNotDropTheConnection()
        {
            Client client = Connect();
            // The first handler, added in Connect, runs before this throwing one, so WaitFor still
            // receives every event.
            client.OnLineMsg += e => { throw new InvalidOperationException("handler fault"); };

            client.SendGetZwjVer(DevType.type.dev23_4sV2X_samba, 2, null);
            WaitFor(NetEvent.type.RespGetZwjVer);
            client.SendGetZwjIP(DevType.type.dev23_4sV2X_samba, 2, null);
            NetEvent ip = WaitFor(NetEvent.type.RespGetZwjIP);

            Assert.True(client.Connected);
            // Msg1 of the IP reply is compared as a uint.
            Assert.Equal(0x0100007Fu, ip.Msg1);
        }
    }
}
