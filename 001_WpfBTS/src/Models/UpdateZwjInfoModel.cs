/*
 * Adapts one UpdateDevInfo into a row of the upgrade table. The check box writes through to the
 * engine's object and notifies, while UpgradeStatus is read on demand and reaches the view only
 * after Refresh.
 */
using System.ComponentModel;
using Upgrade;

namespace WpfBTS.Models
{
    /// <summary>
    /// 中位机升级表的一行: 升级引擎的 UpdateDevInfo, 勾选和状态随它变化, Refresh 通知界面重读
    /// </summary>
    public class UpdateZwjInfoModel : INotifyPropertyChanged
    {
        public UpdateZwjInfoModel(UpdateDevInfo updateInfo)
        {
            UpdateInfo = updateInfo;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Set only by the constructor, so the row keeps pointing at the engine's own object for
        /// its whole life.
        /// </summary>
        public UpdateDevInfo UpdateInfo { get; private set; }

        /// <summary>
        /// 行号(从 1 起)
        /// </summary>
        public int Index { get; set; }

        public bool IsChecked
        {
            get { return UpdateInfo.IsChecked; }
            set
            {
                UpdateInfo.IsChecked = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        public UpdateZwjStatus.type UpgradeStatus
        {
            get { return UpdateInfo.UpgradeStatus; }
        }

        /// <summary>
        /// 升级引擎改了行的内容后, 让界面重读整行
        /// </summary>
        public void Refresh()
        {
            // An empty name is the WPF signal that all properties changed, so Index and
            // UpgradeStatus are re-read as well.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
