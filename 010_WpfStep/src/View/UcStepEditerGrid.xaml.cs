/*
 * Code-behind for the step editor grid: it decides which cells may enter edit mode, filters
 * keystrokes in numeric cells, and hands finished edits, undo keys and selection to the
 * WinStepEditerViewModel found in DataContext. Mouse and key handlers push a TextBox's pending
 * text to its binding before focus leaves or Enter is handled, so the view model sees typed
 * values. One shared ToolTip is moved to whichever TextBox rejected input and shows the reason; it
 * closes on the next accepted keystroke in the handlers that use it, or when the box loses focus.
 * The header of colOtherParam is refreshed when the template is applied and on every language
 * change.
 */
using Common;
using Common.Resource;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfCommon.Models.Step;
using WpfStep.ViewModel;

namespace WpfStep.View
{
    public partial class UcStepEditerGrid : UserControl
    {
        /// <summary>
        /// Single tooltip reused by all input filters; each filter re-targets it to the current
        /// TextBox before deciding.
        /// </summary>
        private ToolTip tip = new ToolTip();
        public UcStepEditerGrid()
        {
            InitializeComponent();
            // The handler is attached once per control and not detached here, so every later
            // language change refreshes this control's header.
            WpfCommon.RuntimeData.LanguageChangedEvent += () =>
            {
                RefreshHeader();
            };
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Applies the current mode's header once the template is in place, independent of any
            // later language change.
            RefreshHeader();
        }


