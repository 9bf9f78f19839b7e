using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using WpfBTS.ViewModel;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 UcSearchDataViewModel.GetDevLog800 (the device log search of one device type on a server from 8.0.0
    /// on): the log tables h_log_mid + each history table's suffix, read with the device, unit, channel and time
    /// conditions.
    /// </summary>
    [Collection("bts63")]
    public class LogSearchTests
    {
        [Fact]
        public void HistoryLogSearchReadsTheDatedLogTables()
        {
            Bts63.Reset();
            Bts63.Run("create table h_test20240105 like test; create table h_log_mid20240105 like h_log_mid; create table h_log_mid20240107 like h_log_mid");
            string strInsert = "insert into h_log_mid{0} values ({1}, 1, 2, 7, {2}, 1, '{3}', 5, 3650, -1200, 10, 20, 30, 40)";
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 1, "2024-01-05 08:10:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 1, "2024-01-05 08:10:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 2, "2024-01-05 08:20:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 3, "2024-01-05 10:20:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30006, 1, "2024-01-05 08:30:00"));
            Bts63.Run(string.Format(strInsert, "20240107", 30005, 4, "2024-01-05 08:40:00"));

            var query = new LogSearchModel
            {
                SvrIP = Bts63.SvrIP,
                DevID = "5",
                UnitID = "1",
                ChlID = "2",
                StartTime = new DateTime(2024, 1, 5),
                EndTime = new DateTime(2024, 1, 5, 9, 0, 0),
                DevLogLevel = DevLogItem.LogLeaver.ALL,
            };
            var logs = (List<DevLogRecord>)typeof(UcSearchDataViewModel).GetMethod("GetDevLog800", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new UcSearchDataViewModel(), new object[] { query, (byte)DevType.type.BTS25 });

            Assert.Equal(new[] { 8, 8 }, logs.Select(l => l.Time.Hour));
            Assert.Equal(new[] { 10, 20 }, logs.Select(l => l.Time.Minute));
            DevLogRecord log = logs[0];
            Assert.Equal(new object[] { DevType.type.BTS25, (ushort)5, (byte)1, 2, 7u, 5u }, new object[] { log.DevType, log.DevID, log.UnitID, log.ChlID, log.TestID, log.LogCode });
            Assert.Equal(new[] { 3650, -1200 }, new[] { log.Volt, log.Curr });
            Assert.Equal(new ulong[] { 10, 20, 30, 40 }, new[] { log.CCap, log.DCap, log.CEng, log.DEng });
        }
    }
}
