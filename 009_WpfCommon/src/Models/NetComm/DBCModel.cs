/*
 * Wraps one DBC for a list row, and refreshes all of its bound columns when the wrapped DBC is
 * replaced or edited.
 */
using System.ComponentModel;
using Common;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// 工步编辑器 DBC 列表的一行: 一条总线的 DBC
    /// </summary>
    public class DBCModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DBCModel(DBC dbc)
        {
            DBC = dbc;
        }

        public DBC DBC { get; set; }

        /// <summary>
        /// 行改指向另一 DBC, 各列刷新
        /// </summary>
        public void SetItem(DBC dbc)
        {
            DBC = dbc;
            Refresh();
        }

        public void Refresh()
        {
            // An empty name refreshes all columns. Call this after editing the DBC in place, since
            // such edits raise nothing here.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
