/*
 * Log levels; members number implicitly from 0 (ALL) through 8 (Info).
 */
namespace Common.Log
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum Leaver
    {
        ALL,
        I,
        LOG,
        NOTICE,
        SUCCESS,
        MASTER,
        XWJ,
        LIMS,
        Info,
    }
}
