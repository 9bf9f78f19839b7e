/*
 * Tests the calibration upload classes against a local CaliServiceHost that records the request
 * bodies it receives for each endpoint. Each test gets a host on a free loopback port and a
 * GetCaliTaskID.ini pointing at it with account and password. A test then either calls an upload
 * method directly, or queues values and starts a static upload thread with Run, polling the host's
 * bodies with WaitFor. Dispose aborts every thread a test started and stops the current host.
 * Tests that count cached failures first delete their cache folder under the config directory, so
 * the count starts from zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CaliService;
using Common;
using Common.Cail;
using DorveMex.BLL;
using Xunit;

namespace BTS.Tests.DorveMex
{
    /// <summary>
    /// The uploads share GetCaliTaskID.ini and static queues: one collection, run one after another.
    /// </summary>
    [Collection("CaliService")]
    public class CaliUploadTests : IDisposable
    {
        /// <summary>
        /// Kept so a test that stops the host can start a new one on the same port, which keeps the
        /// CaliServer address in the ini valid.
        /// </summary>
        private readonly int _port;
        /// <summary>
        /// Not readonly because two tests replace the host after stopping it; Dispose stops
        /// whichever host is current.
        /// </summary>
        private CaliServiceHost _service;
        /// <summary>
        /// Threads started through Run; the upload loops are only ended by the abort in Dispose.
        /// </summary>
        private readonly List<Thread> _threads = new List<Thread>();
        private readonly TipLog _log = new TipLog();

        public CaliUploadTests()
        {
            // Binding port 0 lets the system pick a free port; the listener is stopped at once so
            // the host can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            _service = new CaliServiceHost(_port);
            _service.Start();
            // Password is rewritten before every test, so a test that sets it to "wrong" does not
            // affect the next one.
            CaliRTData_Upload.WriteIni_GetCaliTaskID("CaliServer", "http://127.0.0.1:" + _port);
            CaliRTData_Upload.WriteIni_GetCaliTaskID("account", "cali01");
            CaliRTData_Upload.WriteIni_GetCaliTaskID("password", "pw");
            // The TipLog is handed to each upload class constructor; the objects themselves are
            // not kept.
            new CaliRTData_Upload(_log);
            new CaliKBValue_Upload(_log);
            new CaliTaskFinished_Up(_log);
        }

        public void Dispose()
        {
            // Threads are aborted before the host stops, so a loop still running does not post to
            // the next test's host.
            foreach (Thread t in _threads)
                t.Abort();
            _service.Stop();
        }

        private void Run(ThreadStart start)
        {
            // Background, so a thread that outlives the test does not keep the process alive.
            Thread t = new Thread(start) { IsBackground = true };
            t.Start();
            _threads.Add(t);
        }

        /// <summary>
        /// Polls every 50 ms up to 200 times, about 10 seconds, returning as soon as cond holds;
        /// the final call reports the state at the end of the wait.
        /// </summary>
        private static bool WaitFor(Func<bool> cond)
        {
            for (int i = 0; i < 200 && !cond(); i++)
                Thread.Sleep(50);
            return cond();
        }

        private static CaliGridDate Row(double setValue)
        {
            CailBox box = new CailBox { IP = "127.0.0.1", DevID = 1, VoltRange = 5 };
            box.dicCaliTaskID["127.0.0.1_1"] = 900;
            box.dicCaliTaskID["127.0.0.1_1_2"] = 901;
            return new CaliGridDate
            {
                IP = "127.0.0.1", Dev = 1, ChlID = 2, caliChl = new CaliChannel(box, 2), cali_action = 1,
                byCaliType = 0x11, dRangeVal = 5, SetValue = setValue, MeterValue = setValue + 0.001, ShowValue = setValue - 0.001,
                StartTime = DateTime.Now,
            };
        }

        [Fact]
        public void QueuedSamplesArePostedByTheUploadThread()
        {
            // Logs in first, so the queued sample is posted with a valid token.
            Assert.True(CaliRTData_Upload.GetToken_login());
            CaliRTData_Upload.AddUploadRTData(Row(2.5));
            Run(CaliRTData_Upload.RunThreadUploadRTData);

            // The upload thread posts asynchronously, so the test waits for exactly one sample
            // body.
            Assert.True(WaitFor(() => _service.Bodies("sample").Count == 1));
            string body = _service.Bodies("sample")[0];
            Assert.Contains("\"task_id\":900", body);
            Assert.Contains("\"task_sub_id\":901", body);
            Assert.Contains("\"control_value\":2.5", body);
            // With dRangeVal 5 the posted cali_scale is expected to read 50.0.
            Assert.Contains("\"cali_scale\":50.0", body);
        }

        [Fact]
        public void BadTokenLogsInAgainAndSendsTheBatch()
        {
            // A stale token makes the first post be refused, so the upload has to log in again
            // before sending.
            CaliRTData_Upload.WriteIni_GetCaliTaskID("Token", "expired");
            List<CaliGridDate> rows = new List<CaliGridDate> { Row(1) };
            Dictionary<long, short> seq = new Dictionary<long, short>();

            Assert.True(CaliRTData_Upload.RTData_Upload(rows, ref seq));
            // Exactly one Login body, carrying the account from the ini, and a new token written
            // back.
            Assert.Contains("cali01", _service.Bodies("Login").Single());
            Assert.NotEqual("expired", CaliRTData_Upload.ReadIni_GetCaliTaskID("Token", ""));
            Assert.Single(_service.Bodies("sample"));
        }

        [Fact]
        public void QueuedKBValuesArePostedByTheUploadThread()
        {
            Assert.True(CaliRTData_Upload.GetToken_login());
            // With bError true and err_code 7 the posted body is expected to carry state 3 and
            // conclusion 2.
            KBValue kb = new KBValue { ZwjIP = "127.0.0.1", Devid = 1, Chlid = 2, byCaliType = 0x12, rangeVal = 10, lAD_K = 12345, bError = true, err_code = 7, StartTime = DateTime.Now };
            kb.dicCaliTaskID["127.0.0.1_1"] = 900;
            kb.dicCaliTaskID["127.0.0.1_1_2"] = 901;
            CaliKBValue_Upload.AddUploadKBValue(kb);
            Run(CaliKBValue_Upload.RunThreadUploadKBValue);

            Assert.True(WaitFor(() => _service.Bodies("sample_kb").Count == 1));
            string body = _service.Bodies("sample_kb")[0];
            Assert.Contains("\"task_id\":900", body);
            Assert.Contains("\"state\":3", body);
            Assert.Contains("\"range\":10.0", body);
            Assert.Contains("\"AD_K_value\":12345", body);
            Assert.Contains("\"conclusion\":2", body);
        }

        /// <summary>
        /// Samples and K/B values of two devices queued in the same second go out in a batch per
        /// device, each under its own device's task
        /// </summary>
        [Fact]
        public void ValuesOfTwoDevicesArePostedUnderEachDevicesTask()
        {
            Assert.True(CaliRTData_Upload.GetToken_login());
            foreach (int dev in new[] { 1, 2 })
            {
                KBValue kb = new KBValue { ZwjIP = "127.0.0.1", Devid = dev, Chlid = 2, byCaliType = 0x12, rangeVal = 10, StartTime = DateTime.Now };
                kb.dicCaliTaskID["127.0.0.1_" + dev] = 900 + dev;
                CaliKBValue_Upload.AddUploadKBValue(kb);
                CaliGridDate row = Row(dev);
                // Row always builds device 1, so Dev is reset and the device's own key added to
                // the box's map.
                row.Dev = dev;
                row.caliChl.Box.dicCaliTaskID["127.0.0.1_" + dev] = 900 + dev;
                CaliRTData_Upload.AddUploadRTData(row);
            }
            Run(CaliKBValue_Upload.RunThreadUploadKBValue);
            Run(CaliRTData_Upload.RunThreadUploadRTData);

            Assert.True(WaitFor(() => _service.Bodies("sample_kb").Count == 2 && _service.Bodies("sample").Count == 2));
            foreach (string endpoint in new[] { "sample_kb", "sample" })
            {
                // Each endpoint must hold exactly one body per task, so the two devices are
                // neither merged nor duplicated.
                Assert.Single(_service.Bodies(endpoint), b => b.Contains("\"task_id\":901"));
                Assert.Single(_service.Bodies(endpoint), b => b.Contains("\"task_id\":902"));
            }
        }

        [Fact]
        public void FinishedTasksArePostedAsOneBatch()
        {
            Assert.True(CaliRTData_Upload.GetToken_login());
            // Both IDs are queued before the thread starts, so they are expected in a single post
            // as a JSON array.
            CaliTaskFinished_Up.AddUploadCaliTaskFinished(900);
            CaliTaskFinished_Up.AddUploadCaliTaskFinished(901);
            Run(CaliTaskFinished_Up.RunThreadUploadCaliTaskFinished);

            Assert.True(WaitFor(() => _service.Bodies("complete_conclusion_betch").Count == 1));
            Assert.Equal("[{\"task_id\":900},{\"task_id\":901}]", _service.Bodies("complete_conclusion_betch")[0]);
        }

        [Fact]
        public void RowThatCannotBeSentDoesNotHoldBackLaterSamples()
        {
            Assert.True(CaliRTData_Upload.GetToken_login());
            CaliGridDate bad = Row(1);
            // Action 3 with two meter values and one shown value gives the row the test treats as
            // one that cannot be sent.
            bad.cali_action = 3;
            bad.listMeterValue.AddRange(new double[] { 1.001, 1.002 });
            bad.listshowValue.Add(0.999);
            CaliRTData_Upload.AddUploadRTData(bad);
            Run(CaliRTData_Upload.RunThreadUploadRTData);
            // Gives the thread time to take the bad row before the good one is queued, so the good
            // one comes in a later pass.
            Thread.Sleep(1500);
            CaliRTData_Upload.AddUploadRTData(Row(2.5));

            Assert.True(WaitFor(() => _service.Bodies("sample").Count == 1));
            Assert.Contains("\"control_value\":2.5", _service.Bodies("sample")[0]);
        }

        [Fact]
        public void BatchFailedWhileServiceIsDownIsResentLater()
        {
            string dir = Common.BTS.ConfigDir() + "/CaliUpFailedData";
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Dictionary<long, short> seq = new Dictionary<long, short>();
            Assert.True(CaliRTData_Upload.GetToken_login());
            Assert.True(CaliRTData_Upload.RTData_Upload(new List<CaliGridDate> { Row(1) }, ref seq));

            // With the host down, the Row(2) batch fails and is written as one file in the cache
            // folder.
            _service.Stop();
            Assert.False(CaliRTData_Upload.RTData_Upload(new List<CaliGridDate> { Row(2) }, ref seq));
            Assert.Single(Directory.GetFiles(dir));

            // back after a second, so the next success names a new failed-data file
            Thread.Sleep(1100);
            // New host on the same port; its recorded bodies start empty, so Row(3) and the resent
            // Row(2) make the count two.
            _service = new CaliServiceHost(_port);
            _service.Start();
            Assert.True(CaliRTData_Upload.RTData_Upload(new List<CaliGridDate> { Row(3) }, ref seq));
            Run(CaliRTData_Upload.RunThreadUpFailedData);

            Assert.True(WaitFor(() => _service.Bodies("sample").Count == 2));
            // The second body is the resent Row(2), whose value is formatted as 2.0.
            Assert.Contains("\"control_value\":2.0", _service.Bodies("sample")[1]);
            // The cache file is deleted once its batch has been resent.
            Assert.True(WaitFor(() => Directory.GetFiles(dir).Length == 0));
        }

        /// <summary>
        /// A pass of the resend thread that fails, here on a success time saved under a regional
        /// format that this one does not read, does not end the thread: the batch goes out once
        /// the time reads again
        /// </summary>
        [Fact]
        public void ResendThreadOutlivesAPassThatFails()
        {
            string dir = Common.BTS.ConfigDir() + "/CaliUpFailedData";
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Dictionary<long, short> seq = new Dictionary<long, short>();
            Assert.True(CaliRTData_Upload.GetToken_login());
            _service.Stop();
            // The failed Row(2) batch is cached while the host is down, then the host comes back
            // and a login succeeds.
            Assert.False(CaliRTData_Upload.RTData_Upload(new List<CaliGridDate> { Row(2) }, ref seq));
            _service = new CaliServiceHost(_port);
            _service.Start();
            Assert.True(CaliRTData_Upload.GetToken_login());

            // The success time is written in the German format, so the resend pass reading it
            // fails; after 1.5 s it is rewritten in the current culture.
            CaliRTData_Upload.WriteIni_GetCaliTaskID("RTDataTime", DateTime.Now.ToString(CultureInfo.GetCultureInfo("de-DE")));
            Run(CaliRTData_Upload.RunThreadUpFailedData);
            Thread.Sleep(1500);
            CaliRTData_Upload.WriteIni_GetCaliTaskID("RTDataTime", DateTime.Now.ToString());

            Assert.True(WaitFor(() => _service.Bodies("sample").Any(b => b.Contains("\"control_value\":2.0"))));
        }

        [Fact]
        public void FinishedFlagRejectedBeforeAnySuccessIsCached()
        {
            string dir = Common.BTS.ConfigDir() + "/CaliUpFailedTaskFinished";
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            // a machine that has never stored a successful completion time
            string ini = Common.BTS.ConfigDir() + "/GetCaliTaskID.ini";
            // Drops the CaliTaskFinishedTime line from the ini, leaving no stored completion time.
            File.WriteAllLines(ini, File.ReadAllLines(ini).Where(l => !l.StartsWith("CaliTaskFinishedTime=")));
            CaliRTData_Upload.WriteIni_GetCaliTaskID("Token", "expired");

            // With an expired token and no stored time, the upload returns false and caches the
            // task in one file.
            Assert.False(CaliTaskFinished_Up.TaskFinished_Upload(new List<long> { 902 }));
            Assert.Single(Directory.GetFiles(dir));
        }

        /// <summary>
        /// A KB value refused for an expired token, when the new login fails too, is kept in the
        /// failed-upload cache for the resend thread
        /// </summary>
        [Fact]
        public void KBValueRefusedWhileTheLoginFailsIsCached()
        {
            string dir = Common.BTS.ConfigDir() + "/CaliUpFailedKBValue";
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            CaliRTData_Upload.WriteIni_GetCaliTaskID("Token", "expired");
            // The wrong password makes the re-login after the refused token fail too.
            CaliRTData_Upload.WriteIni_GetCaliTaskID("password", "wrong");
            KBValue kb = new KBValue { ZwjIP = "127.0.0.1", Devid = 1, Chlid = 2, byCaliType = 0x12, rangeVal = 10, StartTime = DateTime.Now };

            Assert.False(CaliKBValue_Upload.KBValue_Upload(new List<KBValue> { kb }));
            Assert.Single(Directory.GetFiles(dir));
        }

        [Fact]
        public void WrongPasswordFailsTheErpLogin()
        {
            CaliRTData_Upload.WriteIni_GetCaliTaskID("password", "wrong");
            Assert.False(CaliRTData_Upload.GetToken_login());
            // The login failure is reported through the TipLog handed to the uploaders.
            Assert.Contains(_log.Tips, t => t.Contains("wrong account or password"));
        }
    }
}
