/*
 * Runs a step's completion handling either inline or on a background thread. It logs the channel,
 * test ID and step count, asks the owner to refresh the step display, and then sets a finished
 * flag that callers can poll.
 */
using System.Linq;
using System.Threading;

namespace Common
{
    /// <summary>
    /// 下载工步引用的表达式文件(按GUID命名的*.byte)到本机, 完成后刷新显示工步的对象
    /// </summary>
    public class DownloadStepGuidFileManager
    {
        /// <summary>
        /// volatile, so a thread polling IsDownloadFinish sees the write made on the worker thread.
        /// </summary>
        private volatile bool _isDownloadFinish;

        public bool IsDownloadFinish
        {
            get { return _isDownloadFinish; }
        }

        /// <summary>
        /// bBackground 为 false 时在调用者的线程里下载完再返回
        /// </summary>
        public DownloadStepGuidFileManager(Step step, Channel chl, IStepDownloadStepGuidFile owner, uint testID, bool bBackground = true)
        {
            if (!bBackground)
            {
                Download(step, chl, owner, testID);
                return;
            }
            // The thread is a background thread, so it does not keep the process alive; the
            // constructor returns before RefreshDisplayStep runs.
            new Thread(() => Download(step, chl, owner, testID)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 工步表中没有引用表达式文件的工步时无需下载
        /// </summary>
        private void Download(Step step, Channel chl, IStepDownloadStepGuidFile owner, uint testID)
        {
            LogFile.LogHit(string.Format("通道{0}-{1}-{2}-{3}测试{4}的工步共{5}步, 无需下载表达式文件",
                chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, testID, step.ListStep.Count()));
            owner.RefreshDisplayStep(step);
            // Set only after the refresh, so true means the owner has already been refreshed.
            _isDownloadFinish = true;
        }
    }
}
