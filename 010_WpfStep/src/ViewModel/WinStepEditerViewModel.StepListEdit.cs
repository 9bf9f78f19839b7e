/*
 * Edits the flat row list behind the step flow chart: checking Cycle start indices, fixing the
 * jump targets of If conditions, inserting steps or conditions at a row position, spreading
 * validation errors onto rows, opening the parameter dialogs, and tracking the drag of a Cycle
 * arrow. Every method works on StepItemList, where condition rows (IsIfItem) sit after the step
 * they belong to and reach it through ParentItem. Edits that change a stored value raise
 * EditingStep.IsModified when a step is being edited. RefreshErrorTip first clears all row
 * messages and then rebuilds them from ErrorList. ShowStepItemAttribute ends by rerunning
 * CheckStepErrorList, so the error text follows each dialog edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Infrastructure.Utils;
using System.ComponentModel;
using WpfControl.Global;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using Common;
using System.Text.RegularExpressions;
using WpfStep.View.FlowChart;
using WpfStep.Helpers;
using Common.Resource;
using static WpfCommon.RuntimeData;
using System.Windows.Forms;
using type = Common.StepType.type;
using jumpType = Common.ConditionStep.jumpType;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// 检查并重置所有的Cycle起始跳转工步索引, 跳转类型为Loop，
        /// 
        /// 并且向后跳转的工步索引要大于前面的开始跳转工步索引
        /// </summary>
        public void CheckAndResetAllCycleStartStep()
        {
            // A Cycle's start index must parse and lie between 1 and one less than the Cycle's own
            // Index; otherwise it is cleared. For a Cycle at Index 5: "3" is kept, "5", "7", "0"
            // and "abc" become empty.
            foreach (StepItemModel item in StepItemList.Where(item => item.StepType == type.Cycle).ToList())
            {
                int tmpInt;
                if (int.TryParse(item.StepParamValueBase1, out tmpInt))
                {
                    // A start at or after the Cycle itself would not be a backward jump.
                    if (tmpInt >= item.Index)
                    {
                        item.StepParamValueBase1 = string.Empty;
                    }
                    else if (tmpInt <= 0)
                    {
                        // Zero and negative values are not valid step indices.
                        item.StepParamValueBase1 = string.Empty;
                    }
                }
                else
                {
                    // Text that does not parse, including an empty value, is cleared too.
                    item.StepParamValueBase1 = string.Empty;
                }
            }
        }
        /// <summary>
        /// 修正If 伪步使用Goto后跳转到工步的工步索引
        /// </summary>
        public void CorrectIfGotoStep(int index, StepItemModel ifItemModel)
        {
            // index is a row position in StepItemList, not a step Index; an out-of-range position
            // changes nothing.
            if (index > StepItemList.Count - 1 || index < 0)
            {
                return;
            }
            var stepItemModel = StepItemList[index];
            // A condition row is not a jump target, so the step that owns it is used instead.
            if (stepItemModel.IsIfItem)
            {
                stepItemModel = StepItemList[index].ParentItem;
            }
            // A target inside the If's own step leaves GotoStepIndex unchanged.
            if (stepItemModel == ifItemModel.ParentItem)
            {
                return;
            }
            var gotoStepIndex = string.Empty;

            // The target is stored as text. With the parent at Index 3, target Index 4 gives
            // "Next", the last row's step (say Index 9) gives "End", and Index 6 gives "6". The
            // Next test comes first, so it wins when the next step is also the last.
            if (stepItemModel.Index == ifItemModel.ParentItem.Index + 1)
            {
                //先检查是否是If语句的下一个工步
                gotoStepIndex = jumpType.Next.ToString();
            }
            else if (stepItemModel.Index == StepItemList.Last().Index)
            {
                //再检查是否是工步尾步索引
                gotoStepIndex = jumpType.End.ToString();
            }
            else
            {
                gotoStepIndex = stepItemModel.Index.ToString();
            }
            // The old value is compared before the assignment below, so the modified flag is
            // raised only on a real change.
            if (ifItemModel.GotoStepIndex != gotoStepIndex && EditingStep != null)
            {
                EditingStep.IsModified = true;
            }
            // When the condition has chained child conditions, the last child gets the same target
            // as the condition itself.
            if(ifItemModel.ListChlidIfCnd != null && ifItemModel.ListChlidIfCnd.Count > 0)
            {
                ifItemModel.ListChlidIfCnd.Last().GotoStepIndex = gotoStepIndex;
            }
            ifItemModel.GotoStepIndex = gotoStepIndex;
        }
  
        /// <summary>
        /// 插入工步数据
        /// </summary>
        public void InsertStepItem(FlowChartStepType tt, int nIndex)
        {
            try
            {
                // nIndex equal to Count is allowed and means "at the end". Anything larger is
                // ignored.
                if (StepItemList == null || StepItemList.Count < nIndex) return;

                // Clearing the selection first means a search that finds no anchor leaves it null,
                // and the guard below then returns.
                SelectedStepItem = null;
                // FlowChartStepType values below If are cast straight to step types further down,
                // so their numeric order must match.
                if (tt < FlowChartStepType.If)
                {
                    //工步伪步需要寻找到最后一个工步步尾追加新工步，因为工步伪步不能嵌套在其他任何工步之内
                    if (nIndex > 0)
                    {
                        // Walks backwards to the nearest row that is a real step, so a new step is
                        // placed after a whole step and never inside its conditions. Starting at k
                        // = nIndex, or at the last row when nIndex == Count, so inserting at the
                        // end anchors on the last real step.
                        for (int k = Math.Min(nIndex, StepItemList.Count - 1); k >= 0; k--)
                        {
                            var stepItem = StepItemList[k];
                            if (!stepItem.IsIfItem)
                            {
                                SelectedStepItem = stepItem;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Inserting at position 0 anchors on the first row.
                        SelectedStepItem = StepItemList.First();
                    }
                    if (SelectedStepItem == null) return;

                    // The step-type overload is called only after SelectedStepItem has been set as
                    // the anchor above.
                    InsertStepItem((type)tt);
                }
                else if (tt == FlowChartStepType.If || tt == FlowChartStepType.IfDbc || tt == FlowChartStepType.IfSmbus)
                {
                    // Conditions attach to the row just before the insert position, nIndex - 1.
                    if (StepItemList.Count > nIndex - 1)
                    {
                        SelectedStepItem = StepItemList[nIndex - 1];
                    }
                    else
                    {
                        return;
                    }
                    //检查当前所选工步是否是某个If语句的语句，某个For的语句，若是，则不允许插入If语句
                    if (SelectedStepItem.StepType == type.Loop ||
                        SelectedStepItem.StepType == type.Cycle ||
                        SelectedStepItem.StepType == type.SetVar ||
                        SelectedStepItem.StepType == type.END)
                    {
                        return;
                    }

                    // Each flow-chart If variant has its own insert routine, all called with true.
                    if (tt == FlowChartStepType.If)
                    {
                        InsertIfCnd(true);
                    }
                    else if (tt == FlowChartStepType.IfDbc)
                    {
                        InsertDbcIfCnd(true);
                    }
                    else if (tt == FlowChartStepType.IfSmbus)
                    {
                        InsertSmbusIfCnd(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown, so the insert is simply abandoned.
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 刷新错误提示
        /// </summary>
        public void RefreshErrorTip()
        {
            try
            {
                // Every row, its IfItems and its child conditions are cleared first, so messages
                // from an earlier check do not linger.
                foreach (var stepItem in StepItemList)
                {
                    stepItem.StepErrorInfo = null;
                    stepItem.IfItems?.ForEach(ifitem =>
                    {
                        ifitem.StepErrorInfo = null;
                    });
                    stepItem.ListChlidIfCnd?.ForEach(ifitem =>
                    {
                        ifitem.StepErrorInfo = null;
                    });
                }
                // With no ErrorList, every row is left without an error message.
                if (ErrorList != null)
                {
                    string wholeStepError = string.Empty;
                    string compatibilityStepError = string.Empty;

                    // All limits come from the first channel and its first aux channel. Aux limits
                    // stay 0 when there is no aux channel.
                    var auxchl = ChannelList?.First().Channel;
                    int auxVoltLimit = 0;
                    int auxTempLimit = 0;
                    double chlVoltRange = 0;
                    if (auxchl != null)
                    {
                        var auxChl = auxchl?.ListAuxChl.Any() == true ? auxchl?.ListAuxChl.First() : null;
                        auxVoltLimit = (int)(auxChl?.VoltRange ?? 0);
                        auxTempLimit = (int)(auxChl?.TempRange ?? 0);
                        chlVoltRange =
                            SystemUnit.ToBaseValue(auxchl.VoltRange, Unit.UnitIndex.V);
                    }
                    
                    var currRange = Unit.GetCurrRange(CurrRange);
                    var currUnit = SysConfig.SysUnit.GetUnitStr(Unit.type.Curr);

                    // These parenthesised suffixes are appended to range messages. The power and
                    // protect variants scale the range by PrtRange percent; for example an aux
                    // voltage limit of 5 with PrtRange 120 gives 5 * 120 / 100d = 6.
                    string maxCurrLimit = "(" + SysConfig.SysUnit.ToDisplayCurrStr(currRange.ToString(), CurrRange, true) + currUnit + ")";
                    string maxPowerLimit = "(" + SysConfig.SysUnit.ToDisplayCurrStr((currRange * SysConfig.sysSet.PrtRange / 100).ToString(), CurrRange, true) + currUnit + ")";

                    var voltUnit = SysConfig.SysUnit.GetUnitStr(Unit.type.Volt);

                    string maxDVLimit = "(" + SysConfig.SysUnit.ToDisplayVoltStr(chlVoltRange.ToString(), true) + voltUnit + ")";
                    string maxSingleVoltLimit = "(" + SysConfig.SysUnit.ToDisplayVoltStr((chlVoltRange * SysConfig.sysSet.PrtRange / 100).ToString(), true) + voltUnit + ")";
                    string auxVoltRange = "(" + SysConfig.SysUnit.ToDisplayVoltStr(auxVoltLimit.ToString(), true) + voltUnit + ")";
                    string auxVoltRangeProtect = "(" + SysConfig.SysUnit.ToDisplayVoltStr((auxVoltLimit * SysConfig.sysSet.PrtRange / 100d).ToString(), true) + voltUnit + ")";

                    var tempUnit = SysConfig.SysUnit.GetUnitStr(Unit.type.Temp);

                    string auxTempRange = "(" + SysConfig.SysUnit.ToDisplayTempStr(auxTempLimit.ToString(), true) + tempUnit + ")";
                    string auxTempRangeProtect = "(" + SysConfig.SysUnit.ToDisplayTempStr((auxTempLimit * SysConfig.sysSet.PrtRange / 100d).ToString(), true) + tempUnit + ")";

                    foreach (var err in ErrorList)
                    {
                        if (err.ParamType == Resource.ifCnd)
                        {
                            // The step Index and the condition's ordinal are read from the digits
                            // in the message text. Splitting on runs of non-digits and dropping
                            // empty parts turns a message with digits "4 … 2" into ["4","2"],
                            // meaning step 4, condition 2.
                            var nums = Regex.Split(err.ErrorMsg, @"\D+").Where(s => s != string.Empty).ToArray();
                            if (nums.Length >= 2)
                            {
                                int stepid, ifIndex;
                                int.TryParse(nums[0], out stepid);
                                int.TryParse(nums[1], out ifIndex);
                                // A failed parse leaves 0, which this check skips.
                                if (stepid > 0 && ifIndex > 0)
                                {
                                    var stepItem = StepItemList.Where(item => item.Index == stepid).FirstOrDefault();
                                    if (stepItem != null)
                                    {
                                        // Conditions are counted in order, each If item counting
                                        // itself plus its child conditions. The message goes to
                                        // the first If item whose running count reaches ifIndex.
                                        // With A holding 2 children and then B, A covers 1–3 and B
                                        // covers 4, so an error on a child is shown on its parent
                                        // If item.
                                        var ifItemIndex = 0;
                                        foreach (var ifitem in stepItem.IfItems)
                                        {
                                            ifItemIndex++;
                                            if (ifitem.ListChlidIfCnd != null)
                                            {
                                                ifItemIndex += ifitem.ListChlidIfCnd.Count;
                                            }
                                            if (ifItemIndex >= ifIndex)
                                            {

                                                // Several messages on one row are joined with
                                                // newlines and no leading newline.
                                                if (string.IsNullOrEmpty(ifitem.StepErrorInfo))
                                                {
                                                    ifitem.StepErrorInfo += $"{err.ErrorMsg}";
                                                }
                                                else
                                                {
                                                    ifitem.StepErrorInfo += $"\n{err.ErrorMsg}";
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (err.ParamType == Resource.singleCnd)
                        {
                            // Single-condition errors are matched by comparing the step Index, as
                            // text, with err.StepIndex.
                            var stepItem = StepItemList.Where(item => item.Index.ToString() == err.StepIndex).FirstOrDefault();
                            if (stepItem != null)
                            {
                                string errorResource = err.ErrorMsg;
                                // The suffix depends on which resource text matches. A message
                                // listed in more than one branch gets the suffix of the first
                                // matching branch.
                                if (errorResource == Resource.currCutoffOutofRange || errorResource == Resource.currLimitOutofRange || errorResource == Resource.currLOutofRange || errorResource == Resource.currRecordOutofRange
                                || errorResource == Resource.currCutoffTooSmall || errorResource == Resource.currLimitTooSmall || errorResource == Resource.CurrRecordTooSmall)
                                {
                                    errorResource += maxCurrLimit;
                                }
                                else if (errorResource == Resource.currHOutofRange || errorResource == Resource.currLOutofRange)
                                {
                                    errorResource += maxPowerLimit;
                                }
                                else if (errorResource == Resource.dvCutoffOutofRange || errorResource == Resource.voltCutoffOutofRange
                                    || errorResource == Resource.pulseVoltHOutofRange || errorResource == Resource.pulseVoltLOutofRange || errorResource == Resource.voltLimitOutofRange || errorResource == Resource.voltRecordOutofRange
                                    || errorResource == Resource.dvCutoffTooSmall || errorResource == Resource.voltCutoffTooSmall || errorResource == Resource.voltLimitTooSmall || errorResource == Resource.VoltRecordTooSmall)
                                {
                                    errorResource += maxDVLimit;
                                }
                                else if (errorResource == Resource.voltHOutofRange || errorResource == Resource.voltLOutofRange)
                                {
                                    errorResource += maxSingleVoltLimit;
                                }
                                else if (errorResource == Resource.maxViOutofRange || errorResource == Resource.minViOutofRange || errorResource == Resource.singleVoltLimitOutofRange || errorResource == Resource.auxVoltRecordTooSmall
                                    || errorResource == Resource.maxViTooSmall || errorResource == Resource.minViTooSmall || errorResource == Resource.singleVoltLimitTooSmall)
                                {
                                    errorResource += auxVoltRange;
                                }
                                else if (errorResource == Resource.auxVoltHOutofRange || errorResource == Resource.auxVoltLOutofRange)
                                {
                                    errorResource += auxVoltRangeProtect;
                                }
                                else if (errorResource == Resource.maxTiOutofRange || errorResource == Resource.minTiOutofRange || errorResource == Resource.auxTempRecordTooSmall
                                    || errorResource == Resource.maxTiTooSmall || errorResource == Resource.minTiTooSmall)
                                {
                                    errorResource += auxTempRange;
                                }

                                else if (errorResource == Resource.tempContinueHOutofRange || errorResource == Resource.tempContinueLOutofRange || errorResource == Resource.auxTempHOutofRange || errorResource == Resource.auxTempLOutofRange)
                                {
                                    errorResource += auxTempRangeProtect;
                                }
                                else if (errorResource == Resource.powLimitOutofRange || errorResource == Resource.powLimitTooSmall)
                                {
                                    // Power-limit messages get both the current and the voltage
                                    // range, current first.
                                    errorResource = errorResource + maxCurrLimit + maxDVLimit;
                                }
                                if (string.IsNullOrEmpty(stepItem.StepErrorInfo))
                                {
                                    stepItem.StepErrorInfo += $"{errorResource}";
                                }
                                else
                                {
                                    stepItem.StepErrorInfo += $"\n{errorResource}";
                                }
                            }
                        }
                        else
                        {
                            // Any other error goes into one of two buckets, compatibility or
                            // whole-step, which are shown together further down.
                            if (err.IsCompatibility)
                            {
                                if (string.IsNullOrEmpty(compatibilityStepError))
                                {
                                    compatibilityStepError += $"{err.ErrorMsg}";
                                }
                                else
                                {
                                    compatibilityStepError += $"\n{err.ErrorMsg}";
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(wholeStepError))
                                {
                                    wholeStepError += $"{err.ErrorMsg}";
                                }
                                else
                                {
                                    wholeStepError += $"\n{err.ErrorMsg}";
                                }
                            }
                        }
                    }

                    // Both buckets are shown on the END row, each under its own header line. If
                    // there is no END row, they are dropped.
                    if (!string.IsNullOrEmpty(wholeStepError) || !string.IsNullOrEmpty(compatibilityStepError))
                    {
                        var item = StepItemList.Where(itemStep => itemStep.StepType == type.END).FirstOrDefault();
                        if (item != null)
                        {
                            if (!string.IsNullOrEmpty(wholeStepError))
                            {
                                if (string.IsNullOrEmpty(item.StepErrorInfo))
                                {
                                    item.StepErrorInfo += $"{Resource.wholeCnd}:";
                                }
                                else
                                {
                                    item.StepErrorInfo += $"\n{Resource.wholeCnd}:";
                                }
                                item.StepErrorInfo += $"\n{wholeStepError}";
                            }
                            if (!string.IsNullOrEmpty(compatibilityStepError))
                            {
                                if (string.IsNullOrEmpty(item.StepErrorInfo))
                                {
                                    item.StepErrorInfo += $"{Resource.Compatibility}:";
                                }
                                else
                                {
                                    item.StepErrorInfo += $"\n{Resource.Compatibility}:";
                                }
                                item.StepErrorInfo += $"\n{compatibilityStepError}";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and rows already filled keep their text.
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Condition rows are edited on a clone in WinFlowIfParamSet. Other rows go to the sub-step
        /// editor (SetVar) or to WinFlowStepParamSet, followed by a full refresh and an undo
        /// record.
        /// </summary>
        public void ShowStepItemAttribute(StepItemModel itemStep)
        {
            if (itemStep.IsIfItem)
            {
                List<StepItemModel> ifCndItems = new List<StepItemModel>();
                // The dialog only gets a deep clone, so a cancelled dialog leaves the original
                // condition unchanged.
                ResetFormStepItemList(itemStep.DeepClone(), 1, ifCndItems);
                StepItemModel parentItem = itemStep.ParentItem;
                // Both positions are taken before the dialog opens, so the edited condition can be
                // put back into the same slots.
                int nIndex = StepItemList.IndexOf(itemStep);
                int ifIndex = parentItem.IfItems.IndexOf(itemStep);

                var win = new WinFlowIfParamSet(ifCndItems);
                win.StepEditViewModel = this;
                win.IfItemType = itemStep.IfItemType;
                win.CurrChl = CurrentChannel;
                if (win.ShowDialog() == true)
                {
                    // The first returned item replaces the old condition in both lists. The rest
                    // become its child conditions, and all of them are re-parented to the original
                    // step.
                    foreach (var stepItem in win.IfStepList)
                    {
                        stepItem.ParentItem = parentItem;
                    }
                    var newStep = win.IfStepList.First();
                    var listChildStep = win.IfStepList.Skip(1).ToList();
                    newStep.ListChlidIfCnd = listChildStep;
                    parentItem.IfItems.RemoveAt(ifIndex);
                    parentItem.IfItems.Insert(ifIndex, newStep);
                    StepItemList.RemoveAt(nIndex);
                    StepItemList.Insert(nIndex, newStep);
                    newStep.SetDisplayString();
                    if (EditingStep != null)
                    {
                        EditingStep.IsModified = true;
                    }
                }
                // The error check runs whether the dialog was accepted or cancelled.
                CheckStepErrorList();
                
            }
            else
            {
                if (itemStep.StepType == type.SetVar)
                {
                    Step tmpSubStep = null;
                    if (itemStep.SubStep != null)
                    {
                        tmpSubStep = itemStep.SubStep.Clone();
                    }
                    // In flow-chart view with a SubStepParent, editing is handed to the parent
                    // with a clone, and nothing is assigned back here. Otherwise the clone is
                    // stored only when the dialog returns OK.
                    if (ViewType == StepEditerViewType.FlowChart && SubStepParent != null)
                    {
                        SubStepParent.OnSubStep(ref tmpSubStep, itemStep.Index);
                    }
                    else
                    {
                        if (OnSubStep(ref tmpSubStep, SelectedStepItem.Index) == System.Windows.Forms.DialogResult.OK)
                        {
                            itemStep.SubStep = tmpSubStep;
                            itemStep.SetDisplayString();
                        }
                    }
                }
                else
                {
                    // Condition rows are left out of the selection. With more than one step
                    // selected, the window edits them together against a placeholder step of type
                    // None.
                    var validSelectedStepItems = GetSelectedStepItems().Where(item => !item.IsIfItem).ToList();
                    var win = new WinFlowStepParamSet(StepItemList);
                    win.IsReadOnly = isReadOnly;
                    win.CurrRange = CurrRange;
                    win.CurrRangeList = CurrRangeList;
                    win.VoltRange = (int)VoltRange;
                    if (validSelectedStepItems.Count > 1)
                    {
                        win.SelectedStepList = validSelectedStepItems;
                        win.CurrentStep = new StepItemModel(type.None, false, StepIfItemType.None);
                    }
                    else
                    {
                        win.CurrentStep = itemStep;
                    }
                    // The dialog result is not checked; the refresh below always runs.
                    win.ShowDialog();                    
                }
                // After any non-condition edit the step is marked modified, every display string
                // is rebuilt, the errors are rechecked, the layout is refreshed and the undo
                // manager records the new state.
                if (EditingStep != null)
                {
                    EditingStep.IsModified = true;
                }
                foreach (var ssitem in StepItemList)
                {
                    ssitem.SetDisplayString();
                }
                CheckStepErrorList();
                ResetStepItemControlsWidth?.Invoke(this, null);
                RefreshChildArea(null);
                undoManager.RecordStatus();
            }            
        }
        /// <summary>
        /// Cycle工步箭头鼠标移动的相关操作
        /// </summary>
        /// <param name="cycleStep"></param>
        /// <param name="mousePoint"></param>
        public void CycleStepItemArrowMouseMove(StepItemModel cycleStep, Point mousePoint)
        {
            // Turns the mouse position into the Cycle's jump-back target and rebuilds its arrow
            // polyline.
            try
            {
                //存放Cycle 循环过程中步骤居底高度的工步Index及其所有子Childs的Index
                Dictionary<int, List<int>> dicCycleContainsSteps = new Dictionary<int, List<int>>();
                //箭头起始工步的index
                int ncycleStepItemIndex = StepItemList.IndexOf(cycleStep);

                // Y is clamped between the middle of the first row and the top of the Cycle row,
                // so the arrow can only point back up. For a first row at Y 0 with height 40 (topY
                // 20) and a Cycle at Y 300, a mouse Y of 350 becomes 300 and 5 becomes 20.
                Point needShowPoint = new Point(mousePoint.X, mousePoint.Y);
                var firstStep = StepItemList[0];
                double topY = firstStep.Area.Y + firstStep.Area.Height / 2;
                double bottomY = cycleStep.Area.Y;
                if (needShowPoint.Y > bottomY)
                {
                    needShowPoint.Y = bottomY;
                }
                if (needShowPoint.Y < topY)
                {
                    needShowPoint.Y = topY;
                }

                // The clamped point is mapped to a row position.
                int nIndex = GetGotoIndex(needShowPoint);
                var gotoStepItem = StepItemList[nIndex];
                // Pointing at the Cycle itself or at another Cycle clears the target.
                if (nIndex == ncycleStepItemIndex || gotoStepItem.StepType == type.Cycle)
                {
                    if (!string.IsNullOrWhiteSpace(cycleStep.StepParamValue1) && EditingStep != null)
                    {
                        EditingStep.IsModified = true;
                    }
                    cycleStep.StepParamValue1 = string.Empty;
                }
                else
                {
                    // Pointing at a condition row targets its parent step. offindex is how many
                    // rows below that step the pointer is, and it is passed on for the
                    // contained-step calculation.
                    int offindex = 0;
                    if (gotoStepItem.IsIfItem)
                    {
                        gotoStepItem = StepItemList[nIndex].ParentItem;
                        offindex = nIndex - StepItemList.IndexOf(gotoStepItem);
                    }
                    if (cycleStep.StepParamValue1 != (gotoStepItem.Index).ToString() && EditingStep != null)
                    {
                        EditingStep.IsModified = true;
                    }
                    cycleStep.StepParamValue1 = (gotoStepItem.Index).ToString();
                    GetCycleContainsStepIndex(cycleStep, ncycleStepItemIndex, dicCycleContainsSteps, offindex);
                }
                // The arrow width is recalculated only when the map has an entry for this Cycle's
                // row.
                if (dicCycleContainsSteps != null
                    && dicCycleContainsSteps.Count > 0
                     && dicCycleContainsSteps.ContainsKey(ncycleStepItemIndex))
                {
                    CalcCycleArrowLineWidth(cycleStep, dicCycleContainsSteps[ncycleStepItemIndex]);
                }

                // Points: the right middle of the Cycle, then out to x = max(centre +
                // ArrowLineWidth, right + 30), then up to the target Y, then back in. For X 100,
                // width 200 and ArrowLineWidth 80, the outer x is max(280, 330) = 330.
                var posints = new System.Collections.Generic.List<Point>();
                posints.Add(new Point(cycleStep.Area.Right, cycleStep.Area.Y + cycleStep.Area.Height / 2));
                posints.Add(new Point(Math.Max(cycleStep.Area.X + cycleStep.Area.Width / 2 + cycleStep.ArrowLineWidth, cycleStep.Area.X + cycleStep.Area.Width + 30), cycleStep.Area.Y + cycleStep.Area.Height / 2));
                posints.Add(new Point(Math.Max(cycleStep.Area.X + cycleStep.Area.Width / 2 + cycleStep.ArrowLineWidth, cycleStep.Area.X + cycleStep.Area.Width + 30), needShowPoint.Y));
                if (dicCycleContainsSteps != null
                    && dicCycleContainsSteps.Count > 0
                    && dicCycleContainsSteps.ContainsKey(ncycleStepItemIndex)
                    && dicCycleContainsSteps[ncycleStepItemIndex].Count > 0)
                {
                    // With contained steps, the arrow ends half the first contained row's width to
                    // the right of the Cycle's centre; otherwise it ends 20 left of the outer
                    // line, but no closer than right + 15.
                    var firstCycleContainsStepItem = StepItemList[dicCycleContainsSteps[ncycleStepItemIndex][0]];
                    posints.Add(new Point(cycleStep.Area.X + cycleStep.Area.Width / 2 + firstCycleContainsStepItem.Area.Width / 2, needShowPoint.Y));
                }
                else
                {
                    posints.Add(new Point(Math.Max(cycleStep.Area.X + cycleStep.Area.Width / 2 + cycleStep.ArrowLineWidth - 20, cycleStep.Area.X + cycleStep.Area.Width + 15), needShowPoint.Y));
                }

                cycleStep.FlowChartCanvasArrowPosints = posints;
                // This conversion must come after the new points are assigned, because it works
                // from FlowChartCanvasArrowPosints.
                cycleStep.FlowChartCanvasArrowPosintsConvertArrowPosints();
            }
            catch (Exception ex)
            {
                // An exception, for example on an empty list, is logged, and the arrow points are
                // not replaced.
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
