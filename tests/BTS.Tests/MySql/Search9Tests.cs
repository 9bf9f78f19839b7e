using System.Collections.Generic;
using System.Data;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 UcSearchDataViewModel.Select9: the 9 series per-channel test tables and monthly barcode
    /// tables, joined by the query GetSql9 builds.
    /// </summary>
    [Collection("bts63")]
    public class Search9Tests
    {
        [Fact]
        public void NineSeriesTestsComeWithTheirBarcodes()
        {
            Bts63.Reset();
            string strTest = "(mid_nuid int unsigned, mid_dev_id int, unit_id int, chl_phyid int, test_datasn int, test_id int, bgn_time bigint, end_time bigint, creator varchar(64), batch varchar(64), description varchar(255), data_type int)";
            Bts63.Run("create table `00001a2b_3` " + strTest + "; create table `00001a2b_13` " + strTest);
            Bts63.Run("create table barcode_20240101 (mid_nuid int unsigned, unit_id int, chl_phyid int, test_id int, barcode varchar(64))");
            Bts63.Run("insert into `00001a2b_3` values (6699, 5, 1, 3, 100, 1, 2000000, 3000000, 'op', 'b1', 'd1', 0), (6699, 5, 1, 3, 50, 2, 4000000, 5000000, 'op', 'b2', 'd2', 0)");
            Bts63.Run("insert into `00001a2b_13` values (6699, 5, 2, 5, 10, 1, 2000000, 3000000, 'op', 'b3', 'd3', 0)");
            Bts63.Run("insert into barcode_20240101 values (6699, 1, 3, 1, 'BC1')");

            Assert.True(MySqlHelper.DataBaseExists(Bts63.SvrIP, MySqlHelper9.UserName, MySqlHelper9.Pwd, MySqlHelper9.Port, MySqlHelper9.DbName));
            Assert.False(MySqlHelper.DataBaseExists(Bts63.SvrIP, MySqlHelper9.UserName, MySqlHelper9.Pwd, MySqlHelper9.Port, "bts_none"));
            List<string> listTableNames = MySqlHelper9.GetAllTestTableName(Bts63.SvrIP);
            Assert.Equal(new[] { "00001a2b_13", "00001a2b_3" }, listTableNames);
            Assert.Equal(new[] { "barcode_20240101" }, MySqlHelper9.GetAllBarcodeTableName(Bts63.SvrIP));

            // GetSql9 for device 5, unit 1, channel 3 with the table filter leaving 00001a2b_3
            string str = string.Format("select 1 as colIndex,'ip' as ser_ip,c.dev_id,c.unit_id,c.chl_id, now() as start_time, now() as end_time,c.max_seq_id,c.test_name,b.barcode as barcode,c.creator,c.info,1 as result,c.test_id, {0} as dev_type ,c.start_timelong,c.end_timelong from ", 90);
            str += "( SELECT a.mid_nuid as zwj_nuid,a.mid_dev_id as dev_id,a.unit_id as unit_id,a.chl_phyid as chl_id,a.test_datasn as max_seq_id,a.test_id as test_id,a.bgn_time as start_timelong,a.end_time as end_timelong,a.creator as creator,a.batch as test_name,a.description as info FROM `00001a2b_3` as a WHERE data_type=0 and  a.mid_dev_id = 5 and a.unit_id = 1 and a.chl_phyid = 3) as c ";
            str += " LEFT JOIN( SELECT mid_nuid,unit_id,chl_phyid,test_id,barcode FROM `barcode_20240101`\r\n) as b";
            str += " ON c.zwj_nuid=b.mid_nuid and c.unit_id=b.unit_id and c.chl_id=b.chl_phyid and c.test_id=b.test_id\r\n";
            str += " ORDER BY c.start_timelong desc,c.dev_id asc,c.unit_id asc,c.chl_id asc,c.test_id desc limit 10";
            DataView dv = MySqlHelper9.GetDataSet(Bts63.SvrIP, str).Tables[0].DefaultView;

            Assert.Equal(2, dv.Count);
            Assert.Equal(2, Sql.ParseInt32(dv, 0, "test_id"));
            Assert.Equal(string.Empty, Sql.ParseStr(dv, 0, "barcode"));
            Assert.Equal("BC1", Sql.ParseStr(dv, 1, "barcode"));
            Assert.Equal(2000000L, Sql.ParseInt64(dv, 1, "start_timelong"));
        }
    }
}
