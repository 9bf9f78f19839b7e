/*
 * Presents one DbcView.Info as a read-only grid row. Every column is a getter that reads straight
 * from Info, either one of its fields or a value formatted by DbcView.GetValue. Nothing is cached,
 * so a single Refresh after Info changes updates the whole row.
 */
using System.ComponentModel;
using Common;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// DBC 信号总表的一行, 显示 DbcView.Info 的各列
    /// </summary>
    public class DBCViewInfoItemModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DBCViewInfoItemModel(DbcView.Info info)
        {
            Info = info;
        }

        /// <summary>
        /// Info is fixed by the constructor; Refresh only re-reads it and cannot point the row at a
        /// different entry.
        /// </summary>
        public DbcView.Info Info { get; private set; }

        /// <summary>
        /// 行号(从 1 开始)
        /// </summary>
        public int Index { get; set; }

        public bool Select => Info.Select;
        /// <summary>
        /// These three columns go through DbcView.GetValue with a type selector instead of reading
        /// Info fields directly.
        /// </summary>
        public string MessageList => DbcView.GetValue(DbcView.Type.MessageList, Info);
        public string MessageID => DbcView.GetValue(DbcView.Type.MessageID, Info);
        public string SignalName => DbcView.GetValue(DbcView.Type.InformationName, Info);
        public string FrameType => Info.FrameType;
        public string FrameFormat => Info.FrameFormat;
        public string ChangeRatio => Info.ChangeRatio;
        public string ChangeOffset => Info.ChangeOffset;
        public string StartBit => Info.StartBit;
        public string BitWidth => Info.BitWidth;
        public string Signed => Info.Signed;
        public string Order => Info.Order;
        public string DataFormat => Info.DataFormat;
        public string CtrlType => Info.CtrlType;
        public string MultiplexorValue => Info.MultiplexorValue;
        /// <summary>
        /// Group and Value read Info's string forms, strGroup and strValue.
        /// </summary>
        public string Group => Info.strGroup;
        public string ReadWrite => Info.ReadWrite;
        public string Min => Info.Min;
        public string Max => Info.Max;
        public string Unit => Info.Unit;
        public string RawValue => Info.RawValue;
        public string Value => Info.strValue;
        public string StepLength => Info.StepLength;
        public string CycleTime => Info.CycleTime;
        public string Comment => Info.Comment;

        /// <summary>
        /// Info 改了之后各列刷新
        /// </summary>
        public void Refresh()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
