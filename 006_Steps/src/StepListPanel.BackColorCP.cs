/*
 * Sets each cell of one grid row to read-only or editable through SetReadOnly and gives it a
 * background colour, with one method per step type and the same ladder of tests in each. Each
 * method walks dataGridView1's columns by index and pairs each column with the row's cell at the
 * same index. It resolves the column's SysStepLimit.type, by the IStepColumn cast in four methods
 * and by SysStepLimit.TextToType on the column Name in the CPCVD and CPCV methods, and fetches the
 * step type's colour from GetBackColor. Editable cells get that colour and most locked cells get
 * _disableColor, but Priority_info and a fixed list such as Guid and Memo stay locked in the step
 * colour. The first branches read the shared _rateType through Step.IsRateModee, and LimitVolt
 * also reads IsDisplay. Columns named in no list fall to a strict range test on the enum's integer
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CommonCtrl;
using Common;
using Step = Common.Step;

namespace Steps
{
    public partial class StepListPanel : Panel
    {
        /// <summary>
        /// Applies the cell rules for a row with colour key StepType.type.CCCVChg. Only this method
        /// gives LimitCurr its own rate-mode test and lets LimitRate share the r_resis branch,
        /// where both are editable only in rate mode. SetVo and all four offset columns are
        /// editable here. Time, LimitPow, StepToPw and both voltage range columns are locked.
        /// CSetInequityVo and CSetInequityCu join its locked-but-coloured list, whereas the other
        /// methods leave them to the range test.
        /// </summary>
        private void InitStepBackgroundColorCCCVChg(DataGridViewRow row)
        {

            // Column i and row.Cells[i] are treated as the same cell, so the row must have at
            // least as many cells as dataGridView1 has columns, in the same order, or the Cells
            // indexer throws. With zero columns the loop body never runs and the row is left
            // unchanged.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn Tx = dataGridView1.Columns[i];
                // Only this cell's own Style is changed, so the column's default style and the
                // other rows are untouched.
                DataGridViewCell Dg = row.Cells[i];

                // The cast requires every column of dataGridView1 to implement IStepColumn. A
                // column that does not throws InvalidCastException, and the cells of earlier
                // columns keep the states already written.
                SysStepLimit.type type = ((IStepColumn)Tx).T;
                // The key is the same on every pass, so every editable cell, and every locked cell
                // that keeps the step colour, ends with one shared colour per row. The branches
                // below only choose between this colour and _disableColor.
                Color Bc = GetBackColor(StepType.type.CCCVChg);

                // StepNo is locked in _disableColor by every method here, whatever the step type
                // or rate mode.
                if (type == SysStepLimit.type.StepNo)
                {
                    SetReadOnly(Dg, true);
                    Dg.Style.BackColor = _disableColor;
                }
                else if (type == SysStepLimit.type.LimitCurr)
                {
                    //(R-Mode Check,R/Disable)
                    if (Step.IsRateModee(_rateType) && IsDisplay((SysStepLimit.type)SysStepLimit.STEP_HideableItem.r_cset_cu))
                    {
                        // LimitCurr is locked only when both tests hold: the rate type is a rate
                        // mode and the r_cset_cu hideable item is displayed. The cast passes the
                        // STEP_HideableItem value to IsDisplay as a SysStepLimit.type with the
                        // same integer value.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                    else
                    {
                        // If either test fails, LimitCurr is editable in the step colour. For
                        // example, rate mode with r_cset_cu not displayed lands here.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                }
                else if (type == SysStepLimit.type.LimitVolt)
                {
                    //(R-Mode Check,R/Disable)
                    if (Step.IsRateModee(_rateType) && IsDisplay((SysStepLimit.type)SysStepLimit.STEP_HideableItem.r_cset_vo))
                    {
                        // Same rule as LimitCurr but keyed on r_cset_vo, so the two limit columns
                        // can be locked independently of each other.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                    else
                    {
                        // Outside rate mode the && stops before IsDisplay is called, so LimitVolt
                        // is always editable then.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                }
                else if (type == SysStepLimit.type.LimitRate || type == SysStepLimit.type.r_resis)
                {
                    //(R-ModeCheck, R/able)
                    if (Step.IsRateModee(_rateType))
                    {
                        // This test runs the other way from the limit columns: rate mode unlocks
                        // LimitRate and r_resis, and any other _rateType locks them, with no
                        // IsDisplay check.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        // Both columns share this branch, so for this step type they are always
                        // locked or unlocked together.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                }
                else if (                
                    type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.SetVo ||
                    type == SysStepLimit.type.StepToCa ||
                    type == SysStepLimit.type.StepToCp ||
                    type == SysStepLimit.type.Rate ||
                    type == SysStepLimit.type.VloV ||
                    type == SysStepLimit.type.VhiV ||
                    type == SysStepLimit.type.IloA ||
                    type == SysStepLimit.type.IhiA ||
                    type == SysStepLimit.type.CorrV ||
                    type == SysStepLimit.type.CorrC ||
                    type == SysStepLimit.type.VloOffsetV ||
                    type == SysStepLimit.type.StepToEa ||
                    type == SysStepLimit.type.IhiOffsetA ||
                    type == SysStepLimit.type.VhiOffsetV ||
                    type == SysStepLimit.type.StepToEp ||
                    type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.TempLo ||
                    type == SysStepLimit.type.IloOffsetA ||
                    type == SysStepLimit.type.TempHi)
                {
                    //(Modifiable)
                    SetReadOnly(Dg, false);
                    // These columns are editable in the step colour whatever _rateType is.
                    // LimitCurr, LimitVolt, LimitRate and r_resis are tested earlier, so adding
                    // one of them to this list would change nothing. PwLimit is in neither this
                    // list nor the locked one, so the range test at the end decides it.
                    Dg.Style.BackColor = Bc;
                }

                else if (
                    type == SysStepLimit.type.Time ||
                    type == SysStepLimit.type.Chmd ||
                    type == SysStepLimit.type.LimitPow ||
                    type == SysStepLimit.type.Resis ||
                    type == SysStepLimit.type.ICorr ||
                    type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.LoopCount ||
                    type == SysStepLimit.type.StepToPw ||
                    type == SysStepLimit.type.V_Range_Hi ||
                    type == SysStepLimit.type.V_Range_Lo)
                {
                    //(Disable)
                    SetReadOnly(Dg, true);
                    // Everything in this list is locked with _disableColor. Time, LimitPow and
                    // StepToPw sit here for this step type, while other methods below put some or
                    // all of them in the editable list.
                    Dg.Style.BackColor = _disableColor;
                }
                else
                {
                    // From here on the code handles types that none of the explicit lists named.
                    // Priority_info is locked but keeps the step colour, so its colour alone does
                    // not show that it is read-only.
                    if (type == SysStepLimit.type.Priority_info)
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        // These columns are also locked in the step colour. They are tested before
                        // the range test, so one whose integer value lies inside a range still
                        // stays read-only.
                        if ((type == SysStepLimit.type.Guid) || (type == SysStepLimit.type.PowerMeterPriority) || (type == SysStepLimit.type.CSetAccu_Action)
                            || (type == SysStepLimit.type.PatternGenDelay) || (type == SysStepLimit.type.Delta_V_Time) || (type == SysStepLimit.type.FAN_Action)
                            || (type == SysStepLimit.type.CSetInequityVo) || (type == SysStepLimit.type.CSetInequityCu)
                            || (type == SysStepLimit.type.CALoaderVLoVCheck) || (type == SysStepLimit.type.CALoaderVHiVCheck) || (type == SysStepLimit.type.DeviceSyncStepNo)
                            || (type == SysStepLimit.type.BufferStepCount) || (type == SysStepLimit.type.LgcySyncType) || (type == SysStepLimit.type.SyncSetDelta_T)
                            || (type == SysStepLimit.type.MDSyncMasterOnly) || (type == SysStepLimit.type.CSetHrsVo) || (type == SysStepLimit.type.CSetHrsCu)
                            || (type == SysStepLimit.type.PreStepAlwaysRebalance) || (type == SysStepLimit.type.Memo))
                        {
                            SetReadOnly(Dg, true);
                            // Locked with Bc, unlike the explicit locked list, which uses
                            // _disableColor.
                            Dg.Style.BackColor = Bc;
                        }
                        else if (((int)type > (int)SysStepLimit.type.ItemStart && (int)type < (int)SysStepLimit.type.ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CCCV_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CCCV_Chg_ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CPD_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CPD_Chg_ItemEnd))
                        {
                            // The three ranges use strict bounds on both ends, so a marker value
                            // such as ItemStart or ItemEnd never passes by itself. For example, if
                            // ItemStart were 10 and ItemEnd 20, values 11 to 19 become editable.
                            // Values 10 and 20 are locked unless they lie inside one of the other
                            // two ranges.
                            SetReadOnly(Dg, false);
                            Dg.Style.BackColor = Bc;
                            
                        }
                        else
                        {
                            // A type that matched nothing above, including one outside all three
                            // ranges, ends locked in _disableColor. A new column with no list
                            // entry and no place in a range is therefore read-only by default.
                            SetReadOnly(Dg, true);
                            Dg.Style.BackColor = _disableColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the cell rules for colour key StepType.type.CPDChg. LimitCurr and LimitRate have
        /// no rate-mode branch and are simply locked. Time, LimitPow, PwLimit, StepToPw, IhiOffsetA
        /// and both voltage range columns are editable. SetVo and the other three offset columns
        /// are locked.
        /// </summary>
        private void InitStepBackgroundColorCPDChg(DataGridViewRow row)
        {
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn Tx = dataGridView1.Columns[i];
                // Same index pairing as the CCCV method: the row needs a cell for each column of
                // dataGridView1.
                DataGridViewCell Dg = row.Cells[i];

                // Same IStepColumn cast as above, with the same InvalidCastException for a column
                // that does not implement it.
                SysStepLimit.type type = ((IStepColumn)Tx).T;
                Color Bc = GetBackColor(StepType.type.CPDChg);

                // StepNo is locked as in every other method.
                if (type == SysStepLimit.type.StepNo)
                {
                    SetReadOnly(Dg, true);
                    Dg.Style.BackColor = _disableColor;
                }
                else if (type == SysStepLimit.type.LimitVolt)
                {
                    //(R-Mode Check,R/Disable)
                    if (Step.IsRateModee(_rateType) && IsDisplay((SysStepLimit.type)SysStepLimit.STEP_HideableItem.r_cset_vo))
                    {
                        // In this step type LimitVolt is the only limit column with the rate-mode
                        // and r_cset_vo test, and it locks only when both hold.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                    else
                    {
                        // Outside rate mode IsDisplay is never reached, so LimitVolt is editable
                        // whatever the hideable item's state.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                }
                else if (type == SysStepLimit.type.r_resis)
                {
                    //(R-ModeCheck, R/able)
                    if (Step.IsRateModee(_rateType))
                    {
                        // Rate mode unlocks r_resis alone here. LimitRate, which shares this
                        // branch in the CCCV method, is in the locked list below.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                }
                else if (
                     type == SysStepLimit.type.CutoffVolt ||
                     type == SysStepLimit.type.CutoffCurr ||
                     type == SysStepLimit.type.Time ||
                     type == SysStepLimit.type.StepToCa ||
                     type == SysStepLimit.type.StepToCp ||
                     type == SysStepLimit.type.LimitPow ||
                     type == SysStepLimit.type.Rate ||
                     type == SysStepLimit.type.VloV ||
                     type == SysStepLimit.type.VhiV ||
                     type == SysStepLimit.type.IloA ||
                     type == SysStepLimit.type.IhiA ||
                     type == SysStepLimit.type.CorrV ||
                     type == SysStepLimit.type.CorrC ||
                     type == SysStepLimit.type.PwLimit ||
                     type == SysStepLimit.type.StepToEa ||
                     type == SysStepLimit.type.IhiOffsetA ||
                     type == SysStepLimit.type.StepToPw ||
                     type == SysStepLimit.type.StepToEp ||
                     type == SysStepLimit.type.LimitTime ||
                     type == SysStepLimit.type.TempLo ||
                     type == SysStepLimit.type.TempHi ||
                     type == SysStepLimit.type.V_Range_Hi ||
                     type == SysStepLimit.type.V_Range_Lo)
                {
                    //(Modifiable)
                    SetReadOnly(Dg, false);
                    // In contrast to the CCCV rules, the power columns and both voltage range
                    // columns are editable here, and PwLimit is named explicitly instead of being
                    // left to the range test.
                    Dg.Style.BackColor = Bc;
                }

                else if (
                    type == SysStepLimit.type.Chmd ||
                    type == SysStepLimit.type.SetVo ||
                    type == SysStepLimit.type.Resis ||
                    type == SysStepLimit.type.LimitCurr ||
                    type == SysStepLimit.type.LimitRate ||
                    type == SysStepLimit.type.ICorr ||
                    type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.VloOffsetV ||
                    type == SysStepLimit.type.VhiOffsetV ||
                    type == SysStepLimit.type.LoopCount ||
                    type == SysStepLimit.type.IloOffsetA)

                {
                    //(Disable)
                    SetReadOnly(Dg, true);
                    // LimitCurr and LimitRate are locked here with no rate-mode check, so
                    // _rateType has no effect on them for this step type.
                    Dg.Style.BackColor = _disableColor;
                }
                else
                {
                    // The fallback from here matches the CCCV method except that CSetInequityVo
                    // and CSetInequityCu are missing from the next list, so the range test settles
                    // them.
                    if (type == SysStepLimit.type.Priority_info)
                    {
                        SetReadOnly(Dg, true);
                        // Read-only in the step colour, the same as in every method here.
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        // These columns are locked in the step colour. This list must stay ahead
                        // of the range test, or members inside a range would become editable.
                        if ((type == SysStepLimit.type.Guid) || (type == SysStepLimit.type.PowerMeterPriority) || (type == SysStepLimit.type.CSetAccu_Action) || (type == SysStepLimit.type.PatternGenDelay) || (type == SysStepLimit.type.Delta_V_Time) || (type == SysStepLimit.type.FAN_Action) || (type == SysStepLimit.type.CALoaderVLoVCheck) || (type == SysStepLimit.type.CALoaderVHiVCheck) || (type == SysStepLimit.type.DeviceSyncStepNo)
                            || (type == SysStepLimit.type.BufferStepCount) || (type == SysStepLimit.type.LgcySyncType) || (type == SysStepLimit.type.SyncSetDelta_T)
                            || (type == SysStepLimit.type.MDSyncMasterOnly) || (type == SysStepLimit.type.CSetHrsVo) || (type == SysStepLimit.type.CSetHrsCu) || (type == SysStepLimit.type.PreStepAlwaysRebalance)
                            || (type == SysStepLimit.type.Memo))
                        {
                            SetReadOnly(Dg, true);
                            Dg.Style.BackColor = Bc;
                        }
                        else
                        {
                            // Same strict three-range test on the integer value as in the CCCV
                            // method. Here it alone decides CSetInequityVo, CSetInequityCu and
                            // every other unlisted column.
                            if (((int)type > (int)SysStepLimit.type.ItemStart && (int)type < (int)SysStepLimit.type.ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CCCV_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CCCV_Chg_ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CPD_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CPD_Chg_ItemEnd))
                            {
                                SetReadOnly(Dg, false);
                                Dg.Style.BackColor = Bc;
                            }
                            else
                            {
                                // Anything outside all three ranges is locked in _disableColor.
                                SetReadOnly(Dg, true);
                                Dg.Style.BackColor = _disableColor;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Applies the cell rules for colour key StepType.type.CPChg. Its lists match the CPD
        /// method except that IhiOffsetA is locked instead of editable, so all four offset columns
        /// are locked for this step type.
        /// </summary>
        private void InitStepBackgroundColorCPChg(DataGridViewRow row)
        {
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn Tx = dataGridView1.Columns[i];
                DataGridViewCell Dg = row.Cells[i];

                SysStepLimit.type type = ((IStepColumn)Tx).T;
                // This colour key differs from the CPD method's, so the two step types can look
                // different even where their editable cells match.
                Color Bc = GetBackColor(StepType.type.CPChg);

                if (type == SysStepLimit.type.StepNo)
                {
                    SetReadOnly(Dg, true);
                    Dg.Style.BackColor = _disableColor;
                }
                else if (type == SysStepLimit.type.LimitVolt)
                {
                    //(R-Mode Check,R/Disable)
                    if (Step.IsRateModee(_rateType) && IsDisplay((SysStepLimit.type)SysStepLimit.STEP_HideableItem.r_cset_vo))
                    {
                        // Locked only when rate mode and the r_cset_vo display test both hold;
                        // otherwise LimitVolt is editable in the step colour.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                    else
                    {
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                }
                else if (type == SysStepLimit.type.r_resis)
                {
                    //(R-ModeCheck, R/able)
                    if (Step.IsRateModee(_rateType))
                    {
                        // r_resis is editable only in rate mode. Every other rate type locks it in
                        // _disableColor.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                }
                else if(
                    type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.Time ||
                    type == SysStepLimit.type.StepToCa ||
                    type == SysStepLimit.type.StepToCp ||
                    type == SysStepLimit.type.LimitPow ||
                    type == SysStepLimit.type.Rate ||
                    type == SysStepLimit.type.VloV ||
                    type == SysStepLimit.type.VhiV ||
                    type == SysStepLimit.type.IloA ||
                    type == SysStepLimit.type.IhiA ||
                    type == SysStepLimit.type.CorrV ||
                    type == SysStepLimit.type.CorrC ||
                    type == SysStepLimit.type.PwLimit ||
                    type == SysStepLimit.type.StepToEa ||
                    type == SysStepLimit.type.StepToPw ||
                    type == SysStepLimit.type.StepToEp ||
                    type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.TempLo ||
                    type == SysStepLimit.type.TempHi ||
                    type == SysStepLimit.type.V_Range_Hi ||
                    type == SysStepLimit.type.V_Range_Lo
                    )
                    {
                    //(Modifiable)
                    SetReadOnly(Dg, false);
                    // The editable list matches the CPD one without IhiOffsetA. Time, LimitPow,
                    // PwLimit, StepToPw and both voltage range columns stay editable.
                    Dg.Style.BackColor = Bc;
                }

                else if(
                    type == SysStepLimit.type.Chmd ||
                    type == SysStepLimit.type.SetVo ||
                    type == SysStepLimit.type.Resis ||
                    type == SysStepLimit.type.LimitCurr ||
                    type == SysStepLimit.type.LimitRate ||
                    type == SysStepLimit.type.ICorr ||
                    type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.VloOffsetV ||
                    type == SysStepLimit.type.IhiOffsetA ||
                    type == SysStepLimit.type.VhiOffsetV ||
                    type == SysStepLimit.type.LoopCount ||
                    type == SysStepLimit.type.IloOffsetA
                    )
                {
                    //(Disable)
                    SetReadOnly(Dg, true);
                    // IhiOffsetA sits with the other three offset columns here, which is the only
                    // list difference from the CPD rules.
                    Dg.Style.BackColor = _disableColor;
                }
                else
                {
                    // Fallback for unlisted types, the same as in the CPD method.
                    if (type == SysStepLimit.type.Priority_info)
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        // Same locked-but-coloured set as the CPD method. CSetInequityVo and
                        // CSetInequityCu are absent, so the range test decides them.
                        if ((type == SysStepLimit.type.Guid) || (type == SysStepLimit.type.PowerMeterPriority) || (type == SysStepLimit.type.CSetAccu_Action) || (type == SysStepLimit.type.PatternGenDelay) || (type == SysStepLimit.type.Delta_V_Time) || (type == SysStepLimit.type.FAN_Action) || (type == SysStepLimit.type.CALoaderVLoVCheck) || (type == SysStepLimit.type.CALoaderVHiVCheck) || (type == SysStepLimit.type.DeviceSyncStepNo) || (type == SysStepLimit.type.BufferStepCount) || (type == SysStepLimit.type.LgcySyncType) || (type == SysStepLimit.type.SyncSetDelta_T)
                            || (type == SysStepLimit.type.MDSyncMasterOnly) || (type == SysStepLimit.type.CSetHrsVo) || (type == SysStepLimit.type.CSetHrsCu) || (type == SysStepLimit.type.PreStepAlwaysRebalance)
                            || (type == SysStepLimit.type.Memo))
                        {
                            SetReadOnly(Dg, true);
                            Dg.Style.BackColor = Bc;
                            
                        }
                        else
                        {
                            // Strict range test on the integer value; a type equal to a start or
                            // end marker does not pass.
                            if (((int)type > (int)SysStepLimit.type.ItemStart && (int)type < (int)SysStepLimit.type.ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CCCV_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CCCV_Chg_ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CPD_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CPD_Chg_ItemEnd))
                            {
                                SetReadOnly(Dg, false);
                                Dg.Style.BackColor = Bc;
                            }
                            else
                            {
                                SetReadOnly(Dg, true);
                                Dg.Style.BackColor = _disableColor;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Applies the cell rules for colour key StepType.type.CPCVDChg. SetVo, LimitPow, PwLimit,
        /// StepToPw and IhiOffsetA are editable. Time and both voltage range columns are locked,
        /// which is the reverse of the CPD method for those three.
        /// </summary>
        private void InitStepBackgroundColorCPCVDChg(DataGridViewRow row)
        {

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn Tx = dataGridView1.Columns[i];
                DataGridViewCell Dg = row.Cells[i];

                // This method does not use the IStepColumn cast. It gets the type from the
                // column's Name through SysStepLimit.TextToType, so columns need not implement
                // IStepColumn, but each result depends on the Name and on what TextToType returns
                // for it.
                SysStepLimit.type type = SysStepLimit.TextToType(Tx.Name);
                // The key is fixed for every column, so editable cells and the coloured locked
                // cells share one colour across the row.
                Color Bc = GetBackColor(StepType.type.CPCVDChg);

                if (type == SysStepLimit.type.StepNo)
                {
                    SetReadOnly(Dg, true);
                    Dg.Style.BackColor = _disableColor;
                }
                else if (type == SysStepLimit.type.LimitVolt)
                {
                   //(R-Mode Check,R/Disable)
                   if (Step.IsRateModee(_rateType) && IsDisplay((SysStepLimit.type)SysStepLimit.STEP_HideableItem.r_cset_vo))
                    {
                        // Locked only when rate mode and r_cset_vo display both hold; if either
                        // fails, LimitVolt is editable.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                    else
                    {
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                }
                else if (type == SysStepLimit.type.r_resis)
                {
                    //(R-ModeCheck, R/able)
                    if (Step.IsRateModee(_rateType))
                    {
                        // Rate mode unlocks r_resis; any other rate type locks it.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                }
                else if (type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.SetVo ||
                    type == SysStepLimit.type.StepToCa ||
                    type == SysStepLimit.type.StepToCp ||
                    type == SysStepLimit.type.LimitPow ||
                    type == SysStepLimit.type.Rate ||
                    type == SysStepLimit.type.VloV ||
                    type == SysStepLimit.type.VhiV ||
                    type == SysStepLimit.type.IloA ||
                    type == SysStepLimit.type.IhiA ||
                    type == SysStepLimit.type.CorrV ||
                    type == SysStepLimit.type.CorrC ||
                    type == SysStepLimit.type.PwLimit ||
                    type == SysStepLimit.type.StepToEa ||
                    type == SysStepLimit.type.IhiOffsetA ||
                    type == SysStepLimit.type.StepToPw ||
                    type == SysStepLimit.type.StepToEp ||
                    type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.TempLo ||
                    type == SysStepLimit.type.TempHi)
                {
                    //(Modifiable)
                    SetReadOnly(Dg, false);
                    // Time is missing from this editable list, unlike in the CPD method, and
                    // appears in the locked list below.
                    Dg.Style.BackColor = Bc;
                }

                else if (
                    type == SysStepLimit.type.Chmd ||
                    type == SysStepLimit.type.Resis ||
                    type == SysStepLimit.type.Time ||
                    type == SysStepLimit.type.LimitCurr ||
                    type == SysStepLimit.type.LimitRate ||
                    type == SysStepLimit.type.ICorr ||
                    type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.VloOffsetV ||
                    type == SysStepLimit.type.VhiOffsetV ||
                    type == SysStepLimit.type.LoopCount ||
                    type == SysStepLimit.type.IloOffsetA ||
                    type == SysStepLimit.type.V_Range_Hi ||
                    type == SysStepLimit.type.V_Range_Lo
                    )
                {
                    //(Disable)
                    SetReadOnly(Dg, true);
                    // Time and both voltage range columns are locked for this step type, along
                    // with the three offset columns other than IhiOffsetA.
                    Dg.Style.BackColor = _disableColor;
                }
                else
                {
                    if (type == SysStepLimit.type.Priority_info)
                    {
                        // Priority_info is read-only but keeps the step colour.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        // Same members as the CPD method's locked-but-coloured list in a different
                        // order; order inside an || chain does not change which columns match.
                        if ((type == SysStepLimit.type.Guid) || (type == SysStepLimit.type.PowerMeterPriority) || (type == SysStepLimit.type.CSetAccu_Action)
                            || (type == SysStepLimit.type.PatternGenDelay) || (type == SysStepLimit.type.Delta_V_Time) || (type == SysStepLimit.type.FAN_Action)
                            || (type == SysStepLimit.type.LgcySyncType) || (type == SysStepLimit.type.SyncSetDelta_T)
                            || (type == SysStepLimit.type.CALoaderVLoVCheck) || (type == SysStepLimit.type.CALoaderVHiVCheck) || (type == SysStepLimit.type.DeviceSyncStepNo) || (type == SysStepLimit.type.BufferStepCount)
                            || (type == SysStepLimit.type.CSetHrsVo) || (type == SysStepLimit.type.CSetHrsCu) || (type == SysStepLimit.type.PreStepAlwaysRebalance) || (type == SysStepLimit.type.MDSyncMasterOnly)
                            || (type == SysStepLimit.type.Memo))
                        {
                            SetReadOnly(Dg, true);
                            Dg.Style.BackColor = Bc;
                        }
                        else
                        {
                            // Strict range test as elsewhere. Only values strictly between a start
                            // and its end marker become editable.
                            if (((int)type > (int)SysStepLimit.type.ItemStart && (int)type < (int)SysStepLimit.type.ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CCCV_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CCCV_Chg_ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CPD_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CPD_Chg_ItemEnd))
                            {
                                SetReadOnly(Dg, false);
                                Dg.Style.BackColor = Bc;
                            }
                            else
                            {
                                SetReadOnly(Dg, true);
                                Dg.Style.BackColor = _disableColor;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Applies the cell rules for colour key StepType.type.CPCVChg and, like the CPCVD method,
        /// resolves column types by Name. Its lists match that method except that IhiOffsetA is
        /// locked. This mirrors how the CP rules differ from the CPD rules.
        /// </summary>
        private void InitStepBackgroundColorCPCVChg(DataGridViewRow row)
        {

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn Tx = dataGridView1.Columns[i];
                DataGridViewCell Dg = row.Cells[i];

                // The type comes from the Name lookup, not the IStepColumn cast, so column names
                // must map to the expected types for these rules to apply.
                SysStepLimit.type type = SysStepLimit.TextToType(Tx.Name);
                Color Bc = GetBackColor(StepType.type.CPCVChg);

                if (type == SysStepLimit.type.StepNo)
                {
                    SetReadOnly(Dg, true);
                    Dg.Style.BackColor = _disableColor;
                }
                else if (type == SysStepLimit.type.LimitVolt)
                {
                    //(R-Mode Check,R/Disable)
                    if (Step.IsRateModee(_rateType) && IsDisplay((SysStepLimit.type)SysStepLimit.STEP_HideableItem.r_cset_vo))
                    {
                        // LimitVolt locks only in rate mode with r_cset_vo displayed; otherwise it
                        // stays editable.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                    else
                    {
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                }
                else if (type == SysStepLimit.type.r_resis)
                {
                    //(R-ModeCheck, R/able)
                    if (Step.IsRateModee(_rateType))
                    {
                        // r_resis is editable only when _rateType is a rate mode.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                }
                else if (type == SysStepLimit.type.CutoffVolt ||
                    type == SysStepLimit.type.CutoffCurr ||
                    type == SysStepLimit.type.SetVo ||
                    type == SysStepLimit.type.StepToCa ||
                    type == SysStepLimit.type.StepToCp ||
                    type == SysStepLimit.type.LimitPow ||
                    type == SysStepLimit.type.Rate ||
                    type == SysStepLimit.type.VloV ||
                    type == SysStepLimit.type.VhiV ||
                    type == SysStepLimit.type.IloA ||
                    type == SysStepLimit.type.IhiA ||
                    type == SysStepLimit.type.CorrV ||
                    type == SysStepLimit.type.CorrC ||
                    type == SysStepLimit.type.PwLimit ||
                    type == SysStepLimit.type.StepToEa ||
                    type == SysStepLimit.type.StepToPw ||
                    type == SysStepLimit.type.StepToEp ||
                    type == SysStepLimit.type.LimitTime ||
                    type == SysStepLimit.type.TempLo ||
                    type == SysStepLimit.type.TempHi
                    )
                {
                    //(Modifiable)
                    SetReadOnly(Dg, false);
                    // The editable list is the CPCVD one without IhiOffsetA.
                    Dg.Style.BackColor = Bc;
                }

                else if (
                    type == SysStepLimit.type.Chmd ||
                    type == SysStepLimit.type.Time ||
                    type == SysStepLimit.type.Resis ||
                    type == SysStepLimit.type.LimitCurr ||
                    type == SysStepLimit.type.LimitRate ||
                    type == SysStepLimit.type.ICorr ||
                    type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.VloOffsetV ||
                    type == SysStepLimit.type.IhiOffsetA ||
                    type == SysStepLimit.type.VhiOffsetV ||
                    type == SysStepLimit.type.LoopCount ||
                    type == SysStepLimit.type.IloOffsetA ||
                    type == SysStepLimit.type.V_Range_Hi ||
                    type == SysStepLimit.type.V_Range_Lo
                    )
                {
                    //(Disable)
                    SetReadOnly(Dg, true);
                    // All four offset columns, Time and both voltage range columns are locked
                    // here.
                    Dg.Style.BackColor = _disableColor;
                }
                else
                {
                    if (type == SysStepLimit.type.Priority_info)
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        // These columns stay read-only in the step colour. Because this test runs
                        // before the range test, an item inside a range is still locked.
                        if ((type == SysStepLimit.type.Guid) || (type == SysStepLimit.type.PowerMeterPriority) || (type == SysStepLimit.type.CSetAccu_Action) || (type == SysStepLimit.type.PatternGenDelay)
                            || (type == SysStepLimit.type.Delta_V_Time) || (type == SysStepLimit.type.FAN_Action) || (type == SysStepLimit.type.DeviceSyncStepNo) || (type == SysStepLimit.type.CSetHrsVo)
                            || (type == SysStepLimit.type.CSetHrsCu) || (type == SysStepLimit.type.PreStepAlwaysRebalance)
                            || (type == SysStepLimit.type.CALoaderVLoVCheck) || (type == SysStepLimit.type.CALoaderVHiVCheck) || (type == SysStepLimit.type.BufferStepCount) || (type == SysStepLimit.type.LgcySyncType) || (type == SysStepLimit.type.SyncSetDelta_T)
                            || (type == SysStepLimit.type.MDSyncMasterOnly) || (type == SysStepLimit.type.Memo))
                        {
                            SetReadOnly(Dg, true);
                            Dg.Style.BackColor = Bc;
                        }
                        else
                        {
                            // Strict three-range test on the integer value. The marker values
                            // themselves fall through to the locked branch.
                            if (((int)type > (int)SysStepLimit.type.ItemStart && (int)type < (int)SysStepLimit.type.ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CCCV_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CCCV_Chg_ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CPD_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CPD_Chg_ItemEnd))
                            {
                                SetReadOnly(Dg, false);
                                Dg.Style.BackColor = Bc;
                            }
                            else
                            {
                                // Unmatched types end locked with _disableColor.
                                SetReadOnly(Dg, true);
                                Dg.Style.BackColor = _disableColor;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sets the cell states for the constant resistance row. Its colour key is
        /// StepType.type.CRChg. Resis is editable only in this method, and SetPw and the voltage
        /// range columns are locked.
        /// </summary>
        private void InitStepBackgroundColorCRDChg(DataGridViewRow row)
        {

            // Walks every column by index and, as in the other methods, expects the row to hold a
            // cell for each column.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                DataGridViewColumn Tx = dataGridView1.Columns[i];
                DataGridViewCell Dg = row.Cells[i];

                // The type comes from the IStepColumn cast, like the first three methods, not from
                // the Name lookup used by the two before this one.
                SysStepLimit.type type = ((IStepColumn)Tx).T;
                Color Bc = GetBackColor(StepType.type.CRChg);

                if (type == SysStepLimit.type.StepNo)
                {
                    SetReadOnly(Dg, true);
                    Dg.Style.BackColor = _disableColor;
                }
                else if (type == SysStepLimit.type.LimitVolt)
                {
                    //(R-Mode Check,R/Disable)
                    if (Step.IsRateModee(_rateType) && IsDisplay((SysStepLimit.type)SysStepLimit.STEP_HideableItem.r_cset_vo))
                    {
                        // LimitVolt locks only when rate mode and r_cset_vo display both hold.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                    else
                    {
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                }
                else if (type == SysStepLimit.type.r_resis)
                {
                    //(R-ModeCheck, R/able)
                    if (Step.IsRateModee(_rateType))
                    {
                        // r_resis is editable only in rate mode.
                        SetReadOnly(Dg, false);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = _disableColor;
                    }
                }
                else if (
                     type == SysStepLimit.type.CutoffVolt ||
                     type == SysStepLimit.type.CutoffCurr ||
                     type == SysStepLimit.type.Time ||
                     type == SysStepLimit.type.StepToCa ||
                     type == SysStepLimit.type.StepToCp ||
                     type == SysStepLimit.type.Resis ||
                     type == SysStepLimit.type.Rate ||
                     type == SysStepLimit.type.VloV ||
                     type == SysStepLimit.type.VhiV ||
                     type == SysStepLimit.type.IloA ||
                     type == SysStepLimit.type.IhiA ||
                     type == SysStepLimit.type.CorrV ||
                     type == SysStepLimit.type.CorrC ||
                     type == SysStepLimit.type.StepToEa ||
                     type == SysStepLimit.type.IhiOffsetA ||
                     type == SysStepLimit.type.StepToPw ||
                     type == SysStepLimit.type.StepToEp ||
                     type == SysStepLimit.type.LimitTime ||
                     type == SysStepLimit.type.TempLo ||
                     type == SysStepLimit.type.TempHi
                    )
                {
                    //(Modifiable)
                    SetReadOnly(Dg, false);
                    // Besides Resis, this list keeps Time, StepToPw and IhiOffsetA editable.
                    // PwLimit is in neither this list nor the locked one, so the range test
                    // decides it.
                    Dg.Style.BackColor = Bc;
                }

                else if (
                    type == SysStepLimit.type.Chmd ||
                    type == SysStepLimit.type.SetVo ||
                    type == SysStepLimit.type.LimitPow ||
                    type == SysStepLimit.type.LimitCurr ||
                    type == SysStepLimit.type.LimitRate ||
                    type == SysStepLimit.type.ICorr ||
                    type == SysStepLimit.type.StepType ||
                    type == SysStepLimit.type.VloOffsetV ||
                    type == SysStepLimit.type.VhiOffsetV ||
                    type == SysStepLimit.type.LoopCount ||
                    type == SysStepLimit.type.IloOffsetA ||
                    type == SysStepLimit.type.V_Range_Hi ||
                    type == SysStepLimit.type.V_Range_Lo)
                {
                    //(Disable)
                    SetReadOnly(Dg, true);
                    // LimitCurr and LimitRate are locked without any rate-mode test, as in every
                    // method except the CCCV one.
                    Dg.Style.BackColor = _disableColor;
                }
                else
                {
                    if (type == SysStepLimit.type.Priority_info)
                    {
                        // Priority_info is read-only in the step colour.
                        SetReadOnly(Dg, true);
                        Dg.Style.BackColor = Bc;
                    }
                    else
                    {
                        // Same locked-but-coloured set as the other non-CCCV methods. It must stay
                        // ahead of the range test so that none of these becomes editable.
                        if ((type == SysStepLimit.type.Guid) || (type == SysStepLimit.type.PowerMeterPriority) || (type == SysStepLimit.type.CSetAccu_Action) || (type == SysStepLimit.type.PatternGenDelay) || (type == SysStepLimit.type.Delta_V_Time) || (type == SysStepLimit.type.FAN_Action)
                            || (type == SysStepLimit.type.CALoaderVLoVCheck) || (type == SysStepLimit.type.CALoaderVHiVCheck) || (type == SysStepLimit.type.DeviceSyncStepNo) || (type == SysStepLimit.type.BufferStepCount) || (type == SysStepLimit.type.LgcySyncType) || (type == SysStepLimit.type.SyncSetDelta_T)
                            || (type == SysStepLimit.type.MDSyncMasterOnly) || (type == SysStepLimit.type.CSetHrsVo) || (type == SysStepLimit.type.CSetHrsCu) || (type == SysStepLimit.type.PreStepAlwaysRebalance)
                            || (type == SysStepLimit.type.Memo))
                        {
                            SetReadOnly(Dg, true);
                            Dg.Style.BackColor = Bc;
                        }
                        else
                        {
                            // Strict range test on the integer value; only values strictly inside
                            // one of the three ranges become editable.
                            if (((int)type > (int)SysStepLimit.type.ItemStart && (int)type < (int)SysStepLimit.type.ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CCCV_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CCCV_Chg_ItemEnd) ||
                            ((int)type > (int)SysStepLimit.type.CPD_Chg_ItemStart && (int)type < (int)SysStepLimit.type.CPD_Chg_ItemEnd))
                            {
                                SetReadOnly(Dg, false);
                                Dg.Style.BackColor = Bc;
                            }
                            else
                            {
                                // Anything left unmatched is locked in _disableColor.
                                SetReadOnly(Dg, true);
                                Dg.Style.BackColor = _disableColor;
                            }
                        }

                    }
                }
            }

        }
    }
}
