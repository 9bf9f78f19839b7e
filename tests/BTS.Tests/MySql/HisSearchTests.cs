using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Common;
using Common.Version;
using WpfBTS.Utils;
using WpfBTS.ViewModel;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 history search: the query UcSearchDataViewModel.GetSql builds for each history table that
    /// MySql.GetAllTableName lists, with the range of the panel's dates (DoHisSelect, which turns the panel's mode
    /// into the range and calls it, shows a WPF message box and can't be compiled by Mono's JIT), and the data file
    /// that DownloadUtil.GetDataFile gives the view, compare, export and report commands for a record.
    /// </summary>
    [Collection("bts63")]
    public class HisSearchTests
    {
        private const string HTestRow = "insert into h_test{0} (dev_uid, unit_id, chl_id, test_id, start_time, end_time, rec_num, batch_no, battery_code, creator, info) values ({1}, 1, {2}, {3}, '{4}', '{5}', 100, 'b', 'code{3}', 'op', '{6}')";

        private static readonly UcSearchDataViewModel Vm = new UcSearchDataViewModel();

        private static DataSet Search(HisDataSearchModel cnd, DateTime startTime, DateTime endTime, ServerVersion svrVer, string strTableName)
        {
            object[] args = { cnd, startTime, endTime, svrVer, strTableName, -1 };
            return MySqlHelper.GetDataSet(Bts63.SvrIP, (string)typeof(UcSearchDataViewModel).GetMethod("GetSql", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Vm, args));
        }

        private static uint[] SearchDatedTables(HisDataSearchModel cnd, DateTime startTime)
        {
            return MySql.GetAllTableName(Bts63.SvrIP).SelectMany(t => Search(cnd, startTime, new DateTime(2024, 1, 6, 23, 59, 59), ServerVersion.V_800, t).Tables[0].Rows.Cast<DataRow>())
                .Select(r => (uint)r["test_id"]).ToArray();
        }

        // the remark's % and _ match only themselves: unescaped, tests 1 and 4 would match too;
        // the date range (the panel's custom mode) leaves out test 5 until its start is moved back
        [Fact]
        public void SearchFindsTestsInTheDatedTablesOfTheRange()
        {
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('8.0.0', 'guid')");
            Bts63.Run("create table h_test20231220 like test; create table h_test20240105 like test; create table h_test20240106 like test");
            Bts63.Run(string.Format(HTestRow, "20240105", 30005, 1, 1, "2024-01-05 08:00:00", "2024-01-05 09:00:00", "cell 50% a''b"));
            Bts63.Run(string.Format(HTestRow, "20240106", 270005, 2, 2, "2024-01-06 08:00:00", "2024-01-06 09:00:00", "x50%_a''b"));
            Bts63.Run(string.Format(HTestRow, "20240106", 30006, 1, 3, "2024-01-06 08:00:00", "2024-01-06 09:00:00", "cell 50% a''b"));
            Bts63.Run(string.Format(HTestRow, "20240106", 30005, 1, 4, "2024-01-06 10:00:00", "2024-01-06 11:00:00", "cell 500 a''b"));
            Bts63.Run(string.Format(HTestRow, "20231220", 30005, 1, 5, "2023-12-20 10:00:00", "2023-12-20 11:00:00", "y50%_a''b"));

            Assert.Equal(ServerVersion.V_800, MySql.GetSvrVersion(Bts63.SvrIP));
            var cnd = new HisDataSearchModel { DevID = "5", Remark = "50%_a'b" };
            Assert.Equal(new uint[] { 2 }, SearchDatedTables(cnd, new DateTime(2024, 1, 1)));
            Assert.Equal(new uint[] { 2, 5 }, SearchDatedTables(cnd, new DateTime(2023, 12, 1)));
        }

        // a server before 8.0.0: the test in h_test, its remark (UTF-8 bytes) in test_note, its barcode in
        // barcode_history; its data file is found in h_test too
        [Fact]
        public void OldServerRecordsComeWithRemarkBarcodeAndDataFile()
        {
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('6.22.0', 'guid')");
            string strInfo = StrChg.UnicodeToUtf8Str("电芯A组");
            Bts63.Run("insert into h_test (dev_uid, unit_id, chl_id, test_id, start_time, end_time, rec_num, ndc_path) values (30005, 1, 2, 9, now(), now(), 10, 'D:\\\\data\\\\9.ndax')");
            Bts63.Run("insert into test_note (dev_uid, unit_id, chl_id, test_id, pair_id, batch_no, creator, info, update_time) values (30005, 1, 2, 9, 1, 'b', 'op', '" + strInfo + "', now())");
            Bts63.Run("insert into barcode_history values (30005, 1, 2, 9, 'code9')");

            ServerVersion svrVer = MySql.GetSvrVersion(Bts63.SvrIP);
            DataSet ds = Search(new HisDataSearchModel { Remark = "电芯" }, DateTime.MinValue, DateTime.MaxValue, svrVer, "");
            typeof(UcSearchDataViewModel).GetMethod("ResetResultString", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Vm, new object[] { ds, svrVer });
            DataView dv = ds.Tables[0].DefaultView;
            Assert.Equal(1, dv.Count);
            Assert.Equal(new[] { "电芯A组", "code9" }, new[] { Sql.ParseStr(dv, 0, "info"), Sql.ParseStr(dv, 0, "barcode") });
            var chl = new Channel { SvrIP = Bts63.SvrIP, DevType = DevType.type.BTS25, DevID = 5, UnitID = 1, ChlID = 2, TestID = 9 };
            Assert.Equal(@"D:\data\9.ndax", DownloadUtil.Instance.GetDataFile(chl));
        }
    }
}
