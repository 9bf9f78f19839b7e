/*
 * Turns a DBC into grid rows and back, for three kinds of tables. For CAN files, LoadViewInfo
 * reads a .dbc text or .xwdbc file into dbcData and flattens every signal into an Info row in
 * listDBCViewInfo, which FindIndex searches and GetValue(Type, Info) renders; SaveDBC writes
 * dbcData back by extension. For RS485 and bin sending, the Get*View methods wrap each message in
 * a view object, the caller edits the List*View fields, and the matching *SetDbc method replaces
 * dbc.messages with what they hold. ReadDbcText and WriteDbcText handle the same subset of the DBC
 * text format, so a save and reload keeps those fields.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System;

namespace Common
{
    /// <summary>
    /// DBC 的表格视图：CAN 信号一行（Info，列由 Type 定义）；RS485 与 bin 数据的报文、信号、数据自增各一行（列由 ColType 定义）
    /// </summary>
    public class DbcView
    {
        /// <summary>
        /// Column kinds shared by all edit tables; each array below picks and orders the columns of
        /// one table, and the GetValue overloads and DataAddView.SetValue switch on them.
        /// </summary>
        public enum ColType
        {
            ColIndex,
            ColCheck,
            Name,
            MessageId,
            FrameType,
            FrameFormat,
            Dlc,
            Transmitter,
            Comment,
            SignalName,
            StartBit,
            BitWidth,
            Order,
            ChangeRatio,
            ChangeOffset,
            Unit,
            Signed,
            MinValue,
            MaxValue,
            Receiver,
            CtrolSignalType,
            MultiplexorValue,
            DataFormat,
            ColFrameSend,
            Groups,
            DataType,
            InputType,
            ReqData,
            SendType,
            FrameInterval,
            ResHead,
            ResTail,
            ResLen,
            Add,
            StartByte,
            StepLen,
        }

        /// <summary>
        /// DBC 文件编辑：报文表的列
        /// </summary>
        public static readonly ColType[] DbcFileEditMsgColType =
        {
            ColType.ColIndex, ColType.Name, ColType.MessageId, ColType.FrameType, ColType.FrameFormat, ColType.Dlc, ColType.Transmitter, ColType.Comment,
        };

        /// <summary>
        /// DBC 文件编辑：信号表的列
        /// </summary>
        public static readonly ColType[] DbcFileEditSigColType =
        {
            ColType.ColIndex, ColType.SignalName, ColType.StartBit, ColType.BitWidth, ColType.Order, ColType.ChangeRatio, ColType.ChangeOffset, ColType.Unit,
            ColType.Signed, ColType.CtrolSignalType, ColType.DataFormat, ColType.MultiplexorValue, ColType.MinValue, ColType.MaxValue, ColType.Receiver, ColType.Comment,
        };

        /// <summary>
        /// RS485 编辑：报文表与信号表的列
        /// </summary>
        public static readonly ColType[] Rs485Msg = { ColType.ColIndex, ColType.Name, ColType.DataType };

        public static readonly ColType[] Rs485Sig =
        {
            ColType.ColIndex, ColType.ColCheck, ColType.SignalName, ColType.StartBit, ColType.BitWidth, ColType.Order, ColType.DataFormat,
            ColType.ChangeRatio, ColType.ChangeOffset, ColType.Unit, ColType.Signed, ColType.Groups,
        };

        /// <summary>
        /// RS485 bin 数据：发送表与数据自增表的列
        /// </summary>
        public static readonly ColType[] Rs485BinSendMsgCol =
        {
            ColType.ColIndex, ColType.ColCheck, ColType.Name, ColType.ReqData, ColType.DataType, ColType.InputType, ColType.SendType,
            ColType.ColFrameSend, ColType.FrameInterval, ColType.ResHead, ColType.ResTail, ColType.ResLen,
        };

        /// <summary>
        /// The RS485 bin variant adds a DataFormat column that BinSendDataAddCol lacks.
        /// </summary>
        public static readonly ColType[] RS485BinSendDataAddCol =
        {
            ColType.ColIndex, ColType.Add, ColType.Order, ColType.DataFormat, ColType.StartByte, ColType.BitWidth, ColType.StepLen, ColType.MaxValue,
        };

        /// <summary>
        /// bin 数据：发送表与数据自增表的列
        /// </summary>
        public static readonly ColType[] BinSendMsgCol =
        {
            ColType.ColIndex, ColType.ColCheck, ColType.Name, ColType.MessageId, ColType.ReqData, ColType.FrameType, ColType.SendType,
            ColType.ColFrameSend, ColType.FrameInterval,
        };

        public static readonly ColType[] BinSendDataAddCol =
        {
            ColType.ColIndex, ColType.Add, ColType.Order, ColType.StartByte, ColType.BitWidth, ColType.StepLen, ColType.MaxValue,
        };

        /// <summary>
        /// Rows being edited; the *SetDbc methods read these, while the Get*View methods only
        /// return new lists and leave these fields unchanged.
        /// </summary>
        public List<MessaegView> ListMsgView = new List<MessaegView>();
        public List<BinMsgView> ListBinMsgView = new List<BinMsgView>();
        public List<Rs485BinMsgView> ListRs485BinMsgView = new List<Rs485BinMsgView>();

        public List<MessaegView> GetMsgView(DBC dbc)
        {
            // One view per message, in message order; the returned list is new and not stored.
            return dbc.messages.Select(p => new MessaegView(p)).ToList();
        }

        /// <summary>
        /// 把 RS485 报文表写回 dbc；bOnlySelect 时只写有选中信号的报文及其选中的信号
        /// </summary>
        public void MessaegViewSetDbc(DBC dbc, DBC.SendReceiveModes mode, bool bOnlySelect)
        {
            // Replaces dbc.messages entirely. With bOnlySelect, a message whose converted form has
            // no signals is dropped; without it every row is kept, empty or not.
            dbc.messages = ListMsgView.Select(p => p.ToMessage(mode, bOnlySelect)).Where(p => !bOnlySelect || p.vSignals.Count > 0).ToList();
        }

        public List<BinMsgView> GetBinMsgView(DBC dbc)
        {
            return dbc.messages.Select(p => new BinMsgView(p)).ToList();
        }

        /// <summary>
        /// 把 bin 发送表写回 dbc；bOnlySelect 时只写选中的报文
        /// </summary>
        public void BinMsgViewSetDbc(DBC dbc, bool bOnlySelect)
        {
            // Filters on the row's Select flag before converting, so with bOnlySelect unselected
            // rows never reach dbc; the old message list is discarded either way.
            dbc.messages = ListBinMsgView.Where(p => !bOnlySelect || p.Select).Select(p => p.ToMessage()).ToList();
        }

        public List<Rs485BinMsgView> GetRs485BinMsgView(DBC dbc)
        {
            return dbc.messages.Select(p => new Rs485BinMsgView(p)).ToList();
        }

        public void Rs485BinMsgViewSetDbc(DBC dbc, bool bOnlySelect)
        {
            // Same as BinMsgViewSetDbc, for the RS485 bin rows.
            dbc.messages = ListRs485BinMsgView.Where(p => !bOnlySelect || p.Select).Select(p => p.ToMessage()).ToList();
        }

        private static string OrderStr(byte order)
        {
            // 1 means Intel; every other value shows as Motorola, matching DBCSignal.Order.
            return order == 1 ? "Intel" : "Motorola";
        }

        private static string DataTypeStr(byte dataType)
        {
            // dataType indexes DBC.DefaultSignalDataType; a value past its end gives empty text
            // instead of throwing.
            return dataType < DBC.DefaultSignalDataType.Length ? DBC.SignalDataTypeStr(DBC.DefaultSignalDataType[dataType]) : "";
        }

        public static object GetValue(ColType col, MessaegView view)
        {
            switch (col)
            {
                // Only name and data type come from the message view; any other column gives null.
                case ColType.Name: return view.Name;
                case ColType.DataType: return DataTypeStr(view.DataType);
                default: return null;
            }
        }

        public static object GetValue(ColType col, SignalView view)
        {
            switch (col)
            {
                // Select comes back as a bool and the other fields as the view holds them; Signed
                // and Order are turned into words.
                case ColType.ColCheck: return view.Select;
                case ColType.SignalName: return view.Name;
                case ColType.StartBit: return view.Start;
                case ColType.BitWidth: return view.Len;
                case ColType.Order: return OrderStr(view.Order);
                case ColType.DataFormat: return BitRegister.FormatToStr((BitRegister.FormatType)view.DataFormat);
                case ColType.ChangeRatio: return view.Factor;
                case ColType.ChangeOffset: return view.Offset;
                case ColType.Unit: return view.Unit;
                case ColType.Signed: return view.Signed ? "Signed" : "Unsigned";
                case ColType.Groups: return string.Join(",", view.ListCustomVar);
                default: return null;
            }
        }

        public static object GetValue(ColType col, BinMsgView view)
        {
            switch (col)
            {
                // The ID is shown as uppercase hex without prefix, e.g. 0x1A3 as "1A3"; columns
                // not listed here go to BinSendView.GetSendValue.
                case ColType.MessageId: return view.ID.ToString("X");
                case ColType.ReqData: return view.strData;
                case ColType.FrameType: return view.GetFrameType();
                default: return BinSendView.GetSendValue(col, view);
            }
        }

        public static object GetValue(ColType col, Rs485BinMsgView view)
        {
            switch (col)
            {
                case ColType.ReqData: return view.strReqData;
                case ColType.DataType: return DataTypeStr(view.DataType);
                // InputType indexes DBC.DefaultInputType with the same out-of-range rule as
                // DataTypeStr.
                case ColType.InputType: return view.InputType < DBC.DefaultInputType.Length ? DBC.InputTypeStr(DBC.DefaultInputType[view.InputType]) : "";
                case ColType.ResHead: return view.ResHead;
                case ColType.ResTail: return view.ResTail;
                case ColType.ResLen: return view.ResLen;
                // Remaining columns are delegated to BinSendView.GetSendValue.
                default: return BinSendView.GetSendValue(col, view);
            }
        }

        /// <summary>
        /// 信号一行的报文 ID(十六进制)、报文名与信号名
        /// </summary>
        public static string GetValue(ColType col, Info info)
        {
            switch (col)
            {
                case ColType.MessageId: return info.MessageID.ToString("X");
                case ColType.Name: return info.MessageList;
                case ColType.SignalName: return info.SignalName;
                default: return null;
            }
        }

        public static object GetValue(ColType col, DataAddView view)
        {
            switch (col)
            {
                // Uses the row's own text getters, which DataAddView.SetValue parses back.
                case ColType.Add: return view.GetEnable();
                case ColType.Order: return view.GetOrder();
                case ColType.DataFormat: return view.GetDataFormat();
                case ColType.StartByte: return view.StartByte;
                case ColType.BitWidth: return view.Len;
                case ColType.StepLen: return view.StepLen;
                case ColType.MaxValue: return view.Max;
                default: return null;
            }
        }

        /// <summary>
        /// Columns of the signal table, in display order; a column's position in Default equals its
        /// enum value, which is the column index FindIndex expects.
        /// </summary>
        public enum Type
        {
            Index,
            Select,
            MessageList,
            MessageID,
            InformationName,
            FrameType,
            FrameFormat,
            ChangeRatio,
            ChangeOffset,
            StartBit,
            BitWidth,
            Signed,
            Order,
            DataFormat,
            CtrlType,
            MultiplexorValue,
            Groups,
            ReadWrite,
            Min,
            Max,
            Unit,
            RawValue,
            Value,
            StepLength,
            CycleTime,
            Comment,
        }

        /// <summary>
        /// 表格列的顺序
        /// </summary>
        public static readonly Type[] Default = (Type[])Enum.GetValues(typeof(Type));

        /// <summary>
        /// 一个信号的显示信息
        /// </summary>
        public class Info
        {
            /// <summary>
            /// Positions of the signal in dbc.messages and its vSignals, so a row can be mapped
            /// back; they stay valid only while those lists keep their order.
            /// </summary>
            public int MsgIndex;
            public int SigIndex;
            public bool Select;
            public string MessageList = "";
            public uint MessageID;
            public string SignalName = "";
            public string FrameType = "";
            public string FrameFormat = "";
            public string ChangeRatio = "";
            public string ChangeOffset = "";
            public string StartBit = "";
            public string BitWidth = "";
            public string Signed = "";
            public string Order = "";
            public string DataFormat = "";
            public string CtrlType = "";
            public string MultiplexorValue = "";
            public string strGroup = "";
            public string ReadWrite = "";
            public string Min = "";
            public string Max = "";
            public string Unit = "";
            public string RawValue = "";
            public string strValue = "";
            public string StepLength = "";
            public string CycleTime = "";
            public string Comment = "";
        }

        /// <summary>
        /// Starts as an empty DBC so it is never null before a file is loaded; LoadViewInfo
        /// replaces it only on success.
        /// </summary>
        public DBC dbcData = new DBC();
        public List<Info> listDBCViewInfo = new List<Info>();

        /// <summary>
        /// Invariant culture keeps decimals as "0.5" in both the table and the DBC text, whatever
        /// the system locale.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// 打开 DBC 文件（.dbc 文本或 .xwdbc），填充 dbcData 与 listDBCViewInfo
        /// </summary>
        public void LoadViewInfo(string path)
        {
            DBC dbc;
            // The type comes from the extension only; .arxml files fall to the default branch, are
            // logged and are not loaded.
            switch (DBCitem.GetFileTypes(path))
            {
                case DBC.FileTypes.XW:
                    dbc = XmlDBC.LoadFile(path);
                    break;
                case DBC.FileTypes.DBC:
                    // Read with Encoding.Default; SaveDBC writes with the same encoding, so a text
                    // save and reload agree.
                    dbc = ReadDbcText(File.ReadAllText(path, Encoding.Default));
                    break;
                default:
                    LogFile.LogErr("不支持的DBC文件：" + path);
                    dbc = null;
                    break;
            }
            // On failure dbcData and listDBCViewInfo keep their previous contents.
            if (dbc == null)
            {
                return;
            }
            // The path is stored, then the DBC adopted, then the rows rebuilt from it, so the rows
            // always match dbcData.
            dbc.DBCFilePath = path;
            dbcData = dbc;
            listDBCViewInfo = GetAllDBCViewInfo(dbcData);
        }

        /// <summary>
        /// 按扩展名把 dbcData 存为 .dbc 文本或 .xwdbc
        /// </summary>
        public bool SaveDBC(string path)
        {
            // The path is stored before either branch, so an .xwdbc save goes through
            // XmlDBC.SaveFile with dbcData already pointing at it; its result is returned as is.
            dbcData.DBCFilePath = path;
            if (DBCitem.GetFileTypes(path) == DBC.FileTypes.XW)
            {
                return XmlDBC.SaveFile(dbcData, "");
            }
            // Any non-XW extension, .arxml included, is written as DBC text; write errors are
            // logged and reported as false.
            try
            {
                File.WriteAllText(path, WriteDbcText(dbcData), Encoding.Default);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 每个信号一行
        /// </summary>
        public List<Info> GetAllDBCViewInfo(DBC dbc)
        {
            List<Info> list = new List<Info>();
            for (int i = 0; i < dbc.messages.Count; i++)
            {
                DBCMessage msg = dbc.messages[i];
                for (int j = 0; j < msg.vSignals.Count; j++)
                {
                    DBCSignal sig = msg.vSignals[j];
                    // Only the listed fields are filled; the rest keep their empty defaults.
                    // Doubles use invariant text, e.g. factor 0.1 as "0.1".
                    list.Add(new Info
                    {
                        MsgIndex = i,
                        SigIndex = j,
                        Select = sig.Selected,
                        strGroup = sig.GetCustomVarStr(),
                        MessageList = msg.Name,
                        MessageID = msg.nMessage_Id,
                        SignalName = sig.strName,
                        StartBit = sig.iStartBit.ToString(),
                        BitWidth = sig.iLength.ToString(),
                        Signed = sig.IsSigned ? "Signed" : "Unsigned",
                        Order = sig.Order == 1 ? "Intel" : "Motorola",
                        ChangeRatio = sig.dFactor.ToString(Inv),
                        ChangeOffset = sig.dOffset.ToString(Inv),
                        Min = sig.dMininum.ToString(Inv),
                        Max = sig.dMaxinum.ToString(Inv),
                        Unit = sig.Unit,
                        Comment = sig.strComment,
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// 查找：每个条件为 列下标 → 文字（不区分大小写的包含），返回所有条件都满足的行
        /// </summary>
        public List<int> FindIndex(Dictionary<int, string> dicFind)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < listDBCViewInfo.Count; i++)
            {
                // A row matches only if every condition holds; an empty dictionary matches all
                // rows.
                bool match = true;
                foreach (KeyValuePair<int, string> kv in dicFind)
                {
                    // Key 2 maps through Default to Type.MessageList, so {2:"eng"} keeps rows
                    // whose message name contains "ENG" in any case. A key outside Default, or a
                    // column GetValue doesn't render such as Index or Select, is compared as empty
                    // text, which matches only an empty search string.
                    string value = kv.Key >= 0 && kv.Key < Default.Length ? GetValue(Default[kv.Key], listDBCViewInfo[i]) : "";
                    // Null on either side is treated as empty; an empty search text is found in
                    // every value.
                    if ((value ?? "").IndexOf(kv.Value ?? "", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    list.Add(i);
                }
            }
            return list;
        }

        /// <summary>
        /// 一行中某列的显示值
        /// </summary>
        public static string GetValue(Type type, Info info)
        {
            switch (type)
            {
                case Type.MessageList: return info.MessageList;
                case Type.MessageID: return info.MessageID.ToString("X");
                case Type.InformationName: return info.SignalName;
                case Type.FrameType: return info.FrameType;
                case Type.FrameFormat: return info.FrameFormat;
                case Type.ChangeRatio: return info.ChangeRatio;
                case Type.ChangeOffset: return info.ChangeOffset;
                case Type.StartBit: return info.StartBit;
                case Type.BitWidth: return info.BitWidth;
                case Type.Signed: return info.Signed;
                case Type.Order: return info.Order;
                case Type.DataFormat: return info.DataFormat;
                case Type.CtrlType: return info.CtrlType;
                case Type.MultiplexorValue: return info.MultiplexorValue;
                case Type.Groups: return info.strGroup;
                case Type.ReadWrite: return info.ReadWrite;
                case Type.Min: return info.Min;
                case Type.Max: return info.Max;
                case Type.Unit: return info.Unit;
                case Type.RawValue: return info.RawValue;
                case Type.Value: return info.strValue;
                case Type.StepLength: return info.StepLength;
                case Type.CycleTime: return info.CycleTime;
                case Type.Comment: return info.Comment;
                // Index and Select have no text here and fall to the empty default.
                default: return "";
            }
        }

        /// <summary>
        /// Matches "BO_ &lt;id&gt; &lt;name&gt;: &lt;size&gt; &lt;transmitter&gt;"; the id is
        /// decimal and may carry the extended-frame bit 31.
        /// </summary>
        private static readonly Regex RegBo = new Regex(@"^BO_\s+(\d+)\s+(\w+)\s*:\s*(\d+)\s+(\S+)");
        /// <summary>
        /// Matches a signal line: name, an optional token before the colon, start|length@order
        /// sign, (factor,offset), [min|max], quoted unit, then receivers. Example: SG_ Speed :
        /// 8|16@1+ (0.1,0) [0|6553.5] "km/h" ABS,BCM.
        /// </summary>
        private static readonly Regex RegSg = new Regex(@"^SG_\s+(\w+)\s*(\S*)\s*:\s*(\d+)\|(\d+)@([01])([+-])\s*\(([^,]+),([^)]+)\)\s*\[([^|]+)\|([^\]]+)\]\s*""([^""]*)""\s*(.*)$");
        /// <summary>
        /// Comment patterns for messages and signals; Singleline lets the quoted text span the
        /// joined lines of a multi-line comment.
        /// </summary>
        private static readonly Regex RegCmBo = new Regex(@"^CM_\s+BO_\s+(\d+)\s+""(.*)""\s*;", RegexOptions.Singleline);
        private static readonly Regex RegCmSg = new Regex(@"^CM_\s+SG_\s+(\d+)\s+(\w+)\s+""(.*)""\s*;", RegexOptions.Singleline);

        /// <summary>
        /// 读 DBC 文本：BU_ 节点、BO_ 报文、SG_ 信号、CM_ 注释
        /// </summary>
        private static DBC ReadDbcText(string text)
        {
            DBC dbc = new DBC();
            // Signals attach to the most recently read BO_; SG_ lines before any BO_ are skipped.
            DBCMessage msg = null;
            // Carriage returns are removed so both CRLF and LF files split into the same lines.
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                // Trimming lets indented " SG_" lines, as WriteDbcText produces, match the
                // ^-anchored patterns.
                string line = lines[i].Trim();
                Match m;
                if (line.StartsWith("BU_"))
                {
                    // Node names are the whitespace-separated words after the first colon.
                    string nodes = line.Substring(line.IndexOf(':') + 1);
                    foreach (string n in nodes.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        dbc.Nodes.Add(new NetworkNode(n));
                    }
                }
                else if ((m = RegBo.Match(line)).Success)
                {
                    // Example: 2147484672 has bit 31 set, so it becomes ID 0x400 with nFrame 1
                    // (extended); the 0x1FFFFFFF mask keeps the 29-bit identifier.
                    uint id = uint.Parse(m.Groups[1].Value);
                    msg = new DBCMessage
                    {
                        nMessage_Id = id & 0x1FFFFFFF,
                        nFrame = (byte)((id & 0x80000000) != 0 ? 1 : 0),
                        Name = m.Groups[2].Value,
                        bSize = byte.Parse(m.Groups[3].Value),
                        Transmitter = m.Groups[4].Value,
                    };
                    dbc.messages.Add(msg);
                }
                else if (msg != null && (m = RegSg.Match(line)).Success)
                {
                    // Number groups parse with invariant culture; group 5 is the byte order (1
                    // Intel, 0 Motorola) and group 6 the sign. Receivers split on commas or
                    // spaces.
                    msg.vSignals.Add(new DBCSignal
                    {
                        strName = m.Groups[1].Value,
                        iStartBit = uint.Parse(m.Groups[3].Value),
                        iLength = uint.Parse(m.Groups[4].Value),
                        Order = byte.Parse(m.Groups[5].Value),
                        IsSigned = m.Groups[6].Value == "-",
                        dFactor = double.Parse(m.Groups[7].Value, Inv),
                        dOffset = double.Parse(m.Groups[8].Value, Inv),
                        dMininum = double.Parse(m.Groups[9].Value, Inv),
                        dMaxinum = double.Parse(m.Groups[10].Value, Inv),
                        Unit = m.Groups[11].Value,
                        Receiver = m.Groups[12].Value.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                    });
                }
                else if (line.StartsWith("CM_"))
                {
                    // 注释可跨行，直到 "; 结束
                    string cm = line;
                    // Lines are appended until the text ends in a quote followed by ";" or the
                    // file runs out; i advances so the outer loop resumes after the comment.
                    while (!Regex.IsMatch(cm, @"""\s*;\s*$") && i + 1 < lines.Length)
                    {
                        cm += "\n" + lines[++i];
                    }
                    if ((m = RegCmBo.Match(cm)).Success)
                    {
                        // IDs are compared through RawId, so the file's bit-31 form finds extended
                        // messages. A comment read before its BO_ line, or for an unknown ID, is
                        // ignored.
                        DBCMessage target = dbc.messages.Find(p => RawId(p) == uint.Parse(m.Groups[1].Value));
                        if (target != null)
                        {
                            target.MsgComment = m.Groups[2].Value;
                        }
                    }
                    else if ((m = RegCmSg.Match(cm)).Success)
                    {
                        DBCMessage target = dbc.messages.Find(p => RawId(p) == uint.Parse(m.Groups[1].Value));
                        // A missing message or signal name leaves everything unchanged.
                        DBCSignal sig = target?.vSignals.Find(p => p.strName == m.Groups[2].Value);
                        if (sig != null)
                        {
                            sig.strComment = m.Groups[3].Value;
                        }
                    }
                }
            }
            return dbc;
        }

        /// <summary>
        /// 文件中的报文 ID：扩展帧置 bit31
        /// </summary>
        private static uint RawId(DBCMessage msg)
        {
            // Inverse of the split in ReadDbcText: ID 0x400 with nFrame bit 0 set gives 0x80000400
            // (2147484672); standard frames are written unchanged.
            return (msg.nFrame & 1) != 0 ? (msg.nMessage_Id | 0x80000000) : msg.nMessage_Id;
        }

        private static string WriteDbcText(DBC dbc)
        {
            StringBuilder sb = new StringBuilder();
            // Fixed header sections come first, then nodes, then each message with its signals,
            // and all comments last, so every CM_ follows its BO_ as ReadDbcText needs.
            sb.AppendLine("VERSION \"\"");
            sb.AppendLine();
            sb.AppendLine("NS_ :");
            sb.AppendLine();
            sb.AppendLine("BS_:");
            sb.AppendLine();
            sb.AppendLine("BU_: " + string.Join(" ", dbc.Nodes.Select(p => p.Name)));
            sb.AppendLine();
            foreach (DBCMessage msg in dbc.messages)
            {
                // Written through RawId so the reader restores the extended flag; only bit 0 of
                // nFrame survives this format.
                sb.AppendLine(string.Format("BO_ {0} {1}: {2} {3}", RawId(msg), msg.Name, msg.bSize, msg.Transmitter));
                foreach (DBCSignal sig in msg.vSignals)
                {
                    // Signal lines carry the same fields RegSg reads, formatted with invariant
                    // culture; receivers are joined with commas, which the reader splits again.
                    sb.AppendLine(string.Format(Inv, " SG_ {0} : {1}|{2}@{3}{4} ({5},{6}) [{7}|{8}] \"{9}\" {10}",
                        sig.strName, sig.iStartBit, sig.iLength, sig.Order, sig.IsSigned ? "-" : "+",
                        sig.dFactor, sig.dOffset, sig.dMininum, sig.dMaxinum, sig.Unit, string.Join(",", sig.Receiver)));
                }
                sb.AppendLine();
            }
            foreach (DBCMessage msg in dbc.messages)
            {
                if (!string.IsNullOrEmpty(msg.MsgComment))
                {
                    // Only non-empty comments are written, one line each; the text is placed
                    // between quotes as is.
                    sb.AppendLine(string.Format("CM_ BO_ {0} \"{1}\";", RawId(msg), msg.MsgComment));
                }
                foreach (DBCSignal sig in msg.vSignals.Where(p => !string.IsNullOrEmpty(p.strComment)))
                {
                    sb.AppendLine(string.Format("CM_ SG_ {0} {1} \"{2}\";", RawId(msg), sig.strName, sig.strComment));
                }
            }
            return sb.ToString();
        }
    }
}
