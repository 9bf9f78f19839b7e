/*
 * Wraps one DBCMessage as a grid row. The row keeps its Index and selection flag while SetMsg
 * swaps the message underneath.
 */
using System.ComponentModel;
using Common;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// DBC 报文表的一行
    /// </summary>
    public class DBCMessageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DBCMessageModel(DBCMessage message)
        {
            Message = message;
        }

        public DBCMessage Message { get; set; }

        /// <summary>
        /// 行号(从 1 开始)
        /// </summary>
        public int Index { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// 行改指向另一报文, 各列刷新
        /// </summary>
        public void SetMsg(DBCMessage message)
        {
            Message = message;
            // An empty property name tells WPF bindings that every property changed, so all
            // columns re-read the new message.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
