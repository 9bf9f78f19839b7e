/*
 * Items of the bottom status bar, one per kind of status.
 */
namespace Common
{
    /// <summary>
    /// 底部状态栏项
    /// </summary>
    public enum BottomStatusType
    {
        Notice,
        Error,
        ADReader,
        Fan,
        Backup,
        Download,
        AlarmState,
        Cloud
    }
}
