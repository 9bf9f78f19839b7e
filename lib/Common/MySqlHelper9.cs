using System.Collections.Generic;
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
