extern alias MySqlData;

using System;
using System.Data;
using System.IO;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// The server's database on this machine's MariaDB (.ci/run sets it up): the login as App.InitMySql
    /// sets it, and a fresh schema from db/bts63.sql for each test. The tests that use it run one at a time,
    /// and one test run at a time on the machine: the first Reset waits for the database lock, held until
    /// the run's process ends.
    /// </summary>
    public static class Bts63
    {
        public const string SvrIP = "127.0.0.1";

        private static MySqlData::MySql.Data.MySqlClient.MySqlConnection _lock;

        public static void Reset()
        {
            MySqlHelper.DbName = "bts63";
            MySqlHelper.UserName = "BtsClient";
            MySqlHelper.Pwd = "<DB_PASSWORD>";
            if (_lock == null)
            {
                _lock = new MySqlData::MySql.Data.MySqlClient.MySqlConnection("server=" + SvrIP + ";user id=" + MySqlHelper.UserName + ";password=" + MySqlHelper.Pwd + ";SslMode=None");
                _lock.Open();
                new MySqlData::MySql.Data.MySqlClient.MySqlCommand("SELECT GET_LOCK('bts63-tests', 900)", _lock) { CommandTimeout = 0 }.ExecuteScalar();
            }
            DataView dv = MySqlHelper.Execute(SvrIP, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = DATABASE()");
            for (int i = 0; i < dv.Count; i++)
            {
                Run("drop table `" + Sql.ParseStr(dv, i, "TABLE_NAME") + "`");
            }
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "db", "bts63.sql")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            Run(File.ReadAllText(Path.Combine(dir, "db", "bts63.sql")));
        }

        public static void Run(string strSql)
        {
            MySqlHelper.ExecuteNonQuery(SvrIP, strSql);
        }
    }

    [CollectionDefinition("bts63", DisableParallelization = true)]
    public class Bts63Collection
    {
    }
}
