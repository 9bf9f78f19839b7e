/*
 * Moves step protection and record settings between the editor's display-unit strings and the
 * base-unit strings kept on a step. LoadOtherParam walks a list of typed parameter items and
 * writes each one into the Prt or Limit object of a StepItem. LoadGlobalParam and GetStepPrtItem
 * are a pair: the first turns a stored StepPrtItem into a GlobalStepParam for display, and the
 * second builds a fresh StepPrtItem from that view for saving. All three consult
 * IsProfessionalMode, and the two global methods gate the same fields under it. LoadOtherParam and
 * LoadGlobalParam read SysConfig.SysUnit, while GetStepPrtItem is handed its SystemUnit by the
 * caller.
 */
using Common;
using Steps;
using System;
using System.Collections.Generic;
using System.Windows;
using WpfCommon.Models.Step;
using static WpfCommon.RuntimeData;
using System.Windows.Controls;
using Network;
using System.Windows.Media.Animation;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using WpfCommon;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// Copies the extra step parameters from the editor into stepItem's protection (Prt) and
        /// limit settings, turning display-unit strings into base-unit strings. stepItem.Prt and
        /// stepItem.Limit must be non-null. otherParams must be non-null, and an empty list changes
        /// nothing.
        /// </summary>
        private void LoadOtherParam(StepItem stepItem, List<OtherParamItem> otherParams)
        {
            // The unit settings are read once, so every conversion in this pass uses the same
            // units.
            SystemUnit systemUnit = SysConfig.SysUnit;
            // Items are applied in list order, and each one runs through both if-chains below.
            // Elements are not checked for null, so a null entry throws NullReferenceException
            // when ParamType is read.
            foreach (var i in otherParams)
            {
                // Items whose ParamType matches no branch in either chain are skipped. A type
                // listed twice is applied twice, so the last entry wins. The direct casts in this
                // first chain throw InvalidCastException when ObjectValue holds another type. A
                // null ObjectValue goes through and clears the record step.
                if (i.ParamType == SysStepLimit.type.RecordTime) { stepItem.Prt.recordTime = systemUnit.ToBaseTimeStr(i.Value); }
                else if (i.ParamType == SysStepLimit.type.RecordCurr) { stepItem.Prt.recordCurr = systemUnit.ToBaseCurrStr(i.Value); }
                else if (i.ParamType == SysStepLimit.type.RecordVolt) { stepItem.Prt.recordVolt = systemUnit.ToBaseVoltStr(i.Value); }
                else if (i.ParamType == SysStepLimit.type.AuxRecordTime) { stepItem.Prt.auxRecordTime = systemUnit.ToBaseTimeStr(i.Value); }
                else if (i.ParamType == SysStepLimit.type.AuxRecordVolt) { stepItem.Prt.auxRecordVolt = systemUnit.ToBaseVoltStr(i.Value); }
                else if (i.ParamType == SysStepLimit.type.AuxRecordTemp) { stepItem.Prt.auxRecordTemp = systemUnit.ToBaseTempStr(i.Value); }
                else if (i.ParamType == SysStepLimit.type.Record1) { stepItem.Limit.record1 = (RecordStep)i.ObjectValue; }
                else if (i.ParamType == SysStepLimit.type.Record2) { stepItem.Limit.record2 = (RecordStep)i.ObjectValue; }
                else if (i.ParamType == SysStepLimit.type.Record3) { stepItem.Limit.record3 = (RecordStep)i.ObjectValue; }

                // This second chain runs after the first for the same item and holds none of the
                // same types, so one item sets at most one target. Outside professional mode every
                // protection limit below is ignored, and the step keeps whatever values it already
                // had.
                if (IsProfessionalMode)
                {
                    // Worked case: an item of type PrtCurrL with IsProfessionalMode true matches
                    // nothing in the first chain, then lands on the PrtCurrL branch here and sets
                    // only prtCurrL. Each branch picks the converter for its field's quantity, so
                    // voltage fields use ToBaseVoltStr, currents ToBaseCurrStr, and so on.
                    if (i.ParamType == SysStepLimit.type.PrtVoltH) { stepItem.Prt.prtVoltH = systemUnit.ToBaseVoltStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.PrtVoltL) { stepItem.Prt.prtVoltL = systemUnit.ToBaseVoltStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.PrtVoltLContinueTime) { stepItem.Prt.prtVoltLContinueDelayTime = systemUnit.ToBaseTimeStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.PrtEndVoltH) { stepItem.Prt.prtEndVoltH = systemUnit.ToBaseVoltStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.PrtEndVoltL) { stepItem.Prt.prtEndVoltL = systemUnit.ToBaseVoltStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.PrtCurrH) { stepItem.Prt.prtCurrH = systemUnit.ToBaseCurrStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.PrtCurrL) { stepItem.Prt.prtCurrL = systemUnit.ToBaseCurrStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.PrtCapH) { stepItem.Prt.prtCapH = systemUnit.ToBaseCapStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.PrtCapL) { stepItem.Prt.prtCapL = systemUnit.ToBaseCapStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.PowerBandPrtH) { stepItem.Prt.prtPowerH = systemUnit.ToBasePowStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.PowerBandPrtL) { stepItem.Prt.prtPowerL = systemUnit.ToBasePowStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.PrtContinueTime) { stepItem.Prt.delayTime = systemUnit.ToBaseTimeStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.AuxPrtVoltH) { stepItem.Prt.auxPrtVoltH = systemUnit.ToBaseVoltStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.AuxPrtVoltL) { stepItem.Prt.auxPrtVoltL = systemUnit.ToBaseVoltStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.AuxPrtDiffVolt) { stepItem.Prt.auxPrtDiffVolt = systemUnit.ToBaseVoltStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.AuxPrtTempH) { stepItem.Prt.auxPrtTempH = systemUnit.ToBaseTempStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.AuxPrtTempL) { stepItem.Prt.auxPrtTempL = systemUnit.ToBaseTempStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.DelayTime) { stepItem.Prt.delayStep = systemUnit.ToBaseTimeStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.DelayContinue) { stepItem.Prt.delayContinue = systemUnit.ToBaseTimeStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.DelayMainAux) { stepItem.Prt.delayMainAux = systemUnit.ToBaseTimeStr(i.Value); }


                    else if (i.ParamType == SysStepLimit.type.tapingBat) { stepItem.Prt.prtBfgsTime = systemUnit.ToBaseTimeStr(i.Value); stepItem.Prt.prtBfgsVolt = systemUnit.ToBaseVoltStr(i.Value2); }


                    else if (i.ParamType == SysStepLimit.type.AuxTempContinueH) { stepItem.Prt.auxTempContinueH = systemUnit.ToBaseTempStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.AuxTempContinueL) { stepItem.Prt.auxTempContinueL = systemUnit.ToBaseTempStr(i.Value); }

                    else if (i.ParamType == SysStepLimit.type.CycleIRPrt) 
                    {
                        // An ObjectValue that is not a CycleIRParam gives null here, and then
                        // every cycle internal-resistance field on the step keeps its earlier
                        // value.
                        var cycleIRParam = i.ObjectValue as CycleIRParam;
                        // The five assignments below happen together, and only when the cast
                        // succeeded.
                        if (cycleIRParam != null)
                        {
                            // Resistance goes through the generic ToBaseValueStr with
                            // Unit.type.IR, and LoadGlobalParam converts CycleIR back with the
                            // same type.
                            stepItem.Prt.CycleIR = systemUnit.ToBaseValueStr(cycleIRParam.CycleIRValue, Unit.type.IR);
                            // DiffCurr is a current, and the field written is CycleIrDiffCurr with
                            // a lower-case r, which LoadGlobalParam reads back under
                            // Unit.type.Curr.
                            stepItem.Prt.CycleIrDiffCurr = systemUnit.ToBaseCurrStr(cycleIRParam.DiffCurr);
                            // Voltage differences use the voltage converter, the same unit
                            // LoadGlobalParam uses for CycleIRDiffVolt.
                            stepItem.Prt.CycleIRDiffVolt = systemUnit.ToBaseVoltStr(cycleIRParam.DiffVolt);
                            stepItem.Prt.CycleIRMainAuxDiffVolt = systemUnit.ToBaseVoltStr(cycleIRParam.MainAuxDiffVolt);
                            // The current section is copied as it stands, with no unit conversion,
                            // unlike the four values above it.
                            stepItem.Prt.CycleIrCurrSectionn = cycleIRParam.CurrSection;
                        }
                    }

                    else if (i.ParamType == SysStepLimit.type.BoxTempH) { stepItem.Prt.TempBoxTempH = systemUnit.ToBaseTempStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.BoxTempL) { stepItem.Prt.TempBoxTempL = systemUnit.ToBaseTempStr(i.Value); }
                    else if (i.ParamType == SysStepLimit.type.BoxPressH) { stepItem.Prt.TempBoxPressH = systemUnit.ToBaseValueStr(i.Value, Unit.type.Pa); }
                    else if (i.ParamType == SysStepLimit.type.BoxPressL) { stepItem.Prt.TempBoxPressL = systemUnit.ToBaseValueStr(i.Value, Unit.type.Pa); }


                    else if (i.ParamType == SysStepLimit.type.DtInvalid) { stepItem.Prt.DTemp = systemUnit.ToBaseTempStr(i.Value); stepItem.Prt.DTime = systemUnit.ToBaseTimeStr(i.Value2); }
                    else if (i.ParamType == SysStepLimit.type.JumpValue) { stepItem.Prt.voltJumpValue = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }
                    else if (i.ParamType == SysStepLimit.type.JumpDiff) { stepItem.Prt.VoltJumpDiff = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }

                    else if (i.ParamType == SysStepLimit.type.VoltInspect) { stepItem.Prt.voltInspect = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }
                    else if (i.ParamType == SysStepLimit.type.VoltInspectCnd) { stepItem.Prt.voltInspectCnd = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }
                    else if (i.ParamType == SysStepLimit.type.VoltIntervalDiff) { stepItem.Prt.VoltIntervalDiff = i.ObjectValue as VoltIntervalDiffParam; }


                    else if (i.ParamType == SysStepLimit.type.DeltaVUpper) { stepItem.Prt.DeltaVUpper = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }
                    else if (i.ParamType == SysStepLimit.type.DeltaVLower) { stepItem.Prt.DeltaVLower = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }

                    else if (i.ParamType == SysStepLimit.type.DeltaIUpper) { stepItem.Prt.DeltaIUpper = systemUnit.ToBaseValueStr(i.Value, Unit.type.Curr); }
                    else if (i.ParamType == SysStepLimit.type.DeltaILower) { stepItem.Prt.DeltaILower = systemUnit.ToBaseValueStr(i.Value, Unit.type.Curr); }


                    else if (i.ParamType == SysStepLimit.type.PrtCVContinueTime) { stepItem.Prt.prtCVDeltaIDelay = systemUnit.ToBaseValueStr(i.Value, Unit.type.Time); }//恒压阶段Δi延时
                    else if (i.ParamType == SysStepLimit.type.StartDelay) { stepItem.Prt.PresetReserveTimePause = systemUnit.ToBaseValueStr(i.Value, Unit.type.Time); }//预设保留时间暂停

                    else if (i.ParamType == SysStepLimit.type.SwitchAuxE) { stepItem.Prt.SwitchAuxElectrode = "1"; }

                    else if (i.ParamType == SysStepLimit.type.CapCountEnable) { stepItem.Prt.CapCountEnable = i.ObjectValue as CapCountEnableType; }
                    else if (i.ParamType == SysStepLimit.type.Remark) { stepItem.Prt.Remark = i.Value; }

                    else if (i.ParamType == SysStepLimit.type.StepStartVoltDelay)
                    {
                        // The three step-start delays pass Unit.type.Time to the generic converter
                        // rather than calling ToBaseTimeStr, as do PrtCVContinueTime, StartDelay
                        // and ChgDchgTimePrt. The ChgDchgStartVoltRate and cycle capacity branches
                        // instead ask SysStepLimit.UnitType for the unit of their ParamType, so
                        // that mapping sets their unit.
                        stepItem.Prt.StepStartVoltDelay = systemUnit.ToBaseValueStr(i.Value, Unit.type.Time);
                    }
                    else if (i.ParamType == SysStepLimit.type.StepStartCurrDelay)
                    {
                        // These branches read only i.Value. Value2 is read only by tapingBat and
                        // DtInvalid, which each split one item into two fields. tapingBat sends
                        // Value to prtBfgsTime and Value2 to prtBfgsVolt. DtInvalid sends Value to
                        // DTemp and Value2 to DTime.
                        stepItem.Prt.StepStartCurrDelay = systemUnit.ToBaseValueStr(i.Value, Unit.type.Time);
                    }
                    else if (i.ParamType == SysStepLimit.type.StepStartCurrLowerDelay)
                    {
                        // SwitchAuxE writes "1" without reading the item, so this method can set
                        // that flag but never clear it. Remark is stored as typed, with no
                        // conversion. The branches that read ObjectValue through as
                        // (VoltIntervalDiff, CapCountEnable, CycleCap, BoxTemp, Rate) store null
                        // when the object is of another type, replacing any earlier value, unlike
                        // CycleIRPrt.
                        stepItem.Prt.StepStartCurrLowerDelay = systemUnit.ToBaseValueStr(i.Value, Unit.type.Time);
                    }
                    else if (i.ParamType == SysStepLimit.type.ChgDchgTimePrt) { stepItem.Prt.ChgDchgTimePrt = systemUnit.ToBaseValueStr(i.Value, Unit.type.Time); }
                    else if (i.ParamType == SysStepLimit.type.ChgDchgStartVoltRate) { stepItem.Prt.ChgDchgStartVoltRate = systemUnit.ToBaseValueStr(i.Value, SysStepLimit.UnitType(i.ParamType)); }
                    else if (i.ParamType == SysStepLimit.type.CycleCCapChange) { stepItem.Prt.CycleCCapChange = systemUnit.ToBaseValueStr(i.Value, SysStepLimit.UnitType(i.ParamType)); }
                    else if (i.ParamType == SysStepLimit.type.CycleDCapChange) { stepItem.Prt.CycleDCapChange = systemUnit.ToBaseValueStr(i.Value, SysStepLimit.UnitType(i.ParamType)); }
                    else if (i.ParamType == SysStepLimit.type.CycleEndCCap) { stepItem.Prt.CycleEndCCap = systemUnit.ToBaseValueStr(i.Value, SysStepLimit.UnitType(i.ParamType)); }
                    else if (i.ParamType == SysStepLimit.type.CycleCap) { stepItem.Prt.CycleCapEnable = i.ObjectValue as CycleCapEnableType; }
                    else if (i.ParamType == SysStepLimit.type.BoxTemp) { stepItem.Prt.TempFloww = i.ObjectValue as TempFlow; }

                    else if (i.ParamType == SysStepLimit.type.PlatVolt1) { stepItem.Prt.platVolt1 = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }

                    else if (i.ParamType == SysStepLimit.type.PlatVolt2) { stepItem.Prt.platVolt2 = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }

                    else if (i.ParamType == SysStepLimit.type.PlatVolt3) { stepItem.Prt.platVolt3 = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }
                    else if (i.ParamType == SysStepLimit.type.Rate) { stepItem.Prt.PressRate = i.ObjectValue as RateParam; }
                    else if (i.ParamType == SysStepLimit.type.VoltWiringPrt) { stepItem.Prt.VoltWiringPrt = systemUnit.ToBaseValueStr(i.Value, Unit.type.Volt); }
                }
            }
        }

        /// <summary>
        /// Builds the global protection view from stored base-unit settings, turning each value
        /// into display units. This is the reverse of GetStepPrtItem, and the two must convert the
        /// same fields with the same Unit.type, or values will drift on each save.
        /// </summary>
        private GlobalStepParam LoadGlobalParam(StepPrtItem globalPrt, float currRange)
        {
            // The unit settings come from SysConfig here, whereas GetStepPrtItem takes its
            // SystemUnit as an argument. The pair converts consistently only when that argument
            // holds the same settings.
            SystemUnit systemUnit = SysConfig.SysUnit;
            // The result is created before the null check, so both return paths give the caller a
            // new object.
            GlobalStepParam p = new GlobalStepParam();
            // With no stored settings, a blank GlobalStepParam is returned so the editor still has
            // an object to bind to.
            if (globalPrt == null)
            {
                return p;
            }

            // Record intervals appear only in professional mode. Otherwise they stay at their
            // GlobalStepParam defaults, and GetStepPrtItem will not write them back either.
            if (IsProfessionalMode)
            {
                // currRange is passed to every display conversion, while the reverse conversion in
                // GetStepPrtItem takes no range.
                p.TimeRecord = systemUnit.ToDisplayValueStr(globalPrt.recordTime, Unit.type.Time, currRange);
                // The voltage and current record intervals pass Unit.type.Volt and Unit.type.Curr,
                // matching recordVolt and recordCurr in GetStepPrtItem.
                p.VoltRecord = systemUnit.ToDisplayValueStr(globalPrt.recordVolt, Unit.type.Volt, currRange);
                p.CurrRecord = systemUnit.ToDisplayValueStr(globalPrt.recordCurr, Unit.type.Curr, currRange);
            }

            // Fields outside the IsProfessionalMode blocks are filled in every mode. PrtDelayTime
            // reads delayTime, the field that LoadOtherParam writes for a PrtContinueTime item.
            p.PrtDelayTime = systemUnit.ToDisplayValueStr(globalPrt.delayTime, Unit.type.Time, currRange);

            // The voltage limits read prtVoltH and prtVoltL, the field names LoadOtherParam writes
            // for PrtVoltH and PrtVoltL items.
            p.PrtMaxVolt = systemUnit.ToDisplayValueStr(globalPrt.prtVoltH, Unit.type.Volt, currRange);
            p.PrtMinVolt = systemUnit.ToDisplayValueStr(globalPrt.prtVoltL, Unit.type.Volt, currRange);

            // Both current limits are shown in every mode, unlike the current record interval
            // above.
            p.PrtMaxCurr = systemUnit.ToDisplayValueStr(globalPrt.prtCurrH, Unit.type.Curr, currRange);
            p.PrtMinCurr = systemUnit.ToDisplayValueStr(globalPrt.prtCurrL, Unit.type.Curr, currRange);

            // Only the upper capacity limit is carried in the global settings. The lower limit,
            // prtCapL, is not shown here.
            p.PrtMaxCap = systemUnit.ToDisplayValueStr(globalPrt.prtCapH, Unit.type.Cap, currRange);


            // Worked case for a non-professional load: the record intervals, aux records, continue
            // temperatures, cycle IR values, DTemp and DTime, incubator pressures, delays and Bfgs
            // values all keep their GlobalStepParam defaults. The limits between these blocks are
            // still filled from globalPrt.
            if (IsProfessionalMode)
            {
                // The auxiliary time record is shown only for devices where Is4SNormal holds. On
                // other devices it stays at its default even in professional mode.
                if (Common.DevType.Is4SNormal(DevType)) { p.AuxTimeRecord = systemUnit.ToDisplayValueStr(globalPrt.auxRecordTime, Unit.type.Time, currRange); }

                // The aux voltage and temperature records skip the device check that applies to
                // AuxTimeRecord just above.
                p.AuxVoltRecord = systemUnit.ToDisplayValueStr(globalPrt.auxRecordVolt, Unit.type.Volt, currRange);
                p.AuxTempRecord = systemUnit.ToDisplayValueStr(globalPrt.auxRecordTemp, Unit.type.Temp, currRange);
            }

            // The aux protection limits are shown in every mode. AuxPrtDeltaVolt reads
            // auxPrtDiffVolt, the field set for an AuxPrtDiffVolt item in LoadOtherParam.
            p.AuxPrtMaxVolt = systemUnit.ToDisplayValueStr(globalPrt.auxPrtVoltH, Unit.type.Volt, currRange);
            p.AuxPrtMinVolt = systemUnit.ToDisplayValueStr(globalPrt.auxPrtVoltL, Unit.type.Volt, currRange);
            p.AuxPrtDeltaVolt = systemUnit.ToDisplayValueStr(globalPrt.auxPrtDiffVolt, Unit.type.Volt, currRange);

            // The aux temperature limits use Unit.type.Temp, pairing with auxPrtTempH and
            // auxPrtTempL, which GetStepPrtItem writes back.
            p.AuxPrtMaxTemp = systemUnit.ToDisplayValueStr(globalPrt.auxPrtTempH, Unit.type.Temp, currRange);
            p.AuxPrtMinTemp = systemUnit.ToDisplayValueStr(globalPrt.auxPrtTempL, Unit.type.Temp, currRange);

            if (IsProfessionalMode)
            {
                // The continue temperatures use Unit.type.Temp, the same type GetStepPrtItem uses
                // to write auxTempContinueH and auxTempContinueL back.
                p.AuxTempContinueH = systemUnit.ToDisplayValueStr(globalPrt.auxTempContinueH, Unit.type.Temp, currRange);
                p.AuxTempContinueL = systemUnit.ToDisplayValueStr(globalPrt.auxTempContinueL, Unit.type.Temp, currRange);

                // This group reads four of the Prt fields that a CycleIRPrt item fills in
                // LoadOtherParam. CycleIrCurrSectionn, the fifth field that item sets, has no
                // counterpart in GlobalStepParam here.
                p.CycleIR = systemUnit.ToDisplayValueStr(globalPrt.CycleIR, Unit.type.IR, currRange);
                p.CycleIRDiffVolt = systemUnit.ToDisplayValueStr(globalPrt.CycleIRDiffVolt, Unit.type.Volt, currRange);
                p.CycleIRMainAuxDiffVolt = systemUnit.ToDisplayValueStr(globalPrt.CycleIRMainAuxDiffVolt, Unit.type.Volt, currRange);
                p.CycleIRDiffCurr = systemUnit.ToDisplayValueStr(globalPrt.CycleIrDiffCurr, Unit.type.Curr, currRange);

                // DTemp is a temperature and DTime a time, the pair that a DtInvalid item carries
                // as Value and Value2.
                p.DTemp = systemUnit.ToDisplayValueStr(globalPrt.DTemp, Unit.type.Temp, currRange);
                p.DTime = systemUnit.ToDisplayValueStr(globalPrt.DTime, Unit.type.Time, currRange);
            }

            // The incubator temperature limits read TempBoxTempH and TempBoxTempL and are shown in
            // every mode. The pressure limits below are shown only in professional mode.
            p.IncubatorMaxTemp = systemUnit.ToDisplayValueStr(globalPrt.TempBoxTempH, Unit.type.Temp, currRange);
            p.IncubatorMinTemp = systemUnit.ToDisplayValueStr(globalPrt.TempBoxTempL, Unit.type.Temp, currRange);

            if (IsProfessionalMode)
            {
                // Pressure uses Unit.type.Pa, the same type LoadOtherParam uses for BoxPressH and
                // BoxPressL.
                p.IncubatorMaxPress = systemUnit.ToDisplayValueStr(globalPrt.TempBoxPressH, Unit.type.Pa, currRange);
                p.IncubatorMinPress = systemUnit.ToDisplayValueStr(globalPrt.TempBoxPressL, Unit.type.Pa, currRange);
            }

            // The platform voltages are shown in every mode, although LoadOtherParam applies
            // PlatVolt items only in professional mode.
            p.PlatformVolt1 = systemUnit.ToDisplayValueStr(globalPrt.platVolt1, Unit.type.Volt, currRange);
            p.PlatformVolt2 = systemUnit.ToDisplayValueStr(globalPrt.platVolt2, Unit.type.Volt, currRange);
            p.PlatformVolt3 = systemUnit.ToDisplayValueStr(globalPrt.platVolt3, Unit.type.Volt, currRange);
            if (IsProfessionalMode)
            {
                // delayStep is the field LoadOtherParam fills for a DelayTime item. It is separate
                // from delayTime, which holds the protection delay shown as PrtDelayTime above.
                p.DelayStep = systemUnit.ToDisplayValueStr(globalPrt.delayStep, Unit.type.Time, currRange);
                p.DelayContinue = systemUnit.ToDisplayValueStr(globalPrt.delayContinue, Unit.type.Time, currRange);
                p.DelayMainAux = systemUnit.ToDisplayValueStr(globalPrt.delayMainAux, Unit.type.Time, currRange);

                // prtBfgsTime and prtBfgsVolt are shown as a time and a voltage, the two halves of
                // a tapingBat item.
                p.BfgsTime = systemUnit.ToDisplayValueStr(globalPrt.prtBfgsTime, Unit.type.Time, currRange);
                p.BfgsVolt = systemUnit.ToDisplayValueStr(globalPrt.prtBfgsVolt, Unit.type.Volt, currRange);
            }
            // Every field not assigned above, including those in skipped professional blocks,
            // keeps the value GlobalStepParam gives it on construction.
            return p;
        }

        /// <summary>
        /// Builds base-unit protection settings from the global view. A null input gives an empty
        /// StepPrtItem. Professional-only fields are written only in professional mode, so a save
        /// outside that mode leaves them at the StepPrtItem defaults.
        /// </summary>
        private StepPrtItem GetStepPrtItem(GlobalStepParam globalPrt, SystemUnit sysUnit)
        {
            // A new StepPrtItem is built rather than an existing one being updated. Fields this
            // method never assigns come out at StepPrtItem defaults even if they held values
            // before. These include prtCapL, prtVoltLContinueDelayTime, the end-voltage and power
            // limits, and CycleIrCurrSectionn.
            StepPrtItem Prt = new StepPrtItem();
            if (globalPrt == null)
            {
                return Prt;
            }
            // Worked case: suppose IsProfessionalMode was true on load and false on save.
            // TimeRecord was filled, but recordTime is not written, so the returned item holds the
            // StepPrtItem default for it.
            if (IsProfessionalMode)
            {
                Prt.recordTime = sysUnit.ToBaseValueStr(globalPrt.TimeRecord, Unit.type.Time);
                Prt.recordVolt = sysUnit.ToBaseValueStr(globalPrt.VoltRecord, Unit.type.Volt);
                Prt.recordCurr = sysUnit.ToBaseValueStr(globalPrt.CurrRecord, Unit.type.Curr);
            }

            // PrtDelayTime goes back into delayTime with Unit.type.Time, the reverse of the load.
            Prt.delayTime = sysUnit.ToBaseValueStr(globalPrt.PrtDelayTime, Unit.type.Time);

            // These five limits are written in every mode. prtCapH is the only capacity limit this
            // pair of methods carries.
            Prt.prtVoltH = sysUnit.ToBaseValueStr(globalPrt.PrtMaxVolt, Unit.type.Volt);
            Prt.prtVoltL = sysUnit.ToBaseValueStr(globalPrt.PrtMinVolt, Unit.type.Volt);
            Prt.prtCurrH = sysUnit.ToBaseValueStr(globalPrt.PrtMaxCurr, Unit.type.Curr);
            Prt.prtCurrL = sysUnit.ToBaseValueStr(globalPrt.PrtMinCurr, Unit.type.Curr);
            Prt.prtCapH = sysUnit.ToBaseValueStr(globalPrt.PrtMaxCap, Unit.type.Cap);

            if (IsProfessionalMode)
            {
                // This line has no device-type check, unlike LoadGlobalParam. It converts whatever
                // AuxTimeRecord holds, including its default when that field was never loaded.
                Prt.auxRecordTime = sysUnit.ToBaseValueStr(globalPrt.AuxTimeRecord, Unit.type.Time);
                // The aux voltage and temperature records follow the same professional-only rule
                // as the aux time record above.
                Prt.auxRecordVolt = sysUnit.ToBaseValueStr(globalPrt.AuxVoltRecord, Unit.type.Volt);
                Prt.auxRecordTemp = sysUnit.ToBaseValueStr(globalPrt.AuxTempRecord, Unit.type.Temp);
            }

            // The aux protection limits are written in every mode, reversing the matching group in
            // LoadGlobalParam field for field.
            Prt.auxPrtVoltH = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMaxVolt, Unit.type.Volt);
            Prt.auxPrtVoltL = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMinVolt, Unit.type.Volt);
            Prt.auxPrtDiffVolt = sysUnit.ToBaseValueStr(globalPrt.AuxPrtDeltaVolt, Unit.type.Volt);
            Prt.auxPrtTempH = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMaxTemp, Unit.type.Temp);
            Prt.auxPrtTempL = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMinTemp, Unit.type.Temp);

            if (IsProfessionalMode)
            {
                // The continue temperatures go back as Unit.type.Temp into the same fields
                // LoadGlobalParam read them from.
                Prt.auxTempContinueH = sysUnit.ToBaseValueStr(globalPrt.AuxTempContinueH, Unit.type.Temp);
                Prt.auxTempContinueL = sysUnit.ToBaseValueStr(globalPrt.AuxTempContinueL, Unit.type.Temp);

                // This group mirrors the professional block in LoadGlobalParam, with the same
                // units: Ringns for resistance, Mv for voltage differences and Ma100 for current.
                Prt.CycleIR = sysUnit.ToBaseValueStr(globalPrt.CycleIR, Unit.type.IR);
                Prt.CycleIRDiffVolt = sysUnit.ToBaseValueStr(globalPrt.CycleIRDiffVolt, Unit.type.Volt);
                Prt.CycleIRMainAuxDiffVolt = sysUnit.ToBaseValueStr(globalPrt.CycleIRMainAuxDiffVolt, Unit.type.Volt);
                Prt.CycleIrDiffCurr = sysUnit.ToBaseValueStr(globalPrt.CycleIRDiffCurr, Unit.type.Curr);

                // DTemp and DTime are written as two separate fields here, although LoadOtherParam
                // fills both from one DtInvalid item.
                Prt.DTemp = sysUnit.ToBaseValueStr(globalPrt.DTemp, Unit.type.Temp);
                Prt.DTime = sysUnit.ToBaseValueStr(globalPrt.DTime, Unit.type.Time);
            }

            // The incubator temperatures are written in every mode. The pressures that follow are
            // written only in professional mode, with Unit.type.Pa.
            Prt.TempBoxTempH = sysUnit.ToBaseValueStr(globalPrt.IncubatorMaxTemp, Unit.type.Temp);
            Prt.TempBoxTempL = sysUnit.ToBaseValueStr(globalPrt.IncubatorMinTemp, Unit.type.Temp);
            if (IsProfessionalMode)
            {
                Prt.TempBoxPressH = sysUnit.ToBaseValueStr(globalPrt.IncubatorMaxPress, Unit.type.Pa);
                Prt.TempBoxPressL = sysUnit.ToBaseValueStr(globalPrt.IncubatorMinPress, Unit.type.Pa);
            }

            // The platform voltages are written in every mode, each with Unit.type.Volt.
            Prt.platVolt1 = sysUnit.ToBaseValueStr(globalPrt.PlatformVolt1, Unit.type.Volt);
            Prt.platVolt2 = sysUnit.ToBaseValueStr(globalPrt.PlatformVolt2, Unit.type.Volt);
            Prt.platVolt3 = sysUnit.ToBaseValueStr(globalPrt.PlatformVolt3, Unit.type.Volt);
            if (IsProfessionalMode)
            {
                // The three delays convert with Unit.type.Time, reversing the professional delay
                // group in LoadGlobalParam.
                Prt.delayStep = sysUnit.ToBaseValueStr(globalPrt.DelayStep, Unit.type.Time);
                Prt.delayContinue = sysUnit.ToBaseValueStr(globalPrt.DelayContinue, Unit.type.Time);
                Prt.delayMainAux = sysUnit.ToBaseValueStr(globalPrt.DelayMainAux, Unit.type.Time);

                // The balance time and voltage go as a pair, matching the two-value balance item
                // in LoadOtherParam.
                Prt.prtBfgsTime = sysUnit.ToBaseValueStr(globalPrt.BfgsTime, Unit.type.Time);
                Prt.prtBfgsVolt = sysUnit.ToBaseValueStr(globalPrt.BfgsVolt, Unit.type.Volt);
            }
            // The returned object is new on every call, so the caller decides where it is stored.
            // Nothing on the view model is changed here.
            return Prt;
        }
    }
}
