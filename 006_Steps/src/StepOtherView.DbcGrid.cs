/*
 * Lets the user edit the condition grids of a step form and reads them back into _otherValue. A
 * double-click on an If-grid row reads the type text in colIfValueType and opens the matching
 * dialog. When the user confirms, the dialog's result object or text is written back into
 * colIfFill or colIfCompareValue. The DBC grid is filled from _otherValue.ListDBC by InitDBCValue,
 * which checks signal names against ListDbcIfStr as assigned by InitDBCCombBox. Its cells are
 * checked as they are edited, and GetDBCValue rebuilds _otherValue.ListDBC from all rows,
 * returning false when any row fails. InitAtlPrtWnd embeds an AtlPrtItem form in panelAtlPrt and
 * hands it the stored AtlPrt value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Common;
using Common.Resource;
using CommonCtrl;
namespace Steps
{
    public partial class StepOtherView : Form
    {
        /// <summary>
        /// Chooses a dialog from the row's type text and the clicked column, prefills it from the
        /// cell contents, and writes the result back only when the dialog returns OK. Every
        /// exception is logged rather than shown, so a failure leaves the row as it was up to the
        /// point of the throw.
        /// </summary>
        void dataGridViewIf_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on the column header row arrives with RowIndex -1, which has no row to
                // read.
                if (e.RowIndex < 0)
                {
                    return;
                }

                DataGridViewRow row = dataGridViewIf.Rows[e.RowIndex];

                // A row with no type chosen has nothing to edit, and calling ToString on the empty
                // value would throw.
                if (row.Cells[colIfValueType.Index].Value == null)
                {
                    return;
                }

                ConditionStep.type type = ConditionStep.TextToType(row.Cells[colIfValueType.Index].Value.ToString());

                if (type == ConditionStep.type.Condition || type == ConditionStep.type.ConditionSetValue)
                {
                    // && binds tighter than ||, so this reads as: the fill column for either type,
                    // or any column right of the type column when the type is ConditionSetValue.
                    if (e.ColumnIndex == colIfFill.Index
                        || (type == ConditionStep.type.ConditionSetValue) && e.ColumnIndex > colIfValueType.Index)
                    {
                        ExpressionWnd expWnd = new ExpressionWnd();
                        expWnd.EnableEdit = this.EnableEdit;
                        // The dialog works in its global-set mode only for ConditionSetValue rows.
                        // Plain Condition rows edit just a name and an expression.
                        expWnd.IsGrobleSet = type == ConditionStep.type.ConditionSetValue;
                        // The fill cell holds a ConditionStep object rather than text. The as cast
                        // yields null for an empty cell or a plain string, and the dialog then
                        // opens blank.
                        ConditionStep condStep = row.Cells[colIfFill.Name].Value as ConditionStep;
                        if (condStep != null)
                        {
                            // Prefilling follows the stored object's ConditionType, not the row's
                            // current type. If the row's type text was changed from Condition to
                            // ConditionSetValue, the old name and expression still appear, and the
                            // result is then saved under the new type.
                            if (condStep.ConditionType == ConditionStep.type.Condition)
                            {
                                expWnd.ExpressionName = condStep.ExpressionName;
                                expWnd.ExpressionValue = condStep.Expression;
                            }
                            else if (condStep.ConditionType == ConditionStep.type.ConditionSetValue)
                            {
                                // Expression.Key turns the stored ID into the text the dialog
                                // shows, and Expression.KeyToType reverses it when saving. The two
                                // calls must stay paired so an ID survives a round trip.
                                expWnd.GrobalName = Expression.Key(condStep.GlobleVarUserID);
                                expWnd.SetType = condStep.GlobleType;
                                if (condStep.GlobleType == ConditionStep.SetType.ISGloble)
                                {
                                    expWnd.ExpressionName = Expression.Key(condStep.ISGlobleVarID);
                                }
                                else
                                {
                                    expWnd.ExpressionName = condStep.ExpressionName;
                                    expWnd.ExpressionValue = condStep.Expression;
                                }
                            }
                        }
                        // In read-only mode the dialog still opens for viewing, but pressing OK
                        // writes nothing back.
                        if (expWnd.ShowDialog() == DialogResult.OK && this.EnableEdit)
                        {
                            // A fresh ConditionStep is built instead of changing the old one, so
                            // only the fields for the current type and SetType are filled. Values
                            // the dialog does not return are not carried over.
                            condStep = new ConditionStep();
                            condStep.ConditionType = type;
                            if (condStep.ConditionType == ConditionStep.type.Condition)
                            {
                                condStep.ExpressionName = expWnd.ExpressionName;
                                condStep.Expression = expWnd.ExpressionValue;
                            }
                            else if (condStep.ConditionType == ConditionStep.type.ConditionSetValue)
                            {
                                condStep.GlobleVarUserID = Expression.KeyToType(expWnd.GrobalName);
                                condStep.GlobleType = expWnd.SetType;
                                if (condStep.GlobleType == ConditionStep.SetType.ISGloble)
                                {
                                    condStep.ISGlobleVarID = Expression.KeyToType(expWnd.ExpressionName);
                                }
                                else
                                {
                                    condStep.ExpressionName = expWnd.ExpressionName;
                                    condStep.Expression = expWnd.ExpressionValue;
                                }
                            }

                            row.Cells[colIfFill.Name].Value = condStep;
                            // The tooltip lets the user see the expression without opening the
                            // dialog.
                            row.Cells[colIfFill.Name].ToolTipText = condStep.Expression;
                        }
                    }
                }
                else if (type == ConditionStep.type.IfCan)
                {
                    if (e.ColumnIndex == colIfFill.Index)
                    {
                        ExpressionWnd expWnd = new ExpressionWnd();
                        expWnd.EnableEdit = this.EnableEdit;
                        // Unlike the ConditionSetValue case, IfCan sets global mode
                        // unconditionally, so the prefill below always takes the global-variable
                        // branch.
                        expWnd.IsGrobleSet = true;
                        ConditionStep condStep = row.Cells[colIfFill.Name].Value as ConditionStep;
                        if (condStep != null)
                        {
                            expWnd.GrobalName = Expression.Key(condStep.GlobleVarUserID);
                            expWnd.SetType = condStep.GlobleType;
                            if (condStep.GlobleType == ConditionStep.SetType.ISGloble)
                            {
                                expWnd.ExpressionName = Expression.Key(condStep.ISGlobleVarID);
                            }
                            else
                            {
                                expWnd.ExpressionName = condStep.ExpressionName;
                                expWnd.ExpressionValue = condStep.Expression;
                            }
                        }
                        if (expWnd.ShowDialog() == DialogResult.OK && this.EnableEdit)
                        {
                            condStep = new ConditionStep();
                            condStep.ConditionType = type;
                            condStep.GlobleVarUserID = Expression.KeyToType(expWnd.GrobalName);
                            condStep.GlobleType = expWnd.SetType;
                            if (condStep.GlobleType == ConditionStep.SetType.ISGloble)
                            {
                                condStep.ISGlobleVarID = Expression.KeyToType(expWnd.ExpressionName);
                            }
                            else
                            {
                                condStep.ExpressionName = expWnd.ExpressionName;
                                condStep.Expression = expWnd.ExpressionValue;
                            }

                            row.Cells[colIfFill.Name].Value = condStep;
                            row.Cells[colIfFill.Name].ToolTipText = condStep.Expression;
                        }
                    }
                    else if (e.ColumnIndex == colIfCompareValue.Index)
                    {
                        // The variable picker is not even opened when editing is off.
                        if (!_enableEdit)
                        {
                            return;
                        }

                        AnalyticThrowDataWnd wnd = new AnalyticThrowDataWnd();
                        if (row.Cells[colIfCompareValue.Index].Value != null)
                        {
                            string str = row.Cells[colIfCompareValue.Index].Value.ToString();
                            if (!string.IsNullOrWhiteSpace(str))
                            {
                                // The cell text is a one-character variable type followed by a
                                // decimal number, so "X12" gives VarType 'X' and VarNumber 12. A
                                // single character leaves an empty substring, and non-digits or
                                // values above 65535 make Convert.ToUInt16 throw. The outer catch
                                // logs this and no dialog appears.
                                ushort id = Convert.ToUInt16(str.Substring(1));
                                wnd.VarType = str[0];
                                wnd.VarNumber = id;
                            }
                        }

                        if (wnd.ShowDialog() == DialogResult.OK)
                        {
                            // The value is written back in the same type-then-number form that the
                            // parser above expects.
                            row.Cells[colIfCompareValue.Index].Value = string.Format("{0}{1}", wnd.VarType, wnd.VarNumber);
                        }
                    }
                }
                else
                {
                    // This branch covers every other type. The fill-column check for SetStart and
                    // SetStop below is separate from the if/else chain that follows it, so that
                    // chain is tested on every click too.
                    if (e.ColumnIndex == colIfFill.Index)
                    {
                        if (type == ConditionStep.type.SetStart || type == ConditionStep.type.SetStop)
                        {
                            // The aux picker gets the current channel and the type, and it returns
                            // the chosen ID as text that is stored directly in the fill cell.
                            SelectAuxID wnd = new SelectAuxID();
                            wnd.Chl = this.CurrChl;
                            wnd.CndType = type;
                            if (row.Cells[colIfFill.Name].Value != null)
                            {
                                wnd.CurrChlID = row.Cells[colIfFill.Name].Value.ToString();
                            }
                            if (wnd.ShowDialog() == DialogResult.OK)
                            {
                                row.Cells[colIfFill.Name].Value = wnd.CurrChlID;
                            }
                        }
                    }
                    if (type == ConditionStep.type.WaterTimer && e.ColumnIndex > colIfValueType.Index)
                    {
                        WaterParamWnd wnd = new WaterParamWnd();
                        wnd.SysUnit = _sysConfig.SysUnit;
                        // The cell holds a WaterParam object. The as cast yields null for an empty
                        // cell, and the dialog then starts without values.
                        wnd.WaterParamm = row.Cells[colIfCompareValue.Index].Value as WaterParam;
                        if (wnd.ShowDialog() == DialogResult.OK)
                        {
                            row.Cells[colIfCompareValue.Index].Value = wnd.WaterParamm;
                        }
                    }
                    else if (type == ConditionStep.type.Environment_Condition && e.ColumnIndex > colIfValueType.Index)
                    {
                        EnvironmentWnd wnd = new EnvironmentWnd();
                        wnd.SysConfig = _sysConfig;
                        wnd.Environment = row.Cells[colIfCompareValue.Index].Value as EnvironmentParam; ;
                        if (wnd.ShowDialog() == DialogResult.OK)
                        {
                            row.Cells[colIfCompareValue.Index].Value = wnd.Environment;
                        }
                    }
                    else if (type == ConditionStep.type.BmsTriggerSendSignal && e.ColumnIndex > colIfValueType.Index)
                    {
                        BmsTriggerSendSignalWnd wnd = new BmsTriggerSendSignalWnd();
                        // The dialog is told it is being used from this form, and it gets every
                        // goto signal name the step can jump on.
                        wnd.EditType = BmsTriggerSendSignal.SrcType.StepOther;

                        // A new list is built before AddRange, so ListDbcGotoStr itself is not
                        // extended with the Smbus names. DBC names come first, followed by the
                        // Smbus names.
                        wnd.listGotoSignal = new List<string>(ListDbcGotoStr);
                        wnd.listGotoSignal.AddRange(ListSmbusGotoStr);
                        wnd.EnableEdit = EnableEdit;

                        wnd.BmsSendSignal = row.Cells[colIfCompareValue.Index].Value as BmsTriggerSendSignal;
                        if (wnd.ShowDialog() == DialogResult.OK)
                        {
                            row.Cells[colIfCompareValue.Index].Value = wnd.BmsSendSignal;
                        }
                    }
                    else if (type == ConditionStep.type.RateBar)
                    {
                        // The rate dialogs for RateBar, RateVoltage and RateCurrent differ only in
                        // the UnitType they pass. Here it is Percent, and the chosen RateParam is
                        // stored in the compare-value cell.
                        if (e.ColumnIndex == colIfOperator.Index
                            || e.ColumnIndex == colIfCompareValue.Index
                            || e.ColumnIndex == colIfFill.Index)
                        {
                            RateParamWnd wnd = new RateParamWnd();
                            wnd.UnitType = Unit.type.Percent;
                            wnd.Param = row.Cells[colIfCompareValue.Index].Value as RateParam;
                            // On cancel the handler returns and the existing RateParam in the cell
                            // is kept.
                            if (wnd.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }

                            row.Cells[colIfCompareValue.Index].Value = wnd.Param;
                        }
                    }
                    else if (type == ConditionStep.type.RateVoltage)
                    {
                        if (e.ColumnIndex == colIfOperator.Index
                            || e.ColumnIndex == colIfCompareValue.Index
                            || e.ColumnIndex == colIfFill.Index)
                        {
                            RateParamWnd wnd = new RateParamWnd();
                            wnd.UnitType = Unit.type.Volt;
                            wnd.Param = row.Cells[colIfCompareValue.Index].Value as RateParam;
                            if (wnd.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }

                            row.Cells[colIfCompareValue.Index].Value = wnd.Param;
                        }
                    }
                    else if (type == ConditionStep.type.Adapter)
                    {
                        if (e.ColumnIndex == colIfCompareValue.Index
                            || e.ColumnIndex == colIfFill.Index)
                        {
                            AdapterCndWnd wnd = new AdapterCndWnd();
                            // AdapterCndWnd needs _adapter to offer its choices, and the result
                            // replaces the AdapterCondition in the compare-value cell.
                            wnd.Param = row.Cells[colIfCompareValue.Index].Value as AdapterCondition;
                            wnd.EnableEdit = this._enableEdit;
                            wnd.Adapter = _adapter;
                            if (wnd.ShowDialog() != DialogResult.OK)
                                return;

                            row.Cells[colIfCompareValue.Index].Value = wnd.Param;
                        }
                    }
                    else if (type == ConditionStep.type.ConvertFun)
                    {
                        if (e.ColumnIndex == colIfCompareValue.Index
                            || e.ColumnIndex == colIfFill.Index)
                        {
                            ConvertFunCndWnd wnd = new ConvertFunCndWnd();
                            // ConvertFun follows the same pattern as Adapter but stores a
                            // ConvertFunCondition.
                            wnd.Param = row.Cells[colIfCompareValue.Index].Value as ConvertFunCondition;
                            wnd.EnableEdit = this._enableEdit;
                            wnd.Adapter = _adapter;
                            if (wnd.ShowDialog() != DialogResult.OK)
                                return;

                            row.Cells[colIfCompareValue.Index].Value = wnd.Param;
                        }
                    }
                    else if (type == ConditionStep.type.Set)
                    {
                        if (e.ColumnIndex == colIfOperator.Index
                           || e.ColumnIndex == colIfCompareValue.Index
                           || e.ColumnIndex == colIfFill.Index)
                        {
                            AdapterParamSetWnd wnd = new AdapterParamSetWnd();
                            wnd.Param = row.Cells[colIfCompareValue.Index].Value as AdapterParamSetCondition;
                            // StepID is passed so the dialog knows which step the setting belongs
                            // to.
                            wnd.StepID = StepID;
                            wnd.EnableEdit = this._enableEdit;
                            wnd.Adapter = _adapter;
                            if (wnd.ShowDialog() != DialogResult.OK)
                                return;

                            row.Cells[colIfCompareValue.Index].Value = wnd.Param;

                            // The goto cell follows the chosen parameter. Without HaveGoto it is
                            // cleared and locked, so no stale jump target is kept. With HaveGoto
                            // it is unlocked for entry. A dialog that returns OK with a null Param
                            // throws here, and the catch below logs it.
                            if (!wnd.Param.HaveGoto)
                            {
                                row.Cells[colIfGoto.Name].Value = string.Empty;
                                row.Cells[colIfGoto.Name].ReadOnly = true;
                            }
                            else
                            {
                                row.Cells[colIfGoto.Name].ReadOnly = false;
                            }
                        }
                    }
                    else if (type == ConditionStep.type.RateCurrent)
                    {
                        if (e.ColumnIndex == colIfOperator.Index
                            || e.ColumnIndex == colIfCompareValue.Index
                            || e.ColumnIndex == colIfFill.Index)
                        {
                            RateParamWnd wnd = new RateParamWnd();
                            wnd.UnitType = Unit.type.Curr;
                            wnd.Param = row.Cells[colIfCompareValue.Index].Value as RateParam;
                            if (wnd.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }

                            row.Cells[colIfCompareValue.Index].Value = wnd.Param;
                        }
                    }
                    else if (type == ConditionStep.type.PlcStatusCondition)
                    {
                        if (e.ColumnIndex == colIfCompareValue.Index
                            || e.ColumnIndex == colIfFill.Index)
                        {
                            PlcConditionWnd wnd = new PlcConditionWnd();
                            // PLC rows store a PlcStatusCond object, and a confirmed dialog
                            // replaces it.
                            wnd.Param = row.Cells[colIfCompareValue.Index].Value as PlcStatusCond;
                            if (wnd.ShowDialog() == DialogResult.OK)
                            {
                                row.Cells[colIfCompareValue.Index].Value = wnd.Param;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the user gets no message when an edit fails.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// New If rows start with operator, compare value and goto locked. Other code, such as the
        /// Set branch above, unlocks the goto cell when it applies.
        /// </summary>
        private void dataGridViewIf_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // The last row is used regardless of e.RowIndex and e.RowCount. When several rows
                // are added at once, only the final one is locked here.
                DataGridViewRow row = dataGridViewIf.Rows[dataGridViewIf.RowCount - 1];
                row.Cells[colIfOperator.Name].ReadOnly = true;
                row.Cells[colIfCompareValue.Name].ReadOnly = true;
                row.Cells[colIfGoto.Name].ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #region Atl\Prt
        /// <summary>
        /// Builds the protection editor as a child form inside panelAtlPrt and loads the step's
        /// stored AtlPrt value into it.
        /// </summary>
        private void InitAtlPrtWnd()
        {
            _atlPrtWnd = new AtlPrtItem(_stepType, _enableEdit, true, null);
            // A Form must have TopLevel set to false before it can be added to another control's
            // Controls collection. Otherwise WinForms throws.
            _atlPrtWnd.TopLevel = false;
            this.panelAtlPrt.Controls.Add(_atlPrtWnd);

            // The safety flags are only derived in read-only mode with an existing AtlPrt. Each
            // flag is set before Init and SetPrt, based on how many valid items the stored value
            // holds.
            if (!_enableEdit && _otherValue.AtlPrt != null)
            {
                if (_otherValue.AtlPrt.Safe.GetValidItemCount() > 0)
                {
                    _atlPrtWnd.HasSafe = true;
                }

                if (_otherValue.AtlPrt.Safe.GetValidSafe2Count() > 0)
                {
                    _atlPrtWnd.HasSafe2 = true;
                }

                _atlPrtWnd.HasSafeGroup = _otherValue.AtlPrt.Safe.HasSafeGroup();
            }

            _atlPrtWnd.Dock = DockStyle.Fill;
            _atlPrtWnd.Init(_sysConfig.sysSet.StartModee, false, SystemSet.AdvancedType.None);
            _atlPrtWnd.Show();

            // A new StepAtlPrt is always passed. When no AtlPrt is stored, its Atl is left as the
            // constructor made it.
            StepAtlPrt prt = new StepAtlPrt();
            if (_otherValue.AtlPrt != null)
            {
                prt.Atl = _otherValue.AtlPrt;
            }

            _atlPrtWnd.SetPrt(prt);
        }
        #endregion

        #region DBC

        /// <summary>
        /// Fills the drop-down lists of the DBC grid's signal, operator and goto columns.
        /// </summary>
        private void InitDBCCombBox()
        {
            try
            {
                // ListDbcIfStr is kept on the form because InitDBCValue and the grid both check
                // signal names against it later.
                ListDbcIfStr = GetDbcIfStr();
                if (ListDbcIfStr.Count > 0)
                {
                    // The Environment_Condition option is offered only when at least one DBC
                    // condition signal exists. It is placed before the signal names.
                    colDBCSignal.Items.Add(ConditionStep.Text(ConditionStep.type.Environment_Condition));
                }
                foreach (string str in ListDbcIfStr)
                {
                    colDBCSignal.Items.Add(str);
                }

                // The BmsTriggerSendSignal option appears only if either DBC or Smbus supplies
                // goto signals, the same lists the If-grid dialog uses.
                if (ListDbcGotoStr.Count > 0 || ListSmbusGotoStr.Count > 0)
                {
                    colDBCSignal.Items.Add(ConditionStep.Text(ConditionStep.type.BmsTriggerSendSignal));
                }


                foreach (CompareBase.compareType type in CompareBase.AllCompareType)
                {
                    // Every compare type is listed here so any stored operator can be displayed.
                    // EditingControlShowing trims the choices when the user edits.
                    colDBCOperator.Items.Add(CompareBase.Text(type));
                }

                foreach (ConditionStep.jumpType type in ConditionStep.DefaultJumpType)
                {
                    colDBCGoto.Items.Add(ConditionStep.Text(type));
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds one grid row per stored DBCcndStep. BmsTriggerSendSignal and Environment_Condition
        /// rows hold their parameter object in the compare-value cell. All other rows show signal,
        /// value, operator and goto as text.
        /// </summary>
        private void InitDBCValue()
        {
            foreach (DBCcndStep step in _otherValue.ListDBC)
            {
                bool isExist = true;
                dataGridViewOtherDBC.Rows.Add();
                // Rows.Add places the new row above the grid's trailing new-row entry, so the
                // added row sits at RowCount - 2 rather than RowCount - 1.
                DataGridViewRow row = dataGridViewOtherDBC.Rows[dataGridViewOtherDBC.RowCount - 2];
                // For these two types the object is kept in the compare-value cell, and the text
                // cells are locked because they do not apply.
                if (step.ConditionType == ConditionStep.type.BmsTriggerSendSignal)
                {
                    row.Cells[colDBCSignal.Name].Value = ConditionStep.Text(step.ConditionType);
                    row.Cells[colDBCCompareValue.Name].Value = step.BmsSendSignal;
                    row.Cells[colDBCCompareValue.Name].ReadOnly = true;
                    row.Cells[colDBCOperator.Name].ReadOnly = true;
                    row.Cells[colDBCGoto.Name].ReadOnly = true;
                    row.Cells[colDBCComment.Name].ReadOnly = true;
                }
                else if (step.ConditionType == ConditionStep.type.Environment_Condition)
                {
                    row.Cells[colDBCSignal.Name].Value = ConditionStep.Text(step.ConditionType);
                    row.Cells[colDBCCompareValue.Name].Value = step.Environment;
                    row.Cells[colDBCCompareValue.Name].ReadOnly = true;
                    row.Cells[colDBCOperator.Name].ReadOnly = true;
                    row.Cells[colDBCGoto.Name].ReadOnly = true;
                    row.Cells[colDBCComment.Name].ReadOnly = true;
                }
                else
                {
                    // A signal that is no longer among the available names is shown blank, and its
                    // comment is blanked too. Because GetDBCValue skips rows with a blank signal,
                    // saving drops such a row.
                    if (!ListDbcIfStr.Contains(step.DBCsignal))
                    {
                        //不存在
                        row.Cells[colDBCSignal.Name].Value = "";
                        isExist = false;
                    }
                    else
                    {
                        row.Cells[colDBCSignal.Name].Value = step.DBCsignal;
                    }

                    row.Cells[colDBCCompareValue.Name].Value = step.Value;
                    row.Cells[colDBCOperator.Name].Value = CompareBase.Text(step.CompareType);
                    string jumpType = GetJumpType(step.JumpLine);
                    // A jump in the range above DBG up to KeySightComm whose text is missing from
                    // ListDbcGotoStr is shown blank. Every other jump keeps its text.
                    if (!ListDbcGotoStr.Contains(jumpType)
                        && step.JumpLine > ConditionStep.jumpType.DBG
                        && step.JumpLine <= ConditionStep.jumpType.KeySightComm)
                    {
                        //不存在
                        row.Cells[colDBCGoto.Name].Value = string.Empty;
                    }
                    else
                    {
                        row.Cells[colDBCGoto.Name].Value = jumpType;
                    }

                    if (isExist)
                    {
                        row.Cells[colDBCComment.Name].Value = step.Comment;
                    }
                    else
                    {
                        row.Cells[colDBCComment.Name].Value = "";
                    }

                    // The three text cells follow the form's edit mode. A blank-signal row has
                    // them unlocked too, which lets the user pick a new signal and keep the
                    // values.
                    row.Cells[colDBCCompareValue.Name].ReadOnly = !_enableEdit;
                    row.Cells[colDBCOperator.Name].ReadOnly = !_enableEdit;
                    row.Cells[colDBCGoto.Name].ReadOnly = !_enableEdit;
                }
            }

            // The handler is called directly so the compare-value header matches the current row
            // after loading. It never reads its arguments, so passing null does no harm.
            if (dataGridViewOtherDBC.CurrentCell != null)
            {
                dataGridViewOtherDBC_CurrentCellChanged(dataGridViewOtherDBC, null);
            }

            if (!_enableEdit)
            {
                // Making the whole grid read-only also covers cells that the loop above left
                // editable.
                dataGridViewOtherDBC.ReadOnly = true;
            }
        }

        /// <summary>
        /// Rebuilds _otherValue.ListDBC from the grid. The list is cleared first, so on any failure
        /// it stays empty and false is returned.
        /// </summary>
        private bool GetDBCValue()
        {
            _otherValue.ListDBC.Clear();

            // EndEdit commits the cell still being edited, so its text is included in the rows
            // read next.
            dataGridViewOtherDBC.EndEdit();

            //获得每一行值并加入
            List<DBCcndStep> listCnd = GetDBCValue(GetRows(dataGridViewOtherDBC.Rows));
            if (listCnd == null)
            {
                return false;
            }

            _otherValue.ListDBC.AddRange(listCnd);

            return true;
        }

        /// <summary>
        /// These wrappers pass the form's ListDbc, Smbus and CusVarGroup to the matching Grouping
        /// helpers.
        /// </summary>
        public List<string> GetDbcIfStr()
        {
            return Grouping.GetDbcIfStr(ListDbc, CusVarGroup);
        }

        public List<string> GetSmbusIfStr()
        {
            return Grouping.GetSmbusIfStr(Smbus, CusVarGroup);
        }

        public List<string> GetAllGotoStr()
        {
            return Grouping.GetAllGotoStr(ListDbc, Smbus);
        }

        public List<string> GetDbcGotoStr()
        {
            return Grouping.GetDbcGotoStr(ListDbc);
        }

        public List<string> GetSmbusGotoStr()
        {
            return Grouping.GetSmbusGotoStr(Smbus);
        }

        /// <summary>
        /// 获得各行配置值
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        private List<DBCcndStep> GetDBCValue(List<DataGridViewRow> rows)
        {
            // Turns each row into a DBCcndStep. It stops at the first incomplete row, shows a
            // message with its one-based row number, and returns null.
            try
            {
                List<DBCcndStep> list = new List<DBCcndStep>();
                foreach (DataGridViewRow row in rows)
                {
                    string sig = string.Empty;
                    string comm = string.Empty;
                    if (row.Cells[colDBCSignal.Name].Value != null)
                    {
                        sig = row.Cells[colDBCSignal.Name].Value.ToString();
                    }
                    if (row.Cells[colDBCComment.Index].Value != null)
                    {
                        comm = row.Cells[colDBCComment.Index].Value.ToString();
                    }
                    // A row with a blank signal is skipped without a message. This covers the
                    // empty new-row entry and rows whose signal no longer exists.
                    if (!string.IsNullOrWhiteSpace(sig))
                    {
                        ConditionStep.type type = ConditionStep.TextToType(sig);
                        if (type == ConditionStep.type.BmsTriggerSendSignal)
                        {
                            BmsTriggerSendSignal bmsSendSig = row.Cells[colDBCCompareValue.Index].Value as BmsTriggerSendSignal;
                            if (bmsSendSig == null)
                            {
                                // row.Index + 1 gives the user a one-based line number, so the
                                // third row is reported as 3.
                                MessageBox.Show(string.Format(Resource1.LineBmsTriggerSendSignal, row.Index + 1));
                                return null;
                            }
                            DBCcndStep item = new DBCcndStep();
                            item.ConditionType = ConditionStep.type.BmsTriggerSendSignal;
                            item.BmsSendSignal = bmsSendSig;
                            list.Add(item);
                        }
                        else if (type == ConditionStep.type.Environment_Condition)
                        {
                            EnvironmentParam enviro = row.Cells[colDBCCompareValue.Index].Value as EnvironmentParam;
                            if (enviro == null)
                            {
                                MessageBox.Show(string.Format(Resource1.noEnvironment, row.Index + 1));
                                return null;
                            }
                            DBCcndStep item = new DBCcndStep();
                            item.ConditionType = ConditionStep.type.Environment_Condition;
                            item.Environment = enviro;
                            list.Add(item);
                        }
                        else
                        {
                            
                            // Text that does not name a condition type is a DBC signal name, so
                            // InValid is mapped to DBC.
                            if (type == ConditionStep.type.InValid)
                            {
                                type = ConditionStep.type.DBC;
                            }
                            // Operator, compare value and goto are all required for a signal row.
                            // The checks run in that order, so only the first missing one is
                            // reported.
                            if (row.Cells[colDBCOperator.Name].Value == null
                                || string.IsNullOrWhiteSpace(row.Cells[colDBCOperator.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noDBCOperatore, row.Index + 1));
                                return null;
                            }
                            if (row.Cells[colDBCCompareValue.Name].Value == null
                                || string.IsNullOrWhiteSpace(row.Cells[colDBCCompareValue.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noDBCCompareValue, row.Index + 1));
                                return null;
                            }
                            if (row.Cells[colDBCGoto.Name].Value == null
                                || string.IsNullOrWhiteSpace(row.Cells[colDBCGoto.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noDBCGoTo, row.Index + 1));
                                return null;
                            }

                            DBCcndStep item = new DBCcndStep();
                            item.ConditionType = type;
                            item.DBCsignal = row.Cells[colDBCSignal.Name].Value.ToString();
                            item.CompareType = CompareBase.TextToCompareType(row.Cells[colDBCOperator.Name].Value.ToString());
                            item.JumpLine = GetJumpType(row.Cells[colDBCGoto.Name].Value.ToString());
                            // A jump whose enum value equals the next step's number is stored as
                            // Next. With StepID 5, a goto that parses to 6 becomes Next.
                            if ((int)item.JumpLine == StepID + 1)
                            {
                                item.JumpLine = ConditionStep.jumpType.Next;
                            }
                            double value = 0;
                            // TryParse sets the value to 0 if the text is not a number.
                            // CellValidating normally blocks such text before this point.
                            double.TryParse(row.Cells[colDBCCompareValue.Name].Value.ToString(), out value);
                            item.Value = value;
                            // The unit is looked up from the signal name when saving, rather than
                            // stored in the grid.
                            item.Unit = SetDBCUnit(item.DBCsignal);
                            item.Comment = comm;
                            item.GlobleType = ConditionStep.SetType.ISGloble;
                            list.Add(item);
                        }
                    }
                }
                // The last collected condition may not use JumpLast. Only the last non-blank row
                // is checked, and the whole save is refused if it fails.
                if (list.Count > 0)
                {
                    if (list[list.Count - 1].JumpLine == ConditionStep.jumpType.JumpLast)
                    {
                        MessageBox.Show(Resource.canNotAndLastRow);
                        return null;
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                // A thrown exception also returns null, so the caller treats it as a failed save.
                return null;
            }
        }

        /// <summary>
        /// Checks the text being committed to a DBC cell. Blank text is allowed, and so are rows
        /// whose signal is BmsTriggerSendSignal or Environment_Condition, since those cells hold
        /// objects rather than typed text.
        /// </summary>
        private void dataGridViewOtherDBC_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewCell cell = dataGridViewOtherDBC.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.EditedFormattedValue == null)
            {
                return;
            }

            string value = cell.EditedFormattedValue.ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }
            ConditionStep.type type = ConditionStep.type.InValid;
            if (dataGridViewOtherDBC.Rows[e.RowIndex].Cells[colDBCSignal.Name].Value != null)
            {
                type = ConditionStep.TextToType(dataGridViewOtherDBC.Rows[e.RowIndex].Cells[colDBCSignal.Name].Value.ToString());
            }
            if (type == ConditionStep.type.BmsTriggerSendSignal || type == ConditionStep.type.Environment_Condition)
            {
                return;
            }

            // The compare value must be numeric and the goto text must map to a valid jump type.
            // Setting e.Cancel keeps the user in the cell until the input is fixed.
            if (e.ColumnIndex == colDBCCompareValue.Index)
            {
                if (!ValueValidate.IsNumber(value))
                {
                    MessageBox.Show(Resource.inputFormatErr);
                    e.Cancel = true;
                }
            }
            else if (e.ColumnIndex == colDBCGoto.Index)
            {
                if (GetJumpType(value) == ConditionStep.jumpType.Invalid)
                {
                    MessageBox.Show(Resource.inputFormatErr);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Sets the compare-value column header from the current row. Parameter rows show the param
        /// caption, and signal rows show the value caption with the signal's unit when Grouping
        /// knows one.
        /// </summary>
        private void dataGridViewOtherDBC_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewOtherDBC.CurrentCell == null)
                {
                    return;
                }

                int rowIndex = dataGridViewOtherDBC.CurrentCell.RowIndex;
                DataGridViewRow currRow = dataGridViewOtherDBC.Rows[rowIndex];
                // The row is fetched before this check. The DataGridView gives a current cell
                // non-negative indexes, so the check does not guard that fetch.
                if (rowIndex < 0 || dataGridViewOtherDBC.CurrentCell.ColumnIndex < 0)
                {
                    return;
                }
                string sig = string.Empty;
                if (currRow.Cells[colDBCSignal.Index].Value == null)
                {
                    return;
                }

                sig = currRow.Cells[colDBCSignal.Index].Value.ToString();
                ConditionStep.type type = ConditionStep.TextToType(sig);
                if (type == ConditionStep.type.BmsTriggerSendSignal)
                {
                    colDBCCompareValue.HeaderText = Resource.param;
                    colDBCCompareValue.ToolTipText = "";
                }
                else if (type == ConditionStep.type.Environment_Condition)
                {
                    colDBCCompareValue.HeaderText = Resource.param;
                    colDBCCompareValue.ToolTipText = "";
                }
                else
                {
                    string text = Resource.value;
                    if (!string.IsNullOrWhiteSpace(sig))
                    {
                        string unit = SetDBCUnit(sig);
                        if (!string.IsNullOrWhiteSpace(unit))
                        {
                            // A signal with unit "V" shows the value caption followed by "(V)".
                            // With no unit, the plain caption is used.
                            text = string.Format("{0}({1})", Resource.value, unit);
                        }

                        // Once a signal is chosen, the compare-value cell is unlocked in edit
                        // mode. This undoes the lock on rows that were loaded as parameter rows or
                        // locked elsewhere.
                        currRow.Cells[colDBCCompareValue.Index].ReadOnly = !_enableEdit;
                    }

                    // HeaderText belongs to the whole column, so the header always reflects the
                    // row that currently has focus.
                    colDBCCompareValue.HeaderText = text;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the unit text that Grouping finds for the signal, looking in ListDbc, Smbus and
        /// CusVarGroup.
        /// </summary>
        private string SetDBCUnit(string SigName)
        {
            return Grouping.GetUnit(SigName, ListDbc, Smbus, CusVarGroup);
        }

        /// <summary>
        /// When attached, even an empty handler stops the DataGridView from showing its default
        /// dialog for cell data errors.
        /// </summary>
        private void dataGridViewOtherDBC_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Adjusts the combo box that the grid shows while a combo cell is being edited.
        /// </summary>
        private void dataGridViewOtherDBC_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (!(dataGridViewOtherDBC.CurrentCell is DataGridViewComboBoxCell))
                {
                    return;
                }

                if (colDBCSignal.Index == dataGridViewOtherDBC.CurrentCell.ColumnIndex)
                {
                    ComboBox comBox = e.Control as ComboBox;
                    // The grid reuses its editing control, so the handler is removed before it is
                    // added. Otherwise each edit would attach another copy and fire it once more
                    // per selection.
                    comBox.SelectionChangeCommitted -= new EventHandler(DBCSignalComboBox_SelectedIndexChanged);
                    comBox.SelectionChangeCommitted += new EventHandler(DBCSignalComboBox_SelectedIndexChanged);
                }
                else if (colDBCOperator.Index == dataGridViewOtherDBC.CurrentCell.ColumnIndex)
                {
                    ComboBox comBox = e.Control as ComboBox;
                    // Non-default compare types are removed only from the editing combo box, not
                    // from colDBCOperator.Items. Stored rows can still display those types, but
                    // new choices are limited to the defaults.
                    foreach (CompareBase.compareType type in CompareBase.AllCompareType)
                    {
                        if (!CompareBase.DefaultCompareType.Contains(type))
                        {
                            comBox.Items.Remove(CompareBase.Text(type));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion DBC
    }
}
