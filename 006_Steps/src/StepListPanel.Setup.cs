/*
 * Holds the step grid's configuration and builds its columns, and keeps related cells consistent
 * while the user edits. The host pushes in settings: system config, current range, rate type,
 * capacity inputs and the step list. InitListHead reads these to build one column per configured
 * step limit, then adds a trailing "Other" column, sizes the rows and loads the steps. Each edit
 * goes through dataGridView1_CellValueChanged to OnRateChanged, which mirrors current and C-rate
 * through MultCapDouble, and to OnExpressionLimitChanged, which clears whichever of a fixed value
 * or its expression conflicts. Both write to the limit's own column when one is configured, and
 * otherwise to the OtherValue held in the "Other" cell. Reentrancy flags stop these programmatic
 * writes from cascading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonCtrl;
using Common;
using System.Security.Permissions;

namespace Steps
{
    public partial class StepListPanel : Panel
    {
        public bool IsJumpWnd
        {
            get { return _isJumpWnd; }
            set { _isJumpWnd = value; }
        }

        public bool IsBuildTest
        { 
            get{ return _isBuildTest; }
            set{ _isBuildTest = value; }
        }

        public bool IsSubStepWnd
        {
            get{ return _isSubStepWnd; }
            set{ _isSubStepWnd = value; }
        }
        public event EventCurrentRowChangedHandle CurrentRowChanged;
		/// <summary>
		/// Raised by the IsStepChanged setter every time it is set to true, even when it was
		/// already true.
		/// </summary>
		public event EventHandler ValueChanged;
		public event EventMenuItemClickHandle MenuItemClicked;
        /// <summary>
        /// Stores the configuration and applies wrapping: when "show all" is checked, cells wrap so
        /// long parameter text is fully visible. It does not rebuild columns; InitListHead has to
        /// run again for a new column list to take effect.
        /// </summary>
        public void SysConfig(SysConfigParam value)
        {
            _sysConfig = value;
            if (MenuItemShowAll.Checked)
            {
                dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            else
            {
                dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }
        }
        /// <summary>
        /// Starts as a default instance, so code that reads _sysConfig before SysConfig is called
        /// still gets an object.
        /// </summary>
        private SysConfigParam _sysConfig = new SysConfigParam();

        public void ParentWnd(ISubStep value)
        {
        	_parent = value;
        }
        public DevType.type DeviceType
        {
        	get{return _devType;}
        	set{_devType = value;}
        }
        
        public Device StartDev
        {
        	get{return _StartDev;}
        	set{_StartDev = value;}
        }

        /// <summary>
        /// Current range used when formatting current values (SetValue) and when creating a fresh
        /// OtherValue; defaults to 1000.
        /// </summary>
        private float _currRange = 1000;
        public float CurrRange
        {
            get { return _currRange; }
            set
            {
                _currRange = value;
            }
        }
        private int _voltRange = 1000;
        public int VoltRange
        {
            get { return _voltRange; }
            set { _voltRange = value; }
        }
        private bool _haveAux = true;
        public bool HaveAux
        {
            get { return _haveAux; }
            set
            {
                _haveAux = value;
            }
        }
        public Channel CurrChl
        {
         	get { return _currChl; }
         	set { _currChl = value;}
        }

        public int AuxVoltRange
        {
        	get{return _auxVoltRange;}
        	set{_auxVoltRange = value;}
        }

        public int AuxTempRange
        {
        	get{return _auxTempRange;}
        	set{_auxTempRange = value;}
        }

        private List<float> _listStepRange = new List<float>();
        /// <summary>
        /// Keeps the caller's list reference as is.
        /// </summary>
        public void ListStepRange(List<float> value)
        {
        	_listStepRange = value;
        }
        private List<StepItem> _stepList = new List<StepItem>();
        /// <summary>
        /// Write-only; InitListHead reads it to size the rows and passes it to SetStepLimit. The
        /// reference is stored, so later changes to the caller's list show up at the next
        /// InitListHead.
        /// </summary>
        public List<StepItem> StepList
        {
        	set 
        	{
        		_stepList = value;
        	}
        }
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }
        private List<StepItem> _listCopyStepData = new List<StepItem>();
        /// <summary>
        /// Stores the caller's list reference; a null is allowed and is handled by GetCopyStepData.
        /// </summary>
        public void SetCopyStepData(List<StepItem> list)
        {
            _listCopyStepData = list;
        }
        public List<StepItem> GetCopyStepData()
        {
            // Never returns null: a stored null gives a new empty list, which is not kept.
            return _listCopyStepData ?? new List<StepItem>();
        }
        /// <summary>
        /// 重新显示后选中原来选中的行
        /// </summary>
        public void AddSelectedRow(List<int> listIndex)
        {
            // Clears first so that only the listed rows end up selected. Indexes outside
            // 0..RowCount-1 are skipped without error; for example, with 255 rows the indexes -1
            // and 255 are ignored.
            dataGridView1.ClearSelection();
            foreach (int i in listIndex)
            {
                if (i >= 0 && i < dataGridView1.RowCount)
                {
                    dataGridView1.Rows[i].Selected = true;
                }
            }
        }
        private List<StepType.type> _allStepType = new List<StepType.type>();
        /// <summary>
        /// Custom names from the system settings take precedence: the first dictionary entry whose
        /// value equals the text wins, in enumeration order. When none matches, the built-in text
        /// parsing is used.
        /// </summary>
        private StepType.type GetStepType(string strStepType)
        {
            foreach (KeyValuePair<StepType.type, string> item in _sysConfig.sysSet.DicStepStepTypeCustom)
            {
                if (item.Value == strStepType)
                {
                    return item.Key;
                }
            }
            return StepType.GetStepType(strStepType);
        }
        /// <summary>
        /// Returns the custom display name when one exists and is not blank. A missing or blank
        /// custom entry falls back to the built-in text.
        /// </summary>
        private string Text(StepType.type t)
        {
            if (_sysConfig.sysSet.DicStepStepTypeCustom.ContainsKey(t))
            {
                if (!string.IsNullOrWhiteSpace(_sysConfig.sysSet.DicStepStepTypeCustom[t]))
                {
                    return _sysConfig.sysSet.DicStepStepTypeCustom[t];
                }
            }
            return StepType.Text(t);
        }
        /// <summary>
        /// Returns -1 for a row index outside the grid or for a row whose type is None. With
        /// bValidCtrl the ID is simply the row index plus one. Otherwise it counts rows
        /// 0..nRowIndex that are not CycleStart and whose type is ordered before SubStep in the
        /// enum. Example: rows [X, CycleStart, Y], with X and Y before SubStep, give 2 for row 2. A
        /// count of 0, such as row 0 being CycleStart, is raised to 1.
        /// </summary>
        private int GetStepID(int nRowIndex, bool bValidCtrl = true)
        {
            if (nRowIndex < 0 || nRowIndex >= dataGridView1.Rows.Count)
            {
                return -1;
            }
            StepType.type stepType = GetStepType(nRowIndex);
            if (stepType == StepType.type.None)
            {
                return -1;
            }
            if (bValidCtrl)
            {
                return nRowIndex + 1;
            }
            else
            {
                int stepID = 0;
                for (int i = 0; i <= nRowIndex; i++)
                {
                    stepType = GetStepType(i);
                    if (stepType != StepType.type.CycleStart && stepType < StepType.type.SubStep)
                    {
                        stepID++;
                    }
                }
                if (stepID == 0)
                {
                    stepID = 1;
                }
                return stepID;
            }
        }
        /// <summary>
        /// Finds the Zwj step type that governs a row. If the row itself is one, its type is
        /// returned. Otherwise the search walks upward and returns the nearest earlier row whose
        /// type passes IsZwjStep. For example, rows [Z, A, B] with only Z passing give Z's type for
        /// row 2. An invalid row, a None row or no match above gives None.
        /// </summary>
        private StepType.type GetZwjStepType(int nRow)
        {
            if (nRow < 0 || nRow >= dataGridView1.Rows.Count)
            {
                return StepType.type.None;
            }
            StepType.type stepType = GetStepType(nRow);
            if (stepType == StepType.type.None)
            {
                return StepType.type.None;
            }
            if (StepType.IsZwjStep(stepType))
            {
                return stepType;
            }
            for (int i = nRow - 1; i >= 0; i--)
            {
                stepType = GetStepType(i);
                if (StepType.IsZwjStep(stepType))
                {
                    return stepType;
                }
            }
            return StepType.type.None;
        }
        /// <summary>
        /// The header background uses the disable color, and menu texts come from resources. The
        /// "show all" check state is restored from the saved setting "StepOtherShowAllValue", where
        /// any non-zero value means checked. Its wrap mode is only applied once SysConfig is
        /// called.
        /// </summary>
        public StepListPanel()
        {
            InitializeComponent();
            this.dataGridView1.ReDrawHead = true;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = _disableColor;
            RefreshLanguage();
            MenuItemShowAll.Checked = BTSAuto.ReadInt("StepOtherShowAllValue", "0") != 0;
        }
        public void ClearSelect()
        {
            foreach (DataGridViewRow item in dataGridView1.Rows)
            {
                item.Selected = false;
            }
        }
        /// <summary>
        /// Rebuilds every column in the order of ListSysStepLimit, then the "Other" column, then
        /// row count, combo items, colors and step data. BeginInit/EndInit batch the grid changes.
        /// _isInitListHead stays true for the whole build and is reset in finally. Exceptions are
        /// only logged, so a failure partway through leaves a partly built grid and still reaches
        /// EndInit.
        /// </summary>
        public void InitListHead()
        {
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            try
            {
                _isInitListHead = true;
                DataGridViewCellStyle header1Style = new DataGridViewCellStyle();
                header1Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                
                DataGridViewCellStyle header2Style = new DataGridViewCellStyle();
                header2Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                DataGridViewCellStyle header3Style = new DataGridViewCellStyle();
                header3Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // _colStepName is reset so that it stays null when the configuration has no
                // StepType column.
                dataGridView1.Columns.Clear();
                _colStepName = null;
                // Used only to measure header text for column widths below.
                Graphics g = dataGridView1.CreateGraphics();
                for (int i = 0; i < _sysConfig.sysSet.ListSysStepLimit.Count; i++)
                {
                    SysStepLimit.type colType = _sysConfig.sysSet.ListSysStepLimit[i];

                    // StepType and StopTimeGoTo get combo columns; references to them are kept in
                    // fields for lookup elsewhere. Every other limit becomes a text column.
                    if (colType == SysStepLimit.type.StepType || colType == SysStepLimit.type.StopTimeGoTo)
                    {
                        ComboBoxColumn newHead = new ComboBoxColumn();
                        newHead.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        newHead.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        newHead.FlatStyle = FlatStyle.Flat;
                        newHead.Name = SysStepLimit.Text(colType);
                        newHead.HeaderText = newHead.Name;
                        newHead.Resizable = DataGridViewTriState.True;
                        newHead.T = colType;
                        this.dataGridView1.Columns.Add(newHead);
                        if (colType == SysStepLimit.type.StepType)
                        {
                            _colStepName = newHead;
                        }
                        else if (colType == SysStepLimit.type.StopTimeGoTo)
                        {
                            _colTimeGoTo = newHead;
                        }
                    }
                    else
                    {
                        
                        SystemUnit sysUnit = _sysConfig.SysUnit;
                        TextColumn header1 = new TextColumn();
                        header1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        header1.Name = SysStepLimit.Text(colType);
                        header1.HeaderText = header1.Name;
                        header1.T = colType;
                        // A few types get fixed unit suffixes. The rest take the unit string of
                        // SysStepLimit.UnitType from the system units, so a unit string u gives
                        // "Name(u)", and no suffix is added when that string is blank. Only
                        // HeaderText changes; Name stays the plain type text that TextToType later
                        // maps back.
                        if (colType == SysStepLimit.type.BagWeight)
                        {
                            header1.HeaderText += string.Format("(Kg)");
                        }
                        else if (colType == SysStepLimit.type.Rate || colType == SysStepLimit.type.CutoffRate)
                        {
                            header1.HeaderText += string.Format("(C)");
                        }
                        else if (colType == SysStepLimit.type.BagPressure || colType == SysStepLimit.type.GroupPauseSoc)
                        {
                            header1.HeaderText += string.Format("(%)");
                        }
                        else if (colType == SysStepLimit.type.StepDensity)
                        {
                            header1.HeaderText += string.Format("({0}/{1})", sysUnit.GetUnitStr(Unit.type.Density), sysUnit.GetUnitStr(Unit.type.Weight));
                        }
                        else if (colType == SysStepLimit.type.GroupPauseVolt)
                        {
                            header1.HeaderText += string.Format("({0}/{1})", sysUnit.GetUnitStr(Unit.type.Volt), sysUnit.GetUnitStr(Unit.type.Volt));
                        }
                        else if (colType == SysStepLimit.type.ParamStableTime)
                        {
                            header1.HeaderText += string.Format("(ms)");
                        }
                        else
                        {
                            string unitStr = sysUnit.GetUnitStr(SysStepLimit.UnitType(colType));
                            if (!string.IsNullOrWhiteSpace(unitStr))
                            {
                                header1.HeaderText += string.Format("({0})", unitStr);
                            }
                        }
                        // The map text is appended after any unit suffix.
                        header1.HeaderText += SysStepLimit.GetMap(colType);

                        // Relies on enum order: types after Rt accept 7 characters and Rt accepts
                        // 15. Types before Rt keep the column's default length.
                        if (colType > SysStepLimit.type.Rt)
                        {
                            header1.MaxInputLength = 7;
                        }
                        else if (colType == SysStepLimit.type.Rt)
                        {
                            header1.MaxInputLength = 15;
                        }
                        header1.SortMode = DataGridViewColumnSortMode.NotSortable;
                        // Only Time is centered; Rt and every other text column are right-aligned.
                        // The left-aligned style is used just for the "Other" column.
                        if(colType == SysStepLimit.type.Time)
                        {
                            header1.DefaultCellStyle = header1Style;
                        }
                        else if (colType == SysStepLimit.type.Rt)
                        {
                            header1.DefaultCellStyle = header2Style;
                        }
                        else
                        {
                            header1.DefaultCellStyle = header2Style;
                        }
                        // Time is fixed at 60 px. Other columns take their measured header width,
                        // at least 100 px and at least 120 px for Volt. For example, a header
                        // measuring 80 gives 100, a Volt header measuring 110 gives 120, and a
                        // header measuring 150 keeps 150.
                        if (colType == SysStepLimit.type.Time)
                        {
                            header1.Width = 60;
                        }
                        else
                        {
                            Size textSize = TextRenderer.MeasureText(g, header1.HeaderText, header1.DefaultCellStyle.Font ?? dataGridView1.Font);
                            int width = textSize.Width;
                            if (width < 100)
                            {
                                width = 100;
                            }
                            if (colType == SysStepLimit.type.Volt && width < 120)
                            {
                                width = 120;
                            }
                            header1.Width = width;
                        }
                        this.dataGridView1.Columns.Add(header1);
                    }
                }
                // The "Other" column is always last and fills the remaining width, at least 200
                // px. Its cells hold an OtherValue for limits that have no column of their own,
                // and the code reaches it through _colOther.Index.
                _colOther = new TextColumn();
                _colOther.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                _colOther.Name = SysStepLimit.Text(SysStepLimit.type.Other);
                _colOther.HeaderText = _colOther.Name;
                _colOther.SortMode = DataGridViewColumnSortMode.NotSortable;
                _colOther.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _colOther.MinimumWidth = 200;
                _colOther.DefaultCellStyle = header3Style;
                _colOther.T = SysStepLimit.type.Other;
                this.dataGridView1.Columns.Add(_colOther);
                // At least 255 rows. Only when the step list is longer does the count become steps
                // plus one: 300 steps give 301 rows, while exactly 255 steps give 255 rows.
                int stepCount = 255;
                if(_stepList.Count > stepCount)
                {
                    stepCount = _stepList.Count + 1;
                }
                dataGridView1.RowCount = stepCount;
                // Combo items must exist before the step data is written into the combo cells.
                InitStepTypeCombBox();
                InitStepBackgroundColor(0);
                SetStepLimit(_stepList, false, false);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
                _isInitListHead = false;
            }
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
        }

        /// <summary>
        /// Called from the constructor and can be called again to re-apply menu texts from the
        /// current resources.
        /// </summary>
        public void RefreshLanguage()
        {
            MenuItemCopy.Text = Common.Resource.Resource.copy;
            MenuItemPause.Text = Common.Resource.Resource.paste;
            MenuItemInsert.Text = Common.Resource.Resource.insert;
            MenuItemDelete.Text = Common.Resource.Resource.delete;
            MenuItemClear.Text = Common.Resource.Resource.Clear;
            MenuItemRecovery.Text = Common.Resource.Resource.Recovery;
            MenuItemCustomVar.Text = Common.Resource.Resource.SetCusVar;
            MenuItemShowAll.Text = Common.Resource.Resource.showAllStepParam;
        }

        /// <summary>
        /// Clicking the empty area below the last row drops the current cell.
        /// GetRowDisplayRectangle returns an empty rectangle when the last row is not displayed, so
        /// the Bottom &gt; 0 check limits this to when the last row is on screen.
        /// </summary>
        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (dataGridView1.RowCount > 0)
                {
                    Rectangle lastRowRect = dataGridView1.GetRowDisplayRectangle(dataGridView1.RowCount - 1, false);
                    if (lastRowRect.Bottom > 0 && e.Y > lastRowRect.Bottom)
                    {
                        dataGridView1LoseFouse();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Setting CurrentCell to null ends any edit. Any exception, such as one from a cell that
        /// cannot be left, is swallowed, and the current cell then stays as it was.
        /// </summary>
        public void dataGridView1LoseFouse()
        {
            try
            {
                dataGridView1.CurrentCell = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Combo cells get their step-type list reset first. For Cycle rows, columns 2 and 3
        /// replace the editing panel's controls with an integer-only laltxt editor that takes part
        /// colIndex-1 of the cell value. A null cell value throws before the panel is cleared; the
        /// catch logs it and the default editor remains. The fixed indexes 2 and 3 depend on the
        /// configured column order.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentCell is DataGridViewComboBoxCell)
                {
                    ResetStepTypeComboBox(sender, e);
                }
                if (dataGridView1.CurrentCell == null)
                {
                    return;
                }
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                if (GetStepType(rowIndex) == StepType.type.Cycle)
                {
                    if (colIndex == 2 || colIndex == 3)
                    {
                        string cycleValue = ValueValidate.GetCycleValue(cell.Value.ToString(), colIndex - 1);
                        dataGridView1.EditingPanel.Controls.Clear();
                        _Comlaltxt = new laltxt();
                        _Comlaltxt.Dock = DockStyle.Fill;
                        _Comlaltxt.strTxtInfo = cycleValue;
                        _Comlaltxt.txtInfo.TextInputType = LimitTextBox.InputType.Int;
                        _Comlaltxt.txtInfo.MaxLength = 5;
                        _Comlaltxt.txtInfo.Min = 1;
                        if (colIndex == 2)
                        {
                            // The start step is limited to 1..(this step's ID − 1), so a cycle can
                            // only point back to an earlier step. For example, row 5 with plain
                            // IDs has ID 6, so the maximum is 5. When HideCtrlStepID is set, the
                            // counted ID from GetStepID is used instead.
                            int stepID = GetStepID(rowIndex, !_sysConfig.sysSet.HideCtrlStepID);
                            _Comlaltxt.txtInfo.Max = stepID - 1;
                            _Comlaltxt.strLblTip = Common.Resource.Resource.startStep;
                        }
                        else
                        {
                            // The cycle count ranges from 1 to 65535, which also fits the
                            // 5-character limit.
                            _Comlaltxt.txtInfo.Max = 65535;
                            _Comlaltxt.strLblTip = Common.Resource.Resource.cycleCount;
                        }
                        dataGridView1.EditingPanel.Controls.Add(_Comlaltxt);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// These wrappers only forward to the matching On* handler and log any exception, so a
        /// failure never propagates out of the grid event.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                OnCellBeginEdit(sender, e);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                OnCellEndEdit(sender, e);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                OnCellValidating(sender, e);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Ignored while _isLoading, so loading rows does not count as a change. Column 1 edits go
        /// to OnStepChange first. Every non-loading change then runs the rate and expression
        /// syncing and sets IsStepChanged, which raises ValueChanged.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_isLoading)
                {
                    return;
                }
                if (e.ColumnIndex == 1)
                {
                    OnStepChange(sender, e);
                }
                if (!_isLoading)
                {
                    // Works because InitListHead sets each column's Name to the plain SysStepLimit
                    // text; the units are only in HeaderText.
                    SysStepLimit.type colType = SysStepLimit.TextToType(dataGridView1.Columns[e.ColumnIndex].Name);
                    // Rate/current syncing is skipped when the capacity resolves to 0, since no
                    // C-rate conversion is possible then.
                    if (MultCapDouble != 0)
                    {
                        OnRateChanged(e.RowIndex, e.ColumnIndex, colType);
                    }
                    OnExpressionLimitChanged(e.RowIndex, e.ColumnIndex, colType);
                    IsStepChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Keeps current and C-rate consistent in one row. In rate mode, editing Rate or CutoffRate
        /// writes the current as rate × MultCapDouble, in mA base units. For example, 0.5 with a
        /// capacity of 2000 mAh gives 1000 mA. Otherwise, editing Curr or CutoffCurr passes the
        /// value to the rate side. Editing the other field in each mode does nothing. A blank value
        /// clears the partner. A non-numeric rate makes double.Parse throw, which is logged, and
        /// the partner is left unchanged.
        /// </summary>
        private void OnRateChanged(int nRowIndex, int nColIndex, SysStepLimit.type colType)
        {
            try
            {
                if (nRowIndex < 0 || nColIndex < 0)
                {
                    return;
                }
                if (_isRateChanging)
                {
                    return;
                }
                // SetValueOnRateChanged writes cells, which fires CellValueChanged again. This
                // flag turns that nested call into a no-op, and it is cleared after the catch so a
                // logged exception does not leave it set.
                _isRateChanging = true;
                DataGridViewCell cell = dataGridView1.Rows[nRowIndex].Cells[nColIndex];
                string value = GetValue(cell, SysStepLimit.UnitType(colType));
                string baseCurr = string.Empty;
                if (colType == SysStepLimit.type.Curr)
                {
                    if (!Step.IsRateModee(_rateType))
                    {
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            baseCurr = value;
                        }
                        SetValueOnRateChanged(nRowIndex, SysStepLimit.type.Rate, baseCurr);
                    }
                }
                else if (colType == SysStepLimit.type.Rate)
                {
                    if (Step.IsRateModee(_rateType))
                    {
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            baseCurr = SystemUnit.ToBaseValueStr((double.Parse(value) * MultCapDouble).ToString(), Unit.UnitIndex.mA);
                        }
                        SetValueOnRateChanged(nRowIndex, SysStepLimit.type.Curr, baseCurr);
                    }
                }
                else if (colType == SysStepLimit.type.CutoffCurr)
                {
                    if (!Step.IsRateModee(_rateType))
                    {
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            baseCurr = value;
                        }
                        SetValueOnRateChanged(nRowIndex, SysStepLimit.type.CutoffRate, baseCurr);
                    }
                }
                else if (colType == SysStepLimit.type.CutoffRate)
                {
                    if (Step.IsRateModee(_rateType))
                    {
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            baseCurr = SystemUnit.ToBaseValueStr((double.Parse(value) * MultCapDouble).ToString(), Unit.UnitIndex.mA);
                        }
                        SetValueOnRateChanged(nRowIndex, SysStepLimit.type.CutoffCurr, baseCurr);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            _isRateChanging = false;
        }

        /// <summary>
        /// When the target limit has its own column, every matching column from index 2 on is
        /// written. Current values are formatted with _currRange, and rates come from GetRate.
        /// Without a column, current types are stored in the row's OtherValue, creating one if
        /// needed, and the cell display is refreshed. A Rate or CutoffRate without a column is
        /// dropped.
        /// </summary>
        private void SetValueOnRateChanged(int nRowIndex, SysStepLimit.type colType, string strBaseCurr)
        {
            try
            {
                DataGridViewRow row = dataGridView1.Rows[nRowIndex];
                if (_sysConfig.sysSet.ListSysStepLimit.Contains(colType))
                {
                    for (int i = 2; i < dataGridView1.Columns.Count; i++)
                    {
                        DataGridViewColumn column = dataGridView1.Columns[i];
                        DataGridViewCell cell = row.Cells[i];
                        if (SysStepLimit.TextToType(column.Name) == colType)
                        {
                            Unit.type unitType = SysStepLimit.UnitType(colType);
                            switch (colType)
                            {
                                case SysStepLimit.type.Curr:
                                case SysStepLimit.type.CutoffCurr:
                                    cell.Value = SetValue(strBaseCurr, unitType, _currRange);
                                    break;
                                case SysStepLimit.type.Rate:
                                case SysStepLimit.type.CutoffRate:
                                    cell.Value = GetRate(strBaseCurr);
                                    break;
                            }
                        }
                    }
                }
                else if (colType != SysStepLimit.type.Rate && colType != SysStepLimit.type.CutoffRate)
                {
                    OtherValue otherValue = row.Cells[_colOther.Index].Value as OtherValue;
                    if (otherValue == null)
                    {
                        otherValue = new OtherValue(_sysConfig, _currRange);
                    }
                    // For a blank value, the entry is removed. Because found is overwritten on
                    // each match, only the last matching entry goes.
                    if (string.IsNullOrWhiteSpace(strBaseCurr))
                    {
                        StepValueParam found = null;
                        foreach (StepValueParam item in otherValue.ListStepValue)
                        {
                            if (item.Type == colType)
                            {
                                found = item;
                            }
                        }
                        if (found != null)
                        {
                            otherValue.ListStepValue.Remove(found);
                        }
                    }
                    else
                    {
                        StepValueParam stepValue = new StepValueParam();
                        stepValue.Type = colType;
                        Unit.type unitType = SysStepLimit.UnitType(colType);
                        stepValue.Value = SetValue(strBaseCurr, unitType, _currRange);
                        otherValue.AddStepValue(stepValue);
                    }
                    SetOtherValueDisplay(row.Cells[_colOther.Index], otherValue);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// A fixed value and its expression exclude each other: a non-blank Curr or Rate clears
        /// CurrExpression, and a non-blank CurrExpression clears both Curr and Rate. The same
        /// applies to Volt and Cap. Blank values return early, so clearing one side never clears
        /// the other.
        /// </summary>
        private void OnExpressionLimitChanged(int nRowIndex, int nColIndex, SysStepLimit.type colType)
        {
            try
            {
                if (nRowIndex < 0 || nColIndex < 0)
                {
                    return;
                }
                if (_isExpressionLimitChanging)
                {
                    return;
                }
                DataGridViewCell cell = dataGridView1.Rows[nRowIndex].Cells[nColIndex];
                if (cell.Value == null || string.IsNullOrWhiteSpace(cell.Value.ToString()))
                {
                    return;
                }
                // Set only after the blank check; the nested CellValueChanged from nulling a cell
                // then returns here at once.
                _isExpressionLimitChanging = true;
                if (colType == SysStepLimit.type.Curr || colType == SysStepLimit.type.Rate)
                {
                    ClearValueWhenExpressionLimitChanged(nRowIndex, SysStepLimit.type.CurrExpression);
                }
                else if (colType == SysStepLimit.type.Volt)
                {
                    ClearValueWhenExpressionLimitChanged(nRowIndex, SysStepLimit.type.VoltExpression);
                }
                else if (colType == SysStepLimit.type.Cap)
                {
                    ClearValueWhenExpressionLimitChanged(nRowIndex, SysStepLimit.type.CapExpression);
                }
                else if (colType == SysStepLimit.type.CurrExpression)
                {
                    ClearValueWhenExpressionLimitChanged(nRowIndex, SysStepLimit.type.Curr);
                    ClearValueWhenExpressionLimitChanged(nRowIndex, SysStepLimit.type.Rate);
                }
                else if (colType == SysStepLimit.type.VoltExpression)
                {
                    ClearValueWhenExpressionLimitChanged(nRowIndex, SysStepLimit.type.Volt);
                }
                else if (colType == SysStepLimit.type.CapExpression)
                {
                    ClearValueWhenExpressionLimitChanged(nRowIndex, SysStepLimit.type.Cap);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            _isExpressionLimitChanging = false;
        }

        /// <summary>
        /// For a limit with its own column, only the first matching column from index 2 on is
        /// nulled. Otherwise the last matching entry in the row's OtherValue is removed and
        /// redisplayed. If the row has no OtherValue, nothing happens.
        /// </summary>
        private void ClearValueWhenExpressionLimitChanged(int nRowIndex, SysStepLimit.type colType)
        {
            try
            {
                DataGridViewRow row = dataGridView1.Rows[nRowIndex];
                if (_sysConfig.sysSet.ListSysStepLimit.Contains(colType))
                {
                    for (int i = 2; i < dataGridView1.Columns.Count; i++)
                    {
                        DataGridViewColumn column = dataGridView1.Columns[i];
                        DataGridViewCell cell = row.Cells[i];
                        if (SysStepLimit.TextToType(column.Name) == colType)
                        {
                            cell.Value = null;
                            break;
                        }
                    }
                }
                else
                {
                    OtherValue otherValue = row.Cells[_colOther.Index].Value as OtherValue;
                    if (otherValue == null)
                    {
                        return;
                    }
                    StepValueParam found = null;
                    foreach (StepValueParam item in otherValue.ListStepValue)
                    {
                        if (item.Type == colType)
                        {
                            found = item;
                        }
                    }
                    if (found != null)
                    {
                        otherValue.ListStepValue.Remove(found);
                        SetOtherValueDisplay(row.Cells[_colOther.Index], otherValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public int CurrStepID { get { return _currStepID; } set { _currStepID = value; } }

        /// <summary>
        /// Setting true raises ValueChanged every time, even when the flag was already true;
        /// setting false raises nothing.
        /// </summary>
        public bool IsStepChanged
        {
            get { return _isStepChanged; }
            set 
            { 
                _isStepChanged = value;
                if (value)
                {
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new EventArgs());
                    }
                }
            }
        }
        /// <summary>
        /// Also used as the column header background in the constructor.
        /// </summary>
        private System.Drawing.Color _disableColor = SystemSet.StepDisableBackColor;

        private Dictionary<ulong, bool> _dicCellReadOnly = new Dictionary<ulong, bool>();
        private string _multCap = string.Empty;
        /// <summary>
        /// With IsNominalSpecificCap set, the capacity computed from specific capacity × mass wins,
        /// and the stored _multCap is used only when that result is blank. Otherwise the stored
        /// value wins, and the computed one is used only when the stored value is blank and both
        /// inputs are present.
        /// </summary>
        public string MultCap
        {
            get
            {
                if (_sysConfig.sysSet.IsNominalSpecificCap)
                {
                    string multCapFromSpecificCap = MultCapFromSpecificCap;
                    if (string.IsNullOrWhiteSpace(multCapFromSpecificCap) && !string.IsNullOrWhiteSpace(_multCap))
                    {
                        return _multCap;
                    }
                    else
                    {
                        return multCapFromSpecificCap;
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(_multCap) && !string.IsNullOrWhiteSpace(_specificCap) && !string.IsNullOrWhiteSpace(_batteryMass))
                    {
                        return MultCapFromSpecificCap;
                    }
                    else
                    {
                        return _multCap;
                    }
                }
            }
            set
            {
                // Ignored while IsNominalSpecificCap is on and editing is enabled, so the computed
                // capacity cannot be overwritten from outside then.
                if (!_sysConfig.sysSet.IsNominalSpecificCap || !_enableEdit)
                {
                    _multCap = value;
                }
            }
        }
        /// <summary>
        /// Empty when either input is blank; unparsable text becomes 0 through TryParse. By enum
        /// order, the rate type picks the unit the mass is read in: up to C uses kg, up to kC uses
        /// g, up to kCmA uses mg, and up to kCuA uses ug. Later types leave the mass unconverted.
        /// The product is then converted from Ah to the base value and returned as text.
        /// </summary>
        private string MultCapFromSpecificCap
        {
            get 
            {
                if (string.IsNullOrWhiteSpace(_specificCap) || string.IsNullOrWhiteSpace(_batteryMass))
                {
                    return string.Empty;
                }
                double batteryMass = 0;
                double.TryParse(_batteryMass, out batteryMass);
                double specificCap = 0;
                double.TryParse(_specificCap, out specificCap);
                if (_rateType <= Step.RateType.C)
                {
                    batteryMass = SystemUnit.ToDisplayValue(batteryMass, Unit.UnitIndex.kg);
                }
                else if (_rateType <= Step.RateType.kC)
                {
                    batteryMass = SystemUnit.ToDisplayValue(batteryMass, Unit.UnitIndex.g);
                }
                else if (_rateType <= Step.RateType.kCmA)
                {
                    batteryMass = SystemUnit.ToDisplayValue(batteryMass, Unit.UnitIndex.mg);
                }
                else if (_rateType <= Step.RateType.kCuA)
                {
                    batteryMass = SystemUnit.ToDisplayValue(batteryMass, Unit.UnitIndex.ug);
                }
                return (SystemUnit.ToBaseValue(batteryMass * specificCap, Unit.UnitIndex.Ah)).ToString();
            }
        }
        private string _specificCap = string.Empty;
        public string SpecificCap
        {
            get { return _specificCap; }
            set { _specificCap = value; }
        }

        private string _batteryMass = string.Empty;
        public string BatteryMass
        {
            get { return _batteryMass; }
            set { _batteryMass = value; }
        }

        private Step.RateType _rateType = Step.RateType.A;
        public Step.RateType RateType
        {
            get { return _rateType; }
            // Changing the rate type recolors rows from the current row onward, and only when a
            // cell is current.
            set
            {
                _rateType = value;
                if (dataGridView1.CurrentCell != null)
                {
                    InitStepBackgroundColor(dataGridView1.CurrentCell.RowIndex, GetStepCount());
                }
            }
        }

        private List<Common.DBC> _listDbc = new List<Common.DBC>();
        public void SetListDbc(List<Common.DBC> value)
        {
            _listDbc = value;
        }

        private Common.SMBUS _smbus = new Common.SMBUS();
        public void SetSmbus(Common.SMBUS value)
        {
            _smbus = value;
        }
        private Common.Grouping _cusVarGroup = new Common.Grouping();
        public void SetCustomVarGroup(Common.Grouping value)
        {
            _cusVarGroup = value;
        }
        public Common.Grouping GetCustomVarGroup()
        {
            return _cusVarGroup;
        }
        private AdapterConfigInfo _adapter = new AdapterConfigInfo();
        public void SetAdapterConfigInfo(AdapterConfigInfo item)
        {
            _adapter = item;
        }
        /// <summary>
        /// MultCap converted to an mAh display value. A result of 0 disables rate syncing in
        /// dataGridView1_CellValueChanged.
        /// </summary>
        public double MultCapDouble
        {
            get
            {
                return SystemUnit.ToDisplayValue(MultCap, Unit.UnitIndex.mAh);
            }
        }

        public int SubStepLevel
        {
            get;
            set;
        }
    }
}
