/*
 * Checks HisContinueLoading.IsCurrSvrTest on ndax files written into a per-instance temp folder.
 * Each instance resets the database with server GUID SVR-A, and Dispose deletes the folder. Load
 * writes a file naming the given server GUID through the BTSDALib.HisContinueTests helpers, loads
 * it and requires an empty error code.
 */
using System;
using System.IO;
using BTSDALib;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// HisContinueLoading.IsCurrSvrTest: the history test must be in this server's records and, when the
    /// file names a server GUID, on that server
    /// </summary>
    [Collection("bts63")]
    public class HisContinueSvrTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path, so separate test runs do not share files.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public HisContinueSvrTests()
        {
            Directory.CreateDirectory(_dir);
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('8.1.0.0', 'SVR-A')");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        HisContinueLoading Load(string name, string guid)
        {
            var loading = new HisContinueLoading(BTSDALib.HisContinueTests.Chl(1, 1, 2));
            string errCode = string.Empty;
            loading.LoadFile(BTSDALib.HisContinueTests.WriteNdax(_dir, name, true, guid), ref errCode);
            Assert.Equal(string.Empty, errCode);
            return loading;
        }

        [Fact]
        public void OnlyATestOfThisServerCanContinue()
        {
            uint devUid = ValueValidate.MakeDevUid((byte)DevType.type.dev24_4sV8X_samba, 1);
            HisContinueLoading loading = Load("a", "SVR-A");
            // No test row exists yet, so even a file naming SVR-A is refused.
            Assert.False(loading.IsCurrSvrTest());

            // Once this row exists, files naming SVR-A or no GUID pass, while a file naming SVR-B
            // is still refused.
            Bts63.Run(string.Format("insert into test (dev_uid, unit_id, chl_id, test_id, start_time) values ({0}, 1, 3, 42, '2023-11-14 22:13:21')", devUid));
            Assert.True(loading.IsCurrSvrTest());
            Assert.True(Load("none", string.Empty).IsCurrSvrTest());
            Assert.False(Load("b", "SVR-B").IsCurrSvrTest());
        }
    }
}
