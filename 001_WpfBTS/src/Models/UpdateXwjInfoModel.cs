/*
 * Adapts one UpdateXwjStatus from the upgrade engine into a bindable row. IsChecked writes
 * straight into that object and notifies; UpgradeStatus only reads it, so a status change reaches
 * the view only when Refresh is called.
 */
using System.ComponentModel;
using Upgrade;

namespace WpfBTS.Models
{
    /// <summary>
    /// 下位机升级表的一行: 升级引擎的 UpdateXwjStatus, 勾选和状态随它变化, Refresh 通知界面重读
    /// </summary>
    public class UpdateXwjInfoModel : INotifyPropertyChanged
    {
        public UpdateXwjInfoModel(UpdateXwjStatus updateInfo)
        {
            UpdateInfo = updateInfo;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public UpdateXwjStatus UpdateInfo { get; private set; }

        public bool IsChecked
        {
            get { return UpdateInfo.IsCheck; }
            set
            {
                UpdateInfo.IsCheck = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        public UpdateXwjStatus.type UpgradeStatus
        {
            get { return UpdateInfo.UpdateStatus; }
        }

        /// <summary>
        /// 升级引擎改了行的内容后, 让界面重读整行
        /// </summary>
        public void Refresh()
        {
            // An empty property name tells WPF bindings that every property of this object may
            // have changed, so all of them are re-read.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
