using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// The statements of the jobs that the other database tests do not run, in the forms the code
    /// builds them (001 history delete before 6.22 and for Plus/DCIR devices, log search, 009
    /// MainChannelModel), run against db/bts63.sql.
    /// </summary>
    [Collection("bts63")]
    public class SqlStatementsTests
    {
        [Fact]
        public void EveryStatementRunsOnTheSchema()
        {
            Bts63.Reset();
            string strSql = " dev_uid = 30005 and unit_id = 1 and chl_id = 2 and test_id = 7";
            string strSql2 = " dev_uid = 30005 and chl_id = 2 and test_id = 7";
            string[] statements =
            {
                // WinDeleteHistoryData.DeleteSingleHisData, server before 6.22 (no table suffix)
                "select * from test where " + strSql + " order by test_id desc limit 1",
                "select * from h_bts_step_move where " + strSql,
                "select * from h_test where " + strSql,
                "delete from h_version where " + strSql,
                "delete from h_version_xwj where " + strSql,
                "delete from remark where " + strSql,
                "delete from barcode_history where " + strSql,
                "delete from h_comb_zwj_map where dev_type = 3 and dev_id_real = 5 and unit_id_real = 1 and chl_id_real = 2 and test_id = 7",
                "delete from test_note where " + strSql,
                "delete from h_bts612_chlmap where dev_uid = 30005 and unit_id = 1 and chl_map_id = 2 and test_id = 7",
                "delete from h_bts613_step where " + strSql,
                "delete from cap_step85 where " + strSql2,
                "delete from cap_plat85 where " + strSql2,
                "delete from h_log_mid85 where " + strSql2,
                "delete from cap_step83 where " + strSql,
                "delete from cap_plat83 where " + strSql,
                "delete from h_log_mid83 where " + strSql,
                "delete from h_test where " + strSql,
                // UcSearchDataViewModel log search
                "select * from log_mid85 where  dev_uid = 270005 and chl_id = 2",
                "select test_id,dev_uid,unit_id,chl_id,ndc_path from test where dev_uid = 30005 and ((dev_uid / 10000 >= 27  and chl_id = 2) or (dev_uid / 10000 < 27   and unit_id = 1 and chl_id = 2))",
                "select * from h_bts_step_move where move_dev_uid = 30005 and move_unit_id = 1 and move_chl_id = 2 and move_test_id = 7",
                "select * from h_log_mid85 where dev_uid = 270005 and chl_id = 2 and test_id = 7 order by log_seq_id desc",
                "select * from h_log_mid where dev_uid = 30005 and unit_id = 1 and chl_id = 2 and test_id = 7 group by seq_id,test_atime,test_ir",
                // MainChannelModel
                "select * from test where dev_uid = 30005 and unit_id = 1 and chl_id = 2 order by test_id desc limit 1",
                "select * from test_note where dev_uid = 30005 and unit_id = 1 and chl_id = 2 and test_id = 7 order by pair_id desc",
                "select * from test where dev_uid = 30005 and unit_id = 1 and chl_id = 2 and test_id = 7",
                "select * from barcode_current where dev_uid = 30005 and unit_id = 1 and chl_id = 2 and test_id = 7",
                "select * from cap_step where dev_uid = 30005 and unit_id = 1",
                "select * from cap_step83 where dev_uid = 30005 and chl_id = 2 and test_id = 7 order by seq_id asc limit 1",
                "select * from cap_step85 where dev_uid = 270005 and chl_id = 2 and test_id = 7 order by seq_id asc limit 1",
            };
            foreach (string statement in statements)
            {
                MySqlHelper.ExecuteNonQuery(Bts63.SvrIP, statement);
            }
        }
    }
}
