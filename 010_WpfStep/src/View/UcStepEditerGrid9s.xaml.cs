/*
 * Serves as the code-behind of the step-editing DataGrid. It decides which cells of a step row may
 * enter edit mode, filters keystrokes typed into cell text boxes, pushes pending text to its
 * binding on Enter or a background click, and copies the grid selection into each step's
 * IsSelected flag. The input filters share one ToolTip that they place beside the active box to
 * explain a rejected character. Double-clicking a value box starts variable selection. When a cell
 * edit ends, CheckVarAuxID checks aux variable names and keeps the cell in edit on failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfCommon;
using WpfCommon.Models.Step9;
using WpfStep.ViewModel;
using WpfControl.Controls;
using Common;

namespace WpfStep.View
{
    /// <summary>
    /// UcStepEditerGrid9s.xaml 的交互逻辑
    /// </summary>
    public partial class UcStepEditerGrid9s : UserControl
    {
        #region 变量定义

        /// <summary>
        /// 工提示框
        /// </summary>
        private ToolTip tip = new ToolTip();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public UcStepEditerGrid9s()
        {
            InitializeComponent();
        }

        #region 事件处理

        /// <summary>
        /// DataGrid_MouseLeftButtonUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Edit starts on any left-button release except one on the grid's ScrollViewer
            // background. Clicking empty space below the rows therefore does not open an editor on
            // the current cell.
            DataGrid dgr = sender as DataGrid;

            //forbidden edit by clicking background
            if (!(e.OriginalSource is ScrollViewer))
            {
                dgr.BeginEdit();
            }
        }

        /// <summary>
        /// 点击Datagrid背景
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stepEditerGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //点击Datagrid背景
            if (e.OriginalSource is ScrollViewer)
            {
                //失去TextBox焦点后, 值更新
                if (Keyboard.FocusedElement != null
                    && Keyboard.FocusedElement is TextBox)
                {
                    ((Keyboard.FocusedElement as TextBox).GetBindingExpression(TextBox.TextProperty))?.UpdateSource();
                }
                // 去除编辑框的焦点
                Keyboard.ClearFocus();
            }
        }

        /// <summary>
        /// BeginningEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_BeginningEdit(object sender, System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            // Rows whose DataContext is not a StepItemModel9s skip every lock below and stay
            // editable.
            StepItemModel9s model = e.Row.DataContext as StepItemModel9s;
            if (model == null)
            {
                return;
            }

            // Columns are told apart by comparing header text with localized resource strings. If
            // a header's text stops matching its resource, that column loses the edit locks below.
            string header = e.Column.Header.ToString();

            // The step type of an Else row or an IF row cannot be changed here.
            if (header == Common.Resource.Resource.stepType)
            {
                // 当前模块是ELSE模块 || 当前模块是IF模块
                if (model.StepType == StepType.type.FlowContrl_Else
                    || model.IsIfItem)
                {
                    // Cancelling blocks only this cell; the other cells of the same row are judged
                    // by their own branches.
                    e.Cancel = true;
                }
            }
            else if (header == Common.Resource.Resource.stepValue)
            {
                // 当前模块是ELSE模块 || 当前模块是GOTO模块
                //          || 当前模块是Loop模块
                if (model.StepType == StepType.type.FlowContrl_Else
                    || model.StepType == StepType.type.Goto
                    || model.StepType == StepType.type.Loop)
                {
                    // Else, Goto and Loop rows have no editable step value cell.
                    e.Cancel = true;
                }
            }
            else if (header == Common.Resource.Resource.abortParam)
            {
                // A step without an AbortParamList has nothing to choose from, so its abort cell
                // is locked whatever its type. The type test below may set Cancel again, which has
                // no further effect.
                if (model.AbortParamList == null)
                {
                    e.Cancel = true;
                }

                // 当前模块是ELSE模块 || 当前模块是Delay模块
                // || 当前模块是等待前置子循环完 || 当前模块是结束同名子循环
                // || 当前模块是循环模块 || 当前模块是CAN指令模块
                // || 当前模块是IF模块
                if (model.StepType == StepType.type.FlowContrl_Else
                    || model.StepType == StepType.type.Sleep
                    || model.StepType == StepType.type.CloseTask
                    || model.StepType == StepType.type.CloseTask_Name
                    || model.StepType == StepType.type.Loop
                    || model.StepType == StepType.type.DBC
                    || model.StepType == StepType.type.ChamberCommand
                    || model.IsIfItem)
                {
                    // The abort cell is locked for Else, Sleep, both CloseTask kinds, Loop, DBC,
                    // chamber commands and IF rows.
                    e.Cancel = true;
                }
            }
            else if (header == Common.Resource.Resource.record)
            {
                // 当前模块是ELSE模块||
                //若BUG修改前不可编辑, 修改后不再可编辑
                //当前模块是循环模块 || 当前模块是结束子循环 || 当前模块是结束同名子循环
                //当前模块是子循环完 || 当前模块是IF模块
                //当前模块是CAN指令模块
                if (model.StepType == StepType.type.FlowContrl_Else
                     || model.StepType == StepType.type.Loop
                    || model.StepType == StepType.type.CloseTask
                    || model.StepType == StepType.type.CloseTask_Name || model.StepType == StepType.type.LoopEnd
                    || model.StepType == StepType.type.DBC
                    || model.IsIfItem)
                {
                    // The record cell is locked for Else, Loop, both CloseTask kinds, LoopEnd, DBC
                    // and IF rows.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// PreviewKeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StepEditerGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in a text box writes its text to the binding source at once, so the model gets
            // the value without waiting for the binding's own update trigger.
            if (e.Key == Key.Return)
            {
                // 当前焦点是编辑框
                if (e.OriginalSource is TextBox)
                {
                    // 失去TextBox焦点后, 值更新
                    ((e.OriginalSource as TextBox).GetBindingExpression(TextBox.TextProperty))?.UpdateSource();
                }
            }
            // Ctrl+Z / Ctrl+Y outside a text box step back / forward through the editor's undo records
            else if (Keyboard.Modifiers == ModifierKeys.Control && !(e.OriginalSource is TextBox) && this.DataContext is WinStepEditer9sViewModel vm)
            {
                // The modifier test is an exact match, so Ctrl+Shift combinations never reach the
                // undo manager. OnKey's return decides whether the key is swallowed or passed on
                // to the grid.
                e.Handled = vm.undoManager.OnKey(e.Key);
            }
        }

        /// <summary>
        /// 选中指定序号的步骤
        /// </summary>
        /// <param name="stepIndex"></param>
        public void EditerSelectStep(int stepIndex)
        {
            // The step is looked up by its Index property, not by its position in the list, and
            // the first match wins. The cast requires ItemsSource to be an
            // ObservableCollection<StepItemModel9s>.
            StepItemModel9s stepItem = ((ObservableCollection<StepItemModel9s>)stepEditerGrid.ItemsSource)
                .Where(i => i.Index == stepIndex).FirstOrDefault();
            // An index that matches no step leaves the current selection as it was.
            if (stepItem != null)
            {
                stepEditerGrid.SelectedItem = stepItem;
            }
        }

        /// <summary>
        /// 取消编辑
        /// </summary>
        public void CancelEdit()
        {
            // With no argument the grid cancels at row level, which drops both the cell edit and
            // the row edit in progress.
            stepEditerGrid.CancelEdit();
        }

        /// <summary>
        /// 禁止输入多个点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NoMultiPoint_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // PreviewTextInput sees only the newly typed characters, not the resulting content, so
            // a second decimal point can only be caught by inspecting the existing Text.
            TextBox txb = e.OriginalSource as TextBox;
            // Applied to the new characters alone, this pattern accepts digit runs such as "7" or
            // a pasted "3.25". A lone "." fails it because at least one digit is required, which
            // is why the dot gets its own branch.
            string regexString = @"^[0-9]+\.{0,1}[0-9]{0,2}$";
            if (e.Text == ".")
            {
                // The whole current text is checked, so a dot inside a selection about to be
                // replaced still counts. Typing "." into "1.5" is refused, while typing it into
                // "15" is accepted.
                if (txb.Text.Contains("."))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!Regex.IsMatch(e.Text, regexString))
            {
                // Setting Handled swallows the characters so they never reach the text box.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Abort_PreviewTextInput
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Abort_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The shared tooltip is moved next to this box before any check, so any message opened
            // below appears beside the field being typed in.
            TextBox txb = e.OriginalSource as TextBox;
            tip.PlacementTarget = txb;
            tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;

            // The rules depend on the selected step's abort value type. With no selected step
            // every character passes, and the tooltip keeps whatever state it had.
            StepItemModel9s model = stepEditerGrid.SelectedItem as StepItemModel9s;
            if (model == null)
            {
                return;
            }

            // 切断值类型为时间时
            if (model.AbortParamType == CutoffValueItem.Type.Time)
            {
                // Time values accept digits, colons and dots in any order and number, e.g.
                // "01:30:00.5". Only the character set is checked here, not the layout of the
                // time.
                string regexString = "^[0-9:.]*$";
                // 判断输入字符不存在指定正则表达式所表示的模式
                if (!Regex.IsMatch(e.Text, regexString))
                {
                    tip.Content = Common.Resource.Resource.inputTimeFormatErr;
                    tip.IsOpen = true;
                    e.Handled = true;
                    return;
                }
            }
            else if (model.AbortParamType == CutoffValueItem.Type.VarCurrent)// 步骤值类型为电流变量时
            {
                // Current variables allow one minus sign. The test only asks whether the text
                // already contains one; it does not look at where the caret is.
                if (e.Text == "-")
                {
                    if (txb.Text.Contains("-"))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // 切断值类型为变量时
                    string regexString = @"^[0-9]+\.{0,1}[0-9]{0,2}$";
                    // Apart from the minus sign, the digits-and-single-dot rule of
                    // NoMultiPoint_PreviewTextInput applies, and each rejection also shows the
                    // pleaseInputNumber tip.
                    if (e.Text == ".")
                    {
                        if (txb.Text.Contains("."))
                        {
                            tip.Content = Common.Resource.Resource.pleaseInputNumber;
                            tip.IsOpen = true;
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (!Regex.IsMatch(e.Text, regexString))
                    {
                        tip.Content = Common.Resource.Resource.pleaseInputNumber;
                        tip.IsOpen = true;
                        e.Handled = true;
                        return;
                    }
                }
            }
            else // 其他情况
            {
                // 切断值类型为变量时
                string regexString = @"^[0-9]+\.{0,1}[0-9]{0,2}$";
                // All other abort types use the same digits-and-single-dot rule, without a minus
                // sign.
                if (e.Text == ".")
                {
                    if (txb.Text.Contains("."))
                    {
                        tip.Content = Common.Resource.Resource.pleaseInputNumber;
                        tip.IsOpen = true;
                        e.Handled = true;
                        return;
                    }
                }
                else if (!Regex.IsMatch(e.Text, regexString))
                {
                    tip.Content = Common.Resource.Resource.pleaseInputNumber;
                    tip.IsOpen = true;
                    e.Handled = true;
                    return;
                }
            }

            // This line is reached only when the characters pass, so an earlier warning closes as
            // soon as a valid key is typed.
            tip.IsOpen = false;
        }

        /// <summary>
        /// 禁止输入小数点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NoPoint_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only a typed text that is exactly "." is blocked. Other characters, and a pasted
            // text that merely contains a dot, pass through.
            if (e.Text == ".")
            {
                e.Handled = true;
                return;
            }
        }
        /// <summary>
        /// PosNum_PreviewTextInput
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PosNum_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The tooltip is anchored to the right of the box being typed in.
            TextBox txb = e.OriginalSource as TextBox;
            tip.PlacementTarget = txb;
            tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;

            // 判断输入字符不存在指定正则表达式所表示的模式,是非数字
            string regexString = "^[0-9]*$";
            // The star lets an empty input text match as well; such input then goes on to the
            // range check against the unchanged text.
            if (!Regex.IsMatch(e.Text, regexString))
            {
                tip.Content = Common.Resource.Resource.pleaseInputUInt; // "请输入非负整数";
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }

            // 参数大于65535
            int currValue = 0;
            // The candidate value is the current text with the selection replaced by the new
            // characters at the caret; a result too large for int fails TryParse and gets the same message.
            if (!int.TryParse(txb.Text.Remove(txb.SelectionStart, txb.SelectionLength).Insert(txb.SelectionStart, e.Text), out currValue))
            {
                tip.Content = Common.Resource.Resource.pleaseInputUInt;// "请输入非负整数";
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            else
            {
                // Accepted values are 1 through 65534. Typing "0" into an empty box gives 0 and is
                // refused, and typing "5" after "6553" gives 65535, which shows the
                // CanNotLargeThan message.
                if (currValue <= 0 || currValue >= 65535)
                {
                    tip.Content = Common.Resource.Resource.pleaseInputUInt;//"请输入非负整数";
                    if (currValue >= 65535)
                    {
                        // The upper-bound message replaces the generic one set just above.
                        tip.Content = Common.Resource.Resource.CanNotLargeThan+ "65535";//"不能大于";
                    }
                    tip.IsOpen = true;
                    e.Handled = true;
                    return;
                }
            }

            // The tooltip is hidden once the candidate value is inside the range.
            tip.IsOpen = false;
        }
        /// <summary>
        /// 开始步骤序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartStep_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The tooltip is placed the same way as in the other filters.
            TextBox  txb = e.OriginalSource as TextBox;
            tip.PlacementTarget = txb;
            tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;

            // 判断输入字符不存在指定正则表达式所表示的模式,是非数字
            string regexString = "^[0-9]*$";
            // Only digits are accepted here, so signs and decimal points are refused before any
            // parsing happens.
            if (!Regex.IsMatch(e.Text, regexString))
            {
                tip.Content = Common.Resource.Resource.pleaseInputUInt; //"请输入非负整数";
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }

            // 参数大于当前步骤序号
            StepItemModel9s model = txb.DataContext as StepItemModel9s;
            int currValue = 0;
            // The candidate is built as in PosNum_PreviewTextInput: with "12" in the box and the
            // caret after "1", typing "3" tests 132.
            if (!int.TryParse(txb.Text.Remove(txb.SelectionStart, txb.SelectionLength).Insert(txb.SelectionStart, e.Text), out currValue))
            {
                tip.Content = Common.Resource.Resource.pleaseInputUInt;// "请输入非负整数";
                tip.IsOpen = true;
                e.Handled = true;
                return;
            }
            else
            {
                // The start step must be an earlier step. For a row with Index 10, values 1 to 9
                // pass, while 0 and 10 are refused with a message that quotes 10.
                if (currValue <= 0 || currValue >= model.Index)
                {
                    tip.Content = string.Format("{0}{1}", Common.Resource.Resource.CanNotLargeThan, model.Index);
                    tip.IsOpen = true;
                    e.Handled = true;
                    return;
                }
            }

            tip.IsOpen = false;
        }
        /// <summary>
        /// TextBox_LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving a box closes any warning an input filter left open on it.
            tip.IsOpen = false;
        }

        /// <summary>
        /// 双击编辑时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stepEditerGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// 编辑器的SelectChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stepEditerGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Mirroring runs only in Normal view; in other StepShowType modes the IsSelected flags
            // keep their last values.
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;
            if (vm != null && vm.StepShowType == StepViewType.Normal)
            {
                //更新SelectedList属性, 因为controll中没有IsSelect属性
                System.Collections.IList list = stepEditerGrid.SelectedItems;      
                
                // Every item is rewritten on each selection change, so the flags match
                // SelectedItems exactly, at the cost of one Contains lookup per row.
                foreach (StepItemModel9s item in ((ObservableCollection<StepItemModel9s>)stepEditerGrid.ItemsSource))
                {
                    if ( (list.Contains(item)))
                    
                    {
                        item.IsSelected = true;
                    }
                    else
                    {
                        item.IsSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// txbValue1 MouseDoubleClick， 标识进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbValue1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The box is handed to the view model's static ParamSelectVar with the StepValue1
            // slot. The sibling handlers below differ only in the slot they pass.
            TextBox Textbox = sender as TextBox;
            if (Textbox == null)
            {
                return;
            }
            // vm is used without a null check, so the DataContext must be a
            // WinStepEditer9sViewModel.
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;
            WinStepEditer9sViewModel.ParamSelectVar(Textbox, vm._dicVarTypeItem, WinStepEditer9sViewModel.SetParamVarType.StepValue1, vm.StartType);
        }

        /// <summary>
        /// txbValue2 MouseDoubleClick， 标识进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbValue2_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox Textbox = sender as TextBox;
            if (Textbox == null)
            {
                return;
            }
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;
            // Same flow as for the first value box, targeting the StepValue2 slot.
            WinStepEditer9sViewModel.ParamSelectVar(Textbox, vm._dicVarTypeItem, WinStepEditer9sViewModel.SetParamVarType.StepValue2, vm.StartType);
        }

        /// <summary>
        /// txbValue3 MouseDoubleClick， 标识进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbValue3_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox Textbox = sender as TextBox;
            if (Textbox == null)
            {
                return;
            }
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;
            // Same flow, targeting the StepValue3 slot.
            WinStepEditer9sViewModel.ParamSelectVar(Textbox, vm._dicVarTypeItem, WinStepEditer9sViewModel.SetParamVarType.StepValue3, vm.StartType);
        }

        /// <summary>
        /// txbCutoff MouseDoubleClick， 标识进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbCutoff_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox Textbox = sender as TextBox;
            if (Textbox == null)
            {
                return;
            }
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;
            // Same flow, targeting the CutoffValue slot.
            WinStepEditer9sViewModel.ParamSelectVar(Textbox, vm._dicVarTypeItem, WinStepEditer9sViewModel.SetParamVarType.CutoffValue, vm.StartType);
        }

        /// <summary>
        /// txbIfValue MouseDoubleClick， 标识进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbIfValue_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox Textbox = sender as TextBox;
            if (Textbox == null)
            {
                return;
            }
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;
            // Same flow, targeting the IfValue slot.
            WinStepEditer9sViewModel.ParamSelectVar(Textbox, vm._dicVarTypeItem, WinStepEditer9sViewModel.SetParamVarType.IfValue, vm.StartType);
        }
        /// <summary>
        /// 参数选择变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="type">1:步骤值1，2:步骤值2，3:步骤值3，4:切断值，5:比较值</param>
        private void ParamSelectVar(object sender, int type)
        {
            // The target step is read from the text box's Tag, not its DataContext. A box without
            // a StepItemModel9s in its Tag makes this method do nothing.
            TextBox Textbox = sender as TextBox;
            if (Textbox == null)
            {
                return;
            }
            StepItemModel9s model = Textbox.Tag as StepItemModel9s;
            if (model == null)
            {
                return;
            }
            // vm is dereferenced below without a check, so the DataContext must be a
            // WinStepEditer9sViewModel.
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;

            // 新建变量列表
            WinVarList9s winVarList = new WinVarList9s();
            // The dialog lists every variable kind and uses the view model's variable dictionary
            // and start type.
            winVarList.VarType = Steps.ViewGlobalPrt.Step9VarType.ALL;
            winVarList.DicVarTypeItem = vm._dicVarTypeItem;
            winVarList.StartType = vm.StartType;
            // ShowDialog blocks until the list closes; cancelling leaves both the model and the
            // text box unchanged.
            if (winVarList.ShowDialog() == true)
            {
                VarParam varParam = new VarParam(winVarList.CurrVarItem, 0);
                // AuxID is set on the parameter only when the dialog reports an aux ID greater
                // than zero.
                if (winVarList.CurrAuxID > 0)
                {
                    varParam.AuxID = winVarList.CurrAuxID;
                }

                // One ParamValueBase instance is built and becomes the value of whichever slot is
                // chosen.
                ParamValueBase paramValue = new ParamValueBase();
                paramValue.SetValue(varParam);

                // Type 1 to 3 select the three step values, 4 the abort value and 5 the compared
                // value. Any other number stores nothing, but the text box is still refreshed
                // below.
                switch (type)
                {
                    case 1:
                        // A missing slot holder is created first, so the assignment that follows
                        // never dereferences null.
                        if (model.StepParamValueBase1 == null)
                        {
                            model.StepParamValueBase1 = new StepValueItem();
                        }
                        model.StepParamValueBase1.Value = paramValue;
                        break;
                    case 2:
                        if (model.StepParamValueBase2 == null)
                        {
                            model.StepParamValueBase2 = new StepValueItem();
                        }
                        model.StepParamValueBase2.Value = paramValue;
                        break;
                    case 3:
                        if (model.StepParamValueBase3 == null)
                        {
                            model.StepParamValueBase3 = new StepValueItem();
                        }
                        model.StepParamValueBase3.Value = paramValue;
                        break;
                    case 4:
                        // Abort and compared values are held in CutoffValueItem instead of
                        // StepValueItem.
                        if (model.AbortParamValueBase == null)
                        {
                            model.AbortParamValueBase = new CutoffValueItem();
                        }
                        // 切断值
                        model.AbortParamValueBase.Value = paramValue;
                        break;
                    case 5:
                        if (model.ComparedValueBase == null)
                        {
                            model.ComparedValueBase = new CutoffValueItem();
                        }
                        // 比较值
                        model.ComparedValueBase.Value = paramValue;
                        break;
                    default:
                        break;
                }

                // 绑定源: model.StepParamValueBase1.Value
                Textbox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();

                // 光标位置移动到文本末尾
                Textbox.SelectionStart = Textbox.Text.Length;
            }
        }
        /// <summary>
        /// 当单元格编辑结束时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stepEditerGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {

            // Validation reads the grid's selected step rather than e.Row, so it assumes the row
            // being edited is the selected one.
            StepItemModel9s SelectedStep = stepEditerGrid.SelectedItem as StepItemModel9s;
            if (SelectedStep == null)
            {
                return;
            }

            // The index is remembered so the selection can be restored after cancelling.
            int curIndex = stepEditerGrid.SelectedIndex;

            // IF rows check only their compared value. Other rows check value 1, 2, 3 and then the
            // abort value, stopping at the first failure, so at most one error dialog appears per
            // commit.
            if (SelectedStep.IsIfItem)
            {
                if (SelectedStep.ComparedValueBase != null
                    && !CheckVarAuxID(SelectedStep.ComparedValueBase.Value as ParamValueBase))
                {
                    // Cancelling the end of the edit keeps the cell in edit mode until the name is
                    // corrected or the edit is abandoned.
                    e.Cancel = true;
                    // The editor is found by name in the editing element's logical tree. If the
                    // template has no box with that name, focus is not moved.
                    TextBox txb = WpfControl.Utils.ElementTreeUtil.FindLogicalChild<TextBox>(e.EditingElement, "txbCutoff");
                    if (txb != null)
                    {
                        txb.Focus();
                        // The caret goes to the end so the user can keep typing on the rejected
                        // name.
                        txb.SelectionStart = txb.Text.Length;
                    }
                    return;
                }
            }
            else
            {
                if (SelectedStep.StepParamValueBase1 != null
                    && !CheckVarAuxID(SelectedStep.StepParamValueBase1.Value as ParamValueBase))
                {
                    e.Cancel = true;
                    // Reassigning the remembered index keeps the failing step selected.
                    stepEditerGrid.SelectedIndex = curIndex;
                    TextBox txb = WpfControl.Utils.ElementTreeUtil.FindLogicalChild<TextBox>(e.EditingElement, "txbValue1");
                    if (txb != null)
                    {
                        txb.Focus();
                        txb.SelectionStart = txb.Text.Length;
                    }
                    return;
                }
                else if (SelectedStep.StepParamValueBase2 != null
                    && !CheckVarAuxID(SelectedStep.StepParamValueBase2.Value as ParamValueBase))
                {
                    e.Cancel = true;
                    TextBox txb = WpfControl.Utils.ElementTreeUtil.FindLogicalChild<TextBox>(e.EditingElement, "txbValue2");
                    if (txb != null)
                    {
                        txb.Focus();
                        txb.SelectionStart = txb.Text.Length;
                    }
                    return;
                }
                else if (SelectedStep.StepParamValueBase3 != null
                    && !CheckVarAuxID(SelectedStep.StepParamValueBase3.Value as ParamValueBase))
                {
                    e.Cancel = true;
                    TextBox txb = WpfControl.Utils.ElementTreeUtil.FindLogicalChild<TextBox>(e.EditingElement, "txbValue3");
                    if (txb != null)
                    {
                        txb.Focus();
                        txb.SelectionStart = txb.Text.Length;
                    }
                    return;
                }
                else if (SelectedStep.AbortParamValueBase != null &&
                    !CheckVarAuxID(SelectedStep.AbortParamValueBase.Value as ParamValueBase))
                {
                    e.Cancel = true;
                    TextBox txb = WpfControl.Utils.ElementTreeUtil.FindLogicalChild<TextBox>(e.EditingElement, "txbIfValue");
                    if (txb != null)
                    {
                        txb.Focus();
                        txb.SelectionStart = txb.Text.Length;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 检查变量计数器ID
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool CheckVarAuxID(ParamValueBase param)
        {
            // The result is false only after an error dialog has been shown for a malformed aux
            // variable name. A null parameter, a constant, a non-aux name and any exception all
            // count as valid, the exception after being logged.
            try
            {
                if (param != null)
                {
                    if (param.IsVar)
                    {
                        string varName = param.VarName;
                        // Names shorter than 8 characters cannot carry either prefix and pass
                        // unchanged.
                        if (varName.Length >= 8)
                        {
                            // Both recognised prefixes, "AuxVolt_" and "AuxTemp_", are exactly 8
                            // characters long.
                            string prefix = varName.Substring(0, 8);
                            if (prefix == "AuxVolt_")
                            {
                                // A bare prefix with nothing after it has no number and is
                                // rejected.
                                if (varName.Length < 9)
                                {
                                    WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.auxVoltVarNameErrTopFormat, varName),
                                       Common.Resource.Resource.error);
                                    return false;
                                }

                                // Everything after the prefix must pass ValueValidate.IsNumber:
                                // "AuxVolt_12" yields "12", while "AuxVolt_x" is rejected.
                                string num = varName.ToString().Substring(8);
                                if (prefix != "AuxVolt_" || !ValueValidate.IsNumber(num))
                                {
                                    WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.auxVoltVarNameErrTopFormat, varName),
                                           Common.Resource.Resource.error);
                                    return false;
                                }

                                // The parsed number is written into the parameter as a side
                                // effect, so "AuxVolt_12" leaves AuxID at 12. If uint.Parse
                                // throws, the catch logs it and the method still returns true.
                                param.AuxID = uint.Parse(num);
                            }
                            else if (prefix == "AuxTemp_")
                            {
                                if (varName.Length < 9)
                                {
                                    WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.auxTempVarNameErrTopFormat, varName),
                                           Common.Resource.Resource.error);
                                    return false;
                                }

                                string num = varName.ToString().Substring(8);
                                if (prefix != "AuxTemp_" || !ValueValidate.IsNumber(num))
                                {
                                    WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.auxTempVarNameErrTopFormat, varName),
                                          Common.Resource.Resource.error);
                                    return false;
                                }

                                // The temperature variable gets its aux number the same way, e.g.
                                // "AuxTemp_3" sets AuxID to 3.
                                param.AuxID = uint.Parse(num);
                            }
                        }
                        // Any variable reaching this point, aux or not, is accepted.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only; the caller sees true and lets the edit commit.
                Common.LogFile.LogErr(ex.ToString());
            }
            // Null parameters and values that are not variables also end here as valid.
            return true;
        }

        private void cbbParamType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing happens unless the DataContext is the step editor's view model.
            WinStepEditer9sViewModel vm = this.DataContext as WinStepEditer9sViewModel;
            if (vm == null)
            {
                return;
            }
            ComboBox combob = sender as ComboBox;
            if (combob == null)
            {
                return;
            }

            // The step edited is the view model's SelectedStepItem, not the combo box's own data
            // context.
            StepItemModel9s model = vm.SelectedStepItem;
            // Only the AuxTemp_CVar choice opens the variable list; any other compare type returns
            // with no further action.
            if (model.ComparedParamType.CompareType == CutoffValueItem.Type.AuxTemp_CVar)
            {
                // 新建变量列表
                WinVarList9s winVarList = new WinVarList9s();
                // The dialog is set up the same way as in ParamSelectVar.
                winVarList.VarType = Steps.ViewGlobalPrt.Step9VarType.ALL;
                winVarList.DicVarTypeItem = vm._dicVarTypeItem;
                winVarList.StartType = vm.StartType;
                if (winVarList.ShowDialog() == true)
                {
                    // AuxID is copied from the dialog only when it reports a positive value.
                    VarParam varParam = new VarParam(winVarList.CurrVarItem, 0);
                    if (winVarList.CurrAuxID > 0)
                    {
                        varParam.AuxID = winVarList.CurrAuxID;
                    }

                    ParamValueBase paramValue = new ParamValueBase();
                    paramValue.SetValue(varParam);

                    // The picked variable is matched against the existing cut-off variable types
                    // by ToString text. A match is updated in place and reused; otherwise the new
                    // value is appended.
                    ParamValueBase cutOffVarType = vm.ListCutOffVarType
                                                         .Where(item => item.ToString() == paramValue.ToString())
                                                         .FirstOrDefault();
                    if (cutOffVarType != null)
                    {
                        cutOffVarType.SetValue(varParam);
                        paramValue = cutOffVarType;
                    }
                    else
                    {
                        vm.ListCutOffVarType.Add(paramValue);
                    }

                    // This call comes before the search below, which looks in
                    // model.ComparedParamList for an Auto entry whose value text equals the picked
                    // variable's.
                    vm.RefreshIfComapreParamTypeList();

                    IfCompareType9sModel ifCompareType = model.ComparedParamList
                                                        .Where(item => item.CompareType == CutoffValueItem.Type.Auto
                                                        && item.ParamValue.ToString() == paramValue.ToString())
                                                        .FirstOrDefault();
                    // When no entry matches, the selection stays on AuxTemp_CVar.
                    if (ifCompareType != null)
                    {
                        model.ComparedParamType = ifCompareType;                  
                    }
                }
                else
                {
                    // On cancel the selection falls back to the first compare type in the list,
                    // and First() throws if that list is empty. Marking the event handled stops it
                    // from bubbling further.
                    model.ComparedParamType = model.ComparedParamList.First();
                    e.Handled = true;
                }
            }    
        }
    }
    #endregion
}
