/*
 * Writes four operations through LogAction.WriteLine and one reserve pause through
 * ChlViewRightMenuUtil.SendReservePause into the day's local log. It then reads the file back
 * through the private GetLocalLogFromFile by reflection. Index 0 is the last line written, so the
 * reserve pause comes first and the server save last. The file is deleted before and after, so
 * exactly these five lines are present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Common;
using Common.Resource;
using Network;
using WpfBTS.Utils;
using WpfBTS.ViewModel;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 local log search: the operation log that LogAction.WriteLine (and the channel menu's reserve pause,
    /// ChlViewRightMenuUtil.SendReservePause) writes, read back by UcSearchDataViewModel.GetLocalLogFromFile,
    /// last line first, with the text GetLocalMsg gives each type.
    /// </summary>
    public class LocalLogTests
    {
        [Fact]
        public void WrittenOperationsAreReadBackWithTheirTexts()
        {
            // The reader is given this Local plus yyyyMMdd path, so WriteLine must write to the
            // same name in LogAction.LogDir.
            string file = Path.Combine(LogAction.LogDir(), "Local" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            File.Delete(file);
            try
            {
                var chls = new List<Channel> { new Channel { DevID = 5, UnitID = 1, ChlID = 2 } };
                LogAction.WriteLine(LogAction.LogType.SAVE_CFG_ADD_SERVER, "admin", "127.0.0.1:8001", chls, "lab");
                LogAction.WriteLine(LogAction.LogType.UPGRADE_ZWJ_LOG, "admin", "HXD8-5", new List<Channel>(), "4S_8.1.0.6.zip");
                LogAction.WriteLine(LogAction.LogType.START_SINGLE_CHL, "admin", " ", chls, "step.xml", true);
                LogAction.WriteLine(LogAction.LogType.STOP_SINGLE_CHL, "admin", " ", chls, "", true);
                var client = new Client(Bts63.SvrIP, this, Common.Version.ClientVersion.BTS_8_1_0_0, false, SysConfigParam.Language_Tpye.FollowSystem);
                // This call writes a log line too; the asserts expect it first.
                ChlViewRightMenuUtil.SendReservePause(client, chls, new ReservePause.ReservePauseStepOrCycle { CycleID = 2, StepID = 5 }, "", ReservePause.Action.ReserveStop);

                // GetLocalLogFromFile is not public, so it is called through reflection on a new
                // UcSearchDataViewModel.
                var logs = (List<LocalLogRecord>)typeof(UcSearchDataViewModel).GetMethod("GetLocalLogFromFile", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(new UcSearchDataViewModel(), new object[] { file });

                Assert.Equal(5, logs.Count);
                Assert.Equal(new[] { Resource.SetReservePause, Resource.singleStop, Resource.singleStart }, new[] { logs[0].Message, logs[1].Message, logs[2].Message });
                // The channel with device 5, unit 1 and channel 2 reads back as 5-1-2. Cycle 2,
                // step 5 reads back as 2-5.
                Assert.Equal(new[] { "5-1-2", "2-5" }, new[] { logs[0].Msg2, logs[0].Msg3 });
                // The upgrade line comes back as Type_126_Upgrade_Dir, and its device name and
                // file are joined into one message with the resource labels.
                Assert.Equal(LogAction.LogType.Type_126_Upgrade_Dir, logs[3].LogType);
                Assert.Equal(Resource.upgradeZwj + ":HXD8-5 " + Resource.upgradeFile + ":4S_8.1.0.6.zip", logs[3].Message);
                Assert.Equal(new[] { "admin", "127.0.0.1:8001", "5-1-2", "lab" }, new[] { logs[4].User, logs[4].Msg1, logs[4].Msg2, logs[4].Msg3 });
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
