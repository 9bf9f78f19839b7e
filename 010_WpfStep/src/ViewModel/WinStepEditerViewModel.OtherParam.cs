/*
 * Turns a step's stored recording, protection and limit settings into the list of OtherParamItem
 * rows that the step editor shows, and converts such a list when the display units change.
 * GetOtherParam reads string fields from stepItem.Prt and objects from stepItem.Limit and
 * stepItem.Prt. It adds one row for each string that holds text and each object that is non-null,
 * converting each stored string to a display string through the unit settings in
 * RuntimeData.SysConfig.SysUnit. UpdateOtherParam takes rows built under an earlier SystemUnit and
 * rewrites their text, through a base value, into the current SysUnit. It picks each row's unit
 * with SysStepLimit.UnitType, so that unit has to match the converter GetOtherParam used for the
 * same ParamType.
 */
using Common;
using static Common.DevType;
using static Common.Unit;
using Newtonsoft.Json;
using Steps;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WpfCommon;
using WpfCommon.Models.Step;
using Step = Common.Step;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel
    {
        /// <summary>
        /// 获取新建步次数据
        /// </summary>
        /// <param name="stepItem">步次</param>
        /// <param name="currRange">电流量程</param>
        private List<OtherParamItem> GetOtherParam(StepItem stepItem, float currRange)
        {
            // The unit settings are read once and used for every row, so all converted text in one
            // returned list shares the same units. A caller that later converts this list with
            // UpdateOtherParam has to pass these same settings as oldUnits.
            SystemUnit oldUnits = RuntimeData.SysConfig.SysUnit;
            List<OtherParamItem> listTemp = new List<OtherParamItem>();
            // A null step means a new step. It gets only a RecordTime row, and no Prt or Limit
            // field is read. The device type is compared by the integer value of its enum, so any
            // DevType whose value is at or below BTS25 gets the stored string "10000" and any
            // higher one gets "1000", each passed through ToDisplayTimeStr.
            if (stepItem == null)
            {
                //新建 - 指定一些默认值
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.RecordTime, Value = (int)DevType <= (int)Common.DevType.type.BTS25 ? oldUnits.ToDisplayTimeStr("10000") : oldUnits.ToDisplayTimeStr("1000") });

                return listTemp;
            }

            #region 通用部分

            // Each row below is added only when its stored string is not null, empty or
            // whitespace, so a blank field gives no row rather than an empty one. The order of
            // these checks is the order of rows in the returned list. Fields in this region are
            // read in every mode, unlike the limit region further down.
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.recordTime))
            {
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.RecordTime, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.recordTime) });
            }

            if (!string.IsNullOrWhiteSpace(stepItem.Prt.recordCurr))
            {
                // Current values pass currRange along with the string, so the same stored current
                // can display differently on a channel with another range. Voltage, time and
                // temperature conversions do not take it.
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.RecordCurr, Value = oldUnits.ToDisplayCurrStr(stepItem.Prt.recordCurr, currRange) });
            }

            if (!string.IsNullOrWhiteSpace(stepItem.Prt.recordVolt))
            {
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.RecordVolt, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.recordVolt) });
            }

            //< 辅助电极
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxRecordTime))
            {
                // Auxiliary recording fields follow the same pattern as the main ones. Their
                // temperature is converted with ToDisplayTempStr.
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxRecordTime, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.auxRecordTime) });
            }

            if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxRecordVolt))
            {
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxRecordVolt, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.auxRecordVolt) });
            }

            if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxRecordTemp))
            {
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxRecordTemp, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.auxRecordTemp) });
            }
            // Record1 to Record3 are objects, not strings. They are stored as ObjectValue with no
            // unit conversion, and UpdateOtherParam passes these row types through untouched.
            if (stepItem.Limit.record1 != null)
            {
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Record1, ObjectValue = stepItem.Limit.record1 });
            }

            if (stepItem.Limit.record2 != null)
            {
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Record2, ObjectValue = stepItem.Limit.record2 });
            }

            if (stepItem.Limit.record3 != null)
            {
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Record3, ObjectValue = stepItem.Limit.record3 });
            }

            #endregion 通用部分

            #region 极限参数

            // Protection and monitoring rows are built only in professional mode. Outside it,
            // these fields produce no rows even when they are set on the step, so the list holds
            // only the common-region rows plus the RecordTime default added at the end.
            if (IsProfessionalMode)
            {
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtVoltH))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtVoltH, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.prtVoltH) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtVoltL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtVoltL, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.prtVoltL) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtVoltLContinueDelayTime))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtVoltLContinueTime, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.prtVoltLContinueDelayTime) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtEndVoltH))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtEndVoltH, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.prtEndVoltH) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtEndVoltL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtEndVoltL, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.prtEndVoltL) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtCurrH))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtCurrH, Value = oldUnits.ToDisplayCurrStr(stepItem.Prt.prtCurrH, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtCurrL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtCurrL, Value = oldUnits.ToDisplayCurrStr(stepItem.Prt.prtCurrL, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtCapH))
                {
                    // Capacity limits, and the power limits just below, also pass currRange to
                    // their converters, as the current limits do.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtCapH, Value = oldUnits.ToDisplayCapStr(stepItem.Prt.prtCapH, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtCapL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtCapL, Value = oldUnits.ToDisplayCapStr(stepItem.Prt.prtCapL, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtPowerH))
                {
                    // The stored prtPowerH and prtPowerL map to the PowerBandPrtH and
                    // PowerBandPrtL row types. From here on, the row's ParamType, not the source
                    // field, is what identifies the value.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PowerBandPrtH, Value = oldUnits.ToDisplayPowStr(stepItem.Prt.prtPowerH, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtPowerL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PowerBandPrtL, Value = oldUnits.ToDisplayPowStr(stepItem.Prt.prtPowerL, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.delayTime))
                {
                    // The field delayTime maps to PrtContinueTime, while delayStep further down
                    // maps to the DelayTime row type. Matching a row back to its field has to go
                    // by these pairings.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtContinueTime, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.delayTime) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxPrtVoltH))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxPrtVoltH, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.auxPrtVoltH) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxPrtVoltL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxPrtVoltL, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.auxPrtVoltL) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxPrtDiffVolt))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxPrtDiffVolt, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.auxPrtDiffVolt) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxPrtTempH))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxPrtTempH, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.auxPrtTempH) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxPrtTempL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxPrtTempL, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.auxPrtTempL) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.delayStep))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DelayTime, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.delayStep) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.delayContinue))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DelayContinue, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.delayContinue) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.delayMainAux))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DelayMainAux, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.delayMainAux) });
                }
                // This row holds two values. It is added when either the time or the voltage field
                // is filled, and both are then converted: the time into Value and the voltage into
                // Value2. One of the two may therefore come from a blank field. UpdateOtherParam
                // depends on this layout when it treats Value2 of a tapingBat row as a voltage.
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtBfgsTime) || !string.IsNullOrWhiteSpace(stepItem.Prt.prtBfgsVolt))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.tapingBat, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.prtBfgsTime), Value2 = oldUnits.ToDisplayVoltStr(stepItem.Prt.prtBfgsVolt) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxTempContinueH))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxTempContinueH, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.auxTempContinueH) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.auxTempContinueL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.AuxTempContinueL, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.auxTempContinueL) });
                }
                // Cycle IR settings form one composite row. It is built when any of the four
                // strings is filled or when the current-section object exists.
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.CycleIR) || !string.IsNullOrWhiteSpace(stepItem.Prt.CycleIrDiffCurr) || !string.IsNullOrWhiteSpace(stepItem.Prt.CycleIRDiffVolt) || !string.IsNullOrWhiteSpace(stepItem.Prt.CycleIRMainAuxDiffVolt) || stepItem.Prt.CycleIrCurrSectionn != null)
                {
                    // The row's payload is a CycleIRParam held in ObjectValue. It keeps its own
                    // reference to the unit settings its strings were converted with.
                    CycleIRParam param = new CycleIRParam();
                    param.SysUnit = oldUnits;
                    // IR resistance uses the generic converter with Unit.type.IR. The differential
                    // current uses the current converter with currRange, and both voltage
                    // differences use the voltage converter.
                    param.CycleIRValue = oldUnits.ToDisplayValueStr(stepItem.Prt.CycleIR, Unit.type.IR, currRange);
                    param.DiffCurr = oldUnits.ToDisplayCurrStr(stepItem.Prt.CycleIrDiffCurr, currRange);
                    param.DiffVolt = oldUnits.ToDisplayVoltStr(stepItem.Prt.CycleIRDiffVolt);
                    param.MainAuxDiffVolt = oldUnits.ToDisplayVoltStr(stepItem.Prt.CycleIRMainAuxDiffVolt);
                    // The current-section object is copied by reference as it is, with no
                    // conversion.
                    param.CurrSection = stepItem.Prt.CycleIrCurrSectionn;
                    //“循环电阻测试限制参数”：循环IR(Rn)=100±5mΩ;差值电流=2±0.5A;压差=±5±5mV;主辅差=±5±5mV;电流分段=2;
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CycleIRPrt, ObjectValue = param });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.TempBoxTempH))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.BoxTempH, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.TempBoxTempH) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.TempBoxTempL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.BoxTempL, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.TempBoxTempL) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.TempBoxPressH))
                {
                    // Pressure has no dedicated converter here, so it goes through the generic
                    // ToDisplayValueStr with Unit.type.Pa. currRange is passed because that
                    // method's signature takes it.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.BoxPressH, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.TempBoxPressH, Unit.type.Pa, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.TempBoxPressL))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.BoxPressL, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.TempBoxPressL, Unit.type.Pa, currRange) });
                }
                // This row has the same two-value layout as tapingBat, but here Value is a
                // temperature and Value2 is a time. It is added when either field is filled.
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.DTemp) || !string.IsNullOrWhiteSpace(stepItem.Prt.DTime))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DtInvalid, Value = oldUnits.ToDisplayTempStr(stepItem.Prt.DTemp), Value2 = oldUnits.ToDisplayTimeStr(stepItem.Prt.DTime) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.voltJumpValue))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.JumpValue, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.voltJumpValue) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.VoltJumpDiff))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.JumpDiff, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.VoltJumpDiff) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.voltInspect))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltInspect, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.voltInspect) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.voltInspectCnd))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltInspectCnd, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.voltInspectCnd) });
                }
                // Prt objects like this one are added whenever they are non-null and are kept as
                // the raw object in ObjectValue, with no unit conversion.
                if (stepItem.Prt.VoltIntervalDiff != null)
                {
                    //“电压间隔监测参数”：时间间隔=？s, 电压差=？（当时间间隔内电压差≥设定值，即视为通过）
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltIntervalDiff, ObjectValue = stepItem.Prt.VoltIntervalDiff });
                }
                //"恒流压差监测参数”：压差=？（在设定的充电电流条件下，当主辅电压差≤设定值， 即视为通过）
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.DeltaVUpper))
                {
                    // The DeltaV bounds are converted as voltages. The DeltaI bounds below are
                    // converted as currents and need currRange.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DeltaVUpper, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.DeltaVUpper) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.DeltaVLower))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DeltaVLower, Value = oldUnits.ToDisplayVoltStr(stepItem.Prt.DeltaVLower) });
                }
                //"恒压压差监测参数”：压差=？（当恒压阶段压差≥设定值，即视为通过）
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.DeltaIUpper))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DeltaIUpper, Value = oldUnits.ToDisplayCurrStr(stepItem.Prt.DeltaIUpper, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.DeltaILower))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.DeltaILower, Value = oldUnits.ToDisplayCurrStr(stepItem.Prt.DeltaILower, currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.prtCVDeltaIDelay))
                {
                    // prtCVDeltaIDelay maps to the PrtCVContinueTime row type and is converted as
                    // a time.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PrtCVContinueTime, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.prtCVDeltaIDelay) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.PresetReserveTimePause))
                {
                    // PresetReserveTimePause maps to the StartDelay row type.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.StartDelay, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.PresetReserveTimePause) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.SwitchAuxElectrode))
                {
                    // This row carries no value. Only its presence records that SwitchAuxElectrode
                    // had text, and that text is not copied into the row.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.SwitchAuxE, Value = string.Empty });
                }
                if (stepItem.Prt.CapCountEnable != null)
                {
                    //"充电容量统计参数":加上充电容量,当未勾选[起点清0],放电"开始容量统计"结束自动清0后,再执行充电"开始容量统计"设置,容量就要在放电容量的基础上进行累计
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CapCountEnable, ObjectValue = stepItem.Prt.CapCountEnable });
                }

                if (!string.IsNullOrWhiteSpace(stepItem.Prt.Remark))
                {
                    // Remark is free text, and the only stored string copied into a row without
                    // any unit conversion.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Remark, Value = stepItem.Prt.Remark });
                }

                if (!string.IsNullOrWhiteSpace(stepItem.Prt.StepStartVoltDelay))
                {
                    // The three step-start delays are all converted as times and each gets its own
                    // row type.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.StepStartVoltDelay, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.StepStartVoltDelay) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.StepStartCurrDelay))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.StepStartCurrDelay, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.StepStartCurrDelay) });
                }

                if (!string.IsNullOrWhiteSpace(stepItem.Prt.StepStartCurrLowerDelay))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.StepStartCurrLowerDelay, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.StepStartCurrLowerDelay) });
                }

                if (!string.IsNullOrWhiteSpace(stepItem.Prt.ChgDchgTimePrt))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.ChgDchgTimePrt, Value = oldUnits.ToDisplayTimeStr(stepItem.Prt.ChgDchgTimePrt) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.ChgDchgStartVoltRate))
                {
                    // For these rate and capacity-change fields the unit is not fixed here. It is
                    // looked up with SysStepLimit.UnitType for the row type, the same lookup
                    // UpdateOtherParam uses, so both directions pick the same unit.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.ChgDchgStartVoltRate, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.ChgDchgStartVoltRate, SysStepLimit.UnitType(SysStepLimit.type.ChgDchgStartVoltRate), currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.CycleCCapChange))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CycleCCapChange, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.CycleCCapChange, SysStepLimit.UnitType(SysStepLimit.type.CycleCCapChange), currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.CycleDCapChange))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CycleDCapChange, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.CycleDCapChange, SysStepLimit.UnitType(SysStepLimit.type.CycleDCapChange), currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.CycleEndCCap))
                {
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CycleEndCCap, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.CycleEndCCap, SysStepLimit.UnitType(SysStepLimit.type.CycleEndCCap), currRange) });
                }
                if (stepItem.Prt.CycleCapEnable != null)
                {
                    //"循环充电电容测试限制参数”：充电电容(规准值±误差)= 500±10%mF (单位按上位机设置) 电容比(规准值±误差)= 85±5%
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CycleCap, ObjectValue = stepItem.Prt.CycleCapEnable });
                }
                if (stepItem.Prt.TempFloww != null)
                {
                    //"温度流量限制参数":温度=?；流量=？；设备连续性温度波动≤？;连续性流量波动≥？
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.BoxTemp, ObjectValue = stepItem.Prt.TempFloww });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.platVolt1))
                {
                    //Note: 数值给中文,字段: associatedCapacityNotReach1= "关联容量未达标电压脉冲值一" 
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PlatVolt1, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.platVolt1, SysStepLimit.UnitType(SysStepLimit.type.PlatVolt1), currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.platVolt2))
                {
                    //Note: 数值给中文,字段: associatedCapacityNotReach2= "关联容量未达标电压脉冲值二" 
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PlatVolt2, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.platVolt2, SysStepLimit.UnitType(SysStepLimit.type.PlatVolt2), currRange) });
                }
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.platVolt3))
                {
                    //Note: 数值给中文,字段: associatedCapacityNotReach3 
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.PlatVolt3, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.platVolt3, SysStepLimit.UnitType(SysStepLimit.type.PlatVolt3), currRange) });
                }

                //"压降限制参数”：压降=？                
                if (stepItem.Prt.PressRate != null)
                {
                    // PressRate is added whole under the Rate row type as ObjectValue.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Rate, ObjectValue = stepItem.Prt.PressRate });
                }
                //”回路校验限制参数”：回路误差=？
                if (!string.IsNullOrWhiteSpace(stepItem.Prt.VoltWiringPrt))
                {
                    // The wiring-check value also takes its unit from SysStepLimit.UnitType.
                    listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltWiringPrt, Value = oldUnits.ToDisplayValueStr(stepItem.Prt.VoltWiringPrt, SysStepLimit.UnitType(SysStepLimit.type.VoltWiringPrt), currRange) });
                }
            }

            #endregion 极限参数

            // The RecordTime row is always present on return. If the stored recordTime was blank,
            // or the mode skipped nothing relevant but the field was empty, a default is appended
            // at the end of the list instead of near the start.
            if (listTemp.Where(item => item.ParamType == SysStepLimit.type.RecordTime).Count() == 0)
            {
                // The device split is the same as for a new step, but the lower types get "30000"
                // here where a new step gets "10000"; higher types get "1000" in both cases. For
                // example, a step with an empty recordTime on a device at or below BTS25 ends with
                // a RecordTime row holding ToDisplayTimeStr("30000").
                listTemp.Add(new OtherParamItem() { ParamType = SysStepLimit.type.RecordTime, Value = (int)DevType <= (int)Common.DevType.type.BTS25 ? oldUnits.ToDisplayTimeStr("30000") : oldUnits.ToDisplayTimeStr("1000") });
            }

            // The list is freshly built on each call, so changing it does not affect stepItem.
            // Object payloads inside it, however, are the step's own objects.
            return listTemp;
        }

        /// <summary>
        /// 重构步次参数
        /// </summary>
        /// <param name="otherParams">步次参数</param>
        /// <param name="oldUnits">原单位</param>
        /// <param name="currRange">电流量程</param>
        private List<OtherParamItem> UpdateOtherParam(List<OtherParamItem> otherParams, SystemUnit oldUnits, float currRange)
        {
            // Re-expresses each row's display text from oldUnits into the current SysUnit by
            // passing it through its base value string. The rows are changed in place and the same
            // objects are added to the new list, so the caller's input list sees the new text too;
            // only the list object is new. An empty input gives an empty list.
            List<OtherParamItem> listTemp = new List<OtherParamItem>();
            // The target units are read from the runtime configuration, not passed in, so calling
            // this with oldUnits equal to the current settings sends each text to base and back in
            // the same units.
            SystemUnit units = RuntimeData.SysConfig.SysUnit;
            // Input order is kept, so rows appear in the same order as GetOtherParam produced
            // them.
            foreach (OtherParamItem item in otherParams)
            {
                //保持不变的参数
                if (item.ParamType == SysStepLimit.type.Record1 || item.ParamType == SysStepLimit.type.Record2 || item.ParamType == SysStepLimit.type.Record3)
                {
                    // Record rows skip both conversion steps and keep their ObjectValue exactly as
                    // given.
                    listTemp.Add(item);
                    continue;
                }

                // The unit of Value comes from the row type alone. A row whose Value was produced
                // by a different converter in GetOtherParam would be read back in the wrong unit.
                Unit.type TempUnit = SysStepLimit.UnitType(item.ParamType);
                // The base string does not depend on display units. Converting out of oldUnits
                // first and then into units leaves the row as if GetOtherParam had built it under
                // the current settings.
                string strBaseVal = oldUnits.ToBaseValueStr(item.Value, TempUnit);
                // Value is converted here, and Value2 (the second field of the taping-battery and
                // temperature-rise items) below. Any ObjectValue is left as it was.
                // currRange is passed because current, capacity and power display depend on it.
                item.Value = units.ToDisplayValueStr(strBaseVal, TempUnit, currRange);
                // Value2 is set only by the two-value rows, so these are the only types that need
                // a second conversion.
                if (item.ParamType == SysStepLimit.type.tapingBat)
                {
                    // For tapingBat, Value holds the time and Value2 the voltage, so Value2 uses
                    // the voltage pair of base and display methods.
                    item.Value2 = units.ToDisplayVoltStr(oldUnits.ToBaseVoltStr(item.Value2));
                }
                else if (item.ParamType == SysStepLimit.type.DtInvalid)
                {
                    // For DtInvalid, Value holds the temperature and Value2 the time, so Value2
                    // uses the time pair.
                    item.Value2 = units.ToDisplayTimeStr(oldUnits.ToBaseTimeStr(item.Value2));
                }

                listTemp.Add(item);
            }

            // The returned list holds the same item objects as otherParams, now carrying text in
            // the current units.
            return listTemp;
        }
    }
}
