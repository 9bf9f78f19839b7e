/*
 * Both refresh methods replace a whole list from BackupManager or BackupManagerHis. The
 * PropertyChanged attribute adds change notification to the setters, so a bound list redraws after
 * each refresh.
 */
using System.Collections.Generic;
using Common;
using PropertyChanged;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 备份任务列表: 当前的任务(BackupSet.json)与已结束的任务(BackupSetHis.json)
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class WinDataBackUpViewModel
    {
        public List<BackupParam> CurrentTasks { get; set; } = new List<BackupParam>();
        public List<BackupParam> HisTasks { get; set; } = new List<BackupParam>();

        public void RefreshCurrentTask()
        {
            CurrentTasks = BackupManager.GetTasks();
        }

        public void RefreshHisTask()
        {
            HisTasks = BackupManagerHis.GetTasks();
        }
    }
}
