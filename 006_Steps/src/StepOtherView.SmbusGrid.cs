/*
 * Drives the two condition grids of the step editor, the DBC signal grid and the SMBUS grid,
 * keeping each row's editable cells in step with the condition type chosen in its first column.
 * New rows start with operator, compare value and goto locked. Choosing a plain signal fills its
 * comment and unlocks those cells per _enableEdit. Choosing the BMS trigger-send or environment
 * type clears them and moves editing to a dialog, opened by double-click, that stores an object in
 * the compare-value cell. InitSmbusComBox must fill the SMBUS column lists before InitSmbusValue
 * loads _otherValue.ListSmbusCnd, because that load checks names against ListSmbusIfStr;
 * GetSmbusValue later reads the rows back through GetSmbusCond, which validates them and rebuilds
 * the stored list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Common;
using Common.Resource;

namespace Steps
{
    public partial class StepOtherView : Form
    {
        /// <summary>
        /// Runs when a signal combo box in the DBC grid changes selection. The grid's current cell
        /// locates the row, and the column-name check makes the handler do nothing when the current
        /// cell is not in the signal column.
        /// </summary>
        private void DBCSignalComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cbo = (ComboBox)sender;
                int colIndex = dataGridViewOtherDBC.CurrentCell.ColumnIndex;
                int rowIndex = dataGridViewOtherDBC.CurrentCell.RowIndex;
                if (colDBCSignal.Name == dataGridViewOtherDBC.Columns[colIndex].Name)
                {
                    DataGridViewRow dgvRow = dataGridViewOtherDBC.Rows[rowIndex];
                    ConditionStep.type cntype = ConditionStep.TextToType(cbo.Text);
                    // The two special types have no operator, value or goto of their own, so
                    // leftover text is wiped and the cells are locked; after this only the
                    // double-click dialogs can put a value into the compare-value cell.
                    if (cntype == ConditionStep.type.BmsTriggerSendSignal || cntype == ConditionStep.type.Environment_Condition)
                    {
                        dgvRow.Cells[colDBCComment.Name].Value = string.Empty;
                        dgvRow.Cells[colDBCOperator.Name].Value = string.Empty;
                        dgvRow.Cells[colDBCCompareValue.Name].Value = string.Empty;
                        dgvRow.Cells[colDBCGoto.Name].Value = string.Empty;

                        dgvRow.Cells[colDBCCompareValue.Name].ReadOnly = true;
                        dgvRow.Cells[colDBCOperator.Name].ReadOnly = true;
                        dgvRow.Cells[colDBCGoto.Name].ReadOnly = true;
                    }
                    else
                    {
                        // Ordinary signals get their comment looked up by name, and the three
                        // cells open only when the form is editable; with _enableEdit false they
                        // stay read-only.
                        dgvRow.Cells[colDBCComment.Name].Value = SetDBCComment(cbo.Text);

                        dgvRow.Cells[colDBCCompareValue.Name].ReadOnly = !_enableEdit;
                        dgvRow.Cells[colDBCOperator.Name].ReadOnly = !_enableEdit;
                        dgvRow.Cells[colDBCGoto.Name].ReadOnly = !_enableEdit;
                    }
                }
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Looks the comment up across ListDbc, Smbus and CusVarGroup through Grouping.GetComment.
        /// Both grids call this, so the SMBUS grid reads its comments through it as well.
        /// </summary>
        private string SetDBCComment(string SigName)
        {
            return Grouping.GetComment(SigName, ListDbc, Smbus, CusVarGroup);
        }
        /// <summary>
        /// Locks the comment, operator, compare-value and goto cells of the grid's last row
        /// whenever rows are added; they open again only after a signal is chosen in that row.
        /// </summary>
        private void dataGridViewOtherDBC_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = dataGridViewOtherDBC.Rows[dataGridViewOtherDBC.RowCount - 1];
                dgvRow.Cells[colDBCComment.Name].ReadOnly = true;
                dgvRow.Cells[colDBCOperator.Name].ReadOnly = true;
                dgvRow.Cells[colDBCCompareValue.Name].ReadOnly = true;
                dgvRow.Cells[colDBCGoto.Name].ReadOnly = true;
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// Handles clicks in the empty area below the DBC rows.
        /// </summary>
        private void dataGridViewOtherDBC_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                if (null == dgv) return;
                //如果没有选中任何行，则需要把combobox设为原来显示的值
                if (dgv.RowCount > 0)
                {
                    // GetRowDisplayRectangle gives an empty rectangle when the last row is
                    // scrolled out of view, so Bottom is 0 and the click is ignored; otherwise a
                    // click whose Y lies under that row's bottom edge counts as a click outside
                    // all rows and calls dataGridViewLoseFouse.
                    Rectangle rect = dgv.GetRowDisplayRectangle(dgv.RowCount - 1, false);
                    if (rect.Bottom > 0)
                    {
                        if (e.Y > rect.Bottom)
                        {
                            dataGridViewLoseFouse();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the editor dialog for a special row. Header clicks (RowIndex -1), rows with no
        /// signal chosen, and clicks on the signal column or columns left of it do nothing.
        /// </summary>
        private void DataGridViewOtherDBC_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                DataGridViewRow row = dataGridViewOtherDBC.Rows[e.RowIndex];
                if (row.Cells[colDBCSignal.Index].Value == null)
                    return;
                ConditionStep.type type = ConditionStep.TextToType(row.Cells[colDBCSignal.Index].Value.ToString());
                if (type == ConditionStep.type.BmsTriggerSendSignal && (e.ColumnIndex > colDBCSignal.Index))
                {
                    // The dialog gets the goto names of both buses, DBC first and then SMBUS, in a
                    // new list, so adding the SMBUS names leaves ListDbcGotoStr unchanged.
                    BmsTriggerSendSignalWnd bmsSendSignalWnd = new BmsTriggerSendSignalWnd();
                    bmsSendSignalWnd.EditType = BmsTriggerSendSignal.SrcType.DBC;
                    bmsSendSignalWnd.listGotoSignal = new List<string>(ListDbcGotoStr);
                    bmsSendSignalWnd.listGotoSignal.AddRange(ListSmbusGotoStr);
                    bmsSendSignalWnd.EnableEdit = EnableEdit;
                    // The as-cast yields null when the cell still holds the empty string written
                    // on selection change, so the dialog then starts with no existing signal. The
                    // cell is replaced only when the dialog returns OK; cancelling keeps the
                    // previous object.
                    bmsSendSignalWnd.BmsSendSignal = row.Cells[colDBCCompareValue.Index].Value as BmsTriggerSendSignal;
                    if (bmsSendSignalWnd.ShowDialog() == DialogResult.OK)
                    {
                        row.Cells[colDBCCompareValue.Index].Value = bmsSendSignalWnd.BmsSendSignal;
                    }
                }
                else if (type == ConditionStep.type.Environment_Condition && (e.ColumnIndex > colDBCSignal.Index))
                {
                    // Same pattern for environment conditions: the dialog gets _sysConfig and the
                    // existing EnvironmentParam, if the cell holds one.
                    EnvironmentWnd newWnd = new EnvironmentWnd();
                    newWnd.EditType = BmsTriggerSendSignal.SrcType.DBC;
                    newWnd.SysConfig = _sysConfig;
                    newWnd.Environment = row.Cells[colDBCCompareValue.Index].Value as EnvironmentParam;

                    if (newWnd.ShowDialog() == DialogResult.OK)
                    {
                        row.Cells[colDBCCompareValue.Index].Value = newWnd.Environment;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Maps goto text to a jump type. Any exception from the conversion is logged and None is
        /// returned, and dataGridViewSmbus_CellValidating treats None as invalid input.
        /// </summary>
        public ConditionStep.jumpType GetJumpType(string strGoto)
        {
            ConditionStep.jumpType type = ConditionStep.jumpType.None;
            try
            {
                type = ConditionStep.TextToJumpType(strGoto);
                return type;
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
                return type;
            }
        }
        /// <summary>
        /// Reverse mapping from jump type to its text, static so it needs no form instance; it
        /// returns an empty string when the conversion throws.
        /// </summary>
        public static string GetJumpType(ConditionStep.jumpType t)
        {
            string retType = string.Empty;
            try
            {
                retType = ConditionStep.Text(t);
                return retType;
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
                return retType;
            }
        }

        /// <summary>
        /// Sets the compare-value column header to match the row under the current cell. The header
        /// belongs to the whole column, so it changes as the user moves between rows. Only the
        /// grid's current cell is read, which lets InitSmbusValue call this with null arguments.
        /// </summary>
        private void dataGridViewSmbus_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewSmbus.CurrentCell == null)
                    return;
                int rowIndex = dataGridViewSmbus.CurrentCell.RowIndex;
                int colIndex = dataGridViewSmbus.CurrentCell.ColumnIndex;
                if (rowIndex < 0 || colIndex < 0)
                    return;
                DataGridViewRow row = dataGridViewSmbus.Rows[rowIndex];
                string strValue = string.Empty;
                if (row.Cells[colName.Index].Value == null)
                    return;
                strValue = row.Cells[colName.Index].Value.ToString();
                ConditionStep.type type = ConditionStep.TextToType(strValue);
                // Special types keep an object in the compare-value cell, so the header shows the
                // parameter caption and the tooltip is cleared.
                if (type == ConditionStep.type.BmsTriggerSendSignal)
                {
                    colSmbusCompareValue.HeaderText = Resource.param;
                    colSmbusCompareValue.ToolTipText = "";
                }
                else if (type == ConditionStep.type.Environment_Condition)
                {
                    colSmbusCompareValue.HeaderText = Resource.param;
                    colSmbusCompareValue.ToolTipText = "";
                }
                else
                {
                    // For ordinary signals the unit from SetDBCUnit is appended in parentheses; a
                    // unit of "V", for instance, turns the header into the value caption followed
                    // by "(V)". A blank unit leaves the caption bare.
                    string headerValue = Resource.value;
                    if (!string.IsNullOrWhiteSpace(strValue))
                    {
                        string unit = SetDBCUnit(strValue);
                        if (!string.IsNullOrWhiteSpace(unit))
                        {
                            headerValue = string.Format("{0}({1})", Resource.value, unit);
                        }
                        
                        // Also opens the compare-value cell for editing when the form is editable,
                        // undoing the lock set when the row was added.
                        row.Cells[colSmbusCompareValue.Index].ReadOnly = !_enableEdit;
                    }
                    colSmbusCompareValue.HeaderText = headerValue;
                }
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Checks a cell's typed text before it is committed; setting e.Cancel keeps the user in
        /// the cell. Blank text always passes, and so does any cell of a BMS trigger-send or
        /// environment row.
        /// </summary>
        private void dataGridViewSmbus_CellValidating(object sender,DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridViewCell cell = dataGridViewSmbus.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.EditedFormattedValue == null)
                return; 
            string strNewValue = cell.EditedFormattedValue.ToString();
            if (string.IsNullOrWhiteSpace(strNewValue))
                return;
            // With no name chosen the type stays at the enum's zero value, and the column checks
            // below still apply.
            ConditionStep.type type = 0;
            if (dataGridViewSmbus.Rows[e.RowIndex].Cells[colName.Name].Value != null)
            {
                type = ConditionStep.TextToType(dataGridViewSmbus.Rows[e.RowIndex].Cells[colName.Name].Value.ToString());
            }

            if (type == ConditionStep.type.BmsTriggerSendSignal || type == ConditionStep.type.Environment_Condition)
                return;

            // Compare values must pass ValueValidate.IsNumber, and goto text must map to a jump
            // type other than None; other columns are not checked here.
            if (e.ColumnIndex == colSmbusCompareValue.Index)
            {
                if (!ValueValidate.IsNumber(strNewValue))
                {
                    MessageBox.Show(Resource.inputFormatErr);
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.ColumnIndex == colSmbusGoto.Index)
            {
                if (GetJumpType(strNewValue) == ConditionStep.jumpType.None)
                {
                    MessageBox.Show(Resource.inputFormatErr);
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Sets up the editing control each time a cell starts editing. For the name column the
        /// handler is removed before it is added, because the grid reuses its combo box editing
        /// control across cells and a plain += would attach it again on every edit.
        /// </summary>
        private void dataGridViewSmbus_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int colIndex = dataGridViewSmbus.CurrentCell.ColumnIndex;
                if (colIndex == colName.Index)
                {
                    ComboBox cb = (ComboBox)e.Control;
                    cb.SelectedIndexChanged -= new EventHandler(SmbusComboBox_SelectedIndexChanged);
                    cb.SelectedIndexChanged += SmbusComboBox_SelectedIndexChanged;
                }
                else if (colSmbusOperator.Index == colIndex)
                {
                    // For the operator column, every compare type not in DefaultCompareType has
                    // its text removed from the editing combo box. The column's own item list
                    // keeps every type from InitSmbusComBox, so rows loaded with another compare
                    // type still display their text.
                    ComboBox cb = (ComboBox)e.Control;
                    foreach (var type in CompareBase.AllCompareType)
                    {
                        if (!CompareBase.DefaultCompareType.Contains(type))
                        {
                            cb.Items.Remove(CompareBase.Text(type));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// SMBUS counterpart of DBCSignalComboBox_SelectedIndexChanged, attached in
        /// dataGridViewSmbus_EditingControlShowing; it acts only while the current cell is in the
        /// name column.
        /// </summary>
        private void SmbusComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cbo = (ComboBox)sender;
                int colIndex = dataGridViewSmbus.CurrentCell.ColumnIndex;
                int rowIndex = dataGridViewSmbus.CurrentCell.RowIndex;
                if (colName.Name == dataGridViewSmbus.Columns[colIndex].Name)
                {
                    DataGridViewRow dgvRow = dataGridViewSmbus.Rows[rowIndex];
                    ConditionStep.type type = ConditionStep.TextToType(cbo.Text);
                    // Special types clear the comment, operator, value and goto text and lock
                    // those cells, leaving the compare-value cell to the double-click dialogs.
                    if (type == ConditionStep.type.BmsTriggerSendSignal || type == ConditionStep.type.Environment_Condition)
                    {
                        dgvRow.Cells[colComment.Name].Value = string.Empty;
                        dgvRow.Cells[colSmbusOperator.Name].Value = string.Empty;
                        dgvRow.Cells[colSmbusCompareValue.Name].Value = string.Empty;
                        dgvRow.Cells[colSmbusGoto.Name].Value = string.Empty;

                        dgvRow.Cells[colSmbusCompareValue.Name].ReadOnly = true;
                        dgvRow.Cells[colSmbusOperator.Name].ReadOnly = true;
                        dgvRow.Cells[colSmbusGoto.Name].ReadOnly = true;

                    }
                    else
                    {
                        // Comments come from SetDBCComment, which searches ListDbc, Smbus and
                        // CusVarGroup alike.
                        dgvRow.Cells[colComment.Name].Value = SetDBCComment(cbo.Text);

                        dgvRow.Cells[colSmbusCompareValue.Name].ReadOnly = !_enableEdit;
                        dgvRow.Cells[colSmbusOperator.Name].ReadOnly = !_enableEdit;
                        dgvRow.Cells[colSmbusGoto.Name].ReadOnly = !_enableEdit;
                    }

                }
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Locks operator, compare value and goto on the last row after rows are added; unlike the
        /// DBC grid, the comment cell is not locked here.
        /// </summary>
        private void dataGridViewSmbus_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = dataGridViewSmbus.Rows[dataGridViewSmbus.RowCount - 1];
                dgvRow.Cells[colSmbusOperator.Name].ReadOnly = true;
                dgvRow.Cells[colSmbusCompareValue.Name].ReadOnly = true;
                dgvRow.Cells[colSmbusGoto.Name].ReadOnly = true;
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same below-the-rows click test as the DBC grid: an out-of-view last row gives Bottom 0
        /// and is ignored.
        /// </summary>
        private void dataGridViewSmbus_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                //如果没有选中任何行，则需要把combobox设为原来显示的值
                if (dataGridViewSmbus.RowCount > 0)
                {
                    Rectangle rect = dataGridViewSmbus.GetRowDisplayRectangle(dataGridViewSmbus.RowCount - 1, false);
                    if (rect.Bottom > 0)
                    {
                        if (e.Y > rect.Bottom)
                        {
                            dataGridViewLoseFouse();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same dialog flow as the DBC grid, except that the dialogs get SrcType.SMBUS and read and
        /// write the SMBUS compare-value column.
        /// </summary>
        private void dataGridViewSmbus_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                DataGridViewRow row = dataGridViewSmbus.Rows[e.RowIndex];
                if (row.Cells[colName.Index].Value == null)
                    return;
                ConditionStep.type type = ConditionStep.TextToType(row.Cells[colName.Index].Value.ToString());
                if (type == ConditionStep.type.BmsTriggerSendSignal && (e.ColumnIndex > colName.Index))
                {
                    BmsTriggerSendSignalWnd bmsSendSignalWnd = new BmsTriggerSendSignalWnd();
                    bmsSendSignalWnd.EditType = BmsTriggerSendSignal.SrcType.SMBUS;
                    bmsSendSignalWnd.listGotoSignal = new List<string>(ListDbcGotoStr);
                    bmsSendSignalWnd.listGotoSignal.AddRange(ListSmbusGotoStr);
                    bmsSendSignalWnd.EnableEdit = EnableEdit;
                    bmsSendSignalWnd.BmsSendSignal = row.Cells[colSmbusCompareValue.Index].Value as BmsTriggerSendSignal;
                    if (bmsSendSignalWnd.ShowDialog() == DialogResult.OK)
                    {
                        row.Cells[colSmbusCompareValue.Index].Value = bmsSendSignalWnd.BmsSendSignal;
                    }
                }
                else if (type == ConditionStep.type.Environment_Condition && (e.ColumnIndex > colName.Index))
                {
                    EnvironmentWnd newWnd = new EnvironmentWnd();
                    newWnd.EditType = BmsTriggerSendSignal.SrcType.SMBUS;
                    newWnd.SysConfig = _sysConfig;
                    newWnd.Environment = row.Cells[colSmbusCompareValue.Index].Value as EnvironmentParam;

                    if (newWnd.ShowDialog() == DialogResult.OK)
                    {
                        row.Cells[colSmbusCompareValue.Index].Value = newWnd.Environment;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Has no body, so grid data errors get no handling from this method.
        /// </summary>
        private void dataGridViewSmbus_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
        }

        private void dataGridViewSmbus_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Fills the dropdown lists of the SMBUS name, operator and goto columns. The environment
        /// entry is offered only when GetSmbusIfStr returns at least one name, and it comes before
        /// those names. The BMS trigger-send entry is offered only when a DBC or SMBUS goto name
        /// exists, and it comes after them.
        /// </summary>
        public void InitSmbusComBox()
        {
            try
            {
                // Kept in the field because InitSmbusValue and its name check rely on the same
                // list.
                ListSmbusIfStr = GetSmbusIfStr();
                if (ListSmbusIfStr.Count > 0)
                {
                    colName.Items.Add(ConditionStep.Text(ConditionStep.type.Environment_Condition));
                }
                foreach (var str in ListSmbusIfStr)
                {
                    colName.Items.Add(str);
                }
                
                if (ListDbcGotoStr.Count > 0 || ListSmbusGotoStr.Count > 0)
                {
                    colName.Items.Add(ConditionStep.Text(ConditionStep.type.BmsTriggerSendSignal));

                }
                // The operator column gets every compare type; the editing dropdown is trimmed
                // later in dataGridViewSmbus_EditingControlShowing.
                foreach (var type in CompareBase.AllCompareType)
                {
                    colSmbusOperator.Items.Add(CompareBase.Text(type));
                }
                foreach (var type in ConditionStep.DefaultJumpType)
                {
                    colSmbusGoto.Items.Add(ConditionStep.Text(type));
                }

            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Loads the stored SMBUS conditions into the grid, one row per entry in list order, then
        /// refreshes the column header and locks the whole grid when editing is off.
        /// </summary>
        public void InitSmbusValue()
        {
            try
            {
                foreach (var smbus in _otherValue.ListSmbusCnd)
                {
                    bool isIf = true;
                    dataGridViewSmbus.Rows.Add();
                    // Reads the row at RowCount - 2 because the last row is the grid's empty new
                    // row, so the row just added sits directly before it.
                    DataGridViewRow row = dataGridViewSmbus.Rows[dataGridViewSmbus.RowCount - 2];
                    //最后一行有特殊处理
                    if (smbus.ConditionType == ConditionStep.type.BmsTriggerSendSignal)
                    {
                        // Special rows keep their object in the compare-value cell and lock every
                        // other cell, comment included; only the double-click dialogs change them.
                        row.Cells[colName.Name].Value = ConditionStep.Text(smbus.ConditionType);
                        row.Cells[colSmbusCompareValue.Name].Value = smbus.BmsSendSignal;
                       
                        row.Cells[colSmbusCompareValue.Name].ReadOnly = true;
                        row.Cells[colSmbusOperator.Name].ReadOnly = true;
                        row.Cells[colSmbusGoto.Name].ReadOnly = true;
                        row.Cells[colComment.Name].ReadOnly = true;
                    }
                    else if (smbus.ConditionType == ConditionStep.type.Environment_Condition)
                    {
                        row.Cells[colName.Name].Value = ConditionStep.Text(smbus.ConditionType);
                        row.Cells[colSmbusCompareValue.Name].Value = smbus.Environment;
                        
                        row.Cells[colSmbusCompareValue.Name].ReadOnly = true;
                        row.Cells[colSmbusOperator.Name].ReadOnly = true;
                        row.Cells[colSmbusGoto.Name].ReadOnly = true;
                        row.Cells[colComment.Name].ReadOnly = true;
                    }
                    else
                    {
                        // A name missing from ListSmbusIfStr is blanked together with its comment,
                        // while value, operator and goto are still filled in. Because GetSmbusCond
                        // skips rows whose name is blank, such a row is dropped on the next save
                        // unless a name is chosen.
                        if (!ListSmbusIfStr.Contains(smbus.Name))
                        {
                            row.Cells[colName.Name].Value = "";
                            isIf = false;
                        }
                        else
                        {
                            row.Cells[colName.Name].Value = smbus.Name;
                        }

                        row.Cells[colSmbusCompareValue.Name].Value = smbus.Value;
                        row.Cells[colSmbusOperator.Name].Value = CompareBase.Text(smbus.CompareType);
                        // Jump types above BmsTrigger, up to and including CloseHotTest, are shown
                        // only when their text is in ListSmbusGotoStr; otherwise the goto cell is
                        // left empty. Jump types outside that range are shown as their text.
                        string strJump = GetJumpType(smbus.JumpLine);
                        if (!ListSmbusGotoStr.Contains(strJump) && smbus.JumpLine > ConditionStep.jumpType.BmsTrigger && smbus.JumpLine <= ConditionStep.jumpType.CloseHotTest)
                        {
                            row.Cells[colSmbusGoto.Name].Value = string.Empty;
                        }
                        else
                        {
                            row.Cells[colSmbusGoto.Name].Value =strJump;
                        }
                        if (isIf)
                        {
                            row.Cells[colComment.Name].Value = smbus.Comment;
                        }
                        else
                        {
                            row.Cells[colComment.Name].Value = "";
                        }

                        // Ordinary rows open their operator, value and goto cells according to
                        // _enableEdit.
                        row.Cells[colSmbusCompareValue.Name].ReadOnly = !_enableEdit;
                        row.Cells[colSmbusOperator.Name].ReadOnly = !_enableEdit;
                        row.Cells[colSmbusGoto.Name].ReadOnly = !_enableEdit;
                    }
                }
                // Refreshes the compare-value header for whichever cell is current once loading is
                // done.
                if (dataGridViewSmbus.CurrentCell != null)
                {
                    dataGridViewSmbus_CurrentCellChanged(dataGridViewSmbus, null);
                }
                // The grid-level ReadOnly flag is set on top of the per-cell flags when editing is
                // off.
                if (!_enableEdit)
                {
                    dataGridViewSmbus.ReadOnly = true;
                }

            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Turns grid rows into SmbusCnd entries in row order, skipping rows with a blank name. The
        /// first invalid row shows a message with its 1-based number (row.Index + 1) and returns
        /// false, leaving the out list holding only the rows accepted before it. Exceptions are
        /// logged and also return false.
        /// </summary>
        public bool GetSmbusCond(List<DataGridViewRow> rows, out List<SmbusCnd> listSmbusCnd)
        {
            listSmbusCnd = new List<SmbusCnd>();
            try
            {
                foreach (var row in rows)
                {
                    string strName = string.Empty, strComment = string.Empty;
                    if (row.Cells[colName.Name].Value != null)
                    {
                        strName = row.Cells[colName.Name].Value.ToString();
                    }
                    if (row.Cells[colComment.Index].Value != null)
                    {
                        strComment = row.Cells[colComment.Index].Value.ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(strName))
                    {
                        ConditionStep.type conditionStep = ConditionStep.TextToType(strName);
                        if (conditionStep == ConditionStep.type.BmsTriggerSendSignal)
                        {
                            // A BMS trigger-send row is valid only when its dialog has stored an
                            // object in the compare-value cell; nothing else on the row is read.
                            BmsTriggerSendSignal bmsSendSignal = row.Cells[colSmbusCompareValue.Index].Value as BmsTriggerSendSignal;
                            if (bmsSendSignal == null)
                            {
                                MessageBox.Show(string.Format(Resource1.LineBmsTriggerSendSignal, row.Index + 1));
                                return false;
                            }
                            SmbusCnd listItem = new SmbusCnd();
                            listItem.ConditionType = ConditionStep.type.BmsTriggerSendSignal;
                            listItem.BmsSendSignal = bmsSendSignal;
                            listSmbusCnd.Add(listItem);
                        }
                        else if (conditionStep == ConditionStep.type.Environment_Condition)
                        {
                            EnvironmentParam env = row.Cells[colSmbusCompareValue.Index].Value as EnvironmentParam;
                            if (env == null)
                            {
                                MessageBox.Show(string.Format(Resource1.noEnvironment, row.Index + 1));
                                return false;
                            }
                            SmbusCnd listItem = new SmbusCnd();
                            listItem.ConditionType = ConditionStep.type.Environment_Condition;
                            listItem.Environment = env;
                            listSmbusCnd.Add(listItem);
                        }
                        else
                        {
                            // Names that map to no condition type are stored as SMBUS receive
                            // conditions.
                            if (conditionStep == ConditionStep.type.None)
                            {
                                conditionStep = ConditionStep.type.SmbusReceive;
                            }
                            // Operator, compare value and goto are checked in that order, so only
                            // the first missing one is reported.
                            if (row.Cells[colSmbusOperator.Name].Value == null ||
                                string.IsNullOrWhiteSpace(row.Cells[colSmbusOperator.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noSmbusOperatore, row.Index + 1));
                                return false;
                            }
                            if (row.Cells[colSmbusCompareValue.Name].Value == null ||
                                string.IsNullOrWhiteSpace(row.Cells[colSmbusCompareValue.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noSmbusCompareValue, row.Index + 1));
                                return false;
                            }
                            if (row.Cells[colSmbusGoto.Name].Value == null ||
                                string.IsNullOrWhiteSpace(row.Cells[colSmbusGoto.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noSmbusGoTo, row.Index + 1));
                                return false;
                            }

                            SmbusCnd listItem = new SmbusCnd();
                            listItem.ConditionType = conditionStep;
                            listItem.Name = row.Cells[colName.Name].Value.ToString();
                            listItem.CompareType = CompareBase.TextToCompareType(row.Cells[colSmbusOperator.Name].Value.ToString());
                            listItem.JumpLine = GetJumpType(row.Cells[colSmbusGoto.Name].Value.ToString());
                            // A goto whose numeric value equals StepID + 1 is stored as StepUp;
                            // with StepID 4, for instance, a jump type whose value is 5 becomes
                            // StepUp.
                            if (listItem.JumpLine == (ConditionStep.jumpType)(StepID + 1))
                            {
                                listItem.JumpLine = ConditionStep.jumpType.StepUp;
                            }
                            // When the text does not parse as a double, TryParse leaves 0 and 0 is
                            // stored.
                            double dValue = 0;
                            double.TryParse(row.Cells[colSmbusCompareValue.Name].Value.ToString(), out dValue);
                            listItem.Value = dValue;
                            listItem.Unit = SetDBCUnit(listItem.Name);
                            listItem.Comment = strComment;
                            listItem.GlobleType = ConditionStep.SetType.Smbus;
                            listSmbusCnd.Add(listItem);
                        }
                    }
                }

                // A list whose last condition jumps with And is rejected with the canNotAndLastRow
                // message.
                if (listSmbusCnd.Count > 0)
                {
                    if (listSmbusCnd[listSmbusCnd.Count - 1].JumpLine == ConditionStep.jumpType.And)
                    {
                        MessageBox.Show(Resource.canNotAndLastRow);
                        return false;
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {

                LogFile.LogErr(ex.ToString());
                return false;
            }
        }



        /// <summary>
        /// Rebuilds _otherValue.ListSmbusCnd from every grid row through GetRows and GetSmbusCond.
        /// The list is cleared before validation, so on false it stays empty rather than keeping
        /// the earlier conditions; on success it receives the new entries in row order.
        /// </summary>
        public bool GetSmbusValue()
        {
            try
            {
                _otherValue.ListSmbusCnd.Clear();
                List<SmbusCnd> condition = new List<SmbusCnd>();
                if (!GetSmbusCond(GetRows(dataGridViewSmbus.Rows), out condition))
                {
                    return false;
                }
                _otherValue.ListSmbusCnd.AddRange(condition);
                return true;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose; the base Form then
            // releases its own resources in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
