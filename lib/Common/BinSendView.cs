/*
 * Holds the shared fields of a bin send-table row and converts them to and from DBCMessage.
 * Derived rows call CopyFrom when built from a message and NewMessage when turned back into one,
 * then add their own fields. CloneView copies a row with its own auto-increment list. SetSendValue
 * and GetSendValue write and read the shared grid columns, so derived rows handle only the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// bin 数据发送表一行的共有部分：选择、名称、发送方式与次数、间隔、数据自增
    /// </summary>
    public class BinSendView
    {
        public bool Select;
        public string Name = "";
        /// <summary>
        /// DBCSendType：按次数发送或循环发送
        /// </summary>
        public byte SendType;
        /// <summary>
        /// Kept as the text typed in the grid, defaulting to one send.
        /// </summary>
        public string SendNum = "1";
        public string Interval = "";
        public List<DataAddView> ListDataAdd = new List<DataAddView>();

        protected void CopyFrom(DBCMessage msg)
        {
            Select = msg.Selected;
            Name = msg.Name;
            SendType = msg.SendType;
            SendNum = msg.SendNum;
            Interval = msg.FrameInterval;
            // Each entry is wrapped in a new DataAddView, so the row's list is not the message's
            // list.
            ListDataAdd = msg.ListDataAdd.Select(p => new DataAddView(p)).ToList();
        }

        protected DBCMessage NewMessage()
        {
            // The auto-increment entries go back through ToDataAdd into a new list.
            return new DBCMessage
            {
                Selected = Select,
                Name = Name,
                SendType = SendType,
                SendNum = SendNum,
                FrameInterval = Interval,
                ListDataAdd = ListDataAdd.Select(p => p.ToDataAdd()).ToList(),
            };
        }

        protected T CloneView<T>() where T : BinSendView
        {
            // MemberwiseClone alone would share ListDataAdd; the next line gives the copy cloned
            // entries, so edits to the copy do not reach the original.
            T v = (T)MemberwiseClone();
            v.ListDataAdd = ListDataAdd.Select(p => p.Clone()).ToList();
            return v;
        }

        public string GetSendType()
        {
            // Must stay the reverse of SetSendType: OneTime shows the cycle-send text, and every
            // other value shows the many-send text.
            return SendType == (byte)DBCSendType.OneTime ? Resource.Resource.CycleSend : Resource.Resource.ManySend;
        }

        public void SetSendType(string str)
        {
            // Only an exact match with the cycle-send text gives OneTime; any other text,
            // including empty text, gives Many.
            SendType = (byte)(str == Resource.Resource.CycleSend ? DBCSendType.OneTime : DBCSendType.Many);
        }

        /// <summary>
        /// 共有列的写入；不是共有列返回 false
        /// </summary>
        protected bool SetSendValue(DbcView.ColType col, string str)
        {
            switch (col)
            {
                case DbcView.ColType.Name: Name = str; return true;
                case DbcView.ColType.SendType: SetSendType(str); return true;
                case DbcView.ColType.ColFrameSend: SendNum = str; return true;
                case DbcView.ColType.FrameInterval: Interval = str; return true;
                default: return false;
            }
        }

        /// <summary>
        /// 共有列的显示值；不是共有列为 null
        /// </summary>
        public static object GetSendValue(DbcView.ColType col, BinSendView view)
        {
            switch (col)
            {
                // ColCheck can be read here, but SetSendValue does not accept it and returns false
                // for it.
                case DbcView.ColType.ColCheck: return view.Select;
                case DbcView.ColType.Name: return view.Name;
                case DbcView.ColType.SendType: return view.GetSendType();
                case DbcView.ColType.ColFrameSend: return view.SendNum;
                case DbcView.ColType.FrameInterval: return view.Interval;
                default: return null;
            }
        }
    }
}
