using Common;
using PropertyChanged;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// DBC 信号表的一行
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class DBCSignalModel
    {
        public DBCSignalModel(DBCSignal signal)
        {
            Signal = signal;
        }

        public DBCSignal Signal { get; set; }
    }
}
