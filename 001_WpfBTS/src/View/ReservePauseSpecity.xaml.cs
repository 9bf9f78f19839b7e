/*
 * Implements a popup that either sets or cancels a reserved pause on a cycle or step, chosen by
 * the constructor flag. The flag sets the title, whether the timeout row shows, and IsEdit. On
 * Loaded it fills both combo boxes, from ListValue pairs in cancel mode or with only
 * Resource.current otherwise. The window binds to itself and raises PropertyChanged for each
 * property. OK checks the cycle and step text before setting DialogResult, after which callers
 * read ReserveValue and TimeOut. ListValue must be assigned before the window loads to be shown.
 */
using BTS;
using Common;
using static Common.ReservePause;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WpfControl.Global;
using WpfControl.Utils;

namespace WpfBTS.View
{
    /// <summary>
    /// ReservePauseSpecity.xaml 的交互逻辑
    /// </summary>
    public partial class ReservePauseSpecity : WpfControl.Controls.WindowPopup, INotifyPropertyChanged
    {
        public string Value { get { return _value; } set { if (string.Equals(_value, value)) { return; } _value = value; RaisePropertyChanged(PropertyChangedArgsCache.Value); } }
        private string _value;
        public List<string> ListCycleID { get { return _listCycleID; } set { if (object.Equals(ListCycleID, value)) { return; } _listCycleID = value; RaisePropertyChanged(PropertyChangedArgsCache.ListCycleID); } }
        private List<string> _listCycleID;
        /// <summary>
        /// ReserveValue is computed from CycleText and StepText, so a change here also raises
        /// ReserveValue to refresh anything bound to it.
        /// </summary>
        public string CycleText { get { return _cycleText; } set { if (string.Equals(_cycleText, value)) { return; } _cycleText = value; RaisePropertyChanged(PropertyChangedArgsCache.ReserveValue); RaisePropertyChanged(PropertyChangedArgsCache.CycleText); } }
        private string _cycleText;
        public List<string> ListStepID { get { return _listStepID; } set { if (object.Equals(ListStepID, value)) { return; } _listStepID = value; RaisePropertyChanged(PropertyChangedArgsCache.ListStepID); } }
        private List<string> _listStepID;
        public string StepText { get { return _stepText; } set { if (string.Equals(_stepText, value)) { return; } _stepText = value; RaisePropertyChanged(PropertyChangedArgsCache.ReserveValue); RaisePropertyChanged(PropertyChangedArgsCache.StepText); } }
        private string _stepText;
        public DevType.type DevTypee { get { return _devType; } set { if (_devType == value) { return; } _devType = value; RaisePropertyChanged(PropertyChangedArgsCache.DevTypee); } }
        private DevType.type _devType;
        public bool IsEdit { get { return _isEdit; } set { if (_isEdit == value) { return; } _isEdit = value; RaisePropertyChanged(PropertyChangedArgsCache.IsEdit); } }
        private bool _isEdit;
        /// <summary>
        /// 超时时间
        /// </summary>
        public string TimeOut
        {
            // Reads the text box directly rather than a bound field, passing the raw text with the
            // seconds unit to SystemUnit.ToBaseValueStr on every read.
            get { return SystemUnit.ToBaseValueStr(txtTimeOut.Text, Unit.UnitIndex.s); }
        }
        public ReservePauseStepOrCycle ReserveValue
        {
            // Builds a new object on each read, so changing the returned object does not change
            // the dialog's text.
            get { return new ReservePauseStepOrCycle() { CycleIDStr = CycleText, StepIDStr = StepText }; }
        }
        public List<ReservePauseStepOrCycle> ListValue { get { return _listValue; } set { if (object.Equals(ListValue, value)) { return; } _listValue = value; RaisePropertyChanged(PropertyChangedArgsCache.ListValue); } }

        /// <summary>
        /// The constructor always overwrites this default with its own argument.
        /// </summary>
        private bool _isCancel = true;

        /// <summary>
        /// In cancel mode, entry i supplies item i of both the cycle combo box and the step combo
        /// box, which keeps the two lists index-aligned.
        /// </summary>
        private List<ReservePauseStepOrCycle> _listValue = new List<ReservePauseStepOrCycle>();     //取消val填写数据

        public event PropertyChangedEventHandler PropertyChanged;

        public ReservePauseSpecity(bool bCancel = false)
        {
            InitializeComponent();
            this.DataContext = this;
            this.Loaded += ReservePauseSpecity_Loaded;
            // _isCancel must be set before SetCtrolProperty runs, because that method reads it to
            // pick the title and layout.
            _isCancel = bCancel;
            IsEdit = !_isCancel;
            SetCtrolProperty();

        }

