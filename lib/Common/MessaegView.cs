/*
 * Editable form of one DBC message and its signals for the RS485 message table. It is built from a
 * DBCMessage, changed cell by cell through SetValue, and turned back into a new DBCMessage by
 * ToMessage. ToMessage copies the same fields and lets each SignalView fill a fresh DBCSignal.
 * Clone gives a copy whose signal list can be edited without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// RS485 报文表的一行及其信号
    /// </summary>
    public class MessaegView
    {
        public string Name = "";
        /// <summary>
        /// DBC.SignalDataType
        /// </summary>
        public byte DataType;
        /// <summary>
        /// DBC.InputType
        /// </summary>
        public byte InputType;
        /// <summary>
        /// 请求数据
        /// </summary>
        public string strBinData = "";
        public string strResHead = "";
        public string strResTail = "";
        public string strResLen = "";
        public List<SignalView> ListSigView = new List<SignalView>();

        public MessaegView()
        {
        }

        public MessaegView(DBCMessage msg)
        {
            Name = msg.Name;
            DataType = msg.DataType;
            InputType = msg.InputType;
            strBinData = msg.ReqData;
            strResHead = msg.ResHead;
            strResTail = msg.ResTail;
            strResLen = msg.ResLen;
            ListSigView = msg.vSignals.Select(p => new SignalView(p)).ToList();
        }

        public MessaegView Clone()
        {
            // MemberwiseClone copies the value and string fields. The signal list is then rebuilt
            // from each signal's Clone, so the two views do not share it.
            MessaegView v = (MessaegView)MemberwiseClone();
            v.ListSigView = ListSigView.Select(p => p.Clone()).ToList();
            return v;
        }

        /// <summary>
        /// 是否为同一报文（名称与请求数据相同）
        /// </summary>
        public bool Equals(DBCMessage msg)
        {
            // An overload, not an override of object.Equals. Two messages count as the same when
            // name and request data match; all other fields are ignored.
            return msg != null && msg.Name == Name && msg.ReqData == strBinData;
        }

        /// <summary>
        /// 转为报文；bOnlySelect 时只含选中的信号
        /// </summary>
        public DBCMessage ToMessage(DBC.SendReceiveModes mode, bool bOnlySelect)
        {
            DBCMessage msg = new DBCMessage
            {
                Name = Name,
                DataType = DataType,
                InputType = InputType,
                ReqData = strBinData,
                ResHead = strResHead,
                ResTail = strResTail,
                ResLen = strResLen,
                SendReceiveMode = mode,
            };
            // With bOnlySelect false, every signal is copied. With true, only signals whose Select
            // is set are copied, so the message may end up with none.
            foreach (SignalView view in ListSigView.Where(p => !bOnlySelect || p.Select))
            {
                DBCSignal sig = new DBCSignal();
                view.SetDBCSignal(sig);
                msg.vSignals.Add(sig);
            }
            return msg;
        }

        public void SetValue(DbcView.ColType col, object value)
        {
            string str = value == null ? "" : value.ToString();
            switch (col)
            {
                case DbcView.ColType.Name: Name = str; break;
                // DataType stores the position of the DBC.DefaultSignalDataType entry whose text
                // equals the cell text. Text that matches none gives -1, which Math.Max turns into
                // 0, the first entry. Columns other than Name and DataType are ignored.
                case DbcView.ColType.DataType: DataType = (byte)Math.Max(0, Array.FindIndex(DBC.DefaultSignalDataType, p => DBC.SignalDataTypeStr(p) == str)); break;
            }
        }
    }
}
