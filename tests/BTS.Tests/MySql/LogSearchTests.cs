/*
 * Seeds dated log tables and checks which rows the two device log searches return. GetDevLog800 is
 * non-public and is called through reflection. QuerySqlAllDevLogItem is called directly. Each
 * search must filter by device, unit, channel and time window, and must map each table's own
 * columns to DevLogRecord fields.
 */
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
    /// conditions; QuerySqlAllDevLogItem (all device types): the Plus tables h_log_mid85 + date and the
    /// others (h_log_mid83 + date) in the date range, each read with its own columns.
    /// </summary>
    [Collection("bts63")]
    public class LogSearchTests
    {
        [Fact]
        public void HistoryLogSearchReadsTheDatedLogTables()
        {
            Bts63.Reset();
            // Only one dated log table has a matching h_test table. The other dated log table gets
            // a row that passes every filter, so that table must not be read.
            Bts63.Run("create table h_test20240105 like test; create table h_log_mid20240105 like h_log_mid; create table h_log_mid20240107 like h_log_mid");
            // Values: dev uid, unit 1, channel 2, test 7, a per-row number, 1, time, log code 5,
            // volt 3650, curr -1200, and four capacity and energy values.
            string strInsert = "insert into h_log_mid{0} values ({1}, 1, 2, 7, {2}, 1, '{3}', 5, 3650, -1200, 10, 20, 30, 40)";
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 1, "2024-01-05 08:10:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 1, "2024-01-05 08:10:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 2, "2024-01-05 08:20:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30005, 3, "2024-01-05 10:20:00"));
            Bts63.Run(string.Format(strInsert, "20240105", 30006, 1, "2024-01-05 08:30:00"));
            Bts63.Run(string.Format(strInsert, "20240107", 30005, 4, "2024-01-05 08:40:00"));

            // Device, unit and channel are given as strings. The window is one hour, so the 10:20
            // row falls outside it.
            var query = new LogSearchModel
            {
                SvrIP = Bts63.SvrIP,
                DevID = "5",
                UnitID = "1",
                ChlID = "2",
                StartTime = new DateTime(2024, 1, 5, 8, 0, 0),
                EndTime = new DateTime(2024, 1, 5, 9, 0, 0),
                DevLogLevel = DevLogItem.LogLeaver.ALL,
            };
            // The device type is passed as a byte, and the records must carry it back as BTS25.
            var logs = (List<DevLogRecord>)typeof(UcSearchDataViewModel).GetMethod("GetDevLog800", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new UcSearchDataViewModel(), new object[] { query, (byte)DevType.type.BTS25 });

            // Of six rows, only 08:10 and 08:20 qualify. The 08:10 row was inserted twice but
            // appears once, 30006 is another device, 10:20 is past EndTime, and the table without
            // a history match is skipped.
            Assert.Equal(new[] { 8, 8 }, logs.Select(l => l.Time.Hour));
            Assert.Equal(new[] { 10, 20 }, logs.Select(l => l.Time.Minute));
            DevLogRecord log = logs[0];
            Assert.Equal(new object[] { DevType.type.BTS25, (ushort)5, (byte)1, 2, 7u, 5u }, new object[] { log.DevType, log.DevID, log.UnitID, log.ChlID, log.TestID, log.LogCode });
            Assert.Equal(new[] { 3650, -1200 }, new[] { log.Volt, log.Curr });
            Assert.Equal(new ulong[] { 10, 20, 30, 40 }, new[] { log.CCap, log.DCap, log.CEng, log.DEng });
        }

        [Fact]
        public void AllTypesLogSearchReadsThePlusAndTheOtherDatedLogTables()
        {
            Bts63.Reset();
            // The h_log_mid83 table takes h_log_mid's columns and the h_log_mid85 tables take
            // log_mid85's, so each kind is read with its own layout.
            Bts63.Run("create table h_log_mid8320240105 like h_log_mid; create table h_log_mid8520240105 like log_mid85; create table h_log_mid8520240107 like log_mid85");
            Bts63.Run("insert into h_log_mid8320240105 values (280003, 1, 2, 7, 1, 1, '2024-01-05 08:10:00', 5, 3650, -1200, 10, 20, 30, 40)");
            // The assertions read 280003 as iTestN device 3 and 1280004 as SINGLE_PLUS_SERIES
            // device 4.
            Bts63.Run("insert into h_log_mid8520240105 values (1280004, 10, 9, 1, '2024-01-05 08:20:00', 21, 11, 12, 13, 14, 15), (1280004, 10, 9, 2, '2024-01-05 10:20:00', 22, 0, 0, 0, 0, 0)");
            Bts63.Run("insert into h_log_mid8520240107 values (1280004, 10, 9, 3, '2024-01-05 08:30:00', 23, 0, 0, 0, 0, 0)");

            var query = new LogSearchModel
            {
                SvrIP = Bts63.SvrIP,
                StartTime = new DateTime(2024, 1, 5, 8, 0, 0),
                EndTime = new DateTime(2024, 1, 5, 9, 0, 0),
                DevLogLevel = DevLogItem.LogLeaver.ALL,
            };
            List<DevLogRecord> logs = new UcSearchDataViewModel().QuerySqlAllDevLogItem(query);

            // Codes 5 and 21 remain. The 10:20 row is past EndTime, and the 08:30 row is in a
            // table dated outside the query range. They are sorted because the two table kinds
            // come back in no fixed order.
            Assert.Equal(new[] { 5u, 21u }, logs.Select(l => l.LogCode).OrderBy(c => c));
            DevLogRecord log = logs.Single(l => l.LogCode == 5);
            Assert.Equal(new object[] { DevType.type.iTestN, (ushort)3, (byte)1, 2, 7u, 3650 }, new object[] { log.DevType, log.DevID, log.UnitID, log.ChlID, log.TestID, log.Volt });
            log = logs.Single(l => l.LogCode == 21);
            // Plus rows carry no unit. Their channel, test and log index come from the first
            // columns, and Value1 to Value5 come from the last five.
            Assert.Equal(new object[] { DevType.type.SINGLE_PLUS_SERIES, (ushort)4, 10, 9u, 1u }, new object[] { log.DevType, log.DevID, log.ChlID, log.TestID, log.LogIndex });
            Assert.Equal(new[] { 11f, 12f, 13f, 14f, 15f }, new[] { log.Value1, log.Value2, log.Value3, log.Value4, log.Value5 });
        }
    }
}
