/*
 * Drives the step grid of the step editor: the right-click menu state, the cell-edit and
 * parameter-dialog commands, and the bindable properties behind them.
 * StepPanelContextMenuOpeningCmd reads the current selection and the clipboard list CopyStepItems,
 * then sets the *Enabled flags that the menu binds to. StepParamClickCmd and ExpressionClickCmd
 * open a modal editor for SelectedStepItem. On OK, and when the editor is not read-only, most
 * branches write the result back, mark EditingStep as modified and call undoManager.RecordStatus.
 * Each property setter returns at once when the new value equals the stored one, so the calls
 * after an assignment run only on a real change. Each command property builds a new RelayCommand
 * every time it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Common;
using Common.Resource;
using Infrastructure.Core;
using Infrastructure.Utils;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfStep.Helpers;
using WpfStep.View;
using ICommand = System.Windows.Input.ICommand;
using Window = System.Windows.Window;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// Recomputes every context-menu flag from the current selection each time the menu opens.
        /// Nothing is carried over from an earlier opening except flags that a branch leaves
        /// untouched.
        /// </summary>
        public ICommand StepPanelContextMenuOpeningCmd => new RelayCommand(delegate
					{
						// This uses the whole list, not only the selection: it is true when at
						// least one step has entries in OtherLimits.
						DeleteAllStepRecordEnabled = StepItemList.Count((StepItemModel item) => item.OtherLimits.Count > 0) > 0;
						// The custom-variable entry is hidden outside professional mode. In
						// read-only mode it becomes a view entry, shown only when groups exist.
						// Otherwise it is a set entry, shown only outside step-reset view and when
						// Grouping.GetAllSignalAndVarCount finds at least one signal or variable.
						if (!IsProfessionalMode)
						{
							IsVisibleMenuSetCustomVar = false;
						}
						else if (isReadOnly)
						{
							MenuSetCustomVarHeader = Resource.LookCusVar;
							if (CusVarGroup.ListCusGroup != null && CusVarGroup.ListCusGroup.Count > 0)
							{
								IsVisibleMenuSetCustomVar = true;
							}
							else
							{
								IsVisibleMenuSetCustomVar = false;
							}
						}
						else
						{
							MenuSetCustomVarHeader = Resource.SetCusVar;
							if (!IsViewTypeStepReset && Grouping.GetAllSignalAndVarCount(_listDbc, _smbus, CusVarGroup) > 0)
							{
								IsVisibleMenuSetCustomVar = true;
							}
							else
							{
								IsVisibleMenuSetCustomVar = false;
							}
						}
						// A null or empty selection goes to the else branch. That branch turns off
						// the selection-based flags but leaves IfStepItemEnabled at its previous
						// value.
						List<StepItemModel> selectedStepItems = GetSelectedStepItems();
						if (selectedStepItems != null && selectedStepItems.Count != 0)
						{
							// Always true here, since this branch is reached only with a non-empty
							// list.
							AttributeStepItemEnable = selectedStepItems.Any();
							// Paste needs something on the clipboard and no end step in the
							// selection. The end-step check below repeats this rule.
							PasteStepItemEnabled = CopyStepItems.Any() && !selectedStepItems.Where((StepItemModel item) => item.StepType == Common.StepType.type.END).Any();
							// Copy and delete need at least one selected step that is not the end step.
							// A selection made only of end steps disables both.
							CopyStepItemEnabled = selectedStepItems.Any((StepItemModel item) => item.StepType != Common.StepType.type.END);
							DeleteStepItemEnabled = selectedStepItems.Any((StepItemModel item) => item.StepType != Common.StepType.type.END);
							if (selectedStepItems.Where((StepItemModel item) => item.StepType == Common.StepType.type.END).Any())
							{
								PasteStepItemEnabled = false;
							}
							// A selection made only of If rows cannot be copied or pasted, but
							// DeleteStepItemEnabled is not affected.
							if (selectedStepItems.All((StepItemModel item) => item.IsIfItem))
							{
								PasteStepItemEnabled = false;
								CopyStepItemEnabled = false;
							}
							// Each selected If row needs its ParentItem in the selection too. For
							// example, selecting an If row alone disables copy and paste, while
							// selecting it together with its ParentItem leaves them as computed
							// above.
							bool selectHasIf = true;
							foreach (StepItemModel ifItem in selectedStepItems.Where((StepItemModel item) => item.IsIfItem))
							{
								if (!selectedStepItems.Contains(ifItem.ParentItem))
								{
									selectHasIf = false;
								}
							}
							if (!selectHasIf)
							{
								PasteStepItemEnabled = false;
								CopyStepItemEnabled = false;
							}
							// End, set-variable, sub-step and cycle steps cannot take an If. One such step anywhere in
							// the selection disables the If action.
							if (selectedStepItems.Where((StepItemModel item) => item.StepType == Common.StepType.type.END || item.StepType == Common.StepType.type.SetVar || item.StepType == Common.StepType.type.SubStep || item.StepType == Common.StepType.type.Cycle).Any())
							{
								IfStepItemEnabled = false;
							}
							else
							{
								IfStepItemEnabled = true;
							}
							// "Select all of the same type" needs every selected row to share one
							// StepType, and none may be an end step, a cycle step or an If row. For example,
							// two rest steps enable it, while one rest step and one charge
							// step do not.
							if (selectedStepItems.Where((StepItemModel item) => item.StepType == Common.StepType.type.END || item.StepType == Common.StepType.type.Cycle || item.IsIfItem).Any())
							{
								SelectAllSameStepStepItemEnabled = false;
							}
							else if (selectedStepItems.GroupBy((StepItemModel item) => item.StepType).Count() == 1)
							{
								SelectAllSameStepStepItemEnabled = true;
							}
							else
							{
								SelectAllSameStepStepItemEnabled = false;
							}
						}
						else
						{
							AttributeStepItemEnable = false;
							PasteStepItemEnabled = false;
							CopyStepItemEnabled = false;
							DeleteStepItemEnabled = false;
							SelectAllSameStepStepItemEnabled = false;
						}
					}, null);

        /// <summary>
        /// Runs when a grid cell edit ends. StepParam and AbortParam are captured before MultiCap
        /// is recalculated and the display strings rebuilt. The step file is marked modified only
        /// if either string differs from its captured value.
        /// </summary>
        public ICommand CellEditEndingCmd => new RelayCommand(delegate
					{
						if (SelectedStepItem != null)
						{
							string stepParam = SelectedStepItem.StepParam;
							string abortParam = SelectedStepItem.AbortParam;
							SelectedStepItem.MultiCap = GetMultiCapCalculate();
							SelectedStepItem.SetDisplayString();
							if (stepParam != SelectedStepItem.StepParam || abortParam != SelectedStepItem.AbortParam)
							{
								EditingStep.IsModified = true;
							}
						}
						// Runs on every edit end, even when no step is selected or nothing
						// changed.
						undoManager.RecordStatus();
					}, null);

        /// <summary>
        /// Opens the parameter dialog that matches the selected step's type, then commits the
        /// pending edit of the grid passed in. Step types without a dialog return at once, without
        /// committing.
        /// </summary>
        public ICommand StepParamClickCmd => new RelayCommand<System.Windows.Controls.DataGrid>((System.Windows.Controls.DataGrid dataGrid) =>
					{
						// Read once and used to convert the values from the dialog into base
						// units.
						SystemUnit sysUnit = WpfCommon.RuntimeData.SysConfig.SysUnit;
						if (SelectedStepItem == null)
						{
							return;
						}
						else if (SelectedStepItem.StepType == Common.StepType.type.Pulse)
						{
							PulseStep pulseStep = SelectedStepItem.PulseParam;
							WinPulseSetting winSetpPulse = new WinPulseSetting(pulseStep);
							winSetpPulse.StartType = StartType;
							winSetpPulse.isReadOnly = isReadOnly;
							// ShowDialog returns a nullable bool. GetValueOrDefault treats a
							// dialog closed without a result as cancel.
							if (((Window)winSetpPulse).ShowDialog().GetValueOrDefault())
							{
								// In read-only mode the dialog only shows the values. Returning
								// here skips the write-back and also skips dataGrid.CommitEdit.
								if (isReadOnly)
								{
									return;
								}
								// A step without pulse parameters gets a new PulseStep attached
								// before its fields are filled.
								if (pulseStep == null)
								{
									pulseStep = new PulseStep();
									SelectedStepItem.PulseParam = pulseStep;
								}
								pulseStep.PulseType = winSetpPulse.PulseType;
								pulseStep.Cycle = winSetpPulse.pulseCount;
								pulseStep.VoltH = WpfCommon.RuntimeData.SysConfig.SysUnit.ToBaseVoltStr(winSetpPulse.VoltH);
								pulseStep.VoltL = WpfCommon.RuntimeData.SysConfig.SysUnit.ToBaseVoltStr(winSetpPulse.VoltL);
								// Chooses the unit used to convert the pulse values. CURR and POW
								// pick their unit; any other pulse type passes this initial value
								// to ToBaseValue unchanged.
								Common.Unit.type unitType = (Common.Unit.type)65535;
								switch (winSetpPulse.PulseType)
								{
								case PulseStep.type.CURR:
									unitType = Common.Unit.type.Curr;
									break;
								case PulseStep.type.POW:
									unitType = Common.Unit.type.Pow;
									break;
								}
								// Replaces the whole pulse list with the dialog's rows. Each value
								// is converted to base units for the chosen unit type, and the
								// time is cast to int.
								pulseStep.ListPulse = (from item in winSetpPulse.GetPulseItems()
									select new PulseStep.PulseItem
									{
										Value = sysUnit.ToBaseValue(item.Value.Value, unitType),
										PulseTime = (int)item.Time.Value
									}).ToList();
								// The display text is rebuilt from the new parameters before the
								// change is recorded for undo.
								SelectedStepItem.SetDisplayString();
								EditingStep.IsModified = true;
								undoManager.RecordStatus();
							}
						}
						else if (SelectedStepItem.StepType == Common.StepType.type.Slope)
						{
							// Follows the same flow as the pulse branch, except that the dialog is
							// also given CurrRange, CurrRangeList and VoltRange.
							SlopeStep slopeStep = SelectedStepItem.SlopeParam;
							WinSlopeSetting winSetpSlopeType = new WinSlopeSetting(slopeStep);
							winSetpSlopeType.StartType = StartType;
							winSetpSlopeType.isReadOnly = isReadOnly;
							winSetpSlopeType.CurrRange = CurrRange;
							winSetpSlopeType.ListStepRange = CurrRangeList;
							winSetpSlopeType.VoltRange = (int)VoltRange;
							if (((Window)winSetpSlopeType).ShowDialog().GetValueOrDefault())
							{
								if (isReadOnly)
								{
									return;
								}
								if (slopeStep == null)
								{
									slopeStep = new SlopeStep();
									SelectedStepItem.SlopeParam = slopeStep;
								}
								slopeStep.Cycle = winSetpSlopeType.slopeCount;
								slopeStep.SlopeType = winSetpSlopeType.SlopeType;
								// slopeCurr and slopeVolt pick their unit; any other slope type
								// keeps this initial value for conversion.
								Common.Unit.type unitType = (Common.Unit.type)65535;
								switch (winSetpSlopeType.SlopeType)
								{
								case SlopeStep.type.slopeCurr:
									unitType = Common.Unit.type.Curr;
									break;
								case SlopeStep.type.slopeVolt:
									unitType = Common.Unit.type.Volt;
									break;
								}
								// Rows whose Index is null or empty are left out. Start and end
								// values are converted to base units, but the slope value is
								// stored as entered.
								slopeStep.ListSlopeItem = (from item in winSetpSlopeType.SlopeItems.Where((SlopeItemModel item) => !string.IsNullOrEmpty(item.Index))
									select new SlopeStep.SlopeItem
									{
										StartValue = sysUnit.ToBaseValue(item.BeginValue.Value, unitType),
										EndValue = sysUnit.ToBaseValue(item.EndValue.Value, unitType),
										SlopeValue = item.Slope.Value
									}).ToList();
								SelectedStepItem.SetDisplayString();
								EditingStep.IsModified = true;
								undoManager.RecordStatus();
							}
						}
						else if (SelectedStepItem.StepType == Common.StepType.type.Ctrl)
						{
							WinControlSetting winCtrlSetting = new WinControlSetting(SelectedStepItem.ControlParam);
							winCtrlSetting.IsReadOnly = isReadOnly;
							if (((Window)winCtrlSetting).ShowDialog().GetValueOrDefault())
							{
								if (isReadOnly)
								{
									return;
								}
								// The dialog's object is stored whole, and only when it is not
								// null; otherwise the existing ControlParam stays.
								if (winCtrlSetting.ControlStep != null)
								{
									SelectedStepItem.ControlParam = winCtrlSetting.ControlStep;
								}
								EditingStep.IsModified = true;
								undoManager.RecordStatus();
							}
							// Runs after cancel as well as after a change, but not after the
							// read-only early return.
							SelectedStepItem.SetDisplayString();
						}
						else if (SelectedStepItem.StepType == Common.StepType.type.Follow)
						{
							WinFollowStep CustomercvWin = new WinFollowStep(SelectedStepItem.FollowParam);
							CustomercvWin.StartType = StartType;
							CustomercvWin.IsReadOnly = isReadOnly;
							if (((Window)CustomercvWin).ShowDialog().GetValueOrDefault())
							{
								if (isReadOnly)
								{
									return;
								}
								// Assigned without a null check, unlike the control and simulation
								// branches.
								SelectedStepItem.FollowParam = CustomercvWin.FollowStep;
								EditingStep.IsModified = true;
								undoManager.RecordStatus();
							}
							SelectedStepItem.SetDisplayString();
						}
						else if (SelectedStepItem.StepType == Common.StepType.type.SubStep)
						{
							// The dialog works on a clone, so the step's own SubStep changes only
							// where the result is assigned back.
							Common.Step subStep = null;
							if (SelectedStepItem.SubStep != null)
							{
								subStep = SelectedStepItem.SubStep.Clone();
							}
							// In step-reset view with a SubStepParent, the parent runs the dialog
							// and its result is not assigned here. Otherwise the clone replaces
							// SubStep only when OnSubStep returns DialogResult.OK.
							if (ViewType == StepEditerViewType.StepReset && SubStepParent != null)
							{
								SubStepParent.OnSubStep(ref subStep, SelectedStepItem.Index);
							}
							else if (OnSubStep(ref subStep, SelectedStepItem.Index) == System.Windows.Forms.DialogResult.OK)
							{
								SelectedStepItem.SubStep = subStep;
								SelectedStepItem.SetDisplayString();
							}
						}
						else if (SelectedStepItem.StepType == Common.StepType.type.Sim)
						{
							WinSimStep CustomercvWin = new WinSimStep(SelectedStepItem.SimStepParam);
							CustomercvWin.IsReadOnly = isReadOnly;
							if (((Window)CustomercvWin).ShowDialog().GetValueOrDefault())
							{
								if (isReadOnly)
								{
									return;
								}
								// A null SimParam keeps the existing simulation parameters.
								if (CustomercvWin.SimParam != null)
								{
									SelectedStepItem.SimStepParam = CustomercvWin.SimParam;
								}
								EditingStep.IsModified = true;
								undoManager.RecordStatus();
							}
							SelectedStepItem.SetDisplayString();
						}
						else
						{
							// Any other step type has no parameter dialog, so the method returns
							// without calling CommitEdit.
							return;
						}
						// Reached only through a branch that did not return early.
						dataGrid.CommitEdit();
					}, null);

        /// <summary>
        /// Edits the current-limit or voltage-limit expression of the selected step. In read-only
        /// mode it does nothing.
        /// </summary>
        public ICommand ExpressionClickCmd => new RelayCommand<SysStepLimit.type>((SysStepLimit.type param) =>
					{
						if (!isReadOnly)
						{
							WinExpressionSetting winSetExpression = new WinExpressionSetting();
							winSetExpression.IsSetView = false;
							winSetExpression.IsSetByGlobal = false;
							// The dialog starts with the existing expression of the requested
							// kind. If there is none, or the parameter is another kind, the dialog
							// opens empty.
							if (param == SysStepLimit.type.CurrExpression && SelectedStepItem.LimitCurrExpression != null)
							{
								winSetExpression.ExpressionName = SelectedStepItem.LimitCurrExpression.ExpressionName;
								winSetExpression.Expression = SelectedStepItem.LimitCurrExpression.Expression;
							}
							else if (param == SysStepLimit.type.VoltExpression && SelectedStepItem.LimitVoltExpression != null)
							{
								winSetExpression.ExpressionName = SelectedStepItem.LimitVoltExpression.ExpressionName;
								winSetExpression.Expression = SelectedStepItem.LimitVoltExpression.Expression;
							}
							// On OK the limit is replaced by a new ConditionStep of type
							// Expression rather than edited in place. For a parameter of any other
							// kind, OK only sets the modified flag and records undo.
							if (((Window)winSetExpression).ShowDialog().GetValueOrDefault())
							{
								if (param == SysStepLimit.type.CurrExpression)
								{
									SelectedStepItem.LimitCurrExpression = new ConditionStep
									{
										ConditionType = ConditionStep.type.Expression,
										ExpressionName = winSetExpression.ExpressionName,
										Expression = winSetExpression.Expression
									};
								}
								else if (param == SysStepLimit.type.VoltExpression)
								{
									SelectedStepItem.LimitVoltExpression = new ConditionStep
									{
										ConditionType = ConditionStep.type.Expression,
										ExpressionName = winSetExpression.ExpressionName,
										Expression = winSetExpression.Expression
									};
								}
								EditingStep.IsModified = true;
								undoManager.RecordStatus();
							}
						}
					}, null);

        /// <summary>
        /// 選擇的步驟
        /// </summary>
        public StepItemModel SelectedStepItem
        {
            get
            {
                return bjm;
            }
            set
            {
                // Equal values return early, so selecting the same item again triggers none of the
                // calls below.
                if (object.Equals(bjm, value))
                {
                    return;
                }
                bjm = value;
                bmu(fj.CellEditEndingCmd);
                bmu(fj.StepParamClickCmd);
                bmu(fj.ExpressionClickCmd);
                bmu(fj.IfExpressionClickCmd);
                bmu(fj.OtherParamClickCmd);
                bmu(fj.DbcIfSetClickCmd);
                bmu(fj.SmbusIfSetClickCmd);
                bmu(fj.StepTypeChangedCmd);
                bmu(fj.AddIfStepItemCmd);
                bmu(fj.AddDbcIfStepItemCmd);
                bmu(fj.AddSmbusIfStepItemCmd);
                bmu(fj.MenuItemCmd);
                bmu(fj.InsertMenuItemCmd);
                // SelectStepChanged runs after bjm is stored, so it reads the new selection.
                SelectStepChanged();
                bmu(fj.SelectedStepItem);
            }
        }

        public ThreadSafeObservableCollection<StepItemModel> StepItemList
        {
            get
            {
                return bjl;
            }
            set
            {
                // Compares through the getter, so assigning the same collection instance again
                // does nothing.
                if (object.Equals(StepItemList, value))
                {
                    return;
                }
                bjl = value;
                bmu(fj.CreateStepCmd);
                bmu(fj.OpenStepCmd);
                bmu(fj.SaveStepCmd);
                bmu(fj.SaveAsStepCmd);
                bmu(fj.StepPanelContextMenuOpeningCmd);
                bmu(fj.MenuItemCmd);
                bmu(fj.StepParamClickCmd);
                bmu(fj.OtherParamClickCmd);
                bmu(fj.StepTypeChangedCmd);
                bmu(fj.AddNewStepItemCmd);
                bmu(fj.AddIfStepItemCmd);
                bmu(fj.AddDbcIfStepItemCmd);
                bmu(fj.AddSmbusIfStepItemCmd);
                bmu(fj.InsertMenuItemCmd);
                bmu(fj.CreateStepFileCmd);
                bmu(fj.AddExistedStepFileCmd);
                bmu(fj.PasteStepFileCmd);
                bmu(fj.DBCEditCmd);
                bmu(fj.SmbusEditCmd);
                bmu(fj.StepItemList);
            }
        }

        /// <summary>
        /// Checked by the commands above, which open their dialogs in view-only mode and skip every
        /// write-back when it is true.
        /// </summary>
        public bool isReadOnly
        {
            get
            {
                return bjn;
            }
            set
            {
                if (bjn == value)
                {
                    return;
                }
                bjn = value;
                bmu(fj.StepPanelContextMenuOpeningCmd);
                bmu(fj.MenuItemCmd);
                bmu(fj.StepParamClickCmd);
                bmu(fj.ExpressionClickCmd);
                bmu(fj.IfExpressionClickCmd);
                bmu(fj.OtherParamClickCmd);
                bmu(fj.DbcIfSetClickCmd);
                bmu(fj.SmbusIfSetClickCmd);
                bmu(fj.AddNewStepItemCmd);
                bmu(fj.AddIfStepItemCmd);
                bmu(fj.AddDbcIfStepItemCmd);
                bmu(fj.AddSmbusIfStepItemCmd);
                bmu(fj.ShowDbcSetCustomVarCmd);
                bmu(fj.isReadOnly);
            }
        }

        public int CurrStepID
        {
            get
            {
                return bjo;
            }
            set
            {
                if (bjo == value)
                {
                    return;
                }
                bjo = value;
                bmu(fj.CurrStepID);
            }
        }

        /// <summary>
        /// 选中节点是否可以复制(右键菜单复制，粘贴)
        /// </summary>
        public bool CopyStepItemEnabled
        {
            get
            {
                return bjp;
            }
            set
            {
                if (bjp == value)
                {
                    return;
                }
                bjp = value;
                bmu(fj.MenuItemCmd);
                bmu(fj.CopyStepItemEnabled);
            }
        }

        /// <summary>
        /// 选中节点是否可以粘贴(右键菜单复制，粘贴)
        /// </summary>
        public bool PasteStepItemEnabled
        {
            get
            {
                return bjq;
            }
            set
            {
                if (bjq == value)
                {
                    return;
                }
                bjq = value;
                bmu(fj.MenuItemCmd);
                bmu(fj.PasteStepItemEnabled);
            }
        }

        /// <summary>
        /// 选中节点是否可以删除(右键菜单)
        /// </summary>
        public bool DeleteStepItemEnabled
        {
            get
            {
                return bjr;
            }
            set
            {
                if (bjr == value)
                {
                    return;
                }
                bjr = value;
                bmu(fj.MenuItemCmd);
                bmu(fj.DeleteStepItemEnabled);
            }
        }

        /// <summary>
        /// 选中节点是否可以设置为IF(右键菜单)
        /// </summary>
        public bool IfStepItemEnabled
        {
            get
            {
                return bjs;
            }
            set
            {
                if (bjs == value)
                {
                    return;
                }
                bjs = value;
                bmu(fj.IfStepItemEnabled);
            }
        }

        /// <summary>
        /// Set by the context-menu command: true for any non-empty selection and false otherwise.
        /// </summary>
        public bool AttributeStepItemEnable
        {
            get
            {
                return bjt;
            }
            set
            {
                if (bjt == value)
                {
                    return;
                }
                bjt = value;
                bmu(fj.AttributeStepItemEnable);
            }
        }

        /// <summary>
        /// Set only by the context-menu command, from the mode, the read-only state and the number
        /// of custom groups or variables.
        /// </summary>
        public bool IsVisibleMenuSetCustomVar
        {
            get
            {
                return bju;
            }
            set
            {
                if (bju == value)
                {
                    return;
                }
                bju = value;
                bmu(fj.IsVisibleMenuSetCustomVar);
            }
        }

        public string MenuSetCustomVarHeader
        {
            get
            {
                return bjv;
            }
            set
            {
                // The comparison is ordinal and case-sensitive, so a header that differs only in
                // letter case counts as a change.
                if (string.Equals(bjv, value, StringComparison.Ordinal))
                {
                    return;
                }
                bjv = value;
                bmu(fj.MenuSetCustomVarHeader);
            }
        }

        /// <summary>
        /// Set by the context-menu command. It is true only when every selected row shares one
        /// StepType and none is an end step, a cycle step or an If row.
        /// </summary>
        public bool SelectAllSameStepStepItemEnabled
        {
            get
            {
                return bjw;
            }
            set
            {
                if (bjw == value)
                {
                    return;
                }
                bjw = value;
                bmu(fj.SelectAllSameStepStepItemEnabled);
            }
        }

        /// <summary>
        /// Set by the context-menu command when any step in the list has OtherLimits.
        /// </summary>
        public bool DeleteAllStepRecordEnabled
        {
            get
            {
                return bjx;
            }
            set
            {
                if (bjx == value)
                {
                    return;
                }
                bjx = value;
                bmu(fj.DeleteAllStepRecordEnabled);
            }
        }

        /// <summary>
        /// 是否顯示詳細步驟(工具列上的 + -)
        /// </summary>
        public bool IsShowDetail
        {
            get
            {
                return isShowDetail;
            }
            set
            {
                // After the flag is stored, it is copied to every non-If step. Slope steps also
                // rebuild their display text. If rows keep their own IsShowDetail.
                if (isShowDetail == value)
                {
                    return;
                }
                isShowDetail = value;
                bmu(fj.CreateStepCmd);
                bmu(fj.OpenStepCmd);
                bmu(fj.StepTypeChangedCmd);
                bmu(fj.AddNewStepItemCmd);
                bmu(fj.MenuItemCmd);
                bmu(fj.InsertMenuItemCmd);
                bmu(fj.PasteStepFileCmd);
                bmu(fj.IsShowDetail);
                foreach (StepItemModel item in StepItemList)
                {
                    if (!item.IsIfItem)
                    {
                        item.IsShowDetail = isShowDetail;
                        if (item.StepType == Common.StepType.type.Slope)
                        {
                            item.SetDisplayString();
                        }
                    }
                }
                // A change of the detail view is recorded for undo, unlike changes to the other
                // properties in this file.
                undoManager.RecordStatus();
            }
        }

        /// <summary>
        /// Holds the copied steps. Paste is offered only when this list has at least one item and
        /// the selection contains no end step.
        /// </summary>
        public List<StepItemModel> CopyStepItems
        {
            get
            {
                return bjy;
            }
            set
            {
                // Compares through the getter, so assigning the same list instance again does
                // nothing.
                if (object.Equals(CopyStepItems, value))
                {
                    return;
                }
                bjy = value;
                bmu(fj.StepPanelContextMenuOpeningCmd);
                bmu(fj.MenuItemCmd);
                bmu(fj.CopyStepItems);
            }
        }
    }
}
