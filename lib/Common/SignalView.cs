/*
 * Holds one row of the signal grid as editable text and converts it to and from DBCSignal. The
 * DBCSignal constructor formats numbers with invariant culture, and SetDBCSignal parses them back,
 * falling back to defaults. Equals and GetGrouping both build a temporary DBCSignal through
 * SetDBCSignal, so they see exactly the values that would be written. SetValue maps one grid
 * column and its cell value onto a single field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Common
{
    /// <summary>
    /// RS485 信号表的一行
    /// </summary>
    public class SignalView
    {
        public bool Select;
        public string Name = "";
        /// <summary>
        /// Start, Len, Factor and Offset stay text and are parsed only in SetDBCSignal, where an
        /// unparsable value becomes 0 (or 1 for Factor).
        /// </summary>
        public string Start = "0";
        public string Len = "8";
        /// <summary>
        /// 1 为 Intel，0 为 Motorola
        /// </summary>
        public byte Order = 1;
        /// <summary>
        /// 数据格式（BitRegister.FormatType）
        /// </summary>
        public byte DataFormat;
        public string Factor = "1";
        public string Offset = "0";
        public string Unit = "";
        public bool Signed;
        /// <summary>
        /// Every conversion copies this list rather than sharing it, so a row and a signal never
        /// hold the same list instance.
        /// </summary>
        public List<string> ListCustomVar = new List<string>();

        public SignalView()
        {
        }

        /// <summary>
        /// bNew 为 true 时是新插入的行（缺省值）
        /// </summary>
        public SignalView(bool bNew)
        {
        }

        public SignalView(DBCSignal sig)
        {
            Select = sig.Selected;
            Name = sig.strName;
            Start = sig.iStartBit.ToString();
            Len = sig.iLength.ToString();
            Order = sig.Order;
            DataFormat = (byte)sig.DataFormat;
            // Invariant culture always writes a dot as the decimal separator, matching the
            // invariant parse in SetDBCSignal, so a round trip does not depend on the user's
            // locale.
            Factor = sig.dFactor.ToString(CultureInfo.InvariantCulture);
            Offset = sig.dOffset.ToString(CultureInfo.InvariantCulture);
            Unit = sig.Unit;
            Signed = sig.IsSigned;
            ListCustomVar = new List<string>(sig.ListCustomVar);
        }

        public SignalView Clone()
        {
            // MemberwiseClone copies strings and value fields directly; only the list needs a
            // fresh copy.
            SignalView v = (SignalView)MemberwiseClone();
            v.ListCustomVar = new List<string>(ListCustomVar);
            return v;
        }

        /// <summary>
        /// 把本行写入信号
        /// </summary>
        public void SetDBCSignal(DBCSignal sig)
        {
            uint n;
            double d;
            sig.Selected = Select;
            sig.strName = Name;
            // Example: Start "12" gives 12, while "", "-1" or "abc" all give 0 because uint
            // parsing fails.
            sig.iStartBit = uint.TryParse(Start, out n) ? n : 0;
            sig.iLength = uint.TryParse(Len, out n) ? n : 0;
            sig.Order = Order;
            sig.DataFormat = DataFormat;
            // Example: Factor "0.5" gives 0.5, but "0,5" fails invariant parsing and gives 1, so
            // the raw value is left unscaled.
            sig.dFactor = double.TryParse(Factor, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 1;
            sig.dOffset = double.TryParse(Offset, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            sig.Unit = Unit;
            sig.IsSigned = Signed;
            sig.ListCustomVar = new List<string>(ListCustomVar);
        }

        /// <summary>
        /// 是否为同一信号：名称、起始位、长度相同；bAll 时格式、系数、偏移、单位与符号也要相同
        /// </summary>
        public bool Equals(DBCSignal sig, bool bAll)
        {
            DBCSignal mine = new DBCSignal();
            SetDBCSignal(mine);
            // The parsed copy is compared rather than the text, so a start bit of "08" matches 8.
            // Doubles below are compared exactly.
            bool same = mine.strName == sig.strName && mine.iStartBit == sig.iStartBit && mine.iLength == sig.iLength;
            if (same && bAll)
            {
                same = mine.Order == sig.Order && mine.DataFormat == sig.DataFormat && mine.dFactor == sig.dFactor
                    && mine.dOffset == sig.dOffset && mine.Unit == sig.Unit && mine.IsSigned == sig.IsSigned;
            }
            return same;
        }

        public Grouping GetGrouping(Grouping groups)
        {
            DBCSignal sig = new DBCSignal();
            SetDBCSignal(sig);
            return sig.GetGrouping(groups);
        }

        public void SetValue(DbcView.ColType col, object value)
        {
            string str = value == null ? "" : value.ToString();
            switch (col)
            {
                case DbcView.ColType.SignalName: Name = str; break;
                case DbcView.ColType.StartBit: Start = str; break;
                case DbcView.ColType.BitWidth: Len = str; break;
                // Any text other than "Intel" gives Motorola (0), including an empty cell.
                case DbcView.ColType.Order: Order = (byte)(str == "Intel" ? 1 : 0); break;
                case DbcView.ColType.DataFormat: DataFormat = (byte)BitRegister.FormatToStr(str); break;
                case DbcView.ColType.ChangeRatio: Factor = str; break;
                case DbcView.ColType.ChangeOffset: Offset = str; break;
                case DbcView.ColType.Unit: Unit = str; break;
                case DbcView.ColType.Signed: Signed = str == "Signed"; break;
                // Names are separated by commas, and empty entries are dropped: "a,,b" gives two
                // names. Spaces around a name are kept.
                case DbcView.ColType.Groups: ListCustomVar = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(); break;
            }
        }
    }
}
