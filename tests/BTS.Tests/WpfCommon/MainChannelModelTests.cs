/*
 * Builds MainChannelModel rows from channels that a BtsServer.Server on loopback sends to a Client
 * or Client9. Rows the tests insert into the Bts63 database are read too, and the row texts are
 * checked. The constructor resets the database and loads a data file with an 8X device, a 9S
 * device, their channels, an aux entry and channel values. It then starts the server and sets the
 * Cus1 unit set. Each test sets the client class's static SvrPort to the server's port, connects
 * and waits for the device list before building the model. Dispose restores the ports, the runtime
 * config and the current client.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Common;
using Network;
using WpfCommon;
using WpfCommon.Models;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    /// <summary>
    /// 009 MainChannelModel: a row of the channel view filled from the client's channel (the BTS
    /// server stand-in on loopback) and the server's database (MariaDB)
    /// </summary>
    [Collection("bts63")]
    public class MainChannelModelTests : IDisposable
    {
        /// <summary>
        /// Built with 0; the tests connect to the port _server.Port reports.
        /// </summary>
        private readonly BtsServer.Server _server = new BtsServer.Server(0);
        /// <summary>
        /// Collects every NetEvent from the client. WaitFor takes events from it in arrival order.
        /// </summary>
        private readonly BlockingCollection<NetEvent> _events = new BlockingCollection<NetEvent>();
        private readonly string _dataFile = Path.GetTempFileName();
        /// <summary>
        /// RuntimeData is static, so the previous config and client are captured here and put back
        /// in Dispose.
        /// </summary>
        private readonly SysConfigParam _oldConfig = RuntimeData.SysConfig;
        private readonly IClient _oldClient = RuntimeData.CurrClient;
        private Client _client;

        public MainChannelModelTests()
        {
            Bts63.Reset();
            File.WriteAllLines(_dataFile, new[]
            {
                "svr 08010000 8.1.0.0",
                "dev dev24_4sV8X_samba 1 4S_8.1.0.5 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.3",
                "dev BTS9S 3 9S_1.2.0 0F1E2D3C4B5A69788796A5B4C3D2E1F0 127.0.0.1 X_9.0.1",
                "chl dev24_4sV8X_samba 1 1 1 0 100",
                "chl BTS9S 3 1 1 0 5",
                "aux BTS9S 3 1 7 2 1",
                "val dev24_4sV8X_samba 1 1 1 StepType=CCChg Volt=3.65 Curr=1500 Cap=1200 ChgCurrRange=6000",
                "val BTS9S 3 1 1 IsRunning=False WorkTypee=Online RealChlID=1 ListRtValue9=3600,4.125",
            });
            _server.Load(_dataFile);
            _server.Start();
            // The Cus1 unit set shows V and Ah, and the expected volt and capacity texts below
            // assume it.
            RuntimeData.SysConfig = new SysConfigParam { SysUnit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1) };
        }

        public void Dispose()
        {
            _client?.Dispose();
            _server.Stop();
            File.Delete(_dataFile);
            // SvrPort is static on both client classes, so it goes back to PORT and later tests
            // connect to the default port.
            Client.SvrPort = Client.PORT;
            Client9.SvrPort = Client9.PORT;
            RuntimeData.SysConfig = _oldConfig;
            RuntimeData.CurrClient = _oldClient;
        }

        private void Connect(Client client)
        {
            _client = client;
            // Subscribes, blocks until the device list arrives, and only then makes the client
            // current for the models.
            client.OnLineMsg += e => _events.Add(e);
            WaitFor(NetEvent.type.DEV_DEVLIST);
            RuntimeData.CurrClient = client;
        }

        private void WaitFor(NetEvent.type type)
        {
            NetEvent e;
            // Events of other types are taken and dropped. If ten seconds pass without any event,
            // a TimeoutException names the awaited type.
            while (_events.TryTake(out e, TimeSpan.FromSeconds(10)))
            {
                if (e.MsgType == type)
                {
                    return;
                }
            }
            throw new TimeoutException(type.ToString());
        }

        [Fact]
        public void RunningChannelRowShowsTheClientsValuesAndTheTestsDatabaseRow()
        {
            // The inserted test row has test_id 100. The model takes its TestID from the channel,
            // and its start time, barcode and remark come from this row.
            Bts63.Run("insert into test (dev_uid, unit_id, chl_id, test_id, start_time, battery_code, info) values (240001, 1, 1, 100, '2024-03-01 08:00:00', 'BC100', 'cellA#x')");
            Client.SvrPort = _server.Port;
            Connect(new Client("127.0.0.1", this, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem));
            Channel chl = _client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 1);
            MainChannelModel model = new MainChannelModel(chl) { TestID = chl.TestID };
            ListViewParamVisible visible = new ListViewParamVisible { ListShowStartTime = true, ListShowBarcode = true, ListShowChlRemark = true, ListShowCap = true };

            model.RefreshData(DisplayItemType.List, visible);

            Assert.True(model.IsOnline);
            Assert.False(model.IsIdleStatus);
            Assert.Equal(StepType.Text(StepType.type.CCChg), model.Status);
            Assert.Equal(1u, model.CycleNum);
            Assert.Equal("3.65", model.Volt);
            // current and capacity come as mA and mAh on a 6 A range
            Assert.Equal("1.5", model.Curr);
            // Cap=1200 in the data file shows as 1.2.
            Assert.Equal("1.2", model.Cap);
            Assert.Equal("2024.03.01 08:00:00", model.StartTime);
            Assert.Equal("2024.03.01", model.StartDate);
            Assert.Equal("BC100", model.BarCode);
            // The info cellA#x shows as cellA, so the remark is the text before the #.
            Assert.Equal("cellA", model.ChlRemark);

            // new values from the server reach the row's channel
            _server.Channels[0].Volt = 3.7;
            // Waiting for DEV_CHLINFO makes sure the pushed channel has reached the client before
            // the second refresh reads it.
            _server.PushChls(new List<Channel> { _server.Channels[0] });
            WaitFor(NetEvent.type.DEV_CHLINFO);
            model.RefreshData(DisplayItemType.List, visible);

            Assert.Equal("3.7", model.Volt);
        }

        [Fact]
        public void IdleNineSeriesRowReadsItsTestTablesAndRealTimeParameters()
        {
            DateTime end = new DateTime(2024, 3, 1, 10, 0, 0);
            // The end time is in microseconds: milliseconds since the local-time epoch, times
            // 1000. The model must turn it back into 10:00:00 local time.
            long endUs = (long)(end - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds * 1000;
            Bts63.Run("create table `005a0003_1` like test9; create table barcode_20240301 like barcode9");
            // rt_param lists two parameters, T and AuxV on aux 7. ListRtValue9=3600,4.125 in the
            // data file then gives 3600 for TotalTime and 4.125 for AuxVolt, in that order.
            Bts63.Run("insert into `005a0003_1` (mid_nuid, chl_phyid, test_id, bgn_time, end_time, data_type, rt_param) values (5898243, 1, 5, 0, " + endUs + ", 0, "
                + "'[{\"Name\":\"T\",\"VarBuildInType\":\"TotalTime\"},{\"Name\":\"AuxV\",\"AuxID\":7,\"VarBuildInType\":\"ParallelVoltage\"}]')");
            Bts63.Run("insert into barcode_20240301 values (5898243, 1, 1, 5, 'BC9S')");
            Client9.SvrPort = _server.Port;
            Connect(new Client9("127.0.0.1", this, "9.0", true, SysConfigParam.Language_Tpye.FollowSystem));
            // Client9 looks channels up by the device's Nuid, unit and channel, not by device type
            // and id.
            Channel chl = ((Client9)_client).LookForChl(_client.LookForDev(DevType.type.BTS9S, 3).Nuid, 1, 1);
            MainChannelModel model = new MainChannelModel(chl) { TestID = chl.TestID };
            ListViewParamVisible visible = new ListViewParamVisible { ListShowEndTime = true, ListShowTotalTime = true, ListShowAuxVolt = true, ListShowBarcode = true };

            model.RefreshData(DisplayItemType.List, visible);

            // IsRunning=False makes the row idle, so Status shows the work type Online instead of
            // a step type.
            Assert.True(model.IsIdleStatus);
            Assert.Equal(WorkType.Text(WorkType.type.Online), model.Status);
            Assert.Equal("2024.03.01 10:00:00", model.EndTime);
            Assert.Equal("2024.03.01", model.EndDate);
            Assert.Equal(2, chl.ChlRtParam9.Count);
            Assert.Equal("3600", model.TotalTime);
            Assert.Equal("4.125", model.AuxVolt);
            Assert.Equal("BC9S", model.BarCode);
        }
    }
}
