/*
 * Logs an error made unique by a GUID, then expects its text in the log file as soon as LogErr
 * returns.
 */
using System;
using System.IO;
using Common;
using Xunit;

namespace BTS.Tests
{
    public class LogFileTests
    {
        [Fact]
        public void ErrorsReachTheLogFileAtOnce()
        {
            string msg = "发送映射命令失败 " + Guid.NewGuid();
            LogFile.LogErr(msg);
            Assert.Contains(msg, File.ReadAllText(LogFile.GetInstance().FilePath));
        }
    }
}
