/*
 * One row of the signal layout table: ByteIndex is the byte within the message, and ListItem holds
 * one cell per bit. Both classes get change notification from the weaver attribute.
 */
using System.Collections.Generic;
using PropertyChanged;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 信号布局表的一行: 报文的一个字节, 每列一位
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class DbcSigLayoutModel
    {
        /// <summary>
        /// 一位: 被哪个信号(从1起的序号, 0为没有)占用, 信号起始位显示信号名
        /// </summary>
        [AddINotifyPropertyChangedInterface]
        public class ValueModel
        {
            public bool HaveValue { get; set; }
            public int LayoutIndex { get; set; }
            public string Text { get; set; } = string.Empty;
        }

        public int ByteIndex { get; set; }

        /// <summary>
        /// The list starts empty; whoever builds the table fills one cell per bit.
        /// </summary>
        public List<ValueModel> ListItem { get; set; } = new List<ValueModel>();
    }
}
