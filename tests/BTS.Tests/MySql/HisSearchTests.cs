using System;
using System.Data;
using Common;
using Common.Version;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 UcSearchDataViewModel.DoHisSelect: the history tables the server writes, listed by
    /// MySql.GetAllTableName and read by the query that GetSql builds.
    /// </summary>
    [Collection("bts63")]
    public class HisSearchTests
    {
        private const string HTestRow = "insert into h_test{0} (dev_uid, unit_id, chl_id, test_id, start_time, end_time, rec_num, batch_no, battery_code, creator, info) values ({1}, 1, {2}, {3}, '{4}', '{5}', 100, 'b', 'code{3}', 'op', '{6}')";

        // GetSql for a server from 8.0.0 on, device type DUMMY, device id 5 and a remark
        private static string GetSql800(string strTableName, string strRemark)
        {
            string sql = "select 1 as colIndex,'ip' as ser_ip,(t.dev_uid % 10000) as dev_id,t.unit_id as unit_id,t.chl_id as chl_id,t.start_time as start_time,t.end_time as end_time,t.rec_num as max_seq_id,t.batch_no as test_name,";
            sql += " t.battery_code as barcode,";
            sql += "t.creator as creator,t.info as info,1 as result,t.test_id as test_id,(t.dev_uid / 10000) as dev_type from h_test" + strTableName + " as t ";
            sql += " where  t.dev_uid % 10000 = 5 and  info like '%" + StrChg.ChgSymbol(strRemark) + "%'";
            sql = "select * from (" + sql + ")b ";
            sql = sql + " order by start_time desc,dev_type asc, dev_id asc,unit_id asc,chl_id asc,test_id desc";
            return sql;
        }

        // the remark's % and _ match only themselves: unescaped, tests 1 and 4 would match too
        [Fact]
        public void SearchFindsTestsInEveryDatedTable()
        {
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('8.0.0', 'guid')");
            Bts63.Run("create table h_test20240105 like test; create table h_test20240106 like test");
            Bts63.Run(string.Format(HTestRow, "20240105", 30005, 1, 1, "2024-01-05 08:00:00", "2024-01-05 09:00:00", "cell 50% a''b"));
            Bts63.Run(string.Format(HTestRow, "20240106", 270005, 2, 2, "2024-01-06 08:00:00", "2024-01-06 09:00:00", "x50%_a''b"));
            Bts63.Run(string.Format(HTestRow, "20240106", 30006, 1, 3, "2024-01-06 08:00:00", "2024-01-06 09:00:00", "cell 50% a''b"));
            Bts63.Run(string.Format(HTestRow, "20240106", 30005, 1, 4, "2024-01-06 10:00:00", "2024-01-06 11:00:00", "cell 500 a''b"));

            Assert.Equal(ServerVersion.V_800, MySql.GetSvrVersion(Bts63.SvrIP));
            Assert.Equal(new[] { "20240106", "20240105" }, MySql.GetAllTableName(Bts63.SvrIP));
            DataSet dgv = new DataSet();
            foreach (string tableName in MySql.GetAllTableName(Bts63.SvrIP))
            {
                DataSet tempDataSet = MySqlHelper.GetDataSet(Bts63.SvrIP, GetSql800(tableName, "50%_a'b"));
                if (dgv.Tables.Count == 0)
                {
                    dgv = tempDataSet;
                }
                else
                {
                    dgv.Merge(tempDataSet, false, MissingSchemaAction.Ignore);
                }
            }

            DataView dv = dgv.Tables[0].DefaultView;
            Assert.Equal(1, dv.Count);
            Assert.Equal(2u, Sql.ParseUInt32(dv, 0, "test_id"));
            Assert.Equal(27, Sql.ParseInt32(dv, 0, "dev_type"));
            Assert.Equal("code2", Sql.ParseStr(dv, 0, "barcode"));
        }

        [Fact]
        public void OldServerRemarksAreStoredAsUtf8Bytes()
        {
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('6.22.0', 'guid')");
            string strInfo = StrChg.UnicodeToUtf8Str("电芯A组");
            Bts63.Run("insert into h_test (dev_uid, unit_id, chl_id, test_id, start_time, end_time, rec_num) values (30005, 1, 2, 9, '2024-01-05 08:00:00', '2024-01-05 09:00:00', 10)");
            Bts63.Run("insert into test_note (dev_uid, unit_id, chl_id, test_id, pair_id, batch_no, creator, info, update_time) values (30005, 1, 2, 9, 1, 'b', 'op', '" + strInfo + "', now())");
            Bts63.Run("insert into barcode_history values (30005, 1, 2, 9, 'code9')");

            ServerVersion svrVer = MySql.GetSvrVersion(Bts63.SvrIP);
            Assert.True(svrVer >= ServerVersion.ver062200000 && svrVer < ServerVersion.V_800);
            // GetSql before 8.0.0: h_test joined with test_note and barcode_history
            string sql = "select 1 as colIndex,'ip' as ser_ip,(t.dev_uid % 10000) as dev_id,t.unit_id as unit_id,t.chl_id as chl_id,t.start_time as start_time,t.end_time as end_time,t.rec_num as max_seq_id,n.batch_no as test_name,";
            sql += " b.battery_code as barcode,";
            sql += "n.creator as creator,n.info as info,1 as result,t.test_id as test_id,(t.dev_uid / 10000) as dev_type from h_test as t,test_note as n ";
            sql += ",barcode_history as b ";
            sql += " where  info like '%" + StrChg.UnicodeToUtf8Str(StrChg.ChgSymbol("电芯")) + "%'";
            sql += " and  t.dev_uid = n.dev_uid and t.unit_id = n.unit_id  and t.chl_id = n.chl_id and t.test_id = n.test_id";
            sql += " and t.dev_uid = b.dev_uid and t.unit_id = b.unit_id  and t.chl_id = b.chl_id and t.test_id = b.test_id";
            sql += " ORDER BY n.update_time DESC ";
            sql = "select * from (" + sql + ")b  group by dev_type,dev_id,unit_id,chl_id,test_id  order by start_time desc,dev_type asc, dev_id asc,unit_id asc,chl_id asc,test_id desc limit 10";

            DataView dv = MySqlHelper.GetDataSet(Bts63.SvrIP, sql).Tables[0].DefaultView;
            Assert.Equal(1, dv.Count);
            Assert.Equal("电芯A组", MySql.Utf8ToUnicode(Sql.ParseStr(dv, 0, "info"), svrVer));
            Assert.Equal("code9", Sql.ParseStr(dv, 0, "barcode"));
        }
    }
}
