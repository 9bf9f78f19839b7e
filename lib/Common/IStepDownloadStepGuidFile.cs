/*
 * Lets a receiver refresh its displayed step after a step GUID file is downloaded.
 */
namespace Common
{
    /// <summary>
    /// 下载工步GUID文件后刷新显示的对象
    /// </summary>
    public interface IStepDownloadStepGuidFile
    {
        void RefreshDisplayStep(object step);
    }
}
