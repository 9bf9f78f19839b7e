/*
 * Each test starts a BtsServer.Server loaded from devices.txt on a free port, points the static
 * Client.SvrPort at it and connects one Client. The client's OnLineMsg events go into a blocking
 * queue, which each test drains until it reaches the message type it needs. The constructor waits
 * for DEV_DEVLIST so that channel lookups work, and Dispose closes the client, stops the server
 * and restores the port. The cases are server status and reserve pause, start and stop,
 * protection-code pushes and the heartbeat answer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Common;
using Network;
using Xunit;

namespace BTS.Tests.Network
{
    /// <summary>
    /// The main window's server jobs through Network.Client against the BTS server stand-in:
    /// the server's licence/disk status for the tree, the channel menu's reserve pause and the query
    /// behind its cancel, start and stop
    /// </summary>
    [Collection("BTS server stand-in")]
    public class ClientMainTests : IDisposable
    {
        private readonly BtsServer.Server _server;
        /// <summary>
        /// Filled on the client's receive side and taken on the test thread; TryTake with a timeout
        /// keeps a missing reply from hanging the run.
        /// </summary>
        private readonly BlockingCollection<NetEvent> _events = new BlockingCollection<NetEvent>();
        private Client _client;

        public ClientMainTests()
        {
            // Port 0 lets the server choose a free port, which is read back through Port.
            _server = new BtsServer.Server(0);
            _server.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt"));
            _server.Start();
            // SvrPort is static, so it is set before the Client is built and reset in Dispose;
            // otherwise later clients would aim at a stopped server.
            Client.SvrPort = _server.Port;
            _client = new Client("127.0.0.1", this, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem);
            _client.OnLineMsg += e => _events.Add(e);
            NetEvent ev;
            // The loop ends on DEV_DEVLIST or after 10 seconds with no event; a timeout returns
            // quietly, and tests then fail on their own lookups.
            while (_events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.DEV_DEVLIST)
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
        public void ServerStatusAndReservePauseReachTheServer()
        {
            // These values come from the status the server sent while the client connected.
            Assert.True(_client.SvrEnable);
            Assert.False(string.IsNullOrEmpty(_client.NdcRoot));
            Assert.True(_client.NdcTotalDisk >= _client.NdcFreeDisk);

            Channel chl = _client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 1);
            _client.SendReservePause(new List<Channel> { chl }, new ReservePause.ReservePauseStepOrCycle { CycleID = 2, StepID = 5 }, ReservePause.Action.ReserveStop);
            // The server keys its reserves by device type byte, device, unit and channel; here
            // that is the dev24 type byte followed by -1-1-1.
            string key = string.Format("{0}-1-1-1", (byte)DevType.type.dev24_4sV8X_samba);
            // Polls up to 100 times at 50 ms, about 5 seconds, because the server handles the
            // request on its own thread.
            for (int i = 0; i < 100 && !_server.Reserves.ContainsKey(key); i++)
            {
                Thread.Sleep(50);
            }
            // The reserve is stored as cycle then step: 2 and 5 from the request above.
            Assert.Equal(new uint[] { 2, 5 }, _server.Reserves[key]);

            // the cancel item asks for the channel's reserves; MainViewModel.OnGetReservePause decodes the reply
            _client.SendGetReservePause(chl);
            NetEvent ev;
            while (_events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.DEV_QURE_RESERVE_STOP)
            {
            }
            BTSCS.ProtocGetReserveStop82Resp resp = (BTSCS.ProtocGetReserveStop82Resp)ev.Msg3;
            // The ChannelID in the reply must lead back to the very Channel object the client
            // holds.
            Assert.Same(chl, _client.LookForChl((DevType.type)ev.DevType, ev.DevID, ev.UnitID, (byte)resp.ChannelID));
            ReservePause reserve = new ReservePause();
            int index = 0;
            // Decode starts at index 0 and moves index past what it reads; exactly one entry, 2-5,
            // is expected.
            reserve.Decode(new List<byte>(resp.ReserveStopBuf.ToByteArray()), ref index);
            Assert.Equal(new[] { "2-5" }, reserve.ListReserveStepOrCycle.Select(r => r.CycleID + "-" + r.StepID).ToArray());
        }

        [Fact]
        public void StartRunsTheChannelsOnTheStepAndStopStopsThem()
        {
            List<Channel> chls = new List<Channel> { _client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 3), _client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 4) };
            Step step = new Step();
            // A two-step program: a CCChg step followed by END.
            step.ListStep.Add(new StepItem { StepID = 1, StepTypee = StepType.type.CCChg });
            step.ListStep.Add(new StepItem { StepID = 2, StepTypee = StepType.type.END });
            _client.SendStart(chls, step);
            NetEvent ev;
            while (_events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.STEP_START_START)
            {
            }
            // Msg1 carries the test id, Msg2 the channel list and Msg3 the step; every channel is
            // marked running with that id.
            Assert.Equal(chls, (List<Channel>)ev.Msg2);
            Assert.Equal(new[] { StepType.type.CCChg, StepType.type.END }, ((Step)ev.Msg3).ListStep.Select(s => s.StepTypee).ToArray());
            Assert.True(chls.All(c => c.IsRunning && c.TestID == (uint)ev.Msg1));
            Assert.Equal(102u, (uint)ev.Msg1);

            _client.SendStop(chls);
            // The stop shows up with the next DEV_CHLINFO, after which both channels read STOP.
            while (_events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.DEV_CHLINFO)
            {
            }
            Assert.True(chls.All(c => !c.IsRunning && c.WorkTypee == WorkType.type.STOP));
        }

        [Fact]
        public void NewProtectionCodeOfAChannelIsReported()
        {
            // The protection code is changed on the server's own Channel object, which is then
            // pushed to the client.
            Channel chl = _server.Channels.First(c => c.DevType == DevType.type.dev24_4sV8X_samba && c.DevID == 1 && c.UnitID == 1 && c.ChlID == 2);
            chl.PrtCode = 300;
            _server.PushChls(new List<Channel> { chl });
            NetEvent ev;
            while (_events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.DEV_PRT_CHANGED)
            {
            }
            // The event carries the client's Channel, not the server's, now holding 300.
            Channel kept = ((List<Channel>)ev.Msg1).Single();
            Assert.Same(_client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 2), kept);
            Assert.Equal(300u, kept.PrtCode);

            // Pushing the same code again must raise no DEV_PRT_CHANGED; the loop drains events
            // until 500 ms pass with none.
            _server.PushChls(new List<Channel> { chl });
            bool bPrt = false;
            while (_events.TryTake(out ev, TimeSpan.FromMilliseconds(500)))
            {
                bPrt |= ev.MsgType == NetEvent.type.DEV_PRT_CHANGED;
            }
            Assert.False(bPrt);
        }

        [Fact]
        public void HeartbeatAnswerListsTheDevicesAndChannelsWithoutDataFiles()
        {
            string file = Path.GetTempFileName();
            // The nodf lines name a device and one of its channels that have no data files; the
            // temp file is deleted once it is loaded.
            File.WriteAllText(file, "nodf dev24_4sV8X_samba 1 0\nnodf dev24_4sV8X_samba 1 1 2 1700000000\n");
            _server.Load(file);
            File.Delete(file);
            // HeartPeriod is static, so the finally block sets it back to 10000 even when an
            // assert fails.
            Client.HeartPeriod = 200;
            try
            {
                Client client = new Client("127.0.0.1", this, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem);
                // This second client adds to the same queue as the constructor's client.
                client.OnLineMsg += e => _events.Add(e);
                NetEvent ev;
                while (_events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.COM_CLIENT_HEART_BEAT_RESP)
                {
                }
                client.Dispose();
                CommonProto.TRespClientHeart resp = (CommonProto.TRespClientHeart)ev.Msg1;
                Assert.Equal((uint)DevType.type.dev24_4sV8X_samba, resp.NoDfDevsList.Single().DevType);
                // The device entry's LastDfTime is 0, as its nodf line gives; the channel entry
                // carries channel 2 and the time from its line.
                Assert.Equal(0, resp.NoDfDevsList.Single().LastDfTime);
                Assert.Equal(2, resp.NoDfChlsList.Single().ChlID);
                Assert.Equal(1700000000, resp.NoDfChlsList.Single().LastDfTime);
            }
            finally
            {
                Client.HeartPeriod = 10000;
            }
        }
    }
}
