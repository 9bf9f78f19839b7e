/*
 * Stores one bus definition (nodes, messages and signals) with its communication box, baud rate
 * and send settings, and lets the signal table edit it. Table rows are addressed by DbcView.Info.
 * The row's message and signal indexes are checked against the lists before any signal is read or
 * written, and the FromInfo methods parse the row's text into the matching signal. The class also
 * counts signals and validates interface IDs and signal definitions. It writes the signals
 * assigned to each custom variable into that variable's list, under a prefix made from the bus
 * type and interface ID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 一个 DBC：网络节点、报文与信号，以及通讯盒、发送设置。
    /// CAN 的 .dbc、RS485 与 bin 数据共用此结构（sendType 区分）。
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
            C485,
            Bin,
            Rs485Bin,
            /// <summary>
            /// 控制工步发送的总线数据: 启动时发送与循环发送(CAN 与 RS485), CAN FD
            /// </summary>
            StartSend,
            LoopSend,
            Rs485StartSend,
            Rs485LoopSend,
            CAN_FD,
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

        public enum SendReceiveModes
        {
            Send,
            Receive,
        }

        /// <summary>
        /// 信号的控制类型：普通、复用器、被复用、动态
        /// </summary>
        public enum CtrlSignalType
        {
            Normal,
            Multiplexor,
            Multiplexed,
            Dynamic,
        }

        /// <summary>
        /// RS485 报文的数据类型
        /// </summary>
        public enum SignalDataType
        {
            Hex,
            ASCII,
        }

        /// <summary>
        /// ASCII 报文中数值的输入类型
        /// </summary>
        public enum InputType
        {
            Int,
            Float,
            Double,
        }

        public enum CycleType
        {
            Cycle,
            Once,
        }

        public enum SendMode
        {
            Single,
            Pack,
        }

        /// <summary>
        /// 信号的字节序, 与 DBCSignal.Order 相同: 1 为 Intel, 0 为 Motorola
        /// </summary>
        public enum Order
        {
            MOTOROLA = 0,
            INTEL = 1,
        }

        public static readonly CtrlSignalType[] DefaultCtrlSignalType = (CtrlSignalType[])Enum.GetValues(typeof(CtrlSignalType));
        public static readonly SignalDataType[] DefaultSignalDataType = (SignalDataType[])Enum.GetValues(typeof(SignalDataType));
        public static readonly InputType[] DefaultInputType = (InputType[])Enum.GetValues(typeof(InputType));
        public static readonly SendReceiveModes[] DefaultSendReceiveModes = (SendReceiveModes[])Enum.GetValues(typeof(SendReceiveModes));

        public Type sendType = Type.CAN;
        public string DBCFilePath = "";
        public int FileVer;
        public uint CanID;
        public sbyte MsgChl;
        public string CommBaud = "";
        public byte CommBoxType;
        public bool CanFD;
        public bool CanFDAccelerate;
        public bool IsAuxChl;
        public string Remark = "";
        /// <summary>
        /// RS485：相邻报文间隔
        /// </summary>
        public uint AdjacentInterval;
        public CycleType CycleMode = CycleType.Cycle;
        public SendMode PackSend = SendMode.Single;
        public uint SendNum;
        public uint Interval;
        public List<NetworkNode> Nodes = new List<NetworkNode>();
        public List<DBCMessage> messages = new List<DBCMessage>();

        public DBC Clone()
        {
            // MemberwiseClone copies the value fields and strings. The two lists are then rebuilt
            // so the copy can be edited without touching the original: nodes are recreated from
            // their names, and each message is cloned.
            DBC dbc = (DBC)MemberwiseClone();
            dbc.Nodes = Nodes.Select(p => new NetworkNode(p.Name)).ToList();
            dbc.messages = messages.Select(p => p.Clone()).ToList();
            return dbc;
        }

        public bool IsCanFD()
        {
            return CanFD;
        }

        public bool CanFdAccelerate()
        {
            // Acceleration counts only when CAN FD is on: after SetCanFd(false, true) this still
            // returns false.
            return CanFD && CanFDAccelerate;
        }

        public void SetCanFd(bool bCanFD, bool bAccelerate)
        {
            CanFD = bCanFD;
            CanFDAccelerate = bAccelerate;
        }

        public static string CtrlSignalTypeStr(CtrlSignalType t)
        {
            return t.ToString();
        }

        public static CtrlSignalType StrToCtrlSignalType(string str)
        {
            CtrlSignalType t;
            // Enum.TryParse is case-sensitive here and also accepts numeric text, so "1" parses as
            // Multiplexor; other unparseable text falls back to Normal.
            return Enum.TryParse(str, out t) ? t : CtrlSignalType.Normal;
        }

        public static string SignalDataTypeStr(SignalDataType t)
        {
            return t.ToString();
        }

        public static SignalDataType StrToSignalDataType(string str)
        {
            SignalDataType t;
            // Unparseable text falls back to Hex.
            return Enum.TryParse(str, out t) ? t : SignalDataType.Hex;
        }

        public static string InputTypeStr(InputType t)
        {
            return t.ToString();
        }

        public static string Text(SendReceiveModes t)
        {
            return t == SendReceiveModes.Send ? Resource.Resource.Send : Resource.Resource.Receive;
        }

        public static SendReceiveModes StrToSendReceiveModes(string str)
        {
            // Only the exact Receive text maps to Receive; any other text, including null, gives
            // Send.
            return str == Text(SendReceiveModes.Receive) ? SendReceiveModes.Receive : SendReceiveModes.Send;
        }

        /// <summary>
        /// 表格一行对应的报文与信号下标
        /// </summary>
        public bool GetIndex(DbcView.Info info, ref int iMsg, ref int iSig)
        {
            // Both indexes must lie inside the lists; on failure the ref arguments are left as
            // they were.
            if (info.MsgIndex < 0 || info.MsgIndex >= messages.Count || info.SigIndex < 0 || info.SigIndex >= messages[info.MsgIndex].vSignals.Count)
            {
                return false;
            }
            iMsg = info.MsgIndex;
            iSig = info.SigIndex;
            return true;
        }

        private DBCSignal SignalOf(DbcView.Info info)
        {
            int iMsg = 0, iSig = 0;
            // Null when the row does not point at an existing signal, which the callers below
            // treat as nothing to do.
            return GetIndex(info, ref iMsg, ref iSig) ? messages[iMsg].vSignals[iSig] : null;
        }

        /// <summary>
        /// 按名称与 ID 找报文
        /// </summary>
        public bool GetMessageIndex(DbcView.Info info, out int index)
        {
            // Compares each message with the row through DBCMessage.Equals; index is -1 when no
            // message matches.
            index = messages.FindIndex(p => p.Equals(info));
            return index >= 0;
        }

        public void SelectFromInfo(DbcView.Info info)
        {
            DBCSignal sig = SignalOf(info);
            if (sig != null)
            {
                sig.Selected = info.Select;
            }
        }

        /// <summary>
        /// 写入数值；非数字或超出信号范围时不写入，info 的显示值恢复为信号原值
        /// </summary>
        public bool ValueFromInfo(DbcView.Info info)
        {
            DBCSignal sig = SignalOf(info);
            if (sig == null)
            {
                return false;
            }
            double dMin = 0, dMax = 0;
            // Checks the text before parsing, and a rejected entry has its text restored from the
            // signal so the table shows the unchanged value. With a range of 0..100, "150" and
            // "1,5" are both rejected; the second fails because the invariant culture accepts only
            // a dot as the decimal separator.
            if (!IsValidValue(info, info.strValue, ref dMin, ref dMax))
            {
                info.strValue = sig.GetValue();
                return false;
            }
            // The text has already passed TryParse with the same culture, so this parse succeeds.
            // RawValue is read after Value is set, so it reflects the new value.
            sig.Value = double.Parse(info.strValue, CultureInfo.InvariantCulture);
            info.RawValue = sig.GetRawValue();
            return true;
        }

        /// <summary>
        /// 文字是否为信号范围内的数值；dMin/dMax 为范围
        /// </summary>
        public bool IsValidValue(DbcView.Info info, string str, ref double dMin, ref double dMax)
        {
            double v;
            // When the row has a signal, dMin and dMax are filled even if the text is not a
            // number. Both bounds are inclusive, so 100 passes a 0..100 range.
            if (!GetValueRange(info, ref dMin, ref dMax) || !double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                return false;
            }
            return v >= dMin && v <= dMax;
        }

        /// <summary>
        /// 信号的取值范围：定义了最小最大值时用它们，否则为位宽按系数偏移算出的范围
        /// </summary>
        public bool GetValueRange(DbcView.Info info, ref double min, ref double max)
        {
            DBCSignal sig = SignalOf(info);
            if (sig == null)
            {
                // When the row has no signal, min and max keep their incoming values.
                return false;
            }
            sig.GetRange(out min, out max);
            return true;
        }

        public void StepLengthFromInfo(DbcView.Info info)
        {
            DBCSignal sig = SignalOf(info);
            double v;
            if (sig != null)
            {
                // Text that is not a number under the invariant culture sets the step length to 0.
                sig.StepLength = double.TryParse(info.StepLength, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
            }
        }

        public void CycleTimeFromInfo(DbcView.Info info)
        {
            DBCSignal sig = SignalOf(info);
            uint v;
            if (sig != null)
            {
                // Parsed with the current culture; negative, fractional or non-numeric text sets
                // the cycle time to 0.
                sig.CycleTime = uint.TryParse(info.CycleTime, out v) ? v : 0;
            }
        }

        public void ReadWriteFromInfo(DbcView.Info info)
        {
            DBCSignal sig = SignalOf(info);
            ReadWrite rw;
            // Unlike step length and cycle time, unparseable text leaves the signal's setting
            // unchanged. The text is matched against the ReadWrite names case-sensitively.
            if (sig != null && Enum.TryParse(info.ReadWrite, out rw))
            {
                sig.ReadWrite = rw;
            }
        }

        /// <summary>
        /// 用给定信号（已选择的信号及其数值）初始化表格一行对应的信号
        /// </summary>
        public void InitSigFromInfo(DbcView.Info info, DBCSignal sig)
        {
            int iMsg = 0, iSig = 0;
            if (GetIndex(info, ref iMsg, ref iSig))
            {
                // Takes the Selected flag from the row, then stores the given object itself in the
                // message rather than a copy. A row out of range leaves both the message and sig
                // untouched.
                sig.Selected = info.Select;
                messages[iMsg].vSignals[iSig] = sig;
            }
        }

        /// <summary>
        /// 可读（非只写）的已选信号个数
        /// </summary>
        public int GetReadCount()
        {
            // Counts every signal whose ReadWrite is Read or ReadWrite; the Selected flag is not
            // checked.
            return messages.Sum(m => m.vSignals.Count(s => s.ReadWrite != ReadWrite.Write));
        }

        /// <summary>
        /// 已选信号的总数
        /// </summary>
        public int GetAllCount()
        {
            // Counts all signals of all messages, whether selected or not.
            return messages.Sum(m => m.vSignals.Count);
        }

        /// <summary>
        /// 接口号的检查: 须为无符号整数, 且不与列表中其他项(index 之外)的接口号相同; 返回错误说明, 没有错误为空
        /// </summary>
        public static string CheckInterfaceID(string id, List<DBC> listDbc, int index)
        {
            uint value;
            // Parsed with the current culture; blank, negative or non-numeric IDs fail the format
            // check before any duplicate search.
            if (!uint.TryParse(id, out value))
            {
                return Resource.Resource.inputFormatErr;
            }
            // index skips the entry being edited, so it is not reported as a duplicate of itself.
            // With IDs [1, 2] and index 0, "2" gives "2" plus the repeat text while "1" passes. An
            // index outside the list compares against every entry, and a null list skips this
            // check.
            if (listDbc != null && listDbc.Where((p, i) => i != index && p.CanID == value).Any())
            {
                return id + Resource.Resource.repeat;
            }
            return string.Empty;
        }

        /// <summary>
        /// 自定义变量组中本接口信号名的前缀(总线类型与接口号)
        /// </summary>
        public string GetPrefix()
        {
            // sendType CAN with CanID 5 gives "CAN5:"; the trailing colon keeps this prefix from
            // matching entries of interface 51.
            return sendType.ToString() + CanID + ":";
        }

        /// <summary>
        /// 把归入各自定义变量的本接口信号(带前缀)写入变量的信号列表; 先去掉以本接口前缀或 oldPrefix 开头的旧项
        /// </summary>
        public void SetCustomVarGroupsSigStr(Grouping group, string oldPrefix)
        {
            if (group == null)
            {
                return;
            }
            string prefix = GetPrefix();
            foreach (CustomVar v in group.ListCusGroup)
            {
                // oldPrefix lets the caller clear entries written under a previous bus type or
                // interface ID. Removing before adding keeps a signal from being listed twice
                // after repeated calls.
                v.ListSignalStr.RemoveAll(s => s.StartsWith(prefix) || (!string.IsNullOrEmpty(oldPrefix) && s.StartsWith(oldPrefix)));
                foreach (DBCMessage msg in messages)
                {
                    // A signal is added to every variable whose name appears in its ListCustomVar;
                    // a signal SOC that names variable X under prefix CAN5: puts "CAN5:SOC" into
                    // X's list.
                    v.ListSignalStr.AddRange(msg.vSignals.Where(sig => sig.ListCustomVar.Contains(v.Name)).Select(sig => prefix + sig.strName));
                }
            }
        }

        /// <summary>
        /// 检查报文与信号，返回错误说明，没有错误为空
        /// </summary>
        public string CheckErr()
        {
            // Stops at the first problem found, going through messages in order and checking each
            // message's name before its signals. A zero bit width is reported as message.signal
            // followed by the bit-width text.
            foreach (DBCMessage msg in messages)
            {
                if (string.IsNullOrWhiteSpace(msg.Name))
                {
                    return string.Format(Resource.Resource1.empty, Resource.Resource.MessageName);
                }
                foreach (DBCSignal sig in msg.vSignals)
                {
                    if (string.IsNullOrWhiteSpace(sig.strName))
                    {
                        return string.Format(Resource.Resource1.empty, Resource.Resource.SignalName);
                    }
                    if (sig.iLength == 0)
                    {
                        return msg.Name + "." + sig.strName + ": " + Resource.Resource.BitWidth;
                    }
                }
            }
            return string.Empty;
        }
    }
}
