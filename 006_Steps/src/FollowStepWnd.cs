/*
 * Lets the user edit one FollowStep in a modal form: which follow type, which signal type, which
 * signals to follow and their limits, cutoff and time limit. The caller sets FolStep, ListDbc,
 * Smbus and EnableEdit before the form loads, because Load reads all of them once. Load fills the
 * combo boxes, copies the stored step into the controls and applies read-only mode, with _bLoading
 * muting the change handlers meanwhile. After Load, changing the follow type or signal type
 * re-runs panel visibility, input rules and tooltips. OK runs CheckParam, then GetFollowData
 * builds a fresh FollowStep, stores it in _folStep and sets DialogResult.OK; Cancel closes and
 * leaves _folStep as it was.
 */
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Steps
{
    public partial class FollowStepWnd : Form
    {
        /// <summary>
        /// True only while FollowStepWnd_Load runs. The four change handlers return early while it
        /// is set, so the selections made by InitComboBoxItem and InitFollowStep trigger no unit
        /// lookups, input-type changes or tooltip changes.
        /// </summary>
        private bool _bLoading = false;
        /// <summary>
        /// When false, RefreshEnable disables the input panels and btnOK_Click closes without
        /// reading the controls, so FolStep stays exactly as the caller passed it.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }
        /// <summary>
        /// Read by InitFollowStep during Load and replaced by a new instance in GetFollowData when
        /// OK succeeds. A caller that never assigns FolStep edits a default FollowStep.
        /// </summary>
        private FollowStep _folStep = new FollowStep();
        public FollowStep FolStep
        {
            get { return _folStep; }
            set { _folStep = value; }
        }
        /// <summary>
        /// Source of the DBC signal names in the three signal combos, and of units, offsets and
        /// factors looked up through Grouping. InitComboBoxItem reads it only once, during Load, so
        /// it must be set before the form is shown.
        /// </summary>
        private List<DBC> _listDbc = new List<DBC>();
        public List<DBC> ListDbc
        {
            get { return _listDbc; }
            set { _listDbc = value; }
        }
        /// <summary>
        /// Supplies the bit registers of Read type, which are appended after the DBC signals in the
        /// signal combos. It is also searched, together with ListDbc, for units and offsets.
        /// </summary>
        private SMBUS _smbus = new SMBUS();
        public SMBUS Smbus
        {
            get { return _smbus; }
            set { _smbus = value; }
        }

        public FollowStepWnd()
        {
            // Must come before RefreshLanguage, which writes into the labels and buttons this call
            // creates.
            InitializeComponent();
            Icon = ProgramImage.Icon;
            RefreshLanguage();
        }

        /// <summary>
        /// Replaces the fixed texts set in InitializeComponent with Resource strings. Each of the
        /// three max and min labels gets Resource.signe appended in parentheses. Unit labels are
        /// left with the texts set in InitializeComponent.
        /// </summary>
        private void RefreshLanguage()
        {
            Text = Resource.FollowSteps;
            labFollowType.Text = Resource.FollowType;
            
            lblSignalType.Text = Resource.SignalType;

            labCurrSignal.Text = Resource.CurrSignal;
            labCurrOutputMax.Text = Resource.MaximumOutput + string.Format("({0})", Resource.signe);
            labCurrOutputMin.Text = Resource.OutputMinimum + string.Format("({0})", Resource.signe);
            labCurrInitValue.Text = Resource.InitialCurrent;

            labVoltSignal.Text = Resource.VoltSignal;
            labVoltOutputMax.Text = Resource.MaximumOutput + string.Format("({0})", Resource.signe);
            labVoltOutputMin.Text = Resource.OutputMinimum + string.Format("({0})", Resource.signe);
            labVoltInitValue.Text = Resource.InitVoltage;

            labPowerSignal.Text = Resource.PowerSignal;
            labPowerOutputMax.Text = Resource.MaximumOutput + string.Format("({0})", Resource.signe);
            labPowerOutputMin.Text = Resource.OutputMinimum + string.Format("({0})", Resource.signe);
            labPowerInitValue.Text = Resource.InitialPower;


            labLimitTime.Text = Resource.TimeCutoff;
            labLimitVolt.Text = Resource.VoltageCutoff;
            labLimitCurr.Text = Resource.CurrentCutoff;
            btnOK.Text = Resource.ok;
            btnCancel.Text = Resource.cancel;

            labCutoff.Text = Resource.Cutoff;
            labCutoffDeviation.Text = Resource.CutoffDeviation;
        }

        #region 载入窗口相关逻辑
        /// <summary>
        /// The order matters. The combo items must exist before InitFollowStep assigns their Text,
        /// and RefreshEnable runs last so it disables controls that are already filled.
        /// </summary>
        private void FollowStepWnd_Load(object sender, EventArgs e)
        {
            // Set first, so the SelectedIndexChanged events raised by SelectedIndex = 0 and the
            // Text assignments below are ignored. As a result, the input types from
            // comboBoxSignalType_SelectedIndexChanged are not applied during Load. The boxes keep
            // the types set in InitializeComponent until the user changes one of the two type
            // combos.
            _bLoading = true;
            InitComboBoxItem();
            InitFollowStep();
            RefreshEnable();
            // Cleared only after every programmatic change, so later user selections run the
            // handlers.
            _bLoading = false;
        }

        /// <summary>
        /// Fills the follow-type and signal-type combos from the FollowStep defaults and selects
        /// the first entry, which InitFollowStep then overwrites. It fills the three signal combos
        /// with one shared list: readable DBC signals first, then readable SMBUS bit registers. Any
        /// exception is logged and ends the fill early, so later combos may stay empty.
        /// </summary>
        private void InitComboBoxItem()
        {
            try
            {
                comboBoxFollowType.Items.Clear();
                foreach (FollowStep.FollowType s in FollowStep.DefaultFollowType)
                {
                    comboBoxFollowType.Items.Add(FollowStep.Text(s));
                }
                // Throws ArgumentOutOfRangeException if DefaultFollowType is empty. The catch
                // below logs it, and the signal-type and signal combos are then never filled.
                comboBoxFollowType.SelectedIndex = 0;

                comboBoxSignalType.Items.Clear();
                foreach (FollowStep.SignalType s in FollowStep.DefaultSignalType)
                {
                    comboBoxSignalType.Items.Add(FollowStep.Text(s));
                }
                comboBoxSignalType.SelectedIndex = 0;


                comboBoxCurrSignal.Items.Clear();
                // DBC signals whose direction is Read or ReadWrite are offered, while SMBUS
                // registers are limited to RwType.Read.
                List<DBC.ReadWrite> listRw = new List<DBC.ReadWrite>();
                listRw.Add(DBC.ReadWrite.Read);
                listRw.Add(DBC.ReadWrite.ReadWrite);
                List<string> list = Grouping.GetAllSignalIfStr(ListDbc, listRw);
                list.AddRange(Grouping.GetAllBitRegisterIfStr(Smbus, new List<SMBUS.RwType>() { SMBUS.RwType.Read }));
                // The same string goes into all three signal combos, so any readable signal can be
                // chosen as the current, voltage or power source.
                foreach (string str in list)
                {
                    comboBoxCurrSignal.Items.Add(str);
                    comboBoxVoltSignal.Items.Add(str);
                    comboBoxPowerSignal.Items.Add(str);
                }
            }
            catch (Exception exc)
            {
                LogFile.LogErr(exc.ToString());
            }
        }

        /// <summary>
        /// Copies the stored step into the controls. Only the controls for the stored follow type
        /// are filled; the others keep their texts from InitializeComponent, which are empty except
        /// for txtCutoff's "0". Max, min and cutoff strings are copied as stored, while initial
        /// values and limits pass through SystemUnit.ToDisplayValue, the reverse of ToBaseValueStr
        /// in GetFollowData. Any exception is logged and skips the remaining steps, including
        /// RefrshPannelControlsDispaly.
        /// </summary>
        private void InitFollowStep()
        {
            try
            {
                // 显示跟随类型
                comboBoxFollowType.Text = FollowStep.Text(_folStep.FolType);
                // Assigning Text on these DropDownList combos selects the item whose text matches.
                // FollowStep.Text must therefore yield the same strings that InitComboBoxItem
                // added.
                comboBoxSignalType.Text = FollowStep.Text(_folStep.SigType);
                string strToolTip = string.Empty;

                // The current and power types show the voltage limit, and the voltage and VoltCurr
                // types show the current limit. This matches the limit panels made visible by
                // RefrshPannelControlsDispaly.
                if (_folStep.FolType == FollowStep.FollowType.CurrFollow)
                {
                    if (null != _folStep.CurrFollow)
                    {
                        comboBoxCurrSignal.Text = _folStep.CurrFollow.SigName;
                        labCurrSignalUnit.Text = _folStep.CurrFollow.SigUnit;
                        txtCurrOutputMax.Text = _folStep.CurrFollow.OutputMax;
                        txtCurrOutputMin.Text = _folStep.CurrFollow.OutputMin;
                        txtCurrInitValue.Text = SystemUnit.ToDisplayValue(_folStep.CurrFollow.InitialValue, Unit.UnitIndex.C_IM_Step).ToString();
                        txtLimitVolt.Text = SystemUnit.ToDisplayValue(_folStep.LimitVolt, Unit.UnitIndex.C_VM_Step).ToString();
                        txtCutoff.Text = _folStep.CurrFollow.Cutoff;
                        txtCutoffDeviation.Text = _folStep.CurrFollow.CutoffDeviation;
                        // Names the followed signal in the cutoff tooltips built below.
                        strToolTip = Resource.CurrSignal;
                    }
                }
                else if (_folStep.FolType == FollowStep.FollowType.PowerFollow)
                {
                    if (null != _folStep.PowerFollow)
                    {
                        comboBoxPowerSignal.Text = _folStep.PowerFollow.SigName;
                        labPowerSignalUnit.Text = _folStep.PowerFollow.SigUnit;
                        txtPowerOutputMax.Text = _folStep.PowerFollow.OutputMax;
                        txtPowerOutputMin.Text = _folStep.PowerFollow.OutputMin;
                        txtPowerInitValue.Text = SystemUnit.ToDisplayValue(_folStep.PowerFollow.InitialValue, Unit.UnitIndex.P_P_Step).ToString();
                        txtLimitVolt.Text = SystemUnit.ToDisplayValue(_folStep.LimitVolt, Unit.UnitIndex.C_VM_Step).ToString();
                        txtCutoff.Text = _folStep.PowerFollow.Cutoff;
                        txtCutoffDeviation.Text = _folStep.PowerFollow.CutoffDeviation;
                        strToolTip = Resource.PowerSignal;

                    }
                }
                else if (_folStep.FolType == FollowStep.FollowType.VoltFollow)
                {
                    if (null != _folStep.VoltFollow)
                    {
                        comboBoxVoltSignal.Text = _folStep.VoltFollow.SigName;
                        labVoltSignalUnit.Text = _folStep.VoltFollow.SigUnit;
                        txtVoltOutputMax.Text = _folStep.VoltFollow.OutputMax;
                        txtVoltOutputMin.Text = _folStep.VoltFollow.OutputMin;
                        txtVoltInitValue.Text = SystemUnit.ToDisplayValue(_folStep.VoltFollow.InitialValue, Unit.UnitIndex.C_VM_Step).ToString();
                        txtLimitCurr.Text = SystemUnit.ToDisplayValue(_folStep.LimitCurr, Unit.UnitIndex.C_IM_Step).ToString();
                        txtCutoff.Text = _folStep.VoltFollow.Cutoff;
                        txtCutoffDeviation.Text = _folStep.VoltFollow.CutoffDeviation;
                        strToolTip = Resource.VoltSignal;
                    }
                }
                else if (_folStep.FolType == FollowStep.FollowType.VoltCurr)
                {
                    // Unlike the single types, this branch has no null checks. If CurrFollow or
                    // VoltFollow is null, the exception goes to the catch, and the time limit,
                    // tooltips and panel visibility are not set.
                    comboBoxCurrSignal.Text = _folStep.CurrFollow.SigName;
                    labCurrSignalUnit.Text = _folStep.CurrFollow.SigUnit;
                    txtCurrOutputMax.Text = _folStep.CurrFollow.OutputMax;
                    txtCurrOutputMin.Text = _folStep.CurrFollow.OutputMin;
                    txtCurrInitValue.Text = SystemUnit.ToDisplayValue(_folStep.CurrFollow.InitialValue, Unit.UnitIndex.C_IM_Step).ToString();

                    comboBoxVoltSignal.Text = _folStep.VoltFollow.SigName;
                    labVoltSignalUnit.Text = _folStep.VoltFollow.SigUnit;
                    txtVoltOutputMax.Text = _folStep.VoltFollow.OutputMax;
                    txtVoltOutputMin.Text = _folStep.VoltFollow.OutputMin;
                    txtVoltInitValue.Text = SystemUnit.ToDisplayValue(_folStep.VoltFollow.InitialValue, Unit.UnitIndex.C_VM_Step).ToString();

                    txtLimitCurr.Text = SystemUnit.ToDisplayValue(_folStep.LimitCurr, Unit.UnitIndex.C_IM_Step).ToString();

                    // For VoltCurr, cutoff and deviation are read from the voltage item. This
                    // matches GetFollowData, which stores them there and leaves the current item's
                    // fields empty.
                    txtCutoff.Text = _folStep.VoltFollow.Cutoff;
                    txtCutoffDeviation.Text = _folStep.VoltFollow.CutoffDeviation;
                    strToolTip = Resource.VoltSignal;
                }

                // The stored value is the text of the millisecond count written by GetFollowData.
                // It is read back as milliseconds and reformatted for display. An empty stored
                // value leaves the box blank.
                if (!string.IsNullOrWhiteSpace(_folStep.LimitTime))
                {
                    // Example: a stored "90000" is read as 90000 ms and shown as 1 minute 30
                    // seconds in the format SetTimeDispaly produces.
                    long timeMs = SystemUnit.GetTimeFromDispaly(_folStep.LimitTime, Unit.UnitIndex.ms);
                    txtLimitTime.Text = SystemUnit.SetTimeDispaly(timeMs, true, true);
                }
                else
                {
                    txtLimitTime.Text = string.Empty;
                }

                // The tooltip reads "<signal label>:<hint>". If no branch above set strToolTip,
                // for example because the follow item was null, the tooltip starts with a bare
                // colon.
                toolTip1.SetToolTip(labCutoff, string.Format("{0}:{1}", strToolTip, Resource.SignalIsFloat));
                toolTip1.SetToolTip(labCutoffDeviation, string.Format("{0}:{1}", strToolTip, Resource.SignalRange));
                // Only AbsoluteValue adds the charge/discharge sign hint to the initial-value
                // labels. The voltage label is skipped for VoltCurr, in line with
                // comboBoxSignalType_SelectedIndexChanged, which keeps that box unsigned.
                if (_folStep.SigType == FollowStep.SignalType.AbsoluteValue)
                {
                    toolTip1.SetToolTip(labCurrInitValue, Resource.PositiveChgNegativeDChg);
                    toolTip1.SetToolTip(labPowerInitValue, Resource.PositiveChgNegativeDChg);
                    if (_folStep.FolType != FollowStep.FollowType.VoltCurr)
                    {
                        toolTip1.SetToolTip(labVoltInitValue, Resource.PositiveChgNegativeDChg);
                    }
                }


                // Reads comboBoxFollowType.Text, so it has to run after that Text was assigned
                // above.
                RefrshPannelControlsDispaly();
            }
            catch (Exception exc)
            {
                LogFile.LogErr(exc.ToString());
            }
        }

        /// <summary>
        /// Read-only mode; it does nothing while editing is enabled. For each top-level child of
        /// flowLayoutPanel, the child itself is disabled as soon as it holds any control that is
        /// not a LabelX, which disables all its descendants in WinForms. Group panels such as
        /// panelFollowCurr hold only sub-panels, so each is disabled whole. A child with no
        /// controls, such as panelTest, is disabled directly.
        /// </summary>
        private void RefreshEnable()
        {
            if (!_enableEdit)
            {
                foreach (Control c in flowLayoutPanel.Controls)
                {
                    if (c.Controls.Count > 0)
                    {
                        foreach (Control cc in c.Controls)
                        {
                            if (!(cc is DevComponents.DotNetBar.LabelX))
                            {
                                c.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        c.Enabled = false;
                    }
                }

                // Both buttons sit on panelFollow, outside flowLayoutPanel, so the loop above
                // never reaches them. They remain usable to close the form.
                btnOK.Enabled = true;
                btnCancel.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Ignored during Load. Otherwise it re-runs the panel visibility and the signal type's
        /// input rules, and points the cutoff tooltips at the signal of the new type, using the
        /// voltage signal for CV.
        /// </summary>
        private void comboBoxFollowType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_bLoading)
            {
                // Visibility comes first, then the signal-type rules are re-run through a direct
                // call. The follow type decides whether the voltage initial value is signed: it
                // stays unsigned for VoltCurr.
                RefrshPannelControlsDispaly();
                comboBoxSignalType_SelectedIndexChanged(sender, e);

                string strToolTip = string.Empty;
                // Converts the displayed text back to the enum, which relies on TextToFollowType
                // reversing FollowStep.Text.
                FollowStep.FollowType type = FollowStep.TextToFollowType(comboBoxFollowType.Text);
                if (type == FollowStep.FollowType.CurrFollow)
                {
                    strToolTip = Resource.CurrSignal;
                }
                else if (type == FollowStep.FollowType.PowerFollow)
                {
                    strToolTip = Resource.PowerSignal;
                }
                else if (type == FollowStep.FollowType.VoltFollow)
                {
                    strToolTip = Resource.VoltSignal;
                }
                else if (type == FollowStep.FollowType.VoltCurr)
                {
                    // VoltCurr uses the voltage signal in the tooltip because its cutoff is stored
                    // on the voltage item.
                    strToolTip = Resource.VoltSignal;
                }
                toolTip1.SetToolTip(labCutoff, string.Format("{0}:{1}", strToolTip, Resource.SignalIsFloat));
                toolTip1.SetToolTip(labCutoffDeviation, string.Format("{0}:{1}", strToolTip, Resource.SignalRange));
            }
        }

        

        /// <summary>
        /// Shows the follow panels and limit panels for the selected type, and sets the unit of
        /// both cutoff fields. Because FlowLayoutPanel skips invisible controls, hidden panels
        /// leave no gap. Example: VoltCurr shows the current and voltage panels, hides power, shows
        /// the current limit, hides the voltage limit and uses the unit "V". CurrFollow shows only
        /// the current panel, shows the voltage limit and uses "A".
        /// </summary>
        private void RefrshPannelControlsDispaly()
        {
            try
            {
                FollowStep.FollowType type = FollowStep.TextToFollowType(comboBoxFollowType.Text);

                // 跟随控件显示
                bool bShowCurr = false;
                bool bShowVolt = false;
                bool bShowPower = false;
                // VoltCurr matches both this test and the voltage test below, so it shows two
                // panels.
                if (type == FollowStep.FollowType.CurrFollow || type == FollowStep.FollowType.VoltCurr)
                {
                    bShowCurr = true;
                }
                if (type == FollowStep.FollowType.PowerFollow)
                {
                    bShowPower = true;
                }
                if (type == FollowStep.FollowType.VoltFollow || type == FollowStep.FollowType.VoltCurr)
                {
                    bShowVolt = true;
                }

                panelFollowCurr.Visible = bShowCurr;
                panelFollowVolt.Visible = bShowVolt;
                panelFollowPower.Visible = bShowPower;


                // 退出条件显示
                bool bShowLimitCurr = false;
                bool bShowLimitVolt = false;
                // CurrFollow and PowerFollow stop on voltage, and VoltFollow and VoltCurr stop on
                // current. A type outside these four hides both limit panels and leaves the cutoff
                // unit empty.
                if (type == FollowStep.FollowType.CurrFollow || type == FollowStep.FollowType.PowerFollow)
                {
                    bShowLimitCurr = false;
                    bShowLimitVolt = true;
                }
                if (type == FollowStep.FollowType.VoltFollow || type == FollowStep.FollowType.VoltCurr)
                {
                    bShowLimitCurr = true;
                    bShowLimitVolt = false;
                }
                panellimitCurr.Visible = bShowLimitCurr;
                panelLimitVolt.Visible = bShowLimitVolt;

                string strUnit = string.Empty;

                // 退出条件和跟随不一样
                if (type == FollowStep.FollowType.CurrFollow)
                {
                    strUnit = "A";
                }
                else if (type == FollowStep.FollowType.PowerFollow)
                {
                    strUnit = "W";
                }
                else if (type == FollowStep.FollowType.VoltFollow)
                {
                    strUnit = "V";
                }
                else if (type == FollowStep.FollowType.VoltCurr)
                {
                    strUnit = "V";
                }

                
                // The cutoff unit follows the signal whose item stores the cutoff. The limit
                // fields have fixed units of their own.
                labCutoffUnit.Text = strUnit;
                labCutoffDeviationUnit.Text = strUnit;
            }
            catch (Exception exc)
            {
                LogFile.LogErr(exc.ToString());
            }
        }

        /// <summary>
        /// AbsoluteValue lets the max, min and initial-value boxes of all three panels take signed
        /// decimals and shows the sign hint on the initial-value labels. Every other signal type
        /// restricts all nine boxes to unsigned integers and clears those hints. Limit, cutoff and
        /// time boxes are not touched here.
        /// </summary>
        private void comboBoxSignalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bLoading)
            {
                return;
            }

            FollowStep.SignalType type = FollowStep.TextToSignalType(comboBoxSignalType.Text);
            // The follow type is needed only for the voltage initial value, whose rule differs for
            // VoltCurr.
            FollowStep.FollowType folNType = FollowStep.TextToFollowType(comboBoxFollowType.Text);
            if (type == FollowStep.SignalType.AbsoluteValue)
            {
                txtCurrOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                txtCurrOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                txtCurrInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;

                txtVoltOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                txtVoltOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                if (folNType == FollowStep.FollowType.VoltCurr)
                {
                    // In VoltCurr the voltage initial value stays unsigned even for AbsoluteValue,
                    // so its sign hint is removed.
                    txtVoltInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                    toolTip1.SetToolTip(labVoltInitValue, string.Empty);
                }
                else
                {
                    txtVoltInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                    toolTip1.SetToolTip(labVoltInitValue, Resource.PositiveChgNegativeDChg);
                }

                txtPowerOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                txtPowerOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                txtPowerInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
                toolTip1.SetToolTip(labCurrInitValue, Resource.PositiveChgNegativeDChg);
                toolTip1.SetToolTip(labPowerInitValue, Resource.PositiveChgNegativeDChg);

            }
            else
            {
                txtCurrOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                txtCurrOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                txtCurrInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;

                txtVoltOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                txtVoltOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                txtVoltInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;

                txtPowerOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                txtPowerOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                txtPowerInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                toolTip1.SetToolTip(labCurrInitValue, string.Empty);
                toolTip1.SetToolTip(labPowerInitValue, string.Empty);
                toolTip1.SetToolTip(labVoltInitValue, string.Empty);

            }
        }

        /// <summary>
        /// One handler serves all three signal combos, and the sender chooses which unit label to
        /// refresh. The unit is found by signal name across ListDbc and Smbus. CheckParam later
        /// validates that label, and GetFollowData saves it as SigUnit. During Load it is skipped,
        /// so the labels show the stored SigUnit rather than a fresh lookup.
        /// </summary>
        private void comboBoxSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bLoading)
            {
                return;
            }

            if (sender == comboBoxCurrSignal)
            {
                labCurrSignalUnit.Text = Grouping.GetUnit(comboBoxCurrSignal.Text, ListDbc, Smbus, new Grouping());
            }
            else if (sender == comboBoxPowerSignal)
            {
                labPowerSignalUnit.Text = Grouping.GetUnit(comboBoxPowerSignal.Text, ListDbc, Smbus, new Grouping());
            }
            else if (sender == comboBoxVoltSignal)
            {
                labVoltSignalUnit.Text = Grouping.GetUnit(comboBoxVoltSignal.Text, ListDbc, Smbus, new Grouping());
            }

            
        }

        /// <summary>
        /// Clicking an empty box fills it with zero in hour-minute-second form, so the user edits a
        /// template rather than typing the format from scratch.
        /// </summary>
        private void txtTimeCutoff_Click(object sender, EventArgs e)
        {
            if(string.IsNullOrWhiteSpace(txtLimitTime.Text))
            {
                txtLimitTime.Text = SystemUnit.ToDisplayValueStr(0, Unit.UnitIndex.eHourMinSecond, 0, true);
            }
        }
        /// <summary>
        /// Parses the box in hour-minute-second form and normalises it on leaving. A result of 0,
        /// which includes the untouched zero template from the click handler, blanks the box. A
        /// blank box means GetFollowData stores no time limit.
        /// </summary>
        private void txtTimeCutoff_Leave(object sender, EventArgs e)
        {
            long timeMs = SystemUnit.GetTimeFromDispaly(txtLimitTime.Text, Unit.UnitIndex.eHourMinSecond);
            if (timeMs == 0)
            {
                txtLimitTime.Text = string.Empty;
            }
            else
            {
                // Example: an entry of one and a half minutes gives 90000 ms and is rewritten in
                // the canonical format SetTimeDispaly produces.
                txtLimitTime.Text = SystemUnit.SetTimeDispaly(timeMs, true, true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only in edit mode are the controls read. In read-only mode the form closes without
            // setting DialogResult.OK.
            if (_enableEdit)
            {
                if (!GetFollowData())
                {
                    // CheckParam has already shown the reason, so the form stays open for
                    // correction.
                    return;
                }
                DialogResult = DialogResult.OK;
            }

            Close();
        }

        /// <summary>
        /// Closes without touching _folStep, so FolStep still returns what the caller passed in.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the units of the current-panel fields and the cutoff fields from the follow type.
        /// The default is "A"; PowerFollow uses "W"; VoltFollow uses "V" and switches the
        /// voltage-limit unit label to "A". VoltCurr and any other type fall through to "A".
        /// </summary>
        private void RefreshParamUnit()
        {
            try
            {
                FollowStep.FollowType type = FollowStep.TextToFollowType(comboBoxFollowType.Text);

                // 退出条件和跟随不一样
                string strUnit = "A";
                labLimitVoltUnit.Text = "V";

                if (type == FollowStep.FollowType.PowerFollow)
                {
                    strUnit = "W";
                }
                else if (type == FollowStep.FollowType.VoltFollow)
                {
                    strUnit = "V";
                    labLimitVoltUnit.Text = "A";
                }

                labCurrOutputMaxUnit.Text = strUnit;
                labCurrOutputMinUnit.Text = strUnit;
                labCutoffUnit.Text = strUnit;
                labCutoffDeviationUnit.Text = strUnit;
                labCurrInitValueUnit.Text = strUnit;
            }
            catch (Exception exc)
            {
                LogFile.LogErr(exc.ToString());
            }
        }

        /// <summary>
        /// Relabels the current panel's initial value and the voltage-limit label by follow type.
        /// VoltFollow renames the voltage limit to the current-cutoff text. VoltCurr matches no
        /// branch, so only the voltage-limit label is reset.
        /// </summary>
        private void RefrshLabInitValue()
        {
            FollowStep.FollowType type = FollowStep.TextToFollowType(comboBoxFollowType.Text);

            labLimitVolt.Text = Resource.VoltageCutoff;
            if (type == FollowStep.FollowType.PowerFollow)
            {
                labCurrInitValue.Text = Resource.InitialPower;
            }
            else if (type == FollowStep.FollowType.CurrFollow)
            {
                labCurrInitValue.Text = Resource.InitialCurrent;
            }
            else if (type == FollowStep.FollowType.VoltFollow)
            {
                labCurrInitValue.Text = Resource.InitVoltage;
                labLimitVolt.Text = Resource.CurrentCutoff;
            }
        }

        /// <summary>
        /// Validates first, then builds a new FollowStep, so items for types other than the
        /// selected one stay at FollowStep's defaults and no earlier values carry over. Only the
        /// controls of the selected type are read. _folStep is replaced only at the end, so a
        /// rejected check leaves it unchanged.
        /// </summary>
        private bool GetFollowData()
        {
            if(!CheckParam())
            {
                return false;
            }

            FollowStep fol = new FollowStep();
            fol.FolType = FollowStep.TextToFollowType(comboBoxFollowType.Text);
            fol.SigType = FollowStep.TextToSignalType(comboBoxSignalType.Text);
            if (fol.FolType == FollowStep.FollowType.CurrFollow)
            {
                fol.CurrFollow = new FollowStep.FollowStepItem();
                fol.CurrFollow.SigName = comboBoxCurrSignal.Text;
                fol.CurrFollow.OutputMax = txtCurrOutputMax.Text;
                fol.CurrFollow.OutputMin = txtCurrOutputMin.Text;
                // Converts back from display units to the stored form that InitFollowStep turned
                // into display text with ToDisplayValue.
                fol.CurrFollow.InitialValue = SystemUnit.ToBaseValueStr(txtCurrInitValue.Text, Unit.UnitIndex.C_IM_Step);
                fol.LimitVolt = SystemUnit.ToBaseValueStr(txtLimitVolt.Text, Unit.UnitIndex.C_VM_Step);
                fol.CurrFollow.SigUnit = labCurrSignalUnit.Text;
                // Called once SigUnit holds the label text; moving it above that assignment would
                // hand it an item without a unit.
                fol.SetUnitIndex(fol.CurrFollow, FollowStep.FollowType.CurrFollow);
                fol.CurrFollow.Cutoff = txtCutoff.Text;
                fol.CurrFollow.CutoffDeviation = txtCutoffDeviation.Text;
            }
            else if (fol.FolType == FollowStep.FollowType.VoltFollow)
            {
                fol.VoltFollow = new FollowStep.FollowStepItem();
                fol.VoltFollow.SigName = comboBoxVoltSignal.Text;
                fol.VoltFollow.OutputMax = txtVoltOutputMax.Text;
                fol.VoltFollow.OutputMin = txtVoltOutputMin.Text;
                fol.VoltFollow.InitialValue = SystemUnit.ToBaseValueStr(txtVoltInitValue.Text, Unit.UnitIndex.C_VM_Step);
                fol.LimitCurr = SystemUnit.ToBaseValueStr(txtLimitCurr.Text, Unit.UnitIndex.C_IM_Step);
                fol.VoltFollow.SigUnit = labVoltSignalUnit.Text;
                fol.SetUnitIndex(fol.VoltFollow, FollowStep.FollowType.VoltFollow);
                fol.VoltFollow.Cutoff = txtCutoff.Text;
                fol.VoltFollow.CutoffDeviation = txtCutoffDeviation.Text;
            }

            else if (fol.FolType == FollowStep.FollowType.PowerFollow)
            {
                fol.PowerFollow = new FollowStep.FollowStepItem();
                fol.PowerFollow.SigName = comboBoxPowerSignal.Text;
                fol.PowerFollow.OutputMax = txtPowerOutputMax.Text;
                fol.PowerFollow.OutputMin = txtPowerOutputMin.Text;
                fol.PowerFollow.InitialValue = SystemUnit.ToBaseValueStr(txtPowerInitValue.Text, Unit.UnitIndex.P_P_Step);
                fol.LimitVolt = SystemUnit.ToBaseValueStr(txtLimitVolt.Text, Unit.UnitIndex.C_VM_Step);
                fol.PowerFollow.SigUnit = labPowerSignalUnit.Text;
                fol.SetUnitIndex(fol.PowerFollow, FollowStep.FollowType.PowerFollow);
                fol.PowerFollow.Cutoff = txtCutoff.Text;
                fol.PowerFollow.CutoffDeviation = txtCutoffDeviation.Text;
            }
            else if (fol.FolType == FollowStep.FollowType.VoltCurr)
            {
                fol.CurrFollow = new FollowStep.FollowStepItem();
                // In VoltCurr the cutoff belongs to the voltage item, so the current item's cutoff
                // fields are stored empty.
                fol.CurrFollow.Cutoff = string.Empty;
                fol.CurrFollow.CutoffDeviation = string.Empty;
                fol.CurrFollow.SigName = comboBoxCurrSignal.Text;
                fol.CurrFollow.OutputMax = txtCurrOutputMax.Text;
                fol.CurrFollow.OutputMin = txtCurrOutputMin.Text;
                fol.CurrFollow.InitialValue = SystemUnit.ToBaseValueStr(txtCurrInitValue.Text, Unit.UnitIndex.C_IM_Step);
                fol.CurrFollow.SigUnit = labCurrSignalUnit.Text;
                // Each item is passed with its own type: CurrFollow for the current item and
                // VoltFollow for the voltage item.
                fol.SetUnitIndex(fol.CurrFollow, FollowStep.FollowType.CurrFollow);

                fol.VoltFollow = new FollowStep.FollowStepItem();
                fol.VoltFollow.SigName = comboBoxVoltSignal.Text;
                fol.VoltFollow.OutputMax = txtVoltOutputMax.Text;
                fol.VoltFollow.OutputMin = txtVoltOutputMin.Text;
                fol.VoltFollow.InitialValue = SystemUnit.ToBaseValueStr(txtVoltInitValue.Text, Unit.UnitIndex.C_VM_Step);
                fol.VoltFollow.SigUnit = labVoltSignalUnit.Text;
                fol.SetUnitIndex(fol.VoltFollow, FollowStep.FollowType.VoltFollow);

                fol.LimitCurr = SystemUnit.ToBaseValueStr(txtLimitCurr.Text, Unit.UnitIndex.C_IM_Step);

                fol.VoltFollow.Cutoff = txtCutoff.Text;
                fol.VoltFollow.CutoffDeviation = txtCutoffDeviation.Text;
            }

            // The time is stored as the text of its millisecond count; for example, 1 minute 30
            // seconds is stored as "90000". A blank box leaves LimitTime at the new FollowStep's
            // default.
            if (!string.IsNullOrWhiteSpace(txtLimitTime.Text))
            {
                fol.LimitTime = SystemUnit.GetTimeFromDispaly(txtLimitTime.Text, Unit.UnitIndex.eHourMinSecond).ToString();
            }

            // This is the only place the dialog's result is committed; FolStep returns this
            // instance after OK.
            _folStep = fol;
            return true;
        }

        /// <summary>
        /// Public check of the visible fields. At the first failure it shows an error box and
        /// returns false. The order is: the current block (CurrFollow, VoltCurr), power, voltage
        /// (VoltFollow, VoltCurr), VoltCurr initial-value pairing, float-signal deviation, cutoff,
        /// then deviation. Any exception is logged and also returns false.
        /// </summary>
        public bool CheckParam()
        {
            try
            {
                FollowStep.FollowType type = FollowStep.TextToFollowType(comboBoxFollowType.Text);
                // The lists built with false are only joined into the error text. The lists built
                // with true are what the lowercased unit labels are compared against, so a match
                // needs lowercase entries there.
                List<string> listCurrUnit = FollowStep.GetUnitStr(FollowStep.FollowType.CurrFollow, false);
                List<string> listPowerUnit = FollowStep.GetUnitStr(FollowStep.FollowType.PowerFollow, false);
                List<string> listVoltUnit = FollowStep.GetUnitStr(FollowStep.FollowType.VoltFollow, false);
                List<string> listCurrUnitValid= FollowStep.GetUnitStr(FollowStep.FollowType.CurrFollow, true);
                List<string> listPowerUnitValid = FollowStep.GetUnitStr(FollowStep.FollowType.PowerFollow, true);
                List<string> listVoltUnitValid = FollowStep.GetUnitStr(FollowStep.FollowType.VoltFollow, true);

                if (type == FollowStep.FollowType.CurrFollow || type == FollowStep.FollowType.VoltCurr)
                {
                    if (string.IsNullOrWhiteSpace(comboBoxCurrSignal.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labCurrSignal.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(labCurrSignalUnit.Text))
                    {
                        MessageBox.Show(string.Format(Resource2.UnitEmptyCannotFollowSignal,labCurrSignal.Text,comboBoxCurrSignal.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if(!listCurrUnitValid.Contains(labCurrSignalUnit.Text.ToLower()) && !labCurrSignalUnit.Text.ToLower().Equals("ua"))
                    {
                        // Reached when the current unit, lowercased, is neither in the valid list
                        // nor "ua". For example, a label of "uA" passes.
                        MessageBox.Show(string.Format(ResourceN.UnableToResolveUnit, FollowStep.Text(FollowStep.FollowType.CurrFollow), string.Join(",", listCurrUnit), labCurrSignal.Text, labCurrSignalUnit.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(txtCurrOutputMax.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labCurrOutputMax.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(txtCurrOutputMin.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labCurrOutputMin.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    // TryParse failure leaves 0, so non-numeric text counts as 0 in the
                    // comparison. Equal values pass. Example: max "5" with min "-5" passes, while
                    // max "-1" with min "2" is rejected.
                    double max = 0;
                    double min = 0;
                    double.TryParse( txtCurrOutputMax.Text, out max);
                    double.TryParse(txtCurrOutputMin.Text, out min);
                    if (max < min)
                    {
                        MessageBox.Show(string.Format(Resource2.largeThan,Resource.MaximumOutput,Resource.OutputMinimum), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                if (type == FollowStep.FollowType.PowerFollow)
                {
                    if (string.IsNullOrWhiteSpace(comboBoxPowerSignal.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labPowerSignal.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(labPowerSignalUnit.Text))
                    {
                        MessageBox.Show(string.Format(Resource2.UnitEmptyCannotFollowSignal, labPowerSignal.Text, comboBoxPowerSignal.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (!listPowerUnitValid.Contains(labPowerSignalUnit.Text.ToLower()))
                    {
                        MessageBox.Show(string.Format(ResourceN.UnableToResolveUnit, FollowStep.Text(FollowStep.FollowType.PowerFollow), string.Join(",", listPowerUnit), labPowerSignal.Text, labPowerSignalUnit.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(txtPowerOutputMax.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labPowerOutputMax.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(txtPowerOutputMin.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labPowerOutputMin.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    // Same max/min rule as the current block.
                    double max = 0;
                    double min = 0;
                    double.TryParse(txtPowerOutputMax.Text, out max);
                    double.TryParse(txtPowerOutputMin.Text, out min);
                    if (max < min)
                    {
                        MessageBox.Show(string.Format(Resource2.largeThan, Resource.MaximumOutput, Resource.OutputMinimum), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                // For VoltCurr both this block and the current block run, so both signals must
                // pass.
                if (type == FollowStep.FollowType.VoltFollow || type == FollowStep.FollowType.VoltCurr)
                {
                    if (string.IsNullOrWhiteSpace(comboBoxVoltSignal.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labVoltSignal.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(labVoltSignalUnit.Text))
                    {
                        MessageBox.Show(string.Format(Resource2.UnitEmptyCannotFollowSignal, labVoltSignal.Text, comboBoxVoltSignal.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if(!listVoltUnitValid.Contains(labVoltSignalUnit.Text.ToLower()))
                    {
                        MessageBox.Show(string.Format(ResourceN.UnableToResolveUnit, FollowStep.Text(FollowStep.FollowType.VoltFollow), string.Join(",", listVoltUnit), labVoltSignal.Text, labVoltSignalUnit.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(txtVoltOutputMax.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labVoltOutputMax.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(txtVoltOutputMin.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labVoltOutputMin.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    double max = 0;
                    double min = 0;
                    double.TryParse(txtVoltOutputMax.Text, out max);
                    double.TryParse(txtVoltOutputMin.Text, out min);
                    if (max < min)
                    {
                        MessageBox.Show(string.Format(Resource2.largeThan, Resource.MaximumOutput, Resource.OutputMinimum), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                if (type == FollowStep.FollowType.VoltCurr)
                {
                    // VoltCurr initial values must be given together or both left blank. Example:
                    // current filled and voltage blank is rejected, naming the voltage label.
                    if (!string.IsNullOrWhiteSpace(txtCurrInitValue.Text) && string.IsNullOrWhiteSpace(txtVoltInitValue.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labVoltInitValue.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else if(string.IsNullOrWhiteSpace(txtCurrInitValue.Text) && !string.IsNullOrWhiteSpace(txtVoltInitValue.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, labCurrInitValue.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                // The signal checked here is the one that carries the cutoff: the voltage signal
                // for VoltCurr.
                string offset = string.Empty;
                string factor = string.Empty;
                string signalName = string.Empty;
                if (type == FollowStep.FollowType.CurrFollow)
                {
                    signalName = comboBoxCurrSignal.Text;
                }
                else if (type == FollowStep.FollowType.PowerFollow)
                {
                    signalName = comboBoxPowerSignal.Text;
                }
                else if (type == FollowStep.FollowType.VoltFollow)
                {
                    signalName = comboBoxVoltSignal.Text;
                }
                else if (type == FollowStep.FollowType.VoltCurr)
                {
                    signalName = comboBoxVoltSignal.Text;// 电压信号
                }

                // Only DBCSignal and BitRegister yield an offset and factor. A null or any other
                // result leaves both strings empty, and the float test below passes.
                object sv = Grouping.GetSignalOrVar(signalName, ListDbc, Smbus, new Grouping());
                if (sv != null)
                {
                    if (sv is DBCSignal)
                    {
                        DBCSignal s = sv as DBCSignal;
                        offset = s.dOffset.ToString();
                        factor = s.dFactor.ToString();
                    }
                    else if (sv is BitRegister)
                    {
                        BitRegister s = sv as BitRegister;
                        offset =s.dOffset.ToString();
                        factor = s.dFactor.ToString();
                    }
                }
                // 公制,偏移因子 设置非整数
                if (offset.Contains(".") || factor.Contains("."))
                {
                    // 截止偏差值必填
                    if (string.IsNullOrWhiteSpace(txtCutoffDeviation.Text))
                    {
                        // Reached when the offset or factor, in its default string form, contains
                        // ".". For example, a factor of 0.1 gives "0.1" and requires a deviation.
                        // Since the check below requires a deviation in every case, this branch
                        // only decides which message appears.
                        MessageBox.Show(string.Format(Resource1.SignalIsFloat, signalName), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                // 截止值
                if (string.IsNullOrWhiteSpace(txtCutoff.Text))
                {
                    // txtCutoff starts as "0" from InitializeComponent, so it is blank only if the
                    // user cleared it or InitFollowStep copied an empty stored value.
                    MessageBox.Show(string.Format(Resource1.empty, labCutoff.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // 偏差值必填
                if (string.IsNullOrWhiteSpace(txtCutoffDeviation.Text))
                {
                    MessageBox.Show(string.Format(Resource1.empty, labCutoffDeviation.Text), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // Every check passed; GetFollowData then reads the controls.
                return true;
            }
            catch (Exception exc)
            {
                LogFile.LogErr(exc.ToString());
                return false;
            }
        }

        
    }
}