        public void RefreshHeader()
        {
            // The header is replaced only in StartMode81.Professional. In other modes the column keeps the
            // header given in XAML.
            if (WpfCommon.RuntimeData.SysConfig.sysSet.StartModee81 == Common.SystemSet.StartMode81.Professional)
            {
                // Invoke runs the change on the control's own dispatcher thread and waits for it,
                // so the method works whichever thread raises LanguageChangedEvent.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.colOtherParam.Header = Resource.other;
                }));
            }
        }

        /// <summary>
        /// 解决DataGridTemplateColumn里面的TextBox只有第一次单击才能进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicks that land on the ScrollViewer (empty area or scroll bars) don't start an
            // edit; any other click puts the current cell into edit mode right away.
            var grid = sender as DataGrid;
            if (!(e.OriginalSource is ScrollViewer))
                grid.BeginEdit();
        }

        private void stepEditerGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // On a press in the grid's empty area, the focused TextBox first writes its text to
            // the bound property and then focus is cleared, so typed input reaches the model
            // before the edit loses focus.
            if (e.OriginalSource is ScrollViewer)
            {
                if (Keyboard.FocusedElement != null && Keyboard.FocusedElement is TextBox)
                {
                    (Keyboard.FocusedElement as TextBox).GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
                }
                Keyboard.ClearFocus();
            }
        }

        /// <summary>
        /// Cancels the edit for cells that make no sense for the row's step type. The column is
        /// identified by comparing its header text with localized Resource strings, so a column
        /// whose header differs from those strings is never blocked.
        /// </summary>
        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            var item = e.Row.DataContext as StepItemModel;
            if (item == null)
                return;
            var columnName = e.Column.Header.ToString();
            if (columnName == Resource.stepType)
            {
                if (item.StepType == StepType.type.Goto || item.IsIfItem)
                {
                    e.Cancel = true;

                    return;
                }
            }
            else if (columnName == Resource.stepValue)
            {
                if (item.StepType == StepType.type.Goto || item.StepType == StepType.type.SetCycleTime
                    || item.StepType == StepType.type.LoopEnd)
                {
                    e.Cancel = true;

                    return;
                }
            }
            else if (columnName == Resource.abortParam)
            {
                // Setting Cancel here does not return; the type check below can only cancel as
                // well, never undo it.
                if (item.AbortParamList == null)
                    e.Cancel = true;
                // The listed types and If items have no abort parameters to edit.
                if (item.StepType == StepType.type.Goto
                    || item.StepType == StepType.type.Cycle || item.StepType == StepType.type.CommonMessage
                    || item.StepType == StepType.type.SetCycleTime
                    || item.StepType == StepType.type.ActivePowerDown
                    || item.StepType == StepType.type.LedControl
                    || item.StepType == StepType.type.TextMessage
                    || item.StepType == StepType.type.CustomMessage
                    || item.IsIfItem)
                {
                    e.Cancel = true;

                    return;
                }
            }
            else if (columnName == Resource.record)
            {
                // Unlike the abort column, CommonMessage and LedControl steps can still edit this
                // column.
                if (item.StepType == StepType.type.Goto || item.StepType == StepType.type.SetCycleTime
                    || item.StepType == StepType.type.Cycle || item.StepType == StepType.type.ActivePowerDown
                    || item.StepType == StepType.type.TextMessage
                    || item.StepType == StepType.type.CustomMessage
                    || item.IsIfItem)
                {
                    e.Cancel = true;

                    return;
                }
            }
        }

        private void StepEditerGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the TextBox's text to its source at once, even when the binding would
            // otherwise wait for focus loss.
            if (e.Key == Key.Return)
            {
                var tb = e.OriginalSource as TextBox;
                tb?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            }
            // Ctrl+Z / Ctrl+Y outside a text box step back / forward through the editor's undo records
            else if (Keyboard.Modifiers == ModifierKeys.Control && !(e.OriginalSource is TextBox) && this.DataContext is WinStepEditerViewModel vm)
            {
                // Handled is whatever OnKey returns, so keys it does not use still reach the grid.
                e.Handled = vm.undoManager.OnKey(e.Key);
            }
        }

        public void EditerSelectStep(int stepIndex)
        {
            // Relies on ItemsSource being an ObservableCollection<StepItemModel>; the first step
            // whose Index equals stepIndex is selected, and an unknown index leaves the selection
            // as it was.
            var step = (from s in this.stepEditerGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<StepItemModel>
                        where s.Index == stepIndex
                        select s).FirstOrDefault();
            if (step != null)
            {
                this.stepEditerGrid.SelectedItem = step;
            }
        }

        public void CancelEdit()
        {
            this.stepEditerGrid.CancelEdit();
        }


        private void NoMultiPoint_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each keystroke is checked alone: a digit passes the pattern, a "." is refused only
            // when the box already has one, and anything else, such as "-" or a letter, is
            // refused.
            TextBox txtBox = e.OriginalSource as TextBox;
            Regex regex = new Regex(@"^[0-9]+\.{0,1}[0-9]{0,2}$");//参数检查
            if (e.Text == ".")
            {
                //输入框已经包含"."号，则处理为Handled = true
                if (txtBox.Text.Contains("."))
                    e.Handled = true;
            }
            else if (!regex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
        }

        private void Abort_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The rule depends on the grid's selected row's AbortParamType, not on the TextBox
            // itself; with no selected step the keystroke passes unchecked.
            TextBox txtBox = e.OriginalSource as TextBox;
            tip.PlacementTarget = txtBox;
            tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
            var item = stepEditerGrid.SelectedItem as StepItemModel;
            if (item == null)
                return;
            if (item.AbortParamType == SysStepLimit.type.LimitTime)
            {
                // Time limits accept digits, ":" and "." in any number.
                Regex reg = new Regex(@"^[0-9:.]*$");//参数检查
                if (!reg.IsMatch(e.Text))
                {
                    tip.Content = Resource.inputTimeFormatErr;
                    tip.IsOpen = true;
                    e.Handled = true;
                    return;
                }
            }
            else if (item.AbortParamType == SysStepLimit.type.LimitTemp)
            {
                // Temperature limits allow one "-", at any caret position, in addition to the
                // numeric rule below.
                if (e.Text == "-")
                {
                    //输入框已经包含"-"号，则处理为Handled = true
                    if (txtBox.Text.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    Regex regex = new Regex(@"^[0-9]+\.{0,1}[0-9]{0,2}$");//参数检查
                    if (e.Text == ".")
                    {
                        //输入框已经包含"."号，则处理为Handled = true
                        if (txtBox.Text.Contains("."))
                        {
                            tip.Content = Resource.pleaseInputNumber;
                            tip.IsOpen = true;
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (!regex.IsMatch(e.Text))
                    {
                        tip.Content = Resource.pleaseInputNumber;
                        tip.IsOpen = true;
                        e.Handled = true;
                        return;
                    }
                }

            }
            else
            {
                // Other limit types get the plain number rule: digits and at most one ".".
                Regex regex = new Regex(@"^[0-9]+\.{0,1}[0-9]{0,2}$");//参数检查
                if (e.Text == ".")
                {
                    //输入框已经包含"."号，则处理为Handled = true
                    if (txtBox.Text.Contains("."))
                    {
                        tip.Content = Resource.pleaseInputNumber;
                        tip.IsOpen = true;
                        e.Handled = true;
                        return;
                    }
                }
                else if (!regex.IsMatch(e.Text))
                {
                    tip.Content = Resource.pleaseInputNumber;
                    tip.IsOpen = true;
                    e.Handled = true;
                    return;
                }
            }
            // Reached only when the keystroke was accepted, so an earlier warning is hidden.
            tip.IsOpen = false;
        }

        private void NoPoint_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only a typed "." is blocked; other characters, including letters, pass here.
            if (e.Text == ".")
            {
                e.Handled = true;
                return;
            }

        }

        //限制输入小于65535的正整数
        private void PosNum_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox txtBox = e.OriginalSource as TextBox;
            tip.PlacementTarget = txtBox;
            tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
            Regex reg = new Regex(@"^[0-9]*$");//参数检查
            if (!reg.IsMatch(e.Text))
            {
                tip.Content = Resource.pleaseInputUInt;
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            int num = 0;
            // The check uses the text as it will be after the keystroke, with any selection
            // replaced and the keystroke put at the caret. For example, "6553" plus "5" gives 65535,
            // which is rejected.
            if (!int.TryParse(txtBox.Text.Remove(txtBox.SelectionStart, txtBox.SelectionLength).Insert(txtBox.SelectionStart, e.Text), out num))
            {
                tip.Content = Resource.pleaseInputUInt;
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            // Accepts 1 to 65534: empty text plus "0" parses to 0 and shows pleaseInputUInt, while
            // 65535 or more shows the CanNotLargeThan message.
            if (num <= 0 || num >= 65535)
            {
                tip.Content = Resource.pleaseInputUInt;
                if (num >= 65535)
                    tip.Content = Resource.CanNotLargeThan + "65535";
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            tip.IsOpen = false;
        }

        private void StartStep_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox txtBox = e.OriginalSource as TextBox;
            tip.PlacementTarget = txtBox;
            tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
            Regex reg = new Regex(@"^[0-9]*$");//参数检查
            if (!reg.IsMatch(e.Text))
            {
                tip.Content = Resource.pleaseInputUInt;
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            // The step comes from the TextBox's DataContext, unlike Abort_PreviewTextInput, which
            // uses the grid's selected item.
            var item = txtBox.DataContext as StepItemModel;
            int num = 0;
            if (!int.TryParse(txtBox.Text.Remove(txtBox.SelectionStart, txtBox.SelectionLength).Insert(txtBox.SelectionStart, e.Text), out num))
            {
                tip.Content = Resource.pleaseInputUInt;
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            // A start step must lie before this step: with Index 5, typing "5" into an empty box
            // gives 5 and is refused, while 1 to 4 pass; a result of 0 also gets the
            // CanNotLargeThan message.
            if (num <= 0 || num >= item.Index)
            {
                tip.Content = Resource.CanNotLargeThan + item.Index;
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            tip.IsOpen = false;
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            tip.IsOpen = false;
        }

        /// <summary>
        /// 单元格编辑结束: 值写回后刷新该工步的显示并记下撤销状态
        /// </summary>
        private void stepEditerGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (this.DataContext is WinStepEditerViewModel vm)
            {
                // BeginInvoke queues the command behind the current event, so it runs after the
                // grid has committed the cell rather than before the new value is written back.
                Dispatcher.BeginInvoke(new Action(() => vm.CellEditEndingCmd.Execute(null)));
            }
        }

        private void stepEditerGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void stepEditerGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = this.DataContext as WinStepEditerViewModel;
            // Only in the StartEnd view is each step's IsSelected flag kept equal to the grid's
            // multi-selection; in other views the flags are left untouched.
            if (vm != null && vm.StepListShowType == WpfCommon.StepViewType.StartEnd)
            {
                var other = this.stepEditerGrid.SelectedItems;
                foreach (var item in this.stepEditerGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<StepItemModel>)
                {
                    // Contains scans the selected list for each row, so the work grows with rows
                    // times selected rows.
                    if (other.Contains(item))
                        item.IsSelected = true;
                    else
                        item.IsSelected = false;
                }
            }

        }
    }
}
