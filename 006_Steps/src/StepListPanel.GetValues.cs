/*
 * Turns what the step editor holds for one step into the settings of a StepItem. The cells of one
 * grid row, and the value, protection, jump, DBC and SMBus lists of an OtherValue, are copied into
 * the step's limit and protection objects. Text values are converted from display units to
 * base-unit strings through the panel's _sysConfig.SysUnit, while object-valued settings are
 * stored by type test, some by reference and some through Clone. The grid reader chooses each
 * field by column name and the list readers by each entry's SysStepLimit kind, so several paths
 * can write the same field, and whichever of these methods runs later for a step decides its
 * value. The list appenders add to the step's existing lists rather than replace them, Validate
 * and the two GetValue overloads serve the grid path, and the static GetHideCtrlStepID maps a
 * displayed jump target to a real step number through a dictionary the caller supplies.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonCtrl;
using Common;

namespace Steps
{
    public partial class StepListPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Copies one grid row into the step's limit and protection items. Each column is resolved
        /// to a limit kind by its column name, so the result depends on column names, not on column
        /// positions. A blank cell leaves the matching field as it was.
        /// </summary>
        private void GetSingleValue(int nRow, StepType.type t, Common.StepItem stepItem)
        {
            // These two step types take nothing from the grid row, so their step item is left
            // untouched.
            if (t == StepType.type.排程
                    || t == StepType.type.批次分割
                  )
            {
                // Returning before the row is fetched means nRow is never checked against the grid
                // for these two types, so an out-of-range index does not throw here.
                return;
            }
            // Indexing Rows throws ArgumentOutOfRangeException when nRow is outside the grid's
            // rows, so callers must pass an existing row index for every other step type.
            DataGridViewRow row = dataGridView1.Rows[nRow];
            // Both objects are read once before the loop, and every column below writes into one
            // of these two locals rather than reading stepItem again. Limit values, limit
            // expressions and the Record1 to Record3 objects go to itemLimit, while most record,
            // protection and remark settings go to itemPrt.
            StepLimitItem itemLimit = stepItem.Limit;
            StepPrtItem itemPrt = stepItem.Prt;
            // Columns 0 and 1 are never read as settings.
            for (int iCol = 2; iCol < dataGridView1.Columns.Count; iCol++)
            {
                // For these step types, columns 2 to 4 are skipped as well. Those values are not
                // taken from the grid for these types.
                if (((t == StepType.type.片間ENRAINS) || (t == StepType.type.片間DISRAINS) || (t == StepType.type.容能測定) || (t == StepType.type.自動設定煩送) ||
                                (t == StepType.type.絶縁抵抗測定) ||(t == StepType.type.ＨＶチェック) || (t == StepType.type.前処理CC充電) || (t == StepType.type.前処理CC放電) ||
                                (t == StepType.type.充電) || (t == StepType.type.放電) || (t == StepType.type.前処理CCCV充電)) && (iCol <= 4))
                {
                    // Skipping leaves every field that columns 2, 3 and 4 map to as it was on the
                    // step item, even when those cells hold values. The list of types is fixed in
                    // this condition, so another step type that needs the same treatment has to be
                    // added here.
                    continue;
                }
                // Column and cell are taken at the same index, so a cell's meaning always comes
                // from the column at its position in this grid, whatever order the columns are
                // displayed in.
                DataGridViewColumn column = dataGridView1.Columns[iCol];
                DataGridViewCell cell = row.Cells[iCol];
                //有数值的单元格才赋值
                if (Validate(cell))
                {
                    // The kind comes from the column's Name property, not its header text, so
                    // renaming a column changes which field its cells fill. The branches and
                    // switch below then pick the destination field from this kind alone.
                    SysStepLimit.type limitType = SysStepLimit.TextToType(column.Name);
                    if (limitType == SysStepLimit.type.LimitTime)
                    {
                        // Converted with DisplayTime rather than with the unit
                        // SysStepLimit.UnitType would give for this kind. The base-unit string
                        // stored here is what the TimeGoto branch may later move into a jump
                        // condition.
                        itemLimit.limitTime = this._sysConfig.SysUnit.ToBaseValueStr(cell.Value.ToString(), Common.Unit.type.DisplayTime);
                    }
                    else if (limitType == SysStepLimit.type.TimeGoto)
                    {
                        // Any action other than the default stop becomes a jump condition that
                        // fires on elapsed time. The time already read into limitTime becomes the
                        // condition value, and limitTime is then cleared. This only works when the
                        // time column comes before the action column in the loop. Otherwise
                        // limitTime is still empty here, the condition gets no value, and the time
                        // read later is kept as a plain limit.
                        if (cell.Value != null && SysStepLimit.TextToTimeToType(cell.Value.ToString()) != (int)SysStepLimit.TimeToToType.Stop)//不是默认值
                        {
                            // A new condition is built for each row whose action column holds
                            // something other than stop, so it never shares an object with
                            // conditions from other rows or from the Other lists.
                            ConditionStep ifCnd = new ConditionStep();
                            // The two flags are combined with the | operator, so the condition
                            // carries both the Time and the 計数 kinds at once.
                            ifCnd.ConditionType = ConditionStep.type.Time
                                                  | ConditionStep.type.計数
                                                  ;
                            // Greater-or-equal means that with a condition value of 3600, the
                            // condition holds from the moment the compared value reaches 3600, not
                            // only after it passes it.
                            ifCnd.CompareType = CompareBase.compareType.type_great_equal;
                            // The jump target is a fixed jumpType member, not a step number read
                            // from the row.
                            ifCnd.JumpLine = ConditionStep.jumpType.Execute_Abort;
                            // When no time has been read, Value keeps whatever the ConditionStep
                            // constructor gave it, and the condition is still added to the list.
                            if (!string.IsNullOrWhiteSpace(itemLimit.limitTime))
                            {
                                // limitTime already holds the base-unit string from
                                // ToBaseValueStr. double.Parse uses the current culture and throws
                                // if that string is not a number in that format.
                                ifCnd.Value = double.Parse(itemLimit.limitTime);
                            }
                            // Marks the condition as driven by the time limit it absorbed.
                            ifCnd.TimeGoTo = true;
                            // This is the same list GetIfStepValue appends to, and nothing in this
                            // method clears it, so reading the same row twice into one step item
                            // adds a second time condition.
                            itemLimit.ListCondition.Add(ifCnd);

                            // Cleared so the time is not applied both as a plain time limit and as
                            // the jump condition.
                            itemLimit.limitTime = string.Empty;
                        }
                    }
                    // 限界表达式1
                    else if (limitType == SysStepLimit.type.限界値1)
                    {
                        // "as" yields null for a cell holding any other type, and that null
                        // overwrites the field.
                        itemLimit.LimitExpression1 = cell.Value as ConditionStep;
                        // The as cast returns the cell's own object, so the tag set below also
                        // changes the object held by the grid, and the step item and the cell
                        // share that object afterwards. The BMS and cutoff-time columns below
                        // clone instead, so they do not share.
                        if (itemLimit.LimitExpression1 != null)
                        {
                            itemLimit.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.限界値1;
                        }
                    }
                    // 限界表达式2
                    else if (limitType == SysStepLimit.type.限界値2)
                    {
                        itemLimit.LimitExpression2 = cell.Value as ConditionStep;
                        // Follows the same shared-object rule as the 限界値1 column; a wrong-typed
                        // cell leaves LimitExpression2 null and sets no tag.
                        if (itemLimit.LimitExpression2 != null)
                        {
                            itemLimit.LimitExpression2.LimitExpressionType = ConditionStep.LimitConditionType.限界値2;
                        }
                    }
                    //途中EXIT表达式
                    else if (limitType == SysStepLimit.type.途中EXIT)
                    {
                        // This column shares the LimitExpression1 slot with the 限界値1 column.
                        // Whichever of the two is processed later in the column loop is the one
                        // kept.
                        itemLimit.LimitExpression1 = cell.Value as ConditionStep;
                        // When this column comes after the 限界値1 column in the loop, it replaces
                        // that expression, and the tag set next records that the kept object came
                        // from this column.
                        if (itemLimit.LimitExpression1 != null)
                        {
                            itemLimit.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.途中EXIT;
                        }
                    }
                    //水冷
                    else if (limitType == SysStepLimit.type.LimitWaterCooler)
                    {
                        // Kept by reference, not cloned, so the step item and the grid cell hold
                        // one WaterCoolerParam. The environment, dVdt and capacity-energy columns
                        // below store their objects the same way.
                        itemLimit.WaterCooler = cell.Value as WaterCoolerParam;
                    }
                    else if (limitType == SysStepLimit.type.LimitEnvironment)
                    {
                        itemLimit.Environment = cell.Value as EnvironmentParam;
                    }
                    else if (limitType == SysStepLimit.type.BmsLimit)
                    {
                        // A null or wrong-typed value clears the field. Otherwise the field gets
                        // the result of Clone rather than the cell's own object. The same pattern
                        // is used for the other BMS and cutoff-time objects below.
                        BmsLimitParam tmp = cell.Value as BmsLimitParam;
                        if (tmp != null)
                        {
                            itemLimit.BmsLimit = tmp.Clone();
                        }
                        else
                        {
                            // tmp is always null on this branch, so this line assigns null and
                            // clears any BmsLimit set earlier.
                            itemLimit.BmsLimit = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.SignalLimit)
                    {
                        // Follows the same clone-or-clear rule as the BmsLimit column above.
                        BmsChgDchgLimitParam tmp = cell.Value as BmsChgDchgLimitParam;
                        if (tmp != null)
                        {
                            itemLimit.SignalLimit = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.SignalLimit = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.BmsPrtValue)
                    {
                        BmsPrtSetValue tmp = cell.Value as BmsPrtSetValue;
                        if (tmp != null)
                        {
                            itemLimit.BmsPrtValue = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.BmsPrtValue = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.BmsCommTime)
                    {
                        BmsCommTimeParam tmp = cell.Value as BmsCommTimeParam;
                        if (tmp != null)
                        {
                            itemLimit.BmsCommTime = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.BmsCommTime = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.CutoffAbsTime)
                    {
                        CutoffAbsTimeParam tmp = cell.Value as CutoffAbsTimeParam;
                        if (tmp != null)
                        {
                            itemLimit.CutoffAbsTime = tmp.Clone();
                        }
                        else
                        {
                            // Written as an explicit null rather than tmp, which has the same
                            // effect as the else branches of the BMS columns.
                            itemLimit.CutoffAbsTime = null;
                        }
                    }
                    else if (limitType == SysStepLimit.type.StepMinDuration)
                    {
                        // Converted to base units, unlike the "Other" path, which stores this
                        // value as entered.
                        itemLimit.StepMinDuration = GetValue(cell, SysStepLimit.UnitType(limitType));
                    }
                    else if (limitType == SysStepLimit.type.LimitdVdtEng)
                    {
                        itemLimit.dVdtValue = cell.Value as dVdtParam;
                    }
                    else if (limitType == SysStepLimit.type.LimitCapEngValue)
                    {
                        itemLimit.CapEngStartValue = cell.Value as CapEngStart;
                    }
                    else if (limitType == SysStepLimit.type.Remark)
                    {
                        // Safe to call ToString here because Validate has already rejected a null
                        // value.
                        itemPrt.Remark = cell.Value.ToString();
                    }
                    else
                    {
                        // Computed before the switch even for the cases that ignore it and read
                        // cell.Value directly.
                        string strValue = GetValue(cell, SysStepLimit.UnitType(limitType));
                        // Kinds with no case below are ignored on the grid path. This includes
                        // SwitchAuxE, tapingBat, DtInvalid and CycleIRPrt, which among these
                        // methods only GetSingleStepPrtValue reads.
                        switch (limitType)
                        {
                            case SysStepLimit.type.LimitVolt:
                                // Validate has already rejected a null cell, so strValue here is
                                // always GetValue's converted string and never its empty-string
                                // result for null.
                                itemLimit.limitVolt = strValue;
                                break;
                            case SysStepLimit.type.CutoffVolt:
                                // CutoffVolt is also read from the Other value list, where it is
                                // converted the same way, through _sysConfig.SysUnit with the unit
                                // of its kind.
                                itemLimit.cutoffVolt = strValue;
                                break;
                            case SysStepLimit.type.FormationPressure:
                                // These three values are stored as the raw cell text, without unit
                                // conversion.
                                if (cell.Value == null) break;
                                // For example, a cell showing 50 stores the text 50 unchanged,
                                // whatever unit the column displays in.
                                itemLimit.FormationPressure = cell.Value.ToString();
                                break;
                            case SysStepLimit.type.CutoffSOC:
                                if (cell.Value == null) break;
                                itemLimit.cutoffSOC = cell.Value.ToString();
                                break;
                            case SysStepLimit.type.ChangeCVPre:
                                if (cell.Value == null) break;
                                itemLimit.ChangeCVPre = cell.Value.ToString();
                                break;
                            case SysStepLimit.type.LimitCurr:
                                // GetOtherStepValue has no case for LimitCurr or LimitVolt, so
                                // among these methods only the grid sets limitCurr and limitVolt.
                                itemLimit.limitCurr = strValue;
                                break;
                            case SysStepLimit.type.LimitRate:
                                // GetOtherStepValue has an explicit empty case for LimitRate and
                                // CutoffRate, so these two fields are set only from the grid.
                                itemLimit.limitRate = strValue;
                                break;
                            case SysStepLimit.type.LimitCap:
                                itemLimit.limitCap = strValue;
                                break;
                            case SysStepLimit.type.LimitEng:
                                itemLimit.limitEng = strValue;
                                break;
                            case SysStepLimit.type.CutoffDeltaVolt:
                                itemLimit.cutoffDV = strValue;
                                break;
                            case SysStepLimit.type.LimitPow:
                                itemLimit.limitPow = strValue;
                                break;
                            case SysStepLimit.type.LimitIr:
                                // Converted with the unit its kind maps to, like every string kind
                                // in this switch except the three raw-text kinds above and
                                // pCurrRange.
                                itemLimit.limitIr = strValue;
                                break;
                            case SysStepLimit.type.CutoffCurr:
                                itemLimit.cutoffCurr = strValue;
                                break;
                            case SysStepLimit.type.CutoffRate:
                                itemLimit.cutoffRate = strValue;
                                break;
                            case SysStepLimit.type.AuxLimitVoltH:
                                itemLimit.auxLimitVoltH = strValue;
                                break;
                            case SysStepLimit.type.AuxLimitVoltL:
                                itemLimit.auxLimitVoltL = strValue;
                                break;
                            case SysStepLimit.type.AuxLimitTempH:
                                itemLimit.auxLimitTempH = strValue;
                                break;
                            case SysStepLimit.type.AuxLimitTempL:
                                itemLimit.auxLimitTempL = strValue;
                                break;
                            case SysStepLimit.type.AuxLimitVolt:
                                itemLimit.auxLimitVolt = strValue;
                                break;
                            // From here on, most text kinds write into itemPrt. The same kinds are
                            // handled by GetSingleStepPrtValue's switch, where a blank entry
                            // leaves the field unchanged instead of being skipped by Validate.
                            case SysStepLimit.type.RecordTime:
                                itemPrt.recordTime = strValue;
                                break;
                            case SysStepLimit.type.RecordVolt:
                                itemPrt.recordVolt = strValue;
                                break;
                            case SysStepLimit.type.RecordCurr:
                                itemPrt.recordCurr = strValue;
                                break;
                            case SysStepLimit.type.AuxRecordTime:
                                itemPrt.auxRecordTime = strValue;
                                break;
                            case SysStepLimit.type.AuxRecordVolt:
                                itemPrt.auxRecordVolt = strValue;
                                break;
                            case SysStepLimit.type.AuxRecordTemp:
                                itemPrt.auxRecordTemp = strValue;
                                break;
                            case SysStepLimit.type.Record1:
                                // Object-valued columns are stored by type test. A cell holding
                                // another type sets the field to null.
                                itemLimit.record1 = cell.Value as RecordStep;
                                break;
                            case SysStepLimit.type.Record2:
                                itemLimit.record2 = cell.Value as RecordStep;
                                break;
                            case SysStepLimit.type.Record3:
                                itemLimit.record3 = cell.Value as RecordStep;
                                break;
                            case SysStepLimit.type.BoxTemp:
                                // BoxTemp stores the cell's object in TempFloww by reference.
                                // GetSingleStepPrtValue sets the same field from an entry's
                                // Value3, so whichever of the two runs later decides the value.
                                itemPrt.TempFloww = cell.Value as TempFlow;
                                break;
                            case SysStepLimit.type.PrtVoltL:
                                itemPrt.prtVoltL = strValue;
                                break;
                            case SysStepLimit.type.PrtVoltH:
                                itemPrt.prtVoltH = strValue;
                                break;
                            // The end-voltage limits are separate fields from the plain prtVoltL
                            // and prtVoltH above, and each is filled only by its own column.
                            case SysStepLimit.type.PrtEndVoltL:
                                itemPrt.prtEndVoltL = strValue;
                                break;
                            case SysStepLimit.type.PrtEndVoltH:
                                itemPrt.prtEndVoltH = strValue;
                                break;
                            case SysStepLimit.type.PrtCVContinueTime:
                                // The kind and field names differ here: PrtCVContinueTime fills
                                // prtCVDeltaIDelay, and the Other protection list uses the same
                                // mapping.
                                itemPrt.prtCVDeltaIDelay = strValue;
                                break;
                            case SysStepLimit.type.PrtCurrL:
                                itemPrt.prtCurrL = strValue;
                                break;
                            case SysStepLimit.type.PrtCurrH:
                                itemPrt.prtCurrH = strValue;
                                break;
                            case SysStepLimit.type.PrtCapL:
                                itemPrt.prtCapL = strValue;
                                break;
                            case SysStepLimit.type.PrtCapH:
                                itemPrt.prtCapH = strValue;
                                break;
                            case SysStepLimit.type.pCurrRange:
                                // A blank cell clears the current range instead of keeping the
                                // previous one.
                                if (cell.Value == null || string.IsNullOrWhiteSpace(cell.Value.ToString()))
                                {
                                    itemPrt.CurrRange = string.Empty;
                                    break;
                                }
                                // strValue is replaced by the raw cell text, which drops
                                // GetValue's converted string, because this branch converts only
                                // after parsing the text as a double.
                                strValue = cell.Value.ToString();
                                // The display value is parsed, converted to base current, and then
                                // mapped to a range code. The sign of _currRange selects which
                                // form GetBaseCurrRange uses. double.Parse throws on text that is
                                // not a number in the current culture.
                                double dValue = double.Parse(strValue);
                                // ToBaseValue scales the parsed double with the Curr unit before a
                                // range is chosen. The Other protection path instead converts the
                                // text first and then parses it.
                                dValue = this._sysConfig.SysUnit.ToBaseValue(dValue, Common.Unit.type.Curr);
                                // The range code is stored as its ToString text. _currRange is
                                // this panel's field and is read when the row is processed, so the
                                // same cell can give a different flag if _currRange has changed
                                // sign.
                                itemPrt.CurrRange = Common.Unit.GetBaseCurrRange(dValue, this._currRange < 0f).ToString();
                                break;
                            case SysStepLimit.type.PowerBandPrtH:
                                itemPrt.prtPowerH = strValue;
                                break;
                            case SysStepLimit.type.PowerBandPrtL:
                                itemPrt.prtPowerL = strValue;
                                break;
                            case SysStepLimit.type.PrtContinueTime:
                                // PrtContinueTime fills delayTime, while the DelayTime kind below
                                // fills delayStep; GetSingleStepPrtValue uses the same two
                                // mappings.
                                itemPrt.delayTime = strValue;
                                break;
                            case SysStepLimit.type.AuxPrtVoltL:
                                itemPrt.auxPrtVoltL = strValue;
                                break;
                            case SysStepLimit.type.AuxPrtVoltH:
                                itemPrt.auxPrtVoltH = strValue;
                                break;
                            case SysStepLimit.type.AuxPrtTempL:
                                itemPrt.auxPrtTempL = strValue;
                                break;
                            case SysStepLimit.type.AuxPrtTempH:
                                itemPrt.auxPrtTempH = strValue;
                                break;
                            case SysStepLimit.type.AuxPrtDiffVolt:
                                itemPrt.auxPrtDiffVolt = strValue;
                                break;
                            case SysStepLimit.type.DelayTime:
                                itemPrt.delayStep = strValue;
                                break;
                            case SysStepLimit.type.DelayContinue:
                                itemPrt.delayContinue = strValue;
                                break;
                            case SysStepLimit.type.DelayMainAux:
                                itemPrt.delayMainAux = strValue;
                                break;
                            case SysStepLimit.type.AuxTempContinueH:
                                itemPrt.auxTempContinueH = strValue;
                                break;
                            case SysStepLimit.type.AuxTempContinueL:
                                itemPrt.auxTempContinueL = strValue;
                                break;
                            case SysStepLimit.type.BoxTempH:
                                // The box temperature and pressure limits go to the TempBox
                                // fields, which are separate from the TempFloww object set by the
                                // BoxTemp kind.
                                itemPrt.TempBoxTempH = strValue;
                                break;
                            case SysStepLimit.type.BoxTempL:
                                itemPrt.TempBoxTempL = strValue;
                                break;
                            case SysStepLimit.type.BoxPressH:
                                itemPrt.TempBoxPressH = strValue;
                                break;
                            case SysStepLimit.type.BoxPressL:
                                itemPrt.TempBoxPressL = strValue;
                                break;
                            case SysStepLimit.type.JumpValue:
                                itemPrt.voltJumpValue = strValue;
                                break;
                            case SysStepLimit.type.JumpDiff:
                                itemPrt.VoltJumpDiff = strValue;
                                break;
                            case SysStepLimit.type.VoltInspect:
                                itemPrt.voltInspect = strValue;
                                break;
                            case SysStepLimit.type.VoltInspectCnd:
                                itemPrt.voltInspectCnd = strValue;
                                break;
                            case SysStepLimit.type.PrtVoltLContinueTime:
                                itemPrt.prtVoltLContinueDelayTime = strValue;
                                break;
                            case SysStepLimit.type.DeltaVUpper:
                                itemPrt.DeltaVUpper = strValue;
                                break;
                            case SysStepLimit.type.DeltaVLower:
                                itemPrt.DeltaVLower = strValue;
                                break;
                            case SysStepLimit.type.DeltaIUpper:
                                itemPrt.DeltaIUpper = strValue;
                                break;
                            case SysStepLimit.type.DeltaILower:
                                itemPrt.DeltaILower = strValue;
                                break;
                            case SysStepLimit.type.StartDelay:
                                // StartDelay fills PresetReserveTimePause, both in this switch and
                                // in the Other protection list.
                                itemPrt.PresetReserveTimePause = strValue;
                                break;
                            case SysStepLimit.type.VoltIntervalDiff:
                                // Stored by reference, the same way as the BoxTemp object and the
                                // three object cases at the end of this switch.
                                itemPrt.VoltIntervalDiff = cell.Value as VoltIntervalDiffParam;//电压区间压差模式
                                break;
                            case SysStepLimit.type.StepStartVoltDelay:
                                itemPrt.StepStartVoltDelay = strValue;
                                break;
                            case SysStepLimit.type.StepStartCurrDelay:
                                itemPrt.StepStartCurrDelay = strValue;
                                break;
                            case SysStepLimit.type.StepStartCurrLowerDelay:
                                itemPrt.StepStartCurrLowerDelay = strValue;
                                break;
                            case SysStepLimit.type.ChgDchgTimePrt:
                                itemPrt.ChgDchgTimePrt = strValue;
                                break;
                            case SysStepLimit.type.ChgDchgStartVoltRate:
                                // The grid fills only ChgDchgStartVoltRate, converted with the
                                // unit of its kind. GetSingleStepPrtValue also fills
                                // ChgDchgStartVoltRateVolt from the entry's second value.
                                itemPrt.ChgDchgStartVoltRate = strValue;
                                break;
                            case SysStepLimit.type.CycleCCapChange:
                                itemPrt.CycleCCapChange = strValue;
                                break;
                            case SysStepLimit.type.CycleDCapChange:
                                itemPrt.CycleDCapChange = strValue;
                                break;
                            case SysStepLimit.type.CycleEndCCap:
                                itemPrt.CycleEndCCap = strValue;
                                break;
                            case SysStepLimit.type.PlatVolt1:
                                itemPrt.platVolt1 = strValue;
                                break;
                            case SysStepLimit.type.PlatVolt2:
                                itemPrt.platVolt2 = strValue;
                                break;
                            case SysStepLimit.type.PlatVolt3:
                                itemPrt.platVolt3 = strValue;
                                break;
                            case SysStepLimit.type.CycleCapTemp:
                                // CycleCapTemp fills the CycleCapEnable field, by reference like
                                // the other object cases.
                                itemPrt.CycleCapEnable = cell.Value as CycleCapEnableType;
                                break;
                            case SysStepLimit.type.CapCountEnable:
                                itemPrt.CapCountEnable = cell.Value as CapCountEnableType;
                                break;
                            case SysStepLimit.type.PressRate:
                                itemPrt.PressRate = cell.Value as RateParam;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills limit fields from the extra "Other" value list. Entries with neither text nor an
        /// object are skipped, so they never clear a field that is already set.
        /// </summary>
        private void GetOtherStepValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            // Entries are applied in list order, so when two entries carry the same type, the
            // later one decides the field. A null ListStepValue makes the foreach throw.
            foreach (StepValueParam item in otherValue.ListStepValue)
            {
                // An entry that has only an object in Value2 still passes this check, and its
                // blank Value is then converted below even though the object kinds do not use the
                // result.
                if (!String.IsNullOrWhiteSpace(item.Value) || item.Value2 != null)
                {
                    // The unit is looked up from each entry's own type, so the same number is
                    // scaled according to its kind, for example differently for a capacity entry
                    // and a voltage entry.
                    Common.Unit.type t = SysStepLimit.UnitType(item.Type);
                    // Converted with the unit of the entry's own type. Types that store item.Value
                    // or item.Value2 directly ignore this result.
                    string strValue = this._sysConfig.SysUnit.ToBaseValueStr(item.Value, t);
                    SysStepLimit.type limitType = item.Type;
                    switch (limitType)
                    {
                        // These kinds are read elsewhere or not at all on this path, so they are
                        // ignored here.
                        case SysStepLimit.type.TimeGoto:
                        case SysStepLimit.type.LimitRate:
                        case SysStepLimit.type.CutoffRate:
                            break;
                        case SysStepLimit.type.LimitCap:
                            // String kinds are written whenever an entry passes the check above,
                            // so an entry of this type with only Value2 set writes whatever
                            // ToBaseValueStr returns for blank text.
                            limitItem.limitCap = strValue;
                            break;
                        case SysStepLimit.type.LimitEng:
                            limitItem.limitEng = strValue;
                            break;
                        case SysStepLimit.type.CutoffDeltaVolt:
                            limitItem.cutoffDV = strValue;
                            break;
                        case SysStepLimit.type.LimitPow:
                            limitItem.limitPow = strValue;
                            break;
                        case SysStepLimit.type.LimitIr:
                            limitItem.limitIr = strValue;
                            break;
                        case SysStepLimit.type.CutoffCurr:
                            limitItem.cutoffCurr = strValue;
                            break;
                        case SysStepLimit.type.CutoffVolt:
                            limitItem.cutoffVolt = strValue;
                            break;
                        case SysStepLimit.type.AuxLimitVoltH:
                            limitItem.auxLimitVoltH = strValue;
                            break;
                        case SysStepLimit.type.AuxLimitVoltL:
                            limitItem.auxLimitVoltL = strValue;
                            break;
                        case SysStepLimit.type.AuxLimitTempH:
                            limitItem.auxLimitTempH = strValue;
                            break;
                        case SysStepLimit.type.AuxLimitTempL:
                            limitItem.auxLimitTempL = strValue;
                            break;
                        case SysStepLimit.type.AuxLimitVolt:
                            limitItem.auxLimitVolt = strValue;
                            break;
                        case SysStepLimit.type.FormationPressure:
                            // These three values, and the minimum step time below, are stored as
                            // entered, without unit conversion.
                            limitItem.FormationPressure = item.Value;
                            break;
                        case SysStepLimit.type.CutoffSOC:
                            limitItem.cutoffSOC = item.Value;
                            break;
                        case SysStepLimit.type.ChangeCVPre:
                            limitItem.ChangeCVPre = item.Value;
                            break;
                        case SysStepLimit.type.限界値2:
                            // As on the grid path, 限界値1 is written into LimitExpression1 and
                            // 限界値2 into LimitExpression2. The tag set on each object keeps the
                            // kind it came from. 途中EXIT also writes LimitExpression1, so whichever
                            // of it and 限界値1 comes later in the list replaces the earlier one.
                            limitItem.LimitExpression2 = item.Value2 as ConditionStep;
                            if (limitItem.LimitExpression2 != null)
                            {
                                limitItem.LimitExpression2.LimitExpressionType = ConditionStep.LimitConditionType.限界値2;
                            }
                            break;
                        case SysStepLimit.type.LimitWaterCooler:
                            // Kept by reference to the list entry's object, not cloned. The
                            // Environment, dVdt and CapEngStart cases below do the same.
                            limitItem.WaterCooler = item.Value2 as WaterCoolerParam;
                            break;
                        case SysStepLimit.type.LimitEnvironment:
                            limitItem.Environment = item.Value2 as EnvironmentParam;
                            break;
                        case SysStepLimit.type.BmsLimit:
                            BmsLimitParam tmp = item.Value2 as BmsLimitParam;
                            if (tmp != null)
                            {
                                // The step item gets the result of Clone rather than the list
                                // entry's own object, which matches how the grid path treats the
                                // BMS and cutoff-time kinds.
                                limitItem.BmsLimit = tmp.Clone();
                            }
                            else
                            {
                                limitItem.BmsLimit = tmp;
                            }
                            break;
                        case SysStepLimit.type.SignalLimit:
                            // Each clone case uses its own local name because all sections of one
                            // C# switch share a single scope, so a second tmp would not compile.
                            BmsChgDchgLimitParam tmp2 = item.Value2 as BmsChgDchgLimitParam;
                            if (tmp2 != null)
                            {
                                limitItem.SignalLimit = tmp2.Clone();
                            }
                            else
                            {
                                limitItem.SignalLimit = tmp2;
                            }
                            break;
                        case SysStepLimit.type.BmsPrtValue:
                            BmsPrtSetValue tmp3 = item.Value2 as BmsPrtSetValue;
                            if (tmp3 != null)
                            {
                                limitItem.BmsPrtValue = tmp3.Clone();
                            }
                            else
                            {
                                limitItem.BmsPrtValue = tmp3;
                            }
                            break;
                        case SysStepLimit.type.BmsCommTime:
                            BmsCommTimeParam tmp4 = item.Value2 as BmsCommTimeParam;
                            if (tmp4 != null)
                            {
                                limitItem.BmsCommTime = tmp4.Clone();
                            }
                            else
                            {
                                limitItem.BmsCommTime = tmp4;
                            }
                            break;
                        case SysStepLimit.type.StepMinDuration:
                            limitItem.StepMinDuration = item.Value;
                            break;
                        case SysStepLimit.type.CutoffAbsTime:
                            CutoffAbsTimeParam tmp5 = item.Value2 as CutoffAbsTimeParam;
                            if (tmp5 != null)
                            {
                                limitItem.CutoffAbsTime = tmp5.Clone();
                            }
                            else
                            {
                                // A null or wrong-typed object clears the cutoff time.
                                limitItem.CutoffAbsTime = null;
                            }
                            break;
                        case SysStepLimit.type.限界値1:
                            // The ConditionStep from the list entry is stored directly, so the tag
                            // set below also changes that entry's object.
                            limitItem.LimitExpression1 = item.Value2 as ConditionStep;
                            if (limitItem.LimitExpression1 != null)
                            {
                                limitItem.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.限界値1;
                            }
                            break;
                        case SysStepLimit.type.途中EXIT:
                            limitItem.LimitExpression1 = item.Value2 as ConditionStep;
                            if (limitItem.LimitExpression1 != null)
                            {
                                limitItem.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.途中EXIT;
                            }
                            break;
                        case SysStepLimit.type.LimitdVdtEng:
                            limitItem.dVdtValue = item.Value2 as dVdtParam;
                            break;
                        case SysStepLimit.type.LimitCapEngValue:
                            limitItem.CapEngStartValue = item.Value2 as CapEngStart;
                            break;
                        // LimitTime, LimitVolt and LimitCurr have no case here, so entries of
                        // these kinds are ignored by this method and only the grid path sets them.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills protection and record fields from the "Other" protection list. The object-valued
        /// and paired types are handled first, whether or not Value1 is blank. Only the remaining
        /// types need a non-blank Value1.
        /// </summary>
        private void GetSingleStepPrtValue(OtherValue otherValue, StepItem stepItem)
        {
            // Record1 to Record3 objects from this list go to stepItem.Limit, while every other
            // kind goes to itemPrt.
            StepPrtItem itemPrt = stepItem.Prt;
            // For each entry the if-chain is tested in order, and a kind matched by an earlier
            // branch never reaches the switch. Entries are applied in list order, so a later entry
            // of the same kind wins.
            foreach (StepPrtParam item in otherValue.ListStepPrt)
            {
                // Computed for every entry, but only the final branch uses it. The paired kinds
                // choose their units explicitly.
                Common.Unit.type t = SysStepLimit.UnitType(item.Type);
                if (item.Type == SysStepLimit.type.tapingBat)
                {
                    // Each half is set only when present, so a blank time or voltage keeps the
                    // value already in itemPrt.
                    if (!String.IsNullOrWhiteSpace(item.Value1))
                    {
                        // Uses the Time unit, not the DisplayTime unit that the grid's LimitTime
                        // column uses.
                        string strTime = this._sysConfig.SysUnit.ToBaseValueStr(item.Value1, Common.Unit.type.Time);
                        itemPrt.prtBfgsTime = strTime;
                    }
                    if (!String.IsNullOrWhiteSpace(item.Value2))
                    {
                        // The voltage half is converted with the Volt unit, independently of the
                        // time half.
                        string strVal = this._sysConfig.SysUnit.ToBaseValueStr(item.Value2, Common.Unit.type.Volt);
                        itemPrt.prtBfgsVolt = strVal;
                    }
                }
                else if (item.Type == SysStepLimit.type.Record1)
                {
                    // Set from Value3 whatever Value1 holds, so a null or non-RecordStep object
                    // clears record1. If this runs after GetSingleValue, it replaces the record
                    // taken from the grid.
                    stepItem.Limit.record1 = item.Value3 as RecordStep;
                }
                else if (item.Type == SysStepLimit.type.Record2)
                {
                    stepItem.Limit.record2 = item.Value3 as RecordStep;
                }
                else if (item.Type == SysStepLimit.type.Record3)
                {
                    stepItem.Limit.record3 = item.Value3 as RecordStep;
                }
                else if (item.Type == SysStepLimit.type.BoxTemp)
                {
                    // Value3 is stored by reference, the same as the object kinds further down
                    // this chain.
                    itemPrt.TempFloww = item.Value3 as TempFlow;
                }
                else if (item.Type == SysStepLimit.type.CycleIRPrt)
                {
                    // The IR fields change only when a CycleIRParam is present. Its four numbers
                    // are converted separately as voltage, voltage, resistance and current, and
                    // the current section is copied as is.
                    CycleIRParam tmp = item.Value3 as CycleIRParam;
                    if (tmp != null)
                    {
                        // Each of the four numbers has its own unit, so for example the voltage
                        // values and the current value inside one parameter are scaled separately.
                        itemPrt.CycleIRDiffVolt = _sysConfig.SysUnit.ToBaseValueStr(tmp.DiffVolt, Common.Unit.type.Volt);
                        itemPrt.CycleIRMainAuxDiffVolt = _sysConfig.SysUnit.ToBaseValueStr(tmp.MainAuxDiffVolt, Common.Unit.type.Volt);
                        itemPrt.CycleIR = _sysConfig.SysUnit.ToBaseValueStr(tmp.CycleIRValue, Common.Unit.type.IR);
                        itemPrt.CycleIrDiffCurr = _sysConfig.SysUnit.ToBaseValueStr(tmp.DiffCurr, Common.Unit.type.Curr);
                        // CurrSection goes through no unit conversion.
                        itemPrt.CycleIrCurrSectionn = tmp.CurrSection;
                    }
                }
                else if (item.Type == SysStepLimit.type.DtInvalid)
                {
                    // Both values are converted without a blank check, so blank text goes straight
                    // to ToBaseValueStr. Value1 is converted with the temperature unit and Value2
                    // with the time unit.
                    itemPrt.DTemp = _sysConfig.SysUnit.ToBaseValueStr(item.Value1, Common.Unit.type.Temp);
                    // DTime uses the Time unit, the same unit as the time half of tapingBat.
                    itemPrt.DTime = _sysConfig.SysUnit.ToBaseValueStr(item.Value2, Common.Unit.type.Time);
                }
                else if (item.Type == SysStepLimit.type.ChgDchgStartVoltRate)
                {
                    // Value1 is converted with the time unit and Value2 with the voltage unit.
                    itemPrt.ChgDchgStartVoltRate = _sysConfig.SysUnit.ToBaseValueStr(item.Value1, Common.Unit.type.Time);
                    // The voltage half is stored in a separate field, ChgDchgStartVoltRateVolt,
                    // which the grid path does not set.
                    itemPrt.ChgDchgStartVoltRateVolt = _sysConfig.SysUnit.ToBaseValueStr(item.Value2, Common.Unit.type.Volt);
                }
                else if (item.Type == SysStepLimit.type.VoltIntervalDiff)
                {
                    // These object kinds are stored by reference from Value3, so a missing or
                    // wrong-typed object clears the field even when Value1 holds text.
                    itemPrt.VoltIntervalDiff = item.Value3 as VoltIntervalDiffParam;
                }
                else if (item.Type == SysStepLimit.type.CycleCapTemp)
                {
                    itemPrt.CycleCapEnable = item.Value3 as CycleCapEnableType;
                }
                else if (item.Type == SysStepLimit.type.CapCountEnable)
                {
                    itemPrt.CapCountEnable = item.Value3 as CapCountEnableType;
                }
                else if (item.Type == SysStepLimit.type.Remark)
                {
                    // Stored as entered, and it may be null or blank.
                    itemPrt.Remark = item.Value1;
                }
                else if (item.Type == SysStepLimit.type.PressRate)
                {
                    itemPrt.PressRate = item.Value3 as RateParam;
                }
                else if (!String.IsNullOrWhiteSpace(item.Value1))
                {
                    // The unit comes from the entry's own type, which is computed at the top of
                    // the loop.
                    string strValue = this._sysConfig.SysUnit.ToBaseValueStr(item.Value1, t);
                    SysStepLimit.type limitType = item.Type;
                    // Kinds with no case are ignored. This includes the limit kinds such as
                    // LimitVolt and CutoffVolt, which belong to the value list that
                    // GetOtherStepValue handles.
                    switch (limitType)
                    {
                        case SysStepLimit.type.RecordTime:
                            itemPrt.recordTime = strValue;
                            break;
                        case SysStepLimit.type.RecordVolt:
                            itemPrt.recordVolt = strValue;
                            break;
                        case SysStepLimit.type.RecordCurr:
                            itemPrt.recordCurr = strValue;
                            break;
                        case SysStepLimit.type.AuxRecordTime:
                            itemPrt.auxRecordTime = strValue;
                            break;
                        case SysStepLimit.type.AuxRecordVolt:
                            itemPrt.auxRecordVolt = strValue;
                            break;
                        case SysStepLimit.type.AuxRecordTemp:
                            itemPrt.auxRecordTemp = strValue;
                            break;
                        case SysStepLimit.type.PrtVoltL:
                            itemPrt.prtVoltL = strValue;
                            break;
                        case SysStepLimit.type.PrtVoltH:
                            itemPrt.prtVoltH = strValue;
                            break;
                        case SysStepLimit.type.PrtEndVoltL:
                            itemPrt.prtEndVoltL = strValue;
                            break;
                        case SysStepLimit.type.PrtEndVoltH:
                            itemPrt.prtEndVoltH = strValue;
                            break;
                        case SysStepLimit.type.PrtCVContinueTime:
                            itemPrt.prtCVDeltaIDelay = strValue;
                            break;
                        case SysStepLimit.type.PrtCurrL:
                            itemPrt.prtCurrL = strValue;
                            break;
                        case SysStepLimit.type.PrtCurrH:
                            itemPrt.prtCurrH = strValue;
                            break;
                        case SysStepLimit.type.PrtCapL:
                            itemPrt.prtCapL = strValue;
                            break;
                        case SysStepLimit.type.PrtCapH:
                            itemPrt.prtCapH = strValue;
                            break;
                        case SysStepLimit.type.PrtContinueTime:
                            itemPrt.delayTime = strValue;
                            break;
                        case SysStepLimit.type.AuxPrtVoltL:
                            itemPrt.auxPrtVoltL = strValue;
                            break;
                        case SysStepLimit.type.AuxPrtVoltH:
                            itemPrt.auxPrtVoltH = strValue;
                            break;
                        case SysStepLimit.type.AuxPrtTempL:
                            itemPrt.auxPrtTempL = strValue;
                            break;
                        case SysStepLimit.type.AuxPrtTempH:
                            itemPrt.auxPrtTempH = strValue;
                            break;
                        case SysStepLimit.type.AuxPrtDiffVolt:
                            itemPrt.auxPrtDiffVolt = strValue;
                            break;
                        case SysStepLimit.type.DelayTime:
                            itemPrt.delayStep = strValue;
                            break;
                        case SysStepLimit.type.DelayContinue:
                            itemPrt.delayContinue = strValue;
                            break;
                        case SysStepLimit.type.DelayMainAux:
                            itemPrt.delayMainAux = strValue;
                            break;
                        case SysStepLimit.type.AuxTempContinueH:
                            itemPrt.auxTempContinueH = strValue;
                            break;
                        case SysStepLimit.type.AuxTempContinueL:
                            itemPrt.auxTempContinueL = strValue;
                            break;
                        case SysStepLimit.type.BoxTempH:
                            itemPrt.TempBoxTempH = strValue;
                            break;
                        case SysStepLimit.type.BoxTempL:
                            itemPrt.TempBoxTempL = strValue;
                            break;
                        case SysStepLimit.type.BoxPressH:
                            itemPrt.TempBoxPressH = strValue;
                            break;
                        case SysStepLimit.type.BoxPressL:
                            itemPrt.TempBoxPressL = strValue;
                            break;
                        case SysStepLimit.type.JumpValue:
                            itemPrt.voltJumpValue = strValue;
                            break;
                        case SysStepLimit.type.JumpDiff:
                            itemPrt.VoltJumpDiff = strValue;
                            break;
                        case SysStepLimit.type.VoltInspect:
                            itemPrt.voltInspect = strValue;
                            break;
                        case SysStepLimit.type.VoltInspectCnd:
                            itemPrt.voltInspectCnd = strValue;
                            break;
                        case SysStepLimit.type.PrtVoltLContinueTime:
                            itemPrt.prtVoltLContinueDelayTime = strValue;
                            break;
                        case SysStepLimit.type.DeltaVUpper:
                            itemPrt.DeltaVUpper = strValue;
                            break;
                        case SysStepLimit.type.DeltaVLower:
                            itemPrt.DeltaVLower = strValue;
                            break;
                        case SysStepLimit.type.DeltaIUpper:
                            itemPrt.DeltaIUpper = strValue;
                            break;
                        case SysStepLimit.type.DeltaILower:
                            itemPrt.DeltaILower = strValue;
                            break;
                        case SysStepLimit.type.StartDelay:
                            itemPrt.PresetReserveTimePause = strValue;
                            break;
                        // Among these methods only this path reads SwitchAuxE; the grid switch has
                        // no case for it.
                        case SysStepLimit.type.SwitchAuxE:
                            itemPrt.SwitchAuxElectrode = strValue;
                            break;
                        case SysStepLimit.type.StepStartVoltDelay:
                            itemPrt.StepStartVoltDelay = strValue;
                            break;
                        case SysStepLimit.type.StepStartCurrDelay:
                            itemPrt.StepStartCurrDelay = strValue;
                            break;
                        case SysStepLimit.type.StepStartCurrLowerDelay:
                            itemPrt.StepStartCurrLowerDelay = strValue;
                            break;
                        case SysStepLimit.type.ChgDchgTimePrt:
                            itemPrt.ChgDchgTimePrt = strValue;
                            break;
                        case SysStepLimit.type.CycleCCapChange:
                            itemPrt.CycleCCapChange = strValue;
                            break;
                        case SysStepLimit.type.CycleDCapChange:
                            itemPrt.CycleDCapChange = strValue;
                            break;
                        case SysStepLimit.type.CycleEndCCap:
                            itemPrt.CycleEndCCap = strValue;
                            break;
                        case SysStepLimit.type.PlatVolt1:
                            itemPrt.platVolt1 = strValue;
                            break;
                        case SysStepLimit.type.PlatVolt2:
                            itemPrt.platVolt2 = strValue;
                            break;
                        case SysStepLimit.type.PlatVolt3:
                            itemPrt.platVolt3 = strValue;
                            break;
                        case SysStepLimit.type.PowerBandPrtH:
                            itemPrt.prtPowerH = strValue;
                            break;
                        case SysStepLimit.type.PowerBandPrtL:
                            itemPrt.prtPowerL = strValue;
                            break;
                        case SysStepLimit.type.pCurrRange:
                            {
                                // Parses the already converted base-unit string. GetCurrRange
                                // takes no sign flag, unlike the grid path. float.Parse uses the
                                // current culture and throws on text that is not a number.
                                float val = float.Parse(strValue);
                                // Because strValue was converted above, GetCurrRange receives a
                                // base-unit value: a display entry is scaled by ToBaseValueStr
                                // first and only then parsed.
                                itemPrt.CurrRange = Common.Unit.GetCurrRange(val).ToString();
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends a copy of each jump condition. The list is never cleared, so calling this twice
        /// for one step duplicates every condition.
        /// </summary>
        private void GetIfStepValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            // Conditions are appended in ListIf order after any conditions already in the list.
            // That includes a time condition GetSingleValue may have added, so the final order
            // depends on which method runs first.
            foreach (ConditionStep item in otherValue.ListIf)
            {
                // The list gets the result of Clone, not the ListIf entry itself; no cast is
                // needed here, unlike the two methods below.
                limitItem.ListCondition.Add(item.Clone());
            }
        }
        /// <summary>
        /// Appends copies, as above, so repeated calls add duplicates.
        /// </summary>
        private void GetDBCStepValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            foreach (DBCcndStep item in otherValue.ListDBC)
            {
                // The cast throws InvalidCastException if Clone returns an object that is not a
                // DBCcndStep.
                limitItem.ListDBC.Add((DBCcndStep)item.Clone());
            }
        }
        /// <summary>
        /// Appends copies, as above, so repeated calls add duplicates.
        /// </summary>
        private void GetSmbusCndValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            foreach (SmbusCnd item in otherValue.ListSmbusCnd)
            {
                // The same cast rule applies for SmbusCnd, and a null ListSmbusCnd makes the
                // foreach throw.
                limitItem.ListSmbusCnd.Add((SmbusCnd)item.Clone());
            }
        }


        /// <summary>
        /// 验证单元格
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private bool Validate(DataGridViewCell cell)
        {
            // Counts a cell as set only when its text is not null, empty or whitespace.
            // Object-valued cells depend on what their ToString returns.
            if (cell.Value != null && !String.IsNullOrWhiteSpace(cell.Value.ToString()))
            {
                // For example, a cell holding the text 0 passes and is stored, so zero counts as a
                // set value rather than a blank one.
                return true;
            }
            // A null value, an empty string or text of only spaces returns false, and
            // GetSingleValue then leaves the matching field unchanged.
            return false;
        }

        ///// <summary>
        ///// 使用Unit得到单位换算后的值
        ///// </summary>
        ///// <param name="cell">单元格</param>
        ///// <param name="t">单位类型</param>
        ///// <returns>基准单位的值</returns>
        private string GetValue(DataGridViewCell cell, Common.Unit.type t)
        {
            // A null cell gives an empty string, which the callers store and which clears the
            // field.
            if (cell.Value == null)
            {
                return String.Empty;
            }

            // A cell holding a number is turned into text with ToString first, so the conversion
            // always starts from a string, formatted by the current culture when the value is
            // numeric.
            return this._sysConfig.SysUnit.ToBaseValueStr(cell.Value.ToString(), t);
        }
        /// <summary>
        /// Same as the overload above, but converts through the static SystemUnit with a unit index
        /// rather than this panel's configured units.
        /// </summary>
        private string GetValue(DataGridViewCell cell, Common.Unit.UnitIndex t)
        {
            if (cell.Value == null)
            {
                return String.Empty;
            }

            // Nothing from this panel's _sysConfig affects the result. The conversion depends only
            // on the text, the UnitIndex and SystemUnit.
            return Common.SystemUnit.ToBaseValueStr(cell.Value.ToString(), t);
        }


        /// <summary>
        /// 转换新的跳转项目
        /// </summary>
        /// <param name="jumpLine"></param>
        /// <param name="dicDisplayToRealStepID"></param>
        /// <returns></returns>
        public static ConditionStep.jumpType GetHideCtrlStepID(ConditionStep.jumpType jumpLine,
                                                                Dictionary<int, int> dicDisplayToRealStepID
                                                                )
        {
            // Starts as the input so that any value that is not remapped, or any failure below,
            // returns the jump code unchanged.
            ConditionStep.jumpType jumpLine1 = jumpLine;

            // A null map makes the ContainsKey call throw, which ends in the catch below and
            // returns the code unchanged. The method reads no panel state, so it can be called
            // without a StepListPanel.
            try
            {
                // Only codes strictly between 0 and 60672 that have an entry in the map are
                // treated as displayed step numbers. Zero, negative codes and codes at or above
                // the bound pass through as they are. For example, with a map {3→5}, a jump to 3
                // becomes 5 and a jump to 4 stays 4.
                if (0 < (int)jumpLine && (int)jumpLine < 60672
                    && dicDisplayToRealStepID.ContainsKey((int)jumpLine)
                    )
                {
                    // The map's value is cast back to the jump type, so the result is the real
                    // step number.
                    jumpLine1 = (ConditionStep.jumpType)dicDisplayToRealStepID[(int)jumpLine];
                }
                // The upper bound is exclusive, so with a map {60672→1} a jump of 60672 is still
                // returned as 60672.
                return jumpLine1;
            }
            catch (Exception ex)
            {
                // Any exception is only logged, and the caller gets the unmapped code back.
                LogFile.LogErr(ex.ToString());
                // jumpLine1 still holds the input here, because the assignment from the map is the
                // only step that changes it.
                return jumpLine1;
            }
        }
    }
}
