using System;
using System.Collections.Generic;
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
            return GetTableNames(svrIP, "^[0-9a-f]{8}_[0-9]+$");
        }

        public static List<string> GetAllBarcodeTableName(string svrIP)
        {
            return GetTableNames(svrIP, "^barcode_?[0-9]{8}$");
        }

        /// <summary>
        /// 通道的测试表名: 中位机nuid(8位小写十六进制)_通道号
        /// </summary>
        private static string TestTable(uint nuid, int realChlID)
        {
            return "`" + nuid.ToString("x8") + "_" + realChlID + "`";
        }

        /// <summary>
        /// 测试表的时间(bgn_time、end_time)为本地 1970-01-01 起的微秒数
        /// </summary>
        private static DateTime ToDateTime(long us)
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(us / 1000);
        }

        /// <summary>
        /// 通道最近一个测试的开始时间; 没有测试时为 1970-01-01
        /// </summary>
        public static DateTime GetStartTime(string svrIP, uint nuid, int realChlID)
        {
            DataView dv = Execute(svrIP, "select bgn_time from " + TestTable(nuid, realChlID) + " where data_type = 0 order by test_id desc limit 1", true);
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
            if (!string.IsNullOrWhiteSpace(strParam))
            {
                info.ListRtParam = JsonConvert.DeserializeObject<List<RtParam>>(strParam);
            }
            return info;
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
