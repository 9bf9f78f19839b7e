/*
 * One CAN frame row of the bin send table, adding the frame id, data text and frame type to the
 * shared send fields of BinSendView. The DBCMessage constructor and ToMessage convert between row
 * and message. SetValue writes one edited cell, and Clone copies the row together with its own
 * auto-increment list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// bin 数据发送表的一行（一帧 CAN 报文）及其数据自增
    /// </summary>
    public class BinMsgView : BinSendView
    {
        public uint ID;
        public string strData = "";
        /// <summary>
        /// DBCExtendType
        /// </summary>
        public byte FrameType;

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
            CopyFrom(msg);
            ID = msg.nMessage_Id;
            strData = msg.ReqData;
            // Only the lowest bit is kept, so the row always holds 0 or 1.
            FrameType = (byte)(msg.nFrame & 1);
        }

        public DBCMessage ToMessage()
        {
            DBCMessage msg = NewMessage();
            msg.nMessage_Id = ID;
            msg.ReqData = strData;
            msg.nFrame = FrameType;
            return msg;
        }

        /// <summary>
        /// 是否为同一报文（名称、ID 与数据相同）
        /// </summary>
        public bool Equals(DBCMessage msg)
        {
            // Frame type and send settings are not compared, so two rows that differ only there
            // count as equal.
            return msg != null && msg.Name == Name && msg.nMessage_Id == ID && msg.ReqData == strData;
        }

        public BinMsgView Clone()
        {
            return CloneView<BinMsgView>();
        }

        public string GetFrameType()
        {
            return FrameType == (byte)DBCExtendType.Extended ? Resource.Resource.ExtendFrame : Resource.Resource.StandardFrame;
        }

        public void SetFrameType(string str)
        {
            FrameType = (byte)(str == Resource.Resource.ExtendFrame ? DBCExtendType.Extended : DBCExtendType.Standard);
        }

        public void SetValue(DbcView.ColType col, object value)
        {
            // A null cell is treated as empty text.
            string str = value == null ? "" : value.ToString();
            // The base class handles the shared columns first; any column that is neither shared
            // nor listed below changes nothing.
            if (SetSendValue(col, str))
            {
                return;
            }
            switch (col)
            {
                // The cell text is hex, so "1A0" gives 0x1A0; invalid text sets ID to 0, because
                // TryParse clears its out value on failure.
                case DbcView.ColType.MessageId: uint.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out ID); break;
                case DbcView.ColType.ReqData: strData = str; break;
                case DbcView.ColType.FrameType: SetFrameType(str); break;
            }
        }
    }
}
