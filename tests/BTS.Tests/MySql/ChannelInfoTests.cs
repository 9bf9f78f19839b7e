/*
 * Seeds one device's live and dated history test tables, plus modify and note rows. It then checks
 * the MySql readers a channel's info views use: current test, history table name, remark, barcode,
 * start time, data file path and test notes. A second test checks that server version strings
 * parse into ServerVersion values that compare by their parts.
 */
using System;
using Common;
using Common.Version;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 008 WinChannelInfoViewModel, 009 MainChannelModel/DownloadRecord and 001 MainViewModel: a
    /// channel's current test and a finished test's remark, barcode, start, data file, step notes.
    /// </summary>
    [Collection("bts63")]
    public class ChannelInfoTests
    {
        /// <summary>
        /// An empty byte enum. Casting 3 to it passes the raw device type as an enum value to
        /// LookForTableName.
        /// </summary>
        private enum DevTypeNo : byte
        {
        }

        [Fact]
        public void RunningAndFinishedTestsOfAChannel()
        {
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('8.0.1', '{6F9619FF}')");
            // History tables copy test's layout under a date suffix. LookForTableName returns the
            // suffix of the table holding a test, or empty when the test is only in the live
            // table.
            Bts63.Run("create table h_test20240105 like test; create table h_test20240201 like test");
            // 'd\\\\7.ndc' in the source stores d\7.ndc, which GetNdcPath returns below.
            Bts63.Run("insert into h_test20240105 (dev_uid, unit_id, chl_id, test_id, start_time, battery_code, info, ndc_path) values (30005, 1, 2, 7, '2024-01-05 08:00:00', 'BC7', 'cellA#x', 'd\\\\7.ndc')");
            // Test 8 on channel 2 is live, so it is that channel's current test. Channel 4 has no
            // test and yields 0.
            Bts63.Run("insert into test (dev_uid, unit_id, chl_id, test_id, start_time, battery_code, info) values (30005, 1, 2, 8, '2024-02-01 08:00:00', 'BC8', 'run'), (30005, 1, 3, 9, now(), 'BC9', '')");
            Bts63.Run("insert into bts_step_modify values (30005, 1, 2, 7), (30005, 1, 2, 7), (30005, 1, 2, 8)");
            Bts63.Run("insert into test_note (dev_uid, unit_id, chl_id, test_id, pair_id, sn, formation_name, step_name) values (30005, 1, 2, 7, 2, 'SN-b', 'F2', 's2.xml'), (30005, 1, 2, 7, 1, 'SN-a', 'F1', 's1.xml')");

            Assert.Equal("{6F9619FF}", MySql.GetSvrGUID(Bts63.SvrIP, false));
            Assert.Equal(8u, MySql.GetCurrTestID(Bts63.SvrIP, 3, 5, 1, 2));
            Assert.Equal(0u, MySql.GetCurrTestID(Bts63.SvrIP, 3, 5, 1, 4));
            Assert.Equal("20240105", MySql.LookForTableName(Bts63.SvrIP, (DevTypeNo)3, 5, 1, 2, 7));
            Assert.Equal(string.Empty, MySql.LookForTableName(Bts63.SvrIP, (DevTypeNo)3, 5, 1, 2, 8));

            string remark;
            Assert.True(MySql.GetRemark(Bts63.SvrIP, 3, 5, 1, 2, 7, out remark));
            Assert.Equal("cellA#x", remark);
            // Test 6 exists nowhere, so GetRemark reports false.
            Assert.False(MySql.GetRemark(Bts63.SvrIP, 3, 5, 1, 2, 6, out remark));
            Assert.Equal("BC7", MySql.GetBarcode(Bts63.SvrIP, 3, 5, 1, 2, 7));
            Assert.Equal("BC8", MySql.GetBarcode(Bts63.SvrIP, 3, 5, 1, 2, 8));
            Channel chl = new Channel { SvrIP = Bts63.SvrIP, DevType = (DevType.type)3, DevID = 5, UnitID = 1, ChlID = 2 };
            // The Channel overloads called with 0 read the current test 8, whose barcode and
            // remark are in the live table.
            Assert.Equal("BC8", MySql.GetBarcode(chl, 0));
            Assert.Equal("run", MySql.GetRemark(chl, 0));
            Assert.Equal(new DateTime(2024, 1, 5, 8, 0, 0), MySql.GetStartDateTime(Bts63.SvrIP, 3, 5, 1, 2, 7));
            Assert.Equal("d\\7.ndc", MySql.GetNdcPath(Bts63.SvrIP, 3, 5, 1, 2, 7));
            // Only history tables are searched. BC7 is in one, while BC8 exists only in the live
            // test table.
            Assert.True(MySql.IsBarcodeExistInHistory(Bts63.SvrIP, "BC7"));
            Assert.False(MySql.IsBarcodeExistInHistory(Bts63.SvrIP, "BC8"));

            Assert.Equal(2, MySql.GetModifyCount(Bts63.SvrIP, 3, 5, 1, 2, 7));
            // Note rows were inserted pair 2 first. -1 returns the pair 2 row, while 1 and 2 pick
            // their own pairs.
            Assert.Equal("SN-b", MySql.GetTestNoteChlInfo(Bts63.SvrIP, 3, 5, 1, 2, 7, -1).SN);
            Assert.Equal("F1", MySql.GetTestNoteChlInfo(Bts63.SvrIP, 3, 5, 1, 2, 7, 1).FormationName);
            Assert.Equal("s2.xml", MySql.GetTestNoteChlInfo(Bts63.SvrIP, 3, 5, 1, 2, 7, 2).StepName);
        }

        [Fact]
        public void ServerVersionOrdersByItsParts()
        {
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('6.22.3', '')");
            ServerVersion ver = MySql.GetSvrVersion(Bts63.SvrIP);
            // 6.22.3 must fall between ver062200000 and V_800. After the update, 9.0 must equal
            // V_9_0, and the raw string must read back unchanged.
            Assert.True(ver > ServerVersion.ver062200000 && ver < ServerVersion.V_800);
            Bts63.Run("update svr_info set svr_version = '9.0'");
            Assert.Equal(ServerVersion.V_9_0, MySql.GetSvrVersion(Bts63.SvrIP));
            Assert.Equal("9.0", MySqlHelper9.GetSvrVersionStr(Bts63.SvrIP, false));
        }
    }
}
