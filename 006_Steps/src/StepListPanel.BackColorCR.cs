/*
 * Sets, for one grid row at a time, which cells the user may edit and how each cell is coloured,
 * with one method per step type: three charge variants, Pause, Pulse, Slope, Sim and PCCCVChg.
 * Each method walks every column of dataGridView1 and gets the column's SysStepLimit.type, either
 * from IStepColumn.T or by passing the column name to SysStepLimit.TextToType. It then runs that
 * type through an if/else chain of named types, followed by three numeric ranges and a catch-all.
 * Every cell ends in one of three states: editable in the step colour from GetBackColor, read-only
 * in that colour, or read-only in _disableColor. The three charge methods and PCCCVChg also read
 * the shared _rateType field and IsDisplay so that a rate column and the column it pairs with are
 * not both offered for editing. Each pass sets both the read-only flag and Style.BackColor on
 * every cell, so a later call on the same row fully replaces an earlier one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Common;
using CommonCtrl;

namespace Steps
{
	public partial class StepListPanel : System.Windows.Forms.Panel
	{
        /// <summary>
        /// Applies the rules for the step type coloured by StepType.type.CCCR_Chg. Condition_DaC is
        /// editable here, while Voltage and dV_dt_SS are locked and greyed; the two CV methods
        /// below reverse that. Current, Capacity, OriginalCapacity, DaC, the Voltage, Current and
        /// DaC upper and lower limits, and the safety limits are editable. The Rate/Rate_i pair
        /// depends on _rateType as traced below, and the loop, jump, timing and bounce columns stay
        /// visible in the step colour but cannot be edited.
        /// </summary>
        void InitStepBackgroundColorCRChg(DataGridViewRow row)
        {
            // Index k picks both the grid column and the row's cell, so the row must hold at least
            // as many cells as dataGridView1 has columns, or row.Cells[k] throws. With zero
            // columns the loop body never runs and the row is left as it was.
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // The explicit cast requires every column in the grid to implement IStepColumn;
                // any other column type throws InvalidCastException, and the cells after it in
                // this row are not styled.
                SysStepLimit.type stepLimitType = ((IStepColumn)column).T;
                // The step colour is requested once per column with the same argument each time.
                // It is applied only on arms that leave the cell looking active; greyed cells use
                // _disableColor instead.
                Color backColor = GetBackColor(StepType.type.CCCR_Chg);
                // UNDEF is tested first, so a column without a limit type is always locked and
                // greyed before any named list or numeric range can match it.
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                else if (stepLimitType == SysStepLimit.type.Rate)
                {
                    // Rate is locked only when IsRateModee(_rateType) is true and the Rate_i
                    // column is displayed. Trace: with rate mode on and Rate_i shown, Rate is
                    // locked and Rate_i is editable. With rate mode on and Rate_i hidden, Rate
                    // stays editable. With rate mode off, Rate is editable and Rate_i is locked.
                    // So at most one of the two displayed columns is editable at a time.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.Rate_i) == true) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                    else { SetReadOnly(cell, false); cell.Style.BackColor = backColor; } continue;
                }
                else if (stepLimitType == SysStepLimit.type.Rate_i)
                {
                    // Rate_i follows only the rate mode and not IsDisplay: it is editable in the
                    // step colour when IsRateModee(_rateType) is true and locked and greyed
                    // otherwise.
                    if (Common.Step.IsRateModee(_rateType)) { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                    else { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; } continue;
                }
                else if (
                    stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Current ||
                    stepLimitType == SysStepLimit.type.Condition_DaC ||
                    stepLimitType == SysStepLimit.type.Condition_Current ||
                    stepLimitType == SysStepLimit.type.Capacity ||
                    stepLimitType == SysStepLimit.type.OriginalCapacity ||
                    stepLimitType == SysStepLimit.type.DaC ||
                    stepLimitType == SysStepLimit.type.Voltage_UL ||
                    stepLimitType == SysStepLimit.type.Voltage_LL ||
                    stepLimitType == SysStepLimit.type.Current_UL ||
                    stepLimitType == SysStepLimit.type.Current_LL ||
                    stepLimitType == SysStepLimit.type.DaC_UL ||
                    stepLimitType == SysStepLimit.type.DaC_LL ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety ||
                    stepLimitType == SysStepLimit.type.DaC_Safety ||
                    stepLimitType == SysStepLimit.type.Current_Safety ||
                    stepLimitType == SysStepLimit.type.Power_Safety ||
                    stepLimitType == SysStepLimit.type.Capacity_Safety ||
                    stepLimitType == SysStepLimit.type.HoldOff_Safety
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; continue; }
                else if (
                    stepLimitType == SysStepLimit.type.Condition_Voltage ||
                    stepLimitType == SysStepLimit.type.Voltage ||
                    stepLimitType == SysStepLimit.type.Power ||
                    stepLimitType == SysStepLimit.type.Cut_CV ||
                    stepLimitType == SysStepLimit.type.Rate_cv ||
                    stepLimitType == SysStepLimit.type.Def_Capacity ||
                    stepLimitType == SysStepLimit.type.VUpper ||
                    stepLimitType == SysStepLimit.type.Cutoff_V ||
                    stepLimitType == SysStepLimit.type.dV_dt_SS ||
                    stepLimitType == SysStepLimit.type.Cutoff_I ||
                    stepLimitType == SysStepLimit.type.VUpperTime ||
                    stepLimitType == SysStepLimit.type.LowPowRestart ||
                    stepLimitType == SysStepLimit.type.Power_UL ||
                    stepLimitType == SysStepLimit.type.Power_LL
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                else if (
                    stepLimitType == SysStepLimit.type.Delta_Voltage ||
                    stepLimitType == SysStepLimit.type.Cut_IL ||
                    stepLimitType == SysStepLimit.type.Bounce_DV ||
                    stepLimitType == SysStepLimit.type.HOT ||
                    stepLimitType == SysStepLimit.type.COT ||
                    stepLimitType == SysStepLimit.type.UV ||
                    stepLimitType == SysStepLimit.type.Main_DaC ||
                    stepLimitType == SysStepLimit.type.Main_Current ||
                    stepLimitType == SysStepLimit.type.Loop_Cnt ||
                    stepLimitType == SysStepLimit.type.sec ||
                    stepLimitType == SysStepLimit.type.Delta_DaC ||
                    stepLimitType == SysStepLimit.type.Delta_Current ||
                    stepLimitType == SysStepLimit.type.Jump_Step ||
                    stepLimitType == SysStepLimit.type.hour ||
                    stepLimitType == SysStepLimit.type.Jump_Threshold ||
                    stepLimitType == SysStepLimit.type.min ||
                    stepLimitType == SysStepLimit.type.Delta_Time ||
                    stepLimitType == SysStepLimit.type.Bounce_DI
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; continue; }
                else if (
                    ((int)stepLimitType > 100 && (int)stepLimitType < 110) ||
                    ((int)stepLimitType > 200 && (int)stepLimitType < 261) ||
                    ((int)stepLimitType > 300 && (int)stepLimitType < 304)
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; continue; }
                else
                {
                    // Reached only when no named list matched and the integer value lies outside
                    // the three ranges tested just above. Those bounds are exclusive, so only
                    // 101–109, 201–260 and 301–303 are editable. For example, 205 passes >200 &&
                    // <261 and stays editable, while 110, 200, 261 and 300 all land here and are
                    // locked and greyed.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = _disableColor; continue;
                }
            }
        }

        /// <summary>
        /// Applies the rules for the step type coloured by StepType.type.CCCVDChg. Compared with
        /// the CCCR_Chg method, Voltage and dV_dt_SS are editable and Condition_DaC is locked and
        /// greyed. The rate pair, the locked-but-coloured list and the numeric ranges give the same
        /// outcomes as in that method.
        /// </summary>
        void InitStepBackgroundColorCRCVDChg(DataGridViewRow row)
        {
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // Here the limit type is derived from the column's Name through
                // SysStepLimit.TextToType instead of IStepColumn.T. Columns therefore need no
                // IStepColumn cast, but a column only gets its intended rule if TextToType maps
                // its name to that type.
                SysStepLimit.type stepLimitType = SysStepLimit.TextToType(column.Name);

                // As in the method above, the colour comes from a different StepType value than
                // this method's own name suggests; GetBackColor is called with CCCVDChg.
                Color backColor = GetBackColor(StepType.type.CCCVDChg);
                // These arms omit continue. Each arm is the last statement in the loop body, so
                // every cell gets the same treatment it would get with continue.
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                else if (stepLimitType == SysStepLimit.type.Rate)
                {
                    // Same Rate rule as in the CCCR_Chg method: locked and greyed only when rate
                    // mode is on and Rate_i is displayed, editable in the step colour otherwise.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.Rate_i) == true) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                    else { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                }
                else if (stepLimitType == SysStepLimit.type.Rate_i)
                {
                    // Rate_i is editable whenever IsRateModee(_rateType) is true, whether or not
                    // it is displayed, and locked and greyed when rate mode is off.
                    if (Common.Step.IsRateModee(_rateType)) { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                    else { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                }
                else if (
                    stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Current ||
                    stepLimitType == SysStepLimit.type.Voltage ||
                    stepLimitType == SysStepLimit.type.Condition_Current ||
                    stepLimitType == SysStepLimit.type.Capacity ||
                    stepLimitType == SysStepLimit.type.OriginalCapacity ||
                    stepLimitType == SysStepLimit.type.DaC ||
                    stepLimitType == SysStepLimit.type.Voltage_UL ||
                    stepLimitType == SysStepLimit.type.Voltage_LL ||
                    stepLimitType == SysStepLimit.type.Current_UL ||
                    stepLimitType == SysStepLimit.type.Current_LL ||
                    stepLimitType == SysStepLimit.type.DaC_UL ||
                    stepLimitType == SysStepLimit.type.DaC_LL ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety ||
                    stepLimitType == SysStepLimit.type.dV_dt_SS ||
                    stepLimitType == SysStepLimit.type.DaC_Safety ||
                    stepLimitType == SysStepLimit.type.Current_Safety ||
                    stepLimitType == SysStepLimit.type.Power_Safety ||
                    stepLimitType == SysStepLimit.type.Capacity_Safety ||
                    stepLimitType == SysStepLimit.type.HoldOff_Safety
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                else if (
                    stepLimitType == SysStepLimit.type.Condition_Voltage ||
                    stepLimitType == SysStepLimit.type.Power ||
                    stepLimitType == SysStepLimit.type.Condition_DaC ||
                    stepLimitType == SysStepLimit.type.Cut_CV ||
                    stepLimitType == SysStepLimit.type.Rate_cv ||
                    stepLimitType == SysStepLimit.type.Def_Capacity ||
                    stepLimitType == SysStepLimit.type.VUpper ||
                    stepLimitType == SysStepLimit.type.Cutoff_V ||
                    stepLimitType == SysStepLimit.type.Cutoff_I ||
                    stepLimitType == SysStepLimit.type.VUpperTime ||
                    stepLimitType == SysStepLimit.type.LowPowRestart ||
                    stepLimitType == SysStepLimit.type.Power_UL ||
                    stepLimitType == SysStepLimit.type.Power_LL
                    )
                {
                    // Condition_DaC belongs to this locked and greyed group here, whereas the
                    // CCCR_Chg method leaves it editable. Power and the Cut_CV/Rate_cv pair are
                    // greyed in all three charge methods.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = _disableColor;
                }
                else if (
                    stepLimitType == SysStepLimit.type.Delta_Voltage ||
                    stepLimitType == SysStepLimit.type.Cut_IL ||
                    stepLimitType == SysStepLimit.type.Bounce_DV ||
                    stepLimitType == SysStepLimit.type.HOT ||
                    stepLimitType == SysStepLimit.type.COT ||
                    stepLimitType == SysStepLimit.type.UV ||
                    stepLimitType == SysStepLimit.type.Main_DaC ||
                    stepLimitType == SysStepLimit.type.Main_Current ||
                    stepLimitType == SysStepLimit.type.Loop_Cnt ||
                    stepLimitType == SysStepLimit.type.sec ||
                    stepLimitType == SysStepLimit.type.Delta_DaC ||
                    stepLimitType == SysStepLimit.type.Delta_Current ||
                    stepLimitType == SysStepLimit.type.Jump_Step ||
                    stepLimitType == SysStepLimit.type.Jump_Threshold ||
                    stepLimitType == SysStepLimit.type.hour ||
                    stepLimitType == SysStepLimit.type.min ||
                    stepLimitType == SysStepLimit.type.Delta_Time ||
                    stepLimitType == SysStepLimit.type.Bounce_DI
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                else if (
                    ((int)stepLimitType > 100 && (int)stepLimitType < 110) ||
                    ((int)stepLimitType > 200 && (int)stepLimitType < 261) ||
                    ((int)stepLimitType > 300 && (int)stepLimitType < 304)
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                else
                {
                    // Same fallback as in the CCCR_Chg method: any type not named above and
                    // outside the exclusive ranges 100–110, 200–261 and 300–304 is locked and
                    // greyed.
                    SetReadOnly(cell, true); cell.Style.BackColor = _disableColor;
                }
            }
        }
        /// <summary>
        /// Applies the rules for the step type coloured by StepType.type.CCCVChg. Taken together,
        /// its outcomes equal those of the CCCVDChg method except for dV_dt_SS, which is locked and
        /// greyed here as in the CCCR_Chg method. The later tests are split between a switch and an
        /// if/else chain inside the switch's default section.
        /// </summary>
        void InitStepBackgroundColorCRCVChg(DataGridViewRow row)
        {
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // The type again comes from the column name via TextToType, so the same naming
                // requirement applies as in the CCCVDChg method.
                SysStepLimit.type stepLimitType = SysStepLimit.TextToType(column.Name);
                Color backColor = GetBackColor(StepType.type.CCCVChg);
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                else if (stepLimitType == SysStepLimit.type.Rate)
                {
                    // Rate is locked and greyed only when rate mode is on and Rate_i is displayed;
                    // otherwise it is editable.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.Rate_i) == true) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                    else { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                }
                else if (stepLimitType == SysStepLimit.type.Rate_i)
                {
                    // Rate_i is editable exactly when IsRateModee(_rateType) is true.
                    if (Common.Step.IsRateModee(_rateType)) { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                    else { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                }
                else if (
                    stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Current ||
                    stepLimitType == SysStepLimit.type.Voltage ||
                    stepLimitType == SysStepLimit.type.Condition_Current ||
                    stepLimitType == SysStepLimit.type.Capacity ||
                    stepLimitType == SysStepLimit.type.OriginalCapacity ||
                    stepLimitType == SysStepLimit.type.DaC ||
                    stepLimitType == SysStepLimit.type.Voltage_UL ||
                    stepLimitType == SysStepLimit.type.Voltage_LL ||
                    stepLimitType == SysStepLimit.type.Current_UL ||
                    stepLimitType == SysStepLimit.type.Current_LL ||
                    stepLimitType == SysStepLimit.type.DaC_UL ||
                    stepLimitType == SysStepLimit.type.DaC_LL ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety ||
                    stepLimitType == SysStepLimit.type.DaC_Safety ||
                    stepLimitType == SysStepLimit.type.Current_Safety ||
                    stepLimitType == SysStepLimit.type.Power_Safety ||
                    stepLimitType == SysStepLimit.type.Capacity_Safety ||
                    stepLimitType == SysStepLimit.type.HoldOff_Safety
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                else
                {
                    // Values reaching this switch have already failed the UNDEF, rate-pair and
                    // editable tests. The switch only separates the two condition columns, and
                    // every other value drops to the default section.
                    switch (stepLimitType)
                    {
                        // Condition_Voltage and Condition_DaC share one body because the first
                        // case label is empty; both end locked and greyed.
                        case SysStepLimit.type.Condition_Voltage:
                        case SysStepLimit.type.Condition_DaC:
                            { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; break; }

                        // The default section holds the remaining greyed, locked-but-coloured and
                        // range tests, in the same order as the other methods.
                        default:
                            {
                                // Condition_Voltage and Condition_DaC are left out of this greyed
                                // list because the case above already handled them; dV_dt_SS is in
                                // it, which is where this method differs from the CCCVDChg rules.
                                if (
                                    stepLimitType == SysStepLimit.type.Power ||
                                    stepLimitType == SysStepLimit.type.Cut_CV ||
                                    stepLimitType == SysStepLimit.type.Rate_cv ||
                                    stepLimitType == SysStepLimit.type.Def_Capacity ||
                                    stepLimitType == SysStepLimit.type.VUpper ||
                                    stepLimitType == SysStepLimit.type.Cutoff_V ||
                                    stepLimitType == SysStepLimit.type.dV_dt_SS ||
                                    stepLimitType == SysStepLimit.type.Cutoff_I ||
                                    stepLimitType == SysStepLimit.type.VUpperTime ||
                                    stepLimitType == SysStepLimit.type.LowPowRestart ||
                                    stepLimitType == SysStepLimit.type.Power_UL ||
                                    stepLimitType == SysStepLimit.type.Power_LL
                                    )
                                { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                                else if (
                                    stepLimitType == SysStepLimit.type.Delta_Voltage ||
                                    stepLimitType == SysStepLimit.type.Cut_IL ||
                                    stepLimitType == SysStepLimit.type.Bounce_DV ||
                                    stepLimitType == SysStepLimit.type.HOT ||
                                    stepLimitType == SysStepLimit.type.COT ||
                                    stepLimitType == SysStepLimit.type.UV ||
                                    stepLimitType == SysStepLimit.type.Main_DaC ||
                                    stepLimitType == SysStepLimit.type.Main_Current ||
                                    stepLimitType == SysStepLimit.type.Loop_Cnt ||
                                    stepLimitType == SysStepLimit.type.sec ||
                                    stepLimitType == SysStepLimit.type.Delta_DaC ||
                                    stepLimitType == SysStepLimit.type.Delta_Current ||
                                    stepLimitType == SysStepLimit.type.Jump_Step ||
                                    stepLimitType == SysStepLimit.type.hour ||
                                    stepLimitType == SysStepLimit.type.Jump_Threshold ||
                                    stepLimitType == SysStepLimit.type.min ||
                                    stepLimitType == SysStepLimit.type.Delta_Time ||
                                    stepLimitType == SysStepLimit.type.Bounce_DI
                                    )
                                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                                else if (
                                    ((int)stepLimitType > 100 && (int)stepLimitType < 110) ||
                                    ((int)stepLimitType > 200 && (int)stepLimitType < 261) ||
                                    ((int)stepLimitType > 300 && (int)stepLimitType < 304)
                                    )
                                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                                else
                                {
                                    // Catch-all for anything not named and outside 101–109,
                                    // 201–260 and 301–303: locked and greyed.
                                    SetReadOnly(cell, true); cell.Style.BackColor = _disableColor;
                                }
                                // This break ends the default section of the switch, as C#
                                // requires. It does not leave the for loop, so the remaining
                                // columns of the row are still processed.
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the rules for Pause rows: only delay and Voltage_Safety are editable, in the
        /// Pause colour. Everything else is locked and greyed, including UNDEF and any type in the
        /// numeric ranges that the other methods leave editable, because this method checks no
        /// ranges at all.
        /// </summary>
        void InitStepBackgroundColorPause(DataGridViewRow row)
        {
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // The same IStepColumn cast precondition applies: a column that does not implement
                // the interface throws here.
                SysStepLimit.type stepLimitType = ((IStepColumn)column).T;
                Color backColor = GetBackColor(StepType.type.Pause);
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                else if (
                    stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety)
                {
                    // Only these two types reach the editable state on a Pause row.
                    SetReadOnly(cell, false); cell.Style.BackColor = backColor;
                }
                else
                {
                    // The catch-all covers every other type, so any new limit column stays locked
                    // on Pause rows until it is added to the editable list above.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = _disableColor;
                }
            }
        }
        /// <summary>
        /// Applies the rules for Pulse rows. Delay and every named safety limit except DaC_Safety
        /// are editable. Current, Voltage, Delta_DaC and Delta_Current are shown in the Pulse
        /// colour but locked. Rate columns, condition columns, capacities and most limits are
        /// locked and greyed. The loop, jump, timing and bounce columns are locked in the Pulse
        /// colour, and the numeric ranges stay editable. No rate-mode check is made.
        /// </summary>
        void InitStepBackgroundColorPulse(DataGridViewRow row)
        {
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // The type comes from IStepColumn.T, so the cast precondition described for the
                // CCCR_Chg method holds here too.
                SysStepLimit.type stepLimitType = ((IStepColumn)column).T;
                Color backColor = GetBackColor(StepType.type.Pulse);
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                else if (
                    stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety ||
                    stepLimitType == SysStepLimit.type.Current_Safety ||
                    stepLimitType == SysStepLimit.type.Power_Safety ||
                    stepLimitType == SysStepLimit.type.Capacity_Safety ||
                    stepLimitType == SysStepLimit.type.HoldOff_Safety
                    )
                {
                    // This continue ends the arm. Later arms omit it because each is already the
                    // final statement in the loop body, so any code added after the chain would
                    // run only for those later arms.
                    SetReadOnly(cell, false); cell.Style.BackColor = backColor; continue;
                }
                else if (
                    stepLimitType == SysStepLimit.type.Current ||
                    stepLimitType == SysStepLimit.type.Voltage ||
                    stepLimitType == SysStepLimit.type.Delta_DaC ||
                    stepLimitType == SysStepLimit.type.Delta_Current
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                else if (
                    stepLimitType == SysStepLimit.type.Condition_DaC ||
                    stepLimitType == SysStepLimit.type.Cut_CV ||
                    stepLimitType == SysStepLimit.type.Rate_cv ||
                    stepLimitType == SysStepLimit.type.Condition_Current ||
                    stepLimitType == SysStepLimit.type.Capacity ||
                    stepLimitType == SysStepLimit.type.Condition_Voltage ||
                    stepLimitType == SysStepLimit.type.Power ||
                    stepLimitType == SysStepLimit.type.OriginalCapacity ||
                    stepLimitType == SysStepLimit.type.Rate ||
                    stepLimitType == SysStepLimit.type.Rate_i ||
                    stepLimitType == SysStepLimit.type.DaC ||
                    stepLimitType == SysStepLimit.type.Voltage_UL ||
                    stepLimitType == SysStepLimit.type.Voltage_LL ||
                    stepLimitType == SysStepLimit.type.Current_UL ||
                    stepLimitType == SysStepLimit.type.Current_LL ||
                    stepLimitType == SysStepLimit.type.Def_Capacity ||
                    stepLimitType == SysStepLimit.type.Cut_IL ||
                    stepLimitType == SysStepLimit.type.dV_dt_SS ||
                    stepLimitType == SysStepLimit.type.Cutoff_I ||
                    stepLimitType == SysStepLimit.type.DaC_Safety ||
                    stepLimitType == SysStepLimit.type.LowPowRestart ||
                    stepLimitType == SysStepLimit.type.Power_UL ||
                    stepLimitType == SysStepLimit.type.Power_LL
                    )
                {
                    // Rate and Rate_i are in this greyed group, so a Pulse row never allows a rate
                    // entry, whatever _rateType holds.
                    SetReadOnly(cell, true); cell.Style.BackColor = _disableColor;
                }
                else if (
                    stepLimitType == SysStepLimit.type.DaC_UL ||
                    stepLimitType == SysStepLimit.type.DaC_LL ||
                    stepLimitType == SysStepLimit.type.VUpper ||
                    stepLimitType == SysStepLimit.type.Cutoff_V ||
                    stepLimitType == SysStepLimit.type.VUpperTime
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                else if (
                    (stepLimitType == SysStepLimit.type.HOT) ||
                    (stepLimitType == SysStepLimit.type.COT) ||
                    (stepLimitType == SysStepLimit.type.UV) ||
                    (stepLimitType == SysStepLimit.type.Bounce_DV) ||
                    (stepLimitType == SysStepLimit.type.Main_DaC) ||
                    (stepLimitType == SysStepLimit.type.Main_Current) ||
                    (stepLimitType == SysStepLimit.type.Delta_Voltage) ||
                    (stepLimitType == SysStepLimit.type.Loop_Cnt) ||
                    (stepLimitType == SysStepLimit.type.sec) ||
                    (stepLimitType == SysStepLimit.type.Jump_Threshold) ||
                    (stepLimitType == SysStepLimit.type.Delta_Time) ||
                    (stepLimitType == SysStepLimit.type.Jump_Step) ||
                    (stepLimitType == SysStepLimit.type.hour) ||
                    (stepLimitType == SysStepLimit.type.min) ||
                    (stepLimitType == SysStepLimit.type.Bounce_DI)
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                else if (
                    ((int)stepLimitType > 100 && (int)stepLimitType < 110) ||
                    ((int)stepLimitType > 200 && (int)stepLimitType < 261) ||
                    ((int)stepLimitType > 300 && (int)stepLimitType < 304)
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                else
                {
                    // Catch-all: types not named and outside 101–109, 201–260 and 301–303 are
                    // locked and greyed.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = _disableColor;
                }
            }
        }
        /// <summary>
        /// Applies the rules for Slope rows. Every list matches the Pulse method branch for branch,
        /// so the only difference in outcome is the colour from GetBackColor(StepType.type.Slope).
        /// A change to either method has to be copied to the other if Pulse and Slope rows are to
        /// keep behaving alike.
        /// </summary>
        void InitStepBackgroundColorSlope(DataGridViewRow row)
        {
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // Same IStepColumn cast precondition as the other methods that read T.
                SysStepLimit.type stepLimitType = ((IStepColumn)column).T;
                Color backColor = GetBackColor(StepType.type.Slope);
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                else if (
                    stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety ||
                    stepLimitType == SysStepLimit.type.Current_Safety ||
                    stepLimitType == SysStepLimit.type.Power_Safety ||
                    stepLimitType == SysStepLimit.type.Capacity_Safety ||
                    stepLimitType == SysStepLimit.type.HoldOff_Safety
                    )
                {
                    // Delay and the safety limits other than DaC_Safety are the only named types
                    // left editable on Slope rows.
                    SetReadOnly(cell, false); cell.Style.BackColor = backColor; continue;
                }
                else if (
                    stepLimitType == SysStepLimit.type.Current ||
                    stepLimitType == SysStepLimit.type.Voltage ||
                    stepLimitType == SysStepLimit.type.Delta_DaC ||
                    stepLimitType == SysStepLimit.type.Delta_Current
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                else if (
                    stepLimitType == SysStepLimit.type.Condition_DaC ||
                    stepLimitType == SysStepLimit.type.Cut_CV ||
                    stepLimitType == SysStepLimit.type.Rate_cv ||
                    stepLimitType == SysStepLimit.type.Condition_Current ||
                    stepLimitType == SysStepLimit.type.Capacity ||
                    stepLimitType == SysStepLimit.type.Condition_Voltage ||
                    stepLimitType == SysStepLimit.type.Power ||
                    stepLimitType == SysStepLimit.type.OriginalCapacity ||
                    stepLimitType == SysStepLimit.type.Rate ||
                    stepLimitType == SysStepLimit.type.Rate_i ||
                    stepLimitType == SysStepLimit.type.DaC ||
                    stepLimitType == SysStepLimit.type.Voltage_UL ||
                    stepLimitType == SysStepLimit.type.Voltage_LL ||
                    stepLimitType == SysStepLimit.type.Current_UL ||
                    stepLimitType == SysStepLimit.type.Current_LL ||
                    stepLimitType == SysStepLimit.type.Def_Capacity ||
                    stepLimitType == SysStepLimit.type.Cut_IL ||
                    stepLimitType == SysStepLimit.type.dV_dt_SS ||
                    stepLimitType == SysStepLimit.type.Cutoff_I ||
                    stepLimitType == SysStepLimit.type.DaC_Safety ||
                    stepLimitType == SysStepLimit.type.LowPowRestart ||
                    stepLimitType == SysStepLimit.type.Power_UL ||
                    stepLimitType == SysStepLimit.type.Power_LL
                    )
                {
                    // Rate and Rate_i are greyed here as in Pulse, so rate mode has no effect on
                    // Slope rows.
                    SetReadOnly(cell, true); cell.Style.BackColor = _disableColor;
                }
                else if (
                    stepLimitType == SysStepLimit.type.DaC_UL ||
                    stepLimitType == SysStepLimit.type.DaC_LL ||
                    stepLimitType == SysStepLimit.type.VUpper ||
                    stepLimitType == SysStepLimit.type.Cutoff_V ||
                    stepLimitType == SysStepLimit.type.VUpperTime
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; }
                else if (
                    (stepLimitType == SysStepLimit.type.HOT) ||
                    (stepLimitType == SysStepLimit.type.COT) ||
                    (stepLimitType == SysStepLimit.type.UV) ||
                    (stepLimitType == SysStepLimit.type.Bounce_DV) ||
                    (stepLimitType == SysStepLimit.type.Main_DaC) ||
                    (stepLimitType == SysStepLimit.type.Main_Current) ||
                    (stepLimitType == SysStepLimit.type.Delta_Voltage) ||
                    (stepLimitType == SysStepLimit.type.Loop_Cnt) ||
                    (stepLimitType == SysStepLimit.type.sec) ||
                    (stepLimitType == SysStepLimit.type.Jump_Step) ||
                    (stepLimitType == SysStepLimit.type.Jump_Threshold) ||
                    (stepLimitType == SysStepLimit.type.hour) ||
                    (stepLimitType == SysStepLimit.type.min) ||
                    (stepLimitType == SysStepLimit.type.Delta_Time) ||
                    (stepLimitType == SysStepLimit.type.Bounce_DI)
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                else if (
                    ((int)stepLimitType > 100 && (int)stepLimitType < 110) ||
                    ((int)stepLimitType > 200 && (int)stepLimitType < 261) ||
                    ((int)stepLimitType > 300 && (int)stepLimitType < 304)
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                else
                {
                    // Catch-all: locked and greyed for any type outside the named lists and the
                    // exclusive ranges.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = _disableColor;
                }
            }
        }
        /// <summary>
        /// Applies the rules for Sim rows. Compared with Pulse, Cut_CV, Cutoff_I, Rate_cv and
        /// Cut_IL are locked but shown in the Sim colour instead of greyed. Every other type ends
        /// in the same state it gets on a Pulse row.
        /// </summary>
        void InitStepBackgroundColorSim(DataGridViewRow row)
        {
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // Same IStepColumn cast precondition: a column without the interface throws
                // InvalidCastException here.
                SysStepLimit.type stepLimitType = ((IStepColumn)column).T;
                Color backColor = GetBackColor(StepType.type.Sim);
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                else if (
                    stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety ||
                    stepLimitType == SysStepLimit.type.Current_Safety ||
                    stepLimitType == SysStepLimit.type.Power_Safety ||
                    stepLimitType == SysStepLimit.type.Capacity_Safety ||
                    stepLimitType == SysStepLimit.type.HoldOff_Safety
                    )
                {
                    // Delay and the safety limits other than DaC_Safety are the only named types
                    // editable on Sim rows.
                    SetReadOnly(cell, false); cell.Style.BackColor = backColor;
                    continue;
                }
                else if (
                    stepLimitType == SysStepLimit.type.Current ||
                    stepLimitType == SysStepLimit.type.Voltage ||
                    stepLimitType == SysStepLimit.type.Cut_CV ||
                    stepLimitType == SysStepLimit.type.Cutoff_I ||
                    stepLimitType == SysStepLimit.type.Rate_cv
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                else if (
                    stepLimitType == SysStepLimit.type.Condition_DaC ||
                    stepLimitType == SysStepLimit.type.Condition_Current ||
                    stepLimitType == SysStepLimit.type.Capacity ||
                    stepLimitType == SysStepLimit.type.Condition_Voltage ||
                    stepLimitType == SysStepLimit.type.Power ||
                    stepLimitType == SysStepLimit.type.OriginalCapacity ||
                    stepLimitType == SysStepLimit.type.Rate ||
                    stepLimitType == SysStepLimit.type.Rate_i ||
                    stepLimitType == SysStepLimit.type.DaC ||
                    stepLimitType == SysStepLimit.type.Voltage_UL ||
                    stepLimitType == SysStepLimit.type.Voltage_LL ||
                    stepLimitType == SysStepLimit.type.Current_UL ||
                    stepLimitType == SysStepLimit.type.Current_LL ||
                    stepLimitType == SysStepLimit.type.Def_Capacity ||
                    stepLimitType == SysStepLimit.type.DaC_UL ||
                    stepLimitType == SysStepLimit.type.DaC_LL ||
                    stepLimitType == SysStepLimit.type.VUpper ||
                    stepLimitType == SysStepLimit.type.Cutoff_V ||
                    stepLimitType == SysStepLimit.type.VUpperTime ||
                    stepLimitType == SysStepLimit.type.dV_dt_SS ||
                    stepLimitType == SysStepLimit.type.DaC_Safety ||
                    stepLimitType == SysStepLimit.type.LowPowRestart ||
                    stepLimitType == SysStepLimit.type.Power_UL ||
                    stepLimitType == SysStepLimit.type.Power_LL
                    )
                {
                    // Rate and Rate_i sit in this greyed list, so as with Pulse and Slope,
                    // _rateType has no effect on Sim rows.
                    SetReadOnly(cell, true); cell.Style.BackColor = _disableColor;
                }
                else if (
                    (stepLimitType == SysStepLimit.type.Delta_Voltage) ||
                    (stepLimitType == SysStepLimit.type.Cut_IL) ||
                    (stepLimitType == SysStepLimit.type.Bounce_DV) ||
                    (stepLimitType == SysStepLimit.type.HOT) ||
                    (stepLimitType == SysStepLimit.type.COT) ||
                    (stepLimitType == SysStepLimit.type.UV) ||
                    (stepLimitType == SysStepLimit.type.Main_DaC) ||
                    (stepLimitType == SysStepLimit.type.Main_Current) ||
                    (stepLimitType == SysStepLimit.type.Loop_Cnt) ||
                    (stepLimitType == SysStepLimit.type.sec) ||
                    (stepLimitType == SysStepLimit.type.Jump_Threshold) ||
                    (stepLimitType == SysStepLimit.type.Delta_DaC) ||
                    (stepLimitType == SysStepLimit.type.Delta_Current) ||
                    (stepLimitType == SysStepLimit.type.Jump_Step) ||
                    (stepLimitType == SysStepLimit.type.hour) ||
                    (stepLimitType == SysStepLimit.type.min) ||
                    (stepLimitType == SysStepLimit.type.Delta_Time) ||
                    (stepLimitType == SysStepLimit.type.Bounce_DI)
                    )
                { SetReadOnly(cell, true); cell.Style.BackColor = backColor; }
                else if (
                    ((int)stepLimitType > 100 && (int)stepLimitType < 110) ||
                    ((int)stepLimitType > 200 && (int)stepLimitType < 261) ||
                    ((int)stepLimitType > 300 && (int)stepLimitType < 304)
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                else
                {
                    // Catch-all for any type not named and outside 101–109, 201–260 and 301–303:
                    // locked and greyed.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = _disableColor;
                }
            }
        }
        /// <summary>
        /// Applies the rules for the step type coloured by StepType.type.PCCCVChg. It adds a second
        /// rate pair, in which Cut_CV relates to Rate_cv as Rate relates to Rate_i. It also makes
        /// Def_Capacity, Cutoff_V and Cutoff_I editable and greys OriginalCapacity. Pattern_Count
        /// and Pattern_Step are shown locked in the step colour; no other method here names them.
        /// </summary>
        void InitStepBackgroundColorPCCCVChg(DataGridViewRow row)
        {
            for (int k = 0; k < dataGridView1.Columns.Count; k++)
            {
                DataGridViewColumn column = dataGridView1.Columns[k];
                DataGridViewCell cell = row.Cells[k];

                // Same IStepColumn cast precondition as in the other methods that read T.
                SysStepLimit.type stepLimitType = ((IStepColumn)column).T;
                Color backColor = GetBackColor(StepType.type.PCCCVChg);
                // UNDEF is checked before both rate pairs, so a column without a type is never
                // treated as a rate column.
                if (stepLimitType == SysStepLimit.type.UNDEF) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                else if (stepLimitType == SysStepLimit.type.Cut_CV)
                {
                    // Cut_CV is locked and greyed only when IsRateModee(_rateType) is true and
                    // Rate_cv is displayed. Example: with rate mode on and Rate_cv shown, Cut_CV
                    // is locked and Rate_cv editable. With rate mode off, Cut_CV is editable and
                    // Rate_cv locked.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.Rate_cv) == true) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                    else { SetReadOnly(cell, false); cell.Style.BackColor = backColor; continue; }
                }
                else if (stepLimitType == SysStepLimit.type.Rate)
                {
                    // Rate follows the same rule against Rate_i as in the charge methods: locked
                    // only when rate mode is on and Rate_i is displayed.
                    if (Common.Step.IsRateModee(_rateType) && IsDisplay(SysStepLimit.type.Rate_i) == true) { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                    else { SetReadOnly(cell, false); cell.Style.BackColor = backColor; continue; }
                }
                else if (stepLimitType == SysStepLimit.type.Rate_cv ||
                    stepLimitType == SysStepLimit.type.Rate_i)
                {
                    // Rate_cv and Rate_i share one rule. Each is editable in the step colour when
                    // IsRateModee(_rateType) is true and locked and greyed otherwise, regardless
                    // of IsDisplay.
                    if (Common.Step.IsRateModee(_rateType)) { SetReadOnly(cell, false); cell.Style.BackColor = backColor; continue; }
                    else { SetReadOnly(cell, true); cell.Style.BackColor = _disableColor; continue; }
                }
                else if (stepLimitType == SysStepLimit.type.delay ||
                    stepLimitType == SysStepLimit.type.Current ||
                    stepLimitType == SysStepLimit.type.Voltage ||
                    stepLimitType == SysStepLimit.type.Condition_Current ||
                    stepLimitType == SysStepLimit.type.Capacity ||
                    stepLimitType == SysStepLimit.type.DaC ||
                    stepLimitType == SysStepLimit.type.Voltage_UL ||
                    stepLimitType == SysStepLimit.type.Voltage_LL ||
                    stepLimitType == SysStepLimit.type.Current_UL ||
                    stepLimitType == SysStepLimit.type.Current_LL ||
                    stepLimitType == SysStepLimit.type.Def_Capacity ||
                    stepLimitType == SysStepLimit.type.DaC_UL ||
                    stepLimitType == SysStepLimit.type.DaC_LL ||
                    stepLimitType == SysStepLimit.type.Cutoff_V ||
                    stepLimitType == SysStepLimit.type.Voltage_Safety ||
                    stepLimitType == SysStepLimit.type.Cutoff_I ||
                    stepLimitType == SysStepLimit.type.Current_Safety ||
                    stepLimitType == SysStepLimit.type.Power_Safety ||
                    stepLimitType == SysStepLimit.type.Capacity_Safety ||
                    stepLimitType == SysStepLimit.type.HoldOff_Safety)
                {
                    // From this arm on, continue is omitted because each arm is the final
                    // statement in the loop body. Code added after the if/else chain would run for
                    // these types but not for the earlier arms, which do continue.
                    SetReadOnly(cell, false); cell.Style.BackColor = backColor;
                }
                else if (
                    stepLimitType == SysStepLimit.type.Condition_DaC ||
                    stepLimitType == SysStepLimit.type.Condition_Voltage ||
                    stepLimitType == SysStepLimit.type.Power ||
                    stepLimitType == SysStepLimit.type.OriginalCapacity ||
                    stepLimitType == SysStepLimit.type.VUpper ||
                    stepLimitType == SysStepLimit.type.VUpperTime ||
                    stepLimitType == SysStepLimit.type.dV_dt_SS ||
                    stepLimitType == SysStepLimit.type.DaC_Safety ||
                    stepLimitType == SysStepLimit.type.LowPowRestart ||
                    stepLimitType == SysStepLimit.type.Power_UL ||
                    stepLimitType == SysStepLimit.type.Power_LL
                    )
                {
                    // OriginalCapacity is greyed here, while all three charge methods leave it
                    // editable.
                    SetReadOnly(cell, true); cell.Style.BackColor = _disableColor;
                }
                else if (
                    stepLimitType == SysStepLimit.type.Delta_Voltage ||
                    stepLimitType == SysStepLimit.type.Cut_IL ||
                    stepLimitType == SysStepLimit.type.Bounce_DV ||
                    stepLimitType == SysStepLimit.type.HOT ||
                    stepLimitType == SysStepLimit.type.COT ||
                    stepLimitType == SysStepLimit.type.UV ||
                    stepLimitType == SysStepLimit.type.Main_DaC ||
                    stepLimitType == SysStepLimit.type.Main_Current ||
                    (stepLimitType == SysStepLimit.type.Pattern_Count) ||
                    (stepLimitType == SysStepLimit.type.Pattern_Step) ||
                    stepLimitType == SysStepLimit.type.Loop_Cnt ||
                    stepLimitType == SysStepLimit.type.sec ||
                    stepLimitType == SysStepLimit.type.Delta_DaC ||
                    stepLimitType == SysStepLimit.type.Delta_Current ||
                    stepLimitType == SysStepLimit.type.Jump_Step ||
                    stepLimitType == SysStepLimit.type.Jump_Threshold ||
                    stepLimitType == SysStepLimit.type.hour ||
                    stepLimitType == SysStepLimit.type.min ||
                    stepLimitType == SysStepLimit.type.Delta_Time ||
                    stepLimitType == SysStepLimit.type.Bounce_DI
                    )
                {
                    // Pattern_Count and Pattern_Step are shown in the step colour but locked,
                    // alongside the loop, jump, timing and bounce columns.
                    SetReadOnly(cell, true); cell.Style.BackColor = backColor;
                }
                else if (
                    ((int)stepLimitType > 100 && (int)stepLimitType < 110) ||
                    ((int)stepLimitType > 200 && (int)stepLimitType < 261) ||
                    ((int)stepLimitType > 300 && (int)stepLimitType < 304)
                    )
                { SetReadOnly(cell, false); cell.Style.BackColor = backColor; }
                else
                {
                    // Catch-all for any type outside the named lists and the exclusive ranges
                    // 100–110, 200–261 and 300–304: locked and greyed.
                    SetReadOnly(cell, true);
                    cell.Style.BackColor = _disableColor;
                }
            }
        }
    }

}
