/*
 * One row of the RS485 bin data send table that holds no data of its own. Every column reads and
 * writes through the wrapped Rs485BinMsgView, so grid edits go straight into the view.
 */
using Common;
using System.ComponentModel;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// RS485 bin 数据发送表的一行: 写在 Rs485BinMsgView 上
    /// </summary>
    public class Rs485BinMsgModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Rs485BinMsgModel(Rs485BinMsgView view)
        {
            View = view;
        }

        /// <summary>
        /// DoNotNotify stops the weaver from raising change events for the wrapped view.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public Rs485BinMsgView View { get; private set; }

        public int Index { get; set; }

        public bool IsSelect { get => View.Select; set => View.Select = value; }

        /// <summary>
        /// Null text from the grid is stored as an empty string; the other text columns do the
        /// same.
        /// </summary>
        public string Name { get => View.Name; set => View.Name = value ?? ""; }

        public string ReqData { get => View.strReqData; set => View.strReqData = value ?? ""; }

        public string DataType
        {
            // The data type and input type are shown as text and converted to and from the view's
            // stored values. The input type is written through the view's SetValue, which does its
            // own conversion.
            get => DBC.SignalDataTypeStr((DBC.SignalDataType)View.DataType);
            set => View.DataType = (byte)DBC.StrToSignalDataType(value);
        }

        public string InputType
        {
            get => DBC.InputTypeStr((DBC.InputType)View.InputType);
            set => View.SetValue(DbcView.ColType.InputType, value);
        }

        public string Interval { get => View.Interval; set => View.Interval = value ?? ""; }

        public string ResHead { get => View.ResHead; set => View.ResHead = value ?? ""; }

        public string ResTail { get => View.ResTail; set => View.ResTail = value ?? ""; }

        public string ResLen { get => View.ResLen; set => View.ResLen = value ?? ""; }
    }
}
