/*
 * Builds and runs queries on the bin_data_log table, one calendar year per query. GetQuerySql
 * clips the requested range to that year and adds filters for device type, device, unit and
 * channel. It puts the parameter values as a JSON comment on the first line, ahead of the SQL.
 * QueryBinDataLog splits each text back into parameters and statement, runs it on the given
 * server, and turns the rows into BinDataLog records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 通道 bin 数据的历史记录(表 bin_data_log)
    /// </summary>
    public class BinDataHistory
    {
        /// <summary>
        /// 一条 bin 数据记录
        /// </summary>
        public class BinDataLog
        {
            /// <summary>
            /// Device number only; the type part of dev_uid is dropped when rows are read.
            /// </summary>
            public ushort DevID;
            public byte UnitID;
            public int ChlID;
            public DateTime Time;
            public byte[] BinData;
        }

        /// <summary>
        /// 某一年内的查询语句, 时间取 startTime~endTime 落在该年的部分; devType 为 undefined、ID 为空时不限;
        /// 条件不是数字时返回空串. 语句的值都是参数: 第一行为注释 "-- " 加参数名到值的 json, 第二行起为语句
        /// </summary>
        public static string GetQuerySql(int year, string devType, string devID, string unitID, string chlID, DateTime startTime, DateTime endTime)
        {
            // The range is clipped to the year: a range from March of this year to some later year
            // becomes March to Dec 31 23:59:59 of this year. A range that misses the year leaves
            // bgn after end, and BETWEEN then matches no rows.
            DateTime bgn = new DateTime(year, 1, 1, 0, 0, 0);
            DateTime end = new DateTime(year, 12, 31, 23, 59, 59);
            if (startTime > bgn)
            {
                bgn = startTime;
            }
            if (endTime < end)
            {
                end = endTime;
            }
            Dictionary<string, object> dicParam = new Dictionary<string, object> { { "@bgn", bgn }, { "@end", end } };
            string sql = "select dev_uid, unit_id, chl_id, log_time, bin_data from bin_data_log where log_time between @bgn and @end";
            DevType.type type;
            // Enum.TryParse also accepts numeric text; device type text it cannot parse gives ""
            // instead of a query.
            if (!Enum.TryParse(devType, out type))
            {
                return "";
            }
            if (type != DevType.type.undefined)
            {
                // dev_uid holds type*10000+number, so 30012 is type 3, device 12; integer division
                // takes out the type.
                sql += " and dev_uid div 10000 = @dev_type";
                dicParam["@dev_type"] = (byte)type;
            }
            // The three arrays run in parallel: the column, parameter name and input text share an
            // index.
            string[] cols = { "dev_uid % 10000", "unit_id", "chl_id" };
            string[] names = { "@dev_id", "@unit_id", "@chl_id" };
            string[] values = { devID, unitID, chlID };
            for (int i = 0; i < cols.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(values[i]))
                {
                    continue;
                }
                uint n;
                // Values are trimmed first; negative or non-numeric text makes the whole query "".
                if (!uint.TryParse(values[i].Trim(), out n))
                {
                    return "";
                }
                sql += " and " + cols[i] + " = " + names[i];
                dicParam[names[i]] = n;
            }
            // Rows come newest first within one year; the order of listSql decides the order
            // between years.
            return "-- " + JsonConvert.SerializeObject(dicParam) + "\n" + sql + " order by log_time desc";
        }

        /// <summary>
        /// 依次执行各查询语句(GetQuerySql 所得: 第一行的参数值绑定为语句的参数), 结果按语句顺序合在一起
        /// </summary>
        public static List<BinDataLog> QueryBinDataLog(string svrIP, List<string> listSql)
        {
            List<BinDataLog> listLog = new List<BinDataLog>();
            foreach (string text in listSql)
            {
                // Expects the "-- " prefix and a newline as GetQuerySql writes them; Substring(3,
                // n - 3) cuts out just the JSON.
                int n = text.IndexOf('\n');
                Dictionary<string, object> dicParam = JsonConvert.DeserializeObject<Dictionary<string, object>>(text.Substring(3, n - 3));
                // Values are bound as MySqlParameter objects rather than written into the SQL
                // text.
                DataView dv = MySqlHelper.Execute(svrIP, text.Substring(n + 1), true, dicParam.Select(p => new MySqlParameter(p.Key, p.Value)).ToArray());
                for (int i = 0; i < dv.Count; i++)
                {
                    // Only dev_uid % 10000 is kept, so a uid of 30012 gives DevID 12.
                    uint devUid = Sql.ParseUInt32(dv, i, "dev_uid");
                    listLog.Add(new BinDataLog
                    {
                        DevID = (ushort)(devUid % 10000),
                        UnitID = Sql.ParseByte(dv, i, "unit_id"),
                        ChlID = Sql.ParseInt32(dv, i, "chl_id"),
                        Time = Sql.ParseDateTime(dv, i, "log_time"),
                        BinData = dv[i]["bin_data"] as byte[],
                    });
                }
            }
            return listLog;
        }
    }
}
