/*
 * Starts BtsServer with the devices listed in devices.txt and connects a Client to it over
 * loopback. Once the device list has arrived, WinSearchBmsIDViewModel searches for BMS IDs on two
 * buses of one channel. Dispose closes the client, stops the server and restores the client's
 * default port.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Common;
using Network;
using WpfStep.ViewModel.NetComm;
using Xunit;

namespace BTS.Tests.WpfStep
{
    /// <summary>
    /// The BMS ID search before a start: the view model asks the BTS server stand-in on each bus
    /// </summary>
    [Collection("BTS server stand-in")]
    public class SearchBmsIDTests : IDisposable
    {
        private readonly BtsServer.Server _server;
        private readonly Client _client;

        public SearchBmsIDTests()
        {
            // Port 0 is passed here, and the port the server reports is then given to
            // Client.SvrPort before the client is made.
            _server = new BtsServer.Server(0);
            _server.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt"));
            _server.Start();
            Client.SvrPort = _server.Port;
            BlockingCollection<NetEvent> events = new BlockingCollection<NetEvent>();
            _client = new Client("127.0.0.1", this, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem);
            _client.OnLineMsg += e => events.Add(e);
            NetEvent ev;
            // Drains events until the device list arrives or 10 seconds pass with none, so that
            // LookForChl can find the channel. A timeout raises no failure here.
            while (events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.DEV_DEVLIST)
            {
            }
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Stop();
            Client.SvrPort = Client.PORT;
        }

        [Fact]
        public void OkFindsTheIDsOnTheBuses()
        {
            List<Channel> listChl = new List<Channel> { _client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 1) };
            // Buses 1 and 2 are searched, the second with its flag set.
            var vm = new WinSearchBmsIDViewModel(_client, listChl, new List<Tuple<byte, bool>> { Tuple.Create((byte)1, false), Tuple.Create((byte)2, true) });

            vm.OnOK();

            // The IDs are expected in this order, one per bus searched.
            Assert.Equal(new List<uint> { 0x18FF50E5, 0x18FF51E5 }, vm.ListStartBmsID);
        }
    }
}
