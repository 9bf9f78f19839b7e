/*
 * Relays this item control's UI events to outside subscribers through four public events, and
 * filters keystrokes in a numeric text box so that only whole numbers from 1 to 65534 can be
 * typed. The goto handler forwards only when the combo box's DataContext is a StepItemModel9s. The
 * delete handler passes the control's own DataContext as sender, and the other two pass the
 * original sender and event args through. One shared ToolTip, placed right of the edited text box,
 * shows why a keystroke was refused and is closed on the next accepted one.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// UcFlowIfItem9s.xaml 的交互逻辑
    /// </summary>
    public partial class UcFlowIfItem9s : UserControl
    {

        public event EventHandler CbxGotoSelectionChangedEvent;
        public event EventHandler BtnDeleteClickedEvent;
        public event EventHandler CbxCompareParamSelectionChangedEvent;
        public event EventHandler TxtParamValueDoubleClickEvent;

        public UcFlowIfItem9s()
        {
            InitializeComponent();
        }

        private void cbbGoto_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox thisCom = sender as ComboBox;
            if (thisCom == null) return;
            if (thisCom.DataContext is WpfCommon.Models.Step9.StepItemModel9s)
            {
                // Subscribers receive the combo box itself as sender and null as the event args.
                CbxGotoSelectionChangedEvent?.Invoke(thisCom, null);
            }
        }

        /// <summary>
        /// One instance is reused for every validated keystroke, and its PlacementTarget is reset
        /// on each input so it appears beside the text box being typed in.
        /// </summary>
        ToolTip tip = new ToolTip();
        private void PosNum_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            tip.PlacementTarget = textBox; // 绑定提示框到TextBox
            tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right; // 相对TextBox的位置  
            // This test is on the typed fragment alone, so signs, spaces and decimal points are
            // refused before the whole value is parsed.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[0-9]*$");

            if (r.IsMatch(e.Text) == false)
            {
                tip.Content = Common.Resource.Resource.pleaseInputUInt;
                tip.IsOpen = true;
                e.Handled = true;
            }
            else
            {
                int number = 0;
                // The new text is taken as the current text with the selection replaced by the
                // input at the caret. Overflow past int.MaxValue fails the parse and is blocked
                // like a non-number.
                if (false == int.TryParse(textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.Text), out number))
                {
                    tip.Content = Common.Resource.Resource.pleaseInputUInt;
                    tip.IsOpen = true;
                    e.Handled = true;
                    return;
                }
                // Example: text "6553" with the caret at the end plus input "5" gives 65535, which
                // is refused with the CanNotLargeThan text followed by 65535; input "0" into an
                // empty box gives 0 and shows the general message.
                if (number <= 0 || number >= 65535)
                {
                    tip.Content = Common.Resource.Resource.pleaseInputUInt;
                    if (number >= 65535)
                    {
                        tip.Content = Common.Resource.Resource.CanNotLargeThan + "65535";
                    }
                    tip.IsOpen = true;
                    e.Handled = true;
                }
                else
                {
                    tip.IsOpen = false;
                }

            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The bound item is sent as sender rather than the button, so a subscriber can tell
            // which item the delete applies to.
            BtnDeleteClickedEvent?.Invoke(this.DataContext, null);
        }

        private void ComparedParamComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CbxCompareParamSelectionChangedEvent?.Invoke(sender, e);
        }

        private void txbParamValue_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TxtParamValueDoubleClickEvent?.Invoke(sender, e);
        }
    }
}
