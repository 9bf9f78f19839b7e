/*
 * Builds .ndax archives with the project's own writers (a data.ndc of four records, a TestInfo.xml
 * and optionally a Step.xml, zipped with FastZip) and checks what HisContinueLoading reads from
 * them. It also checks that an archive without a step file is refused, and that
 * HisContinueMultLoading, run against the in-process BTS server, continues a test only on the idle
 * channel. Each test instance gets its own temp folder, which the constructor creates and Dispose
 * deletes with everything in it. The server test points the static Client.SvrPort at that server
 * and sets it back to Client.PORT afterwards. The collection attribute keeps this class from
 * running in parallel with other tests in the same collection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BTSDALib;
using Common;
using Common.Ndc;
using ICSharpCode.SharpZipLib.Zip;
using Network;
using Xunit;

namespace BTS.Tests.BTSDALib
{
    /// <summary>
    /// History continue: an .ndax written by the project's own writers read back by HisContinueLoading,
    /// and HisContinueMultLoading sending the continue requests to the BTS server stand-in
    /// </summary>
    [Collection("BTS server stand-in")]
    public class HisContinueTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test writes into its own GUID-named
        /// folder and never sees another test's files.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public HisContinueTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        string WriteNdax(string name, bool withStep)
        {
            return WriteNdax(_dir, name, withStep, string.Empty);
        }

        /// <summary>
        /// an .ndax of test 42 on channel 3: four records, TestInfo.xml with the server GUID, Step.xml
        /// </summary>
        internal static string WriteNdax(string dir, string name, bool withStep, string guid)
        {
            // The source folder is named like the archive and stays beside the .ndax in dir after
            // zipping.
            string src = Path.Combine(dir, name);
            Directory.CreateDirectory(src);
            // Records 1 to 4 use integer division for StepID, (i+1)/2, which gives steps 1, 1, 2,
            // 2. Volt 3.5 + i/10 gives 3.6 to 3.9, and AbsTime runs from 1700000001 to 1700000004.
            // The last record therefore has SeqID 4, step 2 and 3.9 V, which the loading test
            // checks.
            NdcFile.WriteData(Path.Combine(src, "data.ndc"), NdcDefine.NdcVer.NdcVerLastest, 8, false, Enumerable.Range(1, 4).Select(i => new NdcFile.DataRecord
            {
                SeqID = (uint)i, StepID = (uint)(i + 1) / 2, Cycle = 1, TestTime = i, AbsTime = 1700000000 + i, Volt = 3.5 + i / 10.0, Curr = 2, Cap = i * 10
            }));
            // Channel 3 and test 42 are what HisChl is expected to report, not the channel the
            // loading object is built for.
            new XmlTestInfo { Chl = 3, TestID = 42, StartTime = "2023-11-14 22:13:21", Guid = guid }.Save(Path.Combine(src, "TestInfo.xml"));
            if (withStep)
            {
                Step step = new Step();
                step.ListStep.Add(new StepItem { StepID = 1, StepTypee = StepType.type.CCChg });
                step.ListStep.Add(new StepItem { StepID = 2, StepTypee = StepType.type.END });
                // Two steps, a CC charge and END; the loading test asserts this count of 2 on
                // Step.ListStep.
                Assert.True(new XmlStep().SaveFile(Path.Combine(src, "Step.xml"), step, "1.0"));
            }
            string path = Path.Combine(dir, name + ".ndax");
            // Not recursive, so the files in src become entries at the archive root; a null file
            // filter does not exclude any file.
            new FastZip().CreateZip(path, src, false, null);
            return path;
        }

        internal static Channel Chl(ushort devID, byte unitID, int chlID)
        {
            return new Channel { SvrIP = "127.0.0.1", DevType = DevType.type.dev24_4sV8X_samba, DevID = devID, UnitID = unitID, ChlID = chlID };
        }

        [Fact]
        public void LoadingAnNdaxGivesTheLastRecordTheStepAndTheHistoryChannel()
        {
            // Built for device 1, unit 1, channel 2; the assertions then expect HisChl to carry
            // channel 3 and test 42 from TestInfo.xml, with unit 1.
            var loading = new HisContinueLoading(Chl(1, 1, 2));
            string errCode = string.Empty;

            loading.LoadFile(WriteNdax("test", true), ref errCode);

            Assert.Equal(string.Empty, errCode);
            // MaxSeqID 4 and StepIndex 2 are the SeqID and StepID of the fourth record, where
            // (4+1)/2 = 2.
            Assert.Equal(4u, loading.MaxSeqID);
            Assert.Equal(2u, loading.StepIndex);
            Assert.Equal(2, loading.Step.ListStep.Count);
            Assert.Equal(3, loading.HisChl.ChlID);
            Assert.Equal(42u, loading.HisChl.TestID);
            Assert.Equal(1, loading.HisChl.UnitID);
            // EsBuf holds one raw record of NdcFile.RecordSize bytes. Its first four bytes read
            // back as SeqID 4, and the double at offset 32 reads back as the last voltage, 3.5 +
            // 4/10 = 3.9, compared to six decimals.
            Assert.Equal(NdcFile.RecordSize, loading.EsBuf.Length);
            Assert.Equal(4u, BitConverter.ToUInt32(loading.EsBuf, 0));
            Assert.Equal(3.9, BitConverter.ToDouble(loading.EsBuf, 32), 6);
            // The expected value is the last AbsTime, 1700000004 seconds after the Unix epoch,
            // turned into local time, so the string depends on the machine's time zone.
            Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(1700000004).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), loading.EndTime);
            Assert.True(loading.OnApply(ref errCode));
        }

        [Fact]
        public void AnNdaxWithoutStepFileIsRefused()
        {
            var loading = new HisContinueLoading(Chl(1, 1, 2));
            string errCode = string.Empty;

            loading.LoadFile(WriteNdax("nostep", false), ref errCode);

            Assert.NotEqual(string.Empty, errCode);
            // A refused load leaves NdcLast null, and OnApply then fails with its own error text
            // as well.
            Assert.Null(loading.NdcLast);
            string applyErr = string.Empty;
            Assert.False(loading.OnApply(ref applyErr));
            Assert.NotEqual(string.Empty, applyErr);
        }

        [Fact]
        public void ContinueRunsOnTheIdleChannelAndFailsOnTheRunningOne()
        {
            // The port the server really listens on is read from server.Port after Start and
            // copied into the static Client.SvrPort before the client is created.
            var server = new BtsServer.Server(0);
            server.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt"));
            server.Start();
            Client.SvrPort = server.Port;
            var events = new BlockingCollection<NetEvent>();
            Client client = new Client("127.0.0.1", this, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem);
            try
            {
                client.OnLineMsg += e => events.Add(e);
                NetEvent ev;
                // Takes events until the device list arrives or ten seconds pass with none. The
                // empty body only discards earlier events, and the channel lookups below are made
                // after this wait.
                while (events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != NetEvent.type.DEV_DEVLIST)
                {
                }
                // 1-1-1 is running a test, 1-1-3 is idle
                List<Channel> listChl = new List<Channel>
                {
                    client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 3),
                    client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 1),
                };
                var mult = new HisContinueMultLoading(new SysConfigParam(), client, listChl);
                string path = WriteNdax("mult", true);
                // Every task loads the same archive, and its load error text is stored on the task
                // before RunAllTask.
                foreach (var task in mult.ListTask)
                {
                    string errCode = string.Empty;
                    task.Loading.LoadFile(path, ref errCode);
                    task.LoadErrCode = errCode;
                }

                mult.RunAllTask();

                // The tasks are checked in the order of listChl: the idle channel 1-1-3 first,
                // then the running 1-1-1.
                Assert.Equal(HisContinueMultLoading.TaskItem.Status.OK, mult.ListTask[0].ContinueStatus);
                Assert.Equal(HisContinueMultLoading.TaskItem.Status.Failed, mult.ListTask[1].ContinueStatus);
                Assert.False(mult.IsRunning);
                // First only searches events already queued and does not block, so the
                // HIS_CONTINUE event must have arrived by the time RunAllTask returns.
                NetEventHisContinue done = (NetEventHisContinue)events.First(e => e.MsgType == NetEvent.type.HIS_CONTINUE);
                Assert.Equal(3, done.ChlID);
                Assert.Equal(42u, done.HisTestID);
                Assert.Equal(DevType.type.dev24_4sV8X_samba, done.MoveFromDevTypee);
                // The server side is checked too: the main (non-aux) channel 3 of device 1 is now
                // running.
                Assert.True(server.Channels.Single(c => !c.IsAux && c.DevID == 1 && c.ChlID == 3).IsRunning);
            }
            finally
            {
                // The client is disposed before the server stops, and the static port goes back to
                // its default so later tests connect normally.
                client.Dispose();
                server.Stop();
                Client.SvrPort = Client.PORT;
            }
        }
    }
}
