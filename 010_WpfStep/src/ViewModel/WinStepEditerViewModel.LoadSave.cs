/*
 * Converts between the editor's row list and the Step object that is written to a local XML file
 * or to the cloud step-file service, and rebuilds the rows from such a Step. GetStep starts from
 * the global parameters and the mass and capacity entries. It then walks the rows: each non-If row
 * becomes a StepItem, and the If rows after it are attached to that item's Limit lists. SaveStep
 * serializes the result, and LoadStep reads a file or cloud content and hands the parsed Step to
 * LoadStepFunction, which repopulates the editor's properties and StepItemList. Both LoadStep
 * overloads hold loadstepSyncLock. GetMultiCapCalculate reads the BatteryMass, StandardCap and
 * mass-unit properties, so LoadStepFunction calls it only after setting them.
 */
using JalraVel;
using BTSService.Services;
using Common;
using Common.Resource;
using Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using WpfCommon.Service;
using WpfStep.View;
using BTSService;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// 解析出工步数据
        /// </summary>
        /// <param name="stepNode">数据来自工步节点model</param>
        /// <param name="stepItems"></param>
        /// <param name="globalParam"></param>
        /// <returns></returns>
        #region 数据转换
        private Step GetStep(StepModel stepNode, List<StepItemModel> stepItems, GlobalStepParam globalParam)
        {
            // Builds a Step from the current editor state. The SysUnit taken here is used for
            // capacity conversions and is also passed to GetStepPrtItem for the whole-step
            // protection items.
            SystemUnit unit = WpfCommon.RuntimeData.SysConfig.SysUnit;
            Step step = new Step
            {
                WholePrt = GetStepPrtItem(globalParam, unit),
                StartStepID = stepNode.StartStepID,
                StepFileName = stepNode.NameAndExtension ?? string.Empty,

            };
            // SetRateType is called before the capacity branches, and those branches read
            // step.RateTypee.
            step.SetRateType(this.SelectedMassUnit, true, this.IsRatioCapMode);
            if (!string.IsNullOrWhiteSpace(this.BatteryMass))
            {
                // BatteryMass is stored as a base-unit string converted from the selected mass
                // unit. When the box is blank, the Step keeps its default mass.
                step.BatteryMass = SystemUnit.ToBaseValueStr(BatteryMass, this.SelectedMassUnit);
            }

            if (!string.IsNullOrWhiteSpace(this.StandardCap))
            {
                // In specific-capacity mode, the stored MultCap is the entered per-mass capacity
                // multiplied by the battery mass. In the other mode, StandardCap is stored
                // directly as a capacity-rate value.
                if (Step.IsSpecificCap(step.RateTypee))  //根据输入的比容量，算出标化容量值，储存标化容量的基本单位
                {
                    double capB = unit.ToBaseValue(this.StandardCap, Unit.type.Cap);
                    step.SpecificCap = SystemUnit.ToDisplayValue(capB, Unit.UnitIndex.Ah).ToString();
                    // If BatteryMass was never set or does not parse, mass stays 0, so the
                    // EIS-or-lower branch yields a product of 0.
                    double.TryParse(step.BatteryMass, out var mass);
                    string capStr = string.Empty;
                    string massStr = string.Empty;
                    // For rate types up to EIS, both factors are first converted from base units
                    // to Ah and kg. For the remaining rate types, the raw entered strings are
                    // multiplied as typed.
                    if (step.RateTypee <= Step.RateType.EIS)
                    {
                        capStr = SystemUnit.ToDisplayValue(capB, Unit.UnitIndex.Ah).ToString();
                        massStr = SystemUnit.ToDisplayValue(mass, Unit.UnitIndex.kg).ToString();
                    }
                    else
                    {
                        capStr = this.StandardCap;
                        massStr = this.BatteryMass;
                    }
                    // double.Parse throws FormatException on an empty or non-numeric string, for
                    // example a blank BatteryMass in the else branch; SaveStep's catch then logs
                    // it and returns false. With factors 150 and 0.02 the product is 3, which is
                    // converted to base units as a kAh value.
                    double multCap = double.Parse(capStr) * double.Parse(massStr);
                    step.MultCap = SystemUnit.ToBaseValue(multCap, Unit.UnitIndex.kAh).ToString();
                }
                else
                {
                    step.MultCap = unit.ToBaseValueStr(this.StandardCap, Unit.type.CapRate);
                }
            }

            // Holds the StepItem built from the most recent non-If row. An If row that appears
            // before any non-If row finds this null and falls to the else branch, where it is
            // converted as an ordinary step item.
            StepItem outIfIt = null;
            foreach (var item in stepItems)
            {
                if (item.IsIfItem && outIfIt != null)
                {
                    #region if item
                    // Plain If rows go into Limit.ListCondition; DbcIf and SmbusIf rows go into
                    // their own lists further down.
                    if (item.IfItemType == StepIfItemType.If)
                    {
                        // A row that has children is a folded group made in the multi-step view.
                        // In that case the parent condition itself is written with an And jump.
                        bool isRepeat = false;
                        if (item.ListChlidIfCnd != null && item.ListChlidIfCnd.Count > 0)
                        {
                            isRepeat = true;
                        }

                        ConditionStep.jumpType outjumpType = ConditionStep.jumpType.And;
                        if (!isRepeat)
                        {
                            // The jump comes from ExecuteType when it is set. Otherwise
                            // GotoStepIndex is parsed as an int and cast to jumpType, and 0 is
                            // used when it does not parse.
                            outjumpType = item.ExecuteType ?? (ConditionStep.jumpType)(int.TryParse(item.GotoStepIndex, out int outjumpType1) ? outjumpType1 : 0);
                        }

                        ConditionStep outIfCnd = GetIfConditionStep(item, outjumpType);
                        outIfIt.Limit.ListCondition.Add(outIfCnd);
                        // Save is the reverse of the load grouping: the parent is written with
                        // And, then every child follows it, and only the last child
                        // carries the real jump. On reload this is what lets the run be rebuilt as
                        // one row.
                        if (isRepeat)
                        {
                            var count = item.ListChlidIfCnd.Count;
                            for (int i = 0; i < count; i++)
                            {
                                var child = item.ListChlidIfCnd[i];
                                ConditionStep.jumpType jumpType = ConditionStep.jumpType.And;
                                if (i == count - 1)
                                {
                                    // Only the last child receives a real jump, and the parent
                                    // row's ExecuteType still takes precedence over the child's
                                    // GotoStepIndex. Example with 3 children: i=0 and i=1 get And,
                                    // and i=2 gets the jump.
                                    jumpType = item.ExecuteType ?? (ConditionStep.jumpType)(int.TryParse(child.GotoStepIndex, out int step1) ? step1 : 0);
                                }
                                ConditionStep IfCnd = GetIfConditionStep(child, jumpType);
                                outIfIt.Limit.ListCondition.Add(IfCnd);
                            }
                        }
                    }

                    else if (item.IfItemType == StepIfItemType.DbcIf)
                    {
                        // Same grouping and jump rules as the plain If branch, but the converted
                        // conditions are written to Limit.ListDBC.
                        bool isRepeat = false;
                        if (item.ListChlidIfCnd != null && item.ListChlidIfCnd.Count > 0)
                        {
                            isRepeat = true;
                        }
                        ConditionStep.jumpType outjumpType = ConditionStep.jumpType.And;
                        if (!isRepeat)
                        {
                            outjumpType = item.ExecuteType ?? (ConditionStep.jumpType)(int.TryParse(item.GotoStepIndex, out int outjumpType1) ? outjumpType1 : 0);
                        }

                        DBCcndStep outIfCnd = GetDbcIfConditionStep(item, outjumpType);
                        outIfIt.Limit.ListDBC.Add(outIfCnd);
                        if (isRepeat)
                        {
                            var count = item.ListChlidIfCnd.Count;
                            for (int i = 0; i < count; i++)
                            {
                                var child = item.ListChlidIfCnd[i];
                                ConditionStep.jumpType jumpType = ConditionStep.jumpType.And;
                                if (i == count - 1)
                                {
                                    jumpType = item.ExecuteType ?? (ConditionStep.jumpType)(int.TryParse(child.GotoStepIndex, out int step1) ? step1 : 0);
                                }
                                DBCcndStep IfCnd = GetDbcIfConditionStep(child, jumpType);
                                outIfIt.Limit.ListDBC.Add(IfCnd);
                            }
                        }
                    }

                    else if (item.IfItemType == StepIfItemType.SmbusIf)
                    {
                        // Same grouping and jump rules again, with the converted conditions
                        // written to Limit.ListSmbusCnd.
                        bool isRepeat = false;
                        if (item.ListChlidIfCnd != null && item.ListChlidIfCnd.Count > 0)
                        {
                            isRepeat = true;
                        }
                        ConditionStep.jumpType outjumpType = ConditionStep.jumpType.And;
                        if (!isRepeat)
                        {
                            outjumpType = item.ExecuteType ?? (ConditionStep.jumpType)(int.TryParse(item.GotoStepIndex, out int outjumpType1) ? outjumpType1 : 0);
                        }

                        SmbusCnd outIfCnd = GetSmbusIfConditionStep(item, outjumpType);
                        outIfIt.Limit.ListSmbusCnd.Add(outIfCnd);
                        if (isRepeat)
                        {
                            var count = item.ListChlidIfCnd.Count;
                            for (int i = 0; i < count; i++)
                            {
                                var child = item.ListChlidIfCnd[i];
                                ConditionStep.jumpType jumpType = ConditionStep.jumpType.And;
                                if (i == count - 1)
                                {
                                    jumpType = item.ExecuteType ?? (ConditionStep.jumpType)(int.TryParse(child.GotoStepIndex, out int step1) ? step1 : 0);
                                }
                                SmbusCnd IfCnd = GetSmbusIfConditionStep(child, jumpType);
                                outIfIt.Limit.ListSmbusCnd.Add(IfCnd);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    // The new StepItem becomes the target for any If rows that follow it, until
                    // the next non-If row replaces it.
                    StepItem _item = GetRawStepItem(item, step);
                    outIfIt = _item;
                    step.ListStep.Add(_item);
                }
            }

            // The DBC list, the SMBus settings and the custom variable group are attached after
            // all rows are converted. The editor's own Smbus object gets its Path from SmbusDir
            // before the Step is returned.
            step.ListDbc = this.ListDbc;
            step.Smbus = this.Smbus;
            this.Smbus.Path = this.SmbusDir;
            step.CusVarGroup = this.CusVarGroup;
            step.Creator = this.Creator;
            step.Remark = this.Remark;
            return step;
        }

        /// <summary>
        /// Maps one row to a ConditionStep. Expression fields are copied only for SetVar_Condition
        /// and Expression. The if/else chain below picks exactly one payload: a water, environment,
        /// BMS-signal or rate object, or otherwise a numeric Value. Expression types also reach the
        /// numeric branch, so they get a Value as well.
        /// </summary>
        private ConditionStep GetIfConditionStep(StepItemModel item, ConditionStep.jumpType ifJumpLine)
        {
            ConditionStep outIfCnd = new ConditionStep();
            outIfCnd.ConditionType = item.ComparedParamType;
            if (outIfCnd.ConditionType == ConditionStep.type.SetVar_Condition || outIfCnd.ConditionType == ConditionStep.type.Expression)
            {
                outIfCnd.Expression = item.Expression;
                outIfCnd.ExpressionName = item.ExpressionName;
                outIfCnd.GlobleType = item.SetType;
                outIfCnd.GlobleVarUserID = item.GlobleVarUserID;
                outIfCnd.ISGlobleVarID = item.ISGlobleVarID;
            }
            outIfCnd.CompareType = item.ComparedType;
            outIfCnd.JumpLine = ifJumpLine;
            if (outIfCnd.ConditionType == ConditionStep.type.AuxChlVoltage_Condition || outIfCnd.ConditionType == ConditionStep.type.AuxChlAll_Condition)
            {
                // For auxiliary-channel conditions, a SelectAuxID that is blank or not numeric is
                // saved as AuxID 0.
                if (int.TryParse(item.SelectAuxID, out int AuxID))
                {
                    outIfCnd.AuxID = AuxID;
                }
                else
                {
                    outIfCnd.AuxID = 0;
                }
            }
            if (outIfCnd.ConditionType == ConditionStep.type.WaterCooler_Condition)
            {
                outIfCnd.WaterParamm = item.WaterParam;
            }
            else if (outIfCnd.ConditionType == ConditionStep.type.Environment_Condition)
            {
                outIfCnd.Environment = item.EnvironmentParam;
            }
            else if (outIfCnd.ConditionType == ConditionStep.type.BmsSendSignal)
            {
                outIfCnd.BmsSendSignal = item.BmsSendSignal;
            }
            else if (outIfCnd.ConditionType == ConditionStep.type.VoltRate_Condition)
            {
                outIfCnd.VoltRate = item.RateParam;
            }
            else if (outIfCnd.ConditionType == ConditionStep.type.TempRate_Condition)
            {
                outIfCnd.TempRate = item.RateParam;
            }
            else
            {
                // A ComparedValue that does not parse leaves val at 0. The value is then converted
                // to base units using the unit type that ConditionStep.UnitType gives for this
                // condition type.
                double val = 0;
                double.TryParse(item.ComparedValue, out val);
                if (outIfCnd.ConditionType == ConditionStep.type.Time)
                {
                    // Time values are scaled by 1000 before conversion, so an entry of 5 is passed
                    // to ToBaseValue as 5000.
                    outIfCnd.Value = WpfCommon.RuntimeData.SysConfig.SysUnit.ToBaseValue(val * 1000, ConditionStep.UnitType(outIfCnd.ConditionType));
                }
                else
                {
                    outIfCnd.Value = WpfCommon.RuntimeData.SysConfig.SysUnit.ToBaseValue(val, ConditionStep.UnitType(outIfCnd.ConditionType));
                }

            }
            return outIfCnd;
        }

        /// <summary>
        /// Maps a DBC If row to a DBCcndStep. The signal text is resolved with TextToType.
        /// BMS-signal and environment conditions return early with only their type and payload set,
        /// tagged with DBC as the edit source. Adapter-parameter conditions also keep the jump.
        /// </summary>
        private DBCcndStep GetDbcIfConditionStep(StepItemModel item, ConditionStep.jumpType ifJumpLine)
        {
            DBCcndStep outIfCnd = new DBCcndStep();
            var compareType = ConditionStep.TextToType(item.DbcComparedParamType);
            if (compareType == ConditionStep.type.BmsSendSignal) //bms发送信号
            {
                var bmsSendSignal = item.BmsSendSignal;
                outIfCnd.ConditionType = ConditionStep.type.BmsSendSignal;
                outIfCnd.BmsSendSignal = bmsSendSignal;
                if (outIfCnd.BmsSendSignal != null)
                {
                    // EditSrc records that this BMS signal payload came from the DBC editor, which
                    // separates it from the SMBus path that tags SMBUS.
                    outIfCnd.BmsSendSignal.EditSrc = BmsTriggerSendSignal.SrcType.DBC;
                }
                return outIfCnd;
            }
            if (compareType == ConditionStep.type.Environment_Condition)
            {
                var enviro = item.EnvironmentParam;
                outIfCnd.ConditionType = ConditionStep.type.Environment_Condition;
                outIfCnd.Environment = enviro;
                if (outIfCnd.Environment != null)
                {
                    outIfCnd.Environment.EditSrc = BmsTriggerSendSignal.SrcType.DBC;
                }
                return outIfCnd;
            }
            if (compareType == ConditionStep.type.AdapterParamSet)
            {
                var adapterParamSet = item.AdapterParamSet;
                outIfCnd.ConditionType = ConditionStep.type.AdapterParamSet;
                outIfCnd.AdapterParamSetCnd = adapterParamSet;
                if (outIfCnd.AdapterParamSetCnd != null)
                {
                    outIfCnd.AdapterParamSetCnd.EditSrc = BmsTriggerSendSignal.SrcType.DBC;
                }
                outIfCnd.JumpLine = ifJumpLine;
                return outIfCnd;
            }

            // When TextToType gives None, the condition is typed DbcData. In every case that
            // reaches this point, the raw text is stored as DBCsignal.
            if (compareType == ConditionStep.type.None)
            {
                compareType = ConditionStep.type.DbcData;
            }
            outIfCnd.ConditionType = compareType;
            outIfCnd.DBCsignal = item.DbcComparedParamType;
            outIfCnd.CompareType = item.ComparedType;
            outIfCnd.JumpLine = ifJumpLine;
            double val = 0;
            double.TryParse(item.ComparedValue, out val);
            outIfCnd.Value = val;
            // The unit is looked up by signal name across the DBC list, the SMBus settings and the
            // custom variable group.
            outIfCnd.Unit = Grouping.GetUnit(outIfCnd.DBCsignal, this.ListDbc, this.Smbus, CusVarGroup);
            outIfCnd.Comment = item.Comment;
            // Every numeric DBC condition built here is marked with the user setting type.
            outIfCnd.GlobleType = ConditionStep.SetType.user;
            return outIfCnd;
        }

        /// <summary>
        /// SMBus counterpart of GetDbcIfConditionStep. It follows the same early returns and None
        /// fallback, tags payloads with SMBUS as the edit source, keeps the signal text in Name,
        /// and falls back to SmbusData.
        /// </summary>
        private SmbusCnd GetSmbusIfConditionStep(StepItemModel item, ConditionStep.jumpType ifJumpLine)
        {
            SmbusCnd outIfCnd = new SmbusCnd();
            var compareType = ConditionStep.TextToType(item.SmbusComparedParamType);
            if (compareType == ConditionStep.type.BmsSendSignal) //bms发送信号
            {
                var bmsSendSignal = item.BmsSendSignal;
                outIfCnd.ConditionType = ConditionStep.type.BmsSendSignal;
                outIfCnd.BmsSendSignal = bmsSendSignal;
                if (outIfCnd.BmsSendSignal != null)
                {
                    outIfCnd.BmsSendSignal.EditSrc = BmsTriggerSendSignal.SrcType.SMBUS;
                }
                return outIfCnd;
            }
            if (compareType == ConditionStep.type.Environment_Condition)
            {
                var enviro = item.EnvironmentParam;
                outIfCnd.ConditionType = ConditionStep.type.Environment_Condition;
                outIfCnd.Environment = enviro;
                if (outIfCnd.Environment != null)
                {
                    outIfCnd.Environment.EditSrc = BmsTriggerSendSignal.SrcType.SMBUS;
                }
                return outIfCnd;
            }
            if (compareType == ConditionStep.type.AdapterParamSet)
            {
                var adapterParamSet = item.AdapterParamSet;
                outIfCnd.ConditionType = ConditionStep.type.AdapterParamSet;
                outIfCnd.AdapterParamSetCnd = adapterParamSet;
                if (outIfCnd.AdapterParamSetCnd != null)
                {
                    outIfCnd.AdapterParamSetCnd.EditSrc = BmsTriggerSendSignal.SrcType.SMBUS;
                }
                outIfCnd.JumpLine = ifJumpLine;
                return outIfCnd;
            }
            if (compareType == ConditionStep.type.None)
            {
                compareType = ConditionStep.type.SmbusData;
            }
            outIfCnd.ConditionType = compareType;
            outIfCnd.Name = item.SmbusComparedParamType;
            outIfCnd.CompareType = item.ComparedType;
            outIfCnd.JumpLine = ifJumpLine;
            double val = 0;
            double.TryParse(item.ComparedValue, out val);
            outIfCnd.Value = val;
            outIfCnd.Unit = Grouping.GetUnit(outIfCnd.Name, this.ListDbc, this.Smbus, CusVarGroup);
            outIfCnd.Comment = item.Comment;
            outIfCnd.GlobleType = ConditionStep.SetType.user;
            return outIfCnd;
        }

        /// <summary>
        /// 复合工步模式下，根据录入的比容量计算各子步骤存储的质量比容量值
        /// </summary>
        /// <returns></returns>
        private string GetMultiCapCalculate()
        {
            // Recomputes the stored MultCap from the current properties on a throwaway Step,
            // without touching any rows. It returns an empty string when StandardCap is blank, or
            // when either factor is empty in specific-capacity mode. A non-numeric entry makes
            // double.Parse throw out of this method.
            SystemUnit unitSet = WpfCommon.RuntimeData.SysConfig.SysUnit;
            Step step = new Step
            {
                WholePrt = GetStepPrtItem(this.GlobalParam, unitSet),
            };
            step.SetRateType(this.SelectedMassUnit, true, this.IsRatioCapMode);
            if (!string.IsNullOrWhiteSpace(this.BatteryMass))
            {
                step.BatteryMass = SystemUnit.ToBaseValueStr(this.BatteryMass, this.SelectedMassUnit);
            }
            if (!string.IsNullOrWhiteSpace(this.StandardCap))
            {
                if (Step.IsSpecificCap(step.RateTypee))  //根据输入的比容量，算出标化容量值，储存标化容量的基本单位
                {
                    double capB = unitSet.ToBaseValue(this.StandardCap, Unit.type.Cap);
                    double.TryParse(step.BatteryMass, out var mass);
                    // Unlike GetStep, the two factors are written back into the throwaway step's
                    // SpecificCap and BatteryMass before they are multiplied. For rate types up to
                    // EIS they are converted to Ah and kg; for the others they are the raw entered
                    // strings.
                    if (step.RateTypee <= Step.RateType.EIS)
                    {
                        step.SpecificCap = SystemUnit.ToDisplayValue(capB, Unit.UnitIndex.Ah).ToString();
                        step.BatteryMass = SystemUnit.ToDisplayValue(mass, Unit.UnitIndex.kg).ToString();
                    }
                    else
                    {
                        step.SpecificCap = this.StandardCap;
                        step.BatteryMass = this.BatteryMass;
                    }
                    // Guards the Parse calls below against empty text, which is possible in the
                    // else branch when BatteryMass is blank.
                    if (string.IsNullOrEmpty(step.SpecificCap) || string.IsNullOrEmpty(step.BatteryMass))
                    {
                        return string.Empty;
                    }
                    double multCap = double.Parse(step.SpecificCap) * double.Parse(step.BatteryMass);
                    step.MultCap = SystemUnit.ToBaseValue(multCap, Unit.UnitIndex.kAh).ToString();
                }
                else
                {
                    step.MultCap = unitSet.ToBaseValueStr(this.StandardCap, Unit.type.CapRate);
                }
                return step.MultCap;
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 工步全局参数界面的标化容量、质量比容量值改变时刷新子工步的数据
        /// </summary>
        private void OnMultiCapDataChanged()
        {
            // Every row, including If rows, receives the same MultiCap string and rebuilds its
            // display text. An empty result clears the value on all rows.
            string multiCapBaseStr = GetMultiCapCalculate();
            foreach (var item in this.StepItemList)
            {
                item.MultiCap = multiCapBaseStr;
                item.SetDisplayString();
            }
        }

        /// <summary>
        /// Saves the step. Any exception thrown while building or writing, including Parse failures
        /// in GetStep, is logged and turns into false without a message box.
        /// </summary>
        private bool SaveStep(StepModel stepNode, List<StepItemModel> stepItems, GlobalStepParam globalParam)
        {
            try
            {
                Step step = GetStep(stepNode, stepItems, globalParam);
                XmlStep xmlStep = new XmlStep();

                if (stepNode.IsCloud)
                {
                    // 云文件保存：直接获取文件内容字符串并保存到云端
                    string xmlContent = xmlStep.GetStepStr(step, WpfCommon.RuntimeData.ClientVersion);
                    
                    // 保存到云端
                    var range = new int[] { (int)this.CurrRange };
                    // The service takes the current range and the voltage range as single-element
                    // int arrays. Together with the IDs, the name and the XML text, these are sent
                    // in one SaveFile request.
                    var voltRange = new int[] { (int)this.VoltRange };
                    ResultModelStepFile<long> resultModel = StepFileService.SaveFile(stepNode.CloudID, stepNode.NameAndExtension, stepNode.CloudParentID, "", xmlContent, range, voltRange);
                    // A null result or any code other than 200 is reported to the user with an
                    // error box, and the method returns false.
                    if (resultModel == null || resultModel.Code != 200)
                    {
                        WpfControl.Utils.MessageBoxEx.ShowError(Common.Resource.Resource.saveCloudFileFail, Common.Resource.Resource.error);
                        return false;
                    }
                }
                else
                {
                    // 本地文件保存：直接覆盖原文件
                    xmlStep.SaveFile(stepNode.FullPath, step, WpfCommon.RuntimeData.ClientVersion);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("保存工步数据异常：" + ex.Message);
                return false;
            }
           
        }

        #region 读取工步文件
        /// <summary>
        /// Loads the step file of a tree node into the editor. IsLoading stays true for the whole
        /// attempt and is reset in finally on every path. Before anything else, the list is reset
        /// to a single END row, so an early false still leaves a usable one-row list.
        /// </summary>
        private bool LoadStep(StepModel stepNode)
        {
            lock (loadstepSyncLock)
            {
                IsLoading = true;
                try
                {
                    StepItemList.Clear();
                    StepItemList.Add(CreateStepItem(Common.StepType.type.END, 1, out _));//默认添加结束工步
                    if (stepNode == null)
                    {
                        // A null node returns false after the reset, so the editor shows only the
                        // END row.
                        return false;
                    }

                    XmlStep xmlStep = new XmlStep();
                    Step step = new Step();

                    // 根据云标记决定数据来源
                    if (stepNode.IsCloud && !stepNode.IsGroup)
                    {
                        // 云文件：从服务器加载文件内容
                        var resultModel = StepFileService.GetStepFileContent(stepNode.CloudID);
                        // The cloud branch is taken only for a cloud node that is not a group. A
                        // cloud group node falls to the local branch and is looked up by FullPath.
                        if (resultModel == null || resultModel.Code != 200 || resultModel.Data == null)
                        {
                            LogFile.LogErr("读取云工步文件内容失败：" + stepNode.CloudID);
                            return false;
                        }

                        // Base64解码得到配置文本内容
                        var bytes = Convert.FromBase64String(resultModel.Data.config_text);
                        string xmlContent = System.Text.Encoding.UTF8.GetString(bytes);

                        // 直接从字符串内容解析工步配置
                        xmlStep.LoadStep(xmlContent, step, out _, null);
                    }
                    else
                    {
                        // 本地文件：从文件系统加载
                        if (!System.IO.File.Exists(stepNode.FullPath))
                        {
                            LogFile.LogErr("工步文件不存在：" + stepNode.FullPath);
                            return false;
                        }

                        // LoadFile returns a new Step, or null on failure. The failure reason is
                        // read afterwards from the static XmlStep.ErrCode.
                        step = xmlStep.LoadFile(stepNode.FullPath, WpfCommon.RuntimeData.SysConfig.sysSet.ByteCodePath);
                    }

                    if (step == null)
                    {
                        LogFile.LogErr("解析工步文件失败：" + XmlStep.ErrCode);
                        return false;
                    }

                    LoadStepFunction(step);
                    // After a successful load, the node takes the file's StartStepID and is marked
                    // unmodified.
                    stepNode.StartStepID = step.StartStepID;
                    stepNode.IsModified = false;
                    return true;
                }
                catch (Exception ex)
                {
                    LogFile.LogErr("加载工步数据异常：" + ex.Message);
                    return false;
                }
                finally
                {
                    IsLoading = false;
                }
            }
           
        }

        /// <summary>
        /// Loads a Step that has already been parsed. It takes the same lock but, unlike the node
        /// overload, does not set IsLoading and does not reset the list first. A null step is
        /// logged with whatever XmlStep.ErrCode holds at that moment.
        /// </summary>
        private bool LoadStep(Step step)
        {
            lock (loadstepSyncLock)
            {
                try
                {
                    if (step == null)
                    {
                        LogFile.LogErr("解析工步文件失败：" + XmlStep.ErrCode);
                        return false;
                    }

                    LoadStepFunction(step);
                    return true;
                }
                catch (Exception ex)
                {
                    LogFile.LogErr("加载工步数据异常：" + ex.Message);
                    return false;
                }
            }
        
        }

        /// <summary>
        /// Rebuilds editor state from a Step in this order: global mass and capacity fields, global
        /// parameters, then the rows. Signal lists are prepared before any If row is created. After
        /// the loop, an END row is guaranteed, indexes are refreshed, and any incompatibilities are
        /// published to ErrorList.
        /// </summary>
        private void LoadStepFunction(Step step)
        {
            if (step == null)
            {
                return;
            }

            #region 解析全局参数
            if (ViewType != StepEditerViewType.StepResultLookUp)　//总工步表面板屏蔽使用，因为总工步表中的工步数据比容量单位会不同，同时更准备显示双方的设定参数所以屏蔽
            {
                // The mass is shown in the mass unit implied by the file's rate type, and the same
                // unit becomes the selected one. In the result look-up view, these fields and
                // StandardCap keep their current values.
                this.BatteryMass = SystemUnit.ToDisplayValueStr(step.BatteryMass, Step.GetBatteryMassUnit(step.RateTypee), this.CurrRange, true, 0);
                this.SelectedMassUnit = Step.GetBatteryMassUnit(step.RateTypee);

                if (Step.IsSpecificCap(step.RateTypee))
                {
                    if (!string.IsNullOrWhiteSpace(step.SpecificCap))
                    {
                        this.IsRatioCapMode = true;
                        // This reverses the save. The stored value is read in kAh and divided by
                        // the displayed battery mass; for example 3 and "0.02" give 150. A blank
                        // or non-numeric BatteryMass makes double.Parse throw, and the load is
                        // then logged as failed.
                        double Cap = SystemUnit.ToDisplayValue(step.SpecificCap, Unit.UnitIndex.kAh) / double.Parse(this.BatteryMass);
                        if (step.RateTypee <= Step.RateType.EIS)
                        {
                            // For rate types up to EIS, the quotient is treated as mAh and
                            // formatted as a capacity for the current range. Other rate types show
                            // the bare number.
                            this.StandardCap = WpfCommon.RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(SystemUnit.ToBaseValue(Cap, Unit.UnitIndex.mAh), Unit.type.Cap, this.CurrRange, true, 0);
                        }
                        else
                        {
                            this.StandardCap = Cap.ToString();
                        }                     
                    }
                    else
                    {
                        this.StandardCap = string.Empty;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(step.MultCap))
                    {
                        this.IsRatioCapMode = false;
                        // Outside specific-capacity mode, the stored MultCap is shown directly as
                        // a capacity for the current range.
                        this.StandardCap = WpfCommon.RuntimeData.SysConfig.SysUnit.ToDisplayCapStr(step.MultCap, this.CurrRange, true);
                    }
                    else
                    {
                        this.StandardCap = string.Empty;
                    }
                }
            }

            this.GlobalParam = LoadGlobalParam(step.WholePrt, this.CurrRange);
            #endregion

            // This clears the END row that LoadStep(StepModel) added; the END row is appended
            // again after the loop.
            this.StepItemList.Clear();
            // It is computed here, after the mass and capacity properties were set from the file,
            // so every loaded row gets a MultiCap that matches the loaded globals.
            string multiCapStr = GetMultiCapCalculate();
            this.Creator = step.Creator;
            this.Remark = step.Remark;
            this.CusVarGroup = step.CusVarGroup;
            this.InitSmbus(step);
            this.InitDbc(step);
            this.SetGroupSignalStr();
            // The DBC and SMBus If text lists are built before the loop because
            // CreateDbcIfStepItem and CreateSmbusIfStepItem receive them.
            this.ListDbcIfStr = GetDbcIfStrList();
            this.ListSmbusIfStr = GetSmbusIfStrList();

            // Collects distinct incompatibility messages; the Contains checks keep each message
            // only once.
            List<string> incompatibleList = new List<string>();
            foreach (var item in step.ListStep)
            {
                //增加兼容不支持的步骤数据过滤
                if (!CheckSupportStepType(item.StepTypee))
                {
                    // An unsupported step type is skipped along with all of its conditions, and
                    // only a message is recorded.
                    string msg = string.Format(Resource1.UnsupportedStepType, Common.StepType.Text(item.StepTypee));

                    if (!incompatibleList.Contains(msg))
                    {
                        incompatibleList.Add(msg);
                    }
                    continue;
                }
                //添加工步子步骤
                if (this.StepItemList.Count(itm => !itm.IsIfItem) > Step.MaxStepCount(DevType) - 1)
                {
                    break;
                }
                // CreateStepItem may report a per-step incompatibility through its out string; it
                // is added to the list when not already present.
                StepItemModel stepItemM = CreateStepItem(item.StepTypee, item.StepID, out string incompastr1, item);
                if (!string.IsNullOrEmpty(incompastr1) && !incompatibleList.Contains(incompastr1))
                {
                    incompatibleList.Add(incompastr1);
                }
                stepItemM.MultiCap = multiCapStr;
                stepItemM.IsShowDetail = IsShowDetail;
                stepItemM.SetDisplayString();   //显示只读状态的字符串
                this.StepItemList.Add(stepItemM);

                #region 增加工步子步骤的判断参数项
                // Only plain conditions pass through CheckSupportIfType; DBC and SMBus conditions
                // further down are not filtered.
                if (item.Limit.ListCondition.Any())
                {
                    // IsFirstIf marks the first If row shown under a step. A skipped unsupported
                    // condition continues before isFirst is cleared, so the next supported
                    // condition still counts as first.
                    bool isFirst = true;
                    int counts = item.Limit.ListCondition.Count;
                    for (int i = 0; i < counts; i++)
                    {
                        var condition = item.Limit.ListCondition[i];
                        //兼容不支持的IF类型数据过滤
                        if (!CheckSupportIfType(condition.ConditionType))
                        {
                            var content = string.Format(Resource1.UnsupportedIfType, Common.ConditionStep.Text(condition.ConditionType));
                            if (!incompatibleList.Contains(content))
                            {
                                incompatibleList.Add(content);
                            }
                            continue;
                        }

                        var ifStepItemM = CreateIfStepItem(stepItemM, condition);
                        ifStepItemM.IsFirstIf = isFirst;
                        // The standard view adds one row per condition, including And entries. A
                        // view type that is neither Standard nor MultiStep adds no If rows at all.
                        if (StepListShowType == StepViewType.Standard)
                        {
                            ifStepItemM.SetDisplayString();
                            this.StepItemList.Add(ifStepItemM);
                        }

                        else if (StepListShowType == StepViewType.MultiStep)
                        {
                            if (condition.JumpLine != ConditionStep.jumpType.And)
                            {
                                ifStepItemM.SetDisplayString();
                                this.StepItemList.Add(ifStepItemM);
                            }
                            else
                            {
                                // Loading in multi-step view folds a run of And
                                // entries into one row: each following condition becomes a child
                                // until the first one whose JumpLine is not And,
                                // which ends the group and is included as its last child.
                                for (int j = i + 1; j < counts; j++)
                                {
                                    var nCondition = item.Limit.ListCondition[j];
                                    var ifSItemM2 = CreateIfStepItem(stepItemM, nCondition);
                                    ifSItemM2.IsFirstIf = false;
                                    ifStepItemM.ListChlidIfCnd.Add(ifSItemM2);
                                    if (nCondition.JumpLine != ConditionStep.jumpType.And)
                                    {
                                        break;
                                    }
                                }
                                ifStepItemM.SetDisplayString();
                                this.StepItemList.Add(ifStepItemM);
                                // Skips the conditions just absorbed as children. For [A And, B
                                // And, C jump] starting at i=0, B and C become children, i is set
                                // to 2, and the loop continues at 3. Absorbed children are not
                                // passed through CheckSupportIfType.
                                i = i + ifStepItemM.ListChlidIfCnd.Count;
                            }
                        }
                        isFirst = false;
                    }
                }

                // DBC conditions use the same standard-view and folding rules as the plain
                // conditions above.
                if (item.Limit.ListDBC.Any())
                {
                    bool isFirst = true;
                    int counts = item.Limit.ListDBC.Count;
                    for (int i = 0; i < counts; i++)
                    {
                        var condition = item.Limit.ListDBC[i];
                        var ifStepItemM = CreateDbcIfStepItem(stepItemM, this.ListDbcIfStr, condition);
                        ifStepItemM.IsFirstIf = isFirst;
                        if (StepListShowType == StepViewType.Standard)
                        {
                            ifStepItemM.SetDisplayString();
                            this.StepItemList.Add(ifStepItemM);
                        }

                        else if (StepListShowType == StepViewType.MultiStep)
                        {
                            if (condition.JumpLine != ConditionStep.jumpType.And)
                            {
                                ifStepItemM.SetDisplayString();
                                this.StepItemList.Add(ifStepItemM);
                            }
                            else
                            {
                                for (int j = i + 1; j < counts; j++)
                                {
                                    var nCondition = item.Limit.ListDBC[j];
                                    var ifSItemM2 = CreateDbcIfStepItem(stepItemM, this.ListDbcIfStr, nCondition);
                                    ifSItemM2.IsFirstIf = false;
                                    ifStepItemM.ListChlidIfCnd.Add(ifSItemM2);
                                    if (nCondition.JumpLine != ConditionStep.jumpType.And)
                                    {
                                        break;
                                    }
                                }
                                ifStepItemM.SetDisplayString();
                                this.StepItemList.Add(ifStepItemM);
                                i = i + ifStepItemM.ListChlidIfCnd.Count;
                            }
                        }
                        isFirst = false;
                    }
                }
                // SMBus conditions use the same rules again, built with the SMBus If text list.
                if (item.Limit.ListSmbusCnd.Any())
                {
                    bool isFirst = true;
                    int counts = item.Limit.ListSmbusCnd.Count;
                    for (int i = 0; i < counts; i++)
                    {
                        var condition = item.Limit.ListSmbusCnd[i];
                        var ifStepItemM = CreateSmbusIfStepItem(stepItemM, this.ListSmbusIfStr, condition);
                        ifStepItemM.IsFirstIf = isFirst;
                        if (StepListShowType == StepViewType.Standard)
                        {
                            ifStepItemM.SetDisplayString();
                            this.StepItemList.Add(ifStepItemM);
                        }
                        else if (StepListShowType == StepViewType.MultiStep)
                        {
                            if (condition.JumpLine != ConditionStep.jumpType.And)
                            {
                                ifStepItemM.SetDisplayString();
                                this.StepItemList.Add(ifStepItemM);
                            }
                            else
                            {
                                for (int j = i + 1; j < counts; j++)
                                {
                                    var nCondition = item.Limit.ListSmbusCnd[j];
                                    var ifSItemM2 = CreateSmbusIfStepItem(stepItemM, this.ListSmbusIfStr, nCondition);
                                    ifSItemM2.IsFirstIf = false;
                                    ifStepItemM.ListChlidIfCnd.Add(ifSItemM2);
                                    if (nCondition.JumpLine != ConditionStep.jumpType.And)
                                    {
                                        break;
                                    }
                                }
                                ifStepItemM.SetDisplayString();
                                this.StepItemList.Add(ifStepItemM);
                                i = i + ifStepItemM.ListChlidIfCnd.Count;
                            }
                        }
                        isFirst = false;
                    }
                }
                #endregion
            }

            // An END row is appended when the file has none at the end, or when every step was
            // filtered out and the list is empty.
            if (this.StepItemList.Count == 0 || this.StepItemList.Last()?.StepType != Common.StepType.type.END)
            {
                StepItemModel itemM = CreateStepItem(Common.StepType.type.END, 1, out _);//如果集合没有结束工步则添加结束工步
                this.StepItemList.Add(itemM);
            }
            // Row indexes are renumbered once, after the list is fully rebuilt.
            RefreshStepIndex();

            // ErrorList is replaced only when something was incompatible. Otherwise the previous
            // ErrorList is left unchanged.
            if (incompatibleList.Count > 0)
            {
                List<StepErrorItemModel> itemErrorList = new List<StepErrorItemModel>();
                foreach (var itemStep in incompatibleList)
                {
                    itemErrorList.Add(new StepErrorItemModel(false) { IsCompatibility = true, ErrorMsg = itemStep });
                }
                this.ErrorList = itemErrorList;
            }
        }
        #endregion

        public void LoadSysConfig()
        {
            // Each flag is true when its entry appears in the system ListSysHideItem. IsShowOther
            // additionally requires IsProfessionalMode.
            IsShowSingleStepCurrRange = WpfCommon.RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.singleStepRange);
            IsShowAux = WpfCommon.RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.Aux);
            IsShowTempBox = WpfCommon.RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.TempBox);
            IsShowOther = IsProfessionalMode && WpfCommon.RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.Other);
        }
    }
}
