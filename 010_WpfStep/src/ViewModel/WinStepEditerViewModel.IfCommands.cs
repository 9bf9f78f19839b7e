/*
 * Commands of the step editor view model that edit the conditional parts of a step list: parameter
 * dialogs for expressions, water, rate, environment and signal settings, a step's extra limits,
 * changing a step's type, and adding plain, DBC and SMBus conditional sub-steps. Most edits follow
 * one pattern: stop when the editor is read-only, show a modal dialog seeded from
 * SelectedStepItem, and copy the results back only when ShowDialog returns true. After a change
 * they set EditingStep.IsModified and call undoManager.RecordStatus. Conditional sub-steps live in
 * the flat StepItemList right after their parent, grouped by IfItemType. The insert methods keep
 * that grouping, ReorderIfDbcSmbusStep restores it by sorting, and ReCalculateIfToParent rebuilds
 * parent links and IfItems lists from row order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using WpfCommon;
using WpfCommon.Models.Step;
using Infrastructure.Core;
using static WpfCommon.RuntimeData;
using WpfStep.Helpers;
using WpfStep.View;
using Common.Resource;
using WpfControl.Utils;
using WpfStep.EventHandlers;
using System.Windows.Controls;
using Common;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 步骤文件类
    /// </summary>
    public partial class WinStepEditerViewModel :ISubStep
    {
        #region 绑定的命令

        /// <summary>
        /// Picks the dialog from the condition kind passed as the command parameter; kinds not
        /// handled here do nothing. Each read of the property builds a new RelayCommand, so no
        /// state is kept between clicks.
        /// </summary>
        public ICommand IfExpressionClickCmd
        {
            get
            {
                return new RelayCommand<Common.ConditionStep.type>((param)=>
                {
                    if (isReadOnly)
                    {
                        return;
                    }
                    // Setting a variable and editing a condition expression share one dialog;
                    // IsSetView switches it to the variable-setting layout only for
                    // SetVar_Condition.
                    if (param == Common.ConditionStep.type.SetVar_Condition || param == Common.ConditionStep.type.Expression) //设置变量或条件表达式
                    {
                        var winExpressionSetting = new WinExpressionSetting();
                        winExpressionSetting.IsSetView =
                            param == Common.ConditionStep.type.SetVar_Condition;

                        if (param == Common.ConditionStep.type.SetVar_Condition)
                        {
                            // The stored user ID goes through Expression.Key for the dialog and
                            // comes back through Expression.KeyToType on save, so the two calls
                            // must stay paired. In global mode ExpressionName holds the global
                            // variable's name and goes into BeSetGlobalVar instead of the
                            // expression fields.
                            winExpressionSetting.UserN = Expression.Key(SelectedStepItem.GlobleVarUserID);
                            winExpressionSetting.IsSetByGlobal = SelectedStepItem.SetType == Common.ConditionStep.SetType.Groble;
                            if (winExpressionSetting.IsSetByGlobal)
                            {
                                winExpressionSetting.BeSetGlobalVar = SelectedStepItem.ExpressionName;
                            }
                            else
                            {
                                winExpressionSetting.ExpressionName = SelectedStepItem.ExpressionName;
                                winExpressionSetting.Expression = SelectedStepItem.Expression;
                            }
                        }
                        else
                        {
                            // A plain condition expression is opened in user mode with the step's
                            // name and expression.
                            winExpressionSetting.IsSetByGlobal = false;
                            winExpressionSetting.ExpressionName = SelectedStepItem.ExpressionName;
                            winExpressionSetting.Expression = SelectedStepItem.Expression;
                        }
                        // Nothing is written back, marked modified or recorded for undo unless the
                        // dialog returns true; cancelling leaves the step untouched.
                        var result = winExpressionSetting.ShowDialog();
                        if (result == true) //如果被设置为变量，设置变量操作
                        {
                            // This write-back runs for both kinds. SetType follows the dialog's
                            // global flag, and ISGlobleVarID is refreshed only in global mode.
                            // ExpressionName takes the global variable name in global mode or the
                            // typed name otherwise, while Expression is copied in both modes.
                            SelectedStepItem.GlobleVarUserID = Expression.KeyToType(winExpressionSetting.UserN);
                            SelectedStepItem.SetType = winExpressionSetting.IsSetByGlobal
                            ? Common.ConditionStep.SetType.Groble
                            : Common.ConditionStep.SetType.user;
                            if (SelectedStepItem.SetType == Common.ConditionStep.SetType.Groble)//被设置为全局变量ID
                            {
                                SelectedStepItem.ISGlobleVarID = Expression.KeyToType(winExpressionSetting.BeSetGlobalVar);
                            }
                            SelectedStepItem.ExpressionName = winExpressionSetting.IsSetByGlobal
                           ? winExpressionSetting.BeSetGlobalVar
                           : winExpressionSetting.ExpressionName;

                            SelectedStepItem.Expression = winExpressionSetting.Expression;

                            // Every accepted dialog ends with this pair: the modified flag on the
                            // open step file, then an undo record.
                            EditingStep.IsModified = true;
                            undoManager.RecordStatus();
                        }
                    }
                    else if (param == Common.ConditionStep.type.WaterCooler_Condition)//设置水杯参数
                    {
                        WinWaterParam paramSetting = new WinWaterParam();
                        paramSetting.WaterParam = SelectedStepItem.WaterParam;
                        // isReadOnly is always false at this point because of the early return
                        // above, so the dialog opens editable.
                        paramSetting.IsReadOnly = isReadOnly;
                        paramSetting.StartType = StartType;
                        var result = paramSetting.ShowDialog();
                        if (result == true)
                        {
                            SelectedStepItem.WaterParam = paramSetting.WaterParam;
                            EditingStep.IsModified = true;
                            undoManager.RecordStatus();
                        }
                    }
                    else if (param == Common.ConditionStep.type.SetCurrParam)//设置电流参数
                    {
                        WinRateParam paramSetting = new WinRateParam();   //设置电流使用设置速率参数弹窗
                        paramSetting.IsReadOnly = isReadOnly;
                        paramSetting.StartType = StartType;
                        // Current and voltage settings share the step's single RateParam; only
                        // UnitType differs, so switching between the two kinds edits the same
                        // object.
                        paramSetting.RateParam = SelectedStepItem.RateParam;
                        paramSetting.UnitType =  Unit.type.Curr;        //设置电流参数统一用电流单位使用
                        var result = paramSetting.ShowDialog();
                        if (result == true)
                        {
                            SelectedStepItem.RateParam = paramSetting.RateParam;
                            EditingStep.IsModified = true;
                            undoManager.RecordStatus();
                        }
                    }
                    else if (param == Common.ConditionStep.type.SetVolParam)//设置电压参数
                    {
                        WinRateParam paramSetting = new WinRateParam();
                        paramSetting.IsReadOnly = isReadOnly;  
                        paramSetting.StartType = StartType;
                        paramSetting.RateParam = SelectedStepItem.RateParam;
                        paramSetting.UnitType =  Unit.type.Volt;        //设置电压参数总统一用V单位使用
                        var result = paramSetting.ShowDialog();
                        if (result == true)
                        {
                            SelectedStepItem.RateParam = paramSetting.RateParam;
                            EditingStep.IsModified = true;
                            undoManager.RecordStatus();
                        }
                    }
                    else if (param == Common.ConditionStep.type.Environment_Condition)//设置环境
                    {
                        var win = new WinEnvironmentParam() ;
                        win.IsReadOnly = isReadOnly;
                        win.StartType = StartType;
                        win.Param = SelectedStepItem.EnvironmentParam;
                        // EditType GoTo selects the jump-condition variant of this dialog;
                        // EditIfConditionParam opens the same dialog with DbcIf or SmbusIf
                        // instead.
                        win.EditType = BmsTriggerSendSignal.SrcType.GoTo;
                        if (win.ShowDialog() == true)
                        {
                            SelectedStepItem.EnvironmentParam = win.Param;
                            EditingStep.IsModified = true;
                            undoManager.RecordStatus();
                        }
                    }
                    else if(param == Common.ConditionStep.type.BmsSendSignal)//gotoDBC信号值并触发发送
                    {
                        var win = new WinBmsTriggerSendSignal() ;
                        win.EditType = BmsTriggerSendSignal.SrcType.GoTo;
                        // The selectable signals are the DBC goto strings followed by the SMBus
                        // ones, built anew on every click from ListDbc and Smbus.
                        var list = Grouping.GetDbcGotoStr(ListDbc);
                        list.AddRange(Grouping.GetSmbusGotoStr(Smbus));
                        win.ListGotoSignal = list;
                        win.EnableEdit = !isReadOnly; ;
                        win.BmsSendSignal = SelectedStepItem.BmsSendSignal;
                        var result = win.ShowDialog();
                        if (result == true)
                        {
                            SelectedStepItem.BmsSendSignal = win.BmsSendSignal;
                            EditingStep.IsModified = true;
                            undoManager.RecordStatus();
                        }
                    }
                    
                });
            }
        }

        /// <summary>
        /// Opens the extra-limits dialog for the selected main step; the grid is passed in so its
        /// pending cell edit can be committed afterwards.
        /// </summary>
        public ICommand OtherParamClickCmd
        {
            get
            {
                return new RelayCommand<DataGrid>((dataGrid) =>
                    {
                        // No dialog opens for a missing selection, for conditional sub-steps, or
                        // for If, SetVar, IfExpress and Automation steps; these cases also return
                        // before CommitEdit.
                        if (SelectedStepItem == null || SelectedStepItem.IsIfItem||SelectedStepItem.StepType==Common.StepType.type.If||SelectedStepItem.StepType==Common.StepType.type.SetVar
                            || SelectedStepItem.StepType == Common.StepType.type.IfExpress|| SelectedStepItem.StepType == Common.StepType.type.Automation)
                        {
                            return;
                        }

                        WinOtherParamSetting otherLimits = new WinOtherParamSetting(SelectedStepItem.OtherLimits,
                            IsShowAux, DevType, SelectedStepItem.StepType);
                        // Each current range is turned into a display string through
                        // SysConfig.SysUnit; when CurrRangeList is null the dialog gets null
                        // rather than an empty list.
                        otherLimits.CurrRangeList = CurrRangeList?.Select((item) => SysConfig.SysUnit.ToDisplayCurrStr(Unit.GetCurrRange(item).ToString(), -1, true)).ToList();
                        otherLimits.CurrRange = SelectedStepItem.CurrRange;
                        otherLimits.IsReadOnly = isReadOnly;
                        otherLimits.StartType = StartType;
                        // These handlers can change every step's limits while the dialog is still
                        // open, and they set the modified flag and record undo on their own,
                        // whatever the dialog's result. A new dialog instance is created on each
                        // click, so each subscription belongs to one dialog.
                        otherLimits.DeleteFromOtherStepEvent += Setting_DeleteFromOtherStepEvent;
                        otherLimits.ApplyToAllStepEvent += Setting_ApplyToAllStepEvent;

                        var result = otherLimits.ShowDialog();

                        if (result == true)
                        {
                            // The limit list is rebuilt from the dialog rows. Water valve
                            // selection rows are always dropped, DMM range rows are kept only when
                            // ObjectValue is set, and every other row is kept when its text value
                            // is not blank or it carries an ObjectValue (record, temperature flow,
                            // rate, cycle IR... set by the row's editor).
                            List<OtherParamItem> listLimit = new List<OtherParamItem>();
                            foreach (var item in otherLimits.LimitRowList)
                            {
                                if (item.ParamType == SysStepLimit.type.StepWaterValveSel)
                                {
                                    continue;
                                }
                                if (item.ParamType == SysStepLimit.type.DmmRangeVal)
                                {
                                    if (item.ObjectValue != null)
                                    {
                                        listLimit.Add(item);
                                    }
                                }
                                else if (!string.IsNullOrWhiteSpace(item.Value) || item.ObjectValue != null)
                                {
                                    listLimit.Add(item);
                                }
                            }

                            SelectedStepItem.OtherLimits = listLimit;
                            // Toggling twice leaves IsShowDetail at its original value, so the
                            // pair exists only for whatever the setter does on each assignment.
                            SelectedStepItem.IsShowDetail = !SelectedStepItem.IsShowDetail;
                            SelectedStepItem.IsShowDetail = !SelectedStepItem.IsShowDetail;
                            EditingStep.IsModified = true; undoManager.RecordStatus();
                        }

                        // CommitEdit runs whether the dialog was accepted or cancelled.
                        dataGrid.CommitEdit();
                    }
                );
            }
        }

        public ICommand DbcIfSetClickCmd
        {
            get
            {
                // Both signal-condition commands go through EditIfConditionParam and differ only
                // in the SrcType they hand to the dialog.
                return new RelayCommand<string>((param) =>
                {
                    EditIfConditionParam(param, BmsTriggerSendSignal.SrcType.DbcIf);
                });
            }
        }

        public ICommand SmbusIfSetClickCmd
        {
            get
            {
                return new RelayCommand<string>((param) =>
                {
                    EditIfConditionParam(param, BmsTriggerSendSignal.SrcType.SmbusIf);
                });
            }
        }

        /// <summary>
        /// Converts the condition text with ConditionStep.TextToType and handles only the
        /// environment and send-signal kinds; any other text does nothing. The dialogs and
        /// write-back match the GoTo branches in IfExpressionClickCmd except for EditType.
        /// </summary>
        private void EditIfConditionParam(string param, BmsTriggerSendSignal.SrcType srcType)
        {
            if (isReadOnly)
            {
                return;
            }
            var conditionType = Common.ConditionStep.TextToType(param);
            if (conditionType == Common.ConditionStep.type.Environment_Condition)//设置环境
            {
                var win = new WinEnvironmentParam();
                win.IsReadOnly = isReadOnly;
                win.StartType = StartType;
                win.Param = SelectedStepItem.EnvironmentParam;
                win.EditType = srcType;
                if (win.ShowDialog() == true)
                {
                    SelectedStepItem.EnvironmentParam = win.Param;
                    EditingStep.IsModified = true;
                    undoManager.RecordStatus();
                }
            }
            else if (conditionType == Common.ConditionStep.type.BmsSendSignal)//设置信号值并触发发送
            {
                var win = new WinBmsTriggerSendSignal();
                win.EditType = srcType;
                var list = Grouping.GetDbcGotoStr(ListDbc);
                list.AddRange(Grouping.GetSmbusGotoStr(Smbus));
                win.ListGotoSignal = list;
                win.EnableEdit = !isReadOnly;
                win.BmsSendSignal = SelectedStepItem.BmsSendSignal;
                if (win.ShowDialog() == true)
                {
                    SelectedStepItem.BmsSendSignal = win.BmsSendSignal;
                    EditingStep.IsModified = true;
                    undoManager.RecordStatus();
                }
            }
        }

        private void Setting_ApplyToAllStepEvent(object sender, ApplyToAllStepEventArgs e)
        {
            // A null or empty list does nothing, not even the modified flag or undo record.
            if (e.Items != null && e.Items.Count > 0)
            {
                // Steps are processed in parallel through PLINQ, so each step's OtherLimits is
                // touched by one worker only; a step that lacks a limit gets its own copy of the
                // item in e.Items.
                StepItemList.AsParallel().ForAll((step) =>
                {
                    foreach (var item in e.Items)
                    {
                        var limit = step.OtherLimits.Where((limit) => limit.ParamType == item.ParamType).
                            FirstOrDefault();
                        // Types not visible for a step's type and device are skipped in that step,
                        // so one apply can add a limit to some steps and leave others unchanged.
                        if (SysStepLimit.IsVisableInStep(item.ParamType, step.StepType,
                            DevType))
                        {
                            if (limit == null)
                            {
                                // When a step has no limit of this type, a copy of the item is
                                // added, so later edits to that limit in one step stay in that step.
                                step.OtherLimits.Add(new OtherParamItem { ParamType = item.ParamType, Value = item.Value, Value2 = item.Value2, ObjectValue = item.ObjectValue });
                            }
                            else
                            {
                                // Only Value and ObjectValue are overwritten on an existing limit;
                                // its Value2 is kept, while a newly added limit gets the item's
                                // Value2.
                                limit.Value = item.Value;
                                limit.ObjectValue = item.ObjectValue;
                            }
                        }

                        // This refresh toggle runs once per applied item for every step, whether
                        // or not the item was visible in it.
                        step.IsShowDetail = !step.IsShowDetail;
                        step.IsShowDetail = !step.IsShowDetail;
                    }
                });
                // The modified flag and undo record are set once after all steps are done, not per
                // step.
                EditingStep.IsModified = true;
                undoManager.RecordStatus();
            }
        }

        private void Setting_DeleteFromOtherStepEvent(object sender, DeleteFromOtherStepEventArgs e)
        {
            if (e.Types != null && e.Types.Count > 0)
            {
                foreach (var step in StepItemList)
                {
                    // ToList takes a snapshot before removing, since removing from a List while
                    // enumerating it throws InvalidOperationException. Every limit whose type is
                    // in e.Types is removed, duplicates of one type included.
                    foreach (var item in step.OtherLimits.Where((limit) => e.Types.Contains(limit.ParamType)).ToList())
                    {
                        step.OtherLimits.Remove(item);
                    }

                    // Every step is refreshed, including those that had nothing removed.
                    step.IsShowDetail = !step.IsShowDetail;
                    step.IsShowDetail = !step.IsShowDetail;
                }
                EditingStep.IsModified = true;
                undoManager.RecordStatus();
            }
        }

        /// <summary>
        /// Replaces the selected step with a freshly created step of the new type, in the same list
        /// position and built from the old Index.
        /// </summary>
        public ICommand StepTypeChangedCmd
        {
            get
            {
                return new RelayCommand<Common.StepType.type>((newType) =>
                {
                    // Choosing the current type changes nothing but still reaches RecordStatus at
                    // the end.
                    if (SelectedStepItem.StepType != newType)
                    {
                        var newItem = CreateStepItem(newType, SelectedStepItem.Index,
                    out _);

                        //设置元素位置
                        var position = StepItemList.IndexOf(SelectedStepItem);
                        // IF, SET and IfExpress steps cannot own conditional sub-steps, so any
                        // sub-steps of the old step are removed from the list and from its
                        // IfItems. Any other type takes the sub-steps over.
                        if (newItem.StepType == Common.StepType.type.SetVar
                            || newItem.StepType == Common.StepType.type.If
                            || newItem.StepType == Common.StepType.type.IfExpress)//修改为if或者set，会删除if item
                        {
                            if (SelectedStepItem.IfItems?.Count > 0)
                            {
                                // Sub-steps are removed from the flat list and then from IfItems;
                                // the old step is replaced afterwards, so without this they would
                                // remain as rows whose ParentItem is no longer in the list.
                                foreach (var ifItem in SelectedStepItem.IfItems)
                                {
                                    StepItemList.Remove(ifItem);
                                }

                                SelectedStepItem.IfItems.Clear();
                            }
                        }
                        else if (SelectedStepItem.IfItems?.Count > 0)
                        {
                            // The same list object is handed over, and each sub-step's ParentItem
                            // is re-pointed so it refers to the step that is now in the list.
                            newItem.IfItems = SelectedStepItem.IfItems;
                            newItem.IfItems.ForEach(p => p.ParentItem = newItem);
                        }

                        newItem.SetDisplayString();
                        // Assigning by index swaps the row in place, so every other row keeps its
                        // position and sub-steps stay directly below their new parent.
                        StepItemList[position] = newItem;
                        EditingStep.IsModified = true;
                    }
                    undoManager.RecordStatus();
                });
            }
        }

        public ICommand AddNewStepItemCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (isReadOnly)
                    {
                        return;
                    }
                    // Main steps are counted without sub-steps, and the add is refused once that
                    // count reaches MaxStepCount. With a maximum of 100, a list of 100 main steps
                    // shows the warning, while 99 lets one more be added.
                    if (StepItemList.Count(itm => !itm.IsIfItem) > Common.Step.MaxStepCount(DevType) - 1)
                    {
                        MessageBoxEx.ShowWarning(string.Format(Resource1.stepCount,
                            Common.Step.MaxStepCount(DevType))
                    , Resource.warning);
                        return;
                    }

                    // The new Rest step goes in just before the last row, so the last row stays at
                    // the end. It takes that row's number and the last row moves up by one: a last
                    // row numbered 8 gives a new step 8, and the last row becomes 9.
                    var formerItem = StepItemList.Last();
                    StepItemList.Insert(StepItemList.Count - 1, CreateStepItem(Common.StepType.type.Rest, formerItem.Index, out _));
                    formerItem.Index++;
                    EditingStep.IsModified = true;
                    undoManager.RecordStatus();
                }
                );
            }
        }

        public ICommand AddIfStepItemCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    InsertIfCnd();
                });
            }
        }

        /// <summary>
        /// Inserts a plain If sub-step for the selected step. With bDirect it goes right after the
        /// selection; otherwise it goes at the end of the parent's block of If rows.
        /// </summary>
        private void InsertIfCnd(bool bDirect=false)
        {
            // Any exception in the insert is written to LogFile.LogErr and not rethrown.
            try
            {
                if (isReadOnly)
                {
                    return;
                }

                if (SelectedStepItem == null)
                {
                    return;
                }

                var index = StepItemList.IndexOf(SelectedStepItem);

                // When a sub-step of another kind is selected, the scan starts from its parent, so
                // the new If still lands in the If block at the top of the group. A selected If
                // sub-step keeps its own position, and the scan starts just after it.
                if (!bDirect&& SelectedStepItem.IsIfItem && SelectedStepItem.IfItemType != StepIfItemType.If)
                {
                    index = StepItemList.IndexOf(SelectedStepItem.ParentItem);
                }
                if (bDirect)//直接插入序列中，下一个位置
                {
                    // A selected sub-step adds to its parent; a selected main step becomes the
                    // parent itself.
                    var parent = SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
                    var newIf = CreateIfStepItem(parent);

                    StepItemList.Insert(index + 1, newIf);

                    SelectStep(index + 1);

                    EditingStep.IsModified = true;
                    // In this branch IsFirstIf is not set directly but left to RefreshFirstIf.
                    RefreshFirstIf();
                }
                else//插入if分组末尾
                {
                    // Scans forward to the first row that is not an If sub-step and inserts there.
                    // With rows [Step A, If, If, DbcIf, Step B] and Step A selected, rows 1 and 2
                    // are If and row 3 is DbcIf. The new If goes to position 3, and IsFirstIf
                    // stays unset because row 2 is a sub-step. If the scan reaches the end without
                    // a stop, nothing is inserted, but RecordStatus still runs.
                    for (int i = index + 1; i < StepItemList.Count; i++)
                    {
                        if (!StepItemList[i].IsIfItem || (StepItemList[i].IsIfItem &&
                            StepItemList[i].IfItemType != StepIfItemType.If))//下一个条件为if或非IF
                        {
                            var parent = SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
                            var newIf = CreateIfStepItem(parent);

                            // The new row is first of its kind only when the row above is not a
                            // sub-step, that is the parent itself.
                            if (!StepItemList[i - 1].IsIfItem)
                            {
                                newIf.IsFirstIf = true;
                            }

                            StepItemList.Insert(i, newIf);

                            SelectStep(i);

                            EditingStep.IsModified = true;
                            break;
                        }
                    }
                }
                undoManager.RecordStatus();
            }
            catch (Exception err)
            { Common.LogFile.LogErr(err.ToString()); }
        }

        public ICommand AddDbcIfStepItemCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    InsertDbcIfCnd();
                });
            }
        }

        /// <summary>
        /// Same flow as InsertIfCnd, but for DbcIf rows, which sit after a group's If rows; the new
        /// item is built with ListDbcIfStr.
        /// </summary>
        private void InsertDbcIfCnd(bool bDirect = false)
        {
            try
            {
                if (isReadOnly)
                {
                    return;
                }

                if (SelectedStepItem == null)
                {
                    return;
                }

                var index = StepItemList.IndexOf(SelectedStepItem);

                if (!bDirect&&SelectedStepItem.IsIfItem && SelectedStepItem.IfItemType != StepIfItemType.DbcIf)
                {
                    index = StepItemList.IndexOf(SelectedStepItem.ParentItem);
                }
                if (bDirect)//直接插入序列中，下一个位置
                {
                    var parent = SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
                    var newDbcif = CreateDbcIfStepItem(parent, ListDbcIfStr);

                    StepItemList.Insert(index + 1, newDbcif);

                    SelectStep(index + 1);

                    EditingStep.IsModified = true;
                    RefreshFirstIf();
                }
                else//插入if分组末尾
                {
                    for (int i = index + 1; i < StepItemList.Count; i++)
                    {
                        // Stops at the first row that is neither an If nor a DbcIf sub-step, so
                        // the new row is appended after the group's existing If and DbcIf rows.
                        if (!StepItemList[i].IsIfItem || (StepItemList[i].IsIfItem && 
                            (StepItemList[i].IfItemType != StepIfItemType.If && StepItemList[i].IfItemType != StepIfItemType.DbcIf)))
                            //下一个条件为if或非IF
                        {
                            var parent = SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
                            var newDbcif = CreateDbcIfStepItem(parent, ListDbcIfStr);

                            // Marked first of its kind when the row above is the parent or any
                            // sub-step other than a DbcIf.
                            if (!StepItemList[i - 1].IsIfItem || (StepItemList[i-1].IsIfItem && 
                                StepItemList[i-1].IfItemType != StepIfItemType.DbcIf))
                            {
                                newDbcif.IsFirstIf = true;
                            }

                            StepItemList.Insert(i, newDbcif);

                            SelectStep(i);

                            EditingStep.IsModified = true;
                            break;
                        }
                    }
                }
                undoManager.RecordStatus();
            }
            catch (Exception err)
            { Common.LogFile.LogErr(err.ToString()); }
        }

        public ICommand AddSmbusIfStepItemCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    InsertSmbusIfCnd(false);
                });
            }
        }

        /// <summary>
        /// Same flow for SmbusIf rows, built with ListSmbusIfStr and placed after a group's If and
        /// DbcIf rows.
        /// </summary>
        private void InsertSmbusIfCnd(bool bDirect = false)
        {
            try
            {
                if (isReadOnly)
                {
                    return;
                }

                if (SelectedStepItem == null)
                {
                    return;
                }

                var index = StepItemList.IndexOf(SelectedStepItem);

                if (!bDirect && SelectedStepItem.IsIfItem && SelectedStepItem.IfItemType != StepIfItemType.SmbusIf)
                {
                    index = StepItemList.IndexOf(SelectedStepItem.ParentItem);
                }
                if (bDirect)//直接插入序列中，下一个位置
                {
                    var parent = SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
                    var newSmbusif = CreateSmbusIfStepItem(parent, ListSmbusIfStr);

                    StepItemList.Insert(index + 1, newSmbusif);

                    SelectStep(index + 1);

                    EditingStep.IsModified = true;
                    RefreshFirstIf();
                }
                else//插入if分组末尾
                {
                    for (int i = index + 1; i < StepItemList.Count; i++)
                    {
                        // The scan passes If, DbcIf and SmbusIf rows and stops before the next
                        // main step or any other sub-step kind, so SmbusIf rows close the group.
                        if (!StepItemList[i].IsIfItem || (StepItemList[i].IsIfItem && 
                            (StepItemList[i].IfItemType != StepIfItemType.If && 
                            StepItemList[i].IfItemType != StepIfItemType.DbcIf && 
                            StepItemList[i].IfItemType != StepIfItemType.SmbusIf)))
                            //下一个条件为if或非IF
                        {
                            var parent = SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
                            var newSmbusif = CreateSmbusIfStepItem(parent, ListSmbusIfStr);

                            // Marked first when the row above is the parent or an If or DbcIf
                            // sub-step.
                            if (!StepItemList[i - 1].IsIfItem || (StepItemList[i - 1].IsIfItem &&
                                StepItemList[i - 1].IfItemType != StepIfItemType.SmbusIf))
                            {
                                newSmbusif.IsFirstIf = true;
                            }

                            StepItemList.Insert(i, newSmbusif);

                            SelectStep(i);

                            EditingStep.IsModified = true;
                            break;
                        }
                    }
                }
                undoManager.RecordStatus();
            }
            catch (Exception err)
            { Common.LogFile.LogErr(err.ToString()); }
        }

        /// <summary>
        /// Rebuilds parent links from row order alone: every IfItems list is emptied, then each
        /// sub-step gets the parent that GetIfParentByIndex finds for its position. Rows are
        /// visited top to bottom, so each parent's IfItems ends up in list order.
        /// </summary>
        public void ReCalculateIfToParent()
        {
            foreach (var item in StepItemList)
            {
                item.IfItems?.Clear();
            }

            // ToList snapshots the sub-steps before the loop, and IndexOf then finds each one's
            // current row.
            foreach (var ifItem in StepItemList.Where((item) => item.IsIfItem).ToList())
            {
                var index = StepItemList.IndexOf(ifItem);
                var parent = GetIfParentByIndex(index);
                if (parent != null)
                {
                    if (parent.IfItems == null)
                    {
                        parent.IfItems = new List<StepItemModel>();
                    }

                    ifItem.ParentItem = parent;
                    // IsFirstIf is set when no sibling of the same kind has been added yet, so the
                    // topmost row of each kind under a parent gets it. The flag is never cleared
                    // here, so a row already marked true keeps it.
                    if (parent.IfItems.Count(p=>p.IfItemType==ifItem.IfItemType)==0)
                    {
                        ifItem.IsFirstIf = true;
                    }
                    parent.IfItems.Add(ifItem);
                    // Sub-steps copy their parent's Index, so they carry the parent's step number.
                    ifItem.Index = parent.Index;
                }
            }
        }

        /// <summary>
        /// Bubble sort limited to sub-steps: two adjacent rows are swapped only when both are
        /// sub-steps with the same ParentItem and the upper one has the larger IfItemType value.
        /// Main steps and rows of other parents never move, so each parent's block is sorted in
        /// place. Sibling types with values 2, 1 become 1, 2 in the first pass.
        /// </summary>
        public void ReorderIfDbcSmbusStep()
        {
            //冒泡算法
            for (int i = 0; i < StepItemList.Count; i++)
            {
                for (int j = 0; j < StepItemList.Count - 1 - i; j++)
                {
                    if (StepItemList[j].IsIfItem)
                    {
                        var curr = StepItemList[j];
                        var next = StepItemList[j+1];
                        if (next.IsIfItem&&curr.ParentItem==next.ParentItem)
                        {
                            if (curr.IfItemType>next.IfItemType)
                            {
                                // Swapping through the indexer replaces the two entries in place;
                                // the list length and every other row stay the same.
                                StepItemList[j] = next;
                                StepItemList[j+1] = curr;
                            }

                        }
                    }
                }
                
         
            }
        }

        #endregion
    }
}
