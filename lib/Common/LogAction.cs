/*
 * Appends one line per user operation to a daily text file under the program's LogData folder. All
 * WriteLine overloads end in the five-argument one. That overload formats the channel list and
 * fields, then appends the line under a static lock; the shorter overloads only supply an empty
 * channel list. Errors raised while writing the file are passed to LogFile.LogErr instead of
 * reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Common
{
    /// <summary>
    /// 用户操作日志: 程序目录下 LogData\Local{日期}.log, 每行 "时间>>>类型号>>>用户>>>设备>>>通道>>>详情",
    /// 日志查询(本地日志)按这个格式读回
    /// </summary>
    public class LogAction
    {
        /// <summary>
        /// The numeric value is what goes into each log line, so members must keep their positions:
        /// inserting one mid-list shifts every later code. UPGRADE_ZWJ_LOG shares 126 with
        /// Type_126_Upgrade_Dir, and WriteZwj shares the value of UPGRADE_XWJ_LOG.
        /// </summary>
        public enum LogType
        {
            LOG,
            upgradeDev,
            LOG_OTHER_BY_IP,
            Map,
            deleteHistoryFromTo,
            RESERVE_PAUSE_LOG,
            // 以下类型的文字由日志查询按类型给出, 以上的显示所记的设备栏
            STOP_SINGLE_CHL,
            START_SINGLE_CHL,
            STOP_ALL_CHL,
            START_ALL_CHL,
            STOP_DEVICE_LOG,
            SET_PARALLE,
            CLEAR_PARALLE,
            NEXT_STEP_LOG,
            NEXT_STEP_NC_LOG,
            JUMP_STEP_LOG,
            JUMP_NEXT_LOG,
            CYCLE_START_LOG,
            MOVE_STEP_LOG,
            RESET_STEP_LOG,
            COPY_CHL_LOG,
            FREE_ALARM_LOG,
            CLEAR_FLAG,
            SETUNIT_LOG,
            SETMAP_LOG,
            START_PROCESS,
            EXIT_PROCESS,
            SAVE_CFG_ADD_SERVER,
            SAVE_CFG_DEL_SERVER,
            DEL_TEST_DEV_LOG,
            DEL_ALL_TEST_DEV_LOG,
            RESTORE_ZWJ_LOG,
            FREE_ALL_ALARM_LOG,
            SAVE_ATL_PRT_LOG,
            UPGRADE_XWJ_LOG,
            SET_TEMP_BOX_LOG,
            FREE_TEMP_BOX_LOG,
            DEL_HISDATA_LOG,
            DEL_HISDATA_RANGE_LOG,
            ADD_VIRMAP_LOG,
            FREE_VIRMAP_LOG,
            SET_VIRMAP_LOG,
            MODIFY_LINE_STATUS,
            MODIFY_LINE_MODE,
            ST_FileSave,
            RESTORE_SVR_CONFIG,
            RESTORE_CURRENT_CONFIG,
            RESTORE_AUTOLINE_CONFIG,
            RESTORE_RANDOM_NUMS,
            SAVE_STEP_FILE,
            USER_LOGIN,
            USER_LOGOUT,
            Type_126_Upgrade_Dir = 126,
            UPGRADE_ZWJ_LOG = Type_126_Upgrade_Dir,
            WriteZwj = UPGRADE_XWJ_LOG,
        }

        /// <summary>
        /// Serializes appends from this process's threads to the day's file.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// 本地操作日志所在目录
        /// </summary>
        public static string LogDir()
        {
            return Path.Combine(BTS.ExePath(), "LogData");
        }

        /// <summary>
        /// 同上; bChls 为 false 时不记通道
        /// </summary>
        public static void WriteLine(LogType type, string user, string dev, List<Channel> listChl, string detail, bool bChls)
        {
            // With bChls false, the channels are replaced by an empty list, so the channel field
            // becomes a single space.
            WriteLine(type, user, dev, bChls ? listChl : new List<Channel>(), detail);
        }

        /// <summary>
        /// 不涉及设备与通道的操作(如保存工步文件)
        /// </summary>
        public static void WriteLine(LogType type, string user, string detail)
        {
            WriteLine(type, user, string.Empty, new List<Channel>(), detail);
        }

        /// <summary>
        /// 记下谁对哪台设备(及哪些通道)做了什么
        /// </summary>
        public static void WriteLine(LogType type, string user, string dev, List<Channel> listChl, string detail)
        {
            // Each channel is written as DevID-UnitID-ChlID and the list is comma-joined. Example:
            // device 1, unit 2, channels 3 and 4 give 1-2-3,1-2-4.
            string chls = string.Join(",", listChl.Select(c => string.Format("{0}-{1}-{2}", c.DevID, c.UnitID, c.ChlID)));
            // Fields are joined with >>> in the order time, numeric type, user, device, channels,
            // detail. An empty channel list is written as one space, so that field is never empty.
            string line = string.Join(">>>", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), (int)type, user, dev, chls == string.Empty ? " " : chls, detail);
            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(LogDir());
                    // One file per day, named Local plus yyyyMMdd, written with Encoding.Default,
                    // unlike LogFile, which uses UTF-8.
                    File.AppendAllText(Path.Combine(LogDir(), "Local" + DateTime.Now.ToString("yyyyMMdd") + ".log"), line + Environment.NewLine, Encoding.Default);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
