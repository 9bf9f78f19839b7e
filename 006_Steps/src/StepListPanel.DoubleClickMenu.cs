/*
 * Turns clicks, key presses and context-menu choices on the step grid dataGridView1 into dialog
 * edits and step commands. Each double-click handler seeds a modal dialog from the cell's current
 * object, converting numbers to display units through _sysConfig.SysUnit. On OK it writes a new or
 * returned object back into the cell, converted to base units. SetCtrlValueDisplay spreads one
 * ControlStep over the three CtrlValue columns of a row. The menu and Ctrl+C/Ctrl+V handlers only
 * collect selected row indexes into MenuItemClickEventArgs and raise MenuItemClicked, so the
 * subscriber does the real copy, paste, delete or insert. The _enableEdit, _disableColor,
 * _sysConfig and _cusVarGroup state is shared across all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Resource;
using CommonCtrl;
using ProgressBar = System.Windows.Forms.ProgressBar;

namespace Steps
{
    public partial class StepListPanel : Panel
    {
        /// <summary>
        /// A cell painted with _disableColor counts as locked, so the back colour alone decides
        /// whether the dialog opens. Cancel leaves the cell unchanged; OK either replaces its value
        /// or sets it to null.
        /// </summary>
        private void OnDoubleClickdVdtParam(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            dVdtParamWnd wnd = new dVdtParamWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.SysUnit = _sysConfig.SysUnit;
            // The dialog gets the configured minimum record time and the current edit permission
            // alongside the unit system, so it can check and format input itself.
            wnd.SysMinRecordTime = _sysConfig.sysSet.MinRecordTime;
            wnd.OtherEdit = false;
            dVdtParam param = cell.Value as dVdtParam;
            // Only a cell that already holds a dVdtParam pre-fills the fields; any other value,
            // including null, opens the dialog with the fields untouched.
            if (param != null)
            {
                wnd.dV = _sysConfig.SysUnit.ToDisplayValueStr(param.dV, Unit.type.Volt, 0);
                wnd.dT = _sysConfig.SysUnit.ToDisplayValueStr(param.dT, Unit.type.Time, 0);
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                // Both fields are required together: with dV "5" and dT empty, the OK path goes to
                // the else branch and the cell becomes null rather than keeping half a parameter.
                if (!string.IsNullOrWhiteSpace(wnd.dV) && !string.IsNullOrWhiteSpace(wnd.dT))
                {
                    // A fresh dVdtParam replaces the cell value, so the object that was in the
                    // cell before is not modified by this edit.
                    param = new dVdtParam();
                    param.dV = _sysConfig.SysUnit.ToBaseValue(wnd.dV, Unit.type.Volt);
                    // dT is converted to base time units and then narrowed through BTS.ToUInt32,
                    // while dV keeps whatever type ToBaseValue returns.
                    param.dT = BTS.ToUInt32(_sysConfig.SysUnit.ToBaseValue(wnd.dT, Unit.type.Time));
                    param.SysUnit = _sysConfig.SysUnit;
                    cell.Value = param;
                }
                else
                {
                    cell.Value = null;
                }
            }
        }

        /// <summary>
        /// Same flow as the dVdt editor, but for a CapEngStart carrying capacity, energy and a
        /// clear flag. OtherEdit is set true here where the dVdt dialog gets false.
        /// </summary>
        private void OnDoubleClickCapEngParam(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            CapEngParamWnd wnd = new CapEngParamWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.SysUnit = _sysConfig.SysUnit;
            wnd.OtherEdit = true;
            CapEngStart param = cell.Value as CapEngStart;
            if (param != null)
            {
                wnd.Cap = _sysConfig.SysUnit.ToDisplayValueStr(param.Cap, Unit.type.Cap, 0);
                wnd.Eng = _sysConfig.SysUnit.ToDisplayValueStr(param.Eng, Unit.type.Eng, 0);
                // ClearValue travels to the dialog as text and comes back through Byte.Parse, so
                // Isclear must hold an integer from 0 to 255 when OK is pressed. Text such as
                // "256" or "" makes Byte.Parse throw out of this handler.
                wnd.Isclear = param.ClearValue.ToString();
            }

            if (wnd.ShowDialog() == DialogResult.OK)
            {
                // As in the dVdt editor, clearing either Cap or Eng and pressing OK empties the
                // cell instead of saving a partial value.
                if (!string.IsNullOrWhiteSpace(wnd.Cap) && !string.IsNullOrWhiteSpace(wnd.Eng))
                {
                    param = new CapEngStart();
                    param.Cap = _sysConfig.SysUnit.ToBaseValue(wnd.Cap, Unit.type.Cap);
                    param.Eng = _sysConfig.SysUnit.ToBaseValue(wnd.Eng, Unit.type.Eng);
                    param.ClearValue = Byte.Parse(wnd.Isclear);
                    param.SysUnit = _sysConfig.SysUnit;
                    cell.Value = param;
                }
                else
                {
                    cell.Value = null;
                }
            }
        }

        /// <summary>
        /// Rewrites the three CtrlValue cells of row nRow from one ControlStep. Null clears all
        /// three values and tooltips. Otherwise CtrlValue1 holds the step object itself, and
        /// CtrlValue2 and CtrlValue3 are blanked and then filled by the first branch whose
        /// ControlType matches. A type with no branch leaves them empty.
        /// </summary>
        private void SetCtrlValueDisplay(ControlStep ctrlStep,int nRow)
        {
            if (ctrlStep == null)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue1].Value = null;
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue1].ToolTipText = null;
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value = null;
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].ToolTipText = null;
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3].Value = null;
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3].ToolTipText = null;
                return;
            }
            // The ControlStep object itself is the cell value, so it can be read back from
            // CtrlValue1, while the tooltip shows its formatted data.
            dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue1].Value = ctrlStep;
            dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue1].ToolTipText = ctrlStep.CtrlData(_sysConfig.SysUnit);
            // CtrlValue2 and CtrlValue3 are reset before branching so that text left from a
            // previous control type on this row does not survive.
            dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value = string.Empty;
            dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].ToolTipText = null;
            dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3].Value = string.Empty;
            dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3].ToolTipText = null;
            if (ctrlStep.ControlType == ControlStep.CtrlType.Delay)
            {
                // Values are joined to their unit string with no space. For example, a wait time
                // that ToDisplayTime renders as "10" and a time unit string "s" give "10s".
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value = 
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayTime(ctrlStep.WaitTime),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Time));
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.VacuumCtrl || ctrlStep.ControlType == ControlStep.CtrlType.vacuumN2)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.VacuumValueF, Unit.type.Vacuum),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Vacuum));
                return;
            }
            // These two vacuum types always show the vacuum value. CtrlValue3 gets "open/close"
            // times only when the vacuum type is Cycle and the style is Inflation; any other
            // combination leaves it empty.
            if (ctrlStep.ControlType == ControlStep.CtrlType.vacuum1BarN2 || ctrlStep.ControlType == ControlStep.CtrlType.vacuumN2Mask)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.VacuumValueF, Unit.type.Vacuum),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Vacuum));
                if (ctrlStep.VacuumTypee==ControlStep.VacuumType.Cycle&&ctrlStep.VacuumStylee==ControlStep.VacuumStyle.Inflation)
                {
                    dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3].Value = string.Format("{0}{1}/{2}{3}"
                        , _sysConfig.SysUnit.ToDisplayTime(ctrlStep.OpenTime)
                        , _sysConfig.SysUnit.GetUnitStr(Unit.type.Time)
                        , _sysConfig.SysUnit.ToDisplayTime(ctrlStep.CloseTime)
                        , _sysConfig.SysUnit.GetUnitStr(Unit.type.Time));
                }
                
                return;
            }
            // Both pressure types show the pressure change in Pa units; the slope variant shares
            // the same display.
            if (ctrlStep.ControlType == ControlStep.CtrlType.Press || ctrlStep.ControlType == ControlStep.CtrlType.PressSlope)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.PressChangeF, Unit.type.Pa),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Pa));
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.Temp || ctrlStep.ControlType == ControlStep.CtrlType.TempSlope)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.TempCtrlF, Unit.type.Temp),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp));
                return;
            }
            // Hold types use both extra columns: pressure in CtrlValue2 and temperature in
            // CtrlValue3.
            if (ctrlStep.ControlType == ControlStep.CtrlType.PressHold || ctrlStep.ControlType == ControlStep.CtrlType.TempPressHold)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.PressChangeF, Unit.type.Pa),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Pa));
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.TempCtrlF, Unit.type.Temp),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Temp));
                return;
            }
            // Enumerated settings are turned into text by the ControlStep.Text overloads instead
            // of unit formatting.
            if (ctrlStep.ControlType == ControlStep.CtrlType.Diaphragm || ctrlStep.ControlType == ControlStep.CtrlType.Valve)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    ControlStep.Text(ctrlStep.ModeOpenClose);
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.Polar)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    ControlStep.Text(ctrlStep.PolarStatusTypee);
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.Humidity || ctrlStep.ControlType == ControlStep.CtrlType.HumidityWait)
            {
                // Humidity gets a literal "%" suffix rather than a unit string from GetUnitStr,
                // unlike the other measured values.
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}%", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.HumidityValueF, Unit.type.Humidity));
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.Thickness)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    ControlStep.Text(ctrlStep.ThickAction);
                return;
            }
            // The BMS step shows its jump text in CtrlValue2. CtrlValue3 is styled italic and
            // underlined and carries the step's own text and tooltip.
            if (ctrlStep.ControlType == ControlStep.CtrlType.BmsCtrlStep)
            {
                string strText = ControlStep.Text(ctrlStep.CtrlJump);
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value = strText;

                DataGridViewCell cell = dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3];
                Font font = null;
                // Takes the grid's row default font when one is set and otherwise falls back to
                // the panel's font, so new Font(...) always has a base font to copy.
                if (dataGridView1.RowsDefaultCellStyle != null && dataGridView1.RowsDefaultCellStyle.Font != null)
                {
                    font = dataGridView1.RowsDefaultCellStyle.Font;
                }
                else
                {
                    font = this.Font;
                }
                cell.Style.Font = new Font(font, FontStyle.Italic | FontStyle.Underline);
                cell.Value = ctrlStep.GetBmsCtrlStepText();
                cell.ToolTipText = ctrlStep.GetBmsCtrlStepTip();
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.GasFlow || ctrlStep.ControlType == ControlStep.CtrlType.FlowN2)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.Flow, Unit.type.Flow),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Flow));
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.GasVoc)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}{1}", _sysConfig.SysUnit.ToDisplayValue(ctrlStep.Voc, Unit.type.Voc),
                    _sysConfig.SysUnit.GetUnitStr(Unit.type.Voc));
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.OCV)
            {
                string strMode = "";
                // OcvTestMode is read as bit flags. Bit 0 adds "OCV1 " and bit 1 adds "OCV2 ". A
                // mode of 3 gives "OCV1 OCV2 " with a trailing space, and 0 gives an empty string.
                if ((ctrlStep.OcvTestMode & 0x01) != 0)
                {
                    strMode += "OCV1 ";
                }
                if ((ctrlStep.OcvTestMode & 0x02) != 0)
                {
                    strMode += "OCV2 ";
                }
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value = strMode;
                // CtrlValue3 shows a "label:count" pair, the label from the resource string and
                // the count from OcvMaxTestCount.
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue3].Value =
                    string.Format("{0}:{1}", Resource.maxTestCount, ctrlStep.OcvMaxTestCount);
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.VacuumN2TriggerTest)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    string.Format("{0}", ctrlStep.VacuumN2TriggerValue);
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.RecordInterval)
            {
                dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2].Value =
                    ctrlStep.Environment.ToString(_sysConfig.SysUnit);
                return;
            }
            // The adapter variants put the styled text into CtrlValue2, not CtrlValue3 as the BMS
            // branch does, and leave CtrlValue3 blank.
            if (ctrlStep.ControlType == ControlStep.CtrlType.AdapterCtrlStep)
            {
                DataGridViewCell cell = dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2];
                Font font = null;
                if (dataGridView1.RowsDefaultCellStyle != null && dataGridView1.RowsDefaultCellStyle.Font != null)
                {
                    font = dataGridView1.RowsDefaultCellStyle.Font;
                }
                else
                {
                    font = this.Font;
                }
                cell.Style.Font = new Font(font, FontStyle.Italic | FontStyle.Underline);
                cell.Value = ctrlStep.GetAdapterCtrlStepText();
                cell.ToolTipText = ctrlStep.GetAdapterCtrlStepTip();
                return;
            }
            if (ctrlStep.ControlType == ControlStep.CtrlType.AdapterCtrlFunStep)
            {
                DataGridViewCell cell = dataGridView1.Rows[nRow].Cells[(int)StepGridSetting.Column.CtrlValue2];
                Font font = null;
                if (dataGridView1.RowsDefaultCellStyle != null && dataGridView1.RowsDefaultCellStyle.Font != null)
                {
                    font = dataGridView1.RowsDefaultCellStyle.Font;
                }
                else
                {
                    font = this.Font;
                }
                cell.Style.Font = new Font(font, FontStyle.Italic | FontStyle.Underline);
                cell.Value = ctrlStep.GetAdapterCtrlFunStepText();
                cell.ToolTipText = ctrlStep.GetAdapterCtrlFunStepTip();
                return;
            }
        }

        /// <summary>
        /// Edits the water cooler temperature and flow. Unlike the dVdt and CapEng editors there is
        /// no blank check, so every OK builds a new WaterCoolerParam from whatever text the dialog
        /// returns.
        /// </summary>
        private void OnDoubleClickWaterCooler(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            WaterCoolerWnd wnd = new WaterCoolerWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.SysUnit = _sysConfig.SysUnit;
            WaterCoolerParam param = cell.Value as WaterCoolerParam;
            if (param != null)
            {
                wnd.Temp = _sysConfig.SysUnit.ToDisplayValueStr(param.Temp, Unit.type.Temp, 0);
                wnd.Flow = _sysConfig.SysUnit.ToDisplayValueStr(param.Flow, Unit.type.Flow, 0);
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                param = new WaterCoolerParam();
                param.Temp = _sysConfig.SysUnit.ToBaseValue(wnd.Temp, Unit.type.Temp);
                param.Flow = _sysConfig.SysUnit.ToBaseValue(wnd.Flow, Unit.type.Flow);
                param.SysUnit = _sysConfig.SysUnit;
                cell.Value = param;
            }
        }

        /// <summary>
        /// The dialog takes and returns a whole EnvironmentParam with no unit conversion here. When
        /// the cell holds something else, the dialog receives null.
        /// </summary>
        private void OnDoubleClickEnvironment(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            EnvironmentWnd wnd = new EnvironmentWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.SysConfig = _sysConfig;
            wnd.Environment = cell.Value as EnvironmentParam;
            if (wnd.ShowDialog() == DialogResult.OK)
            {   
                // On OK the cell takes whatever object the dialog exposes, which can differ from
                // the one passed in.
                cell.Value = wnd.Environment;
            }
        }

        /// <summary>
        /// The cell's TempFlow reference is handed to the dialog directly, without unit conversion.
        /// On OK the cell is set to the dialog's TempFloww.
        /// </summary>
        private void OnDoubleClickTempFlow(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            TempFlowWnd wnd = new TempFlowWnd();
            wnd.EnableEdit = _enableEdit;
            TempFlow param = cell.Value as TempFlow;
            if (param != null)
            {
                wnd.TempFloww =param;
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.TempFloww;
            }
        }

        /// <summary>
        /// Edits the sub-record settings of a step using a current range resolved for this row.
        /// </summary>
        private void OnDoubleClickSubRecord(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            SubRecordWnd wnd = new SubRecordWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.SysConfig = _sysConfig;
            // The range starts from the panel-wide _currRange. Only a local copy is passed by ref
            // to GetSingleStepRange with the row index, so _currRange itself is not changed by
            // this handler.
            float currRange = _currRange;
            GetSingleStepRange(cell.RowIndex, ref currRange);
            wnd.CurrRange = currRange;
            RecordStep param = cell.Value as RecordStep;
            if (param != null)
            {
                wnd.Record = param;
            }
            
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.Record;
            }
        }

        /// <summary>
        /// Edits an expression-type condition. The dialog opens for read-only users too, but the
        /// result is written back only when _enableEdit is set.
        /// </summary>
        private void OnDoubleClickExpressionLimit(DataGridViewCell cell)
        {
            if (cell.Style.BackColor == _disableColor)
            {
                return;
            }
            ExpressionWnd wnd = new ExpressionWnd();
            wnd.EnableEdit = _enableEdit;
            wnd.IsGrobleSet = false;
            ConditionStep condStep = cell.Value as ConditionStep;
            if (condStep != null)
            {
                wnd.ExpressionName = condStep.ExpressionName;
                wnd.ExpressionValue = condStep.Expression;
            }
            if (wnd.ShowDialog() == DialogResult.OK && _enableEdit)
            {
                // The new ConditionStep is always of type Expression, so pressing OK replaces
                // whatever condition type the cell held before.
                condStep = new ConditionStep();
                condStep.ConditionType=ConditionStep.type.Expression;
                condStep.ExpressionName = wnd.ExpressionName;
                condStep.Expression = wnd.ExpressionValue;
                cell.Value = condStep;
            }
        }

        /// <summary>
        /// Unlike the editors above, this one has no _disableColor check, so it opens even on a
        /// locked cell. Writing back still requires _enableEdit.
        /// </summary>
        private void OnDoubleClickVoltIntervalDiff(DataGridViewCell cell)
        {
            VoltIntervalDiffWnd wnd = new VoltIntervalDiffWnd();
            wnd.EnableEdit = _enableEdit;
            VoltIntervalDiffParam param = cell.Value as VoltIntervalDiffParam;
            if (param != null)
            {
                wnd.SetValue(param);
            }
            if (wnd.ShowDialog() == DialogResult.OK&&_enableEdit)
            {
                cell.Value = wnd.GetValue();
            }
        }

        /// <summary>
        /// Edits a rate parameter with the unit fixed to pressChangeKpa. It sets no EnableEdit and
        /// has no lock check, and OK always writes the dialog's Param into the cell.
        /// </summary>
        private void OnDoubleClickPressRate(DataGridViewCell cell)
        {
            RateParamWnd wnd = new RateParamWnd();
            wnd.UnitType = Unit.type.pressChangeKpa;
            RateParam param = cell.Value as RateParam;
            if (param != null)
            {
                wnd.Param = param;
            }
            if (wnd.ShowDialog() == DialogResult.OK)
            {
                cell.Value = wnd.Param;
            }
        }

        /// <summary>
        /// Draws the "index" image beside the row of the current step. _currStepID is 1-based and 0
        /// means no step, so step 3 marks row index 2.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                if (_currStepID != 0 && e.RowIndex + 1 == _currStepID)
                {
                    Image img = imageList1.Images["index"];
                    // The 14x20 image sits 5 px from the row's left edge and is centred
                    // vertically. For a row at Y=40 with Height=22, the centre is 51 and the image
                    // top is 41.
                    int height = e.RowBounds.Y + e.RowBounds.Height / 2;
                    Rectangle imgRect = new Rectangle(e.RowBounds.X + 5, height - 10, 14 ,20);
                    e.Graphics.DrawImage(img, imgRect,0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The whole grid is repainted on scroll so the marker from RowPostPaint is redrawn at the
        /// row's new position.
        /// </summary>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Sets which context-menu items are usable each time the menu opens. In read-only mode the
        /// editing items are disabled and the custom-variable item becomes a view entry, shown only
        /// when some group exists.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    MenuItemInsert.Enabled = false;
                    MenuItemDelete.Enabled = false;
                    MenuItemCopy.Enabled = false;
                    MenuItemPause.Enabled = false;
                    MenuItemClear.Enabled = false;
                    MenuItemRecovery.Enabled = false;

                    MenuItemCustomVar.Text = Resource.LookCusVar;
                    if (_cusVarGroup.ListCusGroup != null && _cusVarGroup.ListCusGroup.Count > 0)
                    {
                        MenuItemCustomVar.Visible = true;
                    }
                    else
                    {
                        MenuItemCustomVar.Visible = false;
                    }

                    return;
                }
                // Clear stays available even with nothing selected. Delete, Copy and Recovery need
                // at least one selected row.
                MenuItemClear.Enabled = true;
                List<DataGridViewRow> listRow = GetSelectedRow();
                List<DataGridViewRow> listEditRow = GetSelectedRow(true);
                if (listRow.Count <= 0)
                {
                    MenuItemDelete.Enabled = false;
                    MenuItemCopy.Enabled = false;
                    MenuItemRecovery.Enabled = false;
                    MenuItemPause.Enabled = false;
                }
                else
                {
                    MenuItemDelete.Enabled = true;
                    MenuItemCopy.Enabled = true;
                    MenuItemRecovery.Enabled = true;
                    // MenuItemPause, which Ctrl+V also reaches through OnMenuPause, additionally
                    // needs stored copied steps in _listCopyStepData.
                    if (_listCopyStepData != null && _listCopyStepData.Count > 0)
                    {
                        MenuItemPause.Enabled = true;
                    }
                    else
                    {
                        MenuItemPause.Enabled = false;
                    }
                }
                // Insert depends on the list GetSelectedRow returns for the true argument, the
                // same list MenuItemInsert_Click sends, so enablement and action agree.
                if (listEditRow.Count <= 0)
                {
                    MenuItemInsert.Enabled = false;
                }
                else
                {
                    MenuItemInsert.Enabled = true;
                }

                MenuItemCustomVar.Text = Resource.SetCusVar;
                // In edit mode the custom-variable item appears only when Grouping counts at least
                // one signal or variable across the DBC list, SMBus and custom groups.
                if (Grouping.GetAllSignalAndVarCount(_listDbc, _smbus, _cusVarGroup) > 0)
                {
                    MenuItemCustomVar.Visible = true;
                }
                else
                {
                    MenuItemCustomVar.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Toggles the Checked state itself and stores it as "1" or "0" under
        /// StepOtherShowAllValue. It then switches text wrapping and reformats every Other cell
        /// that holds an OtherValue.
        /// </summary>
        private void MenuItemShowAll_Check(object sender, EventArgs e)
        {
            try
            {
                MenuItemShowAll.Checked = !MenuItemShowAll.Checked;
                Common. BTSAuto.Write("StepOtherShowAllValue", (MenuItemShowAll.Checked ? 1 : 0).ToString());
                if (MenuItemShowAll.Checked)
                {
                    dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
                else
                {
                    dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                }

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    OtherValue otherValue = row.Cells[_colOther.Index].Value as OtherValue;
                    if (otherValue != null)
                    {
                        SetOtherValueDisplay(row.Cells[_colOther.Index], otherValue);
                    }
                }
                // After the loop, the grid is repainted so the new wrap mode and reformatted Other
                // cells show at once.
                dataGridView1.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr("MenuItemShowAll_CheckStateChanged " + ex.ToString());
            }
        }

        /// <summary>
        /// Every menu command handler follows the same pattern. Without a subscriber to
        /// MenuItemClicked nothing happens; otherwise the indexes of the selected rows go out in
        /// the order GetSelectedRow returns them.
        /// </summary>
        private void MenuItemRecovery_Click(object sender, EventArgs e)
        {
            try
            {
                if (MenuItemClicked != null)
                {
                    MenuItemClickEventArgs eArgs = new MenuItemClickEventArgs();
                    eArgs.t = MenuItemClickEventArgs.type.recovery;
                    List<DataGridViewRow> listRow = GetSelectedRow();
                    foreach (DataGridViewRow row in listRow)
                    {
                        eArgs.ListStepIndex.Add(row.Index);
                    }

                    MenuItemClicked(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (MenuItemClicked != null)
                {
                    MenuItemClickEventArgs eArgs = new MenuItemClickEventArgs();
                    eArgs.t = MenuItemClickEventArgs.type.clear;
                    List<DataGridViewRow> listRow = GetSelectedRow();
                    foreach (DataGridViewRow row in listRow)
                    {
                        eArgs.ListStepIndex.Add(row.Index);
                    }

                    MenuItemClicked(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// At grid level Ctrl+C and Ctrl+V raise whole-step copy and paste. While a cell editor is
        /// open, ProcessCmdKey consumes these keys first, so they act on the editor text instead.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if(e.Control && e.KeyCode == Keys.C)
                {
                    OnMenuCopy();
                }
                else if(e.Control && e.KeyCode == Keys.V)
                {
                    OnMenuPause();
                }

            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemPause_Click(object sender, EventArgs e)
        {
            OnMenuPause();
        }

        /// <summary>
        /// Shared by the menu item and Ctrl+V; the subscriber receives the selected row indexes
        /// with the pause type.
        /// </summary>
        private void OnMenuPause()
        {
            try
            {
                if (MenuItemClicked != null)
                {
                    MenuItemClickEventArgs eArgs = new MenuItemClickEventArgs();
                    eArgs.t = MenuItemClickEventArgs.type.pause;
                    List<DataGridViewRow> listRow = GetSelectedRow();
                    foreach (DataGridViewRow row in listRow)
                    {
                        eArgs.ListStepIndex.Add(row.Index);
                    }

                    MenuItemClicked(this, eArgs);
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// While a cell editor is shown, Ctrl+C copies the focused TextBox text, or a UserControl's
        /// active control text, to the clipboard. Ctrl+V replaces that whole text with the
        /// clipboard text rather than inserting at the caret.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (keyData == (Keys.C | Keys.Control))
                {
                    if (dataGridView1.EditingPanel != null && dataGridView1.EditingPanel.Controls.Count > 0)
                    {
                        foreach (var ctrl in dataGridView1.EditingPanel.Controls)
                        {
                            System.Windows.Forms.TextBox tb = ctrl as System.Windows.Forms.TextBox;
                            if (tb != null)
                            {
                                if (tb.Focused)
                                {
                                    Clipboard.SetText(tb.Text);
                                }
                            }
                            else
                            {
                                UserControl uc = ctrl as UserControl;
                                if (uc != null && uc.ActiveControl != null)
                                {
                                    Clipboard.SetText(uc.ActiveControl.Text);
                                }
                            }
                        }
                        // Returning true marks the key as handled, so it does not reach the grid's
                        // KeyDown and start a step copy.
                        return true;
                    }
                }
                else if (keyData == (Keys.V | Keys.Control))
                {
                    if (dataGridView1.EditingPanel != null && dataGridView1.EditingPanel.Controls.Count > 0)
                    {
                        foreach (var ctrl in dataGridView1.EditingPanel.Controls)
                        {
                            System.Windows.Forms.TextBox tb = ctrl as System.Windows.Forms.TextBox;
                            if (tb != null)
                            {
                                if (tb.Focused)
                                {
                                    tb.Text=Clipboard.GetText();
                                }
                            }
                            else
                            {
                                UserControl uc = ctrl as UserControl;
                                if (uc != null && uc.ActiveControl != null)
                                {
                                    uc.ActiveControl.Text = Clipboard.GetText();
                                }
                            }
                        }
                        return true;
                    }
                }
                // Outside cell editing, or for other keys, normal processing runs, which lets the
                // grid's KeyDown handle row copy and paste.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                // Clipboard.SetText throws on empty text, so copying from an empty editor ends
                // here. It is logged and false is returned, so the key is not consumed.
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            OnMenuCopy();
        }

        /// <summary>
        /// Raises the copy command for the selected rows; nothing is copied in this class itself.
        /// </summary>
        private void OnMenuCopy()
        {
            try
            {
                if (MenuItemClicked != null)
                {
                    MenuItemClickEventArgs eArgs = new MenuItemClickEventArgs();
                    eArgs.t = MenuItemClickEventArgs.type.copy;
                    List<DataGridViewRow> listRow = GetSelectedRow();
                    foreach (DataGridViewRow row in listRow)
                    {
                        eArgs.ListStepIndex.Add(row.Index);
                    }

                    MenuItemClicked(this, eArgs);
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (MenuItemClicked != null)
                {
                    MenuItemClickEventArgs eArgs = new MenuItemClickEventArgs() ;
                    eArgs.t = MenuItemClickEventArgs.type.delete;
                    List<DataGridViewRow> listRow = GetSelectedRow();
                    foreach (DataGridViewRow row in listRow)
                    {
                        eArgs.ListStepIndex.Add(row.Index);
                    }

                    MenuItemClicked(this, eArgs);
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Uses GetSelectedRow(true), matching the check that enabled MenuItemInsert in the Opening
        /// handler.
        /// </summary>
        private void MenuItemInsert_Click(object sender, EventArgs e)
        {
            try
            {
                if (MenuItemClicked != null)
                {
                    MenuItemClickEventArgs eArgs = new MenuItemClickEventArgs();
                    eArgs.t = MenuItemClickEventArgs.type.insert;
                    List<DataGridViewRow> listRow = GetSelectedRow(true);
                    foreach (DataGridViewRow row in listRow)
                    {
                        eArgs.ListStepIndex.Add(row.Index);
                    }

                    MenuItemClicked(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemCustomVar_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog edits a clone of _cusVarGroup, so Cancel leaves the panel's groups
                // unchanged.
                CustomVarEdit wnd = new CustomVarEdit();
                wnd.EnableEdit = _enableEdit;
                wnd.ListDBC = _listDbc;
                wnd.Smbus = _smbus;
                wnd.CusVarGroup = _cusVarGroup.Clone();
                if (wnd.ShowDialog() == DialogResult.OK)
                {
                    // The changed flag is forced true only when the edited group differs by
                    // Equals. An unchanged group keeps the current _isStepChanged value.
                    IsStepChanged = _cusVarGroup.Equals(wnd.CusVarGroup) ? _isStepChanged : true;
                    _cusVarGroup = wnd.CusVarGroup;
                    // After adopting the edited group, its custom variables are applied back to
                    // the DBC and SMBus signal lists.
                    _cusVarGroup.SetSignalListCustomVar(_listDbc, _smbus, true);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
