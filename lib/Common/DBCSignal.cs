/*
 * Describes one signal's layout and scaling together with its send-side state: value, step, cycle
 * and read/write mode. GetRange, GetRawValue and GetBitIndex derive value limits, raw hex and
 * occupied bit positions from the layout fields. The remaining helpers convert between fields and
 * table text. Clone copies the receiver list, multiplexor map and custom-variable list so the copy
 * can be edited alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Common
{
    /// <summary>
    /// DBC 信号（SG_），及发送时的数值、步长、周期与读写方式
    /// </summary>
    public class DBCSignal
    {
        public string strName = "";
        public uint iStartBit;
        public uint iLength = 1;
        /// <summary>
        /// 1 为 Intel，0 为 Motorola
        /// </summary>
        public byte Order = 1;
        public bool IsSigned;
        public double dFactor = 1;
        public double dOffset;
        public double dMininum;
        public double dMaxinum;
        public string Unit = "";
        public List<string> Receiver = new List<string> { DBC.DefVector };
        public string strComment = "";
        public DBC.CtrlSignalType CtrlType = DBC.CtrlSignalType.Normal;
        /// <summary>
        /// 被复用信号：复用器值 → 说明
        /// </summary>
        public Dictionary<string, string> DicMultiplexorValue = new Dictionary<string, string>();
        /// <summary>
        /// 数据格式（BitRegister.FormatType）
        /// </summary>
        public int DataFormat;
        public bool Selected;
        public List<string> ListCustomVar = new List<string>();
        /// <summary>
        /// 物理值
        /// </summary>
        public double Value;
        public double StepLength;
        public uint CycleTime;
        public DBC.ReadWrite ReadWrite = DBC.ReadWrite.Read;

        public DBCSignal Clone()
        {
            DBCSignal sig = (DBCSignal)MemberwiseClone();
            sig.Receiver = new List<string>(Receiver);
            sig.DicMultiplexorValue = new Dictionary<string, string>(DicMultiplexorValue);
            sig.ListCustomVar = new List<string>(ListCustomVar);
            return sig;
        }

        /// <summary>
        /// 是否为表格一行的信号（名称与起始位相同）
        /// </summary>
        public bool Equals(DbcView.Info info)
        {
            return info != null && strName == info.SignalName && iStartBit.ToString() == info.StartBit;
        }

        /// <summary>
        /// 取值范围：定义了最小最大值时用它们，否则按位宽、符号、系数与偏移算出
        /// </summary>
        public void GetRange(out double min, out double max)
        {
            // Explicit limits win unless both are 0; they are reordered in case min was entered
            // above max.
            if (dMininum != 0 || dMaxinum != 0)
            {
                min = Math.Min(dMininum, dMaxinum);
                max = Math.Max(dMininum, dMaxinum);
                return;
            }
            // Otherwise the raw range comes from the width, clamped to 1..64 bits: 8 bits unsigned
            // gives 0..255 and signed gives -128..127; with factor 0.5 and offset -10 the unsigned
            // case becomes -10..117.5. Min/Max keep the order right when the factor is negative.
            int len = (int)Math.Min(Math.Max(iLength, 1u), 64u);
            double rawMin = IsSigned ? -Math.Pow(2, len - 1) : 0;
            double rawMax = IsSigned ? Math.Pow(2, len - 1) - 1 : Math.Pow(2, len) - 1;
            double a = rawMin * dFactor + dOffset, b = rawMax * dFactor + dOffset;
            min = Math.Min(a, b);
            max = Math.Max(a, b);
        }

        public string GetValue()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 原始值 = (物理值 - 偏移) / 系数，取整，以十六进制显示
        /// </summary>
        public string GetRawValue()
        {
            // A zero factor gives raw 0 instead of dividing; Math.Round uses its default to-even
            // rounding. Example: value 25, offset -40, factor 0.5 gives 130, shown as "82"; a
            // negative raw shows as 16 two's-complement hex digits.
            double raw = dFactor == 0 ? 0 : Math.Round((Value - dOffset) / dFactor);
            return ((long)raw).ToString("X");
        }

        /// <summary>
        /// 信号占用的位（报文布局中的位号）：Intel 自起始位向上；Motorola 自起始位向下，到字节最低位后跳到下一字节最高位
        /// </summary>
        public List<uint> GetBitIndex()
        {
            List<uint> list = new List<uint>();
            uint bit = iStartBit;
            for (int i = 0; i < iLength; i++)
            {
                list.Add(bit);
                if (Order == 1)
                {
                    bit++;
                }
                else if (bit % 8 == 0)
                {
                    bit += 15;
                }
                else
                {
                    bit--;
                }
            }
            return list;
        }

        public string GetCustomVarStr()
        {
            return string.Join(",", ListCustomVar);
        }

        /// <summary>
        /// 信号所属的自定义变量（在 groups 中的那些）
        /// </summary>
        public Grouping GetGrouping(Grouping groups)
        {
            Grouping g = new Grouping();
            // Keeps only the groups whose Name appears in ListCustomVar, in the order of groups,
            // in a new Grouping; groups itself is not changed.
            g.ListCusGroup = groups.ListCusGroup.Where(p => ListCustomVar.Contains(p.Name)).ToList();
            return g;
        }

        /// <summary>
        /// 复用器值的显示文字；bKeyOnly 为 true 时只列出值
        /// </summary>
        public string GetMultiplexorValue(bool bKeyOnly)
        {
            // Only multiplexed signals have values to show; others, and a null map, give an empty
            // string. Example output: "1:A,2:B", or "1,2" with bKeyOnly.
            if (CtrlType != DBC.CtrlSignalType.Multiplexed || DicMultiplexorValue == null)
            {
                return string.Empty;
            }
            return string.Join(",", DicMultiplexorValue.Select(p => bKeyOnly ? p.Key : p.Key + ":" + p.Value));
        }

        public string GetDataFormat()
        {
            return BitRegister.FormatToStr((BitRegister.FormatType)DataFormat);
        }

        public void SetDataFormat(string str)
        {
            DataFormat = (int)BitRegister.FormatToStr(str);
        }
    }
}
