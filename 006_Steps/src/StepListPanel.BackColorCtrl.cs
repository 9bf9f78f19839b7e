/*
 * For each kind of step, one method goes through a grid row column by column. It reads each
 * column's SysStepLimit.type through IStepColumn and makes the cell either editable or read-only.
 * It sets the back colour to the step's colour or to _disableColor. Which outcome a column gets
 * depends on named lists tested in order, then on numeric type ranges, and finally on a greyed
 * default. The helpers below clear a row's values, renumber step IDs, count steps and collect
 * selected rows. All of them read the step type from column 1 through GetStepType, which returns
 * None for an empty or out-of-range row. They share dataGridView1, _disableColor, _rateType,
 * _sysConfig and IsJumpWnd.
 */
namespace Steps
{
    using Common;
    using CommonCtrl;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class StepListPanel : Panel
    {
        private void InitStepBackgroundColorCVDChg(DataGridViewRow row)
        {
            // Cells are matched to columns by index, so row must come from dataGridView1 and have
            // one cell per current column.
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type t = ((IStepColumn) column).T;
                Color backColor = this.GetBackColor(StepType.type.CVDChg);
                // Every column must implement IStepColumn, or the cast above throws
                // InvalidCastException. Branches are tested top to bottom and the first match
                // wins, so moving a type into an earlier list changes its behaviour even if it
                // also appears in a later one. The outcomes are: editable with the step colour,
                // read-only with the step colour (action and button columns), or read-only with
                // the disable colour.
                if (t == SysStepLimit.type.None)
                {
                    // A column with no limit type is always locked and greyed, on every step kind
                    // handled here.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (t == SysStepLimit.type.LimitCurr)
                {
                    // The absolute current and the current rate are never both editable. In rate
                    // mode, a displayed Current_Rate column takes over and Current is greyed out.
                    // If the rate column is hidden, Current stays editable so the value can still
                    // be entered.
                    if (Common.Step.IsRateModee(this._rateType) && this.IsDisplay(SysStepLimit.type.LimitRate))
                    {
                        // Example: in rate mode with the LimitRate column displayed, Current is
                        // greyed here, while the rate branch below makes the rate cell editable,
                        // so only one of the two takes input.
                        this.SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        this.SetReadOnly(cell, false);
                        cell.Style.BackColor = backColor;
                    }
                }
                else if (t == SysStepLimit.type.CutoffCurr)
                {
                    // This follows the same rule as Current: a displayed End_Current_Rate column
                    // disables End_Current only in rate mode.
                    if (Common.Step.IsRateModee(this._rateType) && this.IsDisplay(SysStepLimit.type.CutoffRate))
                    {
                        // Example: in rate mode with the CutoffRate column displayed, End_Current
                        // is greyed and the End_Current_Rate cell below is editable.
                        this.SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        this.SetReadOnly(cell, false);
                        cell.Style.BackColor = backColor;
                    }
                }
                else if ((t == SysStepLimit.type.LimitRate) || (t == SysStepLimit.type.CutoffRate))
                {
                    // The rate columns follow only the rate mode, not whether they are displayed.
                    // Outside rate mode they are always read-only.
                    if (Common.Step.IsRateModee(this._rateType))
                    {
                        // Example: in rate mode with the rate column hidden, both Current above
                        // and this rate cell end up editable, because this branch never checks
                        // IsDisplay.
                        this.SetReadOnly(cell, false);
                        cell.Style.BackColor = backColor;
                    }
                    else
                    {
                        this.SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                }
                else if ((t == SysStepLimit.type.Mode) || (t == SysStepLimit.type.Time) || (t == SysStepLimit.type.LimitVolt) || (t == SysStepLimit.type.Limit_Voltage) || (t == SysStepLimit.type.Limit_Current) || (t == SysStepLimit.type.Limit_Power) || (t == SysStepLimit.type.Compare) || (t == SysStepLimit.type.Compare_Value) || (t == SysStepLimit.type.NormalNextStepID) || (t == SysStepLimit.type.Repeat) || (t == SysStepLimit.type.DV_TIME) || (t == SysStepLimit.type.DI_TIME) || (t == SysStepLimit.type.CCCV_MEA_LIMT_CURR) || (t == SysStepLimit.type.FINISH_SHOW_FORM) || (t == SysStepLimit.type.UPPER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.LOWER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.PERCENTN) || (t == SysStepLimit.type.Remark) || (t == SysStepLimit.type.Load_Resistance))
                {
                    // On a CVDChg row these columns take input in the step colour. Load_Resistance
                    // is editable only in this method's list. CCCV_Any_EndCurrent is greyed by the
                    // next branch.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else if ((t == SysStepLimit.type.Catalog) || (t == SysStepLimit.type.Limit_Capacity) || (t == SysStepLimit.type.Limit_Energy) || (t == SysStepLimit.type.LimitTime) || (t == SysStepLimit.type.Delta_Time) || (t == SysStepLimit.type.Capacity) || (t == SysStepLimit.type.IR_CURR_SLOPE) || (t == SysStepLimit.type.Compare_Or_And) || (t == SysStepLimit.type.CcApprovePolarity) || (t == SysStepLimit.type.CCCV_Any_EndCurrent) || (t == SysStepLimit.type.CP_CONST_CURRENT_SIGNAL) || (t == SysStepLimit.type.Skip_For_Single_BMS_CalMea) || (t == SysStepLimit.type.Ctrl_ModeChange) || (t == SysStepLimit.type.Limit_Deltat))
                {
                    // These columns are greyed on CVDChg rows. Capacity is among them here, while
                    // the CCCVDChg rules show it in the step colour.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((t == SysStepLimit.type.Clear) || (t == SysStepLimit.type.EDITABLE_VALUE_TOGGLE_BUTTON) || (t == SysStepLimit.type.Delete_Voltage) || (t == SysStepLimit.type.Limit_Value_SOC) || (t == SysStepLimit.type.Limit_Value_CVC) || (t == SysStepLimit.type.Limit_Value_MCR) || (t == SysStepLimit.type.Limit_Value_NoData) || (t == SysStepLimit.type.Set_Capacity) || (t == SysStepLimit.type.Button_VChg) || (t == SysStepLimit.type.Button_VChgEx) || (t == SysStepLimit.type.Button_DChgTime) || (t == SysStepLimit.type.SMU_Cmd_type) || (t == SysStepLimit.type.SMU_Out) || (t == SysStepLimit.type.Button_Normal_Capacity) || (t == SysStepLimit.type.Button_ChgCapacity) || (t == SysStepLimit.type.Button_DChgCapacity) || (t == SysStepLimit.type.Button_ChgTime) || (t == SysStepLimit.type.Button_Clear) || (t == SysStepLimit.type.EDITABLE_STEP_TOGGLE_BUTTON))
                {
                    // Action and button columns cannot be typed into, yet they keep the step
                    // colour rather than grey.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = backColor;
                }
                else if ((((int) t > 100) && ((int) t < 110)) || (((int) t > 200) && ((int) t < 261)) || (((int) t > 300) && ((int) t < 304)))
                {
                    // Any other column whose type value is 101 to 109, 201 to 260 or 301 to 303 is
                    // editable. The bounds are exclusive, so values 100, 110, 200, 261, 300 and
                    // 304 fall to the else. Types named above never reach this test, even if their
                    // value lies in a range.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else
                {
                    // Any type not named above and outside the ranges is locked and greyed, so a
                    // newly added limit type stays disabled here until it is listed.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }

        /// <summary>
        /// The rules follow InitStepBackgroundColorCVDChg, with the same rate-mode handling for
        /// current and cutoff, but use the CCCVDChg colour. Only the membership of the lists
        /// differs.
        /// </summary>
        private void InitStepBackgroundColorCCCVDChg(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type t = ((IStepColumn) column).T;
                Color backColor = this.GetBackColor(StepType.type.CCCVDChg);
                if (t == SysStepLimit.type.None)
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (t == SysStepLimit.type.LimitCurr)
                {
                    if (Common.Step.IsRateModee(this._rateType) && this.IsDisplay(SysStepLimit.type.LimitRate))
                    {
                        // As on CVDChg rows: in rate mode with LimitRate displayed, the absolute
                        // current is greyed.
                        this.SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        this.SetReadOnly(cell, false);
                        cell.Style.BackColor = backColor;
                    }
                }
                else if (t == SysStepLimit.type.CutoffCurr)
                {
                    if (Common.Step.IsRateModee(this._rateType) && this.IsDisplay(SysStepLimit.type.CutoffRate))
                    {
                        this.SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                    else
                    {
                        this.SetReadOnly(cell, false);
                        cell.Style.BackColor = backColor;
                    }
                }
                else if ((t == SysStepLimit.type.LimitRate) || (t == SysStepLimit.type.CutoffRate))
                {
                    if (Common.Step.IsRateModee(this._rateType))
                    {
                        // Rate columns are editable in rate mode only, without regard to whether
                        // they are displayed.
                        this.SetReadOnly(cell, false);
                        cell.Style.BackColor = backColor;
                    }
                    else
                    {
                        this.SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                    }
                }
                else if ((t == SysStepLimit.type.Mode) || (t == SysStepLimit.type.Time) || (t == SysStepLimit.type.LimitVolt) || (t == SysStepLimit.type.Limit_Voltage) || (t == SysStepLimit.type.Limit_Current) || (t == SysStepLimit.type.Limit_Power) || (t == SysStepLimit.type.Compare) || (t == SysStepLimit.type.Compare_Value) || (t == SysStepLimit.type.NormalNextStepID) || (t == SysStepLimit.type.Repeat) || (t == SysStepLimit.type.DV_TIME) || (t == SysStepLimit.type.DI_TIME) || (t == SysStepLimit.type.CCCV_MEA_LIMT_CURR) || (t == SysStepLimit.type.FINISH_SHOW_FORM) || (t == SysStepLimit.type.CCCV_Any_EndCurrent) || (t == SysStepLimit.type.UPPER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.LOWER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.PERCENTN) || (t == SysStepLimit.type.Remark))
                {
                    // CCCV_Any_EndCurrent is editable on CCCVDChg rows, while the CVDChg rules
                    // grey it. Load_Resistance is not listed, so it is handled only by the range
                    // test or the default.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else if ((t == SysStepLimit.type.Catalog) || (t == SysStepLimit.type.Limit_Capacity) || (t == SysStepLimit.type.Limit_Energy) || (t == SysStepLimit.type.LimitTime) || (t == SysStepLimit.type.Delta_Time) || (t == SysStepLimit.type.IR_CURR_SLOPE) || (t == SysStepLimit.type.Compare_Or_And) || (t == SysStepLimit.type.CcApprovePolarity) || (t == SysStepLimit.type.CP_CONST_CURRENT_SIGNAL) || (t == SysStepLimit.type.Skip_For_Single_BMS_CalMea) || (t == SysStepLimit.type.Ctrl_ModeChange) || (t == SysStepLimit.type.Limit_Deltat))
                {
                    // Capacity is not in this disabled list, unlike in
                    // InitStepBackgroundColorCVDChg. Here it falls into the next branch, so a CCCV
                    // discharge shows it in the step colour, but read-only.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((t == SysStepLimit.type.Clear) || (t == SysStepLimit.type.EDITABLE_VALUE_TOGGLE_BUTTON) || (t == SysStepLimit.type.Delete_Voltage) || (t == SysStepLimit.type.Limit_Value_SOC) || (t == SysStepLimit.type.Limit_Value_CVC) || (t == SysStepLimit.type.Limit_Value_MCR) || (t == SysStepLimit.type.Limit_Value_NoData) || (t == SysStepLimit.type.Set_Capacity) || (t == SysStepLimit.type.Button_VChg) || (t == SysStepLimit.type.Capacity) || (t == SysStepLimit.type.Button_VChgEx) || (t == SysStepLimit.type.Button_DChgTime) || (t == SysStepLimit.type.SMU_Cmd_type) || (t == SysStepLimit.type.SMU_Out) || (t == SysStepLimit.type.Button_Normal_Capacity) || (t == SysStepLimit.type.Button_ChgCapacity) || (t == SysStepLimit.type.Button_DChgCapacity) || (t == SysStepLimit.type.Button_ChgTime) || (t == SysStepLimit.type.Button_Clear) || (t == SysStepLimit.type.EDITABLE_STEP_TOGGLE_BUTTON))
                {
                    this.SetReadOnly(cell, true);
                    // Capacity is in this list too, so a CCCVDChg row shows it in the step colour
                    // but read-only.
                    cell.Style.BackColor = backColor;
                }
                else if ((((int) t > 100) && ((int) t < 110)) || (((int) t > 200) && ((int) t < 261)) || (((int) t > 300) && ((int) t < 304)))
                {
                    // This uses the same three exclusive ranges as the CVDChg rules: 101 to 109,
                    // 201 to 260 and 301 to 303.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }

        /// <summary>
        /// Ctrl rows are coloured with the Ctrl colour and have no rate-mode test. Time, voltage,
        /// current and rate are locked but keep the step colour, and cutoff current and cutoff rate
        /// are greyed.
        /// </summary>
        private void InitStepBackgroundColorCtrl(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type t = ((IStepColumn) column).T;
                Color backColor = this.GetBackColor(StepType.type.Ctrl);
                if (t == SysStepLimit.type.None)
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((t == SysStepLimit.type.Mode) || (t == SysStepLimit.type.Ctrl_Start_Step_ID) || (t == SysStepLimit.type.Ctrl_Repeat) || (t == SysStepLimit.type.FINISH_SHOW_FORM) || (t == SysStepLimit.type.UPPER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.LOWER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.PERCENTN) || (t == SysStepLimit.type.Remark) || (t == SysStepLimit.type.Compare) || (t == SysStepLimit.type.Compare_Value) || (t == SysStepLimit.type.NormalNextStepID) || (t == SysStepLimit.type.Repeat))
                {
                    // Editable on Ctrl rows: Mode, the loop fields Ctrl_Start_Step_ID and
                    // Ctrl_Repeat, the protection and display fields, and Compare, Compare_Value,
                    // NormalNextStepID and Repeat.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else if ((t == SysStepLimit.type.Time) || (t == SysStepLimit.type.LimitVolt) || (t == SysStepLimit.type.LimitCurr) || (t == SysStepLimit.type.LimitRate) || (t == SysStepLimit.type.Clear) || (t == SysStepLimit.type.EDITABLE_VALUE_TOGGLE_BUTTON) || (t == SysStepLimit.type.Delete_Voltage) || (t == SysStepLimit.type.Limit_Value_SOC) || (t == SysStepLimit.type.Limit_Value_CVC) || (t == SysStepLimit.type.Limit_Value_MCR) || (t == SysStepLimit.type.Limit_Value_NoData) || (t == SysStepLimit.type.Set_Capacity) || (t == SysStepLimit.type.Button_VChgEx) || (t == SysStepLimit.type.Button_DChgTime) || (t == SysStepLimit.type.Compare_Or_And) || (t == SysStepLimit.type.CCCV_Any_EndCurrent) || (t == SysStepLimit.type.SMU_Cmd_type) || (t == SysStepLimit.type.SMU_Out) || (t == SysStepLimit.type.Button_Normal_Capacity) || (t == SysStepLimit.type.Button_ChgCapacity) || (t == SysStepLimit.type.Button_DChgCapacity) || (t == SysStepLimit.type.Button_ChgTime) || (t == SysStepLimit.type.EDITABLE_STEP_TOGGLE_BUTTON))
                {
                    // These are locked but shown in the Ctrl colour. LimitCurr and LimitRate land
                    // here whatever the rate mode.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = backColor;
                }
                else if ((t == SysStepLimit.type.Catalog) || (t == SysStepLimit.type.Limit_Voltage) || (t == SysStepLimit.type.Limit_Current) || (t == SysStepLimit.type.Limit_Capacity) || (t == SysStepLimit.type.Limit_Energy) || (t == SysStepLimit.type.LimitTime) || (t == SysStepLimit.type.CutoffCurr) || (t == SysStepLimit.type.CutoffRate) || (t == SysStepLimit.type.Limit_Power) || (t == SysStepLimit.type.Delta_Time) || (t == SysStepLimit.type.DV_TIME) || (t == SysStepLimit.type.DI_TIME) || (t == SysStepLimit.type.ACLoadStep_ID) || (t == SysStepLimit.type.CELL_TYPE) || (t == SysStepLimit.type.IR_CURR_SLOPE) || (t == SysStepLimit.type.CCCV_MEA_LIMT_CURR) || (t == SysStepLimit.type.CcApprovePolarity) || (t == SysStepLimit.type.CP_CONST_CURRENT_SIGNAL) || (t == SysStepLimit.type.Skip_For_Single_BMS_CalMea) || (t == SysStepLimit.type.Ctrl_ModeChange) || (t == SysStepLimit.type.Limit_Deltat) || (t == SysStepLimit.type.Button_Clear))
                {
                    // These are locked and greyed. Here Limit_Voltage, Limit_Current and
                    // Limit_Power are disabled, while the CVDChg rules make them editable.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((((int) t > 100) && ((int) t < 110)) || (((int) t > 200) && ((int) t < 261)))
                {
                    // Only 101 to 109 and 201 to 260 are editable here. With no 301 to 303 range,
                    // a type valued 301 to 303 falls to the greyed default.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else
                {
                    // Unlisted types outside those two ranges are locked and greyed.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }

        /// <summary>
        /// This handles control-type steps whose colour comes from the caller's step type t.
        /// Compare, Compare_Value, NormalNextStepID and Repeat are disabled here, whereas
        /// InitStepBackgroundColorCtrl makes them editable.
        /// </summary>
        private void InitStepBackgroundColorCtrlTypeStep(DataGridViewRow row, Common.StepType.type t)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type type = ((IStepColumn) column).T;
                // The colour comes from the caller's t, so each control-type row keeps its own
                // colour while sharing these rules.
                Color backColor = this.GetBackColor(t);
                if (type == SysStepLimit.type.None)
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((type == SysStepLimit.type.Mode) || (type == SysStepLimit.type.Ctrl_Start_Step_ID) || (type == SysStepLimit.type.Ctrl_Repeat) || (type == SysStepLimit.type.FINISH_SHOW_FORM) || (type == SysStepLimit.type.UPPER_VOLTAGE_PROTECTION) || (type == SysStepLimit.type.LOWER_VOLTAGE_PROTECTION) || (type == SysStepLimit.type.PERCENTN) || (type == SysStepLimit.type.Remark))
                {
                    // Only Mode, the loop fields, the protection fields, PERCENTN and Remark take
                    // input on these rows.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else if ((type == SysStepLimit.type.Time) || (type == SysStepLimit.type.LimitVolt) || (type == SysStepLimit.type.LimitCurr) || (type == SysStepLimit.type.LimitRate) || (type == SysStepLimit.type.Clear) || (type == SysStepLimit.type.EDITABLE_VALUE_TOGGLE_BUTTON) || (type == SysStepLimit.type.Delete_Voltage) || (type == SysStepLimit.type.Limit_Value_SOC) || (type == SysStepLimit.type.Limit_Value_CVC) || (type == SysStepLimit.type.Limit_Value_MCR) || (type == SysStepLimit.type.Limit_Value_NoData) || (type == SysStepLimit.type.Set_Capacity) || (type == SysStepLimit.type.Button_VChgEx) || (type == SysStepLimit.type.Button_DChgTime) || (type == SysStepLimit.type.Compare_Or_And) || (type == SysStepLimit.type.CCCV_Any_EndCurrent) || (type == SysStepLimit.type.SMU_Cmd_type) || (type == SysStepLimit.type.SMU_Out) || (type == SysStepLimit.type.Button_Normal_Capacity) || (type == SysStepLimit.type.Button_ChgCapacity) || (type == SysStepLimit.type.Button_DChgCapacity) || (type == SysStepLimit.type.Button_ChgTime) || (type == SysStepLimit.type.EDITABLE_STEP_TOGGLE_BUTTON))
                {
                    // These are locked but keep the step colour given by t.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = backColor;
                }
                else if ((type == SysStepLimit.type.Catalog) || (type == SysStepLimit.type.Limit_Voltage) || (type == SysStepLimit.type.Limit_Current) || (type == SysStepLimit.type.Limit_Capacity) || (type == SysStepLimit.type.Limit_Energy) || (type == SysStepLimit.type.LimitTime) || (type == SysStepLimit.type.CutoffCurr) || (type == SysStepLimit.type.CutoffRate) || (type == SysStepLimit.type.Limit_Power) || (type == SysStepLimit.type.Compare) || (type == SysStepLimit.type.Compare_Value) || (type == SysStepLimit.type.NormalNextStepID) || (type == SysStepLimit.type.Repeat) || (type == SysStepLimit.type.Delta_Time) || (type == SysStepLimit.type.DV_TIME) || (type == SysStepLimit.type.DI_TIME) || (type == SysStepLimit.type.ACLoadStep_ID) || (type == SysStepLimit.type.CELL_TYPE) || (type == SysStepLimit.type.IR_CURR_SLOPE) || (type == SysStepLimit.type.CCCV_MEA_LIMT_CURR) || (type == SysStepLimit.type.CcApprovePolarity) || (type == SysStepLimit.type.CP_CONST_CURRENT_SIGNAL) || (type == SysStepLimit.type.Skip_For_Single_BMS_CalMea) || (type == SysStepLimit.type.Ctrl_ModeChange) || (type == SysStepLimit.type.Limit_Deltat) || (type == SysStepLimit.type.Button_Clear))
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((((int) type > 100) && ((int) type < 110)) || (((int) type > 200) && ((int) type < 261)))
                {
                    // As in InitStepBackgroundColorCtrl, only 101 to 109 and 201 to 260 are
                    // editable; 301 to 303 are greyed.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }

        private void InitStepBackgroundColorOcv(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type t = ((IStepColumn) column).T;
                // OCV rows use the OCV colour. Nearly all setpoints and limits are greyed, and
                // only Mode and a short list near the end accept input.
                Color backColor = this.GetBackColor(StepType.type.OCV);
                if (t == SysStepLimit.type.None)
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if (t == SysStepLimit.type.Mode)
                {
                    // Mode is the only column editable before the lists below.
                    this.SetReadOnly(cell, false);
                    if (dataGridView1.CurrentCell == cell)
                    {
                        // The white colour is set only while this runs. The Mode cell returns to
                        // the step colour only when the row is coloured again after the current
                        // cell has moved.
                        cell.Style.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        cell.Style.BackColor = backColor;
                    }
                }
                else if ((t == SysStepLimit.type.Time) || (t == SysStepLimit.type.LimitVolt) || (t == SysStepLimit.type.Catalog) || (t == SysStepLimit.type.LimitCurr) || (t == SysStepLimit.type.LimitRate) || (t == SysStepLimit.type.Limit_Voltage) || (t == SysStepLimit.type.Limit_Current) || (t == SysStepLimit.type.Limit_Capacity) || (t == SysStepLimit.type.Limit_Energy) || (t == SysStepLimit.type.LimitTime) || (t == SysStepLimit.type.CutoffCurr) || (t == SysStepLimit.type.CutoffRate) || (t == SysStepLimit.type.Limit_Power) || (t == SysStepLimit.type.Compare) || (t == SysStepLimit.type.Compare_Value) || (t == SysStepLimit.type.NormalNextStepID) || (t == SysStepLimit.type.Repeat) || (t == SysStepLimit.type.Delta_Time) || (t == SysStepLimit.type.DI_TIME) || (t == SysStepLimit.type.Ctrl_Start_Step_ID) || (t == SysStepLimit.type.Ctrl_Repeat) || (t == SysStepLimit.type.ACLoadStep_ID) || (t == SysStepLimit.type.CELL_TYPE) || (t == SysStepLimit.type.Button_VChg) || (t == SysStepLimit.type.Capacity) || (t == SysStepLimit.type.IR_CURR_SLOPE) || (t == SysStepLimit.type.CCCV_MEA_LIMT_CURR) || (t == SysStepLimit.type.Compare_Or_And) || (t == SysStepLimit.type.CcApprovePolarity) || (t == SysStepLimit.type.CCCV_Any_EndCurrent) || (t == SysStepLimit.type.CP_CONST_CURRENT_SIGNAL) || (t == SysStepLimit.type.Skip_For_Single_BMS_CalMea) || (t == SysStepLimit.type.Ctrl_ModeChange) || (t == SysStepLimit.type.Limit_Deltat) || (t == SysStepLimit.type.Button_Clear))
                {
                    // Every setpoint and end condition is greyed on OCV rows, including Time,
                    // LimitVolt, LimitCurr, Capacity, Button_VChg and DI_TIME.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((t == SysStepLimit.type.Clear) || (t == SysStepLimit.type.EDITABLE_VALUE_TOGGLE_BUTTON) || (t == SysStepLimit.type.Delete_Voltage) || (t == SysStepLimit.type.Limit_Value_SOC) || (t == SysStepLimit.type.Limit_Value_CVC) || (t == SysStepLimit.type.Limit_Value_MCR) || (t == SysStepLimit.type.Limit_Value_NoData) || (t == SysStepLimit.type.Set_Capacity) || (t == SysStepLimit.type.Button_VChgEx) || (t == SysStepLimit.type.Button_DChgTime) || (t == SysStepLimit.type.SMU_Cmd_type) || (t == SysStepLimit.type.SMU_Out) || (t == SysStepLimit.type.Button_Normal_Capacity) || (t == SysStepLimit.type.Button_ChgCapacity) || (t == SysStepLimit.type.Button_DChgCapacity) || (t == SysStepLimit.type.Button_ChgTime) || (t == SysStepLimit.type.EDITABLE_STEP_TOGGLE_BUTTON))
                {
                    // Action and button columns stay read-only in the OCV colour.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = backColor;
                }
                else if ((t == SysStepLimit.type.DV_TIME) || (t == SysStepLimit.type.FINISH_SHOW_FORM) || (t == SysStepLimit.type.UPPER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.LOWER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.PERCENTN) || (t == SysStepLimit.type.Remark))
                {
                    // DV_TIME stays editable on OCV rows, even though DI_TIME is greyed above. The
                    // protection limits, PERCENTN and Remark are editable too.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else if ((((int) t > 100) && ((int) t < 110)) || (((int) t > 200) && ((int) t < 261)) || (((int) t > 300) && ((int) t < 304)))
                {
                    // This uses the same three exclusive ranges as the discharge rules, including
                    // 301 to 303.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }

        private void InitStepBackgroundColorSubStep(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                // Sub-steps have no numeric range test, so a column that other step kinds would
                // make editable by value is greyed here.
                SysStepLimit.type t = ((IStepColumn) column).T;
                // Sub-steps always take the Function step colour, whatever their actual type.
                Color backColor = this.GetBackColor(StepType.type.Function);
                // Remark and the SMU columns are locked and greyed here before any other test, so
                // they cannot be reached by the default branch.
                switch (t)
                {
                    case SysStepLimit.type.None:
                    case SysStepLimit.type.Remark:
                    case SysStepLimit.type.SMU_Cmd_type:
                    case SysStepLimit.type.SMU_Out:
                        this.SetReadOnly(cell, true);
                        cell.Style.BackColor = this._disableColor;
                        break;

                    default:
                        // Only Mode can be edited on a sub-step. As on OCV steps, it is white
                        // while it is the current cell.
                        if (t == SysStepLimit.type.Mode)
                        {
                            this.SetReadOnly(cell, false);
                            if (dataGridView1.CurrentCell == cell)
                            {
                                cell.Style.BackColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                cell.Style.BackColor = backColor;
                            }
                        }
                        else if ((t == SysStepLimit.type.Time) || (t == SysStepLimit.type.LimitVolt) || (t == SysStepLimit.type.LimitCurr))
                        {
                            // Time, LimitVolt and LimitCurr are shown in the Function colour but
                            // locked, so their values can be seen in this row but not edited.
                            this.SetReadOnly(cell, true);
                            cell.Style.BackColor = backColor;
                        }
                        else
                        {
                            // Every other column is greyed, which includes all the button and
                            // action columns that other step kinds show in their step colour.
                            this.SetReadOnly(cell, true);
                            cell.Style.BackColor = this._disableColor;
                        }
                        break;
                }
            }
        }

        private void InitStepBackgroundColorFollow(DataGridViewRow row)
        {
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridView1.Columns[i];
                DataGridViewCell cell = row.Cells[i];
                SysStepLimit.type t = ((IStepColumn) column).T;
                // Follow steps are coloured as CP steps.
                Color backColor = this.GetBackColor(StepType.type.CPChg);
                if (t == SysStepLimit.type.None)
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((t == SysStepLimit.type.Mode) || (t == SysStepLimit.type.Limit_Voltage) || (t == SysStepLimit.type.Limit_Current) || (t == SysStepLimit.type.Limit_Power) || (t == SysStepLimit.type.Compare) || (t == SysStepLimit.type.Compare_Value) || (t == SysStepLimit.type.NormalNextStepID) || (t == SysStepLimit.type.Repeat) || (t == SysStepLimit.type.DV_TIME) || (t == SysStepLimit.type.DI_TIME) || (t == SysStepLimit.type.FINISH_SHOW_FORM) || (t == SysStepLimit.type.CP_CONST_CURRENT_SIGNAL) || (t == SysStepLimit.type.UPPER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.LOWER_VOLTAGE_PROTECTION) || (t == SysStepLimit.type.PERCENTN) || (t == SysStepLimit.type.Remark))
                {
                    // Follow rows take input for Mode, the Limit_ voltage, current and power
                    // fields, the compare and jump fields, and CP_CONST_CURRENT_SIGNAL.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else if ((t == SysStepLimit.type.Catalog) || (t == SysStepLimit.type.Limit_Energy) || (t == SysStepLimit.type.Limit_Capacity) || (t == SysStepLimit.type.LimitTime) || (t == SysStepLimit.type.CutoffCurr) || (t == SysStepLimit.type.CutoffRate) || (t == SysStepLimit.type.Delta_Time) || (t == SysStepLimit.type.IR_CURR_SLOPE) || (t == SysStepLimit.type.CCCV_MEA_LIMT_CURR) || (t == SysStepLimit.type.CcApprovePolarity) || (t == SysStepLimit.type.CCCV_Any_EndCurrent) || (t == SysStepLimit.type.Compare_Or_And) || (t == SysStepLimit.type.Skip_For_Single_BMS_CalMea) || (t == SysStepLimit.type.LimitRate) || (t == SysStepLimit.type.Ctrl_ModeChange) || (t == SysStepLimit.type.Limit_Deltat))
                {
                    // LimitRate, the cutoff columns and the capacity and energy limits are greyed
                    // here without any rate-mode test.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((t == SysStepLimit.type.Time) || (t == SysStepLimit.type.LimitVolt) || (t == SysStepLimit.type.Clear) || (t == SysStepLimit.type.EDITABLE_VALUE_TOGGLE_BUTTON) || (t == SysStepLimit.type.Delete_Voltage) || (t == SysStepLimit.type.Limit_Value_SOC) || (t == SysStepLimit.type.Limit_Value_CVC) || (t == SysStepLimit.type.Limit_Value_MCR) || (t == SysStepLimit.type.Limit_Value_NoData) || (t == SysStepLimit.type.Set_Capacity) || (t == SysStepLimit.type.Button_VChgEx) || (t == SysStepLimit.type.Button_DChgTime) || (t == SysStepLimit.type.SMU_Cmd_type) || (t == SysStepLimit.type.SMU_Out) || (t == SysStepLimit.type.Button_Normal_Capacity) || (t == SysStepLimit.type.Button_ChgCapacity) || (t == SysStepLimit.type.Button_DChgCapacity) || (t == SysStepLimit.type.Button_ChgTime) || (t == SysStepLimit.type.Button_Clear) || (t == SysStepLimit.type.EDITABLE_STEP_TOGGLE_BUTTON))
                {
                    // Time and LimitVolt are locked but keep the CP colour, just like the action
                    // and button columns in this list.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = backColor;
                }
                else if (t == SysStepLimit.type.LimitCurr)
                {
                    // LimitCurr is locked and greyed, unlike Time and LimitVolt above. It is
                    // tested only after all the lists have failed to match.
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
                else if ((((int) t > 100) && ((int) t < 110)) || (((int) t > 200) && ((int) t < 261)) || (((int) t > 300) && ((int) t < 304)))
                {
                    // This uses the same three exclusive ranges as the discharge rules.
                    this.SetReadOnly(cell, false);
                    cell.Style.BackColor = backColor;
                }
                else
                {
                    this.SetReadOnly(cell, true);
                    cell.Style.BackColor = this._disableColor;
                }
            }
        }

        /// <summary>
        /// nRow must be a valid row index, or the indexer throws. Columns 0 and 1 are skipped, so
        /// the step number and the step type stay in place; only the values and their tooltips are
        /// blanked.
        /// </summary>
        private void ClearStepValue(int nRow)
        {
            // Starting at 2 relies on the fixed layout, with the step number in column 0 and the
            // type text that GetStepType reads in column 1.
            for (int i = 2; i < this.dataGridView1.Columns.Count; i++)
            {
                this.dataGridView1.Rows[nRow].Cells[i].Value = null;
                this.dataGridView1.Rows[nRow].Cells[i].ToolTipText = string.Empty;
            }
        }

        /// <summary>
        /// This renumbers the steps in column 0 from 1 upward. Only rows that pass IsZwjStep and
        /// are not hidden get a number, and the counter advances only for them, so numbers stay
        /// consecutive. For example, if numbered, unnumbered and numbered rows come in that order,
        /// they show 1, blank, 2.
        /// </summary>
        private void RefreshStepID()
        {
            // The counter starts at 0 and goes up before it is written, so the first numbered row
            // shows 1.
            int nID = 0;
            for (int i = 0; i < this.dataGridView1.RowCount; i++)
            {
                StepType.type stepType = this.GetStepType(i);
                if (stepType == StepType.type.None)
                {
                    // Unlike GetStepCount, an empty row does not stop this scan. Rows after it are
                    // still numbered, continuing from the last number given.
                    this.dataGridView1.Rows[i].Cells[0].Value = null;
                }
                else if (((!IsJumpWnd) && (stepType == StepType.type.Ctrl)) && this._sysConfig.sysSet.HideCtrlStepID)
                {
                    // When HideCtrlStepID is set outside the jump window, Ctrl rows lose their
                    // number and do not advance nID.
                    this.dataGridView1.Rows[i].Cells[0].Value = null;
                }
                else if ((!IsJumpWnd) && ((int) stepType > 30) && this._sysConfig.sysSet.HideCtrlStepID)
                {
                    // Under the same setting, any step type whose value is above 30 is unnumbered
                    // too. In the jump window both tests are skipped, so such rows are numbered
                    // when IsZwjStep accepts them.
                    this.dataGridView1.Rows[i].Cells[0].Value = null;
                }
                else if (Common.StepType.IsZwjStep(stepType))
                {
                    // Example: rows of types accepted, Ctrl with hiding on, accepted show 1,
                    // blank, 2.
                    nID++;
                    this.dataGridView1.Rows[i].Cells[0].Value = nID;
                }
                else
                {
                    this.dataGridView1.Rows[i].Cells[0].Value = null;
                }
            }
        }

        /// <summary>
        /// This counts rows from the top up to the first row with no step type; that row and
        /// everything after it are not counted. For example, rows A, B, empty, C give 2. An empty
        /// grid gives 0.
        /// </summary>
        private int GetStepCount()
        {
            int num = 0;
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                if (this.GetStepType(i) == StepType.type.None)
                {
                    // The first empty row ends the count, even when steps follow it.
                    return num;
                }
                num++;
            }
            // Reached only when no row is empty; the result is then the full row count.
            return num;
        }

        /// <summary>
        /// The result is in grid order, not in the order the rows were selected. Unselected rows,
        /// even empty ones, never stop the scan.
        /// </summary>
        private List<DataGridViewRow> GetSelectedRow(bool bEndStepEnable = false)
        {
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            for (int i = 0; i < this.dataGridView1.RowCount; i++)
            {
                DataGridViewRow item = this.dataGridView1.Rows[i];
                // Unselected rows are skipped. Only selected rows can stop the scan.
                if (item.Selected)
                {
                    StepType.type type = this.GetStepType(item.Index);
                    // The first selected empty row ends the scan, so selected rows below it are
                    // never returned.
                    if (type == StepType.type.None)
                    {
                        break;
                    }
                    // A selected END step also ends the scan. It is added only when bEndStepEnable
                    // is true, and selected rows after it are always ignored.
                    if (type == StepType.type.END)
                    {
                        if (bEndStepEnable)
                        {
                            list.Add(item);
                        }
                        break;
                    }
                    // An ordinary selected step is added, and the scan goes on to later rows.
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Column 1 holds the step type as text, which is converted by the string overload. An
        /// index outside the grid or an empty type cell gives NONE instead of throwing, which
        /// callers rely on to detect the end of the steps.
        /// </summary>
        private StepType.type GetStepType(int nRow)
        {
            StepType.type o = StepType.type.None;
            // An out-of-range index or an empty cell leaves the result None.
            if (((nRow >= 0) && (nRow < this.dataGridView1.Rows.Count)) && (this.dataGridView1.Rows[nRow].Cells[1].Value != null))
            {
                // The cell value is converted with ToString, so any stored object is matched by
                // its text.
                o = this.GetStepType(this.dataGridView1.Rows[nRow].Cells[1].Value.ToString());
            }
            return o;
        }
    }
}
