/*
 * Carries the current step's protection, condition, alternate-protection, DBC and SMBUS settings
 * to other steps, and edits the grid of per-step limit values. A context-menu item or a button
 * names the target set of steps. That choice goes to an On… dispatcher, which calls GetMenuEvent
 * to pack the rows (or the alternate-protection window) into a MenuEvent. The dispatcher then
 * raises the Apply… event that matches the selected tab, so the handlers that own the step list do
 * the actual copying. The btnApplyTo button repeats whichever action a specific button last ran,
 * because each specific button writes its own text into btnApplyTo. The step-value grid uses a
 * custom hex editor for one limit type, and its type drop-down hides types that other rows already
 * use.
 */
using System;
using Common;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonCtrl;
using ConditionStep = Common.ConditionStep;
using System.Linq;
namespace Steps
{
    public partial class StepOtherView : Form
    {
        #region apply to all step event
        /// <summary>
        /// Context-menu path: passes true, so only the rows selected in the grid the menu was
        /// opened on are sent, and ApplyAll stays at its default.
        /// </summary>
        private void ToolStripMenuItemApplyToAllStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetMenuDataGridView(sender);
            OnApplyPrtToAllStep(dataGridView, true);
        }
        /// <summary>
        /// Builds the event data first and stops if GetMenuEvent gives null, for example when row
        /// values fail to read. It then raises the all-step event for the selected tab. Every raise
        /// is guarded by a null check, so with no subscriber the click does nothing. A tab that is
        /// not one of these five, such as the step-value tab, raises nothing.
        /// </summary>
        private void OnApplyPrtToAllStep(DataGridView dataGridView, bool bSelect)
        {
            MenuEvent menuEvent = GetMenuEvent(dataGridView, bSelect);
            if (menuEvent == null)
            {
                return;
            }
            if (superTabControl.SelectedTab == tabItemProtect)
            {
                if (ApplyPrtToAllStep != null)
                {
                    ApplyPrtToAllStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemIf)
            {
                if (ApplyIfToAllStep != null)
                {
                    ApplyIfToAllStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                if (ApplyAtlToAllStep != null)
                {
                    ApplyAtlToAllStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                if (ApplyDBCToAllStep != null)
                {
                    ApplyDBCToAllStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                if (ApplySmbusToAllStep != null)
                {
                    ApplySmbusToAllStep(this, menuEvent);
                }
            }
        }
        #endregion
        #region apply to all change step event
        /// <summary>
        /// Same flow as the all-step menu item, but the target is the charge steps.
        /// </summary>
        private void ToolStripMenuItemApplyToAllChgStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetMenuDataGridView(sender);
            OnApplyToAllChgStep(dataGridView, true);
        }
        /// <summary>
        /// Same tab dispatch as OnApplyPrtToAllStep, raising the ApplyXxxToAllChgStep event for the
        /// selected tab instead. The receiver picks the charge steps from StepID and StepType in
        /// the event data.
        /// </summary>
        private void OnApplyToAllChgStep(DataGridView dataGridView, bool bSelect)
        {
            MenuEvent menuEvent = GetMenuEvent(dataGridView, bSelect);
            if (menuEvent == null)
            {
                return;
            }
            if (superTabControl.SelectedTab == tabItemProtect)
            {
                if (ApplyPrtToAllChgStep != null)
                {
                    ApplyPrtToAllChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemIf)
            {
                if (ApplyIfToAllChgStep != null)
                {
                    ApplyIfToAllChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                if (ApplyAtlToAllChgStep != null)
                {
                    ApplyAtlToAllChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                if (ApplyDBCToAllChgStep != null)
                {
                    ApplyDBCToAllChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                if (ApplySmbusToAllChgStep != null)
                {
                    ApplySmbusToAllChgStep(this, menuEvent);
                }
            }
        }
        #endregion
        #region apply to all desgined change step event
        /// <summary>
        /// Same flow as the all-step menu item, but the target is the discharge-type steps.
        /// </summary>
        private void ToolStripMenuItemApplyToAllDChgStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetMenuDataGridView(sender);
            OnApplyPrtToAllDChgStep(dataGridView, true);
        }
        /// <summary>
        /// Tab dispatch for the discharge-step target. Its structure matches the other dispatchers;
        /// only the events raised differ.
        /// </summary>
        private void OnApplyPrtToAllDChgStep(DataGridView dataGridView, bool bSelect)
        {
            MenuEvent menuEvent = GetMenuEvent(dataGridView, bSelect);
            if (menuEvent == null)
            {
                return;
            }
            if (superTabControl.SelectedTab == tabItemProtect)
            {
                if (ApplyPrtToAllDChgStep != null)
                {
                    ApplyPrtToAllDChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemIf)
            {
                if (ApplyIfToAllDChgStep != null)
                {
                    ApplyIfToAllDChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                if (ApplyAtlToAllDChgStep != null)
                {
                    ApplyAtlToAllDChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                if (ApplyDBCToAllDChgStep != null)
                {
                    ApplyDBCToAllDChgStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                if (ApplySmbusToAllDChgStep != null)
                {
                    ApplySmbusToAllDChgStep(this, menuEvent);
                }
            }
        }
        #endregion

        /// <summary>
        /// Same flow as the all-step menu item, but the target is the steps whose type matches the
        /// current step.
        /// </summary>
        private void ToolStripMenuItemApplyToAllSameStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetMenuDataGridView(sender);
            OnApplyPrtToSameStepType(dataGridView, true);
        }
        /// <summary>
        /// Raises the ApplyXxxToSameStepType event for the selected tab. The receiver compares the
        /// StepType placed in the event data by GetMenuEvent.
        /// </summary>
        private void OnApplyPrtToSameStepType(DataGridView dataGridView, bool bSelect)
        {
            MenuEvent menuEvent = GetMenuEvent(dataGridView, bSelect);
            if (menuEvent == null)
            {
                return;
            }
            if (superTabControl.SelectedTab == tabItemProtect)
            {
                if (ApplyPrtToSameStepType != null)
                {
                    ApplyPrtToSameStepType(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemIf)
            {
                if (ApplyIfToSameStepType != null)
                {
                    ApplyIfToSameStepType(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                if (ApplyAtlToSameStepType != null)
                {
                    ApplyAtlToSameStepType(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                if (ApplyDBCToSameStepType != null)
                {
                    ApplyDBCToSameStepType(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                if (ApplySmbusToSameStepType != null)
                {
                    ApplySmbusToSameStepType(this, menuEvent);
                }
            }
        }
        /// <summary>
        /// Context-menu path for copying to a user-chosen range of steps; only the selected rows
        /// are sent.
        /// </summary>
        private void MenuItemToDesignatedStep_Click(object sender, EventArgs e)
        {

            DataGridView dataGridView = GetMenuDataGridView(sender);
            OnApplyPrtToDesignetedStep(dataGridView, true);
        }
        /// <summary>
        /// The event data is built before the range dialog opens. If the rows cannot be read, no
        /// dialog is shown. If the dialog is closed with anything other than OK, nothing is raised.
        /// </summary>
        private void OnApplyPrtToDesignetedStep(DataGridView dataGridView, bool bSelect)
        {
            MenuEvent menuEvent = GetMenuEvent(dataGridView, bSelect);
            if (menuEvent == null)
            {
                return;
            }
            DesignetedStep frmDesignetedStep = new DesignetedStep();
            if (frmDesignetedStep.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The range from the dialog rides on the same MenuEvent, so the receiver gets the rows
            // and the From/To step bounds together.
            menuEvent.FromStep = frmDesignetedStep.From;
            menuEvent.ToStep = frmDesignetedStep.To;
            if (superTabControl.SelectedTab == tabItemProtect)
            {
                if (ApplyPrtToDesignatedStep != null)
                {
                    ApplyPrtToDesignatedStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemIf)
            {
                if (ApplyIfToDesignatedStep != null)
                {
                    ApplyIfToDesignatedStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                if (ApplyAtlToDesignatedStep != null)
                {
                    ApplyAtlToDesignatedStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                if (ApplyDBCToDesignatedStep != null)
                {
                    ApplyDBCToDesignatedStep(this, menuEvent);
                }
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                if (ApplySmbusToDesignatedStep != null)
                {
                    ApplySmbusToDesignatedStep(this, menuEvent);
                }
            }
        }
        /// <summary>
        /// Packs the current step's identity and the chosen rows into a MenuEvent. The first two
        /// branches test which grid was passed in. The later branches test the selected tab,
        /// because the alternate-protection tab has no grid and a null grid matches neither of the
        /// first two tests. bSelect true takes only the selected rows. False takes every row and
        /// sets ApplyAll. A null result from any value reader aborts the whole action.
        /// </summary>
        private MenuEvent GetMenuEvent(DataGridView dataGridView, bool bSelect)
        {
            MenuEvent menuEvent = new MenuEvent();
            menuEvent.StepID = _stepID;
            menuEvent.StepType = _stepType;
            if (dataGridView == dataGridViewProtect)
            {
                List<StepPrtParam> listStepPrt = null;
                if (bSelect)
                {
                    // The selected-rows overload of GetRows returns the rows sorted by index. That
                    // way the values keep their on-screen order whatever order the user clicked
                    // them in.
                    listStepPrt = GetPrtValue(GetRows(dataGridView.SelectedRows));
                }
                else
                {
                    listStepPrt = GetPrtValue(GetRows(dataGridView.Rows));
                    menuEvent.ApplyAll = true;
                }
                if (listStepPrt == null)
                {
                    return null;
                }
                menuEvent.ListStepPrt = listStepPrt;
            }
            else if (dataGridView == dataGridViewIf)
            {
                List<ConditionStep> listIf = null;
                if (bSelect)
                {
                    listIf = GetIfValue(GetRows(dataGridView.SelectedRows));
                }
                else
                {
                    listIf = GetIfValue(GetRows(dataGridView.Rows));
                    menuEvent.ApplyAll = true;
                }
                if (listIf == null)
                {
                    return null;
                }
                menuEvent.ListIf = listIf;
                // Condition rows are tagged STEP so the receiver can tell them from the DBC and
                // SMBUS condition lists that share this event type.
                menuEvent.cndType = ConditionStep.CndType.STEP;
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                // With no alternate-protection window the event is still returned, just without
                // AtlPrt. This branch never sets ApplyAll, whatever bSelect says.
                if (_atlPrtWnd != null)
                {
                    Common.StepAtlPrt stepAtlPrt = new Common.StepAtlPrt();
                    // GetPrt fills the fresh StepAtlPrt from the window. A false result means the
                    // window values could not be read, and the action is dropped.
                    if (!_atlPrtWnd.GetPrt(stepAtlPrt))
                    {
                        return null;
                    }
                    menuEvent.AtlPrt = stepAtlPrt;
                }
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                List<DBCcndStep> listDBC = null;
                if (bSelect)
                {
                    listDBC = GetDBCValue(GetRows(dataGridView.SelectedRows));
                }
                else
                {
                    listDBC = GetDBCValue(GetRows(dataGridView.Rows));
                    menuEvent.ApplyAll = true;
                }
                if (listDBC == null)
                {
                    return null;
                }
                menuEvent.ListDBC = listDBC;
                menuEvent.cndType = ConditionStep.CndType.DBC;
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                // SMBUS rows are read through an out parameter that reports success. The lists
                // created here are placeholders that the branch below and GetSmbusCond overwrite.
                List<SmbusCnd> listDbc = new List<SmbusCnd>();
                List<DataGridViewRow> listRow = new List<DataGridViewRow>();
                if (bSelect)
                {
                    listRow = GetRows(dataGridView.SelectedRows);
                }
                else
                {
                    listRow = GetRows(dataGridView.Rows);
                    menuEvent.ApplyAll = true;
                }
                if (!GetSmbusCond(listRow, out listDbc))
                {
                    return null;
                }
                menuEvent.ListSmbusCnd = listDbc;
                menuEvent.cndType = ConditionStep.CndType.SMBUS;
            }

            // Protection rows carry no cndType. The If, DBC and SMBUS branches each set one.
            return menuEvent;
        }
        /// <summary>
        /// Walks from the clicked menu item to the menu that owns it, then to the control the menu
        /// was opened over. It returns null if any link in that chain is not the expected type. A
        /// null grid then routes GetMenuEvent by the selected tab alone.
        /// </summary>
        private DataGridView GetMenuDataGridView(object sender)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem == null)
            {
                return null;
            }
            ContextMenuStrip contextMenuStrip = toolStripMenuItem.Owner as ContextMenuStrip;
            if (contextMenuStrip == null)
            {
                return null;
            }
            DataGridView dataGridView = contextMenuStrip.SourceControl as DataGridView;
            if (dataGridView == null)
            {
                return null;
            }
            return dataGridView;
        }
        /// <summary>
        /// Copies every row of the grid into a list for the all-rows path.
        /// </summary>
        private List<DataGridViewRow> GetRows(DataGridViewRowCollection rows)
        {
            List<DataGridViewRow> listDataGridViewRow = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in rows)
            {
                listDataGridViewRow.Add(row);
            }
            listDataGridViewRow.OrderBy(table => table.Index);
            return listDataGridViewRow;
        }
        /// <summary>
        /// Copies the selected rows and sorts them by Index. For example, rows selected in the
        /// order 5, 2, 3 come back as 2, 3, 5.
        /// </summary>
        private List<DataGridViewRow> GetRows(DataGridViewSelectedRowCollection rows)
        {
            List<DataGridViewRow> listDataGridViewRow = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in rows)
            {
                listDataGridViewRow.Add(row);
            }
            return listDataGridViewRow.OrderBy(table => table.Index).ToList();
        }

        /// <summary>
        /// Keeps the Apply button and its tooltips in step with the tab the user switches to.
        /// </summary>
        private void superTabControl_SelectedTabChanged_1(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            RefreshApplyButton();
        }
        /// <summary>
        /// When editing is allowed, btnApplyTo is hidden on the step-value tab, since that grid has
        /// no apply target. On every other tab it is shown. When editing is off, its visibility is
        /// left as it is. Tooltips are then set for the alternate-protection tab according to the
        /// current step type. Every other tab gets the generic apply-to-all tooltip.
        /// </summary>
        private void RefreshApplyButton()
        {
            if (_enableEdit)
            {
                if (superTabControl.SelectedTab == tabItemStepValue)
                {
                    btnApplyTo.Visible = false;
                }
                else
                {
                    btnApplyTo.Visible = true;
                }
            }
            if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                // Constant-current/constant-voltage charge steps describe both the all-step and
                // the charge-step buttons with the same charge-only tooltip.
                if (_stepType == Common.StepType.type.CCCVChg)
                {
                    btnApplyToAllStep.Tooltip = Common.Resource.Resource.CCCVChgApplyToChg;
                    btnApplyToChgStep.Tooltip = Common.Resource.Resource.CCCVChgApplyToChg;
                }
                else if (_stepType == Common.StepType.type.CCChg)
                {
                    btnApplyToAllStep.Tooltip = Common.Resource.Resource.CCChgApplayToCCChg;
                    btnApplyToChgStep.Tooltip = Common.Resource.Resource.CCChgApplayToCCChg;
                }
                else if (_stepType == Common.StepType.type.CVChg)
                {
                    btnApplyToAllStep.Tooltip = Common.Resource.Resource.CVChgApplayToCVChg;
                    btnApplyToChgStep.Tooltip = Common.Resource.Resource.CVChgApplayToCVChg;
                }
                else if (_stepType == Common.StepType.type.CCDChg)
                {
                    btnApplyToAllStep.Tooltip = Common.Resource.Resource.CCDChgApplayToCCDChg;
                    btnApplyToDChgStep.Tooltip = Common.Resource.Resource.CCDChgApplayToCCDChg;
                }
                else if(_stepType == Common.StepType.type.CRDChg || _stepType == Common.StepType.type.DCR ||(int)_stepType>30)
                {
                    btnApplyToAllStep.Tooltip = Common.Resource.Resource.RestApplayToRest;
                }
                else
                {
                    // Any other step type clears both tooltips on the alternate-protection tab.
                    btnApplyToAllStep.Tooltip = string.Empty;
                    btnApplyToChgStep.Tooltip = string.Empty;
                }
            }
            else
            {
                btnApplyToAllStep.Tooltip = Common.Resource.Resource.applyToAllStep;
            }
        }

        /// <summary>
        /// Maps the selected tab to its grid for the button path. The alternate-protection tab and
        /// any unlisted tab give null. Callers treat null as "no grid": GetMenuEvent then routes by
        /// tab, and OnDelCurrStepValue resets the window instead.
        /// </summary>
        private DataGridView GetButtonDataGridView()
        {
            DataGridView dataGridView = null;
            if (superTabControl.SelectedTab == tabItemProtect)
            {
                dataGridView = dataGridViewProtect;
            }
            else if (superTabControl.SelectedTab == tabItemIf)
            {
                dataGridView = dataGridViewIf;
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                dataGridView = dataGridViewOtherDBC;
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                dataGridView = dataGridViewSmbus;
            }
            return dataGridView;
        }
        /// <summary>
        /// Repeats the last action chosen from the drop-down buttons by comparing btnApplyTo's text
        /// with each button's text. If none match, nothing runs. Because matching is by text, two
        /// buttons sharing a caption would always run the first match in this order.
        /// </summary>
        private void btnApplyTo_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetButtonDataGridView();
            if (btnApplyTo.Text == btnApplyToSameStep.Text)
            {
                // The button path passes false, so all rows of the grid are sent and ApplyAll is
                // set.
                OnApplyPrtToSameStepType(dataGridView, false);
            }
            else if (btnApplyTo.Text == btnApplyToChgStep.Text)
            {
                OnApplyToAllChgStep(dataGridView, false);
            }
            else if (btnApplyTo.Text == btnApplyToDChgStep.Text)
            {
                OnApplyPrtToAllDChgStep(dataGridView, false);
            }
            else if (btnApplyTo.Text == btnApplyToAllStep.Text)
            {
                OnApplyPrtToAllStep(dataGridView, false);
            }
            else if (btnApplyTo.Text == btnDelete.Text)
            {
                OnDelCurrStepValue();
            }
            else if (btnApplyTo.Text == btnDeleteAll.Text)
            {
                OnDeleteAll();
            }
            else if (btnApplyTo.Text == btnApplyToDesignatedStep.Text)
            {
                OnApplyPrtToDesignetedStep(dataGridView, false);
            }
        }
        /// <summary>
        /// Each drop-down button runs its action on all rows and then copies its own text to
        /// btnApplyTo. This makes btnApplyTo repeat that action next time.
        /// </summary>
        private void btnApplyToSameStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetButtonDataGridView();
            OnApplyPrtToSameStepType(dataGridView, false);
            btnApplyTo.Text = btnApplyToSameStep.Text;
        }
        /// <summary>
        /// Charge-step target, all rows. btnApplyTo is relabelled even if the action returned
        /// early.
        /// </summary>
        private void btnApplyToChgStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetButtonDataGridView();
            OnApplyToAllChgStep(dataGridView, false);
            btnApplyTo.Text = btnApplyToChgStep.Text;

        }
        /// <summary>
        /// Discharge-step target, all rows. btnApplyTo is relabelled afterwards.
        /// </summary>
        private void btnApplyToDChgStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetButtonDataGridView();
            OnApplyPrtToAllDChgStep(dataGridView, false);
            btnApplyTo.Text = btnApplyToDChgStep.Text;

        }
        /// <summary>
        /// All-step target, all rows. btnApplyTo is relabelled afterwards.
        /// </summary>
        private void btnApplyToAllStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetButtonDataGridView();
            OnApplyPrtToAllStep(dataGridView, false);
            btnApplyTo.Text = btnApplyToAllStep.Text;
        }
        /// <summary>
        /// Designated-range target, all rows. The range dialog still opens. btnApplyTo is
        /// relabelled even if the dialog is cancelled.
        /// </summary>
        private void btnApplyToDesignatedStep_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = GetButtonDataGridView();
            OnApplyPrtToDesignetedStep(dataGridView, false);
            btnApplyTo.Text = btnApplyToDesignatedStep.Text;
        }
        #region delete all press
        /// <summary>
        /// Clears the current tab's settings for this step only and makes btnApplyTo repeat this
        /// clear.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            OnDelCurrStepValue();
            btnApplyTo.Text = btnDelete.Text;
        }
        /// <summary>
        /// Asks for confirmation, then empties the current tab's grid. On the alternate-protection
        /// tab, which has no grid, it loads a blank StepAtlPrt into the window. No event is raised,
        /// so only this step's editor changes.
        /// </summary>
        private void OnDelCurrStepValue()
        {
            if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            DataGridView dataGridView = GetButtonDataGridView();
            if (dataGridView != null)
            {
                dataGridView.Rows.Clear();
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                if (_atlPrtWnd != null)
                {
                    Common.StepAtlPrt stepAtlPrt = new Common.StepAtlPrt();
                    _atlPrtWnd.SetPrt(stepAtlPrt);
                }
            }
        }
        #endregion
        #region delete all step
        /// <summary>
        /// Removes the current tab's settings from every step and makes btnApplyTo repeat this
        /// action.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            OnDeleteAll();
            btnApplyTo.Text = btnDeleteAll.Text;
        }
        /// <summary>
        /// Routes by tab. The condition and protection tabs use their own handlers. DBC and SMBUS
        /// share one overload that takes the grid, the event to raise and the confirmation message.
        /// </summary>
        private void OnDeleteAll()
        {
            if (superTabControl.SelectedTab == tabItemIf)
            {
                OnDeleteAllIf();
            }
            else if (superTabControl.SelectedTab == tabItemProtect)
            {
                OnDeleteAllPrt();
            }
            else if (superTabControl.SelectedTab == tabItemAtlPrt)
            {
                OnDeleteAllAtlPrt();
            }
            else if (superTabControl.SelectedTab == superTabItemDBC)
            {
                OnDeleteAll(dataGridViewOtherDBC, DeleteAllDBC, Common.Resource.Resource.makesureDelAllStepDbc);
            }
            else if (superTabControl.SelectedTab == superTabItemSMBUS)
            {
                OnDeleteAll(dataGridViewSmbus, DeleteAllSmbus, Common.Resource.Resource.makesureDelAllStepSmbus);
            }
        }
        /// <summary>
        /// Asks for confirmation, then raises DeleteAllAtlPrt so the receivers clear alternate
        /// protection on all steps. Only after that is this step's window reset to a blank
        /// StepAtlPrt, so the editor matches the cleared data.
        /// </summary>
        private void OnDeleteAllAtlPrt()
        {
            if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            if (DeleteAllAtlPrt != null)
            {
                DeleteAllAtlPrt(this, new EventArgs());
            }
            Common.StepAtlPrt stepAtlPrt = new Common.StepAtlPrt();
            if (_atlPrtWnd != null)
            {
                _atlPrtWnd.SetPrt(stepAtlPrt);
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds the item list of the step-value type column only; every other column is
        /// skipped. The candidate list depends on the start mode. A type is left out if the
        /// system-level limit list already holds it or if it is not visible for this step type and
        /// device type.
        /// </summary>
        private void InitStepValueCombBox()
        {
            foreach (DataGridViewColumn col in dataGridViewStepValue.Columns)
            {
                DataGridViewComboBoxColumn typeColumn = col as DataGridViewComboBoxColumn;
                if (typeColumn == null)
                {
                    continue;
                }
                if (typeColumn.Index != colStepValueType.Index)
                {
                    continue;
                }
                // Items are cleared first, so calling this again rebuilds the list instead of
                // appending duplicates.
                typeColumn.Items.Clear();
                SysStepLimit.type[] b;
                if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.FORMATION_DCIR)
                {
                    b = SysStepLimit.LgLimitType;
                }
                else
                {
                    b = SysStepLimit.AllLimitType;
                }
                foreach (SysStepLimit.type t in b)
                {
                    if (_sysConfig.sysSet.ListSysStepLimit.Contains(t))
                    {
                        continue;
                    }
                    if (!IsValidate(t))
                    {
                        continue;
                    }
                    typeColumn.Items.Add(SysStepLimit.Text(t));
                }
            }
        }
        /// <summary>
        /// Adds one grid row per stored step value, showing the type as text. The listed reference,
        /// compare and limit types show Value2; every other type shows Value.
        /// </summary>
        private void InitStepValue()
        {
            foreach (StepValueParam rowValue in _otherValue.ListStepValue)
            {
                dataGridViewStepValue.Rows.Add();
                // RowCount - 2 selects the row just added, which sits directly above the grid's
                // trailing new-row placeholder. This index holds only while that placeholder row
                // is shown.
                DataGridViewRow row = dataGridViewStepValue.Rows[dataGridViewStepValue.RowCount - 2];
                row.Cells[colStepValueType.Index].Value = SysStepLimit.Text(rowValue.Type);
                if (rowValue.Type == SysStepLimit.type.CalRef_Vdative)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if(rowValue.Type == SysStepLimit.type.CalRef_Cnstant)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.SingleStepCompareValue)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.Cell_Limit_Cnstant)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.SingleStepCompareRefValue)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.Cell_Limit_Vdative)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.CalRef_Freq)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.CalRef_AM)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.CalRef_Step_Fuc)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.CalRef_Proba_List)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.CalRef_Proba_Value)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else if (rowValue.Type == SysStepLimit.type.CalRef_Last2Value)
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value2;
                }
                else
                {
                    row.Cells[colStepValue.Index].Value = rowValue.Value;
                }
            }
            // Editing is turned off after the rows are filled, so the rows can still be added
            // while the grid is editable.
            if (!_enableEdit)
            {
                dataGridViewStepValue.ReadOnly = true;
            }
        }
        /// <summary>
        /// A type is offered only when SysStepLimit reports it visible for both the current step
        /// type and the device type.
        /// </summary>
        private bool IsValidate(SysStepLimit.type t)
        {
            return SysStepLimit.IsVisableInStep(t, _stepType, _devType);
        }
        #region 

        /// <summary>
        /// When the hex editor has replaced the cell's editing control, a click in the grid moves
        /// focus to it so typing goes there. Any exception is logged rather than thrown.
        /// </summary>
        private void DataGridViewStepValue_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (_editCtrl != null)
                {
                    _editCtrl.Focus();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Customises the cell editor just before it appears. For the value cell of an AdpowerCode
        /// row, the standard editor is swapped for a LimitTextBox that takes hex input from 0 to
        /// 0xffffffff. For the type cell, types already chosen in other rows are removed from the
        /// drop-down, so a type cannot be picked twice.
        /// </summary>
        private void dataGridViewStepValue_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                ComboBox cb;
                if (dataGridViewStepValue.CurrentCell.ColumnIndex == colStepValue.Index)
                {
                    // The type is read back from the text in the same row's type cell. An empty
                    // type cell makes Value null, and ToString then throws; the catch block below
                    // logs it.
                    if (SysStepLimit.TextToType(dataGridViewStepValue.Rows[dataGridViewStepValue.CurrentCell.RowIndex].Cells[colStepValueType.Name].Value.ToString()) == SysStepLimit.type.AdpowerCode)
                    {
                        LimitTextBox control = new LimitTextBox();
                        control.TextInputType = LimitTextBox.InputType.HEXINT;
                        control.Max = 0xffffffff;
                        control.Min = 0;
                        control.MaxLength = 10;
                        control.Text = dataGridViewStepValue.CurrentCell.Value.ToString();
                        control.Dock = DockStyle.Fill;
                        // _editCtrl keeps the swapped-in editor so the click and end-edit handlers
                        // can reach it. The editing panel is emptied first, so only the
                        // LimitTextBox is shown in the cell.
                        _editCtrl = control;
                        dataGridViewStepValue.EditingPanel.Controls.Clear();
                        dataGridViewStepValue.EditingPanel.Controls.Add(_editCtrl);
                    }
                }
                else if (dataGridViewStepValue.CurrentCell is DataGridViewComboBoxCell)
                {
                    if (colStepValueType.Index == dataGridViewStepValue.CurrentCell.ColumnIndex)
                    {
                        // The current row's own type is skipped, so its present choice stays
                        // selectable. Blank type cells are skipped as well.
                        cb = (ComboBox)e.Control;
                        foreach (DataGridViewRow row in dataGridViewStepValue.Rows)
                        {
                            if (row.Cells[colStepValueType.Name].Value != null)
                            {
                                if (row.Index != dataGridViewStepValue.CurrentCell.RowIndex)
                                {
                                    string s = row.Cells[colStepValueType.Name].Value.ToString();
                                    if (!string.IsNullOrWhiteSpace(s))
                                    {
                                        cb.Items.Remove(s);
                                    }
                                }
                            }
                        }

                        cb.SelectedIndexChanged -= StepValueComboBox_SelectedIndexChanged; //事件是覆盖形式，要先解除，否则会出问题
                        cb.SelectedIndexChanged += StepValueComboBox_SelectedIndexChanged;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// When the type picked in the drop-down differs from the cell's stored type, the row's
        /// value is blanked and OnCurrStepCellChanged is told the new type text. A value entered
        /// for the old type is thus never kept under the new one. Re-picking the same type changes
        /// nothing.
        /// </summary>
        private void StepValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            int colIndex = dataGridViewStepValue.CurrentCell.ColumnIndex;
            int rowIndex = dataGridViewStepValue.CurrentCell.RowIndex;
            if (colStepValueType.Index == dataGridViewStepValue.Columns[colIndex].Index)
            {
                string strNew = cb.Text;
                string strOld = string.Empty;
                if (dataGridViewStepValue.CurrentCell.Value != null)
                {
                    strOld = dataGridViewStepValue.CurrentCell.Value.ToString();
                }
                if (strNew != strOld)
                {
                    dataGridViewStepValue.Rows[rowIndex].Cells[colStepValue.Index].Value = string.Empty;
                    OnCurrStepCellChanged(strNew, rowIndex);
                }
            }
        }
        /// <summary>
        /// When the hex editor was in use, its text is written back to the cell. The editor is then
        /// disposed and _editCtrl is cleared, so the next edit starts with the standard editor. If
        /// _editCtrl holds something other than a LimitTextBox, the method returns and leaves it
        /// set.
        /// </summary>
        private void dataGridViewStepValue_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indexes refer to header cells, which hold no value to store.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (_editCtrl != null)
                {
                    LimitTextBox control = _editCtrl as LimitTextBox;
                    if (control == null)
                    {
                        return;
                    }
                    dataGridViewStepValue.CurrentCell.Value = control.Text;
                    if (_editCtrl != null)
                    {
                        _editCtrl.Dispose();
                    }
                    _editCtrl = null;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion
    }
}
