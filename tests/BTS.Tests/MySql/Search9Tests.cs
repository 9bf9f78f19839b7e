/*
 * Tests for the private Select9 search, called by reflection on a schema rebuilt by Bts63.Reset.
 * Each test creates per-channel test9 tables and a monthly barcode9 table, fills rows, and checks
 * which tests come back, in what order and with which joined barcode. The bts63 collection runs
 * these tests one at a time.
 */
using System;
using System.Data;
using System.Reflection;
using Common;
using WpfBTS.ViewModel;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 UcSearchDataViewModel.Select9 (the history search on a 9 series server): the per-channel test tables
    /// and monthly barcode tables, joined by the query GetSql9 builds.
    /// </summary>
    [Collection("bts63")]
    public class Search9Tests
    {
        /// <summary>
        /// Select9 puts its result into the DataSet given as its last argument, so the helper reads
        /// it back from the argument array after Invoke. It returns null when no table was added.
        /// </summary>
        private static DataView Select9(UcSearchDataViewModel vm, HisDataSearchModel cnd, DateTime startTime, DateTime endTime)
        {
            object[] args = { Bts63.SvrIP, cnd, startTime, endTime, new DataSet() };
            typeof(UcSearchDataViewModel).GetMethod("Select9", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, args);
            DataSet ds = (DataSet)args[4];
            return ds.Tables.Count == 0 ? null : ds.Tables[0].DefaultView;
        }

        [Fact]
        public void NineSeriesTestsComeWithTheirBarcodes()
        {
            Bts63.Reset();
            Bts63.Run("create table `00001a2b_3` like test9; create table `00001a2b_13` like test9; create table barcode_20240101 like barcode9");
            // Test 3 differs from test 2 only in batch and data_type 1, and it is missing from the
            // two rows the search returns.
            Bts63.Run("insert into `00001a2b_3` (mid_nuid, mid_dev_id, unit_id, chl_phyid, test_datasn, test_id, bgn_time, end_time, batch, data_type) values (6699, 5, 1, 3, 100, 1, 2000000, 3000000, 'b1', 0), (6699, 5, 1, 3, 50, 2, 4000000, 5000000, 'b2', 0), (6699, 5, 1, 3, 50, 3, 4000000, 5000000, 'b3', 1)");
            Bts63.Run("insert into `00001a2b_13` (mid_nuid, mid_dev_id, unit_id, chl_phyid, test_datasn, test_id, bgn_time, end_time, batch, data_type) values (6699, 5, 1, 13, 10, 1, 2000000, 3000000, 'b4', 0)");
            // The barcode row matches nuid 6699, unit 1, channel 3, test 1, so only test 1 gets
            // BC1.
            Bts63.Run("insert into barcode_20240101 values (6699, 1, 3, 1, 'BC1')");

            var vm = new UcSearchDataViewModel();
            HisDataSearchModel cnd = vm.HisDataSearch;
            cnd.DevID = "5";
            cnd.UnitID = "1";
            cnd.ChlID = "3";
            // bgn_time 2000000 is in microseconds, 2 seconds after the epoch, so the range starts
            // in 1969 to cover it. The rows of channel 13 are left out by the channel filter.
            DataView dv = Select9(vm, cnd, new DateTime(1969, 12, 30), DateTime.Now);

            Assert.Equal(2, dv.Count);
            // Test 2 starts at 4000000, later than test 1 at 2000000, and comes first.
            Assert.Equal(2, Sql.ParseInt32(dv, 0, "test_id"));
            Assert.Equal(string.Empty, Sql.ParseStr(dv, 0, "barcode"));
            Assert.Equal("BC1", Sql.ParseStr(dv, 1, "barcode"));
            Assert.Equal("127.0.0.1(9.1)", Sql.ParseStr(dv, 1, "ser_ip"));
            Assert.Equal(2000000L, Sql.ParseInt64(dv, 1, "start_timelong"));
        }

        // the range is the one DoHisSelect makes of the panel's mode, not the panel's date pickers: a custom
        // day runs to 23:59:59, "all" has no bounds
        [Fact]
        public void NineSeriesSearchUsesTheRangeOfTheSearchMode()
        {
            Bts63.Reset();
            Bts63.Run("create table `00001a2b_3` like test9; create table barcode_20240101 like barcode9");
            DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // This converts a local time to microseconds counted from a local-time 1970 epoch, the
            // same unit as bgn_time above.
            Func<DateTime, long> us = t => (long)(t - epoch).TotalMilliseconds * 1000;
            Bts63.Run(string.Format("insert into `00001a2b_3` (mid_nuid, mid_dev_id, unit_id, chl_phyid, test_datasn, test_id, bgn_time, end_time, batch, data_type) values (6699, 5, 1, 3, 100, 1, {0}, {1}, 'b1', 0), (6699, 5, 1, 3, 100, 2, {2}, {3}, 'b2', 0)",
                us(new DateTime(2024, 1, 5, 8, 0, 0)), us(new DateTime(2024, 1, 5, 9, 0, 0)), us(new DateTime(2023, 6, 1, 8, 0, 0)), us(new DateTime(2023, 6, 1, 9, 0, 0))));

            var vm = new UcSearchDataViewModel();
            var cnd = new HisDataSearchModel { DevID = "5", UnitID = "1", ChlID = "3", StartTime = new DateTime(2024, 1, 5), EndTime = new DateTime(2024, 1, 5) };
            // The range for 2024-01-05 covers test 1 (08:00 that day) and excludes test 2 (June
            // 2023). With MinValue and MaxValue, both tests are found.
            DataView dv = Select9(vm, cnd, new DateTime(2024, 1, 5), new DateTime(2024, 1, 5, 23, 59, 59));
            Assert.Equal(1, dv.Count);
            Assert.Equal(1, Sql.ParseInt32(dv, 0, "test_id"));
            Assert.Equal(2, Select9(vm, cnd, DateTime.MinValue, DateTime.MaxValue).Count);
        }
    }
}
