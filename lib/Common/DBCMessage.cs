/*
 * Models one message: its ID, frame bits, size and signals, plus request, response and
 * auto-increment settings for RS485 and bin sending. Clone deep-copies the signal and
 * auto-increment lists so edits on the copy don't reach the original. Equals and GetSignalIndex
 * match a message or signal against a table row. The static helpers turn entered data text into
 * bytes or normalized hex.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Common
{
    /// <summary>
    /// DBC 报文（BO_）；RS485 与 bin 数据的报文也用它，另有请求与应答数据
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
        public DBC.SendReceiveModes SendReceiveMode = DBC.SendReceiveModes.Send;
        /// <summary>
        /// 发送时所选信号在原报文中的下标位（第 i 位为 1 表示选了第 i 个信号）
        /// </summary>
        public ulong DataSigIndex;
        public bool Selected;
        /// <summary>
        /// RS485/bin：数据类型（DBC.SignalDataType）与 ASCII 数值的输入类型（DBC.InputType）
        /// </summary>
        public byte DataType;
        public byte InputType;
        /// <summary>
        /// RS485/bin：请求数据，应答的头、尾与长度
        /// </summary>
        public string ReqData = "";
        public string ResHead = "";
        public string ResTail = "";
        public string ResLen = "";
        /// <summary>
        /// bin：发送方式（0 次数，1 间隔）、发送次数与帧间隔
        /// </summary>
        public byte SendType;
        public string SendNum = "";
        public string FrameInterval = "";
        public List<DBCDataAdd> ListDataAdd = new List<DBCDataAdd>();
        public List<DBCSignal> vSignals = new List<DBCSignal>();

        public DBCMessage Clone()
        {
            // MemberwiseClone shares the two lists, so they are replaced with lists of cloned
            // items; the other fields are values or strings.
            DBCMessage msg = (DBCMessage)MemberwiseClone();
            msg.vSignals = vSignals.Select(p => p.Clone()).ToList();
            msg.ListDataAdd = ListDataAdd.Select(p => p.Clone()).ToList();
            return msg;
        }

        /// <summary>
        /// 是否为表格一行所在的报文（名称与 ID 相同）
        /// </summary>
        public bool Equals(DbcView.Info info)
        {
            return info != null && Name == info.MessageList && nMessage_Id == info.MessageID;
        }

        public bool GetSignalIndex(DbcView.Info info, out int index)
        {
            // Returns false with index -1 when no signal matches the row's name and start bit.
            index = vSignals.FindIndex(p => p.Equals(info));
            return index >= 0;
        }

        /// <summary>
        /// 是否有复用器信号
        /// </summary>
        public bool HaveCtrlSig()
        {
            return vSignals.Any(p => p.CtrlType == DBC.CtrlSignalType.Multiplexor);
        }

        /// <summary>
        /// 按帧类型或帧格式文字设置 nFrame
        /// </summary>
        public void SetFrame(string str)
        {
            if (str == Resource.Resource.StandardFrame)
            {
                // Each text changes only one bit and keeps the other: from 0, ExtendFrame gives 1
                // and then RemoteFrame gives 3; text matching none of the four leaves nFrame
                // unchanged.
                nFrame = (byte)(nFrame & ~1);
            }
            else if (str == Resource.Resource.ExtendFrame)
            {
                nFrame = (byte)(nFrame | 1);
            }
            else if (str == Resource.Resource.DataFrame)
            {
                nFrame = (byte)(nFrame & ~2);
            }
            else if (str == Resource.Resource.RemoteFrame)
            {
                nFrame = (byte)(nFrame | 2);
            }
        }

        /// <summary>
        /// 报文数据文字转为字节：Hex 每两位十六进制一个字节（空白忽略），ASCII 每个字符一个字节
        /// </summary>
        public static List<byte> GetListData(string text, byte dataType, byte inputType)
        {
            List<byte> list = new List<byte>();
            // Null or empty text gives an empty list.
            if (string.IsNullOrEmpty(text))
            {
                return list;
            }
            // ASCII data types take every character as one byte, spaces included.
            if (dataType == (byte)DBC.SignalDataType.ASCII)
            {
                list.AddRange(Encoding.ASCII.GetBytes(text));
                return list;
            }
            // Every non-hex character is dropped first, so separators like spaces or commas don't
            // matter; pairs are then read left to right.
            string hex = new string(text.Where(Uri.IsHexDigit).ToArray());
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                list.Add(byte.Parse(hex.Substring(i, 2), NumberStyles.HexNumber));
            }
            // An odd final digit becomes a byte on its own: "ABC" gives 0xAB, 0x0C.
            if (hex.Length % 2 == 1)
            {
                list.Add(byte.Parse(hex.Substring(hex.Length - 1), NumberStyles.HexNumber));
            }
            return list;
        }

        /// <summary>
        /// 十六进制文字整理为大写、每字节之间一个空格，如 "0a0B c" 为 "0A 0B C"
        /// </summary>
        public static string GetHexEmptyHexStr(string text)
        {
            // Null is treated as empty and non-hex characters are dropped before grouping; a space
            // goes before every even position after the first, so "ABC" becomes "AB C".
            string hex = new string((text ?? "").Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hex.Length; i++)
            {
                if (i > 0 && i % 2 == 0)
                {
                    sb.Append(' ');
                }
                sb.Append(hex[i]);
            }
            return sb.ToString();
        }
    }
}
