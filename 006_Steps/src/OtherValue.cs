/*
 * Holds one step's auxiliary settings and turns them into display text: plain step values,
 * protection parameters, If, DBC and SMBUS condition lists, and an optional Telletia protection
 * block. SetPrtValue rebuilds the protection list from a StepPrtItem and a StepLimitItem,
 * converting each raw string through the system unit settings. AddStepValue and AddPrt merge
 * entries by type, and the condition Add methods append. ToString gives a short comma-separated
 * count summary, or, when ShowAllValue is set, the text from Text, which caps the joined
 * GetAllParamStr lines at thirty. All formatting depends on the SysConfigParam and current range
 * given to the constructor, whose unit settings, step-limit list and start mode decide values,
 * suffixes and labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Resource;

namespace Steps
{
    /// <summary>
    /// 其他参数
    /// </summary>
    public partial class OtherValue
    {
        /// <summary>
        /// Optional Telletia protection block. When it is null, GetTelletiaPrtCount returns 0 and
        /// GetTelletiaPrtText adds nothing. When it is set, its section objects CCChg, CVChg,
        /// CCCVChg, CCDChg, Rest, Whole, Record, Safe and Lead are each read without a null check,
        /// so all of them must be populated.
        /// </summary>
        private StepTelletiaPrtItem _telletiaPrt;

        /// <summary>
        /// The setter swaps the whole list reference. AddStepValue, ToString and GetAllParamStr
        /// enumerate whatever list is assigned without a null check, so callers must assign a
        /// non-null list. Entries added through AddStepValue keep at most one item per Type, but a
        /// list assigned here is used exactly as given.
        /// </summary>
        public List<StepValueParam> ListStepValue
        {
            get { return _listStepValue; }
            set { _listStepValue = value; }
        }

        /// <summary>
        /// SetPrtValue assigns a brand-new list through this setter before filling it. A reference
        /// obtained from this getter before that call keeps the old entries and does not see the
        /// rebuilt ones, while ToString and GetAllParamStr always read the current list.
        /// </summary>
        public List<StepPrtParam> ListStepPrt
        {
            get { return _listStepPrt; }
            set { _listStepPrt = value; }
        }

        /// <summary>
        /// Order matters here. GetAllParamStr looks at the previous element's JumpLine, and when
        /// that is ifSkip it indents the current line instead of printing the If label, so
        /// reordering items changes how chained conditions are shown.
        /// </summary>
        public List<ConditionStep> ListIf
        {
            get { return _listIf; }
            set { _listIf = value; }
        }

        /// <summary>
        /// ClearCondition and AddCondition act through this property, so clearing empties the list
        /// object currently assigned rather than replacing it. Consecutive items are grouped for
        /// display the same way as ListIf, using the previous item's JumpLine.
        /// </summary>
        public List<DBCcndStep> ListDBC
        {
            get { return _listDBC; }
            set { _listDBC = value; }
        }

        /// <summary>
        /// Clearing and grouping work as for ListDBC, but continuation lines are padded to a width
        /// derived from the SMBUS header text instead of a fixed six spaces.
        /// </summary>
        public List<SmbusCnd> ListSmbusCnd
        {
            get { return _listSmbusCnd; }
            set { _listSmbusCnd = value; }
        }

        /// <summary>
        /// Assigning null removes all Telletia protection lines from the full text and drops the
        /// highPrtCount segment from the ToString summary.
        /// </summary>
        public StepTelletiaPrtItem TelletiaPrt
        {
            get { return _telletiaPrt; }
            set { _telletiaPrt = value; }
        }

        /// <summary>
        /// Read-only current range, passed as the range argument to every ToDisplay(string,
        /// Unit.type) conversion. It is set only by the constructor, so formatting for another
        /// range needs a new instance. SetPrtValue does not use it and takes its own fRange.
        /// </summary>
        public float CurrRange
        {
            get { return _currRange; }
        }

        /// <summary>
        /// When true, GetAllParamStr adds one SplitCCCV line after all condition lists and before
        /// the Telletia protection lines. ToString's summary does not count it.
        /// </summary>
        public bool IsSplitCCCV
        {
            get { return _isSplitCCCV; }
            set { _isSplitCCCV = value; }
        }

        /// <summary>
        /// Switches ToString between the short count summary (false) and the full parameter text
        /// from Text (true). The full text can be up to thirty lines plus trailing dots.
        /// </summary>
        public bool ShowAllValue
        {
            get { return _showAllValue; }
            set { _showAllValue = value; }
        }
        /// <summary>
        /// Used by almost every method. SysUnit drives value conversion and unit suffixes,
        /// sysSet.ListSysStepLimit hides protection types, and sysSet.StartModee selects between
        /// ALDETOR and default labels. It is dereferenced without null checks, so the constructor
        /// must receive a non-null instance.
        /// </summary>
        private SysConfigParam _sysConfig;
        /// <summary>
        /// All five collections start empty rather than null, so the Add methods and the renderers
        /// work on a freshly built instance without any setup.
        /// </summary>
        private List<StepValueParam> _listStepValue = new List<StepValueParam>();
        private List<StepPrtParam> _listStepPrt = new List<StepPrtParam>();
        private List<ConditionStep> _listIf = new List<ConditionStep>();
        private List<DBCcndStep> _listDBC = new List<DBCcndStep>();
        private List<SmbusCnd> _listSmbusCnd = new List<SmbusCnd>();
        /// <summary>
        /// The initializer is overwritten by the constructor argument, which is the only assignment
        /// shown.
        /// </summary>
        private float _currRange = 1000;
        private bool _isSplitCCCV = false;
        private bool _showAllValue = false;

        /// <summary>
        /// Both arguments are stored as given. sysConfig is not checked here, so a null value fails
        /// only later, when a formatting or SetPrtValue call dereferences it.
        /// </summary>
        public OtherValue(SysConfigParam sysConfig, float fCurrRange)
        {
            _sysConfig = sysConfig;
            _currRange = fCurrRange;
        }

        /// <summary>
        /// Upserts by Type. newItem itself is never stored. On a match, its Value and Value2 are
        /// written onto the existing entry; otherwise a new StepValueParam receives Type, Value and
        /// Value2. Example: with one weight entry holding 5, adding weight with 7 changes that
        /// entry to 7 and the count stays 1. This keeps the ToString step value count equal to the
        /// number of distinct types added this way.
        /// </summary>
        public void AddStepValue(StepValueParam newItem)
        {
            bool isAdd = false;
            // Stops at the first entry with the same Type. Because every add through this method
            // merges, at most one entry per Type exists unless duplicates came in through the
            // ListStepValue setter.
            foreach (StepValueParam item in _listStepValue)
            {
                if (item.Type == newItem.Type)
                {
                    item.Value = newItem.Value;
                    item.Value2 = newItem.Value2;
                    isAdd = true;
                    break;
                }
            }

            // No existing entry had this Type, so a fresh object is appended at the end. Its
            // position decides where its line appears in GetAllParamStr.
            if (!isAdd)
            {
                StepValueParam addItem = new StepValueParam();
                addItem.Type = newItem.Type;
                addItem.Value = newItem.Value;
                addItem.Value2 = newItem.Value2;
                _listStepValue.Add(addItem);
            }
        }

        /// <summary>
        /// Same upsert rule as AddStepValue, but for protection entries, merging Value1, Value2 and
        /// Value3. SetPrtValue does not call it; it rebuilds ListStepPrt directly, so a later
        /// SetPrtValue discards anything added here.
        /// </summary>
        public void AddPrt(StepPrtParam newItem)
        {
            bool isAdd = false;
            foreach (StepPrtParam item in _listStepPrt)
            {
                if (item.Type == newItem.Type)
                {
                    item.Value1 = newItem.Value1;
                    item.Value2 = newItem.Value2;
                    item.Value3 = newItem.Value3;
                    isAdd = true;
                    break;
                }
            }

            // Appended entries are shown in insertion order by GetAllParamStr and counted by
            // ToString according to their Type band.
            if (!isAdd)
            {
                StepPrtParam addItem = new StepPrtParam();
                addItem.Type = newItem.Type;
                addItem.Value1 = newItem.Value1;
                addItem.Value2 = newItem.Value2;
                addItem.Value3 = newItem.Value3;
                _listStepPrt.Add(addItem);
            }
        }


        /// <summary>
        /// Appends with no duplicate check. The item reference itself goes into the list, so later
        /// changes to that object show up in the rendered text.
        /// </summary>
        public void AddIf(ConditionStep ifItem)
        {
            _listIf.Add(ifItem);
        }

        /// <summary>
        /// Appends the reference with no de-duplication; display order follows call order.
        /// </summary>
        public void AddDBC(DBCcndStep dbcItem)
        {
            _listDBC.Add(dbcItem);
        }

        /// <summary>
        /// Appends without checking for an equal condition. ClearCondition with the SMBUS type is
        /// the shown way to empty this list.
        /// </summary>
        public void AddSmbus(SmbusCnd smbusItem)
        {
            _listSmbusCnd.Add(smbusItem);
        }

        /// <summary>
        /// Builds a one-line summary of how many settings exist in each group, in a fixed order:
        /// stepValueCount, recordCount, prtCount, platCount, rangeCount, ifCount, highPrtCount,
        /// dbcCount, smbusCount. Groups with a count of zero are left out, and an instance with
        /// nothing set returns an empty string.
        /// </summary>
        public override string ToString()
        {
            // Full-text mode. Text ends each shown line with a newline, and TrimEnd removes the
            // last one together with any trailing whitespace, so the result has no trailing blank
            // line. When Text truncated the output, it ends with dots, which TrimEnd leaves in
            // place.
            if (_showAllValue)
            {
                return this.Text().TrimEnd();
            }

            // Built by appending; every segment below checks this string to decide whether it
            // needs a leading comma.
            string strValue = string.Empty;

            // Step values are counted as one group regardless of their Type, unlike protection
            // entries, which are split into bands below.
            if (_listStepValue.Count > 0)
            {
                strValue += string.Format(Resource1.stepValueCount, _listStepValue.Count);
            }

            // Counters for the Type bands of ListStepPrt; each entry increments at most one of
            // them.
            int iRecordCount = 0;
            int iPrtCount = 0;
            int iPlatCount = 0;
            int iRangeCount = 0;
            // Entries whose Type is in the configuration's ListSysStepLimit, or is below
            // stepValueMax, are skipped and counted nowhere. SetPrtValue leaves out the same
            // listed types unless bAllParam is set, so a list built with bAllParam can hold
            // entries this summary ignores.
            foreach (StepPrtParam item in _listStepPrt)
            {
                if (_sysConfig.sysSet.ListSysStepLimit.Contains(item.Type)
                    || item.Type < SysStepLimit.type.stepValueMax)
                {
                    continue;
                }

                // The bands are tested in ascending order of their upper bounds, so each Type
                // lands in the first band it is below. Example: a Type at or above recordValueMax
                // but below prtValueMax fails the first test and counts as protection. The
                // pCurrRange test is reached only for types not below platValueMax, and any other
                // type past that bound is not counted.
                if (item.Type < SysStepLimit.type.recordValueMax)
                {
                    iRecordCount++;
                }
                else if (item.Type < SysStepLimit.type.prtValueMax)
                {
                    iPrtCount++;
                }
                else if (item.Type < SysStepLimit.type.platValueMax)
                {
                    iPlatCount++;
                }
                else if (item.Type == SysStepLimit.type.pCurrRange)
                {
                    iRangeCount++;
                }
            }

            // Computed once up front; a null TelletiaPrt gives 0, and that segment is then
            // omitted.
            int iTelletiaPrt = GetTelletiaPrtCount();
            // This separator rule is repeated for every later segment: a comma is added only when
            // something was already written, so the string never starts with a comma. Example:
            // with no step values, 2 record entries and 1 If condition, the result is recordCount
            // formatted with 2, a comma, then ifCount formatted with 1.
            if (iRecordCount > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.recordCount, iRecordCount);
            }

            if (iPrtCount > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.prtCount, iPrtCount);
            }

            if (iPlatCount > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.platCount, iPlatCount);
            }

            if (iRangeCount > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.rangeCount, iRangeCount);
            }

            // If, DBC and SMBUS use the raw list counts. Every condition item counts, including a
            // PlcReady item whose rendered text may be empty.
            if (_listIf.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.ifCount, _listIf.Count);
            }

            if (iTelletiaPrt > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.highPrtCount, iTelletiaPrt);
            }

            if (_listDBC.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.dbcCount, _listDBC.Count);
            }

            if (_listSmbusCnd.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(strValue))
                {
                    strValue += ",";
                }
                strValue += string.Format(Resource1.smbusCount, _listSmbusCnd.Count);
            }

            // Empty string when every group was zero; no placeholder text is produced.
            return strValue;
        }

        /// <summary>
        /// Delegates to GetValidItemCount on the block, and a null block counts as zero. It is
        /// internal, so other types in the same assembly can read the count as well.
        /// </summary>
        internal int GetTelletiaPrtCount()
        {
            if (_telletiaPrt == null)
            {
                return 0;
            }
            return _telletiaPrt.GetValidItemCount();
        }

        /// <summary>
        /// Converts a raw stored string to display form with the configured SysUnit, passing this
        /// instance's _currRange and trim set to true, then appends the unit suffix for unitType.
        /// Most Telletia protection lines use this overload, so they all share the same current
        /// range.
        /// </summary>
        private string ToDisplay(string strValue, Unit.type unitType)
        {
            string strInput = _sysConfig.SysUnit.ToDisplayValueStr(strValue,
                    unitType, _currRange, true);
            return strInput + _sysConfig.SysUnit.GetUnitStr(unitType);
        }
        /// <summary>
        /// Formats a stored percentage through TelletiaPrtData.ToDisplayPercent. A percent sign is
        /// added only when the formatted text is not blank, so an empty conversion stays empty
        /// instead of becoming a lone sign.
        /// </summary>
        private string ToPercent(string strValue)
        {
            string str = Steps.TelletiaProtect.TelletiaPrtData.ToDisplayPercent(strValue);
            if (!string.IsNullOrWhiteSpace(str))
            {
                str += "%";
            }
            return str;
        }

        /// <summary>
        /// Renders a voltage section as lower bound, upper bound, time interval, and a comparison
        /// against the threshold, each as display text with a unit suffix. The float members LowF,
        /// UpperF and ValueF are turned into strings and then passed through the string conversion
        /// path.
        /// </summary>
        private string ToDisplay(TelletiaVoltSectionPrt prt)
        {
            string strText = string.Empty;
            strText += Resource.lower + ToDisplay(prt.LowF.ToString(), Unit.type.Volt);
            strText += " " + Resource.upper + ToDisplay(prt.UpperF.ToString(), Unit.type.Volt);
            strText += " " + Resource.timeInterval + ToDisplay(prt.Interval.ToString(), Unit.type.Time);
            // Only GreaterEqual prints the >= sign; every other CompareType value prints <=.
            if (prt.Compare == TelletiaVoltSectionPrt.CompareType.GreaterEqual)
            {
                strText += " >= ";
            }
            else
            {
                strText += " <= ";
            }
            strText += ToDisplay(prt.ValueF.ToString(), Unit.type.Volt);
            return strText;
        }

        /// <summary>
        /// Renders each dictionary entry as label, value and unit with no separators inside an
        /// entry, and joins entries with single spaces. Keys whose unit index is None are dropped.
        /// Unlike the other overloads, it uses the static SystemUnit.ToDisplayValue and
        /// Unit.GetUnit keyed by UnitIndex, so the configured SysUnit and _currRange play no part.
        /// </summary>
        private string ToDisplay(SectionPrt prt)
        {
            string strText = string.Empty;

            // A null section, a null dictionary or an empty one all yield an empty string.
            if (prt != null && prt.DicSectionPrt != null
                && prt.DicSectionPrt.Count > 0)
            {
                List<string> listContent = new List<string>();
                foreach (var item in prt.DicSectionPrt)
                {
                    Unit.UnitIndex unitIndex = SectionPrt.GetUnitIndex(item.Key);
                    if (unitIndex != Unit.UnitIndex.None)
                    {
                        listContent.Add(string.Format("{0}{1}{2}",
                                SectionPrt.GetSectionPrtStr(item.Key),
                                SystemUnit.ToDisplayValue(item.Value, unitIndex),
                                Unit.GetUnit(unitIndex)));
                    }
                }

                // If every key was dropped, string.Join over the empty list gives an empty string.
                strText = string.Join(" ", listContent);
            }

            return strText;
        }

        /// <summary>
        /// Same layout as the voltage section, but it uses the Low, Upper and Value members
        /// converted as current, so the current range affects the printed values.
        /// </summary>
        private string ToDisplay(TelletiaCurrSectionPrt prt)
        {
            string strText = string.Empty;
            strText += Resource.lower + ToDisplay(prt.Low.ToString(), Unit.type.Curr);
            strText += " " + Resource.upper + ToDisplay(prt.Upper.ToString(), Unit.type.Curr);
            strText += " " + Resource.timeInterval + ToDisplay(prt.Interval.ToString(), Unit.type.Time);
            if (prt.Compare == TelletiaCurrSectionPrt.CompareType.GreaterEqual)
            {
                strText += " >= ";
            }
            else
            {
                strText += " <= ";
            }
            strText += ToDisplay(prt.Value.ToString(), Unit.type.Curr);
            return strText;
        }

        /// <summary>
        /// Renders a wave-bias section. Low and Upper are converted with the Cap unit type, while
        /// the absolute value uses the unitType argument, which callers set to Volt or Curr. The
        /// time interval appears only when its stored string is not blank.
        /// </summary>
        private string ToDisplay(TelletiaWaveSectionPrt prt, Unit.type unitType, ErrorCount err, int index)
        {
            string strText = string.Empty;
            strText += Resource.lower + ToDisplay(prt.Low.ToString(), Unit.type.Cap);
            if (!string.IsNullOrWhiteSpace(prt.TimeInterval))
            {
                strText += " " + Resource.timeInterval + ToDisplay(prt.TimeInterval, Unit.type.Time);
            }
            strText += " " + Resource.upper + ToDisplay(prt.Upper.ToString(), Unit.type.Cap);
            strText += " " + Resource.abs + ToDisplay(prt.Value.ToString(), unitType);
            // Chooses where the error count comes from. The err list wins when it is given and
            // index is within err.Count; otherwise the section's own ErrCount is shown when it is
            // zero or more. Example: an err.Count holding two values with index 2 falls back to
            // prt.ErrCount. Callers that pass null, such as the adjacent voltage drops, always use
            // the section's own value.
            if (err != null && index < err.Count.Count())
            {
                strText += " " + Resource.errCount + err.Count[index].ToString();
            }
            else
            {
                // A negative ErrCount suppresses the error-count part completely.
                if (prt.ErrCount >= 0)
                {
                    strText += " " + Resource.errCount + prt.ErrCount.ToString();
                }
            }
            return strText;
        }

        /// <summary>
        /// Appends one text line per configured Telletia protection setting to the caller's list,
        /// section by section: CCChg, CVChg, CCCVChg, CCDChg, Rest, Whole, the pressure lines,
        /// Record, Safe and Lead. A string field counts as set when it is not null or whitespace,
        /// and an object field when it is not null. Most lines are the section label, a space, the
        /// field label, a colon and the converted value. The list is only appended to, never
        /// cleared.
        /// </summary>
        private void GetTelletiaPrtText(List<string> listPrtText)
        {
            // No block means no lines, and the caller's list is left unchanged.
            if (_telletiaPrt == null)
                return;

            // Every CCChg line starts with the CCChg resource label followed by a space.
            TelletiaPrtCCChg ccChg = _telletiaPrt.CCChg;
            string strCCChg = Resource.CCChg;

            // Fields are raw stored strings. ToDisplay converts each with the unit type named at
            // the call, which decides both the scaling and the suffix.
            if (!string.IsNullOrWhiteSpace(ccChg.chg_time))
            {
                listPrtText.Add(strCCChg + " " + Resource.chgTime + ":" + ToDisplay(ccChg.chg_time, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.prtTelletiaVoltH))
            {
                listPrtText.Add(strCCChg + " " + Resource.VoltH + ":" + ToDisplay(ccChg.prtTelletiaVoltH, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.prtTelletiaVoltL))
            {
                listPrtText.Add(strCCChg + " " + Resource.VoltL + ":" + ToDisplay(ccChg.prtTelletiaVoltL, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.SetVoltTime))
            {
                listPrtText.Add(strCCChg + " " + Resource.SetTimeChgVolt + "-" + Resource.chgTime + ":" + ToDisplay(ccChg.SetVoltTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.SetVoltVoltL))
            {
                listPrtText.Add(strCCChg + " " + Resource.SetTimeChgVolt + "-" + Resource.VoltL + ":" + ToDisplay(ccChg.SetVoltVoltL, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.MoreThanSetVoltTime))
            {
                listPrtText.Add(strCCChg + " " + Resource.SetTimeChgVoltMoreThan + "-" + Resource.chgTime + ":" + ToDisplay(ccChg.MoreThanSetVoltTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.MoreThanSetVoltH))
            {
                listPrtText.Add(strCCChg + " " + Resource.SetTimeChgVoltMoreThan + "-" + Resource.VoltH + ":" + ToDisplay(ccChg.MoreThanSetVoltH, Unit.type.Volt));
            }
            // In ALDETOR start mode the same setting uses a different label. The value and its
            // unit stay the same.
            if (!string.IsNullOrWhiteSpace(ccChg.prtCurrAbs))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCCChg + " " + Resource.currBiasPrt + "-" + Resource.currValue + ":" + ToDisplay(ccChg.prtCurrAbs, Unit.type.Curr));
                }
                else
                {
                    listPrtText.Add(strCCChg + " " + Resource.currBiasPrtAbs + ":" + ToDisplay(ccChg.prtCurrAbs, Unit.type.Curr));
                }
            }
            if (!string.IsNullOrWhiteSpace(ccChg.prtCurrPercent))
            {
                // Percentages go through ToPercent rather than the unit converter, so no range
                // scaling applies and the sign is appended directly.
                listPrtText.Add(strCCChg + " " + Resource.currBiasPrtPercent + ":" + this.ToPercent(ccChg.prtCurrPercent));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.prtErrCountValue))
            {
                // The error count value is printed exactly as stored, with no conversion or unit.
                listPrtText.Add(strCCChg + " " + Resource.errCountValue + ":" + ccChg.prtErrCountValue);
            }
            if (!string.IsNullOrWhiteSpace(ccChg.prtErrRange))
            {
                listPrtText.Add(strCCChg + " " + Resource.errRange + ":" + ToDisplay(ccChg.prtErrRange, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(ccChg.prtVoltDrop))
            {
                listPrtText.Add(strCCChg + " " + Resource.voltageDrop + ":" + ToDisplay(ccChg.prtVoltDrop, Unit.type.Volt));
            }
            // List entries are labelled with their zero-based index, so the first prints 0 after
            // the label, while the three fixed slots below print 1, 2 and 3. A null or empty list
            // adds nothing.
            if (ccChg.ListVoltRiseSpeed != null
                && ccChg.ListVoltRiseSpeed.Count > 0)
            {
                int iCount = ccChg.ListVoltRiseSpeed.Count;
                for (int i = 0; i < iCount; ++i)
                {
                    listPrtText.Add(strCCChg + " " + Resource.chgVoltRiseRate + i.ToString() + ":" + this.ToDisplay(ccChg.ListVoltRiseSpeed[i]));
                }
            }
            // The fixed rise-rate slots 1 to 3 print after any list entries, and a null slot is
            // skipped.
            if (ccChg.chgVoltRiseSpeed1 != null)
            {
                listPrtText.Add(strCCChg + " " + Resource.chgVoltRiseRate + "1:" + this.ToDisplay(ccChg.chgVoltRiseSpeed1));
            }
            if (ccChg.chgVoltRiseSpeed2 != null)
            {
                listPrtText.Add(strCCChg + " " + Resource.chgVoltRiseRate + "2:" + this.ToDisplay(ccChg.chgVoltRiseSpeed2));
            }
            if (ccChg.chgVoltRiseSpeed3 != null)
            {
                listPrtText.Add(strCCChg + " " + Resource.chgVoltRiseRate + "3:" + this.ToDisplay(ccChg.chgVoltRiseSpeed3));
            }

            // The three voltage wave slots map to positions 0, 1 and 2 of VoltDropErrCount. Values
            // there take priority over each slot's own ErrCount when present.
            if (ccChg.voltWaveBias1 != null)
            {
                listPrtText.Add(strCCChg + " " + Resource.voltDrop + "(V3)1:" + this.ToDisplay(ccChg.voltWaveBias1,
                        Unit.type.Volt, ccChg.VoltDropErrCount, 0));
            }
            if (ccChg.voltWaveBias2 != null)
            {
                listPrtText.Add(strCCChg + " " + Resource.voltDrop + "(V3)2:" + this.ToDisplay(ccChg.voltWaveBias2,
                        Unit.type.Volt, ccChg.VoltDropErrCount, 1));
            }
            if (ccChg.voltWaveBias3 != null)
            {
                listPrtText.Add(strCCChg + " " + Resource.voltDrop + "(V3)3:" + this.ToDisplay(ccChg.voltWaveBias3,
                        Unit.type.Volt, ccChg.VoltDropErrCount, 2));
            }

            // Adjacent voltage drops are numbered from 1 and pass no error list, so each shows its
            // own ErrCount. The list is read without a null check, so it must exist even when
            // empty.
            for (int i = 0; i < ccChg.ListAdjacentVoltDrop.Count; ++i)
            {
                listPrtText.Add(strCCChg + " " + Resource.AdjVoltDrop + (i + 1).ToString()
                        + ":" + this.ToDisplay(ccChg.ListAdjacentVoltDrop[i], Unit.type.Volt, null, i));
            }
            // The openBed note is appended to the same line whenever OpenNeedleBedWhenVoltChange
            // is non-zero. The flag alone, without a VoltChange value, prints nothing.
            if (!string.IsNullOrWhiteSpace(ccChg.VoltChange))
            {
                string strText = strCCChg + " " + Resource.VoltBiasPrtWholeFloor + ":" + this.ToDisplay(ccChg.VoltChange, Unit.type.Volt);
                if (ccChg.OpenNeedleBedWhenVoltChange != 0)
                {
                    strText += " " + Resource.openBed;
                }
                listPrtText.Add(strText);
            }
            // Same setting, two labels. In ALDETOR start mode the temperature line uses tempRise,
            // otherwise tempWorkRise; the value and unit are identical. The pressure block that
            // follows uses the same split between AirPressureJump and pressWorkRise.
            if (!string.IsNullOrWhiteSpace(ccChg.T4Temp))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCCChg + " " + Resource.tempRise + ":" + this.ToDisplay(ccChg.T4Temp, Unit.type.Temp));
                }
                else
                {
                    listPrtText.Add(strCCChg + " " + Resource.tempWorkRise + ":" + this.ToDisplay(ccChg.T4Temp, Unit.type.Temp));
                }
            }
            if (!string.IsNullOrWhiteSpace(ccChg.P2Press))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCCChg + " " + Resource.AirPressureJump + ":" + this.ToDisplay(ccChg.P2Press, Unit.type.Pa));
                }
                else
                {
                    listPrtText.Add(strCCChg + " " + Resource.pressWorkRise + ":" + this.ToDisplay(ccChg.P2Press, Unit.type.Pa));
                }
            }

            // Only the exact string 1 adds this line. It has no section prefix, so it reads the
            // same as the matching lines from the CV and CCCV sections.
            if (ccChg.PrtCurrSafe == "1")
            {
                listPrtText.Add(Resource.currSafePrtWhenNegative);
            }

            if (!string.IsNullOrWhiteSpace(ccChg.voltJumpValue))
            {
                listPrtText.Add(strCCChg + " " + Resource.voltDropValue + ":" + ToDisplay(ccChg.voltJumpValue, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(ccChg.VoltDip))
            {
                listPrtText.Add(strCCChg + " " + Resource.voltageDrop + "-" + Resource.DipVolt + ":" + ToDisplay(ccChg.VoltDip, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(ccChg.StartCap))
            {
                listPrtText.Add(strCCChg + " " + Resource.voltageDrop + "-" + Resource.StartCap + ":" + ToDisplay(ccChg.StartCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(ccChg.EndCap))
            {
                listPrtText.Add(strCCChg + " " + Resource.voltageDrop + "-" + Resource.endCap + ":" + ToDisplay(ccChg.EndCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(ccChg.voltInspect))
            {
                listPrtText.Add(strCCChg + " " + Resource.voltInspect + ":" + ToDisplay(ccChg.voltInspect, Unit.type.Volt));
            }

            // CV charge section; its lines carry the CVChg label.
            TelletiaPrtCVChg cvChg = _telletiaPrt.CVChg;
            string strCVChg = Resource.CVChg;

            if (!string.IsNullOrWhiteSpace(cvChg.prtVoltAbs))
            {
                listPrtText.Add(strCVChg + " " + Resource.voltBiasPrtAbs + ":" + ToDisplay(cvChg.prtVoltAbs, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(cvChg.prtVoltPercent))
            {
                listPrtText.Add(strCVChg + " " + Resource.voltBiasPrtPercent + ":" + this.ToPercent(cvChg.prtVoltPercent));
            }
            if (!string.IsNullOrWhiteSpace(cvChg.prtCurrRise))
            {
                listPrtText.Add(strCVChg + " " + Resource.currJump + ":" + ToDisplay(cvChg.prtCurrRise, Unit.type.Curr));
            }
            if (!string.IsNullOrWhiteSpace(cvChg.prtCurrRisePer))
            {
                // Unlike the other percentages in this method, prtCurrRisePer goes through the
                // unit converter with Unit.type.Percent instead of ToPercent, so its formatting
                // follows SysUnit.
                listPrtText.Add(strCVChg + " " + Resource.currJumpPer + ":" + ToDisplay(cvChg.prtCurrRisePer, Unit.type.Percent));
            }
            if (cvChg.currWaveBias1 != null)
            {
                listPrtText.Add(strCVChg + " " + Resource.currRise + "1:" + this.ToDisplay(cvChg.currWaveBias1,
                        Unit.type.Curr, cvChg.CurrRiseErrCount, 0));
            }
            if (cvChg.currWaveBias2 != null)
            {
                listPrtText.Add(strCVChg + " " + Resource.currRise + "2:" + this.ToDisplay(cvChg.currWaveBias2,
                        Unit.type.Curr, cvChg.CurrRiseErrCount, 1));
            }
            if (cvChg.currWaveBias3 != null)
            {
                listPrtText.Add(strCVChg + " " + Resource.currRise + "3:" + this.ToDisplay(cvChg.currWaveBias3,
                        Unit.type.Curr, cvChg.CurrRiseErrCount, 2));
            }
            // Current rise speed entries are numbered from 1 and rendered with the current-section
            // overload. The list is read without a null check.
            for (int i = 0; i < cvChg.ListCurrRiseSpeed.Count; i++)
            {
                TelletiaCurrSectionPrt item = cvChg.ListCurrRiseSpeed[i];
                string strText = strCVChg + " " + Resource.currRiseSpeed + (i + 1).ToString() + ":" + ToDisplay(item);
                listPrtText.Add(strText);
            }

            if (!string.IsNullOrWhiteSpace(cvChg.T4Temp))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCVChg + " " + Resource.tempRise + ":" + this.ToDisplay(cvChg.T4Temp, Unit.type.Temp));
                }
                else
                {
                    listPrtText.Add(strCVChg + " " + Resource.tempWorkRise + ":" + this.ToDisplay(cvChg.T4Temp, Unit.type.Temp));
                }
            }
            if (!string.IsNullOrWhiteSpace(cvChg.P2Press))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCVChg + " " + Resource.AirPressureJump + ":" + this.ToDisplay(cvChg.P2Press, Unit.type.Pa));
                }
                else
                {
                    listPrtText.Add(strCVChg + " " + Resource.pressWorkRise + ":" + this.ToDisplay(cvChg.P2Press, Unit.type.Pa));
                }
            }

            // As with CCChg, only the exact string 1 adds the unprefixed negative-current line.
            // When several sections set it, the same line appears more than once.
            if (cvChg.PrtCurrSafe == "1")
            {
                listPrtText.Add(Resource.currSafePrtWhenNegative);
            }

            if (!string.IsNullOrWhiteSpace(cvChg.CurrJump))
            {
                listPrtText.Add(strCVChg + " " + Resource.currJump + "-" + Resource.JumpCurr + ":" + ToDisplay(cvChg.CurrJump, Unit.type.Curr));
            }

            if (!string.IsNullOrWhiteSpace(cvChg.CurrJumpStartCap))
            {
                listPrtText.Add(strCVChg + " " + Resource.currJump + "-" + Resource.StartCap + ":" + ToDisplay(cvChg.CurrJumpStartCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(cvChg.CurrJumpEndCap))
            {
                listPrtText.Add(strCVChg + " " + Resource.currJump + "-" + Resource.endCap + ":" + ToDisplay(cvChg.CurrJumpEndCap, Unit.type.Cap));
            }

            // CCCVChg combines the CC and CV field sets. Voltage bias and current rise come first
            // as in CV, then the time, voltage limit, current bias and voltage drop fields as in
            // CC, with the same ALDETOR label switches.
            TelletiaPrtCCCVChg cccvChg = _telletiaPrt.CCCVChg;
            string strCCCVChg = Resource.CCCVChg;

            if (!string.IsNullOrWhiteSpace(cccvChg.prtVoltAbs))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltBiasPrtAbs + ":" + ToDisplay(cccvChg.prtVoltAbs, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.prtVoltPercent))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltBiasPrtPercent + ":" + this.ToPercent(cccvChg.prtVoltPercent));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.prtCurrRise))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currJump + ":" + ToDisplay(cccvChg.prtCurrRise, Unit.type.Curr));
            }
            if (cccvChg.currWaveBias1 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currRise + "1:" + this.ToDisplay(cccvChg.currWaveBias1,
                        Unit.type.Curr, cccvChg.CurrRiseErrCount, 0));
            }
            if (cccvChg.currWaveBias2 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currRise + "2:" + this.ToDisplay(cccvChg.currWaveBias2,
                        Unit.type.Curr, cccvChg.CurrRiseErrCount, 1));
            }
            if (cccvChg.currWaveBias3 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currRise + "3:" + this.ToDisplay(cccvChg.currWaveBias3,
                        Unit.type.Curr, cccvChg.CurrRiseErrCount, 2));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.T4Temp))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCCCVChg + " " + Resource.tempRise + ":" + this.ToDisplay(cccvChg.T4Temp, Unit.type.Temp));
                }
                else
                {
                    listPrtText.Add(strCCCVChg + " " + Resource.tempWorkRise + ":" + this.ToDisplay(cccvChg.T4Temp, Unit.type.Temp));
                }
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.P2Press))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCCCVChg + " " + Resource.AirPressureJump + ":" + this.ToDisplay(cccvChg.P2Press, Unit.type.Pa));
                }
                else
                {
                    listPrtText.Add(strCCCVChg + " " + Resource.pressWorkRise + ":" + this.ToDisplay(cccvChg.P2Press, Unit.type.Pa));
                }
            }

            // From here the CCCV lines repeat the CC time and voltage-limit fields under the
            // CCCVChg label.
            if (!string.IsNullOrWhiteSpace(cccvChg.chg_time))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.chgTime + ":" + ToDisplay(cccvChg.chg_time, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.prtTelletiaVoltH))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.VoltH + ":" + ToDisplay(cccvChg.prtTelletiaVoltH, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.prtTelletiaVoltL))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.VoltL + ":" + ToDisplay(cccvChg.prtTelletiaVoltL, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.SetVoltTime))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.SetTimeChgVolt + "-" + Resource.chgTime + ":" + ToDisplay(cccvChg.SetVoltTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.SetVoltVoltL))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.SetTimeChgVolt + "-" + Resource.VoltL + ":" + ToDisplay(cccvChg.SetVoltVoltL, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.MoreThanSetVoltTime))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.SetTimeChgVoltMoreThan + "-" + Resource.chgTime + ":" + ToDisplay(cccvChg.MoreThanSetVoltTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.MoreThanSetVoltH))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.SetTimeChgVoltMoreThan + "-" + Resource.VoltH + ":" + ToDisplay(cccvChg.MoreThanSetVoltH, Unit.type.Volt));
            }
            // In ALDETOR mode the current bias line is labelled currBiasPrt-currValue; otherwise
            // it uses currBiasPrtAbs. The converted value is the same in both cases.
            if (!string.IsNullOrWhiteSpace(cccvChg.prtCurrAbs))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strCCCVChg + " " + Resource.currBiasPrt + "-" + Resource.currValue + ":" + ToDisplay(cccvChg.prtCurrAbs, Unit.type.Curr));
                }
                else
                {
                    listPrtText.Add(strCCCVChg + " " + Resource.currBiasPrtAbs + ":" + ToDisplay(cccvChg.prtCurrAbs, Unit.type.Curr));
                }
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.prtCurrPercent))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currBiasPrtPercent + ":" + this.ToPercent(cccvChg.prtCurrPercent));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.prtVoltDrop))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltageDrop + ":" + ToDisplay(cccvChg.prtVoltDrop, Unit.type.Volt));
            }
            if (cccvChg.ListVoltRiseSpeed != null
                && cccvChg.ListVoltRiseSpeed.Count > 0)
            {
                int iCount = cccvChg.ListVoltRiseSpeed.Count;
                for (int i = 0; i < iCount; ++i)
                {
                    listPrtText.Add(strCCCVChg + " " + Resource.chgVoltRiseRate + i.ToString() + ":" + this.ToDisplay(cccvChg.ListVoltRiseSpeed[i]));
                }
            }
            if (cccvChg.chgVoltRiseSpeed1 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.chgVoltRiseRate + "1:" + this.ToDisplay(cccvChg.chgVoltRiseSpeed1));
            }
            if (cccvChg.chgVoltRiseSpeed2 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.chgVoltRiseRate + "2:" + this.ToDisplay(cccvChg.chgVoltRiseSpeed2));
            }
            if (cccvChg.chgVoltRiseSpeed3 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.chgVoltRiseRate + "3:" + this.ToDisplay(cccvChg.chgVoltRiseSpeed3));
            }
            if (cccvChg.voltWaveBias1 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltDrop + "(V3)1:" + this.ToDisplay(cccvChg.voltWaveBias1,
                        Unit.type.Volt, cccvChg.VoltDropErrCount, 0));
            }
            if (cccvChg.voltWaveBias2 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltDrop + "(V3)2:" + this.ToDisplay(cccvChg.voltWaveBias2,
                        Unit.type.Volt, cccvChg.VoltDropErrCount, 1));
            }
            if (cccvChg.voltWaveBias3 != null)
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltDrop + "(V3)3:" + this.ToDisplay(cccvChg.voltWaveBias3,
                        Unit.type.Volt, cccvChg.VoltDropErrCount, 2));
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.VoltChange))
            {
                string strText = strCCCVChg + " " + Resource.VoltBiasPrtWholeFloor + ":" + this.ToDisplay(cccvChg.VoltChange, Unit.type.Volt);
                if (cccvChg.OpenNeedleBedWhenVoltChange != 0)
                {
                    strText += " " + Resource.openBed;
                }
                listPrtText.Add(strText);
            }
            if (cccvChg.PrtCurrSafe == "1")
            {
                listPrtText.Add(Resource.currSafePrtWhenNegative);
            }
            if (!string.IsNullOrWhiteSpace(cccvChg.VoltDip))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltageDrop + "-" + Resource.DipVolt + ":" + ToDisplay(cccvChg.VoltDip, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(cccvChg.StartCap))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltageDrop + "-" + Resource.StartCap + ":" + ToDisplay(cccvChg.StartCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(cccvChg.EndCap))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.voltageDrop + "-" + Resource.endCap + ":" + ToDisplay(cccvChg.EndCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(cccvChg.CurrJump))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currJump + "-" + Resource.JumpCurr + ":" + ToDisplay(cccvChg.CurrJump, Unit.type.Curr));
            }

            if (!string.IsNullOrWhiteSpace(cccvChg.CurrJumpStartCap))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currJump + "-" + Resource.StartCap + ":" + ToDisplay(cccvChg.CurrJumpStartCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(cccvChg.CurrJumpEndCap))
            {
                listPrtText.Add(strCCCVChg + " " + Resource.currJump + "-" + Resource.endCap + ":" + ToDisplay(cccvChg.CurrJumpEndCap, Unit.type.Cap));
            }

            // Discharge section, labelled with CCDChg. Its voltage wave slots are reported as
            // voltRise with VoltRiseErrCount, and its descent rates use the same section overload
            // as the charge rise rates.
            TelletiaPrtCCDChg dischg = _telletiaPrt.CCDChg;
            string strDischg = Resource.CCDChg;

            if (!string.IsNullOrWhiteSpace(dischg.prtCurrAbs))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strDischg + " " + Resource.currBiasPrt + "-" + Resource.currValue + ":" + ToDisplay(dischg.prtCurrAbs, Unit.type.Curr));
                }
                else
                {
                    listPrtText.Add(strDischg + " " + Resource.currBiasPrtAbs + ":" + ToDisplay(dischg.prtCurrAbs, Unit.type.Curr));
                }
            }

            if (!string.IsNullOrWhiteSpace(dischg.prtCurrPercent))
            {
                listPrtText.Add(strDischg + " " + Resource.currBiasPrtPercent + ":" + this.ToPercent(dischg.prtCurrPercent));
            }

            if (!string.IsNullOrWhiteSpace(dischg.prtErrCountValue))
            {
                listPrtText.Add(strDischg + " " + Resource.errCountValue + ":" + dischg.prtErrCountValue);
            }

            if (!string.IsNullOrWhiteSpace(dischg.prtErrRange))
            {
                listPrtText.Add(strDischg + " " + Resource.errRange + ":" + ToDisplay(dischg.prtErrRange, Unit.type.Time));
            }
            // prtVoltRise is shown under the voltBiasAbs label and prtVoltL under overDChgPrt. The
            // labels differ from the field names, so search by resource name when matching
            // displayed text.
            if (!string.IsNullOrWhiteSpace(dischg.prtVoltRise))
            {
                listPrtText.Add(strDischg + " " + Resource.voltBiasAbs + ":" + ToDisplay(dischg.prtVoltRise, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(dischg.prtVoltL))
            {
                listPrtText.Add(strDischg + " " + Resource.overDChgPrt + ":" + ToDisplay(dischg.prtVoltL, Unit.type.Volt));
            }
            if (dischg.voltWaveBias1 != null)
            {
                listPrtText.Add(strDischg + " " + Resource.voltRise + "1:" + this.ToDisplay(dischg.voltWaveBias1,
                        Unit.type.Volt, dischg.VoltRiseErrCount, 0));
            }
            if (dischg.voltWaveBias2 != null)
            {
                listPrtText.Add(strDischg + " " + Resource.voltRise + "2:" + this.ToDisplay(dischg.voltWaveBias2,
                        Unit.type.Volt, dischg.VoltRiseErrCount, 1));
            }
            if (dischg.voltWaveBias3 != null)
            {
                listPrtText.Add(strDischg + " " + Resource.voltRise + "3:" + this.ToDisplay(dischg.voltWaveBias3,
                        Unit.type.Volt, dischg.VoltRiseErrCount, 2));
            }
            if (dischg.dchgVoltDescend1 != null)
            {
                listPrtText.Add(strDischg + " " + Resource.dchgVoltDropRate + "1:" + this.ToDisplay(dischg.dchgVoltDescend1));
            }
            if (dischg.dchgVoltDescend2 != null)
            {
                listPrtText.Add(strDischg + " " + Resource.dchgVoltDropRate + "2:" + this.ToDisplay(dischg.dchgVoltDescend2));
            }
            if (dischg.dchgVoltDescend3 != null)
            {
                listPrtText.Add(strDischg + " " + Resource.dchgVoltDropRate + "3:" + this.ToDisplay(dischg.dchgVoltDescend3));
            }
            if (!string.IsNullOrWhiteSpace(dischg.T4Temp))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strDischg + " " + Resource.tempRise + ":" + this.ToDisplay(dischg.T4Temp, Unit.type.Temp));
                }
                else
                {
                    listPrtText.Add(strDischg + " " + Resource.tempWorkRise + ":" + this.ToDisplay(dischg.T4Temp, Unit.type.Temp));
                }
            }
            if (!string.IsNullOrWhiteSpace(dischg.P2Press))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strDischg + " " + Resource.AirPressureJump + ":" + this.ToDisplay(dischg.P2Press, Unit.type.Pa));
                }
                else
                {
                    listPrtText.Add(strDischg + " " + Resource.pressWorkRise + ":" + this.ToDisplay(dischg.P2Press, Unit.type.Pa));
                }
            }

            // Discharge uses the positive-current message where the charge sections use the
            // negative one. As elsewhere, it needs the exact string 1 and has no section prefix.
            if (dischg.PrtCurrSafe == "1")
            {
                listPrtText.Add(Resource.currSafePrtWhenPositive);
            }

            if (!string.IsNullOrWhiteSpace(dischg.voltJumpValue))
            {
                listPrtText.Add(strDischg + " " + Resource.voltDropValue + ":" + ToDisplay(dischg.voltJumpValue, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(dischg.VoltDip))
            {
                listPrtText.Add(strDischg + " " + Resource.voltageDrop + "-" + Resource.DipVolt + ":" + ToDisplay(dischg.VoltDip, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(dischg.StartCap))
            {
                listPrtText.Add(strDischg + " " + Resource.voltageDrop + "-" + Resource.StartCap + ":" + ToDisplay(dischg.StartCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(dischg.EndCap))
            {
                listPrtText.Add(strDischg + " " + Resource.voltageDrop + "-" + Resource.endCap + ":" + ToDisplay(dischg.EndCap, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(dischg.voltInspect))
            {
                listPrtText.Add(strDischg + " " + Resource.voltInspect + ":" + ToDisplay(dischg.voltInspect, Unit.type.Volt));
            }

            // Rest section. Apart from voltJumpValue, T4Temp and P2Press, its labels do not depend
            // on the start mode.
            TelletiaPrtRest rest = _telletiaPrt.Rest;
            string strRest = Resource.Rest;
            if (!string.IsNullOrWhiteSpace(rest.voltInspect))
            {
                listPrtText.Add(strRest + " " + Resource.voltInspect + ":" + ToDisplay(rest.voltInspect, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.voltInspectCnd))
            {
                listPrtText.Add(strRest + " " + Resource.voltInspectCnd + ":" + ToDisplay(rest.voltInspectCnd, Unit.type.Volt));
            }

            // In ALDETOR mode the jump value is labelled VoltWave, otherwise voltDropValue; only
            // the label changes.
            if (!string.IsNullOrWhiteSpace(rest.voltJumpValue))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strRest + " " + Resource.VoltWave + ":" + ToDisplay(rest.voltJumpValue, Unit.type.Volt));
                }
                else
                {
                    listPrtText.Add(strRest + " " + Resource.voltDropValue + ":" + ToDisplay(rest.voltJumpValue, Unit.type.Volt));
                }
            }

            if (!string.IsNullOrWhiteSpace(rest.restCurrH))
            {
                listPrtText.Add(strRest + " " + Resource.currH + ":" + ToDisplay(rest.restCurrH, Unit.type.Curr));
            }

            if (!string.IsNullOrWhiteSpace(rest.restCurrL))
            {
                listPrtText.Add(strRest + " " + Resource.currL + ":" + ToDisplay(rest.restCurrL, Unit.type.Curr));
            }

            if (!string.IsNullOrWhiteSpace(rest.firstRestVoltH))
            {
                listPrtText.Add(strRest + " " + Resource.firstRestVoltH + ":" + ToDisplay(rest.firstRestVoltH, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.firstRestVoltL))
            {
                listPrtText.Add(strRest + " " + Resource.firstRestVoltL + ":" + ToDisplay(rest.firstRestVoltL, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.firstRestVoltHRetest))
            {
                listPrtText.Add(strRest + " " + Resource.firstRetestRestVoltH + ":" + ToDisplay(rest.firstRestVoltHRetest, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.firstRestVoltLRetest))
            {
                listPrtText.Add(strRest + " " + Resource.firstRetestRestVoltL + ":" + ToDisplay(rest.firstRestVoltLRetest, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.prtVoltDrop))
            {
                listPrtText.Add(strRest + " " + Resource.voltageDrop + ":" + ToDisplay(rest.prtVoltDrop, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.RestVoltRise))
            {
                listPrtText.Add(strRest + " " + Resource.voltageRise + ":" + ToDisplay(rest.RestVoltRise, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.RestVoltDrop))
            {
                listPrtText.Add(strRest + " " + Resource.voltageDrop + ":" + ToDisplay(rest.RestVoltDrop, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(rest.RestVoltRiseDropTime))
            {
                listPrtText.Add(strRest + " " + Resource.volJumpDelayPrt + ":" + ToDisplay(rest.RestVoltRiseDropTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(rest.T4Temp))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strRest + " " + Resource.tempRise + ":" + this.ToDisplay(rest.T4Temp, Unit.type.Temp));
                }
                else
                {
                    listPrtText.Add(strRest + " " + Resource.tempWorkRise + ":" + this.ToDisplay(rest.T4Temp, Unit.type.Temp));
                }
            }
            if (!string.IsNullOrWhiteSpace(rest.P2Press))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strRest + " " + Resource.AirPressureJump + ":" + this.ToDisplay(rest.P2Press, Unit.type.Pa));
                }
                else
                {
                    listPrtText.Add(strRest + " " + Resource.pressWorkRise + ":" + this.ToDisplay(rest.P2Press, Unit.type.Pa));
                }
            }
            if (!string.IsNullOrWhiteSpace(rest.delayStep))
            {
                listPrtText.Add(strRest + " " + Resource.delayStep + ":" + ToDisplay(rest.delayStep, Unit.type.Time));
            }

            if (!string.IsNullOrWhiteSpace(rest.delayMainAux))
            {
                listPrtText.Add(strRest + " " + Resource.delayMainAux + ":" + ToDisplay(rest.delayMainAux, Unit.type.Time));
            }

            // Whole section. The pressure and tail-battery lines later in this method also read
            // from this object.
            TelletiaPrtWhole whole = _telletiaPrt.Whole;
            string strWhole = Resource.wholePrt;
            // A boolean flag, so it adds a label with no value.
            if (whole.UsingTempRange)
            {
                listPrtText.Add(strWhole + " " + Resource.useTempRange);
            }
            if (!string.IsNullOrWhiteSpace(whole.delayTime))
            {
                listPrtText.Add(strWhole + " " + Resource.prtDelayTime + ":" + ToDisplay(whole.delayTime, Unit.type.Time));
            }

            if (!string.IsNullOrWhiteSpace(whole.delayStep))
            {
                listPrtText.Add(strWhole + " " + Resource.prtDelayStep + ":" + ToDisplay(whole.delayStep, Unit.type.Time));
            }

            // In ALDETOR mode the voltage limits use ChgPrtVolt and DchgPrtVolt, and the value
            // follows the label directly with no colon. Otherwise VoltH and VoltL are followed by
            // a colon. The current limits below follow the same pattern.
            if (!string.IsNullOrWhiteSpace(whole.prtVoltH))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strWhole + " " + Resource.ChgPrtVolt + ToDisplay(whole.prtVoltH, Unit.type.Volt));
                }
                else
                {
                    listPrtText.Add(strWhole + " " + Resource.VoltH + ":" + ToDisplay(whole.prtVoltH, Unit.type.Volt));
                }
            }

            if (!string.IsNullOrWhiteSpace(whole.prtVoltL))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strWhole + " " + Resource.DchgPrtVolt + ToDisplay(whole.prtVoltL, Unit.type.Volt));
                }
                else
                {
                    listPrtText.Add(strWhole + " " + Resource.VoltL + ":" + ToDisplay(whole.prtVoltL, Unit.type.Volt));
                }
            }

            if (!string.IsNullOrWhiteSpace(whole.voltInspect))
            {
                listPrtText.Add(strWhole + " " + Resource.voltInspectBias + ":" + ToDisplay(whole.voltInspect, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(whole.prtCurrH))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strWhole + " " + Resource.ChgUpperCurrent + ToDisplay(whole.prtCurrH, Unit.type.Curr));
                }
                else
                {
                    listPrtText.Add(strWhole + " " + Resource.currH + ":" + ToDisplay(whole.prtCurrH, Unit.type.Curr));
                }
            }

            if (!string.IsNullOrWhiteSpace(whole.prtCurrL))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strWhole + " " + Resource.DchgPrtCurr + ToDisplay(whole.prtCurrL, Unit.type.Curr));
                }
                else
                {
                    listPrtText.Add(strWhole + " " + Resource.currL + ":" + ToDisplay(whole.prtCurrL, Unit.type.Curr));
                }
            }

            // The capacity multiple is shown raw with a "C" suffix, for example "0.5" becomes
            // "0.5C". The absolute capacity in mAs is used only when the multiple is blank and
            // ALDETOR mode is active. In other modes a value set only in mAs is not shown.
            if (!string.IsNullOrWhiteSpace(whole.capMult))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strWhole + " " + Resource.ChgDChgTotalCap + ":" + whole.capMult + "C");
                }
                else
                {
                    listPrtText.Add(strWhole + " " + Resource.capMult + ":" + whole.capMult + "C");
                }
            }
            else if (!string.IsNullOrWhiteSpace(whole.capMultUnitmAs)
                && SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
            {
                listPrtText.Add(strWhole + " " + Resource.ChgDChgTotalCap + ":" + ToDisplay(whole.capMultUnitmAs, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(whole.poVoltH))
            {
                listPrtText.Add(strWhole + " " + Resource.powerVoltH + ":" + ToDisplay(whole.poVoltH, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(whole.poVoltL))
            {
                listPrtText.Add(strWhole + " " + Resource.powerVoltL + ":" + ToDisplay(whole.poVoltL, Unit.type.Volt));
            }

            // Upper capacity multiple, following the capMult rule above. The multiple is shown
            // with a C suffix if set; otherwise the mAs value is used, and only in ALDETOR mode.
            if (!string.IsNullOrWhiteSpace(whole.capMultH))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strWhole + " " + Resource.ChgPrtCap + ":" + whole.capMultH + "C");
                }
                else
                {
                    listPrtText.Add(strWhole + " " + Resource.endFormationCapH + ":" + whole.capMultH + "C");
                }
            }
            else if (!string.IsNullOrWhiteSpace(whole.capMultUnitmAsH)
                && SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
            {
                listPrtText.Add(strWhole + " " + Resource.ChgPrtCap + ":" + ToDisplay(whole.capMultUnitmAsH, Unit.type.Cap));
            }

            // Lower capacity multiple, with the same rule applied to capMultL and capMultUnitmAsL.
            if (!string.IsNullOrWhiteSpace(whole.capMultL))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strWhole + " " + Resource.DChgPrtCap + ":" + whole.capMultL + "C");
                }
                else
                {
                    listPrtText.Add(strWhole + " " + Resource.endFormationCapL + ":" + whole.capMultL + "C");
                }
            }
            else if (!string.IsNullOrWhiteSpace(whole.capMultUnitmAsL)
                && SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
            {
                listPrtText.Add(strWhole + " " + Resource.DChgPrtCap + ":" + ToDisplay(whole.capMultUnitmAsL, Unit.type.Cap));
            }

            if (!string.IsNullOrWhiteSpace(whole.auxPrtVoltH))
            {
                listPrtText.Add(strWhole + " " + Resource.prtAuxVoltH + ":" + ToDisplay(whole.auxPrtVoltH, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(whole.auxPrtVoltL))
            {
                listPrtText.Add(strWhole + " " + Resource.prtAuxVoltL + ":" + ToDisplay(whole.auxPrtVoltL, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(whole.auxPrtTempH))
            {
                listPrtText.Add(strWhole + " " + Resource.prtAuxTempH + ":" + ToDisplay(whole.auxPrtTempH, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(whole.auxPrtTempL))
            {
                listPrtText.Add(strWhole + " " + Resource.prtAuxTempL + ":" + ToDisplay(whole.auxPrtTempL, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(whole.auxTempRise))
            {
                listPrtText.Add(strWhole + " " + Resource.auxTempRisePrt + ":" + ToDisplay(whole.auxTempRise, Unit.type.Temp));
            }
            // Needs both TailBatteryCount and TailBatteryTimeOut; either one alone prints nothing.
            // The timeout goes through the static SystemUnit.ToDisplayValueStr with UnitIndex.min
            // and a literal range argument of 1000 instead of _currRange. It gets a literal min
            // suffix rather than a SysUnit unit string. The retest pair below uses the same rules.
            if (!string.IsNullOrWhiteSpace(whole.TailBatteryCount) && !string.IsNullOrWhiteSpace(whole.TailBatteryTimeOut))
            {
                listPrtText.Add(strWhole + " " + Resource.TailBattery + ":" + Resource.finishChlCount + ">=" + whole.TailBatteryCount + " " +
                    Resource.waitTimeOutt + ">=" + (Common.SystemUnit.ToDisplayValueStr(whole.TailBatteryTimeOut, Unit.UnitIndex.min, 1000, true) + "min"));
            }
            if (!string.IsNullOrWhiteSpace(whole.TailBatteryCountRetest) && !string.IsNullOrWhiteSpace(whole.TailBatteryTimeOutRetest))
            {
                listPrtText.Add(strWhole + " " + Resource.TailBatteryRetest + ":" + Resource.finishChlCount + ">=" + whole.TailBatteryCountRetest + " " +
                    Resource.waitTimeOutt + ">=" + (Common.SystemUnit.ToDisplayValueStr(whole.TailBatteryTimeOutRetest, Unit.UnitIndex.min, 1000, true) + "min"));
            }

            if (!string.IsNullOrWhiteSpace(whole.recordWhenStop))
            {
                listPrtText.Add(strWhole + " " + Resource.recordWhenStop + ":" + ToDisplay(whole.recordWhenStop, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.RecordIntervalWhenStop))
            {
                listPrtText.Add(strWhole + " " + Resource.recordIntervalWhenStop + ":" + ToDisplay(whole.RecordIntervalWhenStop, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.recordWhenPrt))
            {
                listPrtText.Add(strWhole + " " + Resource.recordWhenPrt + ":" + ToDisplay(whole.recordWhenPrt, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.RecordIntervalWhenPrt))
            {
                listPrtText.Add(strWhole + " " + Resource.recordIntervalWhenPrt + ":" + ToDisplay(whole.RecordIntervalWhenPrt, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.recordWhenPause))
            {
                listPrtText.Add(strWhole + " " + Resource.recordWhenPause + ":" + ToDisplay(whole.recordWhenPause, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.RecordIntervalWhenPause))
            {
                listPrtText.Add(strWhole + " " + Resource.recordIntervalWhenPause + ":" + ToDisplay(whole.RecordIntervalWhenPause, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.recordWhenFinish))
            {
                listPrtText.Add(strWhole + " " + Resource.recordWhenFinish + ":" + ToDisplay(whole.recordWhenFinish, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.RecordIntervalWhenFinish))
            {
                listPrtText.Add(strWhole + " " + Resource.recordIntervalWhenFinish + ":" + ToDisplay(whole.RecordIntervalWhenFinish, Unit.type.Time));
            }
            // Flag stored as a string; only the exact value 1 prints the label.
            if (whole.WholeStopAndPrt == "1")
            {
                listPrtText.Add(strWhole + " " + Resource.wholeStopAndPrt);
            }

            // These three begin-step settings print only their label. The stored value decides
            // whether the line appears but is not itself shown.
            if (!string.IsNullOrWhiteSpace(whole.prtVoltUpperBeginStep))
            {
                listPrtText.Add(strWhole + " " + Resource.voltHBeforeStepRun);
            }
            if (!string.IsNullOrWhiteSpace(whole.prtVoltLowerBeginStep))
            {
                listPrtText.Add(strWhole + " " + Resource.voltLBeforeStepRun);
            }
            if (!string.IsNullOrWhiteSpace(whole.cutoffVoltBeginStep))
            {
                listPrtText.Add(strWhole + " " + Resource.voltCutoffBeforeStepRun);
            }

            // Pressure lines come from the Whole object but use the PressProtection label as their
            // prefix.
            string strPressPrt = Resource.PressProtection;
            if (!string.IsNullOrWhiteSpace(whole.delayPressure))
            {
                listPrtText.Add(strPressPrt + " " + Resource.pressDelay + ":" + ToDisplay(whole.delayPressure, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.pressureContimueTime))
            {
                listPrtText.Add(strPressPrt + " " + Resource.pressContinueDelay + ":" + ToDisplay(whole.pressureContimueTime, Unit.type.Time));
            }

            if (!string.IsNullOrWhiteSpace(whole.pressureLeakageRate))
            {
                // Leakage rate bypasses SysUnit. TelletiaPrtData.TextValue formats it with the
                // argument 0.0001, and the KPa/min suffix is a literal, so the configured pressure
                // unit does not apply.
                listPrtText.Add(strPressPrt + " " + Resource.pressLeakageRate + ":" + TelletiaProtect.TelletiaPrtData.TextValue(whole.pressureLeakageRate, 0.0001) + "KPa/min");
            }

            if (!string.IsNullOrWhiteSpace(whole.pressureLeakageRateTime))
            {
                listPrtText.Add(strPressPrt + " " + Resource.pressLeakageRateTime + ":" + ToDisplay(whole.pressureLeakageRateTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.vacuumValue))
            {
                listPrtText.Add(strPressPrt + " " + Resource.vacuumValuee + ":" + ToDisplay(whole.vacuumValue, Unit.type.Pa));
            }
            if (!string.IsNullOrWhiteSpace(whole.vacuumTime))
            {
                listPrtText.Add(strPressPrt + " " + Resource.vacuumTime + ":" + ToDisplay(whole.vacuumTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(whole.releaseValue))
            {
                listPrtText.Add(strPressPrt + " " + Resource.releaseValue + ":" + ToDisplay(whole.releaseValue, Unit.type.Pa));
            }

            if (!string.IsNullOrWhiteSpace(whole.beginHoldAfterATime))
            {
                listPrtText.Add(strPressPrt + " " + Resource.keepPStartDelayTime + ":" + ToDisplay(whole.beginHoldAfterATime, Unit.type.Time));
            }
            // In ALDETOR mode the pressure limits print as PressureRange with upper or lower;
            // otherwise they print as vacuumH and vacuumL.
            if (!string.IsNullOrWhiteSpace(whole.prtPressureH))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strPressPrt + " " + Resource.PressureRange + "-" + Resource.upper + ":" + ToDisplay(whole.prtPressureH, Unit.type.Pa));
                }
                else
                {
                    listPrtText.Add(strPressPrt + " " + Resource.vacuumH + ":" + ToDisplay(whole.prtPressureH, Unit.type.Pa));
                }
            }
            if (!string.IsNullOrWhiteSpace(whole.prtPressureL))
            {
                if (SystemSet.IsALDETOR(this._sysConfig.sysSet.StartModee))
                {
                    listPrtText.Add(strPressPrt + " " + Resource.PressureRange + "-" + Resource.lower + ":" + ToDisplay(whole.prtPressureL, Unit.type.Pa));
                }
                else
                {
                    listPrtText.Add(strPressPrt + " " + Resource.vacuumL + ":" + ToDisplay(whole.prtPressureL, Unit.type.Pa));
                }
            }

            // Record section: recordTime, recordVolt and recordCurr, then the aux variants, each
            // converted with its matching unit.
            TelletiaPrtWholeRecord record = _telletiaPrt.Record;
            string strRecord = Resource.record;
            if (!string.IsNullOrWhiteSpace(record.recordTime))
            {
                listPrtText.Add(strRecord + " " + Resource.time + ":" + ToDisplay(record.recordTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(record.recordVolt))
            {
                listPrtText.Add(strRecord + " " + Resource.volt + ":" + ToDisplay(record.recordVolt, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(record.recordCurr))
            {
                listPrtText.Add(strRecord + " " + Resource.curr + ":" + ToDisplay(record.recordCurr, Unit.type.Curr));
            }

            if (!string.IsNullOrWhiteSpace(record.auxRecordTime))
            {
                listPrtText.Add(strRecord + " " + Resource.auxTime + ":" + ToDisplay(record.auxRecordTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(record.auxRecordVolt))
            {
                listPrtText.Add(strRecord + " " + Resource.auxVolt + ":" + ToDisplay(record.auxRecordVolt, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(record.auxRecordTemp))
            {
                listPrtText.Add(strRecord + " " + Resource.auxTemp + ":" + ToDisplay(record.auxRecordTemp, Unit.type.Temp));
            }

            // Safe section, labelled safePrt. All of its fields are optional and print only when
            // set.
            string strSpecialPrt = Resource.safePrt;
            TelletiaPrtSafe safe = _telletiaPrt.Safe;
            if (!string.IsNullOrWhiteSpace(safe.prtVoltUpperFree))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.primChlVoltH + ":" + ToDisplay(safe.prtVoltUpperFree, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(safe.prtVoltLowerFree))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.primChlVoltL + ":" + ToDisplay(safe.prtVoltLowerFree, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(safe.auxPrtVoltUpperFree))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.prtAuxVoltH + ":" + ToDisplay(safe.auxPrtVoltUpperFree, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(safe.auxPrtVoltLowerFree))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.prtAuxVoltL + ":" + ToDisplay(safe.auxPrtVoltLowerFree, Unit.type.Volt));
            }

            if (!string.IsNullOrWhiteSpace(safe.auxPrtTempUpperFree))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.prtAuxTempH + ":" + ToDisplay(safe.auxPrtTempUpperFree, Unit.type.Temp));
            }

            if (!string.IsNullOrWhiteSpace(safe.auxPrtTempLowerFree))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.prtAuxTempL + ":" + ToDisplay(safe.auxPrtTempLowerFree, Unit.type.Temp));
            }
            // Both the drop value and the judgment time must be set, and the line shows them
            // together.
            if (!string.IsNullOrWhiteSpace(safe.prtVoltDropValue) && !string.IsNullOrWhiteSpace(safe.PrtVoltDropTime))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.voltDropValuee + " " + Resource.abs + ":"
                    + ToDisplay(safe.prtVoltDropValue, Unit.type.Volt) + " " + Resource.judgmentTime + ":" + ToDisplay(safe.PrtVoltDropTime, Unit.type.Time));
            }
            if (!string.IsNullOrWhiteSpace(safe.FreeVoltRise))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.auxVoltH + ":" + ToDisplay(safe.FreeVoltRise, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(safe.FreeVoltDrop))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.auxVoltL + ":" + ToDisplay(safe.FreeVoltDrop, Unit.type.Volt));
            }
            if (!string.IsNullOrWhiteSpace(safe.FreeTempRise))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.auxTempH + ":" + ToDisplay(safe.FreeTempRise, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(safe.FreeTempDrop))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.auxTempL + ":" + ToDisplay(safe.FreeTempDrop, Unit.type.Temp));
            }
            // TempChangeChlCount is appended as a plain number after the interval, with no unit.
            if (!string.IsNullOrWhiteSpace(safe.TempChangeTime))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.timeInterval + ":" + ToDisplay(safe.TempChangeTime, Unit.type.Time)
                    + " " + Resource.errChlCount + " " + safe.TempChangeChlCount.ToString());
            }
            // Only the interval decides whether this line appears. prtCCDCDVValue is converted and
            // appended even when it is blank.
            if (!string.IsNullOrWhiteSpace(safe.prtCCDCDVInterval))
            {
                string strText = strSpecialPrt + " " + Resource.ccdcdvprt + " " + Resource.timeInterval + ":" + ToDisplay(safe.prtCCDCDVInterval, Unit.type.Time)
                    + " " + Resource.voltOffset + ":" + ToDisplay(safe.prtCCDCDVValue, Unit.type.Volt);
                listPrtText.Add(strText);
            }
            #region PRT标签
            // Each tag object that is not null adds one line made of the tag name and that
            // object's ToolTip text. The order of these checks is the display order.
            if (safe.V1 != null)
            {
                listPrtText.Add(strSpecialPrt + " V1:" + safe.V1.ToolTip());
            }

            if (safe.V2 != null)
            {
                listPrtText.Add(strSpecialPrt + " V2:" + safe.V2.ToolTip());
            }

            // The V3_1 member is printed under the tag V3.
            if (safe.V3_1 != null)
            {
                listPrtText.Add(strSpecialPrt + " V3:" + safe.V3_1.ToolTip());
            }

            if (safe.V4 != null)
            {
                listPrtText.Add(strSpecialPrt + " V4:" + safe.V4.ToolTip());
            }

            if (safe.V5 != null)
            {
                listPrtText.Add(strSpecialPrt + " V5:" + safe.V5.ToolTip());
            }

            if (safe.V6 != null)
            {
                listPrtText.Add(strSpecialPrt + " V6:" + safe.V6.ToolTip());
            }

            if (safe.V7 != null)
            {
                listPrtText.Add(strSpecialPrt + " V7:" + safe.V7.ToolTip());
            }

            if (safe.V8 != null)
            {
                listPrtText.Add(strSpecialPrt + " V8:" + safe.V8.ToolTip());
            }

            if (safe.V9 != null)
            {
                listPrtText.Add(strSpecialPrt + " V9:" + safe.V9.ToolTip());
            }

            if (safe.V10 != null)
            {
                listPrtText.Add(strSpecialPrt + " V10:" + safe.V10.ToolTip());
            }
            if (safe.I1 != null)
            {
                listPrtText.Add(strSpecialPrt + " I1:" + safe.I1.ToolTip());
            }
            if (safe.T1 != null)
            {
                listPrtText.Add(strSpecialPrt + " T1:" + safe.T1.ToolTip());
            }

            if (safe.T2 != null)
            {
                listPrtText.Add(strSpecialPrt + " T2:" + safe.T2.ToolTip());
            }

            if (safe.T3 != null)
            {
                listPrtText.Add(strSpecialPrt + " T3:" + safe.T3.ToolTip());
            }

            if (safe.T4 != null)
            {
                listPrtText.Add(strSpecialPrt + " T4:" + safe.T4.ToolTip());
            }

            if (safe.P1 != null)
            {
                listPrtText.Add(strSpecialPrt + " P1:" + safe.P1.ToolTip());
            }

            if (safe.P2 != null)
            {
                listPrtText.Add(strSpecialPrt + " P2:" + safe.P2.ToolTip());
            }
            #region 自定义全极耳
            // Tag groups print in the order FTL, FTR, FTU, FTD, then FP and S1. Each group is
            // numbered 1 to 5, except the single S1.
            if (safe.FTL1 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTL1:" + safe.FTL1.ToolTip());
            }

            if (safe.FTL2 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTL2:" + safe.FTL2.ToolTip());
            }

            if (safe.FTL3 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTL3:" + safe.FTL3.ToolTip());
            }

            if (safe.FTL4 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTL4:" + safe.FTL4.ToolTip());
            }

            if (safe.FTL5 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTL5:" + safe.FTL5.ToolTip());
            }

            if (safe.FTR1 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTR1:" + safe.FTR1.ToolTip());
            }

            if (safe.FTR2 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTR2:" + safe.FTR2.ToolTip());
            }

            if (safe.FTR3 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTR3:" + safe.FTR3.ToolTip());
            }

            if (safe.FTR4 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTR4:" + safe.FTR4.ToolTip());
            }

            if (safe.FTR5 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTR5:" + safe.FTR5.ToolTip());
            }

            if (safe.FTU1 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTU1:" + safe.FTU1.ToolTip());
            }

            if (safe.FTU2 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTU2:" + safe.FTU2.ToolTip());
            }

            if (safe.FTU3 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTU3:" + safe.FTU3.ToolTip());
            }

            if (safe.FTU4 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTU4:" + safe.FTU4.ToolTip());
            }

            if (safe.FTU5 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTU5:" + safe.FTU5.ToolTip());
            }

            if (safe.FTD1 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTD1:" + safe.FTD1.ToolTip());
            }

            if (safe.FTD2 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTD2:" + safe.FTD2.ToolTip());
            }

            if (safe.FTD3 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTD3:" + safe.FTD3.ToolTip());
            }

            if (safe.FTD4 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTD4:" + safe.FTD4.ToolTip());
            }

            if (safe.FTD5 != null)
            {
                listPrtText.Add(strSpecialPrt + " FTD5:" + safe.FTD5.ToolTip());
            }

            if (safe.FP1 != null)
            {
                listPrtText.Add(strSpecialPrt + " FP1:" + safe.FP1.ToolTip());
            }

            if (safe.FP2 != null)
            {
                listPrtText.Add(strSpecialPrt + " FP2:" + safe.FP2.ToolTip());
            }

            if (safe.FP3 != null)
            {
                listPrtText.Add(strSpecialPrt + " FP3:" + safe.FP3.ToolTip());
            }
            if (safe.FP4 != null)
            {
                listPrtText.Add(strSpecialPrt + " FP4:" + safe.FP4.ToolTip());
            }
            if (safe.FP5 != null)
            {
                listPrtText.Add(strSpecialPrt + " FP5:" + safe.FP5.ToolTip());
            }
            if (safe.S1 != null)
            {
                listPrtText.Add(strSpecialPrt + " S1:" + safe.S1.ToolTip());
            }
            #endregion

            // The fireTempH and fireTempL limits are suffixed TP1, and the fireTempH2 and
            // fireTempL2 limits are suffixed TP2.
            if (!string.IsNullOrWhiteSpace(safe.fireTempH))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.tempH + "(TP1):" + ToDisplay(safe.fireTempH, Unit.type.Temp));
            }

            if (!string.IsNullOrWhiteSpace(safe.fireTempL))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.tempL + "(TP1):" + ToDisplay(safe.fireTempL, Unit.type.Temp));
            }

            if (!string.IsNullOrWhiteSpace(safe.fireTempH2))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.tempH + "(TP2):" + ToDisplay(safe.fireTempH2, Unit.type.Temp));
            }

            if (!string.IsNullOrWhiteSpace(safe.fireTempL2))
            {
                listPrtText.Add(strSpecialPrt + " " + Resource.tempL + "(TP2):" + ToDisplay(safe.fireTempL2, Unit.type.Temp));
            }
            // TempHF goes through the static SystemUnit.ToDisplayValue with UnitIndex.DegC and is
            // printed without a unit string. ErrorCount and SmokeCount are printed raw.
            if (safe.SecondPrtAuxTempH != null)
            {
                string strText = strSpecialPrt + " " + Resource.auto1230 + " " + Resource.auxTempH + ":" + SystemUnit.ToDisplayValue(safe.SecondPrtAuxTempH.TempHF, Unit.UnitIndex.DegC).ToString() + " "
                    + Resource.errCount + ":" + safe.SecondPrtAuxTempH.ErrorCount.ToString() + " " + Resource.smokeCount + ":" + safe.SecondPrtAuxTempH.SmokeCount.ToString();
                listPrtText.Add(strText);
            }

            // Lead section: three numbered pairs of upper and lower temperature limits, where each
            // half of a pair prints only when set.
            TelletiaPrtLead lead = _telletiaPrt.Lead;
            string strLead = Resource.lugTemp;
            if (!string.IsNullOrWhiteSpace(lead.prtLeadTempH1))
            {
                listPrtText.Add(strLead + " " + Resource.tempH + "1:" + ToDisplay(lead.prtLeadTempH1, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(lead.prtLeadTempL1))
            {
                listPrtText.Add(strLead + " " + Resource.tempL + "1:" + ToDisplay(lead.prtLeadTempL1, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(lead.prtLeadTempH2))
            {
                listPrtText.Add(strLead + " " + Resource.tempH + "2:" + ToDisplay(lead.prtLeadTempH2, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(lead.prtLeadTempL2))
            {
                listPrtText.Add(strLead + " " + Resource.tempL + "2:" + ToDisplay(lead.prtLeadTempL2, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(lead.prtLeadTempH3))
            {
                listPrtText.Add(strLead + " " + Resource.tempH + "3:" + ToDisplay(lead.prtLeadTempH3, Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(lead.prtLeadTempL3))
            {
                listPrtText.Add(strLead + " " + Resource.tempL + "3:" + ToDisplay(lead.prtLeadTempL3, Unit.type.Temp));
            }
            #endregion
        }

        public string Text()
        {
            List<string> listContent = this.GetAllParamStr();
            string strText = string.Empty;
            for (int i = 0; i < listContent.Count; ++i)
            {
                // Index 30 is the 31st line. Reaching it means more lines exist, so the dots stand
                // in for the rest and the loop stops.
                if (i >= 30)
                {
                    strText += "...";
                    break;
                }

                strText += listContent[i] + "\n";
            }

            return strText;
        }

        #region 获取参数

        /// <summary>
        /// Builds every display line in a fixed order: step values, protection entries, If
        /// conditions, DBC conditions, SMBUS conditions, the optional SplitCCCV line, and finally
        /// the Telletia protection lines. Most lines are a label from SysStepLimit.Text or a
        /// resource, a tab, then the value and unit. List values are mostly printed as stored; the
        /// Telletia lines, the CycleIR sections and the generic If values are converted here.
        /// </summary>
        public List<string> GetAllParamStr()
        {
            // Taken once and used for unit suffixes and for the value conversions below.
            SystemUnit sysUnit = _sysConfig.SysUnit;
            List<string> listParam = new List<string>();
            // Each step value type picks its own format. weight, sohStep and switchJump get
            // literal Kg, % and ms suffixes. prtInvalid, dataInvalid and calcuCapAndIR show
            // Value2, and object-valued types call that object's own text. Everything else shows
            // Value with the unit from SysStepLimit.UnitType.
            foreach (StepValueParam item in _listStepValue)
            {
                if (item.Type == SysStepLimit.type.weight)
                {
                    listParam.Add(string.Format("{0}:\t{1}Kg", SysStepLimit.Text(item.Type), item.Value));
                }
                else if (item.Type == SysStepLimit.type.sohStep)
                {
                    listParam.Add(string.Format("{0}:\t{1}%", SysStepLimit.Text(item.Type), item.Value));
                }
                else if (item.Type == SysStepLimit.type.switchJump)
                {
                    listParam.Add(string.Format("{0}:\t{1}ms", SysStepLimit.Text(item.Type), item.Value));
                }
                else if (item.Type == SysStepLimit.type.prtInvalid
                    || item.Type == SysStepLimit.type.dataInvalid
                    || item.Type == SysStepLimit.type.calcuCapAndIR)
                {
                    // These three types keep their setting in Value2, and ToString is called on it
                    // directly, so Value2 must not be null for them.
                    listParam.Add(string.Format("{0}:\t{1}", SysStepLimit.Text(item.Type), item.Value2.ToString()));
                }
                else if (item.Type == SysStepLimit.type.WaterCooler)
                {
                    // Value2 is cast with as and used without a null check, so for WaterCooler,
                    // Environment and the Bms types the stored object must be of the matching
                    // type. CutoffAbsTime, dVdtInvalid and CapEngData below check for null and
                    // skip the line instead.
                    var value = item.Value2 as WaterCoolerParam;
                    listParam.Add(string.Format(
                        "{0}:\t{1}", SysStepLimit.Text(item.Type), value.Text()));
                }
                else if (item.Type == SysStepLimit.type.Environment)
                {
                    var value = item.Value2 as EnvironmentParam;
                    listParam.Add(string.Format(
                        "{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                }
                else if (item.Type == SysStepLimit.type.BmsLimit)
                {
                    var value = item.Value2 as BmsLimitParam;
                    listParam.Add(string.Format(
                        "{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                }
                else if (item.Type == SysStepLimit.type.BmsChgDchgLimit)
                {
                    var value = item.Value2 as BmsChgDchgLimitParam;
                    listParam.Add(string.Format(
                        "{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                }
                else if (item.Type == SysStepLimit.type.BmsPrtSet)
                {
                    var value = item.Value2 as BmsPrtSetValue;
                    listParam.Add(string.Format(
                        "{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                }
                else if (item.Type == SysStepLimit.type.BmsCommTimeSet)
                {
                    var value = item.Value2 as BmsCommTimeParam;
                    listParam.Add(string.Format(
                        "{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                }
                else if (item.Type == SysStepLimit.type.CutoffAbsTime)
                {
                    var value = item.Value2 as CutoffAbsTimeParam;
                    if (value != null)
                    {
                        listParam.Add(string.Format(
                            "{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                    }
                }
                else if (item.Type == SysStepLimit.type.dVdtInvalid)
                {
                    var value = item.Value2 as dVdtParam;
                    if (value != null)
                    {
                        listParam.Add(string.Format(
                            "{0}:\t{1}", SysStepLimit.Text(item.Type), value.Text()));
                    }
                }
                else if (item.Type == SysStepLimit.type.CapEngData)
                {
                    var value = item.Value2 as CapEngStart;
                    if (value != null)
                    {
                        listParam.Add(string.Format(
                            "{0}:\t{1}", SysStepLimit.Text(item.Type), value.Text()));
                    }
                }
                else if (item.Type == SysStepLimit.type.CapEngDot)
                {
                    listParam.Add(string.Format("{0}:\t{1}%", SysStepLimit.Text(item.Type), item.Value));
                }
                else
                {
                    // Fallback for all other types. Value is printed as stored, and only the unit
                    // suffix comes from SysUnit.
                    listParam.Add(string.Format("{0}:\t{1}{2}", SysStepLimit.Text(item.Type), item.Value,
                            sysUnit.GetUnitStr(SysStepLimit.UnitType(item.Type))));
                }
            }

            // Protection entries. The slots read per type match what SetPrtValue fills: strings in
            // Value1 and Value2, objects in Value3.
            foreach (StepPrtParam item in _listStepPrt)
            {
                // tapingBat carries a time in Value1 and a voltage in Value2, each followed by its
                // SysUnit suffix.
                if (item.Type == SysStepLimit.type.tapingBat)
                {
                    listParam.Add(string.Format("{0}:\t{1}{2}{3} {4}{5}{6}",
                            SysStepLimit.Text(item.Type), Resource.testTime, item.Value1, sysUnit.GetUnitStr(Unit.type.Time),
                            Resource.voltValue, item.Value2, sysUnit.GetUnitStr(Unit.type.Volt)));
                }
                else if (item.Type == SysStepLimit.type.Record1
                    || item.Type == SysStepLimit.type.Record2
                    || item.Type == SysStepLimit.type.Record3)
                {
                    // Record1 to Record3 hold a RecordStep in Value3; any other object, or null,
                    // prints nothing.
                    RecordStep value = item.Value3 as RecordStep;
                    if (value != null)
                    {
                        listParam.Add(string.Format("{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                    }
                }
                else if (item.Type == SysStepLimit.type.BoxTemp)
                {
                    TempFlow value = item.Value3 as TempFlow;
                    if (value != null)
                    {
                        // TempFlow text can span several lines. Each newline is given two tabs so
                        // that continuation lines line up under the value column after the label's
                        // tab.
                        listParam.Add(string.Format("{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString().Replace("\n", "\n\t\t")));
                    }
                }
                else if (item.Type == SysStepLimit.type.PressRate)
                {
                    RateParam value = item.Value3 as RateParam;
                    if (value != null)
                    {
                        listParam.Add(string.Format("{0}:\t{1}", SysStepLimit.Text(item.Type), value.ToString()));
                    }
                }
                else if (item.Type == SysStepLimit.type.VoltIntervalDiff)
                {
                    VoltIntervalDiffParam value = item.Value3 as VoltIntervalDiffParam;
                    if (value != null)
                    {
                        listParam.Add(string.Format("{0}:\t{1}", SysStepLimit.Text(item.Type), value.Text()));
                    }
                }
                else if (item.Type == SysStepLimit.type.CycleIRPrt)
                {
                    // Builds one condition line from up to four clauses, each in parentheses and
                    // joined with &, followed by goto and the protect label. Example: with
                    // DiffVolt 0.1 and CycleIRValue set, the text is the auxDiffVolt clause, then
                    // &, then the cycleIRValue clause. The line is added only when at least one
                    // clause exists; the current-section lines after it are added regardless.
                    CycleIRParam value = item.Value3 as CycleIRParam;
                    if (value != null)
                    {
                        string strText = string.Empty;
                        if (!string.IsNullOrWhiteSpace(value.DiffVolt))
                        {
                            strText += string.Format("({0}<{1}{2})",
                                    Resource.auxDiffVolt, value.DiffVolt, sysUnit.GetUnitStr(Unit.type.Volt));
                        }

                        if (!string.IsNullOrWhiteSpace(value.MainAuxDiffVolt))
                        {
                            if (!string.IsNullOrWhiteSpace(strText))
                            {
                                strText += " & ";
                            }
                            strText += string.Format("({0}>{1}{2})",
                                    Resource.mainAuxDiffVolt, value.MainAuxDiffVolt, sysUnit.GetUnitStr(Unit.type.Volt));
                        }

                        if (!string.IsNullOrWhiteSpace(value.DiffCurr))
                        {
                            if (!string.IsNullOrWhiteSpace(strText))
                            {
                                strText += " & ";
                            }
                            strText += string.Format("({0}<{1}{2})",
                                    Resource.diffCurr, value.DiffCurr, sysUnit.GetUnitStr(Unit.type.Curr));
                        }

                        // CycleIRValue is tested for null only. SetValue returns null for blank
                        // input, so entries built by SetPrtValue never reach this point with an
                        // empty string.
                        if (value.CycleIRValue != null)
                        {
                            if (!string.IsNullOrWhiteSpace(strText))
                            {
                                strText += " & ";
                            }
                            strText += string.Format("({0}>{1}{2})",
                                    Resource.cycleIRValue, value.CycleIRValue, sysUnit.GetUnitStr(Unit.type.IR));
                        }

                        if (!string.IsNullOrWhiteSpace(strText))
                        {
                            listParam.Add(string.Format("{0}:\t {1} goto {2}", SysStepLimit.Text(item.Type), strText, Resource.protect));
                        }

                        // Adds one extra line per current section, with CurrL, CurrH and IR
                        // converted by SysUnit.ToDisplayValue. These lines carry no type label.
                        if (value.CurrSection != null)
                        {
                            foreach (var section in value.CurrSection.ListSections)
                            {
                                listParam.Add(string.Format("{0}={1}{2} {3}={4}{5} {6}={7}{8}",
                                        Resource.currL, sysUnit.ToDisplayValue(section.CurrL, Unit.type.Curr), sysUnit.GetUnitStr(Unit.type.Curr),
                                        Resource.currH, sysUnit.ToDisplayValue(section.CurrH, Unit.type.Curr), sysUnit.GetUnitStr(Unit.type.Curr),
                                        Resource.cycleIRValue, sysUnit.ToDisplayValue(section.IR, Unit.type.IR), sysUnit.GetUnitStr(Unit.type.IR)));
                            }
                        }
                    }
                }
                else if (item.Type == SysStepLimit.type.DtInvalid)
                {
                    listParam.Add(string.Format("{0}:\t{1}{2}{3} {4}{5}{6}",
                        SysStepLimit.Text(item.Type), Resource.diffTemp, item.Value1, sysUnit.GetUnitStr(Unit.type.Temp),
                        Resource.timeInterval, item.Value2, sysUnit.GetUnitStr(Unit.type.Time)));
                }
                else if (item.Type == SysStepLimit.type.SwitchAuxE)
                {
                    // Only a fixed label is printed; the stored Value1 is not shown.
                    listParam.Add(Resource.SwitchAuxElectrode);
                }
                else if (item.Type == SysStepLimit.type.ChgDchgStartVoltRate)
                {
                    // The voltage in Value2 is appended only when it is set.
                    string strText = string.Format("{0}:\t{1}{2}",
                        SysStepLimit.Text(item.Type), item.Value1, sysUnit.GetUnitStr(SysStepLimit.UnitType(item.Type)));
                    if (!string.IsNullOrWhiteSpace(item.Value2))
                    {
                        strText += " " + item.Value2 + sysUnit.GetUnitStr(Unit.type.Volt);
                    }
                    listParam.Add(strText);
                }
                else if (item.Type == SysStepLimit.type.CycleCapTemp
                    || item.Type == SysStepLimit.type.CapCountEnable)
                {
                    // Value3.ToString is called directly. SetPrtValue adds these types only when
                    // Value3 is not null, because Value1 stays empty for them.
                    string strText = string.Format("{0}:\t{1}",
                        SysStepLimit.Text(item.Type), item.Value3.ToString());
                    listParam.Add(strText);
                }
                else if (item.Type == SysStepLimit.type.Remark)
                {
                    // Remark text is printed raw, without a unit.
                    string strText = string.Format("{0}:\t{1}",
                        SysStepLimit.Text(item.Type), item.Value1);
                    listParam.Add(strText);
                }
                else
                {
                    listParam.Add(string.Format("{0}:\t{1}{2}", SysStepLimit.Text(item.Type), item.Value1,
                            sysUnit.GetUnitStr(SysStepLimit.UnitType(item.Type))));
                }
            }

            // Each If item becomes exactly one list entry, even when its text is empty. For
            // jump-style conditions, a line starts with the If label unless the previous item's
            // JumpLine is ifSkip, in which case six spaces are used so chained conditions read as
            // one block. A line whose own JumpLine is ifSkip omits the goto word.
            for (int i = 0; i < _listIf.Count; ++i)
            {
                string strText = string.Empty;
                ConditionStep item = _listIf[i];
                // Assignment to a global variable: the set label, the target key from
                // GlobleVarUserID, a colon, then the source. The source is the key for
                // ISGlobleVarID when GlobleType is Groble, otherwise ExpressionName with the
                // expression in parentheses. A function other than None wraps the source, named by
                // FuncParam when present or by ConditionStep.Text otherwise.
                if (item.ConditionType == ConditionStep.type.compSetGlobal)
                {
                    strText += Resource.set;
                    if (item.GlobleType == ConditionStep.SetType.Groble)
                    {
                        string strVarName = Expression.Key(item.ISGlobleVarID);
                        if (item.Function == ConditionStep.FuncType.None)
                        {
                            strText += Expression.Key(item.GlobleVarUserID) + ": " + strVarName;
                        }
                        else
                        {
                            if (item.FuncParam != null)
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", item.FuncParam.ToString(), strVarName);
                            }
                            else
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", ConditionStep.Text(item.Function), strVarName);
                            }
                        }
                    }
                    else
                    {
                        string strExVar = item.ExpressionName + "(" + item.Expression + ")";
                        if (item.Function == ConditionStep.FuncType.None)
                        {
                            strText += Expression.Key(item.GlobleVarUserID) + ": " + strExVar;
                        }
                        else
                        {
                            if (item.FuncParam != null)
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", item.FuncParam.ToString(), strExVar);
                            }
                            else
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", ConditionStep.Text(item.Function), strExVar);
                            }
                        }
                    }
                }
                else if (item.ConditionType == ConditionStep.type.compSetThrow)
                {
                    // Uses the same source and function rules as compSetGlobal, under the
                    // SetThrowParam label.
                    strText += Resource.SetThrowParam;
                    string strTrowIndex = string.Format("{0}{1}", item.VarType, item.VarNumber);
                    // When VarType is not a space, VarType and VarNumber are added, and a newline
                    // moves the assignment onto a second line inside the same list entry.
                    if (item.VarType != ' ')
                    {
                        strText += " " + strTrowIndex + "\n";
                    }

                    if (item.GlobleType == ConditionStep.SetType.Groble)
                    {
                        string strVarName = Expression.Key(item.ISGlobleVarID);
                        if (item.Function == ConditionStep.FuncType.None)
                        {
                            strText += Expression.Key(item.GlobleVarUserID) + ": " + strVarName;
                        }
                        else
                        {
                            if (item.FuncParam != null)
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", item.FuncParam.ToString(), strVarName);
                            }
                            else
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", ConditionStep.Text(item.Function), strVarName);
                            }
                        }
                    }
                    else
                    {
                        string strExVar = item.ExpressionName + "(" + item.Expression + ")";
                        if (item.Function == ConditionStep.FuncType.None)
                        {
                            strText += Expression.Key(item.GlobleVarUserID) + ": " + strExVar;
                        }
                        else
                        {
                            if (item.FuncParam != null)
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", item.FuncParam.ToString(), strExVar);
                            }
                            else
                            {
                                strText += Expression.Key(item.GlobleVarUserID) + ": " + string.Format("{0}({1})", ConditionStep.Text(item.Function), strExVar);
                            }
                        }
                    }
                }
                else if (item.ConditionType == ConditionStep.type.WaterCooler_Condition)
                {
                    // Prints the label plus the object's own text, or just the label when the
                    // object is null. The Environment, BmsSendSignal, VoltRate, TempRate and
                    // expRate branches follow the same pattern.
                    strText += Resource.WaterParam;
                    if (item.WaterParamm != null)
                    {
                        strText += " " + item.WaterParamm.ToString();
                    }
                }
                else if (item.ConditionType == ConditionStep.type.Environment_Condition)
                {
                    strText += Resource.environmentParam;
                    if (item.Environment != null)
                    {
                        strText += " " + item.Environment.ToString(sysUnit);
                    }
                }
                else if (item.ConditionType == ConditionStep.type.BmsSendSignal)
                {
                    strText += Resource.BmsSendSignal;
                    if (item.BmsSendSignal != null)
                    {
                        strText += " " + item.BmsSendSignal.ToString();
                    }
                }
                else if (item.ConditionType == ConditionStep.type.VoltRate_Condition)
                {
                    strText += Resource.VoltRate;
                    if (item.VoltRate != null)
                    {
                        strText += " " + item.VoltRate.ToString();
                    }
                }
                else if (item.ConditionType == ConditionStep.type.TempRate_Condition)
                {
                    strText += Resource.TempRate;
                    if (item.TempRate != null)
                    {
                        strText += " " + item.TempRate.ToString();
                    }
                }
                else if (item.ConditionType == ConditionStep.type.AdapterParamSet)
                {
                    // The goto word is dropped when this item's JumpLine is ifSkip.
                    string strGoto = "goto ";
                    if (item.JumpLine == ConditionStep.jumpType.ifSkip)
                    {
                        strGoto = "";
                    }

                    // The first item always gets the label. Later items are indented only when the
                    // item before them was ifSkip.
                    if (i == 0 || _listIf[i - 1].JumpLine != ConditionStep.jumpType.ifSkip)
                    {
                        strText += Resource.If;
                    }
                    else
                    {
                        strText += "      ";
                    }
                    string strConditionName = ConditionStep.Text(item.ConditionType);
                    if (item.AdapterCnd != null)
                    {
                        strConditionName += " " + item.AdapterCnd.ToString(false);
                    }
                    string strJumpType = StepOtherView.GetJumpType(item.JumpLine);

                    // 去掉末尾的零；
                    string value = item.Value.ToString();
                    // Example: 1.500 becomes 1.5 and 2.0 becomes 2, while 10 has no dot and keeps
                    // its zero. Trimming the dot after the zeros avoids a dangling point.
                    if (value.Contains("."))
                    {
                        value = value.TrimEnd('0').TrimEnd('.');
                    }

                    strText += string.Format(" {0}{1}{2} {3} {4}", 
                            strConditionName, CompareBase.Text(item.CompareType), value, strGoto, strJumpType);
                }
                else if (item.ConditionType == ConditionStep.type.ConvertFun)
                {
                    string strGoto = "goto ";
                    if (item.JumpLine == ConditionStep.jumpType.ifSkip)
                    {
                        strGoto = "";
                    }

                    if (i == 0 || _listIf[i - 1].JumpLine != ConditionStep.jumpType.ifSkip)
                    {
                        strText += Resource.If;
                    }
                    else
                    {
                        strText += "      ";
                    }
                    string strConditionName = ConditionStep.Text(item.ConditionType);
                    if (item.ConvertFunCnd != null)
                    {
                        strConditionName += " " + item.ConvertFunCnd.ToString(false);
                    }
                    string strJumpType = StepOtherView.GetJumpType(item.JumpLine);

                    // 去掉末尾的零；
                    string value = item.Value.ToString();
                    if (value.Contains("."))
                    {
                        value = value.TrimEnd('0').TrimEnd('.');
                    }

                    strText += string.Format(" {0}{1}{2} {3} {4}",
                            strConditionName, CompareBase.Text(item.CompareType), value, strGoto, strJumpType);
                }
                else if (item.ConditionType == ConditionStep.type.syncParam)
                {
                    // syncParam prints goto and the jump target only when its AdapterParamSetCnd
                    // reports HaveGoto. With a null condition, only the type name is shown.
                    if (i == 0 || _listIf[i - 1].JumpLine != ConditionStep.jumpType.ifSkip)
                    {
                        strText += Resource.If;
                    }
                    else
                    {
                        strText += "      ";
                    }
                    string strConditionName = ConditionStep.Text(item.ConditionType);
                    if (item.AdapterParamSetCnd != null)
                    {
                        strConditionName += " " + item.AdapterParamSetCnd.ToString();
                        if (item.AdapterParamSetCnd.HaveGoto)
                        {
                            string strGoto = "goto ";
                            if (item.JumpLine == ConditionStep.jumpType.ifSkip)
                            {
                                strGoto = "";
                            }
                            string strJumpType = StepOtherView.GetJumpType(item.JumpLine);
                            strText += string.Format(" {0} {1} {2}", strConditionName, strGoto, strJumpType);
                        }
                        else
                        { 
                            strText += string.Format(" {0}", strConditionName);
                        }
                    }
                    else
                    {
                        strText += string.Format(" {0}", strConditionName);
                    }
                }
                else if(item.ConditionType == ConditionStep.type.expRate)
                {
                    strText += Resource.ExPressRate;
                    if (item.PressRate != null)
                    {
                        strText += " " + item.PressRate.ToString();
                    }
                }
                else if (item.ConditionType == ConditionStep.type.PlcReady)
                {
                    // The whole line comes from PlcCnd, which receives the compare type and jump
                    // line. With a null PlcCnd the entry is an empty string, and no If label is
                    // added.
                    if (item.PlcCnd != null)
                    {
                        strText += item.PlcCnd.ToString(item.CompareType, item.JumpLine);
                    }
                }
                else
                {
                    // Generic comparison: name, comparison sign, converted value, unit, then goto
                    // and the jump target. The unit type comes from ConditionStep.UnitType for the
                    // condition type.
                    Unit.type unitType = ConditionStep.UnitType(item.ConditionType);
                    string strGoto = "goto ";
                    if (item.JumpLine == ConditionStep.jumpType.ifSkip)
                    {
                        strGoto = "";
                    }

                    if (i == 0 || _listIf[i - 1].JumpLine != ConditionStep.jumpType.ifSkip)
                    {
                        strText += Resource.If;
                    }
                    else
                    {
                        strText += "      ";
                    }

                    string strConditionName = ConditionStep.Text(item.ConditionType);
                    // These two types append AuxID directly to the name, so AuxID 3 adds a 3 after
                    // the name.
                    if ((item.ConditionType == ConditionStep.type.upperCapacityG
                        || item.ConditionType == ConditionStep.type.upperTempG))
                    {
                        strConditionName += item.AuxID.ToString();
                    }

                    // ExValue replaces the type name with ExpressionName, wrapped by the function
                    // when one is set.
                    if (item.ConditionType == ConditionStep.type.ExValue)
                    {
                        strConditionName = item.ExpressionName;
                        if (item.Function != ConditionStep.FuncType.None)
                        {
                            if (item.FuncParam != null)
                            {
                                strConditionName = string.Format("{0}({1})", item.FuncParam.ToString(), strConditionName);
                            }
                            else
                            {
                                strConditionName = string.Format("{0}({1})", ConditionStep.Text(item.Function), strConditionName);
                            }
                        }
                    }

                    string strJumpType = StepOtherView.GetJumpType(item.JumpLine);
                    string strValue = string.Empty;
                    // endPower divides the stored value by 1000 before conversion; for example,
                    // 1500 becomes 1.5 before ToDisplayValue. The format keeps up to twelve
                    // decimals without trailing zeros.
                    if (item.ConditionType == ConditionStep.type.endPower)
                    {
                        strValue = sysUnit.ToDisplayValue(item.Value / 1000d, unitType).ToString("0.############");
                        if (strValue.Contains("."))
                        {
                            strValue = strValue.TrimEnd('0').TrimEnd('.');
                        }
                        strText += string.Format(" {0}{1}{2}{3} {4}{5}",
                            strConditionName, CompareBase.Text(item.CompareType), strValue, sysUnit.GetUnitStr(unitType),
                            strGoto, strJumpType);
                    }
                    else
                    {
                        // Other conditions are converted as stored. Example: a converted 3.25
                        // prints as 3.25, and 4 prints with no decimal point.
                        strValue = sysUnit.ToDisplayValue(item.Value, unitType).ToString("0.############");
                        if (strValue.Contains("."))
                        {
                            strValue = strValue.TrimEnd('0').TrimEnd('.');
                        }
                        strText += string.Format(" {0}{1}{2}{3} {4}{5}",
                            strConditionName, CompareBase.Text(item.CompareType), strValue, sysUnit.GetUnitStr(unitType),
                            strGoto, strJumpType);
                    }
                }
                // Added unconditionally, so each If item occupies one position in the output even
                // when its text is empty.
                listParam.Add(strText);
            }

            // DBC conditions. BmsSendSignal and Environment items print their object text. Every
            // other item prints DBC, the signal name with its comment in parentheses when set, the
            // comparison, the value and unit as stored, then goto and the jump target.
            for (int i = 0; i < _listDBC.Count; ++i)
            {
                string strText = string.Empty;
                DBCcndStep item = _listDBC[i];
                if (item.ConditionType == ConditionStep.type.BmsSendSignal)
                {
                    strText += Resource.BmsSendSignal;
                    if (item.BmsSendSignal != null)
                    {
                        strText += " " + item.BmsSendSignal.ToString();
                    }
                }
                else if (item.ConditionType == ConditionStep.type.Environment_Condition)
                {
                    strText += Resource.environmentParam;
                    if (item.Environment != null)
                    {
                        strText += " " + item.Environment.ToString(sysUnit);
                    }
                }
                else
                {
                    string strGoto = "goto ";
                    if (item.JumpLine == ConditionStep.jumpType.ifSkip)
                    {
                        strGoto = "";
                    }

                    // Continuation rows use six spaces, as the If lines do, keyed on the previous
                    // DBC item's JumpLine.
                    if (i == 0 || _listDBC[i - 1].JumpLine != ConditionStep.jumpType.ifSkip)
                    {
                        strText += "DBC";
                    }
                    else
                    {
                        strText += "      ";
                    }

                    string strCondition = item.DBCsignal;
                    if (!string.IsNullOrWhiteSpace(item.Comment))
                    {
                        strCondition += string.Format("({0})", item.Comment);
                    }
                    string strJumpType = StepOtherView.GetJumpType(item.JumpLine);

                    strText += string.Format(" {0}{1}{2}{3} {4}{5}", 
                            strCondition, CompareBase.Text(item.CompareType), item.Value, item.Unit, strGoto, strJumpType);
                }

                listParam.Add(strText);
            }

            // SMBUS conditions follow the DBC layout, with item.Name as the signal and SMBUS as
            // the header.
            for (int i = 0; i < _listSmbusCnd.Count; ++i)
            {
                string strText = string.Empty;
                SmbusCnd item = _listSmbusCnd[i];
                if (item.ConditionType == ConditionStep.type.BmsSendSignal)
                {
                    strText += Resource.BmsSendSignal;
                    if (item.BmsSendSignal != null)
                    {
                        strText += " " + item.BmsSendSignal.ToString();
                    }
                }
                else if (item.ConditionType == ConditionStep.type.Environment_Condition)
                {
                    strText += Resource.environmentParam;
                    if (item.Environment != null)
                    {
                        strText += " " + item.Environment.ToString(sysUnit);
                    }
                }
                else
                {
                    string strGoto = "goto ";
                    string strHead = "SMBUS";
                    if (item.JumpLine == ConditionStep.jumpType.ifSkip)
                    {
                        strGoto = "";
                    }

                    if (i == 0 || _listSmbusCnd[i - 1].JumpLine != ConditionStep.jumpType.ifSkip)
                    {
                        strText += strHead;
                    }
                    else
                    {
                        // Continuation padding is twice the header length plus one: SMBUS has 5
                        // characters, giving 11 spaces.
                        strText += string.Empty.PadLeft(strHead.Length * 2 + 1);
                    }

                    string strCondition = item.Name;
                    if (!string.IsNullOrWhiteSpace(item.Comment))
                    {
                        strCondition += string.Format("({0})", item.Comment);
                    }
                    string strJumpType = StepOtherView.GetJumpType(item.JumpLine);

                    strText += string.Format(" {0}{1}{2}{3} {4}{5}", 
                            strCondition, CompareBase.Text(item.CompareType), item.Value, item.Unit, strGoto, strJumpType);
                }

                listParam.Add(strText);
            }

            // The SplitCCCV line sits between the condition lists and the Telletia lines, so
            // Text's thirty-line cap can hide it when the lists are long.
            if (_isSplitCCCV)
            {
                listParam.Add(Resource.SplitCCCV);
            }
            // Telletia lines go last, so they are the first to be cut off by Text's line limit.
            this.GetTelletiaPrtText(listParam);

            return listParam;
        }

        #endregion

        #region 条件编辑

        /// <summary>
        /// Empties the DBC or SMBUS list in place, and any other condition type is ignored.
        /// Exceptions are logged through LogFile.LogErr and not rethrown, so callers get no signal
        /// that clearing failed.
        /// </summary>
        public void ClearCondition(ConditionStep.CndType cndType)
        {
            try
            {
                switch (cndType)
                {
                    case ConditionStep.CndType.DBC:
                        ListDBC.Clear();
                        break;
                    case ConditionStep.CndType.SMBUS:
                        ListSmbusCnd.Clear();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text, and execution continues after the switch.
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        #region 添加条件

        /// <summary>
        /// Appends every DBC or SMBUS item carried by the event to the matching list through AddDBC
        /// or AddSmbus. It neither removes existing items nor skips duplicates, so call
        /// ClearCondition first to replace a list. Other condition types do nothing. On an
        /// exception, items already appended stay, and the error is only logged.
        /// </summary>
        public void AddCondition(MenuEvent e)
        {
            try
            {
                if (e.cndType == ConditionStep.CndType.DBC)
                {
                    foreach (var item in e.ListDBC)
                    {
                        AddDBC(item);
                    }
                }
                else if (e.cndType == ConditionStep.CndType.SMBUS)
                {
                    foreach (var item in e.ListSmbusCnd)
                    {
                        AddSmbus(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        #endregion

        #region 保护参数设置

        /// <summary>
        /// Rebuilds ListStepPrt from a StepPrtItem and a StepLimitItem, walking
        /// SysStepLimit.AllPrtType in order. It skips types listed in the configuration's
        /// ListSysStepLimit unless bAllParam is true, reads the matching field, and converts
        /// strings through SetValue with fRange. An entry is added only when Value1 is set or
        /// Value3 is not null. Types with no case in the switch never produce an entry.
        /// </summary>
        public void SetPrtValue(StepPrtItem Prt, StepLimitItem Limit, float fRange, bool bAllParam = false)
        {
            // The old list object is dropped rather than cleared, so entries added earlier through
            // AddPrt are lost.
            this.ListStepPrt = new List<StepPrtParam>();
            foreach (SysStepLimit.type sysType in SysStepLimit.AllPrtType)
            {
                // With bAllParam true, types hidden by the configuration are included as well;
                // ToString still skips them when counting.
                if (bAllParam || !_sysConfig.sysSet.ListSysStepLimit.Contains(sysType))
                {
                    string value1 = string.Empty;
                    string value2 = string.Empty;
                    object value3 = null;
                    // Default unit type for the current protection type. A few cases below pass an
                    // explicit unit instead.
                    Unit.type dataType = SysStepLimit.UnitType(sysType);
                    switch (sysType)
                    {
                        case SysStepLimit.type.RecordTime:
                            value1 = this.SetValue(Prt.recordTime, dataType, fRange);
                            break;
                        case SysStepLimit.type.RecordVolt:
                            value1 = this.SetValue(Prt.recordVolt, dataType, fRange);
                            break;
                        case SysStepLimit.type.RecordCurr:
                            value1 = this.SetValue(Prt.recordCurr, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxRecordTime:
                            value1 = this.SetValue(Prt.auxRecordTime, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxRecordVolt:
                            value1 = this.SetValue(Prt.auxRecordVolt, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxRecordTemp:
                            value1 = this.SetValue(Prt.auxRecordTemp, dataType, fRange);
                            break;
                        // Record1 to Record3 come from the limit item and are stored as objects.
                        // GetAllParamStr shows them only if they are RecordStep instances.
                        case SysStepLimit.type.Record1:
                            value3 = Limit.record1;
                            break;
                        case SysStepLimit.type.Record2:
                            value3 = Limit.record2;
                            break;
                        case SysStepLimit.type.Record3:
                            value3 = Limit.record3;
                            break;
                        case SysStepLimit.type.BoxTemp:
                            value3 = Prt.TempFloww;
                            break;
                        case SysStepLimit.type.PressRate:
                            value3 = Prt.PressRate;
                            break;
                        case SysStepLimit.type.PrtVoltL:
                            value1 = this.SetValue(Prt.prtVoltL, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtVoltLContinueTime:
                            value1 = this.SetValue(Prt.prtVoltLContinueDelayTime, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtVoltH:
                            value1 = this.SetValue(Prt.prtVoltH, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtEndVoltL:
                            value1 = this.SetValue(Prt.prtEndVoltL, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtEndVoltH:
                            value1 = this.SetValue(Prt.prtEndVoltH, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtCVContinueTime:
                            value1 = this.SetValue(Prt.prtCVDeltaIDelay, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtCurrL:
                            value1 = this.SetValue(Prt.prtCurrL, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtCurrH:
                            value1 = this.SetValue(Prt.prtCurrH, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtCapH:
                            value1 = this.SetValue(Prt.prtCapH, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtCapL:
                            value1 = this.SetValue(Prt.prtCapL, dataType, fRange);
                            break;
                        case SysStepLimit.type.PrtContinueTime:
                            value1 = this.SetValue(Prt.delayTime, dataType, fRange);
                            break;     
                        case SysStepLimit.type.AuxPrtVoltL:
                            value1 = this.SetValue(Prt.auxPrtVoltL, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxPrtVoltH:
                            value1 = this.SetValue(Prt.auxPrtVoltH, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxPrtTempL:
                            value1 = this.SetValue(Prt.auxPrtTempL, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxPrtTempH:
                            value1 = this.SetValue(Prt.auxPrtTempH, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxPrtDiffVolt:
                            value1 = this.SetValue(Prt.auxPrtDiffVolt, dataType, fRange);
                            break;
                        case SysStepLimit.type.DelayTime:
                            value1 = this.SetValue(Prt.delayStep, dataType, fRange);
                            break;
                        case SysStepLimit.type.DelayContinue:
                            value1 = this.SetValue(Prt.delayContinue, dataType, fRange);
                            break;
                        case SysStepLimit.type.DelayMainAux:
                            value1 = this.SetValue(Prt.delayMainAux, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxTempContinueH:
                            value1 = this.SetValue(Prt.auxTempContinueH, dataType, fRange);
                            break;
                        case SysStepLimit.type.AuxTempContinueL:
                            value1 = this.SetValue(Prt.auxTempContinueL, dataType, fRange);
                            break;
                        // tapingBat stores a time in Value1 and a voltage in Value2. Because only
                        // Value1 or Value3 decide whether an entry is added, a voltage set without
                        // a time yields no entry.
                        case SysStepLimit.type.tapingBat:
                            value1 = this.SetValue(Prt.prtBfgsTime, Unit.type.Time, fRange);
                            value2 = this.SetValue(Prt.prtBfgsVolt, Unit.type.Volt, fRange);
                            break;
                        case SysStepLimit.type.SwitchAuxE:
                            // Stored raw, without conversion; GetAllParamStr prints only a fixed
                            // label for this type.
                            value1 = Prt.SwitchAuxElectrode;
                            break;
                        case SysStepLimit.type.BoxTempH:
                            value1 = this.SetValue(Prt.TempBoxTempH, dataType, fRange);
                            break;
                        case SysStepLimit.type.BoxTempL:
                            value1 = this.SetValue(Prt.TempBoxTempL, dataType, fRange);
                            break;
                        case SysStepLimit.type.BoxPressH:
                            value1 = this.SetValue(Prt.TempBoxPressH, dataType, fRange);
                            break;
                        case SysStepLimit.type.BoxPressL:
                            value1 = this.SetValue(Prt.TempBoxPressL, dataType, fRange);
                            break;
                        case SysStepLimit.type.JumpValue:
                            value1 = this.SetValue(Prt.voltJumpValue, dataType, fRange);
                            break;
                        case SysStepLimit.type.VoltInspect:
                            value1 = this.SetValue(Prt.voltInspect, dataType, fRange);
                            break;
                        case SysStepLimit.type.VoltInspectCnd:
                            value1 = this.SetValue(Prt.voltInspectCnd, dataType, fRange);
                            break;
                        case SysStepLimit.type.DeltaVUpper:
                            value1 = this.SetValue(Prt.DeltaVUpper, dataType, fRange);
                            break;
                        case SysStepLimit.type.DeltaVLower:
                            value1 = this.SetValue(Prt.DeltaVLower, dataType, fRange);
                            break;
                        case SysStepLimit.type.DeltaIUpper:
                            value1 = this.SetValue(Prt.DeltaIUpper, dataType, fRange);
                            break;
                        case SysStepLimit.type.DeltaILower:
                            value1 = this.SetValue(Prt.DeltaILower, dataType, fRange);
                            break;
                        case SysStepLimit.type.JumpDiff:
                            value1 = this.SetValue(Prt.VoltJumpDiff, dataType, fRange);
                            break;
                        // Builds a CycleIRParam from four converted fields and the current
                        // section, and gives it the SysUnit. It is stored only when IsEmpty
                        // reports false, so an all-blank setting adds no entry.
                        case SysStepLimit.type.CycleIRPrt:
                            CycleIRParam irPrt = new CycleIRParam();
                            irPrt.SysUnit = this._sysConfig.SysUnit;
                            irPrt.DiffVolt = this.SetValue(Prt.CycleIRDiffVolt, Unit.type.Volt, fRange);
                            irPrt.MainAuxDiffVolt = this.SetValue(Prt.CycleIRMainAuxDiffVolt, Unit.type.Volt, fRange);
                            irPrt.CycleIRValue = this.SetValue(Prt.CycleIR, Unit.type.IR, fRange);
                            irPrt.DiffCurr = this.SetValue(Prt.CycleIrDiffCurr, Unit.type.Curr, fRange);
                            irPrt.CurrSection = Prt.CycleIrCurrSectionn;
                            if (!irPrt.IsEmpty())
                            {
                                value3 = irPrt;
                            }
                            break;
                        case SysStepLimit.type.DtInvalid:
                            value1 = this.SetValue(Prt.DTemp, Unit.type.Temp, fRange);
                            value2 = this.SetValue(Prt.DTime, Unit.type.Time, fRange);
                            break;
                        case SysStepLimit.type.VoltIntervalDiff:
                            {
                                value3 = Prt.VoltIntervalDiff;
                            }
                            break;
                        case SysStepLimit.type.StartDelay:
                            {
                                value1 = this.SetValue(Prt.PresetReserveTimePause, dataType, fRange);
                            }
                            break;
                        case SysStepLimit.type.PlatVolt1:
                            {
                                value1 = this.SetValue(Prt.platVolt1, dataType, fRange);
                            }
                            break;
                        case SysStepLimit.type.PlatVolt2:
                            {
                                value1 = this.SetValue(Prt.platVolt2, dataType, fRange);
                            }
                            break;
                        case SysStepLimit.type.PlatVolt3:
                            {
                                value1 = this.SetValue(Prt.platVolt3, dataType, fRange);
                            }
                            break;
                        case SysStepLimit.type.StepStartVoltDelay:
                            {
                                value1 = this.SetValue(Prt.StepStartVoltDelay, dataType, fRange);
                            }
                            break;
                        case SysStepLimit.type.StepStartCurrDelay:
                            {
                                value1 = this.SetValue(Prt.StepStartCurrDelay, dataType, fRange);
                            }
                            break;
                        case SysStepLimit.type.StepStartCurrLowerDelay:
                            {
                                value1 = this.SetValue(Prt.StepStartCurrLowerDelay, dataType, fRange);
                            }
                            break;
                        case SysStepLimit.type.ChgDchgTimePrt:
                        {
                            value1 = this.SetValue(Prt.ChgDchgTimePrt, dataType, fRange);
                        }
                        break;
                        case SysStepLimit.type.ChgDchgStartVoltRate:
                        {
                            value1 = this.SetValue(Prt.ChgDchgStartVoltRate, dataType, fRange);
                            value2 = this.SetValue(Prt.ChgDchgStartVoltRateVolt, Unit.type.Volt, fRange);
                        }
                        break;
                        case SysStepLimit.type.CycleCCapChange:
                        {
                            value1 = this.SetValue(Prt.CycleCCapChange, dataType, fRange);
                        }
                        break;
                        case SysStepLimit.type.CycleDCapChange:
                        {
                            value1 = this.SetValue(Prt.CycleDCapChange, dataType, fRange);
                        }
                        break;
                        case SysStepLimit.type.CycleEndCCap:
                        {
                            value1 = this.SetValue(Prt.CycleEndCCap, dataType, fRange);
                        }
                        break;
                        case SysStepLimit.type.PowerBandPrtH:
                        {
                            value1 = this.SetValue(Prt.prtPowerH, dataType, fRange);
                        }
                        break;
                        case SysStepLimit.type.PowerBandPrtL:
                        {
                            value1 = this.SetValue(Prt.prtPowerL, dataType, fRange);
                        }
                        break;
                        // A non-blank CurrRange is parsed with double.Parse, which throws on text
                        // that is not a number. Nothing here catches it, so SetPrtValue fails. The
                        // parsed value is mapped by Unit.GetCurrRange and converted as current
                        // with -1 as the range argument.
                        case SysStepLimit.type.pCurrRange:
                        {
                            if (!string.IsNullOrWhiteSpace(Prt.CurrRange))
                            {
                                double currRange = double.Parse(Prt.CurrRange);
                                currRange = Unit.GetCurrRange((float)currRange);
                                value1 = _sysConfig.SysUnit.ToDisplayValueStr(
                                    currRange, Unit.type.Curr, -1, true);
                            }
                            else
                            {
                                value1 = string.Empty;
                            }
                        }
                        break;
                        case SysStepLimit.type.CycleCapTemp:
                        {
                            value3 = Prt.CycleCapEnable;
                        }
                        break;
                        case SysStepLimit.type.CapCountEnable:
                        {
                            value3 = Prt.CapCountEnable;
                        }
                        break;
                        case SysStepLimit.type.Remark:
                        {
                            value1 = Prt.Remark;
                        }
                        break;
                    }

                    // Value2 alone never adds an entry; Value1 must be non-blank or Value3
                    // non-null. Example: SwitchAuxE with an empty string is left out.
                    if (!string.IsNullOrWhiteSpace(value1) || value3 != null)
                    {
                        StepPrtParam prt = new StepPrtParam();
                        prt.Type = sysType;
                        prt.Value1 = value1;
                        prt.Value2 = value2;
                        prt.Value3 = value3;
                        this.ListStepPrt.Add(prt);
                    }
                }
            }
        }
        /// <summary>
        /// Returns null rather than an empty string for blank input, which SetPrtValue's add test
        /// treats as unset. Otherwise it converts with SysUnit.ToDisplayValueStr using the given
        /// range. Every call in this class keeps the default trim of true.
        /// </summary>
        private string SetValue(string strValue, Unit.type t, float fCurrRange, bool bTrim = true)
        {
            // 为空返回
            if (string.IsNullOrWhiteSpace(strValue))
                return null;
            return _sysConfig.SysUnit.ToDisplayValueStr(strValue, t, fCurrRange, bTrim);
        }

        #endregion
    }
}
