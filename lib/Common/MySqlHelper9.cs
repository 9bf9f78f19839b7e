using System;
using System.Collections.Generic;
using System.Linq;
using Common.Nda;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text.RegularExpressions;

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
            return GetTableNames(svrIP, "^[0-9a-f]{8}_[0-9]+$");
        }

        public static List<string> GetAllBarcodeTableName(string svrIP)
        {
            return GetTableNames(svrIP, "^barcode_?[0-9]{8}$");
        }

        /// <summary>
        /// 设备号和单元号对应的中位机(取自其测试表); 没有时为 null
        /// </summary>
        public static Device GetZwj(string svrIP, uint devID, uint unitID)
        {
            foreach (string strTable in GetAllTestTableName(svrIP))
            {
                DataView dv = Execute(svrIP, "select mid_nuid from `" + strTable + "` where mid_dev_id = @dev_id and unit_id = @unit_id limit 1", true,
                    new MySqlParameter("@dev_id", devID), new MySqlParameter("@unit_id", unitID));
                if (dv.Count > 0)
                {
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
                foreach (Channel chl in chls.Where(c => c.Zwj != null))
                {
                    string strNuid = chl.Zwj.Nuid.ToString("x8");
                    DataView dvTest = Execute(svrIP, "select max(test_id) as test_id from `" + strNuid + "_" + chl.RealChlID + "` where unit_id = @unit_id and chl_phyid = @chl", true,
                        new MySqlParameter("@unit_id", chl.UnitID), new MySqlParameter("@chl", chl.RealChlID));
                    if (dvTest.Count == 0 || dvTest[0]["test_id"] == DBNull.Value)
                    {
                        continue;
                    }
                    logs.AddRange(ReadLogs(svrIP, strNuid, " and unit_id = @unit_id and chl_phyid = @chl and test_id = @test_id",
                        new MySqlParameter("@unit_id", chl.UnitID), new MySqlParameter("@chl", chl.RealChlID), new MySqlParameter("@test_id", Sql.ParseUInt32(dvTest, 0, "test_id"))));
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
        /// 通道在时间范围内(本地时间, 自 1970 年起的微秒数)的日志
        /// </summary>
        public static bool GetChlHisLogData(string svrIP, List<Channel> chls, ulong startTime, ulong endTime, out List<NdaFile.NdaLog9> logs)
        {
            logs = new List<NdaFile.NdaLog9>();
            try
            {
                foreach (Channel chl in chls.Where(c => c.Zwj != null))
                {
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

        private static List<NdaFile.NdaLog9> ReadLogs(string svrIP, string strNuid, string strCnd, params MySqlParameter[] parameters)
        {
            List<NdaFile.NdaLog9> logs = new List<NdaFile.NdaLog9>();
            DataView dv = Execute(svrIP, "select * from `" + strNuid + "_log` where 1 = 1" + strCnd + " order by log_sn", true, parameters);
            for (int i = 0; i < dv.Count; i++)
            {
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
            DataView dv = Execute(svrIP, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = DATABASE() ORDER BY TABLE_NAME");
            for (int i = 0; i < dv.Count; i++)
            {
                string strName = Sql.ParseStr(dv, i, "TABLE_NAME");
                if (Regex.IsMatch(strName, strPattern))
                {
                    list.Add(strName);
                }
            }
            return list;
        }
    }
}
