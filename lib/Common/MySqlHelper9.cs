/*
 * Reads and writes the per-device tables of 9-series equipment through the inherited helpers, so
 * the connection settings are the same static properties. Test tables are named from the 8-digit
 * lowercase hex nuid and the channel number, and log tables use the nuid with a _log suffix. Other
 * tables are found by matching INFORMATION_SCHEMA names against a regex. Test times stored as
 * microsecond counts are turned into DateTime by ToDateTime. The two log readers catch every
 * error, log it and return false; every other method lets exceptions from Run reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Nda;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 9 系列设备的数据库访问: 连接设置与 MySqlHelper 相同. 每个通道的测试表名为 中位机nuid(8位小写十六进制)_通道号,
    /// 条码表名以 yyyyMMdd 结尾
    /// </summary>
    public class MySqlHelper9 : MySqlHelper
    {
        public static string GetSvrVersionStr(string svrIP, bool bLogErr = true)
        {
            DataView dv = Execute(svrIP, "select svr_version from svr_info limit 1", bLogErr);
            return dv.Count > 0 ? Sql.ParseStr(dv, 0, "svr_version") : string.Empty;
        }

        public static List<string> GetAllTestTableName(string svrIP)
        {
            // Eight lowercase hex digits, an underscore, then digits, for example 000000ff_3; log
            // tables such as 000000ff_log do not match because "log" is not numeric.
            return GetTableNames(svrIP, "^[0-9a-f]{8}_[0-9]+$");
        }

        public static List<string> GetAllBarcodeTableName(string svrIP)
        {
            // Matches "barcode" with or without an underscore, followed by exactly eight digits.
            return GetTableNames(svrIP, "^barcode_?[0-9]{8}$");
        }

        /// <summary>
        /// 通道的测试表名: 中位机nuid(8位小写十六进制)_通道号
        /// </summary>
        private static string TestTable(uint nuid, int realChlID)
        {
            // Example: nuid 255 and channel 3 give `000000ff_3`; the backticks let the name be
            // used directly in SQL.
            return "`" + nuid.ToString("x8") + "_" + realChlID + "`";
        }

        /// <summary>
        /// 测试表的时间(bgn_time、end_time)为本地 1970-01-01 起的微秒数
        /// </summary>
        private static DateTime ToDateTime(long us)
        {
            // Integer division drops sub-millisecond parts: 1,500,999 µs becomes 1,500 ms. The
            // epoch is passed through the current time zone before the offset is added, and 0
            // gives back that epoch itself.
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(us / 1000);
        }

        /// <summary>
        /// 通道最近一个测试的开始时间; 没有测试时为 1970-01-01
        /// </summary>
        public static DateTime GetStartTime(string svrIP, uint nuid, int realChlID)
        {
            // Only data_type = 0 rows are considered, and the highest test_id among them is taken
            // as the most recent test.
            DataView dv = Execute(svrIP, "select bgn_time from " + TestTable(nuid, realChlID) + " where data_type = 0 order by test_id desc limit 1", true);
            // With no row the value 0 is converted, giving the epoch rather than throwing.
            return ToDateTime(dv.Count > 0 ? Sql.ParseInt64(dv, 0, "bgn_time") : 0);
        }

        /// <summary>
        /// 通道一个测试的结束时间; 没有时为 1970-01-01
        /// </summary>
        public static DateTime GetEndTime(string svrIP, uint nuid, int realChlID, uint testID)
        {
            DataView dv = Execute(svrIP, "select end_time from " + TestTable(nuid, realChlID) + " where data_type = 0 and test_id = @test_id limit 1",
                true, new MySqlParameter("@test_id", testID));
            return ToDateTime(dv.Count > 0 ? Sql.ParseInt64(dv, 0, "end_time") : 0);
        }

        /// <summary>
        /// 通道一个测试的条码: 从新到旧查各条码表, 没有时为空串
        /// </summary>
        public static string GetBarcode(string svrIP, byte devType, uint nuid, int realChlID, uint testID)
        {
            List<string> listTable = GetAllBarcodeTableName(svrIP);
            // GetTableNames returns names in ascending order, so reversing puts the largest date
            // suffix first for tables that share a prefix; one query runs per table until the
            // first hit.
            listTable.Reverse();
            foreach (string strTable in listTable)
            {
                DataView dv = Execute(svrIP, "select barcode from `" + strTable + "` where mid_nuid = @nuid and chl_phyid = @chl and test_id = @test_id limit 1",
                    true, new MySqlParameter("@nuid", nuid), new MySqlParameter("@chl", realChlID), new MySqlParameter("@test_id", testID));
                if (dv.Count > 0)
                {
                    return Sql.ParseStr(dv, 0, "barcode");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 测试的工步信息: 工步名与实时参数(rt_param, json); 没有该测试时为 null
        /// </summary>
        public static StepInfo9 GetStepInfo(string svrIP, uint nuid, int realChlID, uint testID)
        {
            DataView dv = Execute(svrIP, "select step_name, rt_param from " + TestTable(nuid, realChlID) + " where data_type = 0 and test_id = @test_id limit 1",
                true, new MySqlParameter("@test_id", testID));
            if (dv.Count == 0)
            {
                return null;
            }
            StepInfo9 info = new StepInfo9();
            info.StepName = Sql.ParseStr(dv, 0, "step_name");
            string strParam = Sql.ParseStr(dv, 0, "rt_param");
            // A blank rt_param leaves ListRtParam at whatever StepInfo9 initialises it to;
            // malformed JSON throws from the deserializer.
            if (!string.IsNullOrWhiteSpace(strParam))
            {
                info.ListRtParam = JsonConvert.DeserializeObject<List<RtParam>>(strParam);
            }
            return info;
        }

        /// <summary>
        /// 设备号和单元号对应的中位机(取自其测试表); 没有时为 null
        /// </summary>
        public static Device GetZwj(string svrIP, uint devID, uint unitID)
        {
            // Scans every test table in name order with one query each, and the first table
            // holding a matching row wins.
            foreach (string strTable in GetAllTestTableName(svrIP))
            {
                DataView dv = Execute(svrIP, "select mid_nuid from `" + strTable + "` where mid_dev_id = @dev_id and unit_id = @unit_id limit 1", true,
                    new MySqlParameter("@dev_id", devID), new MySqlParameter("@unit_id", unitID));
                if (dv.Count > 0)
                {
                    // The device type is always BTS9S here, and devID is cast to ushort, keeping
                    // only its low 16 bits.
                    return new Device { DevType = DevType.type.BTS9S, DevID = (ushort)devID, Nuid = Sql.ParseUInt32(dv, 0, "mid_nuid") };
                }
            }
            return null;
        }

        /// <summary>
        /// 通道当前测试(测试表中最大的测试号)的日志; 日志表为 中位机nuid(8位小写十六进制)_log
        /// </summary>
        public static bool GetChlRealLogData(string svrIP, List<Channel> chls, out List<NdaFile.NdaLog9> logs)
        {
            logs = new List<NdaFile.NdaLog9>();
            try
            {
                // Channels without a Zwj are skipped silently because their log table name cannot
                // be formed.
                foreach (Channel chl in chls.Where(c => c.Zwj != null))
                {
                    string strNuid = chl.Zwj.Nuid.ToString("x8");
                    // max() returns one row even when nothing matches, with NULL in it, which is
                    // why the DBNull check below is needed besides the row count.
                    DataView dvTest = Execute(svrIP, "select max(test_id) as test_id from `" + strNuid + "_" + chl.RealChlID + "` where unit_id = @unit_id and chl_phyid = @chl", true,
                        new MySqlParameter("@unit_id", chl.UnitID), new MySqlParameter("@chl", chl.RealChlID));
                    if (dvTest.Count == 0 || dvTest[0]["test_id"] == DBNull.Value)
                    {
                        continue;
                    }
                    logs.AddRange(ReadLogs(svrIP, strNuid, " and unit_id = @unit_id and chl_phyid = @chl and test_id = @test_id",
                        new MySqlParameter("@unit_id", chl.UnitID), new MySqlParameter("@chl", chl.RealChlID), new MySqlParameter("@test_id", Sql.ParseUInt32(dvTest, 0, "test_id"))));
                }
                // logs is assigned before the try, so on failure the caller still gets the entries
                // gathered for earlier channels while the result is false.
                return true;
            }
            catch (Exception ex)
            {
                // The whole exception, stack included, is logged, and the loop stops at the first
                // failing channel.
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 通道在时间范围内(本地时间, 自 1970 年起的微秒数)的日志
        /// </summary>
        public static bool GetChlHisLogData(string svrIP, List<Channel> chls, ulong startTime, ulong endTime, out List<NdaFile.NdaLog9> logs)
        {
            logs = new List<NdaFile.NdaLog9>();
            try
            {
                foreach (Channel chl in chls.Where(c => c.Zwj != null))
                {
                    // BETWEEN includes both ends, so rows exactly at startTime or endTime are
                    // returned.
                    logs.AddRange(ReadLogs(svrIP, chl.Zwj.Nuid.ToString("x8"), " and unit_id = @unit_id and chl_phyid = @chl and local_time between @start and @end",
                        new MySqlParameter("@unit_id", chl.UnitID), new MySqlParameter("@chl", chl.RealChlID), new MySqlParameter("@start", startTime), new MySqlParameter("@end", endTime)));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 客户端的操作日志写入各中位机的日志表
        /// </summary>
        public static void SaveClientLog(string svrIP, List<NdaFile.NdaLog9> logs)
        {
            // Each log row is a separate insert on its own connection; if one fails, the exception
            // propagates and the rows already inserted stay in place.
            foreach (NdaFile.NdaLog9 log in logs)
            {
                // The table is chosen per entry from its dwMidNuid, so one list can fan out over
                // several log tables.
                ExecuteNonQuery(svrIP, "insert into `" + log.dwMidNuid.ToString("x8") + "_log` (mid_nuid, mid_dev_id, unit_id, chl_phyid, test_id, log_code, local_time)"
                    + " values (@mid_nuid, @mid_dev_id, @unit_id, @chl_phyid, @test_id, @log_code, @local_time)", true,
                    new MySqlParameter("@mid_nuid", log.dwMidNuid),
                    new MySqlParameter("@mid_dev_id", log.wDevId),
                    new MySqlParameter("@unit_id", log.btUnitID),
                    new MySqlParameter("@chl_phyid", log.btPhyChlID),
                    new MySqlParameter("@test_id", log.dwTestID),
                    new MySqlParameter("@log_code", log.dwLogCode),
                    new MySqlParameter("@local_time", log.u64LocalTime));
            }
        }

        /// <summary>
        /// 9系列启动信息: 每个通道、测试号一行(dev_uid 为中位机唯一号), 带工步文件与适配器信息
        /// </summary>
        public static void UpdateXmlInfo(StepStartXmlInfo xmlInfo, string svrIP, byte devType, string adapterInfo, uint nIndex)
        {
            // Item1 to Item4 are dev_uid, unit_id, chl_id and test_id. Every call inserts new
            // rows, so repeated starts of the same test pile up rows that GetXmlInfo later picks
            // among with nBack.
            foreach (Tuple<uint, uint, int, uint> chl in xmlInfo.ListChlTestID)
            {
                ExecuteNonQuery(svrIP, "insert into step_start_xml (dev_uid, unit_id, chl_id, test_id, step_xml, adapter_info, adapter_map)"
                    + " values (@dev_uid, @unit_id, @chl_id, @test_id, @step_xml, @adapter_info, @adapter_map)", true,
                    new MySqlParameter("@dev_uid", chl.Item1),
                    new MySqlParameter("@unit_id", chl.Item2),
                    new MySqlParameter("@chl_id", chl.Item3),
                    new MySqlParameter("@test_id", chl.Item4),
                    new MySqlParameter("@step_xml", xmlInfo.StepXml),
                    new MySqlParameter("@adapter_info", adapterInfo),
                    new MySqlParameter("@adapter_map", xmlInfo.AdapterMapXmlInfo));
            }
        }

        /// <summary>
        /// 改工步后一个通道的当前测试的工步文件
        /// </summary>
        public static void UpdateXmlInfo(StepStartXmlInfo xmlInfo, string svrIP, byte devType, uint nuid, byte unitID, byte chlID)
        {
            // MySQL applies ORDER BY and LIMIT to a single-table UPDATE, so only one row of the
            // channel, one holding its highest test_id, is rewritten.
            ExecuteNonQuery(svrIP, "update step_start_xml set step_xml = @step_xml where dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id"
                + " order by test_id desc limit 1", true,
                new MySqlParameter("@step_xml", xmlInfo.StepXml),
                new MySqlParameter("@dev_uid", nuid),
                new MySqlParameter("@unit_id", unitID),
                new MySqlParameter("@chl_id", chlID));
        }

        /// <summary>
        /// 测试的工步修改次数(dev_uid 为中位机唯一号)
        /// </summary>
        public static int GetModifyCount(string svrIP, byte devType, byte unitID, int chlID, uint nuid, uint testID)
        {
            // count(*) always returns exactly one row, so reading row 0 below cannot go out of
            // range.
            DataView dv = Execute(svrIP, "select count(*) as cnt from bts_step_modify where dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id and test_id = @test_id",
                true, new MySqlParameter("@dev_uid", nuid), new MySqlParameter("@unit_id", unitID), new MySqlParameter("@chl_id", chlID), new MySqlParameter("@test_id", testID));
            return Sql.ParseInt32(dv, 0, "cnt");
        }

        /// <summary>
        /// 通道当前的测试号: 测试表中有实时数据的测试号(rtTestID)时取它, 否则取最大的测试号; 没有测试时为 0
        /// </summary>
        public static uint GetCurrTestID(string svrIP, uint nuid, int realChlID, uint rtTestID)
        {
            // "test_id = @rt_test_id" is 1 for the matching row and 0 elsewhere, so sorting it
            // descending puts that row first. Example: tests 3, 5 and 7 with rtTestID 5 give 5;
            // with rtTestID 9 they give 7.
            DataView dv = Execute(svrIP, "select test_id from " + TestTable(nuid, realChlID) + " where data_type = 0 order by test_id = @rt_test_id desc, test_id desc limit 1",
                true, new MySqlParameter("@rt_test_id", rtTestID));
            return dv.Count > 0 ? Sql.ParseUInt32(dv, 0, "test_id") : 0;
        }

        /// <summary>
        /// 一个测试的启动信息: 开始时间、启动人与工步文件(文件名与不带扩展名的工步集名); 没有该测试时为 null
        /// </summary>
        public static SqlStartInfo9 GetStartInfo(string svrIP, uint nuid, int realChlID, uint testID)
        {
            DataView dv = Execute(svrIP, "select bgn_time, creator, step_name from " + TestTable(nuid, realChlID) + " where data_type = 0 and test_id = @test_id limit 1",
                true, new MySqlParameter("@test_id", testID));
            if (dv.Count == 0)
            {
                return null;
            }
            // step_name holds a path: "a\b\c.xml" yields filename "c.xml" and stepname "c".
            string strStep = Sql.ParseStr(dv, 0, "step_name");
            return new SqlStartInfo9
            {
                BgnTime = ToDateTime(Sql.ParseInt64(dv, 0, "bgn_time")),
                creator = Sql.ParseStr(dv, 0, "creator"),
                filename = System.IO.Path.GetFileName(strStep),
                stepname = System.IO.Path.GetFileNameWithoutExtension(strStep)
            };
        }

        /// <summary>
        /// 通道一个测试的启动信息(工步xml与适配器映射), 从最新一条往前第 nBack 条; 没有时为 null
        /// </summary>
        public static StepStartXmlInfo GetXmlInfo(string svrIP, uint nuid, byte unitID, int chlID, uint testID, int nBack)
        {
            DataView dv = Execute(svrIP, "select step_xml, adapter_map from step_start_xml where dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id and test_id = @test_id",
                true, new MySqlParameter("@dev_uid", nuid), new MySqlParameter("@unit_id", unitID), new MySqlParameter("@chl_id", chlID), new MySqlParameter("@test_id", testID));
            // Counts back from the last row the query returns. Example with 3 rows: nBack 0 gives
            // row 2 and nBack 2 gives row 0; nBack 3 gives -1 and nBack -1 gives 3, and both
            // return null.
            int nRow = dv.Count - 1 - nBack;
            if (nRow < 0 || nRow >= dv.Count)
            {
                return null;
            }
            StepStartXmlInfo info = new StepStartXmlInfo();
            info.StepXml = Sql.ParseStr(dv, nRow, "step_xml");
            info.AdapterMapXmlInfo = Sql.ParseStr(dv, nRow, "adapter_map");
            // The single tuple records which channel and test the info came from, in the same
            // layout UpdateXmlInfo writes.
            info.ListChlTestID.Add(new Tuple<uint, uint, int, uint>(nuid, unitID, chlID, testID));
            return info;
        }

        private static List<NdaFile.NdaLog9> ReadLogs(string svrIP, string strNuid, string strCnd, params MySqlParameter[] parameters)
        {
            List<NdaFile.NdaLog9> logs = new List<NdaFile.NdaLog9>();
            // strCnd is appended after "where 1 = 1", so callers pass clauses that begin with "
            // and"; rows come back in log_sn order.
            DataView dv = Execute(svrIP, "select * from `" + strNuid + "_log` where 1 = 1" + strCnd + " order by log_sn", true, parameters);
            for (int i = 0; i < dv.Count; i++)
            {
                // Only the fields listed are filled from the row; the other NdaLog9 fields keep
                // their defaults.
                logs.Add(new NdaFile.NdaLog9
                {
                    wDevId = Sql.ParseUInt16(dv, i, "mid_dev_id"),
                    btUnitID = Sql.ParseByte(dv, i, "unit_id"),
                    btPhyChlID = Sql.ParseByte(dv, i, "chl_phyid"),
                    dwLogCode = Sql.ParseUInt32(dv, i, "log_code"),
                    dwLogSN = Sql.ParseUInt32(dv, i, "log_sn"),
                    u64LocalTime = Sql.ParseUInt64(dv, i, "local_time"),
                });
            }
            return logs;
        }

        private static List<string> GetTableNames(string svrIP, string strPattern)
        {
            List<string> list = new List<string>();
            // DATABASE() is the schema from the connection string, so the list covers only
            // DbName's tables, sorted by name for the callers that rely on that order.
            DataView dv = Execute(svrIP, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = DATABASE() ORDER BY TABLE_NAME");
            for (int i = 0; i < dv.Count; i++)
            {
                string strName = Sql.ParseStr(dv, i, "TABLE_NAME");
                // The match is case-sensitive, so a test table with uppercase hex digits is not
                // listed.
                if (Regex.IsMatch(strName, strPattern))
                {
                    list.Add(strName);
                }
            }
            return list;
        }
    }
}
