using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// DBC 报文（BO_）
    /// </summary>
    public class DBCMessage
    {
        public string Name = "";
        public uint nMessage_Id;
        /// <summary>
        /// bit0：0 标准帧 1 扩展帧；bit1：0 数据帧 1 远程帧
        /// </summary>
        public byte nFrame;
        public byte bSize = 8;
        public string Transmitter = DBC.DefVector;
        public string MsgComment = "";
        public List<DBCSignal> vSignals = new List<DBCSignal>();

        public DBCMessage Clone()
        {
            DBCMessage msg = (DBCMessage)MemberwiseClone();
            msg.vSignals = vSignals.Select(p => p.Clone()).ToList();
            return msg;
        }
    }
}
