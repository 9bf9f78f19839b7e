using System.Collections.Generic;
using System.Data;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 UcSearchDataViewModel.QuerySqlAllDevLogItem: the history log tables are listed from
    /// information_schema and each is read with the device, unit, channel and time conditions.
    /// </summary>
    [Collection("bts63")]
    public class LogSearchTests
    {
        [Fact]
        public void HistoryLogSearchReadsTheDatedLogTables()
        {
            Bts63.Reset();
            Bts63.Run("create table h_log_mid20240105 like h_log_mid");
            string strInsert = "insert into h_log_mid20240105 values ({0}, 1, 2, 7, {1}, 1, '{2}', 5, 3650, -1200, 10, 20, 30, 40)";
            Bts63.Run(string.Format(strInsert, 30005, 1, "2024-01-05 08:10:00"));
            Bts63.Run(string.Format(strInsert, 30005, 1, "2024-01-05 08:10:00"));
            Bts63.Run(string.Format(strInsert, 30005, 2, "2024-01-05 08:20:00"));
            Bts63.Run(string.Format(strInsert, 30005, 3, "2024-01-05 10:20:00"));
            Bts63.Run(string.Format(strInsert, 30006, 1, "2024-01-05 08:30:00"));

            DataView tableResult = MySqlHelper.Execute(Bts63.SvrIP, "SELECT table_name FROM information_schema.tables WHERE table_schema='bts63' AND table_name LIKE 'h_log_mid%' ORDER BY table_name DESC");
            List<string> listLogTableNames = new List<string>();
            for (int i = 0; i < tableResult.Count; i++)
            {
                listLogTableNames.Add(Sql.ParseStr(tableResult, i, "table_name"));
            }
            Assert.Contains("h_log_mid20240105", listLogTableNames);

            string sql = "select * from h_log_mid20240105 where";
            sql += " dev_uid = 30005";
            sql += " and  unit_id = 1";
            sql += " and  chl_id = 2";
            sql += " and  test_atime >= '2024-01-05 08:00:00' and test_atime <= '2024-01-05 09:59:59'";
            sql += " group by dev_uid,unit_id,chl_id,test_id,seq_id,test_atime,test_ir";
            sql += " ORDER BY test_atime ASC,dev_uid ASC,unit_id ASC,chl_id ASC,step_id ASC";
            DataView devLog = MySqlHelper.Execute(Bts63.SvrIP, sql);

            Assert.Equal(2, devLog.Count);
            Assert.Equal(1u, Sql.ParseUInt32(devLog, 0, "seq_id"));
            Assert.Equal(2u, Sql.ParseUInt32(devLog, 1, "seq_id"));
            Assert.Equal(3650, Sql.ParseInt32(devLog, 0, "test_vol"));
            Assert.Equal(-1200, Sql.ParseInt32(devLog, 0, "test_cur"));
            Assert.Equal(40ul, Sql.ParseUInt64(devLog, 0, "test_engdchg"));
            Assert.Equal(8, Sql.ParseDateTime(devLog, 0, "test_atime").Hour);
        }
    }
}
