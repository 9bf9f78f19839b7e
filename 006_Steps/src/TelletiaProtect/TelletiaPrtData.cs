/*
 * Static helpers move protection settings in both directions between data objects and WinForms
 * grids and text boxes. On the way out, the Set methods fill grid rows by list index, clearing
 * rows whose entry is null, and fill text boxes through the SystemUnit display conversions. On the
 * way back, each Check method tests one row: it returns false for a fully blank row and throws an
 * exception carrying a Resource message for a partly filled or inconsistent one. The matching Get
 * method then writes the row into a section object in base units. Get calls Value.ToString() on
 * its cells without null checks, so its Check must pass first. Every grid keeps column 0 out of
 * the data, which sits in columns 1 to 5.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using CommonCtrl;
using Common.Resource;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using static Common.Unit;

namespace Steps.TelletiaProtect
{
    /// <summary>
    /// Holds no state: every member is static, so callers pass in the controls and data objects on
    /// each call.
    /// </summary>
    public class TelletiaPrtData
    {
        /// <summary>
        /// Validates a voltage-section cell while it is being edited. Blank text passes, so a user
        /// can clear a cell; whether the row is complete is judged later by CheckVotSection.
        /// Columns 1 and 2 must pass ValueValidate.IsNumber and columns 3 and 5 must pass
        /// IsUNumber. Column 4 and any other column are accepted unchecked.
        /// </summary>
        internal static bool OnVoltSectionDataGridViewCellValiding(DataGridViewCell cell, int nCol)
        {
            // EditedFormattedValue is the text being typed, not the committed Value; the as-cast
            // gives null for a non-string, which then counts as blank.
            var v = cell.EditedFormattedValue as string;
            if (string.IsNullOrWhiteSpace(v))
            {
                return true;
            }

            bool bValidate = true;
            if (nCol == 1 || nCol == 2)
            {
                if (!Common.ValueValidate.IsNumber(v))
                {
                    bValidate = false;
                }
            }
            else if (nCol == 3 || nCol == 5)
            {
                if (!Common.ValueValidate.IsUNumber(v))
                {
                    bValidate = false;
                }
            }

            return bValidate;
        }

        /// <summary>
        /// Validates a wave-grid cell while it is being edited. Blank passes, columns 1, 2 and 4
        /// must pass IsUNumber, and columns 3 and 5 must pass IsUInt. The two column sets do not
        /// overlap, so the two separate ifs never both apply.
        /// </summary>
        internal static bool OnWaveDataGridViewCellValiding(DataGridViewCell cell, int nCol)
        {
            var v = cell.EditedFormattedValue as string;
            if (string.IsNullOrWhiteSpace(v))
            {
                return true;
            }

            bool bValidate = true;
            if (nCol == 1 || nCol == 2 || nCol == 4)
            {
                if (!Common.ValueValidate.IsUNumber(v))
                {
                    bValidate = false;
                }
            }
            if (nCol == 3 || nCol == 5)
            {
                if (!Common.ValueValidate.IsUInt(v))
                {
                    bValidate = false;
                }
            }
            return bValidate;
        }

        /// <summary>
        /// Walks the control tree recursively and locks input. Labels are skipped, a DataGridView
        /// is made read-only rather than disabled, and leaf controls with no children are disabled.
        /// Containers are recursed into but left enabled themselves. ctr itself is never changed,
        /// only its descendants.
        /// </summary>
        internal static void EnableCtrol(Control ctr)
        {
            if (ctr == null)
            {
                return;
            }
            if (ctr.Controls == null || ctr.Controls.Count == 0)
            {
                return;
            }
            foreach (Control c in ctr.Controls)
            {
                if (c is Label || c is LabelX)
                {
                    continue;
                }
                if (c is DataGridView)
                {
                    var g = c as DataGridView;
                    if (g != null)
                    {
                        g.ReadOnly = true;
                    }                 
                    continue;
                }

                // A child whose Controls is null falls through to the recursive call, and that
                // call returns at once because of the null check at its start.
                if (c.Controls != null && c.Controls.Count == 0)
                {
                    c.Enabled = false;                 
                    continue;
                }

                EnableCtrol(c);
            }
        }

        /// <summary>
        /// Blank input comes back unchanged, so null stays null. Unparsable text gives "".
        /// Otherwise the result is the parsed value times dScale, for example "1.5" with 1000 gives
        /// "1500". Parsing and formatting use the current culture.
        /// </summary>
        internal static string TextValue(string str, double dScale)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return str;
            }
            double d = 0;
            if (!double.TryParse(str, out d))
            {
                return "";
            }
            else
            {
                return (d * dScale).ToString();
            }
        }

        internal static void SetText(string strValue, TextBox txt)
        {
            if (!string.IsNullOrWhiteSpace(strValue))
            {
                txt.Text = strValue;
            }
            else
            {
                txt.Text = "";
            }
        }

        /// <summary>
        /// In effect the text is cleared when strValue1 is blank and otherwise set from
        /// ToDisplayValueStr, while the check box follows btValue2 != 0. The outer branch produces
        /// the same result as setting the two independently.
        /// </summary>
        internal static void SetTest(string strValue1,
            byte btValue2, TextBox txt, CheckBoxX check2, UnitIndex u1, int nCurrRange)
        {
            if (!string.IsNullOrWhiteSpace(strValue1) || btValue2 != 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue1))
                {
                    txt.Text = ToDisplayValueStr(strValue1, u1, nCurrRange);
                }
                else
                {
                    txt.Text = "";
                }
                check2.Checked = btValue2 != 0;
            }
            else
            {
                check2.Checked = false;
                txt.Text = "";
            }
        }

        /// <summary>
        /// The result is the same as setting each box independently, because ToDisplayPercent
        /// already returns an empty string for blank input. txt1 gets the unit-converted value and
        /// txt2 gets the stored value divided by 100.
        /// </summary>
        internal static void SetText(string strValue1, TextBox txt1,
            string strValue2, TextBox txt2, UnitIndex u1, int nCurrRange)
        {
            if (!string.IsNullOrWhiteSpace(strValue1) || !string.IsNullOrWhiteSpace(strValue2))
            {
                if (!string.IsNullOrWhiteSpace(strValue1))
                {
                    txt1.Text = ToDisplayValueStr(strValue1, u1, nCurrRange);
                }
                else
                {
                    txt1.Text = "";
                }

                txt2.Text = ToDisplayPercent(strValue2);
            }
            else
            {
                txt1.Text = "";
                txt2.Text = "";
            }
        }

        /// <summary>
        /// Inverse of ToBasePercentStr. "1234" becomes 12.34 and shows as "12.34". N2 always gives
        /// two decimals and adds group separators, so "123456" becomes "123,456"/100 shown as
        /// "1,234.56" in a culture that uses commas. Unparsable or blank input gives an empty
        /// string.
        /// </summary>
        internal static string ToDisplayPercent(string strValue)
        {
            if (!string.IsNullOrWhiteSpace(strValue))
            {
                double d = 0;
                if (double.TryParse(strValue, out d))
                {
                    d = d / 100.0;
                    return string.Format("{0:N2}", d);
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        internal static void SetText(string strValue, TextBox txt, UnitIndex u, int nCurrRange)
        {
            if (!string.IsNullOrWhiteSpace(strValue))
            {
                txt.Text = ToDisplayValueStr(strValue, u, nCurrRange);
            }
            else
            {
                txt.Text = "";
            }
        }

        /// <summary>
        /// Row i of the grid shows listPrt[i], so the grid must have at least listPrt.Count rows. A
        /// null entry clears columns 1 and up and leaves column 0. bHasTimeInterval is only ever
        /// set to true, never reset, so the caller must initialise it and it reports whether any
        /// section had one.
        /// </summary>
        internal static void SetWave(List<TelletiaWaveSectionPrt> listPrt, DataGridViewNF gridView,
            Common.Unit.type t, ref bool bHasTimeInterval)
        {
            for (int i = 0; i < listPrt.Count; i++)
            {
                if (listPrt[i] == null)
                {
                    for (int j = 1; j < gridView.ColumnCount; j++)
                    {
                        gridView.Rows[i].Cells[j].Value = null;
                    }
                    continue;
                }

                if (listPrt[i].HasTimeInterval())
                {
                    bHasTimeInterval = true;
                }

                SetWave(gridView.Rows[i], listPrt[i], t);
            }
        }

        /// <summary>
        /// Low and Upper are shown with UnitIndex.None, and the time interval with seconds through
        /// the SystemUnit overload taking 1000, true and 0. Column 4 uses amperes for type.Curr,
        /// and every other type, not only Volt, falls into volts.
        /// </summary>
        internal static void SetWave(DataGridViewRow row, TelletiaWaveSectionPrt section,
            Common.Unit.type t)
        {
            row.Cells[1].Value = ToDisplayValueDouble(section.Low, UnitIndex.None);
            row.Cells[2].Value = ToDisplayValueDouble(section.Upper, UnitIndex.None);
            row.Cells[3].Value = SystemUnit.ToDisplayValueStr(section.TimeInterval, UnitIndex.s, 1000, true, 0);
            if (t == type.Curr)
            {
                row.Cells[4].Value = ToDisplayValueDouble(section.Value, UnitIndex.A);
            }
            else
            {
                row.Cells[4].Value = ToDisplayValueDouble(section.Value, UnitIndex.V);
            }

            // A negative ErrCount leaves column 5 holding whatever it held before rather than
            // clearing it.
            if (section.ErrCount >= 0)
            {
                row.Cells[5].Value = section.ErrCount.ToString();
            }
        }

        /// <summary>
        /// Same positional rule as SetWave: row i shows listPrt[i], and a null entry clears columns
        /// 1 and up.
        /// </summary>
        internal static void SetVoltSection(List<TelletiaVoltSectionPrt> listPrt, DataGridViewNF gridView)
        {
            for (int i = 0; i < listPrt.Count; i++)
            {
                if (listPrt[i] == null)
                {
                    for (int j = 1; j < gridView.ColumnCount; j++)
                    {
                        gridView.Rows[i].Cells[j].Value = null;
                    }
                    continue;
                }

                SetVoltSection(gridView.Rows[i], listPrt[i]);
            }
        }

        /// <summary>
        /// Column order here is the order GetVoltSection reads back: low, upper, interval,
        /// comparison symbol, value. Any Compare other than GreaterEqual is shown as "&lt;=".
        /// </summary>
        internal static void SetVoltSection(DataGridViewRow row, TelletiaVoltSectionPrt section)
        {
            row.Cells[1].Value = ToDisplayValueDouble(section.LowF, UnitIndex.V);
            row.Cells[2].Value = ToDisplayValueDouble(section.UpperF, UnitIndex.V);
            row.Cells[3].Value = ToDisplayValueDouble(section.Interval, UnitIndex.s);
            if (section.Compare == TelletiaVoltSectionPrt.CompareType.GreaterEqual)
            {
                row.Cells[4].Value = ">=";
            }
            else
            {
                row.Cells[4].Value = "<=";
            }
            row.Cells[5].Value = ToDisplayValueDouble(section.ValueF, UnitIndex.V);
        }

        /// <summary>
        /// Always touches exactly three rows whatever the list length. Indexes past the list end,
        /// or null entries, clear the row, and list entries past index 2 are ignored. The grid
        /// therefore needs at least three rows.
        /// </summary>
        internal static void SetCurrSection(List<TelletiaCurrSectionPrt> listPrt, DataGridViewNF gridView)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i >= listPrt.Count || listPrt[i] == null)
                {
                    for (int j = 1; j < gridView.ColumnCount; j++)
                    {
                        gridView.Rows[i].Cells[j].Value = null;
                    }
                    continue;
                }

                SetCurrSection(gridView.Rows[i], listPrt[i]);
            }
        }

        /// <summary>
        /// Same layout as the voltage row but in amperes. Low, Upper and Value are stored as
        /// doubles here, where the voltage section has float fields.
        /// </summary>
        internal static void SetCurrSection(DataGridViewRow row, TelletiaCurrSectionPrt section)
        {
            row.Cells[1].Value = ToDisplayValueDouble(section.Low, UnitIndex.A);
            row.Cells[2].Value = ToDisplayValueDouble(section.Upper, UnitIndex.A);
            row.Cells[3].Value = ToDisplayValueDouble(section.Interval, UnitIndex.s);
            if (section.Compare == TelletiaCurrSectionPrt.CompareType.GreaterEqual)
            {
                row.Cells[4].Value = ">=";
            }
            else
            {
                row.Cells[4].Value = "<=";
            }
            row.Cells[5].Value = ToDisplayValueDouble(section.Value, UnitIndex.A);
        }

        /// <summary>
        /// Fixes the last two SystemUnit arguments to true and 4 for every text-box and dictionary
        /// value shown by this class.
        /// </summary>
        internal static string ToDisplayValueStr(string str, UnitIndex u, int nCurrRange)
        {
            return SystemUnit.ToDisplayValueStr(str, u, nCurrRange, true, 4);
        }

        /// <summary>
        /// The format "0.###" keeps at most three decimals and drops trailing zeros, so 12.5 shows
        /// as "12.5" and 0.12345 as "0.123". It uses the current culture's decimal separator.
        /// </summary>
        internal static string ToDisplayValueDouble(double dValue, UnitIndex u)
        {
            return SystemUnit.ToDisplayValue(dValue, u).ToString("0.###");
        }

        /// <summary>
        /// Generic form of the section grids: row i shows listPrt[i] and a null entry clears
        /// columns 1 and up.
        /// </summary>
        internal static void SetListSectionPrt(List<SectionPrt> listPrt, DataGridViewNF gridView)
        {
            for (int i = 0; i < listPrt.Count; i++)
            {
                if (listPrt[i] == null)
                {
                    for (int j = 1; j < gridView.ColumnCount; j++)
                    {
                        gridView.Rows[i].Cells[j].Value = null;
                    }
                    continue;
                }

                SetVoltSection(gridView.Rows[i], listPrt[i]);
            }
        }

        /// <summary>
        /// Writes dictionary values into consecutive columns from 1 in the order DicSectionPrt
        /// enumerates them. Keys whose unit is None are copied as raw strings; the rest are
        /// converted with 1000 as the nCurrRange argument. GetSectionPrt reads the columns back in
        /// listType order, so the two orders must agree for a round trip. The row needs more
        /// columns than there are entries.
        /// </summary>
        internal static void SetVoltSection(DataGridViewRow row, SectionPrt section)
        {
            int index = 1;
            foreach (var c in section.DicSectionPrt)
            {
                UnitIndex u = SectionPrt.GetUnitIndex(c.Key);
                if (u == UnitIndex.None)
                {
                    row.Cells[index++].Value = c.Value;
                }
                else
                {
                    row.Cells[index++].Value = ToDisplayValueStr(c.Value, u, 1000);
                }
            }
        }

        /// <summary>
        /// Returns false for a wholly blank row so the caller can skip it. Otherwise the first
        /// blank field in column order raises its message. Then low must be strictly below upper,
        /// so 5 and 5 fails, and interval and value must be above 0. The comparison text is only
        /// required to be non-blank here; GetVoltSection rejects anything other than "&gt;=" or
        /// "&lt;=". Cells holding a non-string Value count as blank because of the as-casts.
        /// </summary>
        internal static bool CheckVotSection(DataGridViewRow row)
        {
            string low = row.Cells[1].Value as string;
            string upper = row.Cells[2].Value as string;
            string interval = row.Cells[3].Value as string;
            string compare = row.Cells[4].Value as string;
            string value = row.Cells[5].Value as string;
            if (string.IsNullOrWhiteSpace(low) && string.IsNullOrWhiteSpace(upper)
                && string.IsNullOrWhiteSpace(interval) && string.IsNullOrWhiteSpace(compare)
                && string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(low))
            {
                throw new Exception(Resource.voltLEmpty);
            }
            else if (string.IsNullOrWhiteSpace(upper))
            {
                throw new Exception(Resource.voltHEmpty);
            }
            else if (string.IsNullOrWhiteSpace(interval))
            {
                throw new Exception(Resource.TimeIntervalEmpty);
            }
            else if (string.IsNullOrWhiteSpace(compare))
            {
                throw new Exception(Resource.lessOrLargeEmpty);
            }
            else if (string.IsNullOrWhiteSpace(value))
            {
                throw new Exception(Resource.DVEmpty);
            }

            // double.Parse throws FormatException on non-numeric text. This relies on the cell
            // validator having kept columns 1, 2, 3 and 5 numeric.
            double dLow = double.Parse(low);
            double dUpper = double.Parse(upper);
            if (dLow >= dUpper)
            {
                throw new Exception(Resource.lowCanNotLargeThanUpper);
            }

            double dInterval = double.Parse(interval);
            if (dInterval <= 0)
            {
                throw new Exception(Resource.timeIntervalCanNotLessThan0);
            }

            double dValue = double.Parse(value);
            if (dValue <= 0)
            {
                throw new Exception(Resource.DVCanNotLessThan0);
            }

            return true;
        }

        /// <summary>
        /// Run CheckVotSection first, because every cell is read with Value.ToString() and a null
        /// cell throws. Values go to base units and then through BTS.ToFloat or BTS.ToUInt32.
        /// </summary>
        internal static void GetVoltSection(DataGridViewRow row, TelletiaVoltSectionPrt section)
        {
            section.LowF = BTS.ToFloat(ToBaseValueDouble(row.Cells[1].Value.ToString(), UnitIndex.V));
            section.UpperF = BTS.ToFloat(ToBaseValueDouble(row.Cells[2].Value.ToString(), UnitIndex.V));
            section.Interval = BTS.ToUInt32(ToBaseValueDouble(row.Cells[3].Value.ToString(), UnitIndex.s));

            string compare = row.Cells[4].Value.ToString();
            if (compare == ">=")
            {
                section.Compare = TelletiaVoltSectionPrt.CompareType.GreaterEqual;
            }
            else if (compare == "<=")
            {
                section.Compare = TelletiaVoltSectionPrt.CompareType.LessEqual;
            }
            else
            {
                // By this point LowF, UpperF and Interval have already been overwritten, so an
                // unknown operator leaves the section partly updated.
                throw new Exception(Resource.operatorErr);
            }

            section.ValueF = BTS.ToFloat(ToBaseValueDouble(row.Cells[5].Value.ToString(), UnitIndex.V));
        }

        /// <summary>
        /// Same rules and order as CheckVotSection, with the current-specific messages for blank
        /// low, blank upper and value.
        /// </summary>
        internal static bool CheckCurrSection(DataGridViewRow row)
        {
            string low = row.Cells[1].Value as string;
            string upper = row.Cells[2].Value as string;
            string interval = row.Cells[3].Value as string;
            string compare = row.Cells[4].Value as string;
            string value = row.Cells[5].Value as string;
            if (string.IsNullOrWhiteSpace(low) && string.IsNullOrWhiteSpace(upper)
                && string.IsNullOrWhiteSpace(interval) && string.IsNullOrWhiteSpace(compare)
                && string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(low))
            {
                throw new Exception(Resource.currLEmpty);
            }
            else if (string.IsNullOrWhiteSpace(upper))
            {
                throw new Exception(Resource.currHEmpty);
            }
            else if (string.IsNullOrWhiteSpace(interval))
            {
                throw new Exception(Resource.TimeIntervalEmpty);
            }
            else if (string.IsNullOrWhiteSpace(compare))
            {
                throw new Exception(Resource.lessOrLargeEmpty);
            }
            else if (string.IsNullOrWhiteSpace(value))
            {
                throw new Exception(Resource.DIEmpty);
            }

            double dLow = double.Parse(low);
            double dUpper = double.Parse(upper);
            if (dLow >= dUpper)
            {
                throw new Exception(Resource.lowCanNotLargeThanUpper);
            }

            double dInterval = double.Parse(interval);
            if (dInterval <= 0)
            {
                throw new Exception(Resource.timeIntervalCanNotLessThan0);
            }

            double dValue = double.Parse(value);
            if (dValue <= 0)
            {
                throw new Exception(Resource.DICanNotLessThan0);
            }

            return true;
        }

        /// <summary>
        /// Same order and operator handling as GetVoltSection. Only Interval goes through
        /// BTS.ToUInt32; the other three are kept as doubles in amperes.
        /// </summary>
        internal static void GetCurrSection(DataGridViewRow row, TelletiaCurrSectionPrt section)
        {
            section.Low = ToBaseValueDouble(row.Cells[1].Value.ToString(), UnitIndex.A);
            section.Upper = ToBaseValueDouble(row.Cells[2].Value.ToString(), UnitIndex.A);
            section.Interval = BTS.ToUInt32(ToBaseValueDouble(row.Cells[3].Value.ToString(), UnitIndex.s));

            string compare = row.Cells[4].Value.ToString();
            if (compare == ">=")
            {
                section.Compare = TelletiaCurrSectionPrt.CompareType.GreaterEqual;
            }
            else if (compare == "<=")
            {
                section.Compare = TelletiaCurrSectionPrt.CompareType.LessEqual;
            }
            else
            {
                throw new Exception(Resource.operatorErr);
            }

            section.Value = ToBaseValueDouble(row.Cells[5].Value.ToString(), UnitIndex.A);
        }

        /// <summary>
        /// Column 3, the time interval, is neither required nor checked, and GetWave only reads it
        /// when it is non-null. The error count must be non-blank, but its value is not
        /// range-checked here. Only value must be above 0, while low must still be strictly below
        /// upper.
        /// </summary>
        internal static bool CheckWave(DataGridViewRow row)
        {
            string low = row.Cells[1].Value as string;
            string upper = row.Cells[2].Value as string;
            string value = row.Cells[4].Value as string;
            string errCount = row.Cells[5].Value as string;
            if (string.IsNullOrWhiteSpace(low) && string.IsNullOrWhiteSpace(upper)
                && string.IsNullOrWhiteSpace(value) && string.IsNullOrWhiteSpace(errCount))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(low))
            {
                throw new Exception(Resource.capLEmpty);
            }
            else if (string.IsNullOrWhiteSpace(upper))
            {
                throw new Exception(Resource.capHEmpty);
            }
            else if (string.IsNullOrWhiteSpace(value))
            {
                throw new Exception(Resource.absEmpty);
            }
            else if (string.IsNullOrWhiteSpace(errCount))
            {
                throw new Exception(string.Format(Resource1.empty, Resource.errCount));
            }

            double dLow = double.Parse(low);
            double dUpper = double.Parse(upper);
            if (dLow >= dUpper)
            {
                throw new Exception(Resource.lowCanNotLargeThanUpper);
            }

            double dValue = double.Parse(value);
            if (dValue <= 0)
            {
                throw new Exception(Resource.absCanNotLessThan0);
            }

            return true;
        }

        /// <summary>
        /// Low and Upper are cast to ulong, which drops any fraction, so "2.9" is stored as 2. A
        /// null time-interval cell leaves the previous TimeInterval in place. A type other than
        /// Curr or Volt throws after Low, Upper and TimeInterval are already set. ErrCount is read
        /// only when bHasErrCount is true, and int.Parse throws on non-integer text.
        /// </summary>
        internal static void GetWave(DataGridViewRow row, TelletiaWaveSectionPrt section,
            Common.Unit.type t, bool bHasErrCount = false)
        {
            section.Low = (ulong)ToBaseValueDouble(row.Cells[1].Value.ToString(), UnitIndex.None);
            section.Upper = (ulong)ToBaseValueDouble(row.Cells[2].Value.ToString(), UnitIndex.None);
            if (row.Cells[3].Value != null)
            {
                section.TimeInterval = SystemUnit.ToBaseValueStr(row.Cells[3].Value.ToString(), UnitIndex.s);
            }
            if (t == type.Curr)
            {
                section.Value = (float)ToBaseValueDouble(row.Cells[4].Value.ToString(), UnitIndex.A);
            }
            else if (t == type.Volt)
            {
                section.Value = (float)ToBaseValueDouble(row.Cells[4].Value.ToString(), UnitIndex.V);
            }
            else
            {
                throw new Exception(Resource.paramTypeErr);
            }

            if (bHasErrCount)
            {
                section.ErrCount = int.Parse(row.Cells[5].Value.ToString());
            }
        }

        internal static string ToBaseValueStr(TextBox txt, UnitIndex u)
        {
            return SystemUnit.ToBaseValueStr(txt.Text, u);
        }

        /// <summary>
        /// The TryParse result is ignored, so null or unparsable text is converted as 0, and the
        /// caller cannot tell that apart from a real zero.
        /// </summary>
        internal static double ToBaseValueDouble(string str, UnitIndex u)
        {
            double d = 0.0;
            double.TryParse(str, out d);
            return SystemUnit.ToBaseValue(d, u);
        }

        public static bool IsEmpty(DataGridViewCell cell)
        {
            if (cell.Value == null
                || string.IsNullOrWhiteSpace(cell.Value.ToString()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inverse of ToDisplayPercent: "12.34" times 100 gives 1234, converted with BTS.ToInt32
        /// and returned as "1234". Unparsable or null text gives an empty string.
        /// </summary>
        static internal string ToBasePercentStr(string strValue)
        {
            double d = 0;
            if (double.TryParse(strValue, out d))
            {
                d = d * 100.0;
                return BTS.ToInt32(d).ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Either side blank gives CompareType_unknown. Otherwise double.Parse throws on
        /// non-numeric text rather than returning unknown.
        /// </summary>
        static internal CompareBase.compareType
            CompareValue(string strValue1, string strValue2)
        {
            if (string.IsNullOrWhiteSpace(strValue1) || string.IsNullOrWhiteSpace(strValue2))
            {
                return CompareBase.compareType.CompareType_unknown;
            }

            double d1 = double.Parse(strValue1);
            double d2 = double.Parse(strValue2);

            return CompareValue(d1, d2);
        }

        /// <summary>
        /// A NaN on either side fails both comparisons and so is reported as CompareType_equal.
        /// </summary>
        static internal CompareBase.compareType
            CompareValue(double dValue1, double dValue2)
        {
            if (dValue1 > dValue2)
            {
                return CompareBase.compareType.CompareType_higher;
            }
            else if (dValue1 < dValue2)
            {
                return CompareBase.compareType.CompareType_lower;
            }
            else
            {
                return CompareBase.compareType.CompareType_equal;
            }
        }

        /// <summary>
        /// Fills column 5 of rows 0 to 2 from the first three counts. A zero count leaves that cell
        /// untouched rather than clearing it, so err.Count needs at least three entries and the
        /// grid at least three rows.
        /// </summary>
        static internal void SetErrCount(ErrorCount err, DataGridView dataGridView)
        {
            if (err != null)
            {
                if (err.Count[0] != 0)
                {
                    dataGridView.Rows[0].Cells[5].Value = err.Count[0].ToString();
                }

                if (err.Count[1] != 0)
                {
                    dataGridView.Rows[1].Cells[5].Value = err.Count[1].ToString();
                }

                if (err.Count[2] != 0)
                {
                    dataGridView.Rows[2].Cells[5].Value = err.Count[2].ToString();
                }
            }
        }

        /// <summary>
        /// Each count is cast to byte. In an unchecked context a value above 255 wraps, so 300
        /// becomes 44.
        /// </summary>
        static internal ErrorCount GetErrCount(DataGridView dataGridView)
        {
            ErrorCount err = new ErrorCount();
            err.Count[0] = (byte)GetErrCount(dataGridView.Rows[0].Cells[5]);
            err.Count[1] = (byte)GetErrCount(dataGridView.Rows[1].Cells[5]);
            err.Count[2] = (byte)GetErrCount(dataGridView.Rows[2].Cells[5]);
            return err;
        }

        /// <summary>
        /// Tests Value for null but parses EditedFormattedValue, which reflects any pending edit. A
        /// parse failure leaves 0.
        /// </summary>
        static internal int GetErrCount(DataGridViewCell cell)
        {
            int i = 0;
            if (cell.Value != null)
            {
                int.TryParse(cell.EditedFormattedValue.ToString(), out i);
            }

            return i;
        }

        /// <summary>
        /// A row is kept when any cell past column 0 holds non-blank text, and fully blank rows are
        /// dropped. After a gap, list positions therefore no longer match grid row indexes.
        /// </summary>
        internal static List<SectionPrt> GetListSectionPrt(DataGridView dataGridView, List<SectionPrt.Type> listType)
        {
            List<SectionPrt> list = new List<SectionPrt>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                bool bHasValue = false;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ColumnIndex == 0)
                    {
                        continue;
                    }

                    if (cell.Value != null && !string.IsNullOrWhiteSpace(cell.Value.ToString()))
                    {
                        bHasValue = true;
                        break;
                    }
                }

                if (bHasValue)
                {
                    var section = GetSectionPrt(row, listType);
                    list.Add(section);
                }
            }
            return list;
        }

        /// <summary>
        /// listType[i] maps to column i + 1. Types with no matching column are skipped silently, so
        /// the dictionary may hold fewer keys than listType. A null cell becomes an empty string,
        /// and types with a unit are converted to base units through SystemUnit.ToBaseValueStr.
        /// </summary>
        static internal SectionPrt GetSectionPrt(DataGridViewRow row, List<SectionPrt.Type> listType)
        {
            SectionPrt section = new SectionPrt();

            int nLen = listType.Count;
            for (int i = 0; i < nLen; i++)
            {
                if (i < row.Cells.Count - 1)
                {
                    string strValue = string.Empty;
                    if (row.Cells[i + 1].Value != null)
                    {
                        strValue = row.Cells[i + 1].Value.ToString();
                    }

                    string strBaseValue = strValue;
                    UnitIndex u = SectionPrt.GetUnitIndex(listType[i]);
                    if (u != UnitIndex.None)
                    {
                        strBaseValue = SystemUnit.ToBaseValueStr(strValue, u);
                    }

                    section.DicSectionPrt[listType[i]] = strBaseValue;
                }
            }

            return section;
        }
    }
}
