using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// bin 数据发送表的一行（一帧 CAN 报文）及其数据自增
    /// </summary>
    public class BinMsgView
    {
        public bool Select;
        public string Name = "";
        public uint ID;
        public string strData = "";
        /// <summary>
        /// DBCExtendType
        /// </summary>
        public byte FrameType;
        /// <summary>
        /// 0 按次数发送，1 按间隔循环发送
        /// </summary>
        public byte SendType;
        public string SendNum = "1";
        public string Interval = "";
        public List<DataAddView> ListDataAdd = new List<DataAddView>();

        public BinMsgView()
        {
        }

        /// <summary>
        /// bNew 为 true 时是新插入的行（缺省值）
        /// </summary>
        public BinMsgView(bool bNew)
        {
        }

        public BinMsgView(DBCMessage msg)
        {
            Select = msg.Selected;
            Name = msg.Name;
            ID = msg.nMessage_Id;
            strData = msg.ReqData;
            FrameType = (byte)(msg.nFrame & 1);
            SendType = msg.SendType;
            SendNum = msg.SendNum;
            Interval = msg.FrameInterval;
            ListDataAdd = msg.ListDataAdd.Select(p => new DataAddView(p)).ToList();
        }

        public DBCMessage ToMessage()
        {
            return new DBCMessage
            {
                Selected = Select,
                Name = Name,
                nMessage_Id = ID,
                ReqData = strData,
                nFrame = FrameType,
                SendType = SendType,
                SendNum = SendNum,
                FrameInterval = Interval,
                ListDataAdd = ListDataAdd.Select(p => p.ToDataAdd()).ToList(),
            };
        }

        public BinMsgView Clone()
        {
            BinMsgView v = (BinMsgView)MemberwiseClone();
            v.ListDataAdd = ListDataAdd.Select(p => p.Clone()).ToList();
            return v;
        }

        public string GetFrameType()
        {
            return FrameType == (byte)DBCExtendType.Extended ? Resource.Resource.ExtendFrame : Resource.Resource.StandardFrame;
        }

        public void SetFrameType(string str)
        {
            FrameType = (byte)(str == Resource.Resource.ExtendFrame ? DBCExtendType.Extended : DBCExtendType.Standard);
        }

        public string GetSendType()
        {
            return SendType == (byte)DBCSendType.OneTime ? Resource.Resource.CycleSend : Resource.Resource.ManySend;
        }

        public void SetSendType(string str)
        {
            SendType = (byte)(str == Resource.Resource.CycleSend ? DBCSendType.OneTime : DBCSendType.Many);
        }

        public void SetValue(DbcView.ColType col, object value)
        {
            string str = value == null ? "" : value.ToString();
            switch (col)
            {
                case DbcView.ColType.Name: Name = str; break;
                case DbcView.ColType.MessageId: uint.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out ID); break;
                case DbcView.ColType.ReqData: strData = str; break;
                case DbcView.ColType.FrameType: SetFrameType(str); break;
                case DbcView.ColType.SendType: SetSendType(str); break;
                case DbcView.ColType.ColFrameSend: SendNum = str; break;
                case DbcView.ColType.FrameInterval: Interval = str; break;
            }
        }
    }
}
