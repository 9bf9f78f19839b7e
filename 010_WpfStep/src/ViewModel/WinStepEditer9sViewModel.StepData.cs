/*
 * Converts between the step editor's view-model rows and the Step9 data model in both directions,
 * and prepares the data behind branch (If) rows. GetStep walks the flat row list. Each ordinary
 * row becomes a StepItem9 through GetRawStepItem, which also copies per-row limits in through
 * LoadOtherParam. If rows and their chained child conditions become cutoff entries on the most
 * recent ordinary step, built by GetIfConditionStep. Global record and protection values move
 * between GlobalStepParam strings and StepPrtAndRecord strings through SysConfig.SysUnit's
 * ToDisplay and ToBase conversions, and GetOtherParam, UpdateOtherParam and
 * GetGlobalPrtOtherParam9 build OtherParamItem lists the same way. ListCutOffVarType is shared
 * state: CreateIfStepItem may append a variable to it, and CreateCompareParmList lists its entries
 * after the fixed comparison types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common;
using static WpfCommon.RuntimeData;
using WpfCommon.Models.Step9;
using WpfCommon.Models.Step;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditer9sViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// 创建并绑定一个分支工步
        /// </summary>
        /// <param name="parentItem"></param>
        /// <param name="conditionItem"></param>
        /// <returns></returns>
        private StepItemModel9s CreateIfStepItem(StepItemModel9s parentItem, CutoffValueItem conditionItem = null)
        {

            // The branch row takes its Index from the parent, so it shares the parent's step
            // number, and ParentItem links it back to the parent for later lookups.
            StepItemModel9s item = new StepItemModel9s(default(StepType.type), true)
            {
                Index = parentItem.Index
            };
            item.ParentItem = parentItem;
            // The auxiliary-channel choices start with one blank entry, followed by one entry per
            // aux channel ID of the current channel; with no current channel only the blank entry
            // remains.
            List<string> list = new List<string>();
            list.Add("");
            if (CurrentChannel != null)
            {
                foreach (Channel a in CurrentChannel.ListAuxChl)
                {
                    list.Add(a.ChlID.ToString());
                }
            }

            item.AuxIdList = list;

            List<CutoffValueItem.Type> compareParams = new List<CutoffValueItem.Type>();
            var allParams = CutoffValueItem.GetAllType(parentItem.StepType);
            // The comparison choices depend on the parent's step type. First() throws
            // InvalidOperationException if the list is empty, which happens when GetAllType
            // returns nothing and ListCutOffVarType is also empty.
            item.ComparedParamList = new ObservableCollection<IfCompareType9sModel>(CreateCompareParmList(parentItem.StepType));
            item.ComparedParamType = item.ComparedParamList.First();

            // Only when an existing condition is passed in (for example, when rows are rebuilt
            // from a loaded step) are the selection, operator, value and action restored;
            // otherwise the row keeps the first choice and default values.
            if (conditionItem != null)
            {
                SystemUnit unit = SysConfig.SysUnit;
                var unitType = CutoffValueItem.GetUnit(conditionItem.T);

                if (conditionItem.OtherVar != null)
                {
                    // Variables are de-duplicated by comparing ToString results, so one variable
                    // is registered in the shared list once even when several conditions reference
                    // it.
                    if (!ListCutOffVarType.Any(varItem => varItem.ToString() == conditionItem.OtherVar.ToString()))
                    {
                        ListCutOffVarType.Add(conditionItem.OtherVar);
                    }
                    // The list is rebuilt after the possible addition so that the variable just
                    // registered appears among this row's choices.
                    item.ComparedParamList = new ObservableCollection<IfCompareType9sModel>(CreateCompareParmList(parentItem.StepType));
                    // Variable entries are matched by IsVar and VarName rather than by
                    // CompareType, because every variable entry can share the same fixed-type
                    // slot; if no name matches, the first choice is used.
                    var varMatches = item.ComparedParamList.Where(compareItem => compareItem.ParamValue != null && compareItem.ParamValue.IsVar && compareItem.ParamValue.VarName == conditionItem.OtherVar.VarName);
                    var firstItem = varMatches.FirstOrDefault();
                    if (firstItem != null)
                    {
                        item.ComparedParamType = firstItem;
                    }
                    else
                    {
                        item.ComparedParamType = item.ComparedParamList.First();
                    }
                }
                else
                {
                    // A plain condition is matched by its comparison type T; a type not offered
                    // for the parent's step type falls back to the first choice.
                    var firstItem = item.ComparedParamList.Where(compareItem => compareItem.CompareType == conditionItem.T).FirstOrDefault();
                    if (firstItem != null)
                    {
                        item.ComparedParamType = firstItem;
                    }
                    else
                    {
                        item.ComparedParamType = item.ComparedParamList.First();
                    }
                }
                item.ComparedType = conditionItem.Operator;
                // The row stores the result of Clone rather than the incoming condition.
                // GetIfConditionStep later writes into ComparedValueBase, and working on the clone
                // keeps those writes off the caller's object.
                item.ComparedValueBase = conditionItem.Clone();
                item.ExecuteType = conditionItem.Actionn;
                // GotoStepIndex is the text form of the action. GetStep parses it back to an
                // integer when ExecuteType is null.
                item.GotoStepIndex = CutoffValueItem.Text(conditionItem.Actionn);
            }
            // IfItems is created lazily, so a parent that never had a branch keeps a null list
            // until its first one.
            if (parentItem.IfItems == null)
            {
                parentItem.IfItems = new List<StepItemModel9s>();
            }
            // An empty child list marks a single condition. GetStep treats a non-empty
            // ListChlidIfCnd as a chain and changes how it assigns actions.
            item.ListChlidIfCnd = new List<StepItemModel9s>();

            parentItem.IfItems.Add(item);


            return item;
        }

        /// <summary>
        /// 动态参数,(注意此方法与 GetRawStepItem 关联 )
        /// </summary>
        /// <returns></returns>
        public List<IfCompareType9sModel> CreateCompareParmList(StepType.type steptype)
        {
            // The list holds every fixed comparison type for the step type, in GetAllType order,
            // followed by one entry per shared variable. Example: three fixed types and two
            // variables give five entries, with the variables at positions 3 and 4. Callers find
            // entries by CompareType or VarName, never by position.
            List<IfCompareType9sModel> list = new List<IfCompareType9sModel>();


            List<CutoffValueItem.Type> compareParams = new List<CutoffValueItem.Type>();
            var allParams = CutoffValueItem.GetAllType(steptype);
            foreach (CutoffValueItem.Type item in allParams)
            {
                list.Add(new IfCompareType9sModel(item));
            }
            //压差用这个
            foreach (ParamValueBase var in ListCutOffVarType)
            {
                list.Add(new IfCompareType9sModel(var));
            }
            return list;
        }

        //datacontext 是stepItemModel
        private StepItem9 GetRawStepItem(StepItemModel9s itemModel, Step9 step)
        {
            // GetStep calls this only for rows that are not folded into a previous step as If
            // conditions. The result starts with only its type and StepID set.
            StepItem9 item = new StepItem9(itemModel.StepType);
            item.StepID = itemModel.Index;
            // For ACR, IMP and AuxV steps the first parameter is always stored as a Freq value. A
            // missing value object is created on the view model, so the row itself is changed.
            if (itemModel.StepType == StepType.type.ACR || itemModel.StepType == StepType.type.IMP || itemModel.StepType == StepType.type.AuxV)
            {
                if (itemModel.StepParamValueBase1 == null)
                {
                    itemModel.StepParamValueBase1 = new StepValueItem();
                }
                itemModel.StepParamValueBase1.T = StepValueItem.Type.Freq;
                item.StepValuee.SetValue(itemModel.StepParamValueBase1);
            }
            else if (itemModel.StepType == StepType.type.Loop)
            {
                // Each loop value is written only if the string returned by GetCycleValue parses
                // to a positive uint. uint.TryParse leaves 0 on failure, so a result such as "5"
                // writes 5, while "", "abc" or "0" writes nothing.
                var v1 = Common.ValueValidate.GetCycleValue(itemModel.StepParamValueBase1?.ValueStr, 1);
                uint.TryParse(v1, out uint u1);
                if (u1 > 0)
                {
                    item.StepValuee.SetValue(new StepValueItem(StepValueItem.Type.LoopIdx) { Value = u1, SysUnit = SysConfig.SysUnit });
                }

                var v2 = Common.ValueValidate.GetCycleValue(itemModel.StepParamValueBase2?.ValueStr, 2); ;
                uint.TryParse(v2, out uint u2);
                if (u2 > 0)
                {
                    item.StepValuee.SetValue(new StepValueItem(StepValueItem.Type.LoopGoAddr) { Value = u2, SysUnit = SysConfig.SysUnit });
                }
            }
            else if (itemModel.StepType != StepType.type.If)
            {
                // For every other type except If, each non-null parameter value first takes its
                // type from the matching StepParamType field. These assignments change the view
                // model's value objects before they are handed to SetValue.
                if (itemModel.StepParamValueBase1 != null)
                {
                    itemModel.StepParamValueBase1.T = itemModel.StepParamType1;
                    item.StepValuee.SetValue(itemModel.StepParamValueBase1);
                }
                if (itemModel.StepParamValueBase2 != null)
                {
                    itemModel.StepParamValueBase2.T = itemModel.StepParamType2;
                    item.StepValuee.SetValue(itemModel.StepParamValueBase2);
                }
                if (itemModel.StepParamValueBase3 != null)
                {
                    itemModel.StepParamValueBase3.T = itemModel.StepParamType3;
                    item.StepValuee.SetValue(itemModel.StepParamValueBase3);
                }
            }

            // The order matters here. DefaultOperator is computed from the value's T before T is
            // overwritten with AbortParamType, so the operator follows the old type. Every abort
            // condition gets the StepEndEnd action.
            if (itemModel.AbortParamValueBase != null)
            {
                itemModel.AbortParamValueBase.Operator = CutoffValueItem.DefaultOperator(itemModel.StepType, itemModel.AbortParamValueBase.T);
                itemModel.AbortParamValueBase.Actionn = CutoffValueItem.Action.StepEndEnd;
                itemModel.AbortParamValueBase.T = itemModel.AbortParamType;
                item.Cutoff.ListCutoff.Add(itemModel.AbortParamValueBase);
            }

            // Per-row limits are written last, into the fresh item's Prt, converted to base
            // strings by LoadOtherParam.
            LoadOtherParam(item, itemModel.OtherLimits);
            return item;
        }


        /// <summary>
        /// 获取其它参数
        /// </summary>
        /// <returns></returns>
        public static List<OtherParamItem> GetOtherParam(StepItem9 stepItem, float currRange)
        {
            // This builds the editable limit list for one step. Each non-blank Prt field becomes
            // one entry, converted with the ToDisplay method for its kind. Current, capacity and
            // energy conversions also receive currRange.
            var unit = SysConfig.SysUnit;
            List<OtherParamItem> items = new List<OtherParamItem>();
            // With no step, the list holds only a time entry built from "1000", the same default
            // that is added when a step has no record time.
            if (stepItem == null)
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Tim, Value = unit.ToDisplayTimeStr("1000", true) });
                return items;
            }

            if (!string.IsNullOrWhiteSpace(stepItem.Prt.RecordTime))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Tim, Value = unit.ToDisplayTimeStr(stepItem.Prt.RecordTime, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.RecordCurr))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Cur, Value = unit.ToDisplayCurrStr(stepItem.Prt.RecordCurr, currRange, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.RecordVolt))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Vol, Value = unit.ToDisplayVoltStr(stepItem.Prt.RecordVolt, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtVoltH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltH, Value = unit.ToDisplayVoltStr(stepItem.Prt.PrtVoltH, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtVoltL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltL, Value = unit.ToDisplayVoltStr(stepItem.Prt.PrtVoltL, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtCurrH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CurH, Value = unit.ToDisplayCurrStr(stepItem.Prt.PrtCurrH, currRange, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtCurrL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CurL, Value = unit.ToDisplayCurrStr(stepItem.Prt.PrtCurrL, currRange, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtCapH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CapH, Value = unit.ToDisplayCapStr(stepItem.Prt.PrtCapH, currRange, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtEngH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.EngH, Value = unit.ToDisplayEngStr(stepItem.Prt.PrtEngH, currRange, true) });
            }

            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtTempH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.TempH, Value = unit.ToDisplayTempStr(stepItem.Prt.PrtTempH, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtTempL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.TempL, Value = unit.ToDisplayTempStr(stepItem.Prt.PrtTempL, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtSingleVoltH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VolSingleH, Value = unit.ToDisplayVoltStr(stepItem.Prt.PrtSingleVoltH, true) });
            }
            if (!string.IsNullOrWhiteSpace(stepItem.Prt.PrtSingleVoltL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VolSingleL, Value = unit.ToDisplayVoltStr(stepItem.Prt.PrtSingleVoltL, true) });
            }


            // A time entry is always present in the result, so the editor always offers the record
            // time even when the step had none.
            if (items.Where(item => item.ParamType == SysStepLimit.type.Tim).Count() == 0)
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Tim, Value = unit.ToDisplayTimeStr("1000", true) });
            }

            return items;
        }
        private List<OtherParamItem> UpdateOtherParam(List<OtherParamItem> otherParams, SystemUnit oldUnits, float currRange)
        {
            // Each value is re-expressed after a unit change: ToBaseValueStr with the old units,
            // then ToDisplayValueStr with the current SysUnit, picking the unit kind from the
            // parameter type. The items are changed in place, and the returned list holds those
            // same objects.
            List<OtherParamItem> list = new List<OtherParamItem>();
            var curUnit = SysConfig.SysUnit;
            foreach (OtherParamItem item in otherParams)
            {
                Unit.type type = SysStepLimit.UnitType(item.ParamType);
                var v1 = oldUnits.ToBaseValueStr(item.Value, type);
                var v2 = curUnit.ToDisplayValueStr(v1, type, currRange, true);
                item.Value = v2;

                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 获取其它参数
        /// </summary>
        /// <returns></returns>
        public static List<OtherParamItem> GetGlobalPrtOtherParam9(Step9 step)
        {
            // This mirrors GetOtherParam but reads the step's GlobalPrt. It returns an empty list
            // when the step or GlobalPrt is null, adds no default time entry, and passes a fixed
            // range of 0.0001f instead of a caller-supplied one.
            var unit = SysConfig.SysUnit;
            List<OtherParamItem> items = new List<OtherParamItem>();
            if (step == null || step.GlobalPrt == null)
            {
                return items;
            }

            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.RecordTime))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Tim, Value = unit.ToDisplayTimeStr(step.GlobalPrt.RecordTime, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.RecordCurr))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Cur, Value = unit.ToDisplayCurrStr(step.GlobalPrt.RecordCurr, 0.0001f, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.RecordVolt))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.Vol, Value = unit.ToDisplayVoltStr(step.GlobalPrt.RecordVolt, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtVoltH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltH, Value = unit.ToDisplayVoltStr(step.GlobalPrt.PrtVoltH, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtVoltL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VoltL, Value = unit.ToDisplayVoltStr(step.GlobalPrt.PrtVoltL, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtCurrH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CurH, Value = unit.ToDisplayCurrStr(step.GlobalPrt.PrtCurrH, 0.0001f, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtCurrL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CurL, Value = unit.ToDisplayCurrStr(step.GlobalPrt.PrtCurrL, 0.0001f, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtCapH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.CapH, Value = unit.ToDisplayCapStr(step.GlobalPrt.PrtCapH, 0.0001f, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtEngH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.EngH, Value = unit.ToDisplayEngStr(step.GlobalPrt.PrtEngH, 0.0001f, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtTempH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.TempH, Value = unit.ToDisplayTempStr(step.GlobalPrt.PrtTempH, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtTempL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.TempL, Value = unit.ToDisplayTempStr(step.GlobalPrt.PrtTempL, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtSingleVoltH))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VolSingleH, Value = unit.ToDisplayVoltStr(step.GlobalPrt.PrtSingleVoltH, true) });
            }
            if (!string.IsNullOrWhiteSpace(step.GlobalPrt.PrtSingleVoltL))
            {
                items.Add(new OtherParamItem() { ParamType = SysStepLimit.type.VolSingleL, Value = unit.ToDisplayVoltStr(step.GlobalPrt.PrtSingleVoltL, true) });
            }

            return items;
        }

        /// <summary>
        /// 装载其它参数
        /// </summary>
        /// <param name="otherParams"></param>
        private void LoadOtherParam(StepItem9 stepItem, List<OtherParamItem> otherParams)
        {
            // This is the inverse of GetOtherParam: each entry is converted back with the ToBase
            // method for its kind and stored in the matching Prt field. Types not listed here are
            // ignored. If a type appears twice, the later entry overwrites the earlier one, and
            // fields with no entry keep their existing values.
            SystemUnit unit = SysConfig.SysUnit;
            foreach (OtherParamItem item in otherParams)
            {
                if (item.ParamType == SysStepLimit.type.Tim)
                {
                    stepItem.Prt.RecordTime = unit.ToBaseTimeStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.Cur)
                {
                    stepItem.Prt.RecordCurr = unit.ToBaseCurrStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.Vol)
                {
                    stepItem.Prt.RecordVolt = unit.ToBaseVoltStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.VoltH)
                {
                    stepItem.Prt.PrtVoltH = unit.ToBaseVoltStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.VoltL)
                {
                    stepItem.Prt.PrtVoltL = unit.ToBaseVoltStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.CurH)
                {
                    stepItem.Prt.PrtCurrH = unit.ToBaseCurrStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.CurL)
                {
                    stepItem.Prt.PrtCurrL = unit.ToBaseCurrStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.CapH)
                {
                    stepItem.Prt.PrtCapH = unit.ToBaseCapStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.EngH)
                {
                    stepItem.Prt.PrtEngH = unit.ToBaseEngStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.TempH)
                {
                    stepItem.Prt.PrtTempH = unit.ToBaseTempStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.TempL)
                {
                    stepItem.Prt.PrtTempL = unit.ToBaseTempStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.VolSingleH)
                {
                    stepItem.Prt.PrtSingleVoltH = unit.ToBaseVoltStr(item.Value);
                }
                else if (item.ParamType == SysStepLimit.type.VolSingleL)
                {
                    stepItem.Prt.PrtSingleVoltL = unit.ToBaseVoltStr(item.Value);
                }
            }
        }

        /// <summary>
        /// 装载全局变量参数
        /// </summary>
        /// <param name="globalPrt"></param>
        /// <returns></returns>
        private GlobalStepParam LoadGlobalParam(StepPrtAndRecord globalPrt, float currRange)
        {
            // With a null input, a default GlobalStepParam is returned. Otherwise every field is
            // converted through ToDisplayValueStr, including blank source fields, unlike
            // GetGlobalPrtOtherParam9, which skips blanks.
            SystemUnit sysUnit = SysConfig.SysUnit;
            GlobalStepParam me = new GlobalStepParam();

            if (globalPrt == null)
            {
                return me;
            }
            me.TimeRecord = sysUnit.ToDisplayValueStr(globalPrt.RecordTime, Unit.type.Time, currRange, true);
            me.VoltRecord = sysUnit.ToDisplayValueStr(globalPrt.RecordVolt, Unit.type.Volt, currRange, true);
            me.CurrRecord = sysUnit.ToDisplayValueStr(globalPrt.RecordCurr, Unit.type.Curr, currRange, true);

            me.PrtMaxVolt = sysUnit.ToDisplayValueStr(globalPrt.PrtVoltH, Unit.type.Volt, currRange, true);
            me.PrtMinVolt = sysUnit.ToDisplayValueStr(globalPrt.PrtVoltL, Unit.type.Volt, currRange, true);

            me.PrtMaxCurr = sysUnit.ToDisplayValueStr(globalPrt.PrtCurrH, Unit.type.Curr, currRange, true);
            me.PrtMinCurr = sysUnit.ToDisplayValueStr(globalPrt.PrtCurrL, Unit.type.Curr, currRange, true);

            me.PrtMaxCap = sysUnit.ToDisplayValueStr(globalPrt.PrtCapH, Unit.type.Cap, currRange, true);

            me.PrtMaxEng = sysUnit.ToDisplayValueStr(globalPrt.PrtEngH, Unit.type.Eng, currRange, true);

            me.AuxPrtMaxTemp = sysUnit.ToDisplayValueStr(globalPrt.PrtTempH, Unit.type.Temp, currRange, true);
            me.AuxPrtMinTemp = sysUnit.ToDisplayValueStr(globalPrt.PrtTempL, Unit.type.Temp, currRange, true);

            me.AuxPrtMaxVolt = sysUnit.ToDisplayValueStr(globalPrt.PrtSingleVoltH, Unit.type.Volt, currRange, true);
            me.AuxPrtMinVolt = sysUnit.ToDisplayValueStr(globalPrt.PrtSingleVoltL, Unit.type.Volt, currRange, true);

            return me;
        }

        /// <summary>
        /// 获取全局变量
        /// </summary>
        /// <returns></returns>
        private StepPrtAndRecord GetStepPrtItem(GlobalStepParam globalPrt, SystemUnit sysUnit)
        {
            // This is the inverse of LoadGlobalParam: each display string is converted back to a
            // base string using the unit kind for its field. A null input gives an empty
            // StepPrtAndRecord.
            StepPrtAndRecord item = new StepPrtAndRecord();
            if (globalPrt == null)
            {
                return item;
            }
            item.RecordTime = sysUnit.ToBaseValueStr(globalPrt.TimeRecord, Unit.type.Time);
            item.RecordVolt = sysUnit.ToBaseValueStr(globalPrt.VoltRecord, Unit.type.Volt);
            item.RecordCurr = sysUnit.ToBaseValueStr(globalPrt.CurrRecord, Unit.type.Curr);

            item.PrtVoltH = sysUnit.ToBaseValueStr(globalPrt.PrtMaxVolt, Unit.type.Volt);
            item.PrtVoltL = sysUnit.ToBaseValueStr(globalPrt.PrtMinVolt, Unit.type.Volt);

            item.PrtCurrH = sysUnit.ToBaseValueStr(globalPrt.PrtMaxCurr, Unit.type.Curr);
            item.PrtCurrL = sysUnit.ToBaseValueStr(globalPrt.PrtMinCurr, Unit.type.Curr);

            item.PrtCapH = sysUnit.ToBaseValueStr(globalPrt.PrtMaxCap, Unit.type.Cap);

            item.PrtEngH = sysUnit.ToBaseValueStr(globalPrt.PrtMaxEng, Unit.type.Eng);

            item.PrtTempH = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMaxTemp, Unit.type.Temp);
            item.PrtTempL = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMinTemp, Unit.type.Temp);

            item.PrtSingleVoltH = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMaxVolt, Unit.type.Volt);
            item.PrtSingleVoltL = sysUnit.ToBaseValueStr(globalPrt.AuxPrtMinVolt, Unit.type.Volt);

            return item;
        }

        /// <summary>
        /// 获取该步骤
        /// </summary>
        /// <returns></returns>
        private Step9 GetStep(StepModel stepNode, List<StepItemModel9s> stepItems, GlobalStepParam globalParam)
        {
            // This assembles the full Step9 from the current editor state: global limits, header
            // fields, then one StepItem9 per ordinary row, with If rows attached as cutoffs.
            SystemUnit sysUnit = SysConfig.SysUnit;

            Step9 step = new Step9()
            {
                GlobalPrt = GetStepPrtItem(globalParam, sysUnit),
                StartStepID = stepNode.StartStepID,
                TestName = stepNode.NameAndExtension ?? string.Empty
            };

            // Battery mass is stored as entered, while nominal capacity and the voltage limit are
            // converted to base strings. Any blank field is left unset.
            if (!string.IsNullOrWhiteSpace(BatteryMass))
            {
                step.BatteryMass = BatteryMass;
            }

            if (!string.IsNullOrWhiteSpace(StandardCap))
            {
                step.NominalCapacity = sysUnit.ToBaseValueStr(StandardCap, Unit.type.Cap);
            }
            if (!string.IsNullOrWhiteSpace(LimitVolt))
            {
                step.VoltLimit = SysConfig.SysUnit.ToBaseValueStr(LimitVolt, Unit.type.Volt);
            }

            // This holds the most recently emitted ordinary step, which receives the cutoffs built
            // from the If rows that follow it. While it is null, an If row goes through the else
            // branch and is emitted as an ordinary step itself.
            StepItem9 rlStepItem = null;

            foreach (StepItemModel9s item in stepItems)
            {
                if (item.IsIfItem && rlStepItem != null)
                {
                    // A non-empty child list means the If row heads a chain of conditions rather
                    // than standing alone.
                    bool hasJumpDown = false;
                    if (item.ListChlidIfCnd != null && item.ListChlidIfCnd.Count > 0)
                    {
                        hasJumpDown = true;
                    }
                    var ifJumpLine = CutoffValueItem.Action.StepEndEnd;
                    // For a single condition, the action comes from ExecuteType, or else from
                    // GotoStepIndex parsed as an integer and cast to Action. Text that does not
                    // parse, such as "abc", gives StepEndEnd. For a chain, the head keeps
                    // StepEndEnd.
                    if (!hasJumpDown)
                    {
                        if (item.ExecuteType != null)
                        {
                            ifJumpLine = item.ExecuteType.Value;
                        }
                        else
                        {
                            ifJumpLine = int.TryParse(item.GotoStepIndex, out int result) ? (CutoffValueItem.Action)result : CutoffValueItem.Action.StepEndEnd;
                        }
                    }
                    var conItem = GetIfConditionStep(item, ifJumpLine);
                    // If conditions are appended after any abort condition that GetRawStepItem
                    // already placed in the same cutoff list.
                    rlStepItem.Cutoff.ListCutoff.Add(conItem);
                    if (hasJumpDown)
                    {
                        int iii = item.ListChlidIfCnd.Count;
                        for (int i = 0; i < iii; i++)
                        {
                            var child = item.ListChlidIfCnd[i];
                            CutoffValueItem.Action ifCndaction = CutoffValueItem.Action.StepEndEnd;
                            // Only the last child of a chain carries the jump; earlier children
                            // get StepEndEnd. That action comes from the parent If row's
                            // ExecuteType when set, otherwise from the last child's GotoStepIndex.
                            // Example: a head row with two children, ExecuteType null and the
                            // second child's GotoStepIndex "7" gives cutoffs StepEndEnd,
                            // StepEndEnd, (Action)7.
                            if (i == iii - 1)
                            {
                                if (item.ExecuteType != null)
                                {
                                    ifCndaction = item.ExecuteType.Value;
                                }
                                else
                                {
                                    ifCndaction = int.TryParse(child.GotoStepIndex, out int result) ? (CutoffValueItem.Action)result : CutoffValueItem.Action.StepEndEnd;
                                }
                            }
                            var childconItem = GetIfConditionStep(child, ifCndaction);
                            rlStepItem.Cutoff.ListCutoff.Add(childconItem);
                        }
                    }
                }
                else
                {
                    var stepItem = GetRawStepItem(item, step);
                    rlStepItem = stepItem;
                    step.ListStep.Add(stepItem);
                }

            }
            // The variable dictionary and the _df and _rt values are copied from the view model's
            // fields, not rebuilt from the rows.
            step.DicVarTypeItem = _dicVarTypeItem;
            step.Df = _df;
            step.Rt = _rt;
            return step;
        }

        /// <summary>
        /// 获取该步骤
        /// </summary>
        /// <returns></returns>
        private CutoffValueItem GetIfConditionStep(StepItemModel9s item, CutoffValueItem.Action ifJumpLine)
        {
            // The row's own ComparedValueBase object is modified and returned, so the cutoff added
            // by GetStep is that same instance. A new item is created only when the row has none.
            CutoffValueItem conditionItem = item.ComparedValueBase;

            if (conditionItem == null)
            {
                conditionItem = new CutoffValueItem();
            }

            // ComparedParamType must be set, otherwise this line throws. A variable choice
            // replaces the type with Control_Var and carries the variable in OtherVar.
            conditionItem.T = item.ComparedParamType.CompareType;
            if(item.ComparedParamType.ParamValue != null && item.ComparedParamType.ParamValue.IsVar)
            {
                conditionItem.T = CutoffValueItem.Type.Control_Var;
                conditionItem.OtherVar = item.ComparedParamType.ParamValue;
            }
            conditionItem.Operator = item.ComparedType;
            conditionItem.Actionn = ifJumpLine;
            return conditionItem;
        }

        private string GetMultiCapCalculate()
        {
            // The result depends only on StandardCap: its base-unit string, or an empty string
            // when StandardCap is blank.
            var sysUnit = SysConfig.SysUnit;
            Step9 step = new Step9()
            {
                GlobalPrt = GetStepPrtItem(GlobalParam, sysUnit)
            };

            if (!string.IsNullOrWhiteSpace(BatteryMass))
            {
                step.BatteryMass = BatteryMass;
            }
            if (!string.IsNullOrWhiteSpace(StandardCap))
            {
                step.NominalCapacity = sysUnit.ToBaseValueStr(StandardCap, Unit.type.Cap);
                return step.NominalCapacity;
            }
            return string.Empty;
        }

        private void OnMultiCapDataChanged()
        {
            // The capacity is computed once, then given to every row. SetDisplayString is called
            // after each assignment so that the row's display text reflects the new value.
            var mCap = GetMultiCapCalculate();
            foreach(var item in StepItemList)
            {
                item.MultiCap = mCap;
                item.SetDisplayString();
            }
        }
    }
}
