/*
 * Checks the values typed into the step-parameter window, writes them into CurrentStep, and copies
 * the shown sections to the other selected steps; it also handles the slope and pulse tables and
 * the abort-value input. Apply is the entry point: it runs each shown section's apply method in a
 * fixed order and stops at the first one that fails, then refreshes the display text and copies to
 * the other steps. Every insert, delete, edit or repeat-count change in the slope and pulse tables
 * renumbers the rows and rebuilds the chart points from the whole item list. State shared across
 * methods includes CurrentStep, _simListData, SlopeCount, pulseCount and the tip popup.
 */
using Common;
using Common.Resource;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using WpfCommon;
using WpfCommon.Helpers;
using WpfCommon.Models.Step;
using WpfControl.Controls;
using WpfControl.Utils;

namespace WpfStep.View.FlowChart
{
    public partial class WinFlowStepParamSet : WindowPopup, INotifyPropertyChanged
    {
        /// <summary>
        /// Checks the simulation inputs, loads and checks the file, then writes the settings into
        /// CurrentStep.SimStepParam, returning true only when every check passes. Each failure
        /// shows an error box and returns false. Nothing is written to CurrentStep before the final
        /// block, so a rejected input leaves the step's saved simulation settings as they were.
        /// </summary>
        private bool SimApply()
        {
            // The selected text's position in SimResourceTypes is compared with the enum value, so
            // that list must be in the same order as SimStepParam.ResourceType.
            if (SimResourceTypes.IndexOf(SelectSimResourceType) == (int)SimStepParam.ResourceType.File)
            {
                if (string.IsNullOrWhiteSpace(SimPath))
                {
                    MessageBoxEx.ShowError(Resource.simFilePathCanNotEmpty, Resource.error);
                    return false;
                }
            }
            // Any non-blank path must name an existing file, even when the resource type is not
            // File.
            if (!string.IsNullOrWhiteSpace(SimPath))
            {
                if (!File.Exists(SimPath))
                {
                    MessageBoxEx.ShowError(Resource.simFileNotExist, Resource.error);
                    return false;
                }
            }
            if (string.IsNullOrWhiteSpace(SimStartRow))
            {
                MessageBoxEx.ShowError(Resource.startRowCanNotEmpty, Resource.error);
                return false;
            }
            if (string.IsNullOrWhiteSpace(SimEndRow))
            {
                MessageBoxEx.ShowError(Resource.endRowCanNotEmpty, Resource.error);
                return false;
            }
            if (string.IsNullOrWhiteSpace(SimMult))
            {
                MessageBoxEx.ShowError(Resource.ratioCanNotEmpty, Resource.error);
                return false;
            }
            if (string.IsNullOrWhiteSpace(SimSheet))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.SimSheet), Resource.error);
                return false;
            }
            // int.TryParse writes 0 into its out value when parsing fails, so the initial 1 is
            // replaced: a start row of "abc" becomes 0.
            int startRow = 1;
            int.TryParse(SimStartRow, out startRow);
            int endRow = 1;
            int.TryParse(SimEndRow, out endRow);
            int sheet = 1;
            int.TryParse(SimSheet, out sheet);
            // Rows must form a range of at least two lines: start 5 with end 5 is rejected, start
            // 5 with end 6 passes.
            if (startRow >= endRow)
            {
                MessageBoxEx.ShowError(Resource.startRowLessThanEndRow, Resource.error);
                return false;
            }
            if (!string.IsNullOrWhiteSpace(SimPath))
            {
                // The extension is lower-cased so ".TXT" and ".Xlsx" pick the same branch as their
                // lower-case forms.
                string extension = Path.GetExtension(SimPath).ToLower();
                if (extension == ".txt")
                {
                    // Null from the loader means the load failed and SimFile.ErrCode holds the
                    // reason. A non-empty list is still rejected if ErrCode was set during the
                    // check.
                    List<SimDataItem> list = SimFile.LoadAndCheckTxtSimFile(SimPath, startRow, endRow, false);
                    if (list == null)
                    {
                        MessageBoxEx.ShowError(SimFile.ErrCode, Resource.error);
                        return false;
                    }
                    if (list.Count <= 0)
                    {
                        MessageBoxEx.ShowError(Resource.simDataEmpty, Resource.error);
                        return false;
                    }
                    if (!string.IsNullOrWhiteSpace(SimFile.ErrCode))
                    {
                        MessageBoxEx.ShowError(SimFile.ErrCode, Resource.error);
                        return false;
                    }
                    _simListData = list;
                }
                else if (extension == ".xls" || extension == ".xlsx")
                {
                    if (string.IsNullOrWhiteSpace(SimTimeCol))
                    {
                        MessageBoxEx.ShowError(Resource.timeColCanNotEmpty, Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(SimValueCol))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.canNotEmpty, SimStrValueCol.Trim(new char[] { '：', ':' })), Resource.error);
                        return false;
                    }
                    // Column letters are turned into indexes. A negative result means the text was
                    // not a valid column, and any index above 255 is rejected.
                    int timeCol = SimFile.ExcelColToIndex(SimTimeCol.ToUpper());
                    if (timeCol < 0)
                    {
                        MessageBoxEx.ShowError(Resource.TimeColErr, Resource.error);
                        return false;
                    }
                    if (timeCol > 255)
                    {
                        MessageBoxEx.ShowError(Resource.TimeColCanLargeThanIV, Resource.error);
                        return false;
                    }
                    int valueCol = SimFile.ExcelColToIndex(SimValueCol.ToUpper());
                    if (valueCol < 0)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.colErr, SimStrValueCol.Trim(new char[] { '：', ':' })), Resource.error);
                        return false;
                    }
                    if (valueCol > 255)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.colCanNotLargeThanIV, SimStrValueCol.Trim(new char[] { '：', ':' })), Resource.error);
                        return false;
                    }
                    // The time and value columns must differ, so one column cannot supply both
                    // values.
                    if (timeCol == valueCol)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.timeColSame, SimStrValueCol.Trim(new char[] { '：', ':' })), Resource.error);
                        return false;
                    }
                    SimStepParam.type realType = SimStepParam.type.None;
                    // Rows and columns go in by ref, so the loader may change them, and the
                    // startRow used below in messages and stored in the step is whatever it
                    // leaves.
                    List<SimDataItem> list = SimFile.LoadAndCheckExcelSimFile(SimPath, sheet, ref startRow, ref endRow, ref timeCol, ref valueCol, false, ref realType);
                    if (list == null)
                    {
                        MessageBoxEx.ShowError(SimFile.ErrCode, Resource.error);
                        return false;
                    }
                    if (list.Count <= 0)
                    {
                        MessageBoxEx.ShowError(Resource.simDataEmpty, Resource.error);
                        return false;
                    }
                    if (!string.IsNullOrWhiteSpace(SimFile.ErrCode))
                    {
                        MessageBoxEx.ShowError(SimFile.ErrCode, Resource.error);
                        return false;
                    }
                    _simListData = list;
                }
                else
                {
                    MessageBoxEx.ShowError(Resource.invalidSimFilePath, Resource.error);
                    return false;
                }
                // Checks every loaded row. A row's sheet position is i + startRow, so with
                // startRow 10 the third item (i = 2) is reported as row 12.
                for (int i = 0; i < _simListData.Count; i++)
                {
                    if (_simListData[i].TimeData < 0)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.timeNegative, i + startRow), Resource.error);
                        return false;
                    }
                    // Outside the Time mode, times must not go down from one row to the next.
                    // Equal neighbours pass; 3 followed by 2 is rejected.
                    if (SelectSimTimeMode != SimTimeModes[(int)SimStepParam.TimeType.Time])
                    {
                        if (i < _simListData.Count - 1)
                        {
                            if (_simListData[i].TimeData > _simListData[i + 1].TimeData)
                            {
                                MessageBoxEx.ShowError(string.Format(Resource2.timeLargeNextRow,
                                    i + startRow,
                                    i + startRow + 1),
                                    Resource.error);
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no path given, the data already held in _simListData is used, and it must
                // not be empty.
                if (_simListData.Count == 0)
                {
                    MessageBoxEx.ShowError(Resource.simDataEmpty, Resource.error);
                    return false;
                }
            }
            // Creates the parameter object on first apply so the assignments below always have a
            // target.
            if (CurrentStep.SimStepParam == null)
            {
                CurrentStep.SimStepParam = new SimStepParam();
            }
            CurrentStep.SimStepParam.ResourceTypee = (SimStepParam.ResourceType)SimResourceTypes.IndexOf(SelectSimResourceType);
            // For a File source both the path and the previous path are stored. For other sources
            // only OldSimPath is updated, and only from a non-blank path, so SimPath keeps its
            // earlier value.
            if (CurrentStep.SimStepParam.ResourceTypee == SimStepParam.ResourceType.File)
            {
                CurrentStep.SimStepParam.SimPath = SimPath;
                CurrentStep.SimStepParam.OldSimPath = SimOldPath;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(SimPath))
                {
                    CurrentStep.SimStepParam.OldSimPath = SimPath;
                }
            }
            CurrentStep.SimStepParam.StartRow = startRow;
            CurrentStep.SimStepParam.EndRow = endRow;
            uint ratio = 1;
            // A value that uint cannot parse, such as "-2" or "abc", is stored as 1. "0" parses
            // and is stored as 0.
            if (uint.TryParse(SimMult, out ratio))
            {
                CurrentStep.SimStepParam.SimMult = ratio;
            }
            else
            {
                CurrentStep.SimStepParam.SimMult = 1;
            }
            CurrentStep.SimStepParam.SimSheet = sheet;
            // Only an exact match with the SimPw entry selects SimPw; any other selection is
            // stored as SimData.
            if (SelectSimMode == SimModes[(int)SimStepParam.type.SimPw])
            {
                CurrentStep.SimStepParam.SimMode = SimStepParam.type.SimPw;
            }
            else
            {
                CurrentStep.SimStepParam.SimMode = SimStepParam.type.SimData;
            }
            CurrentStep.SimStepParam.TimeUnit = Unit.GetIndex(SelectSimTimeUnit);
            CurrentStep.SimStepParam.ValueUnit = Unit.GetIndex(SelectSimValueUnit);
            // The columns are recomputed from the text boxes, not taken from the by-ref values the
            // Excel loader may have changed.
            CurrentStep.SimStepParam.TimeCol = SimFile.ExcelColToIndex(SimTimeCol.ToUpper());
            CurrentStep.SimStepParam.ValueCol = SimFile.ExcelColToIndex(SimValueCol.ToUpper());
            CurrentStep.SimStepParam.TimeTypee = (SimStepParam.TimeType)SimTimeModes.IndexOf(SelectSimTimeMode);
            CurrentStep.SimStepParam.ListSimData = _simListAddData;
            return true;
        }

        /// <summary>
        /// Always returns true. It copies the range value only when the single current-range editor
        /// is shown; otherwise CurrentStep keeps its range.
        /// </summary>
        private bool CurrRangeApply()
        {
            if (IsShowSingleCurrRange)
            {
                CurrentStep.CurrRangeParamValue = CurrRangeParamValue;
            }
            return true;
        }

        /// <summary>
        /// Copies the sections shown in the window from CurrentStep to every selected step. It only
        /// runs when two or more steps are selected. Each section is copied only when its flag is
        /// set, so hidden sections keep each step's own values.
        /// </summary>
        private void ApplyToMultiStepParam()
        {
            if (SelectedStepList == null || SelectedStepList.Count <= 1)
            {
                return;
            }
            foreach (var step in SelectedStepList)
            {
                if (IsShowAbortParam)
                {
                    step.AbortParamList = CurrentStep.AbortParamList;
                    step.AbortParamType = CurrentStep.AbortParamType;
                    step.AbortParamValue = CurrentStep.AbortParamValue;
                }
                if (IsShowSingleCurrRange)
                {
                    step.CurrRangeParamBaseValue = CurrentStep.CurrRangeParamBaseValue;
                    step.CurrRangeParam = CurrentStep.CurrRangeParam;
                }
                if (IsDisplayRecord)
                {
                    // Builds a new limit list with at most one item of each of the six capacity
                    // and energy types, each taken from the first matching limit and carrying only
                    // its type and value. Limits of any other type on the target step are dropped.
                    // If CurrentStep has none of these types, the step gets an empty list.
                    List<OtherParamItem> limitItems = new List<OtherParamItem>();
                    var chg = CurrentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.StepChgCapacity).FirstOrDefault();
                    if (chg != null)
                    {
                        limitItems.Add(new OtherParamItem
                        {
                            ParamType = SysStepLimit.type.StepChgCapacity,
                            Value = chg.Value
                        });
                    }
                    var dchg = CurrentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.StepDchgCapacity).FirstOrDefault();
                    if (dchg != null)
                    {
                        limitItems.Add(new OtherParamItem
                        {
                            ParamType = SysStepLimit.type.StepDchgCapacity,
                            Value = dchg.Value
                        });
                    }
                    var eng = CurrentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.StepChgEnergy).FirstOrDefault();
                    if (eng != null)
                    {
                        limitItems.Add(new OtherParamItem
                        {
                            ParamType = SysStepLimit.type.StepChgEnergy,
                            Value = eng.Value
                        });
                    }
                    var deng = CurrentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.StepDchgEnergy).FirstOrDefault();
                    if (deng != null)
                    {
                        limitItems.Add(new OtherParamItem
                        {
                            ParamType = SysStepLimit.type.StepDchgEnergy,
                            Value = deng.Value
                        });
                    }
                    var capacity = CurrentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.Cap).FirstOrDefault();
                    if (capacity != null)
                    {
                        limitItems.Add(new OtherParamItem
                        {
                            ParamType = SysStepLimit.type.Cap,
                            Value = capacity.Value
                        });
                    }
                    var energy = CurrentStep.OtherLimits.Where(limit => limit.ParamType == SysStepLimit.type.Energy).FirstOrDefault();
                    if (energy != null)
                    {
                        limitItems.Add(new OtherParamItem
                        {
                            ParamType = SysStepLimit.type.Energy,
                            Value = energy.Value
                        });
                    }
                    step.OtherLimits = limitItems;
                }
                // When both the cycle and the charge/discharge sections are shown, values 1 and 2
                // are written twice, and the second branch decides the result.
                if (IsDisplayCycleParam)
                {
                    step.StepParamValue1 = CurrentStep.StepParamValue1;
                    step.StepParamValue2 = CurrentStep.StepParamValue2;
                }
                if (IsDisplayChgDChgParam)
                {
                    // Each parameter slot is copied only when CurrentStep has a non-empty list for
                    // it. Otherwise the target step keeps its own list, value and type for that
                    // slot.
                    if (CurrentStep.StepParamList1 != null && CurrentStep.StepParamList1.Count > 0)
                    {
                        step.StepParamList1 = CurrentStep.StepParamList1;
                        step.StepParamValue1 = CurrentStep.StepParamValue1;
                        step.StepParamType1 = CurrentStep.StepParamType1;
                    }
                    if (CurrentStep.StepParamList2 != null && CurrentStep.StepParamList2.Count > 0)
                    {
                        step.StepParamList2 = CurrentStep.StepParamList2;
                        step.StepParamValue2 = CurrentStep.StepParamValue2;
                        step.StepParamType2 = CurrentStep.StepParamType2;
                    }
                    if (CurrentStep.StepParamList3 != null && CurrentStep.StepParamList3.Count > 0)
                    {
                        step.StepParamList3 = CurrentStep.StepParamList3;
                        step.StepParamValue3 = CurrentStep.StepParamValue3;
                        step.StepParamType3 = CurrentStep.StepParamType3;
                    }
                    // An expression that the combined step does not carry is left as each step has it.
                    step.LimitCurrExpression = CurrentStep.LimitCurrExpression ?? step.LimitCurrExpression;
                    step.LimitVoltExpression = CurrentStep.LimitVoltExpression ?? step.LimitVoltExpression;
                }
                if (IsDisplayPulseParam)
                {
                    // Each step is given the result of its own Clone() call, and a null source
                    // gives the step null.
                    step.PulseParam = CurrentStep.PulseParam?.Clone();
                }
                if (IsDisplaySlopeParam)
                {
                    step.SlopeParam = CurrentStep.SlopeParam?.Clone();
                }
                if (IsDisplaySimParam)
                {
                    step.SimStepParam = CurrentStep.SimStepParam?.Clone();
                }
                if (IsDisplayCtrlParam)
                {
                    step.ControlParam = CurrentStep.ControlParam?.Clone();
                }
                // Flipping IsShowDetail twice leaves it unchanged; the only effect is what its
                // setter does on each assignment. The display string is then rebuilt from the
                // copied values.
                step.IsShowDetail = !step.IsShowDetail;
                step.IsShowDetail = !step.IsShowDetail;
                step.SetDisplayString();
            }
        }
        #region 通用处理
        public bool Apply()
        {
            // Moving focus off the text box being edited lets WPF push a Text binding that updates
            // on lost focus into its property before the checks below read it.
            hiddenTxt.Focus();
            // A failing section returns false at once, and the later sections are not applied.
            // Changes made by sections that already ran are not undone here. RecordApply's result
            // is not checked, so it never stops the sequence.
            if (IsDisplaySlopeParam)
            {
                if (!SlopeApply())
                {
                    return false;
                }
            }
            if (IsDisplayPulseParam)
            {
                if (!PulseApply())
                {
                    return false;
                }
            }
            if (IsDisplayRecord)
            {
                RecordApply();
            }
            if (IsDisplayCtrlParam)
            {
                if (!ControlApply())
                {
                    return false;
                }
            }
            if (IsDisplaySimParam)
            {
                if (!SimApply())
                {
                    return false;
                }
            }
            // Runs only after all shown sections have passed. CurrentStep's display text is
            // refreshed before its values are copied to the other selected steps.
            CurrRangeApply();
            CurrentStep.SetDisplayString();
            ApplyToMultiStepParam();
            return true;
        }

        /// <summary>
        /// Every change in content height, such as showing or hiding a section, resizes the window
        /// to fit.
        /// </summary>
        private void mainStackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeWin();
        }

        /// <summary>
        /// The target height is the panel's height plus a fixed 103, animated over a duration of
        /// 200 while width, left and top stay the same. Only the first two calls also center the
        /// window, so later resizes do not move it.
        /// </summary>
        private void ResizeWin()
        {
            resizeCount++;
            double target = mainStackPanel.ActualHeight + 103;
            AnimateWindowSizeLocation(this.Left, this.Top, this.ActualWidth, target, 200);
            if (resizeCount <= 2)
            {
                CenterToScreen();
            }
        }

        /// <summary>
        /// Hides the input hint as soon as the text box loses focus.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            tip.IsOpen = false;
        }

        /// <summary>
        /// Checks each typed text before it reaches the abort-value box, using the rule for
        /// CurrentStep's abort type. Setting e.Handled blocks the text. The hint is placed to the
        /// right of the box first so any message appears beside it.
        /// </summary>
        private void Abort_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox txtBox = e.OriginalSource as TextBox;
            tip.PlacementTarget = txtBox;
            tip.Placement = PlacementMode.Right;
            if (CurrentStep == null)
            {
                return;
            }
            // Text that passes falls out of the switch and closes any hint left open by an earlier
            // rejected key.
            switch (CurrentStep.AbortParamType)
            {

                case SysStepLimit.type.LimitTime:
                    {
                        // For a time limit only digits, ':' and '.' may be typed. The order of
                        // those characters is not checked here.
                        Regex regex = new Regex("^[0-9:.]*$");
                        if (!regex.IsMatch(e.Text))
                        {
                            tip.Content = Resource.inputTimeFormatErr;
                            tip.IsOpen = true;
                            e.Handled = true;
                            return;
                        }

                        break;
                    }
                case SysStepLimit.type.LimitTemp:
                    {
                        // A temperature may take one '-' anywhere in the text. A second '-' is
                        // blocked without showing a hint.
                        if (e.Text == "-")
                        {
                            if (txtBox.Text.Contains("-"))
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else
                        {
                            // The pattern accepts digits with an optional '.' and up to two
                            // decimals, such as "5" or "12.34". A lone '.' fails the pattern, so
                            // it is handled separately and allowed once per box.
                            Regex regex = new Regex(@"^[0-9]+\.{0,1}[0-9]{0,2}$");
                            if (e.Text == ".")
                            {
                                if (txtBox.Text.Contains("."))
                                {
                                    tip.Content = Resource.pleaseInputNumber;
                                    tip.IsOpen = true;
                                    e.Handled = true;
                                    return;
                                }
                            }
                            else
                            {
                                if (!regex.IsMatch(e.Text))
                                {
                                    tip.Content = Resource.pleaseInputNumber;
                                    tip.IsOpen = true;
                                    e.Handled = true;
                                    return;
                                }
                            }
                        }
                        break;
                    }
                default:
                    {
                        // Same rule as temperature but with no minus sign: '-' fails the pattern
                        // and is rejected with the hint.
                        Regex regex = new Regex(@"^[0-9]+\.{0,1}[0-9]{0,2}$");
                        if (e.Text == ".")
                        {
                            if (txtBox.Text.Contains("."))
                            {
                                tip.Content = Resource.pleaseInputNumber;
                                tip.IsOpen = true;
                                e.Handled = true;
                                return;
                            }
                        }
                        else
                        {
                            if (!regex.IsMatch(e.Text))
                            {
                                tip.Content = Resource.pleaseInputNumber;
                                tip.IsOpen = true;
                                e.Handled = true;
                                return;
                            }
                        }
                        break;
                    }
            }
            tip.IsOpen = false;
        }
        #endregion
        #region 斜升步
        private void SlopeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The column and axis labels take the current and voltage units from the system unit
            // settings, but the slope column always shows mA/s or mV/s. A SlopeType outside the
            // three cases leaves the labels as they were.
            var system = WpfCommon.RuntimeData.SysConfig.SysUnit;
            switch (SlopeType)
            {
                case SlopeStep.type.slopeCurr:
                    {
                        slopeBeginCol.Header = Resource.startValue + "(" + system.GetUnitStr(Unit.type.Curr) + ")";
                        slopeEndCol.Header = Resource.endValue + "(" + system.GetUnitStr(Unit.type.Curr) + ")";
                        slopeSlopeCol.Header = Resource.slopeCurr + "(mA/s)";
                        slopeAxisY.Title = Resource.curr + "(" + system.GetUnitStr(Unit.type.Curr) + ")";
                        break;
                    }
                case SlopeStep.type.slopeVolt:
                    {
                        slopeBeginCol.Header = Resource.startValue + "(" + system.GetUnitStr(Unit.type.Volt) + ")";
                        slopeEndCol.Header = Resource.endValue + "(" + system.GetUnitStr(Unit.type.Volt) + ")";
                        slopeSlopeCol.Header = Resource.slopeVolt + "(mV/s)";
                        slopeAxisY.Title = Resource.volt + "(" + system.GetUnitStr(Unit.type.Volt) + ")";
                        break;
                    }
                // Ramp uses the same voltage units as slopeVolt and differs only in the slope
                // column's label.
                case SlopeStep.type.Ramp:
                    {
                        slopeBeginCol.Header = Resource.startValue + "(" + system.GetUnitStr(Unit.type.Volt) + ")";
                        slopeEndCol.Header = Resource.endValue + "(" + system.GetUnitStr(Unit.type.Volt) + ")";
                        slopeSlopeCol.Header = Resource.Ramp + "(mV/s)";
                        slopeAxisY.Title = Resource.volt + "(" + system.GetUnitStr(Unit.type.Volt) + ")";
                        break;
                    }
            }
        }

        private void SlopeUpRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            // The repeat count stays between 1 and 9999999. Each change rebuilds the chart points
            // from the current rows.
            if (SlopeCount < 9999999)
            {
                SlopeCount++;
                SlopePoints = GetSlopeChartPoints(SlopeItems.ToList(), SlopeCount);
            }
        }

        private void SlopeDownRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (SlopeCount > 1)
            {
                SlopeCount--;
                SlopePoints = GetSlopeChartPoints(SlopeItems.ToList(), SlopeCount);
            }
        }

        /// <summary>
        /// 单击进入编辑状态
        /// </summary>
        private void slopeDataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as DataGrid).BeginEdit();
        }

        /// <summary>
        /// Stops the last row from being edited while the row above it has no Index, so a new row
        /// cannot be started below one that has no number. With fewer than two rows there is
        /// nothing to compare.
        /// </summary>
        private void slopeDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (slopeDataGrid.Items.Count < 2)
            {
                return;
            }
            if (e.Row.GetIndex() == slopeDataGrid.Items.Count - 1)
            {
                var item = slopeDataGrid.Items[slopeDataGrid.Items.Count - 2] as SlopeItemModel;
                if (item != null && string.IsNullOrEmpty(item.Index))
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Inserts an empty row before the selected row. With no selection, a row is added only
        /// when the table is empty. The rows are renumbered and the chart rebuilt in either case.
        /// </summary>
        private void slopeMenuItem_Insert_Click(object sender, RoutedEventArgs e)
        {
            if (slopeDataGrid.SelectedItem != null)
            {
                SlopeItems.Insert(slopeDataGrid.SelectedIndex, new SlopeItemModel());
            }
            else if (SlopeItems.Count == 0)
            {
                SlopeItems.Insert(0, new SlopeItemModel());
            }
            RefreshSlopeIndex();
            SlopePoints = GetSlopeChartPoints(SlopeItems.ToList(), SlopeCount);
        }

        /// <summary>
        /// Finds the position of each selected item first, then removes from the end backwards so
        /// earlier removals do not shift positions still to come. Selecting positions 1 and 3 of
        /// five removes 3, then 1.
        /// </summary>
        private void slopeMenuItem_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (slopeDataGrid.SelectedItems?.Count == 0)
            {
                return;
            }
            var items = slopeDataGrid.SelectedItems;
            List<int> selectedIndexArray = new List<int>();
            foreach (SlopeItemModel item in items)
            {
                selectedIndexArray.Add(SlopeItems.IndexOf(item));
            }

            for (int i = SlopeItems.Count - 1; i >= 0; i--)
            {
                if (selectedIndexArray.Contains(i))
                {
                    SlopeItems.RemoveAt(i);
                }
            }
            RefreshSlopeIndex();
            SlopePoints = GetSlopeChartPoints(SlopeItems.ToList(), SlopeCount);
        }
        #endregion
        #region 脉冲步
        private void PulseComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshPulseHeader();
        }
        /// <summary>
        /// The pulse-width column is labelled in hours:minutes:seconds.ms while the chart's X axis
        /// is labelled in ms. The value column and Y axis take the current or power unit; any other
        /// PulseType leaves them unchanged.
        /// </summary>
        private void RefreshPulseHeader()
        {
            pulseTimeCol.Header = Resource.pulseWidth + "(" + Resource.hourMinSecMs + ")";
            pulseAxisX.Title = Resource.pulseWidth + "(ms)";
            var system = WpfCommon.RuntimeData.SysConfig.SysUnit;
            switch (PulseType)
            {
                case PulseStep.type.CURR:
                    pulseValueCol.Header = Resource.value + "(" + system.GetUnitStr(Unit.type.Curr) + ")";
                    pulseAxisY.Title = string.Format("{0}({1})", Resource.curr, system.GetUnitStr(Unit.type.Curr));
                    break;
                case PulseStep.type.POW:
                    pulseValueCol.Header = Resource.value + "(" + system.GetUnitStr(Unit.type.Pow) + ")";
                    pulseAxisY.Title = string.Format("{0}({1})", Resource.pow, system.GetUnitStr(Unit.type.Pow));
                    break;
            }
        }

        /// <summary>
        /// Skips all of this when ParamGridEdit.EndEdit returns false. Finishing an edit on the
        /// last row adds a new empty row, so the grid always ends with a blank row for input.
        /// </summary>
        private void pulseDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (!ParamGridEdit.EndEdit(e))
            {
                return;
            }
            if (pulseDataGrid.SelectedIndex == pulseDataGrid.Items.Count - 1)
            {
                PulseItems.Add(new PulseItemModel());
            }
            RefreshPulseIndex();
            PulsePoints = GetPulseChartPoints(PulseItems.ToList(), pulseCount);
        }

        /// <summary>
        /// 鼠标右键插入事件
        /// </summary>
        private void pulseMenuItem_Insert_Click(object sender, RoutedEventArgs e)
        {
            // Same rules as the slope insert: before the selected row, or as the first row only
            // when the table is empty.
            if (pulseDataGrid.SelectedItem != null)
            {
                PulseItems.Insert(pulseDataGrid.SelectedIndex, new PulseItemModel());
            }
            else if (PulseItems.Count == 0)
            {
                PulseItems.Insert(0, new PulseItemModel());
            }
            RefreshPulseIndex();
            PulsePoints = GetPulseChartPoints(PulseItems.ToList(), pulseCount);
        }
        /// <summary>
        /// 鼠标右键删除事件
        /// </summary>
        private void pulseMenuItem_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes from the end backwards for the same reason as the slope delete, so collected
            // positions stay valid.
            if (pulseDataGrid.SelectedItems?.Count == 0)
            {
                return;
            }
            var items = pulseDataGrid.SelectedItems;
            List<int> selectedIndexArray = new List<int>();
            foreach (PulseItemModel item in items)
            {
                selectedIndexArray.Add(PulseItems.IndexOf(item));
            }

            for (int i = PulseItems.Count - 1; i >= 0; i--)
            {
                if (selectedIndexArray.Contains(i))
                {
                    PulseItems.RemoveAt(i);
                }
            }
            RefreshPulseIndex();
            PulsePoints = GetPulseChartPoints(PulseItems.ToList(), pulseCount);
        }

        private void PulseUpRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the pulse repeat count between 1 and 9999999 and redraws the chart for each
            // change.
            if (pulseCount < 9999999)
            {
                pulseCount++;
                PulsePoints = GetPulseChartPoints(PulseItems.ToList(), pulseCount);
            }
        }

        private void PulseDownRepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (pulseCount > 1)
            {
                pulseCount--;
                PulsePoints = GetPulseChartPoints(PulseItems.ToList(), pulseCount);
            }
        }
        /// <summary>
        /// 刷新索引
        /// </summary>
        private void RefreshPulseIndex()
        {
            // Numbers a row by its position only when both Value and Time are set; other rows get
            // an empty Index. Rows complete, missing time, complete become "1", "", "3".
            if (PulseItems.Count == 0)
            {
                return;
            }
            for (int j = 0; j < PulseItems.Count; j++)
            {
                if (PulseItems[j].Value.HasValue && PulseItems[j].Time.HasValue)
                {
                    PulseItems[j].Index = (j + 1).ToString();
                }
                else
                {
                    PulseItems[j].Index = "";
                }
            }
        }

        /// <summary>
        /// 获取列表中序号存在的数据
        /// </summary>
        public List<PulseItemModel> GetPulseItems()
        {
            // Returns, in table order, only the rows that have a number and both a value and a
            // time, which leaves out incomplete rows and the trailing blank row.
            var list = new List<PulseItemModel>();
            foreach (var item in PulseItems)
            {
                if (item.Index != null && !string.IsNullOrWhiteSpace(item.Index) && item.Value.HasValue && item.Time.HasValue)
                    list.Add(item);
            }
            return list;
        }
        #endregion
    }
}
