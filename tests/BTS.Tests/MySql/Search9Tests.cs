/*
 * Seeds the bts63 database with per-channel tables copied from test9 and a monthly barcode table
 * copied from barcode9. It then calls the private Select9 through reflection with a device 5, unit
 * 1, channel 3 filter and reads the DataSet it fills. Two of channel 3's three tests come back:
 * test_id 2 first, with no barcode, and then test_id 1 with BC1.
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
        [Fact]
        public void NineSeriesTestsComeWithTheirBarcodes()
        {
            Bts63.Reset();
            // The number after the underscore matches chl_phyid in each table's rows: `_3` holds
            // channel 3's tests and `_13` holds channel 13's.
            Bts63.Run("create table `00001a2b_3` like test9; create table `00001a2b_13` like test9; create table barcode_20240101 like barcode9");
            // test_id 3 is the only row with data_type 1, and it is the one left out of the two
            // result rows.
            Bts63.Run("insert into `00001a2b_3` (mid_nuid, mid_dev_id, unit_id, chl_phyid, test_datasn, test_id, bgn_time, end_time, batch, data_type) values (6699, 5, 1, 3, 100, 1, 2000000, 3000000, 'b1', 0), (6699, 5, 1, 3, 50, 2, 4000000, 5000000, 'b2', 0), (6699, 5, 1, 3, 50, 3, 4000000, 5000000, 'b3', 1)");
            // The count of 2 shows that this channel 13 row is not picked up by the ChlID filter
            // of "3".
            Bts63.Run("insert into `00001a2b_13` (mid_nuid, mid_dev_id, unit_id, chl_phyid, test_datasn, test_id, bgn_time, end_time, batch, data_type) values (6699, 5, 1, 13, 10, 1, 2000000, 3000000, 'b4', 0)");
            Bts63.Run("insert into barcode_20240101 values (6699, 1, 3, 1, 'BC1')");

            var vm = new UcSearchDataViewModel();
            HisDataSearchModel cnd = vm.HisDataSearch;
            cnd.DevID = "5";
            cnd.UnitID = "1";
            cnd.ChlID = "3";
            // This early StartTime keeps every seeded bgn_time, including 2000000, inside the
            // search range.
            cnd.StartTime = new DateTime(1969, 12, 30);
            // Select9 fills the DataSet passed third; keeping the array lets it be read back after
            // Invoke.
            object[] args = { Bts63.SvrIP, cnd, new DataSet() };
            typeof(UcSearchDataViewModel).GetMethod("Select9", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, args);
            DataView dv = ((DataSet)args[2]).Tables[0].DefaultView;

            Assert.Equal(2, dv.Count);
            Assert.Equal(2, Sql.ParseInt32(dv, 0, "test_id"));
            Assert.Equal(string.Empty, Sql.ParseStr(dv, 0, "barcode"));
            Assert.Equal("BC1", Sql.ParseStr(dv, 1, "barcode"));
            // ser_ip joins the server address with a 9 series version label in parentheses.
            Assert.Equal("127.0.0.1(9.1)", Sql.ParseStr(dv, 1, "ser_ip"));
            Assert.Equal(2000000L, Sql.ParseInt64(dv, 1, "start_timelong"));
        }
    }
}
