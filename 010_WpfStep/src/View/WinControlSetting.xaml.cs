/*
 * Edits a copy of a control step in a dialog. The constructor clones the given step, or creates a
 * new one when it is null. It fills both combo boxes with the display text of the allowed control
 * types and open/close types, and shows the wait time and temperature in the current culture. OK
 * parses the fields back into the copy and closes with a true result. The caller's original step
 * is never changed; the caller reads the edited copy from ControlStep.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using Common;

namespace WpfStep.View
{
    /// <summary>
    /// 控制工步的参数: 控制类型、时间、温度、开关; 确定后 ControlStep 为编辑结果(其余参数沿用原值)
    /// </summary>
    public partial class WinControlSetting : WpfControl.Controls.WindowPopup
    {
        public WinControlSetting(ControlStep controlStep)
        {
            InitializeComponent();
            // Cloning means a cancelled dialog leaves the caller's step as it was. Fields not
            // shown here keep their old values in the copy.
            ControlStep = controlStep == null ? new ControlStep() : controlStep.Clone();
            cmbCtrlType.ItemsSource = ControlStep.DefaultCtlType.Select(t => ControlStep.Text(t)).ToList();
            cmbCtrlType.SelectedItem = ControlStep.Text(ControlStep.ControlType);
            cmbOpenClose.ItemsSource = ControlStep.DefaultChlStatusType.Select(t => ControlStep.Text(t)).ToList();
            cmbOpenClose.SelectedItem = ControlStep.Text(ControlStep.ModeOpenClose);
            txtWaitTime.Text = ControlStep.WaitTime.ToString(CultureInfo.CurrentCulture);
            txtTemp.Text = ControlStep.TempCtrlF.ToString(CultureInfo.CurrentCulture);
            // Read-only state is applied on Loaded, so setting IsReadOnly after construction but
            // before showing still disables OK.
            Loaded += (s, e) => btnOk.IsEnabled = !IsReadOnly;
        }

        public bool IsReadOnly { get; set; }

        public ControlStep ControlStep { get; private set; }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            double waitTime;
            float temp;
            // A failed parse leaves the out value at 0, so an empty or unreadable field is saved
            // as a wait time or temperature of 0.
            double.TryParse(txtWaitTime.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out waitTime);
            float.TryParse(txtTemp.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out temp);
            // Combo items are display strings and are mapped back to enum values through the text
            // conversions. With nothing selected, the copied value stays.
            if (cmbCtrlType.SelectedItem != null)
                ControlStep.ControlType = ControlStep.TextToCtrlType(cmbCtrlType.SelectedItem.ToString());
            if (cmbOpenClose.SelectedItem != null)
                ControlStep.ModeOpenClose = ControlStep.TextToModeOpenCloseType(cmbOpenClose.SelectedItem.ToString());
            ControlStep.WaitTime = waitTime;
            ControlStep.TempCtrlF = temp;
            this.DialogResult = true;
        }
    }
}
