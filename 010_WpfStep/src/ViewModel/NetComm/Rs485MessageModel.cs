/*
 * One row of the RS485 message table, passing every column through to a MessaegView. The setters
 * raise no change events, so after the underlying view changes elsewhere, Refresh must be called
 * to redraw the row. The weaver is not told to skip this class, so it may add notification to the
 * setters.
 */
using System.ComponentModel;
using Common;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// RS485 报文表的一行, 编辑写回 MessaegView
    /// </summary>
    public class Rs485MessageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Rs485MessageModel(MessaegView item)
        {
            Item = item;
        }

        public MessaegView Item { get; private set; }

        /// <summary>
        /// Index is the row number and is stored only in the row, not in the view.
        /// </summary>
        public int Index { get; set; }

        public string Name
        {
            get { return Item.Name; }
            set { Item.Name = value; }
        }

        /// <summary>
        /// 数据类型(DBC.SignalDataType 的文字)
        /// </summary>
        public string DataType
        {
            // The stored byte is cast to SignalDataType for display. Setting parses the text back
            // to the enum and stores it as a byte.
            get { return Common.DBC.SignalDataTypeStr((Common.DBC.SignalDataType)Item.DataType); }
            set { Item.DataType = (byte)Common.DBC.StrToSignalDataType(value); }
        }

        public string ReqData
        {
            get { return Item.strBinData; }
            set { Item.strBinData = value; }
        }

        public string ResHead
        {
            get { return Item.strResHead; }
            set { Item.strResHead = value; }
        }

        public string ResTail
        {
            get { return Item.strResTail; }
            set { Item.strResTail = value; }
        }

        public string ResLen
        {
            get { return Item.strResLen; }
            set { Item.strResLen = value; }
        }

        public void Refresh()
        {
            // An empty property name tells bindings that every property changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
