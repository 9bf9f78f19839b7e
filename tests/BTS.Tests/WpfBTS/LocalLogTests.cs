using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common;
using WpfBTS.ViewModel;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 local log search: LogAction.WriteLine writes the operation log that
    /// UcSearchDataViewModel reads back line by line through LocalLogRecord.
    /// </summary>
    public class LocalLogTests
    {
        [Fact]
        public void WrittenOperationIsReadBackWithItsTypeUserAndFields()
        {
            string file = Path.Combine(LogAction.LogDir(), "Local" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            File.Delete(file);
            try
            {
                var chls = new List<Channel> { new Channel { DevID = 5, UnitID = 1, ChlID = 2 } };
                LogAction.WriteLine(LogAction.LogType.SAVE_CFG_ADD_SERVER, "admin", "127.0.0.1:8001", chls, "lab");
                LogAction.WriteLine(LogAction.LogType.UPGRADE_ZWJ_LOG, "admin", "HXD8-5", new List<Channel>(), "4S_8.1.0.6.zip");

                var logs = File.ReadAllLines(file, Encoding.Default).Select(l => new LocalLogRecord(l)).ToList();

                Assert.Equal(2, logs.Count);
                Assert.Equal(LogAction.LogType.SAVE_CFG_ADD_SERVER, logs[0].LogType);
                Assert.Equal("admin", logs[0].User);
                Assert.Equal(new[] { "127.0.0.1:8001", "5-1-2", "lab" }, new[] { logs[0].Msg1, logs[0].Msg2, logs[0].Msg3 });
                Assert.Equal(LogAction.LogType.Type_126_Upgrade_Dir, logs[1].LogType);
                Assert.Equal("HXD8-5", logs[1].Msg1);
                Assert.Equal("4S_8.1.0.6.zip", logs[1].Msg3);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
