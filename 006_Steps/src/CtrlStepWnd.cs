/*
 * Edits one control step in a modal dialog and hands it back through CtrlStep. On load, the stored
 * step's values are converted to display units and put into the controls, and its frame data is
 * copied into private fields so that sub-dialogs work on copies. Changing the control, vacuum or
 * vacuum-style combo calls RefreshEnable, which shows only the rows that type needs and closes the
 * gaps between them. OK runs GetCtrlData, which checks the inputs and builds a fresh ControlStep.
 * _ctrlStep is replaced only when every check passes, so Cancel or a failed check leaves the
 * caller's step as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Common.ControlStep;
using Common;

namespace Steps
{
    /// <summary>
    /// 控制工步参数
    /// </summary>
    public partial class CtrlStepWnd : Form
    {
        /// <summary>
        /// When false, RefreshEnable disables or locks every input, and the CAN, adapter and
        /// write-function sub-dialogs open in view mode. btnOK_Click then never sets
        /// DialogResult.OK.
        /// </summary>
        public bool EnableEdit{
            get{return _enableEdit;}
            set{_enableEdit = value;} 
        }

        /// <summary>
        /// Supplies the unit conversions used for display and storage, the list of step types the
        /// system offers, and the CAN and RS485 count limits passed to BinDataWnd.
        /// </summary>
        public SysConfigParam SysConfig{
            get{return _sysConfig;}
            set{_sysConfig = value;}
        }
        /// <summary>
        /// 控制工步（输出参数）
        /// </summary>
        public ControlStep CtrlStep
        {
            // Read before Load to fill the form. It is replaced by a new object only when
            // GetCtrlData succeeds, so a caller should read it back only after DialogResult.OK.
            get { return _ctrlStep; }
            set { _ctrlStep = value; }
        }

        /// <summary>
        /// Supplies the adapter's write functions for the function grid. When it is null or
        /// HaveValue() is false, the two adapter control types are left out of the type list.
        /// </summary>
        public AdapterConfigInfo Adapter
        {
            get { return _adapter; }
            set { _adapter = value; }
        }

        /// <summary>
        /// When true, the type combo is disabled on load and every default control type is listed,
        /// bypassing the system step-type filter.
        /// </summary>
        public bool IsCtrlTypeStep
        {
            get { return _isCtrlType; }
            set { _isCtrlType = value; }
        }

        private bool _enableEdit = true;
        private SysConfigParam _sysConfig = new SysConfigParam();
        private ControlStep _ctrlStep = new ControlStep();
        /// <summary>
        /// Working copies of the step's DBC frames, SMBUS data and adapter control parameters, made
        /// by CloneParam. The sub-dialogs edit these, and GetCtrlData moves them into the new step,
        /// so the stored step is not touched before OK.
        /// </summary>
        private List<DBC> _listDbc = new List<DBC>();
        private SMBUS _smbus = new SMBUS();
        private AdapterCtrlCustomParam _adapterCtrlCustomParam = new AdapterCtrlCustomParam();
        /// <summary>
        /// Copied from the stored step on load and updated only when BinDataWnd returns OK. It is
        /// written back for the BMS, adapter-control and adapter-function types.
        /// </summary>
        private ControlStep.CtrlJumpType ctrlJump;
        private bool _isCtrlType;
        private AdapterConfigInfo _adapter = new AdapterConfigInfo();

        /// <summary>
        /// Parallel lists filled in Load: entry i of _listLabel and entry i of _listValue form one
        /// layout row. RefreshEnable keys visibility on the label entry alone. The two grids sit in
        /// the label list with a null value entry, so adding a row means adding to both lists at
        /// the same index, in display order.
        /// </summary>
        private List<Control> _listLabel = new List<Control>();
        private List<Control> _listValue = new List<Control>();
        /// <summary>
        /// The grid's current editing combo box for the function-name column, kept so its
        /// SelectedIndexChanged handler can be detached in CellEndEdit.
        /// </summary>
        private ComboBox _cellComboBox;

        public CtrlStepWnd()
        {
            // The designer builds the controls first, then the designer captions are overwritten
            // with localized resource strings.
            InitializeComponent();

            this.Icon = ProgramImage.Icon;
            RefreshLanguage();
        }

        private void RefreshLanguage()
        {
            // The window title reuses the control-type string. The value, open-time and close-time
            // labels set here are overwritten again by RefreshEnable, with units appended.
            this.Text = Common.Resource.Resource.ctrlType;
            lblCtrlType.Text = Common.Resource.Resource.ctrlType;
            lblVacuumType.Text = Common.Resource.Resource.vacuumType;
            lblVacuumStyle.Text = Common.Resource.Resource.vacuumStyle;
            lblValue.Text = Common.Resource.Resource.waitDelayTime;
            lblOpenTime.Text = Common.Resource.Resource.SolenoidValveOpenTime;
            lblCloseTime.Text = Common.Resource.Resource.SolenoidValveCloseTime;
            lblChlStatus.Text = Common.Resource.Resource.status;
            lblPolarStatus.Text = Common.Resource.Resource.status;
            lblWhetherUsing.Text = Common.Resource.Resource.whetherUsing;
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
            labCanData.Text = Common.Resource.Resource.data;

            lblOcvTestMode.Text = Common.Resource.Resource.testMode;

            colType.HeaderText = Common.Resource.Resource.type;
            colValue.HeaderText = Common.Resource.Resource.value;
            colDbcData.HeaderText = Common.Resource.Resource.CanDataFrame;

            colFunName.HeaderText = Common.Resource.Resource.FunName;
            colAdapterWriteFunValue.HeaderText = Common.Resource.Resource.value;
        }

        private void CtrlStepWnd_Load(object sender, EventArgs e)
        {
            // The lock goes on before the combo is filled, so the user cannot switch the type even
            // though the list may hold several entries.
            if (this.IsCtrlTypeStep)
            {
                comboBoxCtrlType.Enabled = false;
            }
            // The channel-status row takes the vacuum-type row's position. Only X matters in the
            // end, because RefreshEnable recomputes every visible row's Y.
            comboBoxChlStatus.Location = comboBoxVacuumType.Location;
            lblChlStatus.Location = lblVacuumType.Location;
            // The order of these Add pairs is the top-to-bottom display order RefreshEnable uses
            // when it packs the visible rows.
            _listLabel.Add(lblChlStatus);
            _listValue.Add(comboBoxChlStatus);

            _listLabel.Add(lblPolarStatus);
            _listValue.Add(comboBoxPolar);

            _listLabel.Add(lblWhetherUsing);
            _listValue.Add(comboBoxWhetherUsing);

            _listLabel.Add(lblVacuumType);
            _listValue.Add(comboBoxVacuumType);

            _listLabel.Add(lblVacuumStyle);
            _listValue.Add(comboBoxVacuumStyle);

            _listLabel.Add(lblOcvTestMode);
            _listValue.Add(panelOcvTestMode);

            _listLabel.Add(lblValue);
            _listValue.Add(txtValue);

            _listLabel.Add(lblOpenTime);
            _listValue.Add(txtOpenTime);

            _listLabel.Add(lblCloseTime);
            _listValue.Add(txtCloseTime);

            _listLabel.Add(labCanData);
            _listValue.Add(dataGridViewCanData);

            // The grids have no separate value control. Their null value entries are skipped by
            // the null checks in RefreshEnable.
            _listLabel.Add(dataGridViewEnvironment);
            _listValue.Add(null);

            _listLabel.Add(dataGridViewAdapterWriteFun);
            _listValue.Add(null);

            // The combo is still empty here, so TextToCtrlType gets an empty text and the layout
            // falls to the final branch. The SelectedIndex assignments below raise
            // SelectedIndexChanged and lay it out again.
            RefreshEnable();
            foreach (CtrlType type in ControlStep.DefaultCtlType)
            {
                // Control types map onto the step-type numbering by offset. A CtrlType with value
                // 3 becomes step type 3 - 1 + 200 = 202, which is then looked up in the system's
                // configured list.
                StepType.type sType = (StepType.type)((int)type - 1 + 200);
                // A type is offered when any of these holds: the dialog is in control-type mode,
                // the system list lacks the mapped step type, there is no stored step, or it is
                // the stored step's own type. The last case keeps an existing step's type in the
                // list.
                if (IsCtrlTypeStep || !_sysConfig.sysSet.ListStepType.Contains(sType) || _ctrlStep == null || _ctrlStep.ControlType == type)
                {
                    // Both adapter types need an adapter with data, so they are skipped otherwise,
                    // even when the rules above would admit them.
                    if ((type == CtrlType.AdapterCtrlStep && (_adapter == null || !_adapter.HaveValue()))
                        || (type == CtrlType.AdapterCtrlFunStep && (_adapter == null || !_adapter.HaveValue())))
                    {
                        continue;
                    }
                    comboBoxCtrlType.Items.Add(ControlStep.Text(type));
                }
            }
            // Selecting index 0 raises SelectedIndexChanged, which runs RefreshEnable with the
            // first listed type before the stored type is applied.
            comboBoxCtrlType.SelectedIndex = 0;
            foreach (VacuumStyle style in ControlStep.DefaultVacuumStype)
            {
                comboBoxVacuumStyle.Items.Add(ControlStep.Text(style));
            }
            comboBoxVacuumStyle.SelectedIndex = 0;
            foreach (VacuumType type in ControlStep.DefaultVacuumType)
            {
                comboBoxVacuumType.Items.Add(ControlStep.Text(type));
            }
            comboBoxVacuumType.SelectedIndex = 0;
            foreach (ControlStep.PolarStatusType type in ControlStep.DefaultPolarStatusType)
            {
                comboBoxPolar.Items.Add(ControlStep.Text(type));
            }
            comboBoxPolar.SelectedIndex = 0;

            foreach (ControlStep.ThickActionType action in ControlStep.DefaultThicknessAction)
            {
                comboBoxWhetherUsing.Items.Add(ControlStep.Text(action));
            }
            comboBoxWhetherUsing.SelectedIndex = 0;

            // The value rows are later read and written by fixed index as Temp, Flow, Press,
            // AirPress and Bar. The labels here are built from (EnvironmentParam.Type)i, so the
            // two orders have to agree. Each label carries its unit in parentheses.
            dataGridViewEnvironment.RowCount = 5;
            for (int i = 0; i < 5; ++i)
            {
                dataGridViewEnvironment.Rows[i].Cells[colType.Index].Value = EnvironmentParam.Text((EnvironmentParam.Type)i) + "(" + Unit.GetUnit(_sysConfig.SysUnit.GetUnitIndex(EnvironmentParam.GetUnit((EnvironmentParam.Type)i))) + ")";
            }

            // Mono: the grid edits its first cell on enter, and refilling the column under an
            // open editor with no selection throws; the current cell is left before refilling.
            dataGridViewAdapterWriteFun.CurrentCell = null;
            // The leading empty item lets a row's function be cleared back to blank.
            // GetListAdapterCtrlFunItem skips blank rows, and the value handler locks and clears
            // them.
            colFunName.Items.Clear();
            colFunName.Items.Add("");
            if (_adapter != null)
            {
                foreach (WriteFunItems function in _adapter.WriteFuns.ListWriteFunItem)
                {
                    colFunName.Items.Add(function.FunName);
                }
            }

            // Applying the stored type selects it and re-runs RefreshEnable for that type. Only
            // the fields that type uses are loaded below; the others keep their defaults.
            comboBoxCtrlType.Text = ControlStep.Text(_ctrlStep.ControlType);
            if (_ctrlStep.ControlType == CtrlType.Delay)
            {
                // Stored times are in base units, and ToDisplayTime converts them to the unit
                // shown in the label that RefreshEnable builds.
                txtValue.Text = _sysConfig.SysUnit.ToDisplayTime(_ctrlStep.WaitTime).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.VacuumCtrl || _ctrlStep.ControlType == CtrlType.AdapterZKZ)
            {
                // The style and the open and close times are loaded only when the stored vacuum
                // type is not none and the stored style is not none. This mirrors the nesting
                // GetCtrlData uses to save them.
                comboBoxVacuumType.Text = ControlStep.Text(_ctrlStep.VacuumTypee);
                if (_ctrlStep.VacuumTypee != VacuumType.none)
                {
                    comboBoxVacuumStyle.Text = ControlStep.Text(_ctrlStep.VacuumStylee);
                    if (_ctrlStep.VacuumStylee != VacuumStyle.none)
                    {
                        txtOpenTime.Text = _sysConfig.SysUnit.ToDisplayTime(_ctrlStep.OpenTime).ToString();
                        txtCloseTime.Text = _sysConfig.SysUnit.ToDisplayTime(_ctrlStep.CloseTime).ToString();
                    }
                }

                // The vacuum value is loaded regardless of vacuum type, because GetCtrlData always
                // saves it for this branch.
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue((double)_ctrlStep.VacuumValueF, Unit.type.Pa).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.ModeOpenClose || _ctrlStep.ControlType == CtrlType.AdapterKG)
            {
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue((double)_ctrlStep.VacuumValueF, Unit.type.Pa).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.PressCharge || _ctrlStep.ControlType == CtrlType.AdapterYLFB)
            {
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue(_ctrlStep.PressChangeF, Unit.type.pressChangeKpa).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.Temp || _ctrlStep.ControlType == CtrlType.AdapterWDKZ)
            {
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue((double)_ctrlStep.TempCtrlF, Unit.type.Temp).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.PressTempCycle || _ctrlStep.ControlType == CtrlType.AdapterYLFB_WD)
            {
                // For this type the open-time box holds the temperature set point. RefreshEnable
                // relabels it with the temperature unit.
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue(_ctrlStep.PressChangeF, Unit.type.pressChangeKpa).ToString();
                txtOpenTime.Text = _sysConfig.SysUnit.ToDisplayValue((double)_ctrlStep.TempCtrlF, Unit.type.Temp).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.Humidity || _ctrlStep.ControlType == CtrlType.AdapterSD)
            {
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue(_ctrlStep.HumidityValueF, Unit.type.Percent).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.yqnr)
            {
                comboBoxChlStatus.Text = ControlStep.Text(_ctrlStep.ModeOpenClose);
            }
            else if (_ctrlStep.ControlType == CtrlType.Polar)
            {
                comboBoxPolar.Text = ControlStep.Text(_ctrlStep.PolarStatusTypee);
            }
            else if (_ctrlStep.ControlType == CtrlType.ChangeMode)
            {
                comboBoxChlStatus.Text = ControlStep.Text(_ctrlStep.ModeOpenClose);
            }
            else if (_ctrlStep.ControlType == CtrlType.GasFlow)
            {
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue(_ctrlStep.Flow, Unit.type.Flow).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.GasVoc)
            {
                txtValue.Text = _sysConfig.SysUnit.ToDisplayValue(_ctrlStep.Voc, Unit.type.Voc).ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.OCV)
            {
                // The count is shown as a raw integer, with no unit conversion.
                txtValue.Text = _ctrlStep.OcvMaxTestCount.ToString();

                // Bit 0 of OcvTestMode selects OCV1 and bit 1 selects OCV2. A mode of 3 checks
                // both boxes, and a mode of 2 checks only OCV2.
                cbOcv1.Checked = (_ctrlStep.OcvTestMode & 0x1) > 0;
                cbOcv2.Checked = (_ctrlStep.OcvTestMode & 0x2) > 0;
            }
            else if (_ctrlStep.ControlType == CtrlType.VacuumN2TriggerTest)
            {
                txtValue.Text = _ctrlStep.VacuumN2TriggerValue.ToString();
            }
            else if (_ctrlStep.ControlType == CtrlType.Environment)
            {
                dataGridViewEnvironment.Rows[0].Cells[colValue.Index].Value = _sysConfig.SysUnit.ToDisplayValueStr(_ctrlStep.Environment.Temp, EnvironmentParam.GetUnit(EnvironmentParam.Type.Temp));
                dataGridViewEnvironment.Rows[1].Cells[colValue.Index].Value = _sysConfig.SysUnit.ToDisplayValueStr(_ctrlStep.Environment.Flow, EnvironmentParam.GetUnit(EnvironmentParam.Type.Flow));
                dataGridViewEnvironment.Rows[2].Cells[colValue.Index].Value = _sysConfig.SysUnit.ToDisplayValueStr(_ctrlStep.Environment.Press, EnvironmentParam.GetUnit(EnvironmentParam.Type.Press));
                dataGridViewEnvironment.Rows[3].Cells[colValue.Index].Value = _sysConfig.SysUnit.ToDisplayValueStr(_ctrlStep.Environment.AirPress, EnvironmentParam.GetUnit(EnvironmentParam.Type.AirPress));
                dataGridViewEnvironment.Rows[4].Cells[colValue.Index].Value = _sysConfig.SysUnit.ToDisplayValueStr(_ctrlStep.Environment.Bar, EnvironmentParam.GetUnit(EnvironmentParam.Type.Bar));
            }
            else if (_ctrlStep.ControlType == CtrlType.AdapterCtrlFunStep)
            {
                // One grid row is added per stored function item, showing the function name and
                // its values as returned by GetSetValueStr.
                if (_ctrlStep != null && _ctrlStep.AdapterCtrlFun != null)
                {
                    foreach (var item in _ctrlStep.AdapterCtrlFun.ListCtrlFunItem)
                    {
                        dataGridViewAdapterWriteFun.Rows.Add();
                        // The grid allows user-added rows, so its last row is the empty new-row
                        // entry. The row just added therefore sits at RowCount - 2. With 3 rows
                        // after the add, the filled row is index 1.
                        DataGridViewRow row = dataGridViewAdapterWriteFun.Rows[dataGridViewAdapterWriteFun.RowCount - 2];
                        row.Cells[colFunName.Index].Value = item.WriteFun.FunName;
                        // A function that takes no data gets a grey, locked value cell. Otherwise
                        // the cell follows _enableEdit.
                        if (item.WriteFun.GetWriteDataCount() <= 0)
                        {
                            row.Cells[colAdapterWriteFunValue.Index].Style.BackColor = System.Drawing.SystemColors.Control;
                            row.Cells[colAdapterWriteFunValue.Index].ReadOnly = true;
                        }
                        else
                        {
                            row.Cells[colAdapterWriteFunValue.Index].Style.BackColor = dataGridViewAdapterWriteFun.DefaultCellStyle.BackColor;
                            row.Cells[colAdapterWriteFunValue.Index].ReadOnly = !_enableEdit;
                        }
                        row.Cells[colAdapterWriteFunValue.Index].Value = item.GetSetValueStr();
                    }
                }
            }

            // Order matters here: CloneParam must run before InitDataGridView, because
            // RefreshCanData builds its summary from the cloned fields.
            ctrlJump = _ctrlStep.CtrlJump;
            CloneParam();
            InitDataGridView();
        }

        //复制参数（避免将编辑前的参数给修改了）
        private void CloneParam()
        {
            try
            {
                // A new list is assigned rather than reusing the old one, so the DBC items edited
                // later are clones and not the stored step's objects.
                _listDbc = new List<DBC>();
                foreach (var item in _ctrlStep.ListBinDbc)
                {
                    _listDbc.Add(item.Clone());
                }
                _smbus = _ctrlStep.BinSmbus.Clone();
                _adapterCtrlCustomParam = _ctrlStep.AdapterCtrlParam.Clone();
            }
            catch (Exception ex)
            {
                // If any copy throws, for example on a null collection, the error is logged and
                // the copies after it are skipped. Those fields keep their earlier values.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitDataGridView()
        {
            try
            {
                // The CAN grid is a one-cell summary field. It gets exactly one row, whose text
                // RefreshCanData sets, and clicking it opens the matching editor.
                this.dataGridViewCanData.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.dataGridViewCanData.RowCount = 0;

                dataGridViewCanData.Rows.Add();
                RefreshCanData();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing closes when validation fails. GetCtrlData has already shown the reason.
            if (GetCtrlData())
            {
                this.Close();
                // In view-only mode the dialog closes without DialogResult.OK, so the caller sees
                // no change.
                if (_enableEdit)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel discards every edit, because the working copies never reach _ctrlStep.
            this.Close();
        }

        /// <summary>
        /// 根据类型刷新可用控件
        /// </summary>
        private void RefreshEnable()
        {
            // Each branch adds only the label, or grid, of each row it needs. The loop below shows
            // or hides the paired value control from the same list.
            List<Control> listVisible = new List<Control>();//可见的控件列表

            // The type comes from the combo's current text, so this method follows the user's
            // selection and not the stored step.
            CtrlType type = ControlStep.TextToCtrlType(this.comboBoxCtrlType.Text);
            if (type == CtrlType.Delay)
            {
                lblValue.Text = string.Format("{0}({1})：", Common.Resource.Resource.waitDelayTime, _sysConfig.SysUnit.GetUnitStr(Unit.type.Second));
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;

                listVisible.Add(lblValue);
            }
            else if (type == CtrlType.ModeOpenClose || type == CtrlType.AdapterKG)
            {
                lblValue.Text = string.Format("{0}({1})：", Common.Resource.Resource.vacuumValue, _sysConfig.SysUnit.GetUnitStr(Unit.type.Pa));
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;

                listVisible.Add(lblValue);
            }
            else if (type == CtrlType.PressCharge || type == CtrlType.AdapterYLFB)
            {
                lblValue.Text = string.Format("{0}({1})：", Common.Resource.Resource.pressChange, _sysConfig.SysUnit.GetUnitStr(Unit.type.pressChangeKpa));
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;

                listVisible.Add(lblValue);
            }
            else if (type == CtrlType.OCV)
            {
                lblValue.Text = Common.Resource.Resource.maxTestCount;
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
                // OCV sets Max to 65535, the top of the UInt16 that GetCtrlData parses into. Other
                // branches leave Max at its designer value, or at whatever a previous OCV
                // selection set.
                txtValue.Max = 65535;
                listVisible.Add(lblValue);
                listVisible.Add(lblOcvTestMode);
            }
            else if (type == CtrlType.Humidity || type == CtrlType.AdapterSD)
            {
                lblValue.Text = string.Format("{0}(%)：", Common.Resource.Resource.HumidityChange);
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;

                listVisible.Add(lblValue);
            }
            else if (type == CtrlType.Temp || type == CtrlType.AdapterWDKZ)
            {
                lblValue.Text = string.Format("{0}({1})：", Common.Resource.Resource.tempCtrl, _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp));
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;

                listVisible.Add(lblValue);
            }
            else if (type == CtrlType.PressTempCycle || type == CtrlType.AdapterYLFB_WD)
            {
                lblValue.Text = string.Format("{0}({1})：", Common.Resource.Resource.pressChange, _sysConfig.SysUnit.GetUnitStr(Unit.type.pressChangeKpa));
                lblOpenTime.Text = string.Format("{0}({1})：", Common.Resource.Resource.tempCtrl, _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp));
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
                txtOpenTime.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
                listVisible.Add(lblValue);
                listVisible.Add(lblOpenTime);
            }
            else if (type == CtrlType.yqnr)
            {
                // The channel-status list is rebuilt each time this type is chosen and reset to
                // its first item. A value loaded earlier survives only because Load applies it
                // after the type is set.
                listVisible.Add(lblChlStatus);
                comboBoxChlStatus.Items.Clear();
                foreach (ControlStep.ModeOpenCloseType chlStatus in ControlStep.DefaultChlStatusType)
                {
                    comboBoxChlStatus.Items.Add(ControlStep.Text(chlStatus));
                }
                comboBoxChlStatus.SelectedIndex = 0;
            }
            else if (type == CtrlType.ChangeMode)
            {
                listVisible.Add(lblChlStatus);
                // ChangeMode offers only the Open state.
                comboBoxChlStatus.Items.Clear();
                comboBoxChlStatus.Items.Add(ControlStep.Text(ControlStep.ModeOpenCloseType.Open));
                comboBoxChlStatus.SelectedIndex = 0;
            }
            else if (type == CtrlType.Polar)
            {
                listVisible.Add(lblPolarStatus);
            }
            else if (type == CtrlType.AdapterChange)
            {
                listVisible.Add(lblWhetherUsing);
            }
            else if (type == CtrlType.BmsCtrlStep)
            {
                listVisible.Add(labCanData);
            }
            else if (type == CtrlType.AdapterCtrlStep)
            {
                listVisible.Add(labCanData);
            }
            else if (type == CtrlType.AdapterCtrlFunStep)
            {
                listVisible.Add(dataGridViewAdapterWriteFun);
            }
            else if (type == CtrlType.GasFlow)
            {
                lblValue.Text = string.Format("{0}({1})：", Common.Resource.Resource.flow, _sysConfig.SysUnit.GetUnitStr(Unit.type.Flow));
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;

                listVisible.Add(lblValue);
            }
            else if (type == CtrlType.GasVoc)
            {
                lblValue.Text = string.Format("{0}({1})：", "VOC", _sysConfig.SysUnit.GetUnitStr(Unit.type.Voc));
                txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;

                listVisible.Add(lblValue);
            }
            else if(type == CtrlType.VOCBMS)
            {

            }
            else if (type == CtrlType.VacuumN2TriggerTest)
            {
                lblValue.Text = string.Format("{0}", Common.Resource.Resource.VacuumN2TriggerValue);
                listVisible.Add(lblValue);
            }
            else if (type == CtrlType.Environment)
            {
                listVisible.Add(dataGridViewEnvironment);
            }
            else
            {
                // Any type not matched above, including the empty text during the first layout,
                // gets the vacuum layout. The value row is shown in both sub-branches; the style
                // row appears only for a real vacuum type, and the valve times appear only for a
                // real style.
                lblValue.Text = string.Format("{0}({1})：", Common.Resource.Resource.vacuumValue, _sysConfig.SysUnit.GetUnitStr(Unit.type.Pa));
                lblOpenTime.Text = string.Format("{0}({1})：", Common.Resource.Resource.SolenoidValveOpenTime, _sysConfig.SysUnit.GetUnitStr(Unit.type.Second));
                lblCloseTime.Text = string.Format("{0}({1})：", Common.Resource.Resource.SolenoidValveCloseTime, _sysConfig.SysUnit.GetUnitStr(Unit.type.Second));

                listVisible.Add(lblVacuumType);
                if (ControlStep.TextToVacuumType(this.comboBoxVacuumType.Text) != VacuumType.none)
                {
                    listVisible.Add(lblValue);

                    txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
                    listVisible.Add(lblVacuumStyle);
                    if (ControlStep.TextToVacuumStyle(comboBoxVacuumStyle.Text) != VacuumStyle.none)
                    {
                        listVisible.Add(lblOpenTime);
                        listVisible.Add(lblCloseTime);
                        txtOpenTime.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
                        txtCloseTime.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
                    }
                }
                else
                {
                    listVisible.Add(lblValue);
                    txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
                }
            }

            //根据可见控件的增加，按设计的前后位置顺序，将后面的控件依次往上移动，以保证没有间隔
            int nCountRow = 0;
            // Worked example for Delay: only lblValue is visible, at entry 6. With nCountRow = 0,
            // the label goes to Y 55 and txtValue to Y 60, nCountRow becomes 1, and the form
            // height is 150 + 35 = 185.
            for (int i = 0; i < _listLabel.Count; ++i)
            {
                if (listVisible.Contains(_listLabel[i]))//可见的控件
                {
                    if (_listLabel[i] != null)
                    {
                        // Labels sit 5 pixels above their value controls, so each pair lines up on
                        // a 35-pixel row pitch.
                        _listLabel[i].Location = new System.Drawing.Point(_listLabel[i].Location.X, 55 + nCountRow * 35);
                        _listLabel[i].Visible = true;
                        if (_listLabel[i] == dataGridViewEnvironment)
                        {
                            // A grid row advances the counter by 4 here and by 1 more below, 5 in
                            // total. For the Environment type alone, the height is 150 + 5 * 35 =
                            // 325.
                            nCountRow += 4; //数据表格为5行，变量+1为4
                        }
                        if (_listLabel[i] == dataGridViewAdapterWriteFun)
                        {
                            nCountRow += 4; //数据表格为5行，变量+1为4
                        }
                    }

                    if (_listValue[i] != null)
                    {
                        _listValue[i].Location = new System.Drawing.Point(_listValue[i].Location.X, 60 + nCountRow * 35);
                        _listValue[i].Visible = true;
                    }

                    ++nCountRow; //每个有两个控件（一行），前面计算了lablel了，这里还剩下value
                }
                else
                {
                    if (_listLabel[i] != null)
                    {
                        _listLabel[i].Visible = false;
                    }

                    if (_listValue[i] != null)
                    {
                        _listValue[i].Visible = false;
                    }
                }
            }
            // The height grows with the number of visible rows, and the fixed 150 leaves room for
            // the OK and Cancel buttons anchored to the bottom.
            this.Height = 150 + nCountRow * 35;

            // This runs on every layout refresh, so the read-only state is reapplied after each
            // type change.
            if (!_enableEdit)
            {
                comboBoxCtrlType.Enabled = false;
                comboBoxVacuumType.Enabled = false;
                comboBoxVacuumStyle.Enabled = false;
                comboBoxChlStatus.Enabled = false;
                comboBoxWhetherUsing.Enabled = false;
                txtValue.ReadOnly = true;
                txtOpenTime.ReadOnly = true;
                txtCloseTime.ReadOnly = true;
                dataGridViewCanData.ReadOnly = true;

                cbOcv1.Enabled = false;
                cbOcv2.Enabled = false;
                dataGridViewEnvironment.ReadOnly = true;
                dataGridViewAdapterWriteFun.ReadOnly = true;
            }
        }
        private void comboBoxCtrlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshEnable();
        }


        private void comboBoxVacuumType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshEnable();
        }

        private void comboBoxVacuumStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshEnable();
        }

        /// <summary>
        /// 获取控制工步参数
        /// </summary>
        /// <remarks>
        /// 将控件里的数据读取到这里面
        /// </remarks>
        private bool GetCtrlData()
        {
            // A fresh step is built, so any field the selected type does not use is left at
            // ControlStep's defaults rather than carried over from the old step.
            ControlStep step = new ControlStep();

            step.ControlType = ControlStep.TextToCtrlType(this.comboBoxCtrlType.Text);
            if (step.ControlType == CtrlType.Delay)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.waitDelayTimeCanNotEmpty);
                    return false;
                }
                // The text is converted from the display time unit to a base-unit string, parsed
                // as a double and then turned into a UInt32. Text that does not parse throws, and
                // nothing in this method catches it.
                step.WaitTime = BTS.ToUInt32(double.Parse(_sysConfig.SysUnit.ToBaseTimeStr(this.txtValue.Text)));
            }
            else if (step.ControlType == CtrlType.ModeOpenClose || step.ControlType == CtrlType.AdapterKG)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.vacuumValueCanNotEmpty);
                    return false;
                }
                // Display pressure is converted back to Pa before it is stored as a float.
                step.VacuumValueF = BTS.ToFloat(double.Parse(_sysConfig.SysUnit.ToBaseValueStr(this.txtValue.Text, Unit.type.Pa)));
            }
            else if (step.ControlType == CtrlType.PressCharge || step.ControlType == CtrlType.AdapterYLFB)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.pressChangeCanNotEmpty);
                    return false;
                }
                step.PressChangeF = (float)_sysConfig.SysUnit.ToBaseValue(this.txtValue.Text, Unit.type.pressChangeKpa);
            }
            else if (step.ControlType == CtrlType.OCV)
            {
                // At least one OCV module must be selected, and the test count must not be empty.
                if (cbOcv1.Checked == false && cbOcv2.Checked == false)
                {
                    MessageBox.Show(Common.Resource.Resource.Ocv1Ocv2Empty);
                    return false;
                }

                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, this.lblValue.Text));
                    return false;
                }

                // UInt16.Parse throws on text that is not a whole number from 0 to 65535.
                step.OcvMaxTestCount = UInt16.Parse(this.txtValue.Text);

                if (cbOcv1.Checked)
                {
                    // Bits are set or cleared one at a time on a new step. With only OCV2 checked,
                    // bit 0 is cleared and bit 1 is set, giving a mode of 2.
                    step.OcvTestMode |= 0x01;
                }
                else
                {
                    step.OcvTestMode &= 0xFE;
                }

                if (cbOcv2.Checked)
                {
                    step.OcvTestMode |= 0x02;
                }
                else
                {
                    step.OcvTestMode &= 0xFD;
                }
            }
            else if (step.ControlType == CtrlType.Humidity || step.ControlType == CtrlType.AdapterSD)
            {
                // This branch has no empty check, unlike its neighbours. It passes the text
                // straight to ToBaseValue.
                step.HumidityValueF = _sysConfig.SysUnit.ToBaseValue(this.txtValue.Text, Unit.type.Percent);
            }
            else if (step.ControlType == CtrlType.Temp || step.ControlType == CtrlType.AdapterWDKZ)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.tempCtrlCanNotEmpty);
                    return false;
                }
                step.TempCtrlF = BTS.ToFloat(_sysConfig.SysUnit.ToBaseValue(this.txtValue.Text, Unit.type.Temp));
            }
            else if (step.ControlType == CtrlType.PressTempCycle || step.ControlType == CtrlType.AdapterYLFB_WD)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.pressChangeCanNotEmpty);
                    return false;
                }
                // The temperature for this type is read from the open-time box, matching how Load
                // and RefreshEnable use that box.
                if (string.IsNullOrWhiteSpace(this.txtOpenTime.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.tempCtrlCanNotEmpty);
                    return false;
                }
                step.PressChangeF = BTS.ToFloat(_sysConfig.SysUnit.ToBaseValue(this.txtValue.Text, Unit.type.pressChangeKpa));
                step.TempCtrlF = BTS.ToFloat(_sysConfig.SysUnit.ToBaseValue(this.txtOpenTime.Text, Unit.type.Temp));
            }
            else if (step.ControlType == CtrlType.yqnr)
            {
                step.ModeOpenClose = ControlStep.TextToModeOpenCloseType(comboBoxChlStatus.Text);
            }
            else if (step.ControlType == CtrlType.ChangeMode)
            {
                step.ModeOpenClose = ControlStep.TextToModeOpenCloseType(comboBoxChlStatus.Text);
            }
            else if (step.ControlType == CtrlType.Polar)
            {
                step.PolarStatusTypee = ControlStep.TextToPolarStatusType(comboBoxPolar.Text);
            }
            else if (step.ControlType == CtrlType.AdapterChange)
            {
                step.ThickAction = ControlStep.TextToThick(comboBoxWhetherUsing.Text);
            }
            else if (step.ControlType == CtrlType.VOCBMS)
            {

            }
            else if (step.ControlType == CtrlType.VacuumN2TriggerTest)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.VacuumN2TriggerValueNull);
                    return false;
                }
                step.VacuumN2TriggerValue = UInt16.Parse(this.txtValue.Text);
            }
            else if (step.ControlType == CtrlType.BmsCtrlStep)
            {
                // ctrlJump changes only when BinDataWnd returns OK; until then it holds the
                // stored step's value.
                step.CtrlJump = ctrlJump;
                // The working copies are handed over as they are, so after OK the returned step
                // shares these list and object instances with this form.
                step.ListBinDbc = _listDbc;
                step.BinSmbus = _smbus;

                // A BMS step with no CAN, RS485 or SMBUS frames is rejected. The count is taken on
                // the new step after the frames are assigned.
                if (step.GetBmsDataFrameCount() == 0)
                {
                    MessageBox.Show(Common.Resource.Resource.CanDataNoEmpty);
                    return false;
                }
            }
            else if (step.ControlType == CtrlType.AdapterCtrlStep)
            {
                step.CtrlJump = ctrlJump;
                step.AdapterCtrlParam = _adapterCtrlCustomParam;

                if (step.GetAdapterCtrlMsgCount() == 0)
                {
                    MessageBox.Show(Common.Resource.Resource.CanDataNoEmpty);
                    return false;
                }
            }
            else if (step.ControlType == CtrlType.GasFlow)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.flow));
                    return false;
                }
                step.Flow = (float)BTS.ToInt32(_sysConfig.SysUnit.ToBaseValue(this.txtValue.Text, Unit.type.Flow));
            }
            else if (step.ControlType == CtrlType.GasVoc)
            {
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, "VOC"));
                    return false;
                }
                step.Voc = BTS.ToFloat(_sysConfig.SysUnit.ToBaseValue(this.txtValue.Text, Unit.type.Voc));
            }
            else if (step.ControlType == CtrlType.Environment)
            {
                // An empty environment cell is simply left unset. The step is rejected only when
                // all five values are empty, as IsEmpty reports.
                if (dataGridViewEnvironment.Rows[0].Cells[colValue.Index].Value != null)
                {
                    step.Environment.Temp = _sysConfig.SysUnit.ToBaseValueStr(dataGridViewEnvironment.Rows[0].Cells[colValue.Index].Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Temp));
                }

                if (dataGridViewEnvironment.Rows[1].Cells[colValue.Index].Value != null)
                {
                    step.Environment.Flow = _sysConfig.SysUnit.ToBaseValueStr(dataGridViewEnvironment.Rows[1].Cells[colValue.Index].Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Flow));
                }

                if (dataGridViewEnvironment.Rows[2].Cells[colValue.Index].Value != null)
                {
                    step.Environment.Press = _sysConfig.SysUnit.ToBaseValueStr(dataGridViewEnvironment.Rows[2].Cells[colValue.Index].Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Press));
                }

                if (dataGridViewEnvironment.Rows[3].Cells[colValue.Index].Value != null)
                {
                    step.Environment.AirPress = _sysConfig.SysUnit.ToBaseValueStr(dataGridViewEnvironment.Rows[3].Cells[colValue.Index].Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.AirPress));
                }

                if (dataGridViewEnvironment.Rows[4].Cells[colValue.Index].Value != null)
                {
                    step.Environment.Bar = _sysConfig.SysUnit.ToBaseValueStr(dataGridViewEnvironment.Rows[4].Cells[colValue.Index].Value.ToString(), EnvironmentParam.GetUnit(EnvironmentParam.Type.Bar));
                }

                if (step.Environment.IsEmpty)
                {
                    MessageBox.Show(Common.Resource.Resource.valueEmpty);
                    return false;
                }
            }
            else if (step.ControlType == CtrlType.AdapterCtrlFunStep)
            {
                // A null result means GetListAdapterCtrlFunItem has already shown why the grid is
                // invalid, or has logged an exception.
                List<AdapterCtrlFunItem> list = GetListAdapterCtrlFunItem();
                if (list == null)
                {
                    return false;
                }

                step.CtrlJump = ctrlJump;
                step.AdapterCtrlFun = new AdapterCtrlWriteFunParam();
                step.AdapterCtrlFun.ListCtrlFunItem = list;
            }
            else
            {
                // In the vacuum branch the vacuum value is always required and saved. The style is
                // saved only for a real vacuum type, and both valve times are required only when
                // that style is not none.
                step.VacuumTypee = ControlStep.TextToVacuumType(this.comboBoxVacuumType.Text);
                if (string.IsNullOrWhiteSpace(this.txtValue.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.vacuumValueCanNotEmpty);
                    return false;
                }
                step.VacuumValueF = BTS.ToFloat(double.Parse(_sysConfig.SysUnit.ToBaseValueStr(this.txtValue.Text, Unit.type.Pa)));

                if (step.VacuumTypee != VacuumType.none)
                {
                    step.VacuumStylee = ControlStep.TextToVacuumStyle(comboBoxVacuumStyle.Text);

                    if (step.VacuumStylee != VacuumStyle.none)
                    {
                        if (string.IsNullOrWhiteSpace(this.txtOpenTime.Text))
                        {
                            MessageBox.Show(Common.Resource.Resource.SolenoidValveOpenTimeCanNotEmpty);
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(this.txtCloseTime.Text))
                        {
                            MessageBox.Show(Common.Resource.Resource.SolenoidValveCloseTimeCanNotEmpty);
                            return false;
                        }
                        step.OpenTime = BTS.ToUInt32(double.Parse(_sysConfig.SysUnit.ToBaseTimeStr(this.txtOpenTime.Text)));
                        step.CloseTime = BTS.ToUInt32(double.Parse(_sysConfig.SysUnit.ToBaseTimeStr(this.txtCloseTime.Text)));
                    }
                }
            }

            // This assignment is the only place _ctrlStep changes after load. Every early return
            // above leaves the caller's step intact.
            _ctrlStep = step; //校验完成后赋值到控制工步

            return true;
        }

        private void dataGridViewDataEdit_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The same summary grid serves the BMS and adapter-control types, and the current
            // combo type decides which editor opens. The summary is refreshed afterward whether
            // the editor returned OK or not.
            CtrlType type = ControlStep.TextToCtrlType(this.comboBoxCtrlType.Text);
            if (type == CtrlType.AdapterCtrlStep)
            {
                EditCtrlStepWriteMsgWnd();
            }
            else
            {
                EditDbcData();
            }
            RefreshCanData(type);
        }

        /// <summary>
        /// 刷新CAN数据显示
        /// </summary>
        private void RefreshCanData()
        {
            // This overload reads the type from the combo. The other takes it from the caller,
            // which already has it.
            CtrlType type = ControlStep.TextToCtrlType(this.comboBoxCtrlType.Text);
            RefreshCanData(type);
        }

        private void RefreshCanData(CtrlType type)
        {
            try
            {
                string strText = string.Empty;
                string strTip = string.Empty;
                if (type == CtrlType.AdapterCtrlStep)
                {
                    strText = GetAdapterCtrlStepText();
                    strTip = GetAdapterCtrlStepTip();
                }
                else
                {
                    strText = GetBmsCtrlStepText();
                    strTip = GetBmsCtrlStepTip();
                }

                // When the data is empty, the cell shows a click-to-edit prompt, and its tooltip
                // shows the same prompt.
                if (string.IsNullOrWhiteSpace(strText))
                {
                    strText = Common.Resource.Resource.CellClickEditData;
                    strTip = strText;
                }

                dataGridViewCanData.Rows[0].Cells[0].Value = strText;
                dataGridViewCanData.Rows[0].Cells[0].ToolTipText = strTip;
            }
            catch (Exception exp)
            {
                LogFile.LogErr(exp.ToString());
            }
        }

        /// <summary>
        /// 编辑CAN/485数据内容
        /// </summary>
        public void EditDbcData()
        {
            try
            {
                // With editing disabled, the bin dialog opens in redisplay mode and gets
                // EnableEdit false.
                BinDataWnd.ShowMode mode = BinDataWnd.ShowMode.CtrlBinData;
                if (!_enableEdit)
                {
                    mode = BinDataWnd.ShowMode.CtrlRedisplay;
                }
                // The combined DBC list is split by send type: start and loop sends go to the CAN
                // list, and the RS485 start and loop sends go to the RS485 list. Items of any
                // other send type are in neither list.
                List<DBC> listCanDbc = _listDbc.FindAll(p => (p.sendType == DBC.Type.StartSend || p.sendType == DBC.Type.LoopSend));
                List<DBC> listRs485 = _listDbc.FindAll(p => (p.sendType == DBC.Type.Rs485StartSend || p.sendType == DBC.Type.Rs485LoopSend));

                BinDataWnd binDataWnd = new BinDataWnd();
                binDataWnd.BinEditType = BinDataWnd.EditType.All;
                binDataWnd.ShowType = mode;
                binDataWnd.EnableEdit = _enableEdit;
                binDataWnd.CtrlJump = ctrlJump;
                binDataWnd.ListCanDbc = listCanDbc;
                binDataWnd.ListRs485 = listRs485;
                binDataWnd.BinSmbus = _smbus;
                // These counts come from the system settings and are passed to the dialog under
                // the CAN and RS485 keys.
                binDataWnd.DicCount = new Dictionary<NetCommItem.Type, int>
                {
                    { NetCommItem.Type.CAN, (int)_sysConfig.sysSet.CanDbcCount },
                    { NetCommItem.Type.RS485, (int)_sysConfig.sysSet.Rs485Count }
                };
                if (binDataWnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The result is rebuilt as the dialog's CAN list with its RS485 list appended.
                    // _listDbc then refers to the dialog's CAN list object.
                    _listDbc.Clear();
                    _listDbc = binDataWnd.ListCanDbc;
                    _listDbc.AddRange(binDataWnd.ListRs485);
                    _smbus = binDataWnd.BinSmbus;
                    ctrlJump = binDataWnd.CtrlJump;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public string GetBmsCtrlStepText()
        {
            return ControlStep.GetBmsCtrlStepText(_listDbc, _smbus);
        }

        public string GetBmsCtrlStepTip()
        {
            return ControlStep.GetBmsCtrlStepTip(_listDbc, _smbus);
        }

        public void EditCtrlStepWriteMsgWnd()
        {
            try
            {
                // The adapter control parameters are edited in their own dialog against the form's
                // adapter. The working copy is replaced only on OK.
                CtrlStepWriteMsgWnd wnd = new CtrlStepWriteMsgWnd();
                wnd.EnableEdit = _enableEdit;
                wnd.Adapter = _adapter;
                wnd.CtrlParam = _adapterCtrlCustomParam;
                if (wnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _adapterCtrlCustomParam = wnd.CtrlParam;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public string GetAdapterCtrlStepText()
        {
            return ControlStep.GetAdapterCtrlStepText(_adapterCtrlCustomParam);
        }

        public string GetAdapterCtrlStepTip()
        {
            return ControlStep.GetAdapterCtrlStepTip(_adapterCtrlCustomParam);
        }

        private void dataGridViewAdapterWriteFun_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on a header (index -1) are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                DataGridViewRow row = dataGridViewAdapterWriteFun.Rows[e.RowIndex];
                // A row with no function selected resets the value column header to plain "value",
                // because no unit applies.
                if (row.Cells[colFunName.Index].Value == null || string.IsNullOrWhiteSpace(row.Cells[colFunName.Index].Value.ToString()))
                {
                    colAdapterWriteFunValue.HeaderText = Common.Resource.Resource.value;
                    return;
                }

                string strFunName = row.Cells[colFunName.Index].Value.ToString();
                // The function is matched by exact name. When it is found and has a unit, the
                // value header shows that unit in parentheses.
                int index = _adapter.WriteFuns.ListWriteFunItem.FindIndex(p => (p.FunName.Equals(strFunName)));
                if (index != -1 && !string.IsNullOrWhiteSpace(_adapter.WriteFuns.ListWriteFunItem[index].Unit))
                {
                    colAdapterWriteFunValue.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.value, _adapter.WriteFuns.ListWriteFunItem[index].Unit);
                }
                else
                {
                    colAdapterWriteFunValue.HeaderText = Common.Resource.Resource.value;
                }

                if (e.ColumnIndex == colAdapterWriteFunValue.Index)
                {
                    WriteFunItems itemWriteFun = null;
                    if (index != -1)
                    {
                        itemWriteFun = _adapter.WriteFuns.ListWriteFunItem[index];
                    }
                    DataGridViewCell cell = dataGridViewAdapterWriteFun.Rows[e.RowIndex].Cells[colAdapterWriteFunValue.Index];
                    // Only functions taking more than one value open the list editor. Single-value
                    // cells are edited inline, and zero-value cells are locked elsewhere.
                    if (itemWriteFun != null && itemWriteFun.GetWriteDataCount() > 1)
                    {
                        List<string> listData = new List<string>();
                        string strCellData = string.Empty;
                        if (cell.Value != null)
                        {
                            strCellData = cell.Value.ToString();
                        }
                        // The cell's comma-separated text is padded or cut to exactly the
                        // function's count. For "1,2" with a count of 3, the editor gets "1", "2"
                        // and an empty string.
                        List<string> listStrCellData = strCellData.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        int nCount = itemWriteFun.GetWriteDataCount();
                        for (int i = 0; i < nCount; ++i)
                        {
                            if (listStrCellData != null && listStrCellData.Count > i)
                            {
                                listData.Add(listStrCellData[i]);
                            }
                            else
                            {
                                listData.Add(string.Empty);
                            }
                        }

                        AddDataWnd wnd = new AddDataWnd();
                        wnd.IsCtrlStep = true;
                        wnd.ListData = listData;
                        wnd.EnableEdit = _enableEdit;
                        if (wnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // Edited values are joined back with commas, which is the format
                            // GetListAdapterCtrlFunItem splits on.
                            cell.Value = string.Join(",", wnd.ListData);
                            dataGridViewAdapterWriteFun.InvalidateCell(cell.ColumnIndex, e.RowIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewAdapterWriteFun_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_cellComboBox != null)
                {
                    // The grid reuses its editing combo box between edits, so the handler is
                    // detached here to stop it being attached twice on the next edit.
                    _cellComboBox.SelectedIndexChanged -= cellComboBox_SelectedIndexChanged;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewAdapterWriteFun_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                if (dgv == null)
                {
                    return;
                }

                DataGridViewCell dgvCell = dgv.CurrentCell;
                if (dgvCell == null)
                {
                    return;
                }

                int iRow = dgvCell.RowIndex;
                // Only the function-name column needs a handler, so the value column's editing
                // control is left alone.
                if (dgvCell.ColumnIndex == colFunName.Index)
                {
                    _cellComboBox = (ComboBox)e.Control;
                    if (_cellComboBox == null)
                    {
                        return;
                    }
                    // The handler updates the row's value cell as soon as a function is picked,
                    // without waiting for the edit to end.
                    _cellComboBox.SelectedIndexChanged += cellComboBox_SelectedIndexChanged;

                    // Names already chosen on other rows are removed from this drop-down only, so
                    // the list offers only functions not used elsewhere.
                    foreach (DataGridViewRow rowItem in dataGridViewAdapterWriteFun.Rows)
                    {
                        if (rowItem.Cells[colFunName.Name].Value != null && rowItem.Index != dataGridViewAdapterWriteFun.CurrentCell.RowIndex)
                        {
                            string str = rowItem.Cells[colFunName.Name].Value.ToString();
                            if (!string.IsNullOrWhiteSpace(str))
                            {
                                _cellComboBox.Items.Remove(str);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void cellComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboBox = (ComboBox)sender;
                if (comboBox == null)
                {
                    return;
                }

                DataGridViewCell dgvCell = dataGridViewAdapterWriteFun.CurrentCell;
                if (dgvCell == null)
                {
                    return;
                }
                DataGridViewRow row = dataGridViewAdapterWriteFun.Rows[dgvCell.RowIndex];

                // A blank selection locks, clears and greys the value cell.
                if (!string.IsNullOrWhiteSpace(comboBox.Text))
                {
                    string strFunName = comboBox.Text;
                    string strData = string.Empty;
                    if (row.Cells[colAdapterWriteFunValue.Index].Value != null)
                    {
                        strData = row.Cells[colAdapterWriteFunValue.Index].Value.ToString();
                    }
                    row.Cells[colAdapterWriteFunValue.Index].Style.BackColor = dataGridViewAdapterWriteFun.DefaultCellStyle.BackColor;
                    // Handling depends on how many values the chosen function takes.
                    int index = _adapter.WriteFuns.ListWriteFunItem.FindIndex(p => (p.FunName.Equals(strFunName)));
                    if (index != -1)
                    {
                        int nCount = _adapter.WriteFuns.ListWriteFunItem[index].GetWriteDataCount();

                        // Zero values: the cell is locked, greyed and cleared. One value: the cell
                        // becomes editable inline. More than one value: the cell is locked and
                        // edited through AddDataWnd in CellClick.
                        if (nCount == 0)
                        {
                            row.Cells[colAdapterWriteFunValue.Index].ReadOnly = true;
                            row.Cells[colAdapterWriteFunValue.Index].Style.BackColor = System.Drawing.SystemColors.Control;
                            row.Cells[colAdapterWriteFunValue.Index].Value = string.Empty;
                            dataGridViewAdapterWriteFun.InvalidateCell(colAdapterWriteFunValue.Index, row.Index);
                        }
                        else if (nCount == 1)
                        {
                            row.Cells[colAdapterWriteFunValue.Index].ReadOnly = false;
                        }
                        else
                        {
                            row.Cells[colAdapterWriteFunValue.Index].ReadOnly = true;
                            List<string> listCellData = strData.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            // Existing text is kept only when it has more entries than the count,
                            // and is then cut down to that count. "1,2,3,4" with a count of 2
                            // becomes "1,2". A list of equal or shorter length is cleared.
                            if (listCellData != null && listCellData.Count > nCount)
                            {
                                row.Cells[colAdapterWriteFunValue.Index].Value = string.Join(",", listCellData.GetRange(0, nCount));
                            }
                            else
                            {
                                row.Cells[colAdapterWriteFunValue.Index].Value = string.Empty;
                            }
                            dataGridViewAdapterWriteFun.InvalidateCell(colAdapterWriteFunValue.Index, row.Index);
                        }
                    }
                    else
                    {
                        // A name not found among the adapter's functions leaves the value cell
                        // editable.
                        row.Cells[colAdapterWriteFunValue.Index].ReadOnly = false;
                    }
                }
                else
                {
                    row.Cells[colAdapterWriteFunValue.Index].ReadOnly = true;
                    row.Cells[colAdapterWriteFunValue.Index].Value = string.Empty;
                    row.Cells[colAdapterWriteFunValue.Index].Style.BackColor = System.Drawing.SystemColors.Control;
                    dataGridViewAdapterWriteFun.InvalidateCell(colAdapterWriteFunValue.Index, row.Index);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewAdapterWriteFun_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // The last grid row is set up with an editable name cell and a locked value cell.
                // That cell is unlocked only by picking a function in
                // cellComboBox_SelectedIndexChanged.
                DataGridViewRow row = dataGridViewAdapterWriteFun.Rows[dataGridViewAdapterWriteFun.RowCount - 1];
                row.Cells[colFunName.Name].ReadOnly = false;
                row.Cells[colAdapterWriteFunValue.Name].ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewAdapterWriteFun_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // With a handler present, the grid shows no default error dialog when a cell value is
            // not among the combo items, for example a stored name the adapter no longer lists.
            return; //不要用try,不然连续下拉选择，会崩溃
        }

        private List<AdapterCtrlFunItem> GetListAdapterCtrlFunItem()
        {
            try
            {
                List<AdapterCtrlFunItem> listRet = new List<AdapterCtrlFunItem>();
                // Rows are checked in grid order. Messages use 1-based row numbers, so the row at
                // index 0 is reported as row 1.
                foreach (DataGridViewRow row in dataGridViewAdapterWriteFun.Rows)
                {
                    if (row.Cells[colFunName.Index].Value == null || string.IsNullOrWhiteSpace(row.Cells[colFunName.Index].Value.ToString()))
                    {
                        continue;
                    }

                    string strFunName = row.Cells[colFunName.Index].Value.ToString();
                    // A name that is not among the adapter's write functions fails the whole grid.
                    int index = _adapter.WriteFuns.ListWriteFunItem.FindIndex(p => (p.FunName.Equals(strFunName)));
                    if (index == -1)
                    {
                        MessageBox.Show(string.Format(Common.Resource.Resource1.RowFunNameNotExist, row.Index + 1));
                        return null;
                    }

                    int nCount = _adapter.WriteFuns.ListWriteFunItem[index].GetWriteDataCount();
                    // A function that takes values needs a non-empty cell. A zero-value function
                    // is allowed an empty cell.
                    if (nCount > 0)
                    {
                        if (row.Cells[colAdapterWriteFunValue.Index].Value == null || string.IsNullOrWhiteSpace(row.Cells[colAdapterWriteFunValue.Index].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.rowValueEmpty, row.Index + 1));
                            return null;
                        }
                    }

                    string strData = string.Empty;
                    if (row.Cells[colAdapterWriteFunValue.Index].Value != null)
                    {
                        strData = row.Cells[colAdapterWriteFunValue.Index].Value.ToString();
                    }

                    // Empty entries are dropped when splitting, so "1,,2" counts as 2 values. The
                    // count must equal the function's data count exactly.
                    List<string> listData = strData.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (listData.Count != nCount)
                    {
                        MessageBox.Show(string.Format(Common.Resource.Resource2.RowMustEditCountData, row.Index + 1, nCount));
                        return null;
                    }

                    AdapterCtrlFunItem item = new AdapterCtrlFunItem();
                    item.ListSetValue = listData;
                    item.WriteFun = _adapter.WriteFuns.ListWriteFunItem[index];
                    listRet.Add(item);
                }

                // A grid whose rows are all blank is rejected as empty.
                if (listRet.Count <= 0)
                {
                    MessageBox.Show(Common.Resource.Resource.valueEmpty);
                    return null;
                }

                return listRet;
            }
            catch (Exception ex)
            {
                // Any exception is logged, and null is returned, which GetCtrlData treats as
                // failed validation.
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }
    }
}
