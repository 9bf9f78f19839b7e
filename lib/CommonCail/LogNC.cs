/*
 * Forwards calibration module messages to LogFile: errors through LogErr, ordinary messages
 * through LogHit.
 */
namespace Common.Cail
{
    /// <summary>
    /// 校准模块日志, 写入程序日志文件
    /// </summary>
    public class LogNC
    {
        public static void LogErr(string msg)
        {
            LogFile.LogErr(msg);
        }

        public static void LogHit(string msg)
        {
            LogFile.LogHit(msg);
        }
    }
}
