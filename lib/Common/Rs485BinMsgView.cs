using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// RS485 bin 数据发送表的一行及其数据自增
    /// </summary>
    public class Rs485BinMsgView
    {
        public bool Select;
        public string Name = "";
        public string strReqData = "";
        /// <summary>
        /// DBC.SignalDataType
        /// </summary>
        public byte DataType;
        /// <summary>
        /// DBC.InputType
        /// </summary>
        public byte InputType;
        /// <summary>
        /// 0 按次数发送，1 按间隔循环发送
        /// </summary>
        public byte SendType;
        public string SendNum = "1";
        public string Interval = "";
        public string ResHead = "";
        public string ResTail = "";
        public string ResLen = "";
        public List<DataAddView> ListDataAdd = new List<DataAddView>();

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
            Select = msg.Selected;
            Name = msg.Name;
            strReqData = msg.ReqData;
            DataType = msg.DataType;
            InputType = msg.InputType;
            SendType = msg.SendType;
            SendNum = msg.SendNum;
            Interval = msg.FrameInterval;
            ResHead = msg.ResHead;
            ResTail = msg.ResTail;
            ResLen = msg.ResLen;
            ListDataAdd = msg.ListDataAdd.Select(p => new DataAddView(p)).ToList();
        }

        public DBCMessage ToMessage()
        {
            return new DBCMessage
            {
                Selected = Select,
                Name = Name,
                ReqData = strReqData,
                DataType = DataType,
                InputType = InputType,
                SendType = SendType,
                SendNum = SendNum,
                FrameInterval = Interval,
                ResHead = ResHead,
                ResTail = ResTail,
                ResLen = ResLen,
                ListDataAdd = ListDataAdd.Select(p => p.ToDataAdd()).ToList(),
            };
        }

        public Rs485BinMsgView Clone()
        {
            Rs485BinMsgView v = (Rs485BinMsgView)MemberwiseClone();
            v.ListDataAdd = ListDataAdd.Select(p => p.Clone()).ToList();
            return v;
        }

        public void SetValue(DbcView.ColType col, object value)
        {
            string str = value == null ? "" : value.ToString();
            switch (col)
            {
                case DbcView.ColType.Name: Name = str; break;
                case DbcView.ColType.ReqData: strReqData = str; break;
                case DbcView.ColType.DataType: DataType = (byte)Math.Max(0, Array.FindIndex(DBC.DefaultSignalDataType, p => DBC.SignalDataTypeStr(p) == str)); break;
                case DbcView.ColType.InputType: InputType = (byte)Math.Max(0, Array.FindIndex(DBC.DefaultInputType, p => DBC.InputTypeStr(p) == str)); break;
                case DbcView.ColType.SendType: SendType = (byte)(str == Resource.Resource.CycleSend ? DBCSendType.OneTime : DBCSendType.Many); break;
                case DbcView.ColType.ColFrameSend: SendNum = str; break;
                case DbcView.ColType.FrameInterval: Interval = str; break;
                case DbcView.ColType.ResHead: ResHead = str; break;
                case DbcView.ColType.ResTail: ResTail = str; break;
                case DbcView.ColType.ResLen: ResLen = str; break;
            }
        }
    }
}
