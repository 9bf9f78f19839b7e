/*
 * Builds the conditional ("If") child items of a step in the step editor from DBC or SMBus signal
 * sources, and converts an edited StepItemModel into a raw StepItem. GetDbcIfStrList and
 * GetSmbusIfStrList read the shared ListDbc, Smbus and CusVarGroup members to produce a map from
 * each selectable condition parameter to a (unit, comment) pair. The Create...IfStepItem methods
 * take such a map and a parent item, optionally copy an existing condition into a new If item, and
 * append that item to the parent's IfItems. GetRawStepItem reads the parameter slots, abort
 * setting and range of a StepItemModel into the Limit and Prt parts of a new StepItem, using the
 * Step's MultCap for rate-to-current conversions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common;
using WpfCommon;
using WpfCommon.Models.Step;
using static System.String;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 工步编辑界面
    /// </summary>
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// Creates a DbcIf child under parentItem, fills it from conditionItem when one is given,
        /// and appends it to parentItem.IfItems. Any exception is logged and null is returned, so a
        /// null parentItem or dicDbcIfStr yields null instead of throwing.
        /// </summary>
        public StepItemModel CreateDbcIfStepItem(StepItemModel parentItem, Dictionary<string, Tuple<string, string>> dicDbcIfStr, DBCcndStep conditionItem = null)
        {
            try
            {
                // The child takes the parent's Index, so it carries the same step position as the
                // step it belongs to.
                StepItemModel dbcIfItem = new StepItemModel(StepType.type.If, isUse: true, type: StepIfItemType.DbcIf)
                {
                    Index = parentItem.Index
                };
                // The keys become the selectable compared parameters. The full map stays attached
                // so the (unit, comment) pair for each key can still be looked up; GetDbcIfStrList
                // builds those pairs.
                dbcIfItem.DbcComparedParamList = dicDbcIfStr.Keys.ToList();
                dbcIfItem.DicDbcComapreParam = dicDbcIfStr;
                if (conditionItem != null)
                {
                    // Stays true unless an ordinary signal condition names a signal that is not
                    // among the offered keys.
                    bool blnUse = true;
                    // For the three special condition types, the parameter type is set to that
                    // type's display text and only the matching settings object is cloned. Compare
                    // type, value, jump target and comment are not copied on these branches.
                    if (conditionItem.ConditionType == ConditionStep.type.BmsSendSignal)
                    {
                        dbcIfItem.DbcComparedParamType = ConditionStep.Text(conditionItem.ConditionType);
                        dbcIfItem.BmsSendSignal = conditionItem.BmsSendSignal.Clone();
                    }
                    else if (conditionItem.ConditionType == ConditionStep.type.Environment_Condition)
                    {
                        dbcIfItem.DbcComparedParamType = ConditionStep.Text(conditionItem.ConditionType);
                        dbcIfItem.EnvironmentParam = conditionItem.Environment.Clone();
                    }
                    else if (conditionItem.ConditionType == ConditionStep.type.AdapterParamSet)
                    {
                        dbcIfItem.DbcComparedParamType = ConditionStep.Text(conditionItem.ConditionType);
                        dbcIfItem.AdapterParamSet = conditionItem.AdapterParamSetCnd.Clone();
                    }
                    else
                    {
                        // An ordinary signal condition keeps its DBC signal only if that signal is
                        // among the offered keys. For example, a condition on a signal that is
                        // absent from dicDbcIfStr ends up with an empty parameter type and an
                        // empty comment, while its compare type, value and jump target are still
                        // copied.
                        if (!dbcIfItem.DbcComparedParamList.Contains(conditionItem.DBCsignal))
                        {
                            dbcIfItem.DbcComparedParamType = Empty;
                            blnUse = false;
                        }
                        else
                        {
                            dbcIfItem.DbcComparedParamType = conditionItem.DBCsignal;
                        }
                        dbcIfItem.ComparedType = conditionItem.CompareType;
                        dbcIfItem.ComparedValueBase = conditionItem.Value.ToString();
                        // JumpLine, read as an int below 60672, is stored as a step number in text
                        // form; for example, 5 gives GotoStepIndex "5". Any other value is kept in
                        // ExecuteType, and GotoStepIndex holds ExecuteType's text.
                        if ((int)conditionItem.JumpLine < 60672)
                        {
                            dbcIfItem.GotoStepIndex = ((int)conditionItem.JumpLine).ToString();
                        }
                        else
                        {
                            dbcIfItem.ExecuteType = conditionItem.JumpLine;
                            dbcIfItem.GotoStepIndex = dbcIfItem.ExecuteType.ToString();
                        }
                        // The comment is carried over only when the signal was kept, so a dropped
                        // signal never leaves behind a comment that describes it.
                        if (blnUse)
                        {
                            dbcIfItem.Comment = conditionItem.Comment;
                        }
                        else
                        {
                            dbcIfItem.Comment = Empty;
                        }
                    }
                }
                // Creates the list on first use, so adding the first child of a parent does not
                // fail on a null list.
                if (parentItem.IfItems == null)
                {
                    parentItem.IfItems = new List<StepItemModel>();
                }
                // Links child and parent in both directions. The child's own nested-condition list
                // starts empty.
                dbcIfItem.ParentItem = parentItem;
                dbcIfItem.ListChlidIfCnd = new List<StepItemModel>();
                parentItem.IfItems.Add(dbcIfItem);
                return dbcIfItem;
            }
            catch (Exception ex)
            {
                // The full exception text is logged, and the caller only sees the null result
                // below.
                LogFile.LogErr(ex.ToString());
            }
            return null;
        }

        // 新增SMBus相同功能的方法
        public StepItemModel CreateSmbusIfStepItem(StepItemModel parentItem, Dictionary<string, Tuple<string, string>> dicSmbusIfStr, SmbusCnd conditionItem = null)
        {
            // SMBus counterpart of CreateDbcIfStepItem with the same flow and error handling. It
            // produces an SmbusIf item and fills the Smbus-prefixed properties, and the
            // condition's Name plays the role of the DBC signal.
            try
            {
                StepItemModel dbcIfItem = new StepItemModel(StepType.type.If, isUse: true, type: StepIfItemType.SmbusIf)
                {
                    Index = parentItem.Index
                };
                // The keys are the selectable SMBus parameters. The map is kept for unit and
                // comment lookup, as GetSmbusIfStrList builds it.
                dbcIfItem.SmbusComparedParamList = dicSmbusIfStr.Keys.ToList();
                dbcIfItem.DicSmbusCompareParam = dicSmbusIfStr;
                if (conditionItem != null)
                {
                    bool blnUse = true;
                    if (conditionItem.ConditionType == ConditionStep.type.BmsSendSignal)
                    {
                        dbcIfItem.SmbusComparedParamType = ConditionStep.Text(conditionItem.ConditionType);
                        dbcIfItem.BmsSendSignal = conditionItem.BmsSendSignal.Clone();
                    }
                    else if (conditionItem.ConditionType == ConditionStep.type.Environment_Condition)
                    {
                        dbcIfItem.SmbusComparedParamType = ConditionStep.Text(conditionItem.ConditionType);
                        dbcIfItem.EnvironmentParam = conditionItem.Environment.Clone();
                    }
                    else if (conditionItem.ConditionType == ConditionStep.type.AdapterParamSet)
                    {
                        dbcIfItem.SmbusComparedParamType = ConditionStep.Text(conditionItem.ConditionType);
                        dbcIfItem.AdapterParamSet = conditionItem.AdapterParamSetCnd.Clone();
                    }
                    else
                    {
                        // The same rule as the DBC case: a Name missing from the offered keys
                        // blanks the parameter type and the comment, but compare type, value and
                        // jump target are still copied.
                        if (!dbcIfItem.SmbusComparedParamList.Contains(conditionItem.Name))
                        {
                            dbcIfItem.SmbusComparedParamType = Empty;
                            blnUse = false;
                        }
                        else
                        {
                            dbcIfItem.SmbusComparedParamType = conditionItem.Name;
                        }
                        dbcIfItem.ComparedType = conditionItem.CompareType;
                        dbcIfItem.ComparedValueBase = conditionItem.Value.ToString();
                        // The same split as the DBC case: below 60672 is a target step number, and
                        // any other value goes to ExecuteType and its text.
                        if ((int)conditionItem.JumpLine < 60672)
                        {
                            dbcIfItem.GotoStepIndex = ((int)conditionItem.JumpLine).ToString();
                        }
                        else
                        {
                            dbcIfItem.ExecuteType = conditionItem.JumpLine;
                            dbcIfItem.GotoStepIndex = dbcIfItem.ExecuteType.ToString();
                        }
                        if (blnUse)
                        {
                            dbcIfItem.Comment = conditionItem.Comment;
                        }
                        else
                        {
                            dbcIfItem.Comment = Empty;
                        }
                    }
                }
                // Creates the parent's list on first use before the new item is attached and
                // added.
                if (parentItem.IfItems == null)
                {
                    parentItem.IfItems = new List<StepItemModel>();
                }
                dbcIfItem.ParentItem = parentItem;
                dbcIfItem.ListChlidIfCnd = new List<StepItemModel>();
                parentItem.IfItems.Add(dbcIfItem);
                return dbcIfItem;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Builds the DBC condition choices in this order: the Environment_Condition text (only
        /// when custom variables exist), then each custom variable name, then the BmsSendSignal
        /// text (when either DBC or SMBus has goto strings). With no custom variables and no goto
        /// strings, the result is empty.
        /// </summary>
        private Dictionary<string, Tuple<string, string>> GetDbcIfStrList()
        {
            var listStr = new List<string>();
            // 自定义参数列表
            var cusVarList = Grouping.GetDbcIfStr(ListDbc, CusVarGroup);
            if (cusVarList.Count > 0)
            {
                listStr.Add(ConditionStep.Text(ConditionStep.type.Environment_Condition));
            }
            foreach (var cusVar in cusVarList)
            {
                listStr.Add(cusVar);
            }
            // The BmsSendSignal entry depends on both the DBC and SMBus goto lists, so it can
            // appear even when only one of the two sources has signals.
            if (Grouping.GetDbcGotoStr(ListDbc).Count > 0 || Grouping.GetSmbusGotoStr(Smbus).Count > 0)
            {
                listStr.Add(ConditionStep.Text(ConditionStep.type.BmsSendSignal));
            }
            // Assigning by indexer means a name listed twice collapses into one entry, with the
            // last assignment kept.
            var dicStr = new Dictionary<string, Tuple<string, string>>();
            foreach (var item in listStr)
            {
                // Only custom variables get a real unit and comment, looked up from ListDbc, Smbus
                // and CusVarGroup. The two condition-type entries map to a pair of empty strings.
                if (cusVarList.Contains(item))
                {
                    dicStr[item] = new Tuple<string, string>(Grouping.GetUnit(item, ListDbc, Smbus, CusVarGroup),
                            Grouping.GetComment(item, ListDbc, Smbus, CusVarGroup));
                }
                else
                {
                    dicStr[item] = new Tuple<string, string>(Empty, Empty);
                }
            }
            return dicStr;
        }

        // 新增方法：获取SMBus的条件参数列表
        private Dictionary<string, Tuple<string, string>> GetSmbusIfStrList()
        {
            // Matches GetDbcIfStrList except that the custom variables come from GetSmbusIfStr
            // over Smbus and CusVarGroup. The BmsSendSignal entry still depends on both DBC and
            // SMBus goto lists.
            var listStr = new List<string>();
            // 自定义参数列表
            var cusVarList = Grouping.GetSmbusIfStr(Smbus, CusVarGroup);
            if (cusVarList.Count > 0)
            {
                listStr.Add(ConditionStep.Text(ConditionStep.type.Environment_Condition));
            }
            foreach (var cusVar in cusVarList)
            {
                listStr.Add(cusVar);
            }
            if (Grouping.GetDbcGotoStr(ListDbc).Count > 0 || Grouping.GetSmbusGotoStr(Smbus).Count > 0)
            {
                listStr.Add(ConditionStep.Text(ConditionStep.type.BmsSendSignal));
            }
            var dicStr = new Dictionary<string, Tuple<string, string>>();
            foreach (var item in listStr)
            {
                if (cusVarList.Contains(item))
                {
                    dicStr[item] = new Tuple<string, string>(Grouping.GetUnit(item, ListDbc, Smbus, CusVarGroup),
                            Grouping.GetComment(item, ListDbc, Smbus, CusVarGroup));
                }
                else
                {
                    dicStr[item] = new Tuple<string, string>(Empty, Empty);
                }
            }
            return dicStr;
        }

        /// <summary>
        /// Converts an editor item into a StepItem. StepID comes from Index, the type-specific
        /// limits from the parameter slots, one abort condition from AbortParam, and the current
        /// range and other limits follow. The step argument is read only for MultCap when
        /// converting a rate into a current.
        /// </summary>
        private StepItem GetRawStepItem(StepItemModel itemModel,Step step)
        {
            var rawStepItem = new StepItem(itemModel.StepType);
            rawStepItem.StepID = itemModel.Index;
            // Only the listed electrical step types use parameter slots 1 to 3. Cycle and the
            // parameter-object types copy their own data, and any other type gets no type-specific
            // limit here.
            switch (itemModel.StepType)
            {
                case StepType.type.CCChg:
                case StepType.type.CCDChg:
                case StepType.type.CVDChg:
                case StepType.type.CVChg:
                case StepType.type.CCCVChg:
                case StepType.type.CCCVDChg:
                case StepType.type.PCCCVChg:
                case StepType.type.CPChg:
                case StepType.type.CPDChg:
                case StepType.type.CPCVChg:
                case StepType.type.CPCVDChg:
                case StepType.type.DCR:
                case StepType.type.DIR:
                case StepType.type.EIS:
                    {
                        // Slot 1 selects the primary limit. Exactly one field is written per type,
                        // and a type not matched here leaves the limit unset.
                        if (itemModel.StepParamType1 == SysStepLimit.type.LimitRate)
                        {
                            rawStepItem.Limit.limitRate = itemModel.StepParamValueBase1;
                            if (rawStepItem.Limit.limitRate != null)
                            {
                                // A rate is turned into a current by multiplying it by MultCap in
                                // amps and passing the product to ToBaseValue as mA. For example,
                                // a rate of "0.5" with MultCap displayed as 10 gives 5.0. Text
                                // that fails to parse gives 0, because TryParse sets its output to
                                // 0 on failure.
                                var doubleLimitRate = 0.0;
                                double.TryParse(rawStepItem.Limit.limitRate, out doubleLimitRate);
                                var multCap = SystemUnit.ToDisplayValue(step.MultCap, Unit.UnitIndex.A);
                                var doubleLimitCurr = doubleLimitRate * multCap;
                                rawStepItem.Limit.limitCurr = SystemUnit.ToBaseValue(doubleLimitCurr, Unit.UnitIndex.mA).ToString();
                            }
                        }
                        else if (itemModel.StepParamType1 == SysStepLimit.type.Current)
                        {
                            rawStepItem.Limit.limitCurr = itemModel.StepParamValueBase1;
                        }
                        else if (itemModel.StepParamType1 == SysStepLimit.type.CurrExpression)
                        {
                            // A current expression is marked CompareHigh, and a voltage expression
                            // is marked CompareLow below; both use LimitExpression1 when they come
                            // from slot 1.
                            rawStepItem.Limit.LimitExpression1 = itemModel.LimitCurrExpression;
                            if (rawStepItem.Limit.LimitExpression1 != null)
                                rawStepItem.Limit.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.CompareHigh;
                        }
                        else if (itemModel.StepParamType1 == SysStepLimit.type.Volt)
                        {
                            rawStepItem.Limit.limitVolt = itemModel.StepParamValueBase1;
                        }
                        else if (itemModel.StepParamType1 == SysStepLimit.type.VoltExpression)
                        {
                            rawStepItem.Limit.LimitExpression1 = itemModel.LimitVoltExpression;
                            rawStepItem.Limit.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.CompareLow;
                        }
                        else if (itemModel.StepParamType1 == SysStepLimit.type.IR)
                        {
                            rawStepItem.Limit.limitIr = itemModel.StepParamValueBase1;
                        }
                        else if (itemModel.StepParamType1 == SysStepLimit.type.Power)
                        {
                            rawStepItem.Limit.limitPow = itemModel.StepParamValueBase1;
                        }
                        // Slot 2 can set voltage, a voltage expression in LimitExpression2, or IR.
                        // It runs after slot 1, so if both slots pick volt or IR, slot 2's value
                        // overwrites slot 1's.
                        if (itemModel.StepParamType2 == SysStepLimit.type.Volt)
                        {
                            rawStepItem.Limit.limitVolt = itemModel.StepParamValueBase2;
                        }
                        else if (itemModel.StepParamType2 == SysStepLimit.type.VoltExpression)
                        {
                            rawStepItem.Limit.LimitExpression2 = itemModel.LimitVoltExpression;
                            rawStepItem.Limit.LimitExpression2.LimitExpressionType = ConditionStep.LimitConditionType.CompareLow;
                        }
                        else if (itemModel.StepParamType2 == SysStepLimit.type.IR)
                        {
                            rawStepItem.Limit.limitIr = itemModel.StepParamValueBase2;
                        }
                        // Slot 3 is read only for the auxiliary voltage limit.
                        if (itemModel.StepParamType3 == SysStepLimit.type.AuxLimitVolt)
                        {
                            rawStepItem.Limit.auxLimitVolt = itemModel.StepParamValueBase3;
                        }
                    }
                    break;
                case StepType.type.Cycle:
                    {
                        // For a cycle, slot 1 holds the step ID where the loop starts and slot 2
                        // holds the repeat count, both kept as text.
                        rawStepItem.Limit.startStepID = itemModel.StepParamValueBase1;
                        rawStepItem.Limit.cycleCount = itemModel.StepParamValueBase2;
                    }
                    break;
                // Slope, pulse, control, follow, substep and simulation steps copy their whole
                // parameter object from the model instead of reading the parameter slots.
                case StepType.type.Slope://斜坡
                    {
                        rawStepItem.Limit.SlopeValue = itemModel.SlopeParam;
                    }
                    break;
                case StepType.type.Pulse:
                    {
                        rawStepItem.Limit.pulseValue = itemModel.PulseParam;
                    }
                    break;
                case StepType.type.Ctrl:
                    {
                        rawStepItem.Limit.ctrlValue = itemModel.ControlParam;
                    }
                    break;
                case StepType.type.Follow://跟随
                    {
                        rawStepItem.Limit.followValue = itemModel.FollowParam;
                    }
                    break;
                case StepType.type.SubStep://自定义工步
                    {
                        rawStepItem.SubStep = itemModel.SubStep;
                    }
                    break;
                case StepType.type.Sim://仿真
                    {
                        rawStepItem.Limit.simStep = itemModel.SimStepParam;
                    }
                    break;
                // Any other step type keeps only the StepID and the fields written after the
                // switch.
                default:
                    break;
            }
            //**************Abort************************
            if (itemModel.AbortParamType == SysStepLimit.type.LimitTime)
            {
                // Exactly one abort condition is written, chosen by AbortParamType. A time of "0"
                // is stored as an empty string, while any other text is stored unchanged.
                rawStepItem.Limit.limitTime = itemModel.AbortParamValueBase == "0"
                    ? Empty
                    : itemModel.AbortParamValueBase;
            }
            else if (itemModel.AbortParamType == SysStepLimit.type.CutoffRate)
            {
                // A cutoff rate is stored as given, and is also converted to cutoffCurr the same
                // way as the rate limit above, so both fields are filled. Unparseable text yields
                // a cutoff current from 0.
                rawStepItem.Limit.cutoffRate = itemModel.AbortParamValueBase;
                var doubleCutoffRate = 0.0;
                double.TryParse(rawStepItem.Limit.cutoffRate, out doubleCutoffRate);
                var multCap = SystemUnit.ToDisplayValue(step.MultCap, Unit.UnitIndex.A);
                var doubleLimitCurr = doubleCutoffRate * multCap;
                rawStepItem.Limit.cutoffCurr = SystemUnit.ToBaseValue(doubleLimitCurr, Unit.UnitIndex.mA).ToString();
            }
            else if (itemModel.AbortParamType == SysStepLimit.type.CutoffCurr)
            {
                // The remaining abort types copy the text value unchanged into their own Limit
                // field, with no conversion.
                rawStepItem.Limit.cutoffCurr = itemModel.AbortParamValueBase;
            }
            else if (itemModel.AbortParamType == SysStepLimit.type.CutoffVolt)
            {
                rawStepItem.Limit.cutoffVolt = itemModel.AbortParamValueBase;
            }
            else if (itemModel.AbortParamType == SysStepLimit.type.LimitCap)
            {
                rawStepItem.Limit.limitCap = itemModel.AbortParamValueBase;
            }
            else if (itemModel.AbortParamType == SysStepLimit.type.LimitEng)
            {
                rawStepItem.Limit.limitEng = itemModel.AbortParamValueBase;
            }
            else if (itemModel.AbortParamType == SysStepLimit.type.CutoffDeltaVolt)
            {
                rawStepItem.Limit.cutoffDV = itemModel.AbortParamValueBase;
            }
            // The current range is copied for every step type, and LoadOtherParam then adds the
            // model's remaining limits and data items to the same StepItem before it is returned.
            rawStepItem.Prt.CurrRange = itemModel.CurrRangeParamBaseValue;//Prt RangeCurr
            //others Limit,data items
            LoadOtherParam(rawStepItem, itemModel.OtherLimits);
            return rawStepItem;
        }
    }
}
