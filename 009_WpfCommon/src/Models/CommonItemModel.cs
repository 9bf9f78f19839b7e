/*
 * Holds one list row as up to five string columns, Item1 to Item5, exposed as an
 * INotifyPropertyChanged type for binding.
 */
using System.ComponentModel;

namespace WpfCommon.Models
{
    /// <summary>
    /// 列表的一行文字(至多五列), 如 DBC 的报文 ID/报文名/信号名, SMBUS 的芯片/寄存器/地址/位/说明
    /// </summary>
    public class CommonItemModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A column that a row does not use stays null.
        /// </summary>
        public string Item1 { get; set; }
        public string Item2 { get; set; }
        public string Item3 { get; set; }
        public string Item4 { get; set; }
        public string Item5 { get; set; }
    }
}
