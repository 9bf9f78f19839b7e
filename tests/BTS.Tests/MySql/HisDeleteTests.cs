using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Common.Version;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 WinDeleteHistoryData is a WPF window: its SQL runs here through the helpers in the order
    /// RunDelThread, DeleteSingleHisData (a device below DCIR, not Plus) and DeleteDfTable run it.
    /// </summary>
    [Collection("bts63")]
    public class HisDeleteTests
    {
        private const string Suffix = "20240105";

        private enum DevTypeNo : byte
        {
        }

        private static void AddTest(uint devUid, uint testID, string start, string end, string mainTable)
        {
            Bts63.Run(string.Format("insert into h_test{0} (dev_uid, unit_id, chl_id, test_id, start_time, end_time, main_first_table) values ({1}, 1, 2, {2}, '{3}', '{4}', '{5}')", Suffix, devUid, testID, start, end, mainTable));
            string key = devUid + ", 1, 2, " + testID;
            foreach (string table in new[] { "bts_step_modify", "h_multichl", "bts_dfdata_finish" + Suffix, "cap_plat" })
            {
                Bts63.Run("insert into " + table + " values (" + key + ")");
            }
            Bts63.Run("insert into cap_step" + Suffix + " values (" + key + ", 1, 3300)");
            Bts63.Run("insert into h_log_mid" + Suffix + " (dev_uid, unit_id, chl_id, test_id, seq_id) values (" + key + ", 1)");
            Bts63.Run("insert into h_bts612_chlmap" + Suffix + " values (" + devUid + ", 1, 2, 0, 2, 0, " + testID + ")");
        }

        private static int Count(string table, uint testID)
        {
            return MySqlHelper.Execute(Bts63.SvrIP, "select * from " + table + " where test_id = " + testID).Count;
        }

        private static bool DeleteSingleHisData(ServerVersion ver, string strSvrIP, uint devUid, byte unitID, int chlID, uint testID)
        {
            string strSql = " dev_uid = " + devUid + " and unit_id = " + unitID + " and chl_id = " + chlID + " and test_id = " + testID;
            if (MySqlHelper.Execute(strSvrIP, "select * from test where " + strSql + " order by test_id desc limit 1").Count > 0)
            {
                return false;
            }
            if (MySqlHelper.Execute(strSvrIP, "select * from h_bts_step_move where " + strSql).Count > 0)
            {
                return false;
            }
            string strTestIndex = MySql.LookForTableName(strSvrIP, (DevTypeNo)(devUid / 10000), (int)(devUid % 10000), unitID, chlID, testID);
            if (MySqlHelper.Execute(strSvrIP, "select * from h_test" + strTestIndex + " where " + strSql).Count <= 0)
            {
                return false;
            }
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from bts_step_modify where " + strSql);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from h_bts_step_move where move_dev_uid = " + devUid + " and move_unit_id = " + unitID + " and move_chl_id = " + chlID + " and move_test_id = " + testID);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from h_bts612_chlmap" + strTestIndex + " where dev_uid = " + devUid + " and unit_id = " + unitID + " and chl_map_id = " + chlID + " and test_id = " + testID);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from h_multichl where " + strSql);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from bts_dfdata_finish" + strTestIndex + " where " + strSql);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from cap_step" + strTestIndex + " where " + strSql);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from cap_plat where " + strSql);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from h_log_mid" + strTestIndex + " where " + strSql);
            MySqlHelper.ExecuteNonQuery(strSvrIP, "delete from h_test" + strTestIndex + " where " + strSql);
            return true;
        }

        private static void DeleteSingleDfTable(string svrIP, string strMainTable)
        {
            foreach (string suffix in MySql.GetAllTableName(svrIP))
            {
                string table = "h_test" + suffix;
                if (MySqlHelper.Execute(svrIP, "SELECT * FROM " + table + " where main_first_table='" + strMainTable + "' limit 0,1").Count > 0
                    || MySqlHelper.Execute(svrIP, "SELECT * FROM " + table + " where main_second_table='" + strMainTable + "' limit 0,1").Count > 0
                    || MySqlHelper.Execute(svrIP, "SELECT * FROM device where main_first_table='" + strMainTable + "' limit 0,1").Count > 0
                    || MySqlHelper.Execute(svrIP, "SELECT m.first_test_index FROM h_bts_step_move AS m," + table + " AS t " +
                        " WHERE t.main_first_table = '" + strMainTable + "' AND m.test_id = t.test_id AND m.dev_uid = t.dev_uid AND m.unit_id = t.unit_id AND m.chl_id = t.chl_id " +
                        " group by first_test_index;").Count > 0)
                {
                    return;
                }
            }
            MySqlHelper.ExecuteNonQuery(svrIP, "drop table `" + strMainTable + "`");
            MySqlHelper.ExecuteNonQuery(svrIP, "drop table `aux_" + strMainTable + "`");
        }

        [Fact]
        public void DeleteRemovesFinishedTestsInRangeAndKeepsTheRest()
        {
            Bts63.Reset();
            Bts63.Run("insert into svr_info values ('8.0.0', 'guid')");
            foreach (string table in new[] { "h_test", "h_bts612_chlmap", "bts_dfdata_finish", "cap_step", "h_log_mid" })
            {
                Bts63.Run("create table " + table + Suffix + " like " + (table == "h_test" ? "test" : table));
            }
            foreach (string table in new[] { "data_a", "aux_data_a", "data_b", "aux_data_b", "data_c", "aux_data_c" })
            {
                Bts63.Run("create table " + table + " (seq_id int)");
            }
            AddTest(30005, 1, "2024-01-05 08:00:00", "2024-01-05 09:00:00", "data_a");
            AddTest(30005, 2, "2024-02-01 08:00:00", "2024-02-01 09:00:00", "data_b");
            AddTest(30005, 3, "2024-01-05 10:00:00", "2024-01-05 11:00:00", "data_c");
            Bts63.Run("insert into test (dev_uid, unit_id, chl_id, test_id) values (30005, 1, 2, 3)");
            AddTest(30005, 4, "2024-01-05 12:00:00", "2024-01-05 13:00:00", "data_c");
            Bts63.Run("insert into h_bts_step_move (dev_uid, unit_id, chl_id, test_id, move_dev_uid, move_unit_id, move_chl_id, move_test_id) values (30005, 1, 2, 4, 30006, 1, 1, 1)");

            // RunDelThread for 2024-01-05 to 2024-01-05
            ServerVersion ver = MySql.GetSvrVersion(Bts63.SvrIP, false);
            Assert.True(ver >= ServerVersion.ver062200000);
            foreach (string suffix in MySql.GetAllTableName(Bts63.SvrIP))
            {
                DataView dv = MySqlHelper.Execute(Bts63.SvrIP, "select * from h_test" + suffix + " where end_time is not null and start_time > '2024-01-05 00:00:00' and end_time < '2024-01-05 23:59:59'");
                for (int i = 0; i < dv.Count; i++)
                {
                    DeleteSingleHisData(ver, Bts63.SvrIP, Sql.ParseUInt32(dv, i, "dev_uid"), Sql.ParseByte(dv, i, "unit_id"), Sql.ParseInt32(dv, i, "chl_id"), Sql.ParseUInt32(dv, i, "test_id"));
                }
            }
            DataView dfTables = MySqlHelper.Execute(Bts63.SvrIP, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'bts63' AND TABLE_NAME LIKE 'data_%'");
            for (int i = 0; i < dfTables.Count; i++)
            {
                DeleteSingleDfTable(Bts63.SvrIP, Sql.ParseStr(dfTables, i, "TABLE_NAME"));
            }

            foreach (string table in new[] { "h_test" + Suffix, "bts_step_modify", "h_multichl", "bts_dfdata_finish" + Suffix, "cap_step" + Suffix, "cap_plat", "h_log_mid" + Suffix, "h_bts612_chlmap" + Suffix })
            {
                Assert.Equal(0, Count(table, 1));
                Assert.Equal(1, Count(table, 2));
                Assert.Equal(1, Count(table, 3));
                Assert.Equal(1, Count(table, 4));
            }
            List<string> left = new List<string>();
            DataView tables = MySqlHelper.Execute(Bts63.SvrIP, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'bts63' AND (TABLE_NAME LIKE 'data\\_%' OR TABLE_NAME LIKE 'aux\\_data\\_%')");
            for (int i = 0; i < tables.Count; i++)
            {
                left.Add(Sql.ParseStr(tables, i, "TABLE_NAME"));
            }
            left.Sort();
            Assert.Equal(new[] { "aux_data_b", "aux_data_c", "data_b", "data_c" }, left);
        }
    }
}
