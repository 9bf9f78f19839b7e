/*
 * One row of the RS485 signal table, passing each column through to a SignalView. The setters
 * write directly into the view. Setting Len also raises a change for every column. Order and data
 * format are shown as text and written through the view's SetValue.
 */
using System.ComponentModel;
using Common;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// RS485 信号表的一行, 编辑写回 SignalView
    /// </summary>
    public class Rs485SignalModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Rs485SignalModel(SignalView item)
        {
            Item = item;
        }

        public SignalView Item { get; private set; }

        public int Index { get; set; }

        public bool Select
        {
            get { return Item.Select; }
            set { Item.Select = value; }
        }

        public string Name
        {
            get { return Item.Name; }
            set { Item.Name = value; }
        }

        public string Start
        {
            get { return Item.Start; }
            set { Item.Start = value; }
        }

        public string Len
        {
            get { return Item.Len; }
            // After the length is stored, Refresh is called so every bound column is read again.
            set { Item.Len = value; Refresh(); }
        }

        /// <summary>
        /// 字节序: Intel / Motorola
        /// </summary>
        public string EndianType
        {
            // An Order of 1 shows as Intel; any other value shows as Motorola.
            get { return Item.Order == 1 ? "Intel" : "Motorola"; }
            set { Item.SetValue(DbcView.ColType.Order, value); }
        }

        /// <summary>
        /// 数据格式(BitRegister.FormatType 的文字)
        /// </summary>
        public string ValueType
        {
            // The stored format byte is cast to FormatType and shown as text.
            get { return BitRegister.FormatToStr((BitRegister.FormatType)Item.DataFormat); }
            set { Item.SetValue(DbcView.ColType.DataFormat, value); }
        }

        public string Factor
        {
            get { return Item.Factor; }
            set { Item.Factor = value; }
        }

        public string Offset
        {
            get { return Item.Offset; }
            set { Item.Offset = value; }
        }

        public string Unit
        {
            get { return Item.Unit; }
            set { Item.Unit = value; }
        }

        /// <summary>
        /// Joins the signal's custom variable entries with commas; for example, entries A and B
        /// show "A,B". It is computed on each read, so the grid updates only when a change is
        /// raised.
        /// </summary>
        public string Group => string.Join(",", Item.ListCustomVar);

        public void Refresh()
        {
            // An empty property name makes bindings read every column again.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
