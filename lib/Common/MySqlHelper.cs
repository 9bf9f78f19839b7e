/*
 * Runs SQL against a MySQL server chosen per call by address, with the account, schema and port
 * taken from static properties that must be set before the first call. Every query and statement
 * goes through Run, which opens a fresh connection, adds the parameters, passes the open command
 * to a delegate and disposes both afterwards. On failure, Run optionally logs the server, the SQL
 * and the message, then rethrows. DataBaseExists is the one exception: it takes explicit
 * credentials, connects without a schema and turns any failure into false.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace Common
{
    /// <summary>
    /// 服务器 MySQL 数据库访问: 每次调用向给定服务器地址开一个连接, 库名、用户名、密码在程序启动时设置
    /// (App.InitMySql). 语句出错时记日志(bLogErr)并抛出异常, 由调用者处理.
    /// </summary>
    public class MySqlHelper
    {
        public static string DbName { get; set; }

        public static string UserName { get; set; }

        public static string Pwd { get; set; }

        /// <summary>
        /// Defaults to 3306, the standard MySQL port, until startup code changes it.
        /// </summary>
        public static int Port { get; set; } = 3306;

        private static string GetConnStr(string svrIP, string userName, string pwd, int port, string dbName)
        {
            MySqlConnectionStringBuilder sb = new MySqlConnectionStringBuilder();
            sb.Server = svrIP;
            sb.Port = (uint)port;
            sb.UserID = userName;
            sb.Password = pwd;
            // An empty dbName leaves Database unset, so the connection opens without selecting a
            // schema; DataBaseExists relies on this to look for a schema that may not exist.
            if (!string.IsNullOrEmpty(dbName))
            {
                sb.Database = dbName;
            }
            sb.CharacterSet = "utf8mb4";
            sb.SslMode = MySqlSslMode.None;
            // Makes the connector return zero dates as DateTime.MinValue instead of failing when
            // the row is read.
            sb.ConvertZeroDateTime = true;
            return sb.ConnectionString;
        }

        private static string GetConnStr(string svrIP)
        {
            return GetConnStr(svrIP, UserName, Pwd, Port, DbName);
        }

        /// <summary>
        /// 执行查询, 返回第一个结果集
        /// </summary>
        public static DataView Execute(string svrIP, string strSql, bool bLogErr = true)
        {
            return Execute(svrIP, strSql, bLogErr, new MySqlParameter[0]);
        }

        /// <summary>
        /// 执行带参数的查询
        /// </summary>
        internal static DataView Execute(string svrIP, string strSql, bool bLogErr, params MySqlParameter[] parameters)
        {
            DataSet ds = GetDataSet(svrIP, strSql, bLogErr, parameters);
            // A statement that yields no result set, such as an UPDATE sent through here, fills no
            // tables; an empty view is returned so callers can test Count without a null check.
            if (ds.Tables.Count == 0)
            {
                return new DataView(new DataTable());
            }
            return ds.Tables[0].DefaultView;
        }

        public static DataSet GetDataSet(string svrIP, string strSql)
        {
            return GetDataSet(svrIP, strSql, true, new MySqlParameter[0]);
        }

        internal static DataSet GetDataSet(string svrIP, string strSql, bool bLogErr, params MySqlParameter[] parameters)
        {
            return Run(svrIP, strSql, bLogErr, parameters, cmd =>
            {
                DataSet ds = new DataSet();
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
                {
                    adapter.Fill(ds);
                }
                return ds;
            });
        }

        private static T Run<T>(string svrIP, string strSql, bool bLogErr, MySqlParameter[] parameters, Func<MySqlCommand, T> run)
        {
            try
            {
                // The connection and command are disposed as soon as run returns, so the delegate
                // must finish reading all results before it returns, as adapter.Fill does.
                using (MySqlConnection conn = new MySqlConnection(GetConnStr(svrIP)))
                using (MySqlCommand cmd = new MySqlCommand(strSql, conn))
                {
                    cmd.Parameters.AddRange(parameters);
                    conn.Open();
                    return run(cmd);
                }
            }
            catch (Exception ex)
            {
                if (bLogErr)
                {
                    // The logged text holds the server and the SQL but not the parameter values.
                    LogFile.LogErr(string.Format("数据库执行失败{0}: {1} {2}", svrIP, strSql, ex.Message));
                }
                // Rethrows with the original stack trace whether or not logging was enabled, so
                // callers always see the failure.
                throw;
            }
        }

        /// <summary>
        /// 执行增删改语句, 返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string svrIP, string strSql, bool bLogErr = true)
        {
            return ExecuteNonQuery(svrIP, strSql, bLogErr, new MySqlParameter[0]);
        }

        internal static int ExecuteNonQuery(string svrIP, string strSql, bool bLogErr, params MySqlParameter[] parameters)
        {
            return Run(svrIP, strSql, bLogErr, parameters, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 服务器上是否有该数据库; 连不上也算没有
        /// </summary>
        public static bool DataBaseExists(string svrIP, string userName, string pwd, int port, string dbName)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(GetConnStr(svrIP, userName, pwd, port, string.Empty)))
                using (MySqlCommand cmd = new MySqlCommand("SELECT SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = @db", conn))
                {
                    cmd.Parameters.AddWithValue("@db", dbName);
                    conn.Open();
                    // ExecuteScalar yields null when the query returns no row, that is, when no
                    // schema has that name.
                    return cmd.ExecuteScalar() != null;
                }
            }
            catch (Exception ex)
            {
                // Always logged, whatever bLogErr would be elsewhere; bad credentials or an
                // unreachable server also end here and report false.
                LogFile.LogErr(string.Format("检查数据库{0}失败{1}: {2}", dbName, svrIP, ex.Message));
                return false;
            }
        }
    }
}
