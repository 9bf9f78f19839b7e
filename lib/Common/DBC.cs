using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 一个 DBC：网络节点、报文与信号，以及通讯盒设置
    /// </summary>
    public class DBC
    {
        /// <summary>
        /// 没有节点时的收发方名（DBC 文件的缺省节点）
        /// </summary>
        public const string DefVector = "Vector__XXX";

        public enum FileTypes
        {
            DBC,
            XW,
            ARXML,
        }

        public enum Type
        {
            CAN,
            Rs485,
            Bin,
        }

        public enum ReadWrite
        {
            Read,
            Write,
            ReadWrite,
        }

        public enum CommunicationBox
        {
            ZlgUsrCAN,
            ZlgCANFD,
        }

        public string DBCFilePath = "";
        public int FileVer;
        public uint CanID;
        public sbyte MsgChl;
        public string CommBaud = "";
        public byte CommBoxType;
        public List<NetworkNode> Nodes = new List<NetworkNode>();
        public List<DBCMessage> messages = new List<DBCMessage>();

        public DBC Clone()
        {
            DBC dbc = (DBC)MemberwiseClone();
            dbc.Nodes = Nodes.Select(p => new NetworkNode(p.Name)).ToList();
            dbc.messages = messages.Select(p => p.Clone()).ToList();
            return dbc;
        }
    }
}
