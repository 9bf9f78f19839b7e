/*
 * These methods check the popup's input fields for the step type being edited and copy them into
 * CurrentStep. SlopeApply, PulseApply and ControlApply return false after showing an error for the
 * first bad field, and true once the step has been updated. RecordApply has no checks and always
 * stores its values. Numbers go through RuntimeData.SysConfig.SysUnit to turn display units into
 * base units before they are stored. After the slope and pulse parameters are replaced,
 * SetDisplayString is called so the step's summary text matches them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using WpfCommon.Models;
using Common;
using WpfCommon.Models.Step;
using Common.Resource;
using WpfControl.Controls;
using WpfControl.Utils;
using WpfCommon;
using System.Runtime.Versioning;

namespace WpfStep.View.FlowChart
{
    public partial class WinFlowStepParamSet : WindowPopup, INotifyPropertyChanged
    {
        /// <summary>
        /// Checks the slope table, removes blank rows, re-indexes what is left and writes the rows
        /// into CurrentStep.SlopeParam. Removing rows changes the SlopeItems list itself, so a
        /// failed check later on still leaves the table compacted.
        /// </summary>
        private bool SlopeApply()
        {
            // A row counts as filled if any one of begin, end or slope is set. A table made only
            // of blank rows is rejected before anything is removed.
            if (SlopeItems.Count(item => item.BeginValue != null || item.EndValue != null || item.Slope != null) <= 0)
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.slopeValue), Resource.error);
                return false;
            }

            // The loop walks backwards so that RemoveAt does not shift rows that have not been
            // checked yet. With rows [filled, blank, blank], index 2 is removed first and then
            // index 1, and the filled row keeps index 0.
            for (int i = SlopeItems.Count - 1; i >= 0; i--)
            {
                var item = SlopeItems[i];
                if (item.BeginValue == null && item.EndValue == null && item.Slope == null)
                {
                    SlopeItems.RemoveAt(i);
                }
            }

            // Indexes are rebuilt after the removals so they match the compacted list. The
            // empty-Index check after this relies on that refresh.
            RefreshSlopeIndex();

            if (SlopeItems.Any(item => string.IsNullOrEmpty(item.Index)))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.slopeValue), Resource.error);
                return false;
            }

            // Rows are checked in order, and the first failure stops the apply. The number shown
            // in the messages is i + 1, so the first row is reported as row 1.
            for (int i = 0; i < SlopeItems.Count; i++)
            {
                var item = SlopeItems[i];
                if (!string.IsNullOrEmpty(item.Index))
                {
                    // A missing slope, or one whose size is at most 1e-9, counts as zero. The
                    // message names current slope, voltage slope or ramp according to SlopeType.
                    if (item.Slope == null || Math.Abs(item.Slope.Value) <= 1e-9)
                    {
                        if (SlopeType == SlopeStep.type.slopeCurr)
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.canNotZero, Resource.slopeCurr), Resource.error);
                        }
                        else if (SlopeType == SlopeStep.type.slopeVolt)
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.canNotZero, Resource.slopeVolt), Resource.error);
                        }
                        else
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.canNotZero, Resource.Ramp), Resource.error);
                        }

                        return false;
                    }

                    // Any slope at or below 0.001 is rejected, negative values included. For
                    // example, 0.0005 passes the zero check above but fails here, and -2 fails
                    // here as well.
                    if (item.Slope != null && item.Slope <= 0.001)
                    {
                        if (SlopeType == SlopeStep.type.slopeCurr)
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.slopeMustLargeThan, Resource.slopeCurr), Resource.error);
                        }
                        else if (SlopeType == SlopeStep.type.slopeVolt)
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.slopeMustLargeThan, Resource.slopeVolt), Resource.error);
                        }
                        else
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.slopeMustLargeThan, Resource.Ramp), Resource.error);
                        }

                        return false;
                    }

                    // SlopeCheckRange is called with the row's begin value and then its end value,
                    // each with false as the second argument. The message for the begin value
                    // picks the current or voltage wording from SlopeType.
                    if (!SlopeCheckRange(item.BeginValue.Value, false))
                    {
                        if (SlopeType == SlopeStep.type.slopeCurr)
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.StartCurrCannotLessThanRange5, i + 1), Resource.error);
                        }
                        else
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.StartVoltCannotLessThanRange5, i + 1), Resource.error);
                        }

                        return false;
                    }

                    if (!SlopeCheckRange(item.EndValue.Value, false))
                    {
                        if (SlopeType == SlopeStep.type.slopeCurr)
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.EndCurrCannotLessThanRange5, i + 1), Resource.error);
                        }
                        else
                        {
                            MessageBoxEx.ShowError(string.Format(Resource1.EndCurrCannotLessThanRange5, i + 1), Resource.error);
                        }

                        return false;
                    }
                }
            }

            // A ramp must be one closed chain with a single slope. Each row has to start where the
            // row before it ended, every slope must equal the first row's slope, and the last row
            // has to end at the first row's start.
            if (SlopeType == Common.SlopeStep.type.Ramp)
            {
                // A closed chain needs at least two segments, so one row is rejected here.
                if (SlopeItems.Count < 2)
                {
                    MessageBoxEx.ShowError(Resource.slopeCountNotLessThen2, Resource.error);
                    return false;
                }

                // Every later row is compared with this first slope, not with the row just before
                // it. Null slopes were already rejected above, so the casts below have a value.
                double? slope = SlopeItems[0].Slope;
                for (int i = 1; i < SlopeItems.Count; i++)
                {
                    // For rows (0→4) and (4→0), row 2 begins at 4, which equals row 1's end, so it
                    // passes. The message reports the later row as i + 1 and the earlier row as i.
                    if (!BTS.EqualValue(SlopeItems[i - 1].EndValue.Value, SlopeItems[i].BeginValue.Value))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.startNotEqualEnd, i + 1, i), Resource.error);
                        return false;
                    }
                    if (!BTS.EqualValue((double)slope, (double)SlopeItems[i].Slope))
                    {
                        MessageBoxEx.ShowError(Resource.slopeSame, Resource.error);
                        return false;
                    }
                }

                // This closes the loop. In the example above, the first begin is 0 and the last
                // end is 0, so the ramp is accepted.
                if (!BTS.EqualValue(SlopeItems[0].BeginValue.Value, SlopeItems[SlopeItems.Count - 1].EndValue.Value))
                {
                    MessageBoxEx.ShowError(string.Format(Resource2.startNotEqualEnd, 1, SlopeItems.Count), Resource.error);
                    return false;
                }
            }
            else
            {
                // Types other than ramp check each row on its own through
                // SlopeCheckStartAndEndValue. Consecutive rows do not need to join.
                foreach (SlopeItemModel item in SlopeItems)
                {
                    if (!string.IsNullOrEmpty(item.Index) && !SlopeCheckStartAndEndValue(item.BeginValue.Value, item.EndValue.Value, false))
                    {
                        MessageBoxEx.ShowError(Resource.StartAndEndValueTip, Resource.error);
                        return false;
                    }
                }
            }

            // This unit set converts the entered begin and end values into base units below.
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;

            // An existing SlopeParam is reused and has its fields overwritten. A new one is
            // created only when the step has none.
            if (CurrentStep.SlopeParam == null)
            {
                CurrentStep.SlopeParam = new SlopeStep();
            }

            CurrentStep.SlopeParam.Cycle = SlopeCount;
            CurrentStep.SlopeParam.SlopeType = SlopeType;

            Unit.type unitType = Unit.type.noType;

            // Ramp values are voltages. Any other type keeps Unit.type.noType for the conversion.
            switch (SlopeType)
            {
                case SlopeStep.type.slopeCurr:
                    unitType = Unit.type.Curr;
                    break;
                case SlopeStep.type.slopeVolt:
                case SlopeStep.type.Ramp:
                    unitType = Unit.type.Volt;
                    break;
            }

            // The stored list is rebuilt from the rows that have an Index, using the same filter
            // as the checks above. Begin and end are converted with the unit chosen in the switch,
            // while the slope is copied as entered.
            CurrentStep.SlopeParam.ListSlopeItem = SlopeItems.Where(item => !string.IsNullOrEmpty(item.Index)).Select(item => new SlopeStep.SlopeItem
            {
                StartValue = sysUnit.ToBaseValue(item.BeginValue.Value, unitType),
                EndValue = sysUnit.ToBaseValue(item.EndValue.Value, unitType),
                SlopeValue = item.Slope.Value
            }).ToList();

            // This must run after the parameters are assigned, so that the display string is built
            // from the new values.
            CurrentStep.SetDisplayString();

            return true;

        }

        /// <summary>
        /// Checks the pulse fields and writes them into CurrentStep.PulseParam. At least one pulse
        /// item is needed, and the count and both voltage limits must not be blank.
        /// </summary>
        private bool PulseApply()
        {
            if (GetPulseItems().Count <= 0)
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.pulseValue), Resource.error);
                return false;
            }

            if (string.IsNullOrWhiteSpace(PulseCount))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.pulseCount), Resource.error);
                return false;
            }

            if (string.IsNullOrWhiteSpace(PulseVoltH))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.VoltH), Resource.error);
                return false;
            }

            if (string.IsNullOrWhiteSpace(PulseVoltL))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.VoltL), Resource.error);
                return false;
            }

            // double.Parse uses the current culture and throws a FormatException for text that is
            // not a number. Only blank text was checked above.
            double low = double.Parse(PulseVoltL);
            double high = double.Parse(PulseVoltH);

            // Equal limits are rejected as well. With L = 3 and H = 3, the apply stops here.
            if (low >= high)
            {
                MessageBoxEx.ShowError(Resource.upperMustLargeThanLower, Resource.error);
                return false;
            }

            // As with the slope parameters, an existing PulseParam object is kept and its fields
            // are replaced.
            if (CurrentStep.PulseParam == null)
            {
                CurrentStep.PulseParam = new PulseStep();
            }

            CurrentStep.PulseParam.PulseType = PulseType;
            CurrentStep.PulseParam.Cycle = pulseCount;
            // The voltage limits are stored as converted text and not as numbers.
            CurrentStep.PulseParam.VoltH = RuntimeData.SysConfig.SysUnit.ToBaseVoltStr(PulseVoltH);
            CurrentStep.PulseParam.VoltL = RuntimeData.SysConfig.SysUnit.ToBaseVoltStr(PulseVoltL);

            Unit.type type = Unit.type.noType;
            // Power pulses convert as watts and current pulses as amps. Other types use
            // Unit.type.noType.
            switch (PulseType)
            {
                case Common.PulseStep.type.CURR:
                    type = Unit.type.Curr;
                    break;
                case Common.PulseStep.type.POW:
                    type = Unit.type.Pow;
                    break;
            }

            // Each pulse value is converted with the unit picked in the switch above. The time is
            // cast to int, which drops the fraction toward zero, so 12.9 becomes 12.
            CurrentStep.PulseParam.ListPulse = GetPulseItems().Select(item => new PulseStep.PulseItem
            {
                Value = RuntimeData.SysConfig.SysUnit.ToBaseValue(item.Value.Value, type),
                PulseTime = (int)item.Time.Value
            }).ToList();

            CurrentStep.SetDisplayString();

            return true;
        }

        /// <summary>
        /// Builds the record conditions from whichever record fields are not empty. Each one
        /// becomes an OtherParamItem that keeps the entered text as its value, with no conversion
        /// and no checks.
        /// </summary>
        private void RecordApply()
        {
            // Items are added in a fixed order: time, current, voltage, aux time, aux voltage, aux
            // temperature. Empty fields are left out, so if all fields are empty the list is
            // empty.
            List<OtherParamItem> otherParams = new List<OtherParamItem>();

            if (!string.IsNullOrEmpty(RecordTime))
            {
                OtherParamItem timeItem = new OtherParamItem()
                {
                    ParamType = SysStepLimit.type.Time,
                    Value = RecordTime
                };
                otherParams.Add(timeItem);
            }

            if (!string.IsNullOrEmpty(RecordCurr))
            {
                OtherParamItem currItem = new OtherParamItem()
                {
                    ParamType = SysStepLimit.type.Curr,
                    Value = RecordCurr
                };
                otherParams.Add(currItem);
            }

            if (!string.IsNullOrEmpty(RecordVolt))
            {
                OtherParamItem voltItem = new OtherParamItem()
                {
                    ParamType = SysStepLimit.type.Volt,
                    Value = RecordVolt
                };
                otherParams.Add(voltItem);
            }

            if (!string.IsNullOrEmpty(RecordAuxTime))
            {
                OtherParamItem auxTimeItem = new OtherParamItem()
                {
                    ParamType = SysStepLimit.type.AuxTim,
                    Value = RecordAuxTime
                };
                otherParams.Add(auxTimeItem);
            }

            if (!string.IsNullOrEmpty(RecordAuxVolt))
            {
                OtherParamItem auxVoltItem = new OtherParamItem()
                {
                    ParamType = SysStepLimit.type.VoltAux,
                    Value = RecordAuxVolt
                };
                otherParams.Add(auxVoltItem);
            }

            if (!string.IsNullOrEmpty(RecordAuxTemp))
            {
                OtherParamItem auxTempItem = new OtherParamItem()
                {
                    ParamType = SysStepLimit.type.TempAux,
                    Value = RecordAuxTemp
                };
                otherParams.Add(auxTempItem);
            }

            // The old OtherLimits list is replaced as a whole and not merged, so a cleared field
            // removes that condition.
            CurrentStep.OtherLimits = otherParams;

            // Flipping the flag twice leaves IsShowDetail as it was, while its setter still runs
            // twice.
            CurrentStep.IsShowDetail = !CurrentStep.IsShowDetail;
            CurrentStep.IsShowDetail = !CurrentStep.IsShowDetail;
        }

        /// <summary>
        /// Builds a fresh ControlStep for the selected ControlType and fills only the fields that
        /// type uses. CurrentStep.ControlParam is replaced only at the end, so a failed check
        /// leaves the step's previous control settings in place.
        /// </summary>
        private bool ControlApply()
        {
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;
            // Because the object is new, fields from a previously chosen control type are not
            // carried over.
            Common.ControlStep controlStep = new Common.ControlStep();
            controlStep.ControlType = ControlType;

            // Each branch covers one control type, or a pair of types that share the same fields.
            // A type with no matching branch is saved with only its ControlType set.
            if (controlStep.ControlType == Common.ControlStep.CtrlType.Delay)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(Resource.waitDelayTimeCanNotEmpty, Resource.error);
                    return false;
                }
                // The delay is converted to a base-unit time string, parsed to a double and then
                // turned into an unsigned integer by BTS.ToUInt32.
                controlStep.WaitTime = BTS.ToUInt32(double.Parse(sysUnit.ToBaseTimeStr(ControlValue1)));
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.ModeOpenClose || controlStep.ControlType == Common.ControlStep.CtrlType.AdapterKG)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(Resource.vacuumValueCanNotEmpty, Resource.error);
                    return false;
                }
                // The vacuum value goes through a string conversion and double.Parse, and is then
                // narrowed to float by BTS.ToFloat.
                controlStep.VacuumValueF = BTS.ToFloat(double.Parse(sysUnit.ToBaseValueStr(ControlValue1, Unit.type.Vacuum)));
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.PressCharge || controlStep.ControlType == Common.ControlStep.CtrlType.AdapterYLFB)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(Resource.pressChangeCanNotEmpty, Resource.error);
                    return false;
                }
                // The pressure change here is a direct float cast of ToBaseValue. The
                // pressure-and-temperature branch below uses BTS.ToFloat instead.
                controlStep.PressChangeF = (float)sysUnit.ToBaseValue(ControlValue1, Unit.type.pressChangeKpa);
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.OCV)
            {
                // At least one of the two OCV tests must be selected before the count is read.
                if (!CtrlOCV1 && !CtrlOCV2)
                {
                    MessageBoxEx.ShowError(Resource.Ocv1Ocv2Empty, Resource.error);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, ControlTitle1), Resource.error);
                    return false;
                }

                // ushort.Parse accepts only whole numbers from 0 to 65535. Text such as "2.5" or
                // "70000" throws instead of showing a message.
                controlStep.OcvMaxTestCount = ushort.Parse(ControlValue1);
                // Bit 0 of OcvTestMode stands for OCV1 and bit 1 for OCV2. Each bit is set or
                // cleared on its own, so with both boxes ticked the low two bits are 0b11, and
                // with only OCV2 ticked they are 0b10.
                if (CtrlOCV1)
                {
                    controlStep.OcvTestMode |= 1;
                }
                else
                {
                    controlStep.OcvTestMode &= 0b1111_1110;
                }

                if (CtrlOCV2)
                {
                    controlStep.OcvTestMode |= 2;
                }
                else
                {
                    controlStep.OcvTestMode &= 0b1111_1101;
                }
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.Temp || controlStep.ControlType == Common.ControlStep.CtrlType.AdapterWDKZ)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(Resource.tempCtrlCanNotEmpty, Resource.error);
                    return false;
                }
                controlStep.TempCtrlF = BTS.ToFloat(sysUnit.ToBaseValue(ControlValue1, Unit.type.Temp));
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.PressTempCycle || controlStep.ControlType == Common.ControlStep.CtrlType.AdapterYLFB_WD)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(Resource.pressChangeCanNotEmpty, Resource.error);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(ControlValue2))
                {
                    MessageBoxEx.ShowError(Resource.tempCtrlCanNotEmpty, Resource.error);
                    return false;
                }
                controlStep.PressChangeF = BTS.ToFloat(sysUnit.ToBaseValue(ControlValue1, Unit.type.pressChangeKpa));
                controlStep.TempCtrlF = BTS.ToFloat(sysUnit.ToBaseValue(ControlValue2, Unit.type.Temp));
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.Humidity || controlStep.ControlType == Common.ControlStep.CtrlType.AdapterSD)
            {
                // The check is on ControlValue1, and the stored humidity is converted from
                // ControlValue1.
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, ControlTitle1), Resource.error);
                    return false;
                }
                controlStep.HumidityValueF = sysUnit.ToBaseValue(ControlValue1, Unit.type.Humidity);
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.yqnr)
            {
                // For this type and the next one, only the open/close mode selection is stored,
                // and there is nothing to check.
                controlStep.ModeOpenClose = CtrlModeOpenCloseType;
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.ChangeMode)
            {
                controlStep.ModeOpenClose = CtrlModeOpenCloseType;
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.AdapterChange)
            {
                // Only the thickness action is stored, and it is not checked.
                controlStep.ThickAction = CtrlThicknessAction;
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.VOCBMS)
            {
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.VacuumN2TriggerTest)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(Resource.VacuumN2TriggerValueNull, Resource.error);
                    return false;
                }
                // The trigger value has the same whole-number range and parse rules as the OCV
                // count above.
                controlStep.VacuumN2TriggerValue = ushort.Parse(ControlValue1);
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.BmsCtrlStep)
            {
                // The jump setting and the two data sources are attached first, because
                // GetBmsDataFrameCount is read from the control step after they are set.
                controlStep.CtrlJump = CtrlJumpType;
                controlStep.ListBinDbc = _CtrlListDbc;
                controlStep.BinSmbus = _CtrlSmbus;
                if (controlStep.GetBmsDataFrameCount() == 0)
                {
                    MessageBoxEx.ShowError(Resource.CanDataNoEmpty, Resource.error);
                    return false;
                }
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.GasFlow)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.flow), Resource.error);
                    return false;
                }
                // The converted flow is stored as an integer through BTS.ToInt32.
                controlStep.Flow = BTS.ToInt32(sysUnit.ToBaseValue(ControlValue1, Unit.type.Flow));
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.GasVoc)
            {
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, "VOC"), Resource.error);
                    return false;
                }
                controlStep.Voc = BTS.ToFloat(sysUnit.ToBaseValue(ControlValue1, Unit.type.Voc));
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.Environment)
            {
                // The five rows of CtrlEnvironmentData are read by position: 0 temperature, 1
                // flow, 2 pressure, 3 air pressure, 4 bar. Each row's unit comes from
                // EnvironmentParam.GetUnit for that kind of value.
                EnvironmentData temp = CtrlEnvironmentData[0];
                // Blank rows are skipped, so those environment fields keep whatever value the new
                // ControlStep gives them.
                if (!string.IsNullOrWhiteSpace(temp.Value))
                {
                    controlStep.Environment.Temp = sysUnit.ToBaseValueStr(temp.Value.ToString(), Common.EnvironmentParam.GetUnit(Common.EnvironmentParam.Type.Temp));
                }

                EnvironmentData flow = CtrlEnvironmentData[1];
                if (!string.IsNullOrWhiteSpace(flow.Value))
                {
                    controlStep.Environment.Flow = sysUnit.ToBaseValueStr(flow.Value.ToString(), Common.EnvironmentParam.GetUnit(Common.EnvironmentParam.Type.Flow));
                }

                EnvironmentData press = CtrlEnvironmentData[2];
                if (!string.IsNullOrWhiteSpace(press.Value))
                {
                    controlStep.Environment.Press = sysUnit.ToBaseValueStr(press.Value.ToString(), Common.EnvironmentParam.GetUnit(Common.EnvironmentParam.Type.Press));
                }

                EnvironmentData airPress = CtrlEnvironmentData[3];
                if (!string.IsNullOrWhiteSpace(airPress.Value))
                {
                    controlStep.Environment.AirPress = sysUnit.ToBaseValueStr(airPress.Value.ToString(), Common.EnvironmentParam.GetUnit(Common.EnvironmentParam.Type.AirPress));
                }

                EnvironmentData bar = CtrlEnvironmentData[4];
                if (!string.IsNullOrWhiteSpace(bar.Value))
                {
                    controlStep.Environment.Bar = sysUnit.ToBaseValueStr(bar.Value.ToString(), Common.EnvironmentParam.GetUnit(Common.EnvironmentParam.Type.Bar));
                }

                // The apply fails only when Environment.IsEmpty is true after the five rows are
                // copied. Filling any one row is enough to pass.
                if (controlStep.Environment.IsEmpty)
                {
                    MessageBoxEx.ShowError(Resource.valueEmpty, Resource.error);
                    return false;
                }
            }
            else if (controlStep.ControlType == Common.ControlStep.CtrlType.VacuumCtrl || controlStep.ControlType == Common.ControlStep.CtrlType.AdapterZKZ)
            {
                // The vacuum type is assigned before the empty check. The style and valve times
                // are only read when the type is not none.
                controlStep.VacuumTypee = CtrlVacuumType;
                if (string.IsNullOrWhiteSpace(ControlValue1))
                {
                    MessageBoxEx.ShowError(Resource.vacuumValueCanNotEmpty, Resource.error);
                    return false;
                }
                // This is the same conversion chain as the open/close vacuum branch above.
                controlStep.VacuumValueF = BTS.ToFloat(double.Parse(sysUnit.ToBaseValueStr(ControlValue1, Unit.type.Vacuum)));
                if (controlStep.VacuumTypee != Common.ControlStep.VacuumType.none)
                {
                    controlStep.VacuumStylee = CtrlVacuumStyle;

                    // The valve open and close times are needed only for the inflation style. Both
                    // must be filled in, and they are converted like the delay time.
                    if (controlStep.VacuumStylee == Common.ControlStep.VacuumStyle.Inflation)
                    {
                        if (string.IsNullOrWhiteSpace(CtrlOpenTime))
                        {
                            MessageBoxEx.ShowError(Resource.SolenoidValveOpenTimeCanNotEmpty, Resource.error);
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(CtrlCloseTime))
                        {
                            MessageBoxEx.ShowError(Resource.SolenoidValveCloseTimeCanNotEmpty, Resource.error);
                            return false;
                        }
                        controlStep.OpenTime = BTS.ToUInt32(double.Parse(sysUnit.ToBaseTimeStr(CtrlOpenTime)));
                        controlStep.CloseTime = BTS.ToUInt32(double.Parse(sysUnit.ToBaseTimeStr(CtrlCloseTime)));
                    }
                }
            }

            // Reached only after the chosen branch has passed its checks. The new object replaces
            // any earlier ControlParam.
            CurrentStep.ControlParam = controlStep;
            return true;
        }
    }
}
