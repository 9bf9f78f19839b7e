/*
 * Represents one row of the RS485 binary send table. It extends BinSendView with request data,
 * data and input type codes, and response head, tail and length. Rows are built from a DBCMessage
 * and written back with ToMessage. SetValue edits them cell by cell and lets SetSendValue handle
 * the shared columns first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// RS485 bin 数据发送表的一行及其数据自增
    /// </summary>
    public class Rs485BinMsgView : BinSendView
    {
        public string strReqData = "";
        /// <summary>
        /// DBC.SignalDataType
        /// </summary>
        public byte DataType;
        /// <summary>
        /// DBC.InputType
        /// </summary>
        public byte InputType;
        public string ResHead = "";
        public string ResTail = "";
        public string ResLen = "";

        public Rs485BinMsgView()
        {
        }

        /// <summary>
        /// bNew 为 true 时是新插入的行（缺省值）
        /// </summary>
        public Rs485BinMsgView(bool bNew)
        {
        }

        public Rs485BinMsgView(DBCMessage msg)
        {
            // CopyFrom fills the inherited fields, and the RS485-specific fields are copied after
            // it.
            CopyFrom(msg);
            strReqData = msg.ReqData;
            DataType = msg.DataType;
            InputType = msg.InputType;
            ResHead = msg.ResHead;
            ResTail = msg.ResTail;
            ResLen = msg.ResLen;
        }

        public DBCMessage ToMessage()
        {
            // NewMessage supplies the message, and the RS485 fields are then set on it to mirror
            // the DBCMessage constructor above.
            DBCMessage msg = NewMessage();
            msg.ReqData = strReqData;
            msg.DataType = DataType;
            msg.InputType = InputType;
            msg.ResHead = ResHead;
            msg.ResTail = ResTail;
            msg.ResLen = ResLen;
            return msg;
        }

        /// <summary>
        /// 是否为同一报文（名称与请求数据相同）
        /// </summary>
        public bool Equals(DBCMessage msg)
        {
            // A message matches on name and request data only, so it can still match when other
            // fields such as the response head differ.
            return msg != null && msg.Name == Name && msg.ReqData == strReqData;
        }

        public Rs485BinMsgView Clone()
        {
            return CloneView<Rs485BinMsgView>();
        }

        public void SetValue(DbcView.ColType col, object value)
        {
            // A null cell value becomes "", and any other value becomes its ToString text.
            string str = value == null ? "" : value.ToString();
            // When SetSendValue reports that it handled the column, this method stops, so such a
            // column is never set twice.
            if (SetSendValue(col, str))
            {
                return;
            }
            switch (col)
            {
                case DbcView.ColType.ReqData: strReqData = str; break;
                // The text is matched against the display strings of DBC.DefaultSignalDataType,
                // and its position is stored; a match on the third entry stores 2. Unknown text
                // gives -1, which is clamped to 0, so the first entry is chosen. Columns not
                // listed below are ignored.
                case DbcView.ColType.DataType: DataType = (byte)Math.Max(0, Array.FindIndex(DBC.DefaultSignalDataType, p => DBC.SignalDataTypeStr(p) == str)); break;
                case DbcView.ColType.InputType: InputType = (byte)Math.Max(0, Array.FindIndex(DBC.DefaultInputType, p => DBC.InputTypeStr(p) == str)); break;
                case DbcView.ColType.ResHead: ResHead = str; break;
                case DbcView.ColType.ResTail: ResTail = str; break;
                case DbcView.ColType.ResLen: ResLen = str; break;
            }
        }
    }
}
