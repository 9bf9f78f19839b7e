/*
 * Wraps one DBCSignal as a table row with its own Index and selection flag. The signal is edited
 * directly, and Refresh then makes every column re-read it.
 */
using System.ComponentModel;
using Common;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// DBC 信号表的一行
    /// </summary>
    public class DBCSignalModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DBCSignalModel(DBCSignal signal)
        {
            Signal = signal;
        }

        public DBCSignal Signal { get; set; }

        /// <summary>
        /// 行号(从 1 开始)
        /// </summary>
        public int Index { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// 信号内容改了之后各列刷新
        /// </summary>
        public void Refresh()
        {
            // The empty property name refreshes all bindings at once.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