        private void ReservePauseSpecity_Loaded(object sender, RoutedEventArgs e)
        {

            // Set mode, or cancel mode with an empty list, offers only the current entry, so both
            // boxes start on Resource.current.
            if (!_isCancel || _listValue.Count==0)
            {
                comboBoxCycleID.Items.Add(Resource.current);
                comboBoxCycleID.SelectedIndex = 0;
                comboBoxStepID.Items.Add(Resource.current);
                comboBoxStepID.SelectedIndex = 0;
            }
            else
            {
                if(_listValue.Count>0)
                {
                    foreach (var item in _listValue)
                    {
                        comboBoxCycleID.Items.Add(item.CycleIDStr);
                        comboBoxStepID.Items.Add(item.StepIDStr);
                    }
                    // Selecting index 0 raises the SelectionChanged handlers, which keep the two
                    // boxes on the same index.
                    comboBoxCycleID.SelectedIndex = 0;
                    comboBoxStepID.SelectedIndex = 0;
                }
            }

        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The input is rejected only when both are blank; either field alone may be empty.
                if (string.IsNullOrWhiteSpace(StepText) && string.IsNullOrWhiteSpace(CycleText))
                {
                    MessageBoxEx.Show(Resource.cycleIDStepIDEmpty, Resource.error, null, MessageBoxButton.OK, MessageBoxType.Error);
                    return;
                }
                // The current entry bypasses the numeric checks and is passed on as text.
                if (!string.IsNullOrWhiteSpace(CycleText) && CycleText!=Resource.current)
                {
                    if (!ValueValidate.IsUInt(CycleText))
                    {
                        MessageBoxEx.Show(string.Format(Resource1.inputFormatErr, Resource.cycleID), Resource.error, null, MessageBoxButton.OK, MessageBoxType.Error);
                        return;
                    }
                    // For device types below iTestN, cycle IDs are capped at 65535; UInt32.Parse
                    // runs only after IsUInt accepted the text.
                    if ((int)_devType < (int)DevType.type.iTestN && UInt32.Parse(CycleText) > 65535)
                    {
                        MessageBoxEx.Show(string.Format(Resource1.tooLarge, Resource.cycleID), Resource.error, null, MessageBoxButton.OK, MessageBoxType.Error);
                        return;
                    }
                }
                if (!string.IsNullOrWhiteSpace(StepText) && StepText != Resource.current)
                {
                    if (!ValueValidate.IsUInt(StepText))
                    {
                        MessageBoxEx.Show(string.Format(Resource1.inputFormatErr, Resource.stepID), Resource.error, null, MessageBoxButton.OK, MessageBoxType.Error);
                        return;
                    }

                    // The same device types cap step IDs at 254, so 254 passes and 255 shows the
                    // too-large message.
                    if ((int)_devType < (int)DevType.type.iTestN && UInt32.Parse(StepText) > 254)
                    {
                        MessageBoxEx.Show(string.Format(Resource1.tooLarge, Resource.stepID), Resource.error, null, MessageBoxButton.OK, MessageBoxType.Error);
                        return;
                    }
                }

                // Setting DialogResult to true lets the caller know OK succeeded before it reads
                // ReserveValue and TimeOut.
                this.DialogResult = true;
                this.Close();

            }
            catch (Exception ex)
            {
                // An exception is only logged, leaving the dialog open with DialogResult unset.
                LogFile.LogErr(string.Format("ReservePauseSpecity btnOK_Click {0}", ex.ToString()));
            }
        }

        private void SetCtrolProperty()
        {
            if (_isCancel)
            {
                Title = Resource.CancelReservePause;
                // Cancel mode has no timeout, so the row sizes to its collapsed contents.
                TimeOutRow.Height = GridLength.Auto;
                lblTimeOut.Visibility = Visibility.Collapsed;
                txtTimeOut.Visibility = Visibility.Collapsed;
            }
            else
            {
                Title = Resource.SetReservePause;
                lblTimeOut.Visibility = Visibility.Visible;
                txtTimeOut.Visibility = Visibility.Visible;
            }
        }

        private void comboBoxStepID_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Keeps the paired cycle selection on the same index as the step selection.
                // Setting the other box to its current index raises no further change, so the two
                // handlers stop after one round.
                if (_isCancel && _listValue.Count > 0)
                {
                    comboBoxCycleID.SelectedIndex = comboBoxStepID.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("comboBoxCycleID_SelectedIndexChanged {0}", ex.ToString()));
            }
        }

        private void comboBoxCycleID_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (_isCancel && _listValue.Count > 0)
                {
                    // Mirror of the step handler, so a cycle choice selects its matching step.
                    comboBoxStepID.SelectedIndex = comboBoxCycleID.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("comboBoxCycleID_SelectedIndexChanged {0}", ex.ToString()));
            }


        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the handler first means a subscriber removed between the null check and the
            // call does not cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
