/*
 * Wraps one multi-channel history continue task as a list row. The constructor and Resfresh copy
 * the task's channel text, file path, load error and continue status into plain properties, so the
 * row shows a snapshot until Resfresh is called again.
 */
using System.ComponentModel;
using BTSDALib;

namespace WpfBTS.Models
{
    /// <summary>
    /// 多通道历史接续列表的一行: 通道, 数据文件, 读入错误和接续状态
    /// </summary>
    public class HisContinueMultItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The task is kept so that Resfresh can read it again later.
        /// </summary>
        private readonly HisContinueMultLoading.TaskItem _task;

        public int Index { get; set; }

        public string Chl { get; set; }

        public string FilePath { get; set; }

        public string ErrCode { get; set; }

        public HisContinueMultLoading.TaskItem.Status Status { get; set; }

        public HisContinueMultItem(HisContinueMultLoading.TaskItem task)
        {
            _task = task;
            Resfresh();
        }

        /// <summary>
        /// 从任务取最新的文件、错误和状态
        /// </summary>
        public void Resfresh()
        {
            Chl = _task.Chl.ToString(false, false, true);
            FilePath = _task.FilePath;
            ErrCode = _task.LoadErrCode;
            Status = _task.ContinueStatus;
        }
    }
}
