/*
 * Handles the step editor's window chrome, its start-time checks and its DBC, SMBUS and adapter
 * pages. Each page keeps its data in one field (_listDbc, _smbus, _adapter) and shows it through
 * grids filled on demand. An Init method swaps in the data, sets RowCount and invalidates, and the
 * CellValueNeeded handlers then read values from the field. Loads, edits and deletes change the
 * field, call the matching Init to resync row counts, then call txt_TextChanged to mark the step
 * as changed. The validating methods stop at the first problem, showing a message box and
 * returning false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Resource;

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx, IStepDownloadStepGuidFile, ISubStep
    {
        #region 属性
        /// <summary>
        /// 高级保护窗口编辑的是工步的 ATL 保护
        /// </summary>
        private StepTelletiaPrtItem _telletiaPrt
        {
            // Gives null while no _atlPrt holder exists; the setter creates the holder on first
            // assignment, so writing works even before any ATL protection was loaded.
            get { return _atlPrt == null ? null : _atlPrt.Atl; }
            set
            {
                if (_atlPrt == null)
                {
                    _atlPrt = new StepAtlPrt();
                }
                _atlPrt.Atl = value;
            }
        }

        public SMBUS Smbus
        {
            // Returns whatever InitSmbus last stored, which is a fresh empty SMBUS when InitSmbus
            // was given null.
            get { return _smbus; }
        }

        /// <summary>
        /// Base caption, captured on the first RefreshTitle, so the file name and change mark are
        /// appended to a fixed text rather than to the previous title.
        /// </summary>
        private string _titleText = null;
        #endregion

        #region 窗口
        private void ResetSize()
        {
            // 窗口不超出屏幕的工作区
            Rectangle area = Screen.GetWorkingArea(this);
            // Only shrinks, each side clamped on its own: 1200×600 on a 1024×768 working area
            // becomes 1024×600, and a form that already fits keeps its size.
            if (Width > area.Width || Height > area.Height)
            {
                Size = new Size(Math.Min(Width, area.Width), Math.Min(Height, area.Height));
            }
        }

        private void InitBackupWnd()
        {
            // 备份设置窗口嵌在左侧的备份页中
            _backup.TopLevel = false;
            _backup.FormBorderStyle = FormBorderStyle.None;
            _backup.Dock = DockStyle.Fill;
            // Adding a form to a panel's Controls works only because TopLevel was cleared first;
            // WinForms rejects a top-level form as a child control.
            panelDockContainerBackup.Controls.Add(_backup);
            _backup.Visible = true;
        }

        private void RefreshTitle()
        {
            if (_titleText == null)
            {
                _titleText = Text;
            }
            // The full path is shown when set; the bare file name is the fallback.
            string strFile = string.IsNullOrWhiteSpace(StepFilePath) ? StepFileName : StepFilePath;
            // Either the editor's own flag or the step grid's flag adds the asterisk, e.g. base
            // "T", file "a.xml", changed gives "T - a.xml*".
            bool bChanged = _isStepChanged || stepListPanelNormal.IsStepChanged;
            // With neither path nor name, the plain base caption is shown without dash or
            // asterisk.
            Text = string.IsNullOrWhiteSpace(strFile) ? _titleText : string.Format("{0} - {1}{2}", _titleText, strFile, bChanged ? "*" : string.Empty);
        }

        private void RefreshLanguage()
        {
            MenuItemDelete.Text = Resource.delete;
            // 工步表的列头随语言, 按当前设置重建
            stepListPanelNormal.SysConfig(_sysConfig);
            stepListPanelNormal.ParentWnd(this);
            stepListPanelNormal.RefreshLanguage();
            stepListPanelNormal.InitListHead();
            // The title is refreshed last so it is rebuilt after the step grid has been set up
            // again.
            RefreshTitle();
        }

        private void SetControlsVisibleByStartMode()
        {
            // 只有启动测试的窗口有条码页与启动按钮
            bool bStart = (_wndType == type.Normal || _wndType == type.stepReset);
            dockContainerItemBarcodeManager.Visible = bStart;
            btnStart.Visible = bStart;
            // 备份在子工步中不用
            dockContainerItemBackup.Visible = (_wndType != type.SubStep) && _enableBackup;
        }

        private void RemoveDockItem()
        {
            // 9 系列工步没有 DBC、SMBUS 与转接板
            bool bShow = !_isShow9s;
            dockContainerItemDBC.Visible = bShow;
            dockContainerItemSMBUS.Visible = bShow;
            dockContainerItemAdapter.Visible = bShow;
        }

        private void RefreshZwj9s()
        {
            // Creates the sub-editor only on entering this mode and disposes it on leaving, so
            // after this call _wnd9s is non-null exactly when _isShow9s is true; otherwise nothing
            // changes.
            if (_isShow9s && _wnd9s == null)
            {
                _wnd9s = new StepEdit9s();
                // User, ranges and version are copied only when the instance is created; this
                // method does not update an existing _wnd9s.
                _wnd9s.UserName = _user;
                _wnd9s.CurrRange = _currRange;
                _wnd9s.VoltRange = _voltRange;
                _wnd9s.ClientVersion = GetVersion();
            }
            else if (!_isShow9s && _wnd9s != null)
            {
                _wnd9s.Dispose();
                _wnd9s = null;
            }
        }

        private void StepEdit_Load(object sender, EventArgs e)
        {
            // Failures are logged instead of thrown, so the form still opens; the other handlers
            // here follow the same pattern.
            try
            {
                RefreshTitle();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void linkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link target is kept in the label's Tag; a missing or blank Tag makes the
                // click do nothing.
                string url = linkUrl.Tag as string;
                if (!string.IsNullOrWhiteSpace(url))
                {
                    Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void txtRemark_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A read-only remark box ignores the double-click, so the dialog cannot change it.
                if (txtRemark.ReadOnly)
                {
                    return;
                }
                using (ViewRemark wnd = new ViewRemark(true))
                {
                    wnd.SysConfig(_sysConfig);
                    wnd.strRemark = txtRemark.Text;
                    // Both remark fields start from the box text, and only strRemark is copied
                    // back, only on OK.
                    wnd.strAllRemark = txtRemark.Text;
                    if (wnd.ShowDialog(this) == DialogResult.OK)
                    {
                        txtRemark.Text = wnd.strRemark;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemToolbarCustom_Click(object sender, EventArgs e)
        {
            try
            {
                // 勾选左侧工具栏显示的页
                using (Form dlg = new Form())
                {
                    // Builds the dialog in code: one entry per dock page of barLeft, checked when
                    // that page is currently visible.
                    CheckedListBox list = new CheckedListBox();
                    list.Dock = DockStyle.Fill;
                    list.CheckOnClick = true;
                    // The list is kept so that entry i of the checked list maps back to items[i];
                    // the add loop below and the apply loop rely on the same order.
                    List<DevComponents.DotNetBar.BaseItem> items = barLeft.Items.Where(p => p is DevComponents.DotNetBar.DockContainerItem).ToList();
                    foreach (DevComponents.DotNetBar.BaseItem item in items)
                    {
                        list.Items.Add(item.Text, item.Visible);
                    }
                    Button btnOk = new Button();
                    btnOk.Text = Resource.ok;
                    btnOk.Dock = DockStyle.Bottom;
                    btnOk.DialogResult = DialogResult.OK;
                    dlg.Controls.Add(list);
                    dlg.Controls.Add(btnOk);
                    dlg.AcceptButton = btnOk;
                    dlg.Text = MenuItemToolbarCustom.Text;
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.Size = new Size(240, 260);
                    // Visibility changes only on OK; closing the dialog any other way leaves the
                    // pages as they were.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            items[i].Visible = list.GetItemChecked(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 物料量与倍率
        private void InitBatteryMassUnit()
        {
            // Rebuilds the list in g, mg, ug order with g preselected, so calling this again drops
            // any earlier unit choice.
            cbBatteryMassUnit.Items.Clear();
            cbBatteryMassUnit.Items.Add(Unit.GetUnit(Unit.UnitIndex.g));
            cbBatteryMassUnit.Items.Add(Unit.GetUnit(Unit.UnitIndex.mg));
            cbBatteryMassUnit.Items.Add(Unit.GetUnit(Unit.UnitIndex.ug));
            cbBatteryMassUnit.SelectedIndex = 0;
            // 物料量只在比容量模式下用
            cbBatteryMassUnit.Visible = _sysConfig.sysSet.IsNominalSpecificCap;
        }

        private void RefreshMultCapUnit()
        {
            if (_sysConfig.sysSet.IsNominalSpecificCap)
            {
                // In specific-capacity mode the label is the mAh unit, a slash and the chosen mass
                // unit (e.g. with g selected); otherwise it shows only the system capacity unit.
                lblMultCapUnit.Text = Unit.GetUnit(Unit.UnitIndex.mAh) + "/" + cbBatteryMassUnit.Text;
            }
            else
            {
                lblMultCapUnit.Text = _sysConfig.SysUnit.GetUnitStr(Unit.type.Cap);
            }
        }

        private void cbBatteryMassUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The rate type depends on the mass unit, the rate-mode checkbox and the
                // specific-capacity setting, so it is recomputed before the unit label and rate
                // display are refreshed; then the step is marked changed.
                stepListPanelNormal.RateType = Step.GetRateType(Unit.GetIndex(cbBatteryMassUnit.Text), checkBoxRateMode.Checked, _sysConfig.sysSet.IsNominalSpecificCap);
                RefreshMultCapUnit();
                RefreshRateMode();
                txt_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 启动检查
        /// <summary>
        /// 倍率模式下要有标称容量(比容量模式下还要有物料量)
        /// </summary>
        private bool GetFromCap(Step step)
        {
            // With rate mode off no capacity is needed, so the check passes.
            if (!checkBoxRateMode.Checked)
            {
                return true;
            }
            // Either the multiplier capacity or the specific capacity is enough; only both blank
            // fails.
            if (string.IsNullOrWhiteSpace(step.MultCap) && string.IsNullOrWhiteSpace(step.SpecificCap))
            {
                MessageBox.Show(lblCapMult.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtMultCap.Focus();
                return false;
            }
            // The mass check runs only once a capacity is present, so a missing capacity is
            // reported first.
            if (_sysConfig.sysSet.IsNominalSpecificCap && string.IsNullOrWhiteSpace(step.BatteryMass))
            {
                MessageBox.Show(cbBatteryMassUnit.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtBatteryMass.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设了备注组成项时, 备注要按组成项填写(每项之间有分隔符)
        /// </summary>
        private bool CheckRemark(Step step, List<Channel> listChl)
        {
            List<Tuple<string, string>> listRemark = _sysConfig.sysSet.ListRemark;
            // No configured remark parts, or no channels to start, skips the check.
            if (listRemark == null || listRemark.Count == 0 || listChl.Count == 0)
            {
                return true;
            }
            // A null remark counts as empty, so any configured non-empty part then fails.
            string remark = step.Remark ?? string.Empty;
            foreach (Tuple<string, string> item in listRemark)
            {
                // Each Item2 only has to appear somewhere in the remark, in any order; an empty
                // Item2 is skipped, and the first missing one shows its Item1 and stops the check.
                if (!string.IsNullOrEmpty(item.Item2) && !remark.Contains(item.Item2))
                {
                    MessageBox.Show(item.Item1, Resource.remark, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// DBC 的接口号不重复且各 DBC 无误; bCheckSmbus 时 SMBUS 文件要在
        /// </summary>
        private bool DbcSmbusValidating(bool bCheckSmbus)
        {
            for (int i = 0; i < _listDbc.Count; i++)
            {
                DBC dbc = _listDbc[i];
                // A DBC's own error text blocks the start and is shown together with its file
                // path.
                string strErr = dbc.CheckErr();
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(dbc.DBCFilePath + "\r\n" + strErr, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Only later entries are searched, so each clash is reported once, at its first
                // member: IDs [1, 2, 1] with equal send type and aux flag fail at index 0, while
                // the same ID with a different send type or aux flag passes.
                if (_listDbc.FindIndex(i + 1, p => p.sendType == dbc.sendType && p.CanID == dbc.CanID && p.IsAuxChl == dbc.IsAuxChl) != -1)
                {
                    MessageBox.Show(colInterfaceId.HeaderText + " " + dbc.CanID, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // The SMBUS file must exist only when the caller asks for the check, the SMBUS has
            // entries and a path is filled in; a blank path passes.
            if (bCheckSmbus && _smbus.GetAllCount() > 0 && !string.IsNullOrWhiteSpace(txtDirSMBUS.Text) && !System.IO.File.Exists(txtDirSMBUS.Text))
            {
                MessageBox.Show(txtDirSMBUS.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 工步条件用到转接板读取时, 转接板配置要有读取功能
        /// </summary>
        private bool AdapterValidating(List<Channel> listChl)
        {
            // Builds the step from the current form state, then fails when any condition uses an
            // adapter read while the adapter has no read functions.
            Step step = GetStep(false);
            if (step.IsUseAdapterReadFun() && _adapter.ReadFuns.ListReadFunItem.Count == 0)
            {
                MessageBox.Show(dockContainerItemAdapter.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region DBC
        private void InitListDbc(List<DBC> listDbc)
        {
            // A null list becomes an empty one, so the grid handlers can index _listDbc without
            // null checks.
            _listDbc = listDbc ?? new List<DBC>();
            // The selection resets to the first DBC, or to -1 when there are none, which makes
            // GetCurDbcSignals return an empty list.
            CurrentDbcIndex = _listDbc.Count > 0 ? 0 : -1;
            // Setting RowCount and invalidating makes the grid request every visible cell again
            // from _listDbc through CellValueNeeded.
            dataGridViewListDbc.RowCount = _listDbc.Count;
            dataGridViewListDbc.Invalidate();
            RefreshCurDbc();
        }

        private void RefreshCurDbc()
        {
            // The row count follows the flattened signal list of the current DBC.
            dataGridViewCurDbc.RowCount = GetCurDbcSignals().Count;
            dataGridViewCurDbc.Invalidate();
        }

        /// <summary>
        /// 当前 DBC 的(报文, 信号)
        /// </summary>
        private List<Tuple<DBCMessage, DBCSignal>> GetCurDbcSignals()
        {
            // Gives one row per signal, in message order: messages with 2 and 3 signals give 5
            // rows, and a message without signals adds none.
            List<Tuple<DBCMessage, DBCSignal>> list = new List<Tuple<DBCMessage, DBCSignal>>();
            // An out-of-range index gives an empty list instead of throwing.
            if (CurrentDbcIndex < 0 || CurrentDbcIndex >= _listDbc.Count)
            {
                return list;
            }
            foreach (DBCMessage msg in _listDbc[CurrentDbcIndex].messages)
            {
                foreach (DBCSignal sig in msg.vSignals)
                {
                    list.Add(new Tuple<DBCMessage, DBCSignal>(msg, sig));
                }
            }
            return list;
        }

        private void dataGridViewListDbc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and rows past the list are ignored.
            if (e.RowIndex < 0 || e.RowIndex >= _listDbc.Count)
            {
                return;
            }
            CurrentDbcIndex = e.RowIndex;
            RefreshCurDbc();
        }

        private void dataGridViewListDbc_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != colInterfaceId.Index)
            {
                return;
            }
            uint id;
            // Only the interface ID column is checked; text that is not a whole number within uint
            // range, such as "-1" or "abc", cancels the commit and keeps the cell in edit mode.
            if (!uint.TryParse(e.FormattedValue.ToString().Trim(), out id))
            {
                e.Cancel = true;
            }
        }

        private void dataGridViewListDbc_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _listDbc.Count)
            {
                return;
            }
            DBC dbc = _listDbc[e.RowIndex];
            if (e.ColumnIndex == colDbcType.Index)
            {
                e.Value = dbc.sendType.ToString();
            }
            else if (e.ColumnIndex == colInterfaceId.Index)
            {
                e.Value = dbc.CanID.ToString();
            }
            else if (e.ColumnIndex == colPath.Index)
            {
                e.Value = dbc.DBCFilePath;
            }
        }

        private void dataGridViewListDbc_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _listDbc.Count || e.ColumnIndex != colInterfaceId.Index)
            {
                return;
            }
            uint id;
            // Stores only a parsable ID that differs from the current one, so committing the same
            // value again does not mark the step changed.
            if (e.Value != null && uint.TryParse(e.Value.ToString().Trim(), out id) && _listDbc[e.RowIndex].CanID != id)
            {
                _listDbc[e.RowIndex].CanID = id;
                txt_TextChanged(sender, e);
            }
        }

        private void dataGridViewListDbc_Scroll(object sender, ScrollEventArgs e)
        {
            // Repaints on scroll so newly exposed rows fetch their values.
            dataGridViewListDbc.Invalidate();
        }

        private void dataGridViewCurDbc_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rebuilt on each request, the list has the same message-then-signal order that
            // RefreshCurDbc counted; the range check skips rows past its end.
            List<Tuple<DBCMessage, DBCSignal>> list = GetCurDbcSignals();
            if (e.RowIndex < 0 || e.RowIndex >= list.Count)
            {
                return;
            }
            if (e.ColumnIndex == colMsgName.Index)
            {
                e.Value = list[e.RowIndex].Item1.Name;
            }
            else if (e.ColumnIndex == colSigName.Index)
            {
                e.Value = list[e.RowIndex].Item2.strName;
            }
            else if (e.ColumnIndex == colSigComment.Index)
            {
                e.Value = list[e.RowIndex].Item2.strComment;
            }
        }

        private void dataGridViewCurDbc_Scroll(object sender, ScrollEventArgs e)
        {
            dataGridViewCurDbc.Invalidate();
        }

        private void btnDBCEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // With no valid selection, including an empty list, the button loads a DBC file
                // and appends it instead of opening the editor.
                if (CurrentDbcIndex < 0 || CurrentDbcIndex >= _listDbc.Count)
                {
                    // 没有 DBC 时从文件加入一个
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Filter = "DBC(*.xwdbc;*.xml)|*.xwdbc;*.xml";
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    DBC dbc = XmlDBC.LoadFile(dlg.FileName);
                    // Null means the file could not be loaded; the path is shown and the list is
                    // left unchanged.
                    if (dbc == null)
                    {
                        MessageBox.Show(dlg.FileName, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    _listDbc.Add(dbc);
                    InitListDbc(_listDbc);
                    // InitListDbc resets the selection to 0, so the index is set afterwards to
                    // make the newly added DBC current.
                    CurrentDbcIndex = _listDbc.Count - 1;
                    RefreshCurDbc();
                    txt_TextChanged(sender, e);
                    return;
                }
                // The selected DBC goes to the editor together with CusVarGroup and whether this
                // window is of the build-test type.
                using (CanDbcEdit wnd = new CanDbcEdit(_sysConfig, _listDbc[CurrentDbcIndex], CanDbcEdit.ShowMode.EditMode, CusVarGroup, _wndType == type.BuildTest))
                {
                    wnd.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region SMBUS
        private void InitSmbus(SMBUS smbus)
        {
            // A null SMBUS becomes an empty one; the path box and the row count are then taken
            // from it.
            _smbus = smbus ?? new SMBUS();
            txtDirSMBUS.Text = _smbus.Path;
            dataGridViewSMBUS.RowCount = GetSmbusRows().Count;
            dataGridViewSMBUS.Invalidate();
        }

        /// <summary>
        /// SMBUS 表的行: (芯片, 寄存器, 位), 不在芯片中的位芯片与寄存器为空
        /// </summary>
        private List<Tuple<SMBUS.Chip, SMBUS.Register, BitRegister>> GetSmbusRows()
        {
            // Loose registers come first, with no chip or register, then each chip's bits in
            // register order: 2 loose bits plus one chip with one 3-bit register give 5 rows, the
            // first 2 without chip name.
            List<Tuple<SMBUS.Chip, SMBUS.Register, BitRegister>> list = new List<Tuple<SMBUS.Chip, SMBUS.Register, BitRegister>>();
            foreach (BitRegister bit in _smbus.ListRegister)
            {
                list.Add(new Tuple<SMBUS.Chip, SMBUS.Register, BitRegister>(null, null, bit));
            }
            foreach (SMBUS.Chip chip in _smbus.listChip)
            {
                foreach (SMBUS.Register reg in chip.listReg)
                {
                    foreach (BitRegister bit in reg.listBit)
                    {
                        list.Add(new Tuple<SMBUS.Chip, SMBUS.Register, BitRegister>(chip, reg, bit));
                    }
                }
            }
            return list;
        }

        private void dataGridViewSMBUS_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            List<Tuple<SMBUS.Chip, SMBUS.Register, BitRegister>> list = GetSmbusRows();
            if (e.RowIndex < 0 || e.RowIndex >= list.Count)
            {
                return;
            }
            Tuple<SMBUS.Chip, SMBUS.Register, BitRegister> row = list[e.RowIndex];
            if (e.ColumnIndex == colChipName.Index)
            {
                // Loose bits have no chip or register, so those cells stay blank.
                e.Value = row.Item1 == null ? string.Empty : row.Item1.Name;
            }
            else if (e.ColumnIndex == colRegisterName.Index)
            {
                e.Value = row.Item2 == null ? string.Empty : row.Item2.Name;
            }
            else if (e.ColumnIndex == colRegisterAdrress.Index)
            {
                e.Value = row.Item2 == null ? string.Empty : row.Item2.Address;
            }
            else if (e.ColumnIndex == colBitName.Index)
            {
                e.Value = row.Item3.Name;
            }
            else if (e.ColumnIndex == colBitComment.Index)
            {
                // The comment column shows the bit's Unit value.
                e.Value = row.Item3.Unit;
            }
        }

        private void dataGridViewSMBUS_Scroll(object sender, ScrollEventArgs e)
        {
            dataGridViewSMBUS.Invalidate();
        }

        private void btnEditSMBUS_Click(object sender, EventArgs e)
        {
            try
            {
                // The whole SMBUS is replaced from the chosen file; a failed load keeps the
                // current one.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "SMBUS(*.xml)|*.xml";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                SMBUS smbus = SMBUS.LoadFile(dlg.FileName);
                if (smbus == null)
                {
                    MessageBox.Show(dlg.FileName, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                InitSmbus(smbus);
                txt_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 转接板
        private void InitAdapterConfigInfo(AdapterConfigInfo adapter)
        {
            // Null becomes an empty configuration; both grids take their row counts from its read
            // and write lists.
            _adapter = adapter ?? new AdapterConfigInfo();
            dataGridViewAdapterRead.RowCount = _adapter.ReadFuns.ListReadFunItem.Count;
            dataGridViewAdapterWrite.RowCount = _adapter.WriteFuns.ListWriteFunItem.Count;
            dataGridViewAdapterRead.Invalidate();
            dataGridViewAdapterWrite.Invalidate();
        }

        private void btnDeleteAdapterConf_Click(object sender, EventArgs e)
        {
            // When HaveValue is false and the read list is empty, nothing is deleted and the user
            // is not asked.
            if (!_adapter.HaveValue() && _adapter.ReadFuns.ListReadFunItem.Count == 0)
            {
                return;
            }
            if (MessageBox.Show(Resource.makeSureDelete, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // Deleting swaps in a fresh configuration instead of clearing the lists.
            InitAdapterConfigInfo(new AdapterConfigInfo());
            txt_TextChanged(sender, e);
        }

        private void btnImportAdapterConf_Click(object sender, EventArgs e)
        {
            try
            {
                // 从工步文件导入其转接板配置
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Step(*.xml;*.job)|*.xml;*.job";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Only the adapter part of the loaded step is used; the bytecode path from the
                // system settings is passed to the loader.
                Step step = new XmlStep().LoadFile(dlg.FileName, _sysConfig.sysSet.ByteCodePath);
                if (step == null)
                {
                    MessageBox.Show(Resource.loadStepFileFailed + ":" + XmlStep.ErrCode);
                    return;
                }
                AdapterConfigInfo adapter = new AdapterConfigInfo(step.Adapter);
                // ReadFuns is assigned from the loaded adapter after construction, and only when
                // that adapter exists.
                if (step.Adapter != null)
                {
                    adapter.ReadFuns = step.Adapter.ReadFuns;
                }
                InitAdapterConfigInfo(adapter);
                txt_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewAdapterRead_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            List<AdapterAllPlc.ReadFunItem> list = _adapter.ReadFuns.ListReadFunItem;
            if (e.RowIndex < 0 || e.RowIndex >= list.Count)
            {
                return;
            }
            AdapterAllPlc.ReadFunItem item = list[e.RowIndex];
            if (e.ColumnIndex == colAdapterReadIndex.Index)
            {
                e.Value = item.Index;
            }
            else if (e.ColumnIndex == colAdapterReadPlc.Index)
            {
                e.Value = item.PlcName;
            }
            else if (e.ColumnIndex == colAdapterReadLevel.Index)
            {
                e.Value = item.FunCode;
            }
            else if (e.ColumnIndex == colAdapterReadName.Index)
            {
                e.Value = item.Name;
            }
        }

        private void dataGridViewAdapterRead_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the grid's default error dialog and logs the exception, or the handler
            // name when no exception is attached.
            e.ThrowException = false;
            Common.LogFile.LogErr(e.Exception == null ? "dataGridViewAdapterRead_DataError" : e.Exception.ToString());
        }

        private void dataGridViewAdapterWrite_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            List<WriteFunItems> list = _adapter.WriteFuns.ListWriteFunItem;
            if (e.RowIndex < 0 || e.RowIndex >= list.Count)
            {
                return;
            }
            if (e.ColumnIndex == colAdapterWriteIndex.Index)
            {
                // Write rows are numbered from 1 by position rather than by a stored index.
                e.Value = e.RowIndex + 1;
            }
            else if (e.ColumnIndex == colAdapterWritePlc.Index)
            {
                e.Value = list[e.RowIndex].Unit;
            }
            else if (e.ColumnIndex == colAdapterWriteName.Index)
            {
                e.Value = list[e.RowIndex].FunName;
            }
        }

        private void dataGridViewAdapterWrite_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            Common.LogFile.LogErr(e.Exception == null ? "dataGridViewAdapterWrite_DataError" : e.Exception.ToString());
        }
        #endregion

        #region 删除菜单
        private void contextMenuStripDelete_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Several grids share this menu; SourceControl shows which one opened it. Delete is
            // off while editing is disabled, when no cell is current, and always on the
            // current-DBC signal grid.
            DataGridView grid = contextMenuStripDelete.SourceControl as DataGridView;
            MenuItemDelete.Enabled = EnableEdit && grid != null && grid.CurrentCell != null && grid != dataGridViewCurDbc;
        }

        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridView grid = contextMenuStripDelete.SourceControl as DataGridView;
                if (grid == null || grid.CurrentCell == null)
                {
                    return;
                }
                // Only the current cell's row is removed, whatever else is selected.
                int nRow = grid.CurrentCell.RowIndex;
                if (grid == dataGridViewListDbc && nRow < _listDbc.Count)
                {
                    _listDbc.RemoveAt(nRow);
                    InitListDbc(_listDbc);
                }
                else if (grid == dataGridViewSMBUS && nRow < GetSmbusRows().Count)
                {
                    Tuple<SMBUS.Chip, SMBUS.Register, BitRegister> row = GetSmbusRows()[nRow];
                    // A row without a register is a loose bit held in ListRegister; any other bit
                    // is removed from its register's listBit, which leaves that register and chip
                    // in place even when they become empty.
                    if (row.Item2 == null)
                    {
                        _smbus.ListRegister.Remove(row.Item3);
                    }
                    else
                    {
                        row.Item2.listBit.Remove(row.Item3);
                    }
                    // Re-running Init resets the row count after the removal.
                    InitSmbus(_smbus);
                }
                else if (grid == dataGridViewAdapterRead && nRow < _adapter.ReadFuns.ListReadFunItem.Count)
                {
                    _adapter.ReadFuns.ListReadFunItem.RemoveAt(nRow);
                    InitAdapterConfigInfo(_adapter);
                }
                else if (grid == dataGridViewAdapterWrite && nRow < _adapter.WriteFuns.ListWriteFunItem.Count)
                {
                    _adapter.WriteFuns.ListWriteFunItem.RemoveAt(nRow);
                    InitAdapterConfigInfo(_adapter);
                }
                else
                {
                    // For any other grid or an out-of-range row nothing is removed and the step is
                    // not marked changed.
                    return;
                }
                txt_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 条码
        private void dataGridViewBarcode_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 双击条码格开始编辑
            if (e.RowIndex < 0 || e.ColumnIndex != colBarcode.Index)
            {
                return;
            }
            DataGridViewCell cell = dataGridViewBarcode.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Read-only cells are skipped; otherwise the cell is made current first because
            // BeginEdit acts on the current cell, and true selects all of its text.
            if (!cell.ReadOnly)
            {
                dataGridViewBarcode.CurrentCell = cell;
                dataGridViewBarcode.BeginEdit(true);
            }
        }
        #endregion
    }
}
