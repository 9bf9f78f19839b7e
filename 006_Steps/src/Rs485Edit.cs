/*
 * Edits an RS485 message and signal description held as a Common.DBC, using two virtual-mode grids
 * and a set of frame fields. The constructor and btnOpen_Click load a DBC into
 * Dbc485View.ListMsgView, a list of MessaegView objects that each hold a ListSigView. The left
 * grid reads and writes those message views by row index. The right grid and the request/response
 * text boxes show only MsgViewEdit, the current message. The text boxes are not bound: RefreshData
 * copies MsgViewEdit into them and GetData copies them back, so GetData has to run before
 * MsgViewEdit is replaced or validated. Edits set _isFileChanged, which drives the title asterisk
 * and the save prompt, and _isChanged, which callers read as IsChanged; saving and btnOk_Click
 * both build a fresh DBC through CtrolToDbc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Steps
{
    public partial class Rs485Edit : Form
    {
        /// <summary>
        /// Set by FileChanged and cleared after a successful save, New or Open; when true,
        /// RefreshTitle appends "*" and CheckDbcSave asks whether to save before the content is
        /// discarded.
        /// </summary>
        private bool _isFileChanged = false;
        /// <summary>
        /// Broader edit flag exposed through IsChanged; selection ticks set it even though they do
        /// not mark the file dirty, and New and Open set it to true.
        /// </summary>
        private bool _isChanged = false;
        /// <summary>
        /// True only while the constructor fills the controls, so the designer-wired
        /// txt_TextChanged and the grid CellValueChanged handlers do not count those assignments as
        /// user edits.
        /// </summary>
        private bool _isLoading = false;
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        /// <summary>
        /// Replaced by btnOk_Click with a new DBC built from the current view with the select-only
        /// argument set, so after OK it no longer refers to the DBC passed to the constructor.
        /// </summary>
        public Common.DBC _dbc485 = new Common.DBC();
        public Common.DBC Dbc485
        {
            get { return _dbc485; }
            set { _dbc485 = value; }
        }
        /// <summary>
        /// Only sysSet.StartModee is read from it, in VisibleManage, to decide whether the baud
        /// rate controls are shown.
        /// </summary>
        Common.SysConfigParam _sysConfig = new Common.SysConfigParam();
        /// <summary>
        /// Editing model behind both grids; ListMsgView index i is row i of dataGridViewMsg, and
        /// each handler keeps that one-to-one order when it inserts, deletes or pastes.
        /// </summary>
        Common.DbcView Dbc485View = new Common.DbcView();
        /// <summary>
        /// The message whose signals fill dataGridViewSignal and whose frame fields fill the text
        /// boxes; when there are no messages it is replaced by a blank MessaegView, so handlers can
        /// read ListSigView without a null check.
        /// </summary>
        Common.MessaegView MsgViewEdit = new Common.MessaegView();

        /// <summary>
        /// Custom-variable groups; their ListCusGroup entries become the items of both "set custom
        /// variable" submenus built by InitMenuItemCusVar.
        /// </summary>
        Common.Grouping GroupsEdit = new Common.Grouping();
        /// <summary>
        /// When false, EnableEditManage disables the inputs on Load, both context menus refuse to
        /// open, and the menu handlers that check it return at once.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        /// <summary>
        /// EditMode and SendMode make Init re-read the DBC file; RedisplayMode hides the open
        /// button and the checkbox column, and makes btnSave_Click prompt for a path.
        /// </summary>
        private CanDbcEdit.ShowMode _rs485ShowMode;
        public CanDbcEdit.ShowMode Rs485ShowMode
        {
            get { return _rs485ShowMode; }
            set { _rs485ShowMode = value; }
        }

        /// <summary>
        /// 复制消息
        /// </summary>
        Dictionary<bool, List<Common.MessaegView>> dicCopyMsg = new Dictionary<bool, List<Common.MessaegView>>();
        /// <summary>
        /// 复制信号
        /// </summary>
        Dictionary<bool, List<Common.SignalView>> dicCopySig = new Dictionary<bool, List<Common.SignalView>>();

        /// <summary>
        /// The order matters: controls exist only after InitializeComponent, combo items must be
        /// filled before values are shown, and Init, which builds the grids, runs last while
        /// _isLoading is still true.
        /// </summary>
        public Rs485Edit(Common.SysConfigParam sysConfig, Common.DBC dbc, CanDbcEdit.ShowMode Showmode, Common.Grouping CusVarGroup)
        {
            // Set before InitializeComponent because the designer wires TextChanged handlers that
            // the text assignments below would otherwise turn into FileChanged calls.
            _isLoading = true;
            _sysConfig = sysConfig;
            InitializeComponent();
            // Fills every item list before any cell or combo value is read, since
            // DataGridViewComboBoxCell values must match an item to be displayed.
            InitColComBox();

            // Takes the send/receive mode from the DBC's first message and shows it in
            // comboBoxSendRevMode.
            InitSendReceiveModes(dbc);
            // The DBC's CanID field holds the RS485 bus index for this editor; CtrolToDbc writes
            // it back from the same text box.
            this.txtRs485BusIndex.Text = dbc.CanID.ToString();
            this.txtAdjacentInterval.Text = dbc.AdjacentInterval.ToString();
            this.comboBoxBaud.Text = dbc.CommBaud;
            txtDir.Text = dbc.DBCFilePath;

            this.GroupsEdit = CusVarGroup;
            Rs485ShowMode = Showmode;
            // Runs after txtDir is filled because the title includes the file path.
            RefreshTitle();
            // Needs GroupsEdit, which is assigned two lines above, to build the custom-variable
            // submenus.
            InitMenuItemCusVar();

            RefreshLanguage();
            // Runs after comboBoxBaud.Text is set because, outside the serial start modes, it
            // hides the combo and blanks that text again.
            VisibleManage();
            Init(dbc);
            _isLoading = false;
        }

        /// <summary>
        /// Keeps the previous _sendRevMode (the field's default on the first call) when the DBC is
        /// null or has no messages; otherwise copies the mode of message 0 only.
        /// </summary>
        private void InitSendReceiveModes(Common.DBC dbc)
        {
            try
            {
                if (dbc != null && dbc.messages != null && dbc.messages.Count > 0)
                {
                    _sendRevMode = dbc.messages[0].SendReceiveMode;
                }
                // Runs even for an empty DBC, so the combo always shows a mode text; CtrolToDbc
                // parses this text back with StrToSendReceiveModes.
                comboBoxSendRevMode.Text = Common.DBC.Text(_sendRevMode);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Applies show-mode and start-mode visibility once; it is called from the constructor and
        /// from nowhere else.
        /// </summary>
        private void VisibleManage()
        {
            if (Rs485ShowMode == CanDbcEdit.ShowMode.RedisplayMode)
            {
                btnOpen.Visible = false;
                colCheck.Visible = false;
            }
            // The baud rate is shown only for SerialPortMode and SPSocketMode.
            if (_sysConfig.sysSet.StartModee == Common.SystemSet.StartMode.SerialPortMode ||
                _sysConfig.sysSet.StartModee == Common.SystemSet.StartMode.SPSocketMode)
            {
                labBaud.Visible = true;
                comboBoxBaud.Visible = true;
            }
            else
            {
                labBaud.Visible = false;
                comboBoxBaud.Visible = false;
                // Blanking the text means CtrolToDbc stores an empty CommBaud whenever the combo
                // is hidden.
                comboBoxBaud.Text = string.Empty;
            }
        }

        /// <summary>
        /// Called on Load; it only disables controls and never re-enables them, so EnableEdit has
        /// to be set before the form loads to take effect.
        /// </summary>
        private void EnableEditManage()
        {
            if (!_enableEdit)
            {
                EnableControl(panelTop);
                EnableControl(panelMsgOther);
                // The grids are made read-only rather than disabled, so rows can still be scrolled
                // and selected.
                dataGridViewMsg.ReadOnly = true;
                dataGridViewSignal.ReadOnly = true;
            }
        }

        /// <summary>
        /// Disables each direct child of the panel except plain labels and LabelX captions;
        /// controls nested deeper inside a child are not visited by the loop.
        /// </summary>
        public static void EnableControl(Panel panelCtr)
        {
            try
            {
                foreach (Control eleControl in panelCtr.Controls)
                {
                    if (!(eleControl is Label) && !(eleControl is DevComponents.DotNetBar.LabelX))
                    {
                        eleControl.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void Rs485Edit_Load(object sender, EventArgs e)
        {
            EnableEditManage();
        }

        /// <summary>
        /// Cancels closing when the user answers Yes to saving and the save is cancelled or fails;
        /// answering No lets the form close and discards the edits.
        /// </summary>
        public void Rs485Edit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CheckDbcSave())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// In EditMode and SendMode the grids show the file's current content when the file exists,
        /// or an empty DBC if loading returns null; otherwise they show the DBC that was passed in.
        /// The passed DBC always supplies which signals are ticked.
        /// </summary>
        public void Init(Common.DBC dbc)
        {
            try
            {
                Common.DBC dbcShow = dbc;

                if (_rs485ShowMode == CanDbcEdit.ShowMode.EditMode || _rs485ShowMode == CanDbcEdit.ShowMode.SendMode)
                {
                    // When the path does not exist, dbcShow stays the passed DBC, so the grids
                    // show it as given.
                    if (System.IO.File.Exists(dbc.DBCFilePath))
                    {
                        dbcShow = Common.XmlDBC.LoadFile(dbc.DBCFilePath);
                        if (dbcShow == null)
                        {
                            dbcShow = new Common.DBC();
                        }
                    }
                }

                // The view must be built before InitSelectDBC, which searches ListMsgView for the
                // messages to tick.
                InitDataGridView(dbcShow);
                InitSelectDBC(dbc);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Marks the signals of the passed DBC as selected in the view and copies their
        /// custom-variable lists. Messages or signals with no match in the view are skipped, so
        /// anything that exists only in the loaded file stays unticked.
        /// </summary>
        private void InitSelectDBC(Common.DBC dbcSelect)
        {
            try
            {
                foreach (Common.DBCMessage msg in dbcSelect.messages)
                {
                    // Matching uses MessaegView.Equals against the DBCMessage; -1 means the
                    // message is not in the displayed file.
                    int nMsgIndex = Dbc485View.ListMsgView.FindIndex(p => p.Equals(msg));
                    if (nMsgIndex == -1)
                    {
                        continue;
                    }

                    Common.MessaegView msgEdit = Dbc485View.ListMsgView[nMsgIndex];
                    foreach (Common.DBCSignal sig in msg.vSignals)
                    {
                        // Signals are matched with the two-argument Equals, passing false.
                        int nSigIndex = msgEdit.ListSigView.FindIndex(p => p.Equals(sig, false));
                        if (nSigIndex == -1)
                        {
                            continue;
                        }

                        msgEdit.ListSigView[nSigIndex].ListCustomVar = sig.ListCustomVar;
                        msgEdit.ListSigView[nSigIndex].Select = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds ListMsgView from the DBC and chooses MsgViewEdit: the grid's current row if
        /// that row still exists, row 0 if the grid has no current cell, or a blank view otherwise
        /// (including when the DBC has no messages).
        /// </summary>
        private void InitDataGridView(Common.DBC dbc)
        {
            try
            {
                Dbc485View.ListMsgView = Dbc485View.GetMsgView(dbc);
                // RowCount is set before CurrentCell is read, so the row index checked below
                // already reflects the new message count.
                dataGridViewMsg.RowCount = Dbc485View.ListMsgView.Count;

                // Reset first so that no stale message from the previous DBC stays current when
                // the chosen row is missing.
                MsgViewEdit = new Common.MessaegView();
                if (Dbc485View.ListMsgView.Count > 0)
                {
                    if (dataGridViewMsg.CurrentCell != null)
                    {
                        int currentRow = dataGridViewMsg.CurrentCell.RowIndex;
                        if (Dbc485View.ListMsgView.Count > currentRow)
                        {
                            MsgViewEdit = Dbc485View.ListMsgView[currentRow];
                        }
                    }
                    else
                    {
                        MsgViewEdit = Dbc485View.ListMsgView[0];
                    }
                }

                // Switches columns, labels and input filters for the chosen message's data type
                // before its values are written into the text boxes.
                SetColDataFormatVisible(MsgViewEdit.DataType);
                RefreshDataGridView();
                // RefreshData writes the stored frame values; the text boxes' handlers compare
                // against those same values, so loading does not mark the file as changed.
                RefreshData();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the fixed choice lists. For colDataType and comboBoxStringInput the item order
        /// must match the numeric enum values, because comboBox_SelectedIndexChanged casts
        /// SelectedIndex to the data-type byte and RefreshData and GetData treat InputType as an
        /// item index.
        /// </summary>
        private void InitColComBox()
        {
            colOrder.Items.Clear();
            colOrder.Items.Add("Motorola");
            colOrder.Items.Add("Intel");

            colSigned.Items.Clear();
            colSigned.Items.Add("Signed");
            colSigned.Items.Add("Unsigned");

            colDataType.Items.Clear();
            // Item index n stands for the SignalDataType whose value is n, as long as
            // DefaultSignalDataType lists the types in value order.
            foreach (Common.DBC.SignalDataType type in Common.DBC.DefaultSignalDataType)
            {
                colDataType.Items.Add(Common.DBC.SignalDataTypeStr(type));
            }

            colDataFormat.Items.Clear();
            // These format names are what comboBoxDataFormat_SelectedIndexChanged writes into the
            // signal cell as text.
            foreach (Common.BitRegister.FormatType type in Common.BitRegister.Rs485FormatType)
            {
                colDataFormat.Items.Add(Common.BitRegister.FormatToStr(type));
            }

            comboBoxStringInput.Items.Clear();
            foreach (Common.DBC.InputType type in Common.DBC.DefaultInputType)
            {
                comboBoxStringInput.Items.Add(Common.DBC.InputTypeStr(type));
            }

            comboBoxBaud.Items.Clear();
            // Baud values are offered as strings; the combo is not a drop-down list, so other
            // typed text is also kept and saved as CommBaud.
            foreach (uint item in Common.InterfaceParam.Rs485DefaultBaud)
            {
                comboBoxBaud.Items.Add(item.ToString());
            }

            comboBoxSendRevMode.Items.Clear();
            // Uses the same DBC.Text conversion as InitSendReceiveModes, so the texts shown there
            // match these items.
            foreach (Common.DBC.SendReceiveModes type in Common.DBC.DefaultSendReceiveModes)
            {
                comboBoxSendRevMode.Items.Add(Common.DBC.Text(type));
            }
        }

        /// <summary>
        /// Rebuilds both custom-variable submenus from GroupsEdit; each group gets its own item in
        /// each menu because a ToolStripItem can belong to only one owner.
        /// </summary>
        private void InitMenuItemCusVar()
        {
            try
            {
                SigMenuItemSetCusVar.DropDownItems.Clear();
                MsgMenuItemSetCusVar.DropDownItems.Clear();

                int nIndex = 0;
                foreach (Common.CustomVar item in GroupsEdit.ListCusGroup)
                {
                    // The menu index is 1-based: the first group gets index 1 in its item name.
                    SigMenuItemSetCusVar.DropDownItems.Add(CreateCusVarMenuItem(nIndex + 1, item.CusType, item.Name));
                    MsgMenuItemSetCusVar.DropDownItems.Add(CreateCusVarMenuItem(nIndex + 1, item.CusType, item.Name));
                    nIndex++;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Builds one submenu item; for index 2 and type 1 the name is "MenuItemCusVar2_1". The
        /// shared click handler reads only Text and OwnerItem, so the name is just for
        /// identification.
        /// </summary>
        public ToolStripMenuItem CreateCusVarMenuItem(int nIndex, byte bCalcType, string strName)
        {
            ToolStripMenuItem tsMenuItemAdd = new ToolStripMenuItem
            {
                Name = string.Format("MenuItemCusVar{0}_{1}", nIndex, bCalcType),
                Text = strName
            };
            // Items in both submenus share SigMenuItemCusVarSub_Click, which tells them apart by
            // their OwnerItem.
            tsMenuItemAdd.Click += new EventHandler(SigMenuItemCusVarSub_Click);
            return tsMenuItemAdd;
        }

        /// <summary>
        /// Replaces the designer's fixed texts with resource strings and sets tooltips that repeat
        /// the label texts.
        /// </summary>
        private void RefreshLanguage()
        {
            MenuItemSelect.Text = Common.Resource.Resource.select;
            MenuItemCancel.Text = Common.Resource.Resource.cancel;
            MenuItemDelete.Text = Common.Resource.Resource.delete;
            MenuItemClear.Text = Common.Resource.Resource.Clear;
            MenuItemCopy.Text = Common.Resource.Resource.copy;
            MenuItemPaste.Text = Common.Resource.Resource.paste;
            MsgMenuItemSetCusVar.Text = Common.Resource.Resource.SetCusVar;
            MsgMenuItemDelCusVar.Text = Common.Resource.Resource.DelCusVar;
            MenuItemInsertUp.Text = Common.Resource.Resource.InsertUp;
            MenuItemInsertDown.Text = Common.Resource.Resource.InsertDown;
            MenuItemNextLine.Text = Common.Resource.Resource.PasteNextLine;

            // These three labels are overwritten again by SetColDataFormatVisible according to the
            // current message's data type, so the values set here only last until a message is
            // shown.
            labReqData.Text = Common.Resource.Resource.RequestFrameData;
            toolTip1.SetToolTip(labReqData, Common.Resource.Resource.RequestFrameData);
            labResHead.Text = Common.Resource.Resource.ResponseHeader;
            toolTip1.SetToolTip(labResHead, Common.Resource.Resource.ResponseHeader);
            labResTail.Text = Common.Resource.Resource.ResponseEndOfFrame;
            toolTip1.SetToolTip(labResTail, Common.Resource.Resource.ResponseEndOfFrame);
            labRs485BusIndex.Text = Common.Resource.Resource.BusNumber;
            toolTip1.SetToolTip(labRs485BusIndex, Common.Resource.Resource.BusNumber);
            labResLen.Text = Common.Resource.Resource.ResponseFrameLen;
            toolTip1.SetToolTip(labResLen, Common.Resource.Resource.ResponseFrameLen);

            // The unit suffix is appended in code, so the resource string holds only the caption.
            lblAdjacentInterval.Text = Common.Resource.Resource.AdjacentFrameInterval + "(ms)";
            toolTip1.SetToolTip(lblAdjacentInterval, Common.Resource.Resource.AdjacentFrameInterval + "(ms)");
            lblStringInputType.Text = Common.Resource.Resource.StringInputType;
            toolTip1.SetToolTip(lblStringInputType, Common.Resource.Resource.StringInputType);


            labDir.Text = Common.Resource.Resource.directory;
            toolTip1.SetToolTip(labDir, Common.Resource.Resource.directory);
            colMsgIndex.HeaderText = Common.Resource.Resource.index;
            colIndex.HeaderText = Common.Resource.Resource.index;
            colCheck.HeaderText = Common.Resource.Resource.select;
            colMsgName.HeaderText = Common.Resource.Resource.MessageList;
            colName.HeaderText = Common.Resource.Resource.Name;
            colUnit.HeaderText = Common.Resource.Resource.unit;
            colFactor.HeaderText = Common.Resource.Resource.ChangeRatio;
            colOffset.HeaderText = Common.Resource.Resource.ChangeOffset;
            colStart.HeaderText = Common.Resource.Resource.StartBit;
            colLen.HeaderText = Common.Resource.Resource.length;
            colSigned.HeaderText = Common.Resource.Resource.Signed;
            colOrder.HeaderText = Common.Resource.Resource.Order;
            colGroup.HeaderText = Common.Resource.Resource.CustomVar;
            colDataType.HeaderText = Common.Resource.Resource.dataType;
            colDataFormat.HeaderText = Common.Resource.Resource.DataFormat;

            SigMenuItemDelete.Text = Common.Resource.Resource.delete;
            SigMenuItemClear.Text = Common.Resource.Resource.Clear;
            SigMenuItemSelect.Text = Common.Resource.Resource.select;
            SigMenuItemCancel.Text = Common.Resource.Resource.cancel;
            SigMenuItemCopy.Text = Common.Resource.Resource.copy;
            SigMenuItemPaste.Text = Common.Resource.Resource.paste;
            SigMenuItemSetCusVar.Text = Common.Resource.Resource.SetCusVar;
            SigMenuItemDelCusVar.Text = Common.Resource.Resource.DelCusVar;
            SigMenuItemInsertUp.Text = Common.Resource.Resource.InsertUp;
            SigMenuItemInsertDown.Text = Common.Resource.Resource.InsertDown;

            SigMenuItemSelectAll.Text = Common.Resource.Resource.selectAll;
            SigMenuItemInvertSelect.Text = Common.Resource.Resource.InverseSelection;
            SigMenuItemNextLine.Text = Common.Resource.Resource.PasteNextLine;
            labBaud.Text = Common.Resource.Resource.BaudRate;
            lblSendRevMode.Text = Common.Resource.Resource.SendRevMode;
        }

        #region dataGridViewMsg
        /// <summary>
        /// Virtual-mode read for the message grid. Rs485Msg maps each grid column index to a
        /// ColType, and out-of-range requests are ignored; the index column is computed from the
        /// row number and every other column is read from the MessaegView.
        /// </summary>
        private void dataGridViewMsg_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= Dbc485View.ListMsgView.Count ||
                e.ColumnIndex >= Common.DbcView.Rs485Msg.Length)
            {
                return;
            }

            Common.MessaegView msgViewInfo = Dbc485View.ListMsgView[e.RowIndex];
            // The column-to-ColType map has to follow the designer's column order: index, name,
            // data type, fill.
            Common.DbcView.ColType col = Common.DbcView.Rs485Msg[e.ColumnIndex];
            if (col == Common.DbcView.ColType.ColIndex)
            {
                OnIndex(e);
                return;
            }

            e.Value = Common.DbcView.GetValue(col, msgViewInfo);
        }

        /// <summary>
        /// Virtual-mode write: the committed cell value goes straight into the MessaegView of that
        /// row through SetValue.
        /// </summary>
        private void dataGridViewMsg_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= Dbc485View.ListMsgView.Count)
                {
                    return;
                }

                Common.MessaegView msgViewInfo = Dbc485View.ListMsgView[e.RowIndex];
                Common.DbcView.ColType col = Common.DbcView.Rs485Msg[e.ColumnIndex];

                msgViewInfo.SetValue(col, e.Value);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Switches the current message. GetData runs first so that the text-box values are stored
        /// into the outgoing MsgViewEdit; if it ran after the assignment they would overwrite the
        /// newly clicked message.
        /// </summary>
        private void dataGridViewMsg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= Dbc485View.ListMsgView.Count)
                {
                    return;
                }

                GetData();

                MsgViewEdit = Dbc485View.ListMsgView[e.RowIndex];
                // Dropping to zero rows before setting the count makes the virtual grid re-request
                // every signal cell, even when the new message has the same number of signals.
                dataGridViewSignal.RowCount = 0;
                dataGridViewSignal.RowCount = MsgViewEdit.ListSigView.Count;

                SetColDataFormatVisible(MsgViewEdit.DataType);
                // Loads the new message's frame fields and string input type into the text boxes
                // and combo.
                RefreshData();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// An empty handler stops the grid from showing its default error dialog when a cell value
        /// cannot be formatted or parsed.
        /// </summary>
        private void dataGridViewMsg_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Repaints the whole grid on scroll so that virtual cells are drawn again from the view.
        /// </summary>
        private void dataGridViewMsg_Scroll(object sender, ScrollEventArgs e)
        {
            dataGridViewMsg.Invalidate();
        }

        /// <summary>
        /// Header events (index -1) are ignored; _isChanged is gated by _isLoading while
        /// FileChanged is called for every cell change.
        /// </summary>
        private void dataGridViewMsg_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (!_isLoading)
            {
                _isChanged = true;
            }
            FileChanged();
        }

        /// <summary>
        /// Checks the typed message name before it is committed; empty text passes, and a mismatch
        /// shows a message and sets e.Cancel, which keeps the user in the cell.
        /// </summary>
        private void dataGridViewMsg_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // EditedFormattedValue is the text currently in the editor, not the committed
                // value.
                string EditingValue = dataGridViewMsg.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (string.IsNullOrWhiteSpace(EditingValue))
                {
                    return;
                }

                if (e.ColumnIndex == colMsgName.Index)
                {
                    string pattern = @"^[一-龥A-Za-z0-9+-+---_]+$";
                    if (!System.Text.RegularExpressions.Regex.IsMatch(EditingValue, pattern))
                    {
                        MessageBox.Show(Common.Resource.Resource.TheInputFormatIsWrongOnlyChineseLettersNumbersAndUnderscoresCanBeInput);
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// When the data-type combo cell starts editing, hooks its SelectedIndexChanged so the
        /// signal columns and frame labels change as soon as a type is picked, before the cell is
        /// committed.
        /// </summary>
        private void dataGridViewMsg_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell selectedCell = dataGridViewMsg.CurrentCell;
                DataGridViewRow rowData = dataGridViewMsg.Rows[selectedCell.RowIndex];
                if (dataGridViewMsg.CurrentCell is DataGridViewComboBoxCell &&
                    selectedCell.ColumnIndex == colDataType.Index)
                {
                    // The hosted editing ComboBox is kept so dataGridViewMsg_CellEndEdit can
                    // detach the same handler from it.
                    cellMsgComboBoxEdit = e.Control as ComboBox;
                    if (cellMsgComboBoxEdit == null)
                    {
                        return;
                    }
                    cellMsgComboBoxEdit.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        ComboBox cellMsgComboBoxEdit = null;
        /// <summary>
        /// Treats the picked item index as the data-type byte. With nothing selected, SelectedIndex
        /// -1 casts to 255, which matches neither Hex nor ASCII, so SetColDataFormatVisible takes
        /// its other branch.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboInfo = sender as ComboBox;
                if (comboInfo == null)
                {
                    return;
                }
                byte dataType = (byte)comboInfo.SelectedIndex;
                SetColDataFormatVisible(dataType);

                DataGridViewCell selectedCell = dataGridViewMsg.CurrentCell;
                if (selectedCell != null)
                {
                    // Setting Value on a virtual-mode cell raises CellValuePushed, so the
                    // MessaegView gets the new type text at once.
                    selectedCell.Value = comboInfo.Text;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Removes the handler added in dataGridViewMsg_EditingControlShowing; a new delegate built
        /// from the same method and target compares equal, so -= detaches the earlier subscription.
        /// </summary>
        private void dataGridViewMsg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 取消订阅事件，避免重复订阅
                if (cellMsgComboBoxEdit != null)
                {
                    cellMsgComboBoxEdit.SelectedIndexChanged -= new EventHandler(comboBox_SelectedIndexChanged);
                    cellMsgComboBoxEdit = null;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        #endregion
        #region dataGridViewSignal
        /// <summary>
        /// Virtual-mode read for the signal grid. The message grid's current row is used only as a
        /// range guard; the values come from MsgViewEdit, which the click, insert, delete and paste
        /// handlers keep in step with that row.
        /// </summary>
        private void dataGridViewSignal_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int nMsgIndex = 0;
            if (dataGridViewMsg != null && dataGridViewMsg.CurrentCell != null)
            {
                nMsgIndex = dataGridViewMsg.CurrentCell.RowIndex;
            }
            // Returns when the message grid's current row lies past the end of the message list.
            if (nMsgIndex >= Dbc485View.ListMsgView.Count)
            {
                return;
            }

            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= MsgViewEdit.ListSigView.Count ||
                e.ColumnIndex >= Common.DbcView.Rs485Sig.Length)
            {
                return;
            }

            Common.SignalView sigViewInfo = MsgViewEdit.ListSigView[e.RowIndex];
            Common.DbcView.ColType col = Common.DbcView.Rs485Sig[e.ColumnIndex];

            // The index and checkbox columns are served here; every other column comes from the
            // SignalView through DbcView.GetValue.
            switch (col)
            {
                case Common.DbcView.ColType.ColIndex:
                    OnIndex(e);
                    break;
                case Common.DbcView.ColType.ColCheck:
                    OnCheck(sigViewInfo, e);
                    break;
                default:
                    e.Value = Common.DbcView.GetValue(col, sigViewInfo);
                    break;
            }
        }
        /// <summary>
        /// Shared by both grids; row 0 shows "1".
        /// </summary>
        private void OnIndex(DataGridViewCellValueEventArgs e)
        {
            e.Value = (e.RowIndex + 1).ToString();
        }

        /// <summary>
        /// Shows the signal's Select flag in the checkbox column; the flag is kept in the view, not
        /// in the grid.
        /// </summary>
        private void OnCheck(Common.SignalView sigViewInfo, DataGridViewCellValueEventArgs e)
        {
            e.Value = sigViewInfo.Select;
        }

        /// <summary>
        /// Swallows signal-grid data errors so that no default dialog appears.
        /// </summary>
        private void dataGridViewSignal_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Writes a committed signal cell back into MsgViewEdit's SignalView, with the same guards
        /// as the read handler; the checkbox column goes to SetCheck.
        /// </summary>
        private void dataGridViewSignal_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            int nMsgIndex = 0;
            if (dataGridViewMsg != null && dataGridViewMsg.CurrentCell != null)
            {
                nMsgIndex = dataGridViewMsg.CurrentCell.RowIndex;
            }
            if (nMsgIndex >= Dbc485View.ListMsgView.Count)
            {
                return;
            }

            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= MsgViewEdit.ListSigView.Count)
            {
                return;
            }

            Common.SignalView sigViewInfo = MsgViewEdit.ListSigView[e.RowIndex];
            Common.DbcView.ColType col = Common.DbcView.Rs485Sig[e.ColumnIndex];
            if (col == Common.DbcView.ColType.ColCheck)
            {
                SetCheck(sigViewInfo, e);
                return;
            }

            sigViewInfo.SetValue(col, e.Value);
        }

        /// <summary>
        /// Copies the committed checkbox state into SignalView.Select.
        /// </summary>
        private void SetCheck(Common.SignalView item, DataGridViewCellValueEventArgs e)
        {
            if ((bool)e.Value)
            {
                item.Select = true;
            }
            else
            {
                item.Select = false;
            }

        }

        private void dataGridViewSignal_Scroll(object sender, ScrollEventArgs e)
        {
            dataGridViewSignal.Invalidate();
        }

        /// <summary>
        /// Opens the group editor for the custom-variable column of a signal that already has
        /// custom variables. On OK, the signal's list is replaced with the names of the returned
        /// groups, and both change flags are set.
        /// </summary>
        private void dataGridViewSignal_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > MsgViewEdit.ListSigView.Count)
                {
                    return;
                }
                if (e.ColumnIndex == colGroup.Index)
                {
                    // No dialog is opened for a signal without custom variables; they are added
                    // through the context submenus.
                    if (MsgViewEdit.ListSigView[e.RowIndex].ListCustomVar.Count == 0)
                    {
                        return;
                    }

                    // GetGrouping builds the dialog's input from the signal's names and the full
                    // GroupsEdit.
                    EditGroup edit = new EditGroup(MsgViewEdit.ListSigView[e.RowIndex].GetGrouping(GroupsEdit));
                    edit.EnableEdit = _enableEdit;
                    edit.ShowMode = EditGroup.ShowType.CellClick;
                    if (edit.ShowDialog() == DialogResult.OK && !MsgViewEdit.ListSigView[e.RowIndex].ListCustomVar.Equals(edit.Groups))
                    {
                        // Only the group names are kept on the signal; the groups themselves stay
                        // in GroupsEdit.
                        MsgViewEdit.ListSigView[e.RowIndex].ListCustomVar = edit.Groups.ListCusGroup
                            .Select(p => p.Name).ToList();
                        FileChanged();
                        _isChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Ticking the checkbox column sets _isChanged but does not call FileChanged, so it does
        /// not add "*" to the title or trigger a save prompt.
        /// </summary>
        private void dataGridViewSignal_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (!_isLoading)
            {
                _isChanged = true;
            }

            // Save passes false for CtrolToDbc's select-only argument and OK passes true, so the
            // ticks matter to the OK result rather than to the saved file.
            if (e.ColumnIndex != colCheck.Index)
            {
                FileChanged();
            }
        }

        /// <summary>
        /// Same name check as the message grid, applied to the signal name column.
        /// </summary>
        private void dataGridViewSignal_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                string EditingValue = dataGridViewSignal.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (string.IsNullOrWhiteSpace(EditingValue))
                {
                    return;
                }

                if (e.ColumnIndex == colName.Index)
                {
                    string pattern = @"^[一-龥A-Za-z0-9+-+---_]+$";
                    if (!System.Text.RegularExpressions.Regex.IsMatch(EditingValue, pattern))
                    {
                        MessageBox.Show(Common.Resource.Resource.TheInputFormatIsWrongOnlyChineseLettersNumbersAndUnderscoresCanBeInput);
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Runs when focus leaves the signal grid; the first blank or invalid field in the current
        /// message's signals is shown, and focus stays in the grid.
        /// </summary>
        private void dataGridViewSignal_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string strError = CheckSignalInfo(MsgViewEdit);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    MessageBox.Show(strError);
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Commits checkbox and combo edits at once, so CellValuePushed and CellValueChanged fire
        /// immediately instead of when the user leaves the cell.
        /// </summary>
        private void dataGridViewSignal_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView dataGridViewSignal = sender as DataGridView;
                if (dataGridViewSignal.IsCurrentCellDirty == true)
                {
                    dataGridViewSignal.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Detaches the data-format handler added in dataGridViewSignal_EditingControlShowing and
        /// forgets the editing control.
        /// </summary>
        private void dataGridViewSignal_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 取消订阅事件，避免重复订阅
                if (cellSigComboBoxEdit != null)
                {
                    cellSigComboBoxEdit.SelectedIndexChanged -= new EventHandler(comboBoxDataFormat_SelectedIndexChanged);
                    cellSigComboBoxEdit = null;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Only the data-format combo column gets the live SelectedIndexChanged hook; other columns
        /// are committed by CurrentCellDirtyStateChanged.
        /// </summary>
        private void dataGridViewSignal_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell selectedCell = dataGridViewSignal.CurrentCell;
                DataGridViewRow rowData = dataGridViewSignal.Rows[selectedCell.RowIndex];
                if (dataGridViewSignal.CurrentCell is DataGridViewComboBoxCell && selectedCell.ColumnIndex == colDataFormat.Index)
                {
                    cellSigComboBoxEdit = e.Control as ComboBox;
                    if (cellSigComboBoxEdit == null)
                    {
                        return;
                    }
                    cellSigComboBoxEdit.SelectedIndexChanged += new EventHandler(comboBoxDataFormat_SelectedIndexChanged);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        ComboBox cellSigComboBoxEdit = null;
        /// <summary>
        /// Writes the picked format text into the current cell at once, which pushes it into the
        /// SignalView through CellValuePushed.
        /// </summary>
        private void comboBoxDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboInfo = sender as ComboBox;
                if (comboInfo == null)
                {
                    return;
                }

                DataGridViewCell selectedCell = dataGridViewSignal.CurrentCell;
                if (selectedCell != null)
                {
                    selectedCell.Value = comboInfo.Text;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region dataGridViewMsgRightMenuItem
        /// <summary>
        /// Refuses to open when editing is disabled or when the right-click lands on the column
        /// header row. Paste and paste-below are enabled only when something has been copied and
        /// the target selection is contiguous.
        /// </summary>
        private void MenuStripMsg_Opening(object sender, CancelEventArgs e)
        {
            if (!_enableEdit)
            {
                e.Cancel = true;
                return;
            }

            ContextMenuStrip contextMenu = sender as ContextMenuStrip;
            if (contextMenu == null)
            {
                return;
            }

            DataGridView dataGridView = contextMenu.SourceControl as DataGridView;
            if (dataGridView == null)
            {
                return;
            }

            // The mouse position is turned into grid coordinates; a Y value above the header
            // height means the click was on the header row.
            if (dataGridView.PointToClient(Control.MousePosition).Y < dataGridView.ColumnHeadersHeight)
            {
                e.Cancel = true;
                return;
            }

            if (dicCopyMsg == null || dicCopyMsg.Count <= 0)
            {
                MenuItemPaste.Enabled = false;
                MenuItemNextLine.Enabled = false;
            }
            else
            {
                MenuItemPaste.Enabled = GetPasteEnabled(dataGridView);
                MenuItemNextLine.Enabled = MenuItemPaste.Enabled;
            }
        }

        /// <summary>
        /// Inserts a blank message above the current row (row 0 when there is none) and makes it
        /// current. Example: with 3 messages and row 1 current, the new message becomes row 1 and
        /// the old row 1 moves to row 2.
        /// </summary>
        private void MenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                int nRowIndex = 0;
                if (dataGridViewMsg != null && dataGridViewMsg.CurrentCell != null)
                {
                    nRowIndex = dataGridViewMsg.CurrentCell.RowIndex;
                }

                // An index equal to Count is allowed, because List.Insert at Count appends.
                if (Dbc485View.ListMsgView.Count >= nRowIndex)
                {
                    // Stores the text-box fields into the outgoing MsgViewEdit before the new
                    // blank message replaces it.
                    GetData();
                    Dbc485View.ListMsgView.Insert(nRowIndex, new Common.MessaegView());
                    MsgViewEdit = Dbc485View.ListMsgView[nRowIndex];
                    SetColDataFormatVisible(MsgViewEdit.DataType);
                    RefreshDataGridView();
                    RefreshData();
                    dataGridViewMsg.CurrentCell = dataGridViewMsg.Rows[nRowIndex].Cells[0];
                }
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts a blank message below the current row, or at row 0 when the list is empty.
        /// Example: with 5 messages and row 2 current, the new message goes in at row 3 and becomes
        /// current.
        /// </summary>
        private void MenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                int nRowIndex = 0;
                if (dataGridViewMsg != null && dataGridViewMsg.CurrentCell != null)
                {
                    nRowIndex = dataGridViewMsg.CurrentCell.RowIndex;
                }

                if (Dbc485View.ListMsgView.Count == 0)
                {
                    nRowIndex = 0;
                }
                else
                {
                    nRowIndex = nRowIndex + 1;
                }

                GetData();
                Dbc485View.ListMsgView.Insert(nRowIndex, new Common.MessaegView());
                MsgViewEdit = Dbc485View.ListMsgView[nRowIndex];
                SetColDataFormatVisible(MsgViewEdit.DataType);
                RefreshDataGridView();
                RefreshData();
                dataGridViewMsg.CurrentCell = dataGridViewMsg.Rows[nRowIndex].Cells[0];
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// After confirmation, removes the selected messages from both ListMsgView and the grid by
        /// the row keys from NetCommWnd.GetSelectRow, then takes the message at the grid's new
        /// current row as MsgViewEdit, or a blank view when none are left.
        /// </summary>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }

                if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Falls back to the message grid when the sender cannot be traced to a context
                // menu's source grid.
                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewMsg;
                }

                Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridView, false);

                foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                {
                    Dbc485View.ListMsgView.RemoveAt(item.Key);
                    dataGridView.Rows.RemoveAt(item.Key);
                }
                int nRowIndex = 0;
                if (dataGridView != null && dataGridView.CurrentCell != null)
                {
                    nRowIndex = dataGridView.CurrentCell.RowIndex;
                }
                if (Dbc485View.ListMsgView.Count > nRowIndex)
                {
                    MsgViewEdit = Dbc485View.ListMsgView[nRowIndex];
                }
                // With no messages left, a blank view keeps the signal grid and text boxes empty.
                if (Dbc485View.ListMsgView.Count == 0)
                {
                    MsgViewEdit = new Common.MessaegView();
                }

                RefreshDataGridView();
                RefreshData();
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Ticks every signal of each selected message, not only those of the current one;
        /// _isChanged is set only if at least one tick actually changes.
        /// </summary>
        private void MenuItemSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewMsg;
                }
                Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridView, false);

                foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                {
                    if (Dbc485View.ListMsgView.Count > item.Key)
                    {
                        foreach (Common.SignalView sigViewInfo in Dbc485View.ListMsgView[item.Key].ListSigView)
                        {
                            if (!sigViewInfo.Select)
                            {
                                _isChanged = true;
                            }
                            sigViewInfo.Select = true;
                        }
                    }
                }

                // RefreshEdit and Invalidate make the virtual signal grid re-read the Select
                // flags, including any cell that is being edited.
                dataGridViewSignal.RefreshEdit();
                dataGridViewSignal.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Clears the ticks of every signal in each selected message; _isChanged is set only if at
        /// least one was ticked.
        /// </summary>
        private void MenuItemCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewMsg;
                }

                Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridView, false);
                foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                {
                    if (Dbc485View.ListMsgView.Count > item.Key)
                    {
                        foreach (Common.SignalView sigViewInfo in Dbc485View.ListMsgView[item.Key].ListSigView)
                        {
                            if (sigViewInfo.Select)
                            {
                                _isChanged = true;
                            }
                            sigViewInfo.Select = false;
                        }
                    }
                }

                dataGridViewSignal.RefreshEdit();
                dataGridViewSignal.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the message clipboard with a Clone of each selected row. The dictionary key
        /// records whether the rows are contiguous: rows 2,3,4 give 2+3-1 == 4, so true; rows 2 and
        /// 4 give 2+2-1 = 3, so false.
        /// </summary>
        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewMsg;
                }

                List<int> lstRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (lstRow.Count <= 0)
                {
                    return;
                }
                // Clearing first leaves exactly one entry, which is the one the paste handlers
                // read through First().
                dicCopyMsg.Clear();
                bool bCurrentCopy = true;
                if (lstRow.Count > 1)
                {
                    bCurrentCopy = lstRow.First() + lstRow.Count - 1 == lstRow.Last();
                }
                dicCopyMsg[bCurrentCopy] = new List<Common.MessaegView>();
                foreach (int row in lstRow)
                {
                    dicCopyMsg[bCurrentCopy].Add(Dbc485View.ListMsgView[row].Clone());
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Pastes starting at the first selected message row.
        /// </summary>
        private void MenuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                MessagePaste(dataGridViewMsg, true);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only for a non-empty contiguous selection; a single row is always
        /// contiguous. It looks only at the target selection, not at the clipboard's contiguity
        /// key.
        /// </summary>
        public static bool GetPasteEnabled(DataGridView dataGridView)
        {
            try
            {
                List<int> lstRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (lstRow.Count <= 0)
                {
                    return false;
                }
                bool bCurrentPaste = true;
                if (lstRow.Count > 1)
                {
                    bCurrentPaste = lstRow.First() + lstRow.Count - 1 == lstRow.Last();
                }
                return bCurrentPaste;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Pastes starting just below the last selected message row.
        /// </summary>
        private void MenuItemNextLine_Click(object sender, EventArgs e)
        {
            if (!_enableEdit) { return; }
            MessagePaste(dataGridViewMsg, false);
        }

        /// <summary>
        /// Overwrites rows from nRowBegin onward and appends past the end of the list. Example: 4
        /// messages, rows 2-3 selected and 3 copied: Paste fills rows 2 and 3 and appends row 4 (5
        /// messages), while NextLine starts at 4 and appends rows 4, 5 and 6.
        /// </summary>
        private void MessagePaste(DataGridView dataGridView, bool bCurrent = true)
        {
            try
            {
                List<int> lstRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (lstRow.Count <= 0 || dicCopyMsg == null || dicCopyMsg.Count <= 0)
                {
                    return;
                }

                int nRowBegin = lstRow.First();
                if (!bCurrent)
                {
                    nRowBegin = lstRow.Last() + 1;
                }
                // Only the first (and only) clipboard entry is used; its contiguity key is not
                // checked here.
                int nCopyCount = dicCopyMsg.First().Value.Count;
                // Stores the current text-box fields before the rows, and possibly the current
                // message itself, are replaced.
                GetData();
                int nRowEnd = nRowBegin + nCopyCount - 1;

                int j = 0;
                for (int i = nRowBegin; i <= nRowEnd; i++, j++)
                {
                    if (Dbc485View.ListMsgView.Count > i)
                    {
                        Dbc485View.ListMsgView[i] = dicCopyMsg.First().Value[j].Clone();
                    }
                    else
                    {
                        Dbc485View.ListMsgView.Add(dicCopyMsg.First().Value[j].Clone());
                    }
                }

                // The last pasted message becomes current, and the whole pasted range is selected
                // afterwards.
                MsgViewEdit = Dbc485View.ListMsgView[nRowEnd];
                RefreshDataGridView();
                RefreshData();
                dataGridView.CurrentCell = dataGridView.Rows[nRowEnd].Cells[0];
                for (int i = nRowBegin; i <= nRowEnd; i++)
                {
                    dataGridView.Rows[i].Selected = true;
                }

                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Edits the group list on a Clone; GroupsEdit and both submenus change only when the
        /// dialog returns OK with different groups.
        /// </summary>
        private void MsgMenuItemCusVarSubAdd_Click(object sender, EventArgs e)
        {
            try
            {
                EditGroup edit = new EditGroup(GroupsEdit.Clone());
                edit.EnableEdit = _enableEdit;
                if (edit.ShowDialog() != DialogResult.OK) { return; }
                if (!GroupsEdit.Equals(edit.Groups))
                {
                    GroupsEdit = edit.Groups;
                    InitMenuItemCusVar();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Clears the custom variables of every signal in the current message; the grid is redrawn
        /// and the file marked changed only if some signal had entries.
        /// </summary>
        private void MsgMenuItemDelCusVar_Click(object sender, EventArgs e)
        {
            try
            {
                bool bChange = false;
                foreach (Common.SignalView sigViewInfo in MsgViewEdit.ListSigView)
                {
                    if (sigViewInfo.ListCustomVar.Count > 0)
                    {
                        bChange = true;
                    }
                    sigViewInfo.ListCustomVar.Clear();
                }

                if (bChange)
                {
                    dataGridViewSignal.Invalidate();
                    FileChanged();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Empties the whole message list and resets the current message, grids and text boxes.
        /// </summary>
        private void MenuItemClear_Click(object sender, EventArgs e)
        {
            Dbc485View.ListMsgView.Clear();
            MsgViewEdit = new Common.MessaegView();
            RefreshDataGridView();
            RefreshData();
            FileChanged();
            _isChanged = true;
        }
        #endregion

        /// <summary>
        /// Resolves the grid a context menu was opened over through ContextMenuStrip.SourceControl;
        /// returns null when the sender is not a menu item owned directly by a ContextMenuStrip.
        /// </summary>
        public static DataGridView GetDataGridView(object sender)
        {
            try
            {
                ContextMenuStrip contextMenu = GetContextMenuStrip(sender);
                if (contextMenu == null)
                {
                    return null;
                }

                DataGridView dataGridView = contextMenu.SourceControl as DataGridView;

                return dataGridView;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the ContextMenuStrip that owns the clicked item, or null when the item's Owner
        /// is some other strip, as it is for items in a submenu.
        /// </summary>
        public static ContextMenuStrip GetContextMenuStrip(object sender)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem == null)
                {
                    return null;
                }

                ContextMenuStrip contextMenu = menuItem.Owner as ContextMenuStrip;
                if (contextMenu == null)
                {
                    return null;
                }

                return contextMenu;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        #region sigGridRightMenuItem
        /// <summary>
        /// Same opening rules as the message menu, applied to the signal grid and the signal
        /// clipboard.
        /// </summary>
        private void MenuStripSig_Opening(object sender, CancelEventArgs e)
        {
            if (!_enableEdit)
            {
                e.Cancel = true;
                return;
            }

            ContextMenuStrip contextMenu = sender as ContextMenuStrip;
            if (contextMenu == null)
            {
                return;
            }

            DataGridView dataGridView = contextMenu.SourceControl as DataGridView;
            if (dataGridView == null)
            {
                return;
            }

            if (dataGridView.PointToClient(Control.MousePosition).Y < dataGridView.ColumnHeadersHeight)
            {
                e.Cancel = true;
                return;
            }

            if (dicCopySig == null || dicCopySig.Count <= 0)
            {
                SigMenuItemPaste.Enabled = false;
                SigMenuItemNextLine.Enabled = false;
            }
            else
            {
                SigMenuItemPaste.Enabled = GetPasteEnabled(dataGridView);
                SigMenuItemNextLine.Enabled = SigMenuItemPaste.Enabled;
            }
        }

        /// <summary>
        /// Inserts a new SignalView(true) above the current signal row (row 0 when there is none)
        /// and makes it current.
        /// </summary>
        private void SigMenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }

                int nRowIndex = 0;
                if (dataGridViewSignal != null && dataGridViewSignal.CurrentCell != null)
                {
                    nRowIndex = dataGridViewSignal.CurrentCell.RowIndex;
                }

                if (MsgViewEdit.ListSigView.Count >= nRowIndex)
                {
                    MsgViewEdit.ListSigView.Insert(nRowIndex, new Common.SignalView(true));
                    dataGridViewSignal.RowCount = 0;
                    dataGridViewSignal.RowCount = MsgViewEdit.ListSigView.Count;
                    dataGridViewSignal.CurrentCell = dataGridViewSignal.Rows[nRowIndex].Cells[0];
                }
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts a signal below the current one and, when the current signal has a non-zero
        /// length, presets the new signal's start bit and byte order to follow it. With an empty
        /// list the new signal goes in at row 0 with default values.
        /// </summary>
        private void SigMenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }

                int nRowIndex = 0;
                if (dataGridViewSignal != null && dataGridViewSignal.CurrentCell != null)
                {
                    nRowIndex = dataGridViewSignal.CurrentCell.RowIndex;
                }

                Common.SignalView tempView = new Common.SignalView(true);
                if (MsgViewEdit.ListSigView.Count > 0)
                {
                    Common.SignalView currentView = MsgViewEdit.ListSigView[nRowIndex];
                    // The current row is converted to a DBCSignal so that its bit positions can be
                    // listed with GetBitIndex.
                    Common.DBCSignal sig = new Common.DBCSignal();
                    currentView.SetDBCSignal(sig);
                    if (sig.iLength > 0)
                    {
                        List<uint> lstIndex = sig.GetBitIndex();
                        // For Order 1 the new start is one past the last listed bit: a last entry
                        // of 7 gives 8.
                        if (sig.Order == 1)
                        {
                            tempView.Start = (lstIndex.Last() + 1).ToString();
                        }
                        else
                        {
                            // For any other order, a first entry that is a multiple of 8 moves to
                            // that value plus 15 (16 gives 31); otherwise it steps down by one (13
                            // gives 12).
                            if (lstIndex.First() % 8 == 0)
                            {
                                tempView.Start = (lstIndex.First() + 15).ToString();
                            }
                            else
                            {
                                tempView.Start = (lstIndex.First() - 1).ToString();
                            }
                        }
                        tempView.Order = currentView.Order;
                    }

                    // Moves the insert position below the current row; this step is skipped when
                    // the list is empty so that the insert goes to row 0.
                    nRowIndex++;
                }

                MsgViewEdit.ListSigView.Insert(nRowIndex, tempView);
                dataGridViewSignal.RowCount = 0;
                dataGridViewSignal.RowCount = MsgViewEdit.ListSigView.Count;
                dataGridViewSignal.CurrentCell = dataGridViewSignal.Rows[nRowIndex].Cells[0];
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// After confirmation, removes the selected signals from MsgViewEdit and from the grid by
        /// row key, then resets the grid's row count to the list size.
        /// </summary>
        private void SigMenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }

                if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewSignal;
                }

                Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridView, false);

                foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                {
                    MsgViewEdit.ListSigView.RemoveAt(item.Key);
                    dataGridView.Rows.RemoveAt(item.Key);
                }
                dataGridView.RowCount = 0;
                dataGridView.RowCount = MsgViewEdit.ListSigView.Count;
                FileChanged();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Ticks the selected signal rows of the current message; it does nothing if the source
        /// grid cannot be resolved, and closes the menu before the grid is redrawn.
        /// </summary>
        private void SigMenuItemSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    return;
                }

                Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridView, true);

                foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                {
                    Common.SignalView sigViewInfo = MsgViewEdit.ListSigView[item.Key];
                    if (!sigViewInfo.Select)
                    {
                        _isChanged = true;
                    }
                    sigViewInfo.Select = true;
                }

                ContextMenuStrip contextMenu = GetContextMenuStrip(sender);
                if (contextMenu != null)
                {
                    contextMenu.Close();
                }

                dataGridView.RefreshEdit();
                dataGridView.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Ticks every signal of the current message; btnOpen_Click also calls it after loading a
        /// file.
        /// </summary>
        private void SigMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                foreach (Common.SignalView sigViewInfo in MsgViewEdit.ListSigView)
                {
                    if (!sigViewInfo.Select)
                    {
                        _isChanged = true;
                    }
                    sigViewInfo.Select = true;
                }

                dataGridViewSignal.RefreshEdit();
                dataGridViewSignal.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Flips every tick in the current message and sets _isChanged unconditionally, even when
        /// the list is empty.
        /// </summary>
        private void SigMenuItemInvertSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                foreach (Common.SignalView sigViewInfo in MsgViewEdit.ListSigView)
                {
                    sigViewInfo.Select = !sigViewInfo.Select;
                }

                _isChanged = true;

                dataGridViewSignal.RefreshEdit();
                dataGridViewSignal.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Clears the ticks of the selected signal rows; _isChanged is set only when one was
        /// ticked.
        /// </summary>
        private void SigMenuItemCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    return;
                }

                Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridView, true);

                foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                {
                    Common.SignalView sigViewInfo = MsgViewEdit.ListSigView[item.Key];
                    if (sigViewInfo.Select)
                    {
                        _isChanged = true;
                    }
                    sigViewInfo.Select = false;
                }

                dataGridView.RefreshEdit();
                dataGridView.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same copy rule as MenuItemCopy_Click, but for signal rows of the current message.
        /// </summary>
        private void SigMenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                DataGridView dataGridView = GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewSignal;
                }

                List<int> lstRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (lstRow.Count <= 0)
                {
                    return;
                }
                dicCopySig.Clear();
                bool bCurrentCopy = true;
                if (lstRow.Count > 1)
                {
                    bCurrentCopy = lstRow.First() + lstRow.Count - 1 == lstRow.Last();
                }
                dicCopySig[bCurrentCopy] = new List<Common.SignalView>();
                foreach (int row in lstRow)
                {
                    dicCopySig[bCurrentCopy].Add(MsgViewEdit.ListSigView[row].Clone());
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Pastes copied signals starting at the first selected signal row.
        /// </summary>
        private void SigMenuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit) { return; }
                SignalPaste(dataGridViewSignal);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Pastes copied signals starting just below the last selected signal row.
        /// </summary>
        private void SigMenuItemNextLine_Click(object sender, EventArgs e)
        {
            if (!_enableEdit) { return; }
            SignalPaste(dataGridViewSignal, false);
        }

        /// <summary>
        /// Works like MessagePaste on MsgViewEdit.ListSigView: rows are overwritten from nRowBegin
        /// and appended past the end. The current message does not change, so no GetData call is
        /// needed.
        /// </summary>
        public void SignalPaste(DataGridView dataGridView, bool bCurrent = true)
        {
            try
            {
                List<int> lstRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (lstRow.Count <= 0 || dicCopySig == null || dicCopySig.Count <= 0)
                {
                    return;
                }

                int nRowBegin = lstRow.First();
                if (!bCurrent)
                {
                    nRowBegin = lstRow.Last() + 1;
                }
                int nCopyCount = dicCopySig.First().Value.Count;
                int nRowEnd = nRowBegin + nCopyCount - 1;

                int j = 0;
                for (int i = nRowBegin; i <= nRowEnd; i++, j++)
                {
                    if (MsgViewEdit.ListSigView.Count > i)
                    {
                        MsgViewEdit.ListSigView[i] = dicCopySig.First().Value[j].Clone();
                    }
                    else
                    {
                        MsgViewEdit.ListSigView.Add(dicCopySig.First().Value[j].Clone());
                    }
                }

                dataGridView.RowCount = 0;
                dataGridView.RowCount = MsgViewEdit.ListSigView.Count;
                dataGridView.CurrentCell = dataGridView.Rows[nRowEnd].Cells[0];
                for (int i = nRowBegin; i <= nRowEnd; i++)
                {
                    dataGridView.Rows[i].Selected = true;
                }

                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the clicked group's name (the item's Text) to signals without creating duplicates:
        /// items from the message submenu apply it to every signal of the current message, and
        /// items from the signal submenu apply it to the selected signal rows only.
        /// </summary>
        private void SigMenuItemCusVarSub_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem == null)
                {
                    return;
                }

                bool bChange = false;
                string strCusName = menuItem.Text;

                // OwnerItem is the parent menu item that opened the submenu, which is how this
                // shared handler tells the two menus apart.
                if (menuItem.OwnerItem == MsgMenuItemSetCusVar)
                {
                    foreach (Common.SignalView sigViewInfo in MsgViewEdit.ListSigView)
                    {
                        if (!sigViewInfo.ListCustomVar.Contains(strCusName))
                        {
                            sigViewInfo.ListCustomVar.Add(strCusName);
                            bChange = true;
                        }
                    }
                }
                else
                {
                    Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridViewSignal, true);
                    foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                    {
                        Common.SignalView sigViewInfo = MsgViewEdit.ListSigView[item.Key];
                        if (!sigViewInfo.ListCustomVar.Contains(strCusName))
                        {
                            sigViewInfo.ListCustomVar.Add(strCusName);
                            bChange = true;
                        }
                    }
                }
                // The grid is redrawn and the file marked changed only when at least one name was
                // added.
                if (bChange)
                {
                    dataGridViewSignal.Invalidate();
                    FileChanged();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same group editing as MsgMenuItemCusVarSubAdd_Click.
        /// </summary>
        private void SigMenuItemCusVarSubAdd_Click(object sender, EventArgs e)
        {
            try
            {
                EditGroup edit = new EditGroup(GroupsEdit.Clone());
                edit.EnableEdit = _enableEdit;
                if (edit.ShowDialog() != DialogResult.OK) { return; }
                if (!GroupsEdit.Equals(edit.Groups))
                {
                    GroupsEdit = edit.Groups;
                    InitMenuItemCusVar();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Clears custom variables on the selected signal rows only; FileChanged runs only when
        /// something was removed.
        /// </summary>
        private void SigMenuItemDelCusVar_Click(object sender, EventArgs e)
        {
            try
            {
                bool bChange = false;

                Dictionary<int, DataGridViewRow> dicItem = NetCommWnd.GetSelectRow(dataGridViewSignal, true);
                foreach (KeyValuePair<int, DataGridViewRow> item in dicItem)
                {
                    Common.SignalView sigViewInfo = MsgViewEdit.ListSigView[item.Key];
                    if (sigViewInfo.ListCustomVar.Count > 0)
                    {
                        bChange = true;
                    }
                    sigViewInfo.ListCustomVar.Clear();
                }

                if (bChange)
                {
                    dataGridViewSignal.Invalidate();
                    FileChanged();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Empties the current message's signals; RefreshDataGridView re-sizes both grids from the
        /// view.
        /// </summary>
        private void SigMenuItemClear_Click(object sender, EventArgs e)
        {
            MsgViewEdit.ListSigView.Clear();
            RefreshDataGridView();
            FileChanged();
        }
        #endregion

        #region ButtonClick
        /// <summary>
        /// Starts an empty RS485 description after the save prompt. _isFileChanged is reset only
        /// after the text assignments, because txtDir and the other boxes call FileChanged through
        /// txt_TextChanged.
        /// </summary>
        public void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckDbcSave())
                {
                    return;
                }

                this.txtDir.Text = string.Empty;
                Common.DBC dbc = new Common.DBC();
                InitDataGridView(dbc);
                this.txtRs485BusIndex.Text = dbc.CanID.ToString();
                this.txtAdjacentInterval.Text = dbc.AdjacentInterval.ToString();
                this.comboBoxBaud.Text = dbc.CommBaud;

                _isChanged = true;
                _isFileChanged = false;
                RefreshTitle();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Loads an RS485 XML file after the save prompt. Files that fail to load or whose sendType
        /// is not C485 are rejected with a message, and the current content is kept.
        /// </summary>
        public void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckDbcSave())
                {
                    return;
                }
                OpenFileDialog openFileDialogOpenCanDbc = new OpenFileDialog();
                openFileDialogOpenCanDbc.Filter = "*.xml|*.xml";

                // Starts the dialog in the directory recorded at the line below on an earlier open
                // or save, if it still exists.
                string strDefaultDir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", "Rs485", string.Empty, 1024);
                if (!string.IsNullOrWhiteSpace(strDefaultDir) && System.IO.Directory.Exists(strDefaultDir))
                {
                    openFileDialogOpenCanDbc.InitialDirectory = strDefaultDir;
                }
                if (openFileDialogOpenCanDbc.ShowDialog() == DialogResult.OK)
                {
                    Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir", "Rs485", System.IO.Path.GetDirectoryName(openFileDialogOpenCanDbc.FileName));
                    Common.DBC dbcOpen = Common.XmlDBC.LoadFile(openFileDialogOpenCanDbc.FileName);
                    // A null result or any other sendType counts as a load failure.
                    if (dbcOpen == null || dbcOpen.sendType != Common.DBC.Type.C485)
                    {
                        MessageBox.Show(Common.Resource.Resource.FailedToLoadRS485File);
                        return;
                    }
                    this.txtDir.Text = openFileDialogOpenCanDbc.FileName;

                    // The send/receive mode is taken from the file before the grids are rebuilt,
                    // so the combo matches the loaded messages.
                    InitSendReceiveModes(dbcOpen);
                    InitDataGridView(dbcOpen);
                    // Ticks every signal of the message that InitDataGridView made current; the
                    // signals of other messages stay unticked.
                    SigMenuItemSelectAll_Click(sender, e);

                    this.txtRs485BusIndex.Text = dbcOpen.CanID.ToString();
                    this.txtAdjacentInterval.Text = dbcOpen.AdjacentInterval.ToString();
                    this.comboBoxBaud.Text = dbcOpen.CommBaud;

                    _isChanged = true;
                    // Cleared last because the txtDir and field assignments above each called
                    // FileChanged.
                    _isFileChanged = false;
                    RefreshTitle();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// In RedisplayMode every save asks for a path; otherwise the file in txtDir is overwritten
        /// and a dialog appears only when that path is blank.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            if (Rs485ShowMode == CanDbcEdit.ShowMode.RedisplayMode)
            {
                OnDbcSave(true);
            }
            else
            {
                OnDbcSave(false);
            }
        }

        public void btnSaveAs_Click(object sender, EventArgs e)
        {
            OnDbcSave(true);
        }

        /// <summary>
        /// 判断当前文件是否发生改变，并提示是否进行保存
        /// </summary>
        /// <returns></returns>
        private bool CheckDbcSave()
        {
            // A true result lets the caller go on: nothing changed, or the user declined to save.
            // After a Yes, the result is the save's own result, so a cancelled or failed save
            // stops the close, New or Open.
            if (!_isFileChanged)
            {
                return true;
            }

            if (MessageBox.Show(Common.Resource.Resource.RS485FileHasChangedWhetherToSave, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return true;
            }
            return OnDbcSave(false);
        }

        /// <summary>
        /// Chooses a path if needed, commits pending grid edits, validates and builds a new DBC
        /// with all signals, writes it through XmlDBC.SaveFile and then clears the dirty flag. It
        /// returns false on a cancelled dialog, a validation error or an exception.
        /// </summary>
        private bool OnDbcSave(bool bSaveAs)
        {
            try
            {
                if (bSaveAs || string.IsNullOrWhiteSpace(txtDir.Text))
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    string strDefaultDir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", "Rs485", string.Empty, 1024);
                    if (!string.IsNullOrWhiteSpace(strDefaultDir) && System.IO.Directory.Exists(strDefaultDir))
                    {
                        saveFileDialog.InitialDirectory = strDefaultDir;
                    }
                    saveFileDialog.Filter = "*.xml|*.xml";
                    saveFileDialog.Title = Common.Resource.Resource.save;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // This assignment calls FileChanged through txt_TextChanged; the flag is
                        // cleared again after the save succeeds.
                        txtDir.Text = saveFileDialog.FileName;
                        Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir", "Rs485", System.IO.Path.GetDirectoryName(saveFileDialog.FileName));
                    }
                    else
                    {
                        return false;
                    }
                }

                // EndEdit commits any open cell edit through CellValuePushed, so the value being
                // typed is included in the view that is saved.
                dataGridViewMsg.EndEdit();
                dataGridViewSignal.EndEdit();

                Common.DBC dbc = new Common.DBC();
                // Passing false builds the DBC from every signal rather than only the ticked ones.
                if (!CtrolToDbc(dbc, false)) { return false; }

                string strText = string.Format("BTS Client {0}({1})(R3)", this.ProductVersion.ToString(), "2023.12.19");
                Common.XmlDBC.SaveFile(dbc, strText, 1);

                // Reached only after SaveFile returns, so a save that throws leaves the file
                // marked as changed.
                _isFileChanged = false;
                RefreshTitle();
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads the mode first because CheckMsg branches on _sendRevMode, and stores the text
        /// boxes with GetData so that the current message is validated with its latest values. On
        /// success, MessaegViewSetDbc fills the messages and the header fields are copied in.
        /// </summary>
        public bool CtrolToDbc(Common.DBC dbc, bool bOnlySelect = false)
        {
            try
            {
                _sendRevMode = Common.DBC.StrToSendReceiveModes(comboBoxSendRevMode.Text);
                GetData();
                // Signal checks run only when every message passes, and only the first error found
                // is shown.
                string strError = CheckMsg();
                if (string.IsNullOrWhiteSpace(strError))
                {
                    strError = CheckAllSignalInfo();
                }
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    MessageBox.Show(strError);
                    return false;
                }

                Dbc485View.MessaegViewSetDbc(dbc, _sendRevMode, bOnlySelect);

                dbc.DBCFilePath = txtDir.Text;
                dbc.sendType = Common.DBC.Type.C485;
                uint uIDType = 0;
                // uint.TryParse leaves 0 on non-numeric text, so a blank bus index is stored as
                // CanID 0.
                uint.TryParse(txtRs485BusIndex.Text, out uIDType);
                dbc.CanID = uIDType;
                // The variable is reused; TryParse overwrites it, so an invalid interval becomes 0
                // rather than keeping the bus index.
                uint.TryParse(txtAdjacentInterval.Text, out uIDType);
                dbc.AdjacentInterval = uIDType;
                dbc.CommBaud = comboBoxBaud.Text;
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 校验消息
        /// </summary>
        /// <returns></returns>
        public string CheckMsg()
        {
            // Returns the first message error, or an empty string when all messages pass. Every
            // message needs a name; in Send mode it needs request data; in any other mode it needs
            // a response head or tail whose byte counts together fit in the response length.
            string strRes = string.Empty;
            try
            {
                int nMaxLine = Dbc485View.ListMsgView.Count;
                for (int i = 0; i < nMaxLine; i++)
                {
                    Common.MessaegView msgView = Dbc485View.ListMsgView[i];
                    if (string.IsNullOrWhiteSpace(msgView.Name))
                    {
                        strRes = string.Format(Common.Resource.Resource2.LineIsEmpty, colMsgName.HeaderText, i + 1);
                        return strRes;
                    }

                    if (_sendRevMode == Common.DBC.SendReceiveModes.Send)
                    {
                        if (string.IsNullOrWhiteSpace(msgView.strBinData))
                        {
                            strRes = string.Format(Common.Resource.Resource2.SendRevReqEmpty, i + 1, labReqData.Text);
                            return strRes;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(msgView.strResHead) && string.IsNullOrWhiteSpace(msgView.strResTail))
                        {
                            strRes = string.Format(Common.Resource.Resource1.RevSendResEmpty, i + 1);
                            return strRes;
                        }

                        List<byte> lstData = Common.DBCMessage.GetListData(msgView.strResHead, 0, 0);
                        List<byte> lstTail = Common.DBCMessage.GetListData(msgView.strResTail, 0, 0);
                        int nResLen = 0;
                        // A non-numeric response length counts as 0, so any non-empty head or tail
                        // then fails the length check.
                        int.TryParse(msgView.strResLen, out nResLen);
                        // Example: a head of 2 bytes, a tail of 1 byte and a response length of
                        // "2" give 2 + 1 > 2, so the message is rejected.
                        if (lstData.Count + lstTail.Count > nResLen)
                        {
                            strRes = string.Format(Common.Resource.ResourceN.RevSendResLen, i + 1, nResLen, lstData.Count, lstTail.Count);
                            return strRes;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
            return strRes;
        }

        /// <summary>
        /// 校验信号
        /// </summary>
        /// <returns></returns>
        public string CheckAllSignalInfo()
        {
            // Reports only the first message whose signals fail, with its 1-based row number
            // wrapped into the message-list text.
            string strRes = string.Empty;
            try
            {
                int nMsgIndex = 0;
                foreach (Common.MessaegView msgView in Dbc485View.ListMsgView)
                {
                    string strError = CheckSignalInfo(msgView);
                    if (!string.IsNullOrWhiteSpace(strError))
                    {
                        strRes = string.Format(Common.Resource.Resource2.MessageListLine, nMsgIndex + 1, strError);
                        return strRes;
                    }
                    nMsgIndex++;
                }
                return strRes;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return strRes;
            }
        }

        /// <summary>
        /// Every signal needs a name, a start and a length. For ASCII messages the length must also
        /// be even and at most 16, with exactly 8 for the Float format and exactly 16 for Double.
        /// </summary>
        public string CheckSignalInfo(Common.MessaegView msgView)
        {
            string strRes = string.Empty;
            try
            {
                for (int i = 0; i < msgView.ListSigView.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(msgView.ListSigView[i].Name))
                    {
                        strRes = string.Format(Common.Resource.Resource2.SignalListLineIsEmpty, i + 1, colName.HeaderText);
                        return strRes;
                    }
                    if (string.IsNullOrWhiteSpace(msgView.ListSigView[i].Start))
                    {
                        strRes = string.Format(Common.Resource.Resource2.SignalListLineIsEmpty, i + 1, colStart.HeaderText);
                        return strRes;
                    }
                    if (string.IsNullOrWhiteSpace(msgView.ListSigView[i].Len))
                    {
                        strRes = string.Format(Common.Resource.Resource2.SignalListLineIsEmpty, i + 1, colLen.HeaderText);
                        return strRes;
                    }

                    if (msgView.DataType == (byte)Common.DBC.SignalDataType.ASCII)
                    {
                        int nLen = 0;
                        // A non-numeric length parses as 0, which passes the even and at-most-16
                        // test.
                        int.TryParse(msgView.ListSigView[i].Len, out nLen);
                        // 偶数
                        if (nLen % 2 != 0 || nLen > 16)
                        {
                            // Example: a length of "9" fails here, while "6" passes here but fails
                            // the Float check below if the format is Float.
                            strRes = string.Format(Common.Resource.ResourceN.SigLenJudgeASCII, i + 1, colLen.HeaderText, msgView.ListSigView[i].Len);
                            return strRes;
                        }
                        if (msgView.ListSigView[i].DataFormat == (byte)Common.DBC.InputType.Float &&
                            nLen != 8)
                        {
                            strRes = string.Format(Common.Resource.ResourceN.SigListDataFormatFloatInput, i + 1, colLen.HeaderText, msgView.ListSigView[i].Len);
                            return strRes;
                        }
                        if (msgView.ListSigView[i].DataFormat == (byte)Common.DBC.InputType.Double &&
                            nLen != 16)
                        {
                            strRes = string.Format(Common.Resource.ResourceN.SigListDataFormatDoubleInput, i + 1, colLen.HeaderText, msgView.ListSigView[i].Len);
                            return strRes;
                        }
                    }
                }
                return strRes;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return strRes;
            }
        }
        #endregion  

        #region 文本框事件
        /// <summary>
        /// Shared by the path, bus index, interval and baud controls; only user edits after
        /// construction mark the file as changed.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                FileChanged();
            }
        }

        /// <summary>
        /// Normalizes the hex text, then marks the file changed only when the box differs from the
        /// stored request data, so RefreshData writing the stored value does not dirty the file.
        /// </summary>
        private void txtReqData_TextChanged(object sender, EventArgs e)
        {
            HexInputTextChanged(sender);
            if (!txtReqData.Text.Equals(MsgViewEdit.strBinData))
            {
                FileChanged();
            }
        }

        private void txtResHead_TextChanged(object sender, EventArgs e)
        {
            HexInputTextChanged(sender);
            if (!txtResHead.Text.Equals(MsgViewEdit.strResHead))
            {
                FileChanged();
            }
        }
        private void txtResTail_TextChanged(object sender, EventArgs e)
        {
            HexInputTextChanged(sender);
            if (!txtResTail.Text.Equals(MsgViewEdit.strResTail))
            {
                FileChanged();
            }
        }

        /// <summary>
        /// Reformats hex input while the message's data type is neither Hex nor ASCII (the hex-byte
        /// filter mode) and keeps the caret in place. The caret is moved to the length of the
        /// formatted text before it; when that length is even and text follows, it goes two
        /// further, so a prefix of 4 characters puts the caret at 6.
        /// </summary>
        private void HexInputTextChanged(object sender)
        {
            try
            {
                if (MsgViewEdit != null &&
                    (MsgViewEdit.DataType == (byte)Common.DBC.SignalDataType.Hex ||
                     MsgViewEdit.DataType == (byte)Common.DBC.SignalDataType.ASCII))
                {
                    return;
                }

                CommonCtrl.LimitTextBox limitTextBox = sender as CommonCtrl.LimitTextBox;
                if (limitTextBox == null)
                {
                    return;
                }
                // 光标位置
                int nSelection = limitTextBox.SelectionStart;

                // 检查去除空格后两个字符的组数是否为偶数
                string strHexBefore = Common.DBCMessage.GetHexEmptyHexStr(limitTextBox.Text.Substring(0, nSelection));
                string strLast = limitTextBox.Text.Substring(nSelection);
                string strNew = Common.DBCMessage.GetHexEmptyHexStr(limitTextBox.Text);
                nSelection = strHexBefore.Length;
                if (nSelection > 0 && nSelection % 2 == 0 && !string.IsNullOrWhiteSpace(strLast))
                {
                    // 去除后偶数位，光标后移两位
                    nSelection += 2;
                }

                // Assigning Text from inside its own TextChanged handler raises TextChanged again
                // for the reformatted text.
                limitTextBox.Text = strNew;
                limitTextBox.SelectionStart = nSelection;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// No hex reformatting here; the file is marked changed only when the text differs from the
        /// stored response length.
        /// </summary>
        private void txtResLen_TextChanged(object sender, EventArgs e)
        {
            if (!txtResLen.Text.Equals(MsgViewEdit.strResLen))
            {
                FileChanged();
            }
        }
        #endregion

        #region OK CLICK
        /// <summary>
        /// Commits pending grid edits and builds Dbc485 from the ticked signals only, then requires
        /// a non-zero bus index whenever there is at least one message.
        /// </summary>
        public bool btnOk_Click()
        {
            try
            {
                dataGridViewMsg.EndEdit();
                dataGridViewSignal.EndEdit();

                Dbc485 = new Common.DBC();
                if (!CtrolToDbc(Dbc485, true)) { return false; }
                if (!CheckRs485BusIndex(Dbc485, txtRs485BusIndex.Text))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// A blank, zero or non-numeric bus index parses as 0 and is rejected with an error box
        /// when the DBC has messages; a DBC with no messages passes with any index.
        /// </summary>
        public static bool CheckRs485BusIndex(Common.DBC dbc, string str)
        {
            try
            {
                uint uBusIndex = 0;
                uint.TryParse(str, out uBusIndex);
                if (dbc.messages.Count > 0 && uBusIndex == 0)
                {
                    MessageBox.Show(Common.Resource.Resource.BusSerialNumberIsNotSet, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }
        #endregion

        #region 字符串输入方式
        /// <summary>
        /// Marks the file changed only when the picked index differs from the current message's
        /// stored InputType, so RefreshData setting the stored index does not dirty it.
        /// </summary>
        private void comboBoxStringInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxStringInput.SelectedIndex != MsgViewEdit.InputType)
            {
                FileChanged();
            }
        }
        #endregion

        /// <summary>
        /// The single place that sets the dirty flag; the title is refreshed right away so the "*"
        /// appears.
        /// </summary>
        private void FileChanged()
        {
            _isFileChanged = true;
            RefreshTitle();
        }

        /// <summary>
        /// Builds the title from the editor caption and txtDir, adding "*" when dirty. When the
        /// form is hosted in a NetCommItem whose parent is a NetCommWnd, the title is also passed
        /// to that window's RefreshNetCommItem delegate if one is attached.
        /// </summary>
        private void RefreshTitle()
        {
            try
            {
                string strTite = string.Empty;
                if (_isFileChanged)
                {
                    strTite = string.Format("RS485{0}  {1}*", Common.Resource.Resource.Editor, txtDir.Text);
                }
                else
                {
                    strTite = string.Format("RS485{0}  {1}", Common.Resource.Resource.Editor, txtDir.Text);
                }

                this.Text = strTite;
                if (this.ParentForm == null || !(this.ParentForm is NetCommItem))
                {
                    return;
                }
                NetCommItem netCommItem = this.ParentForm as NetCommItem;
                if (netCommItem.ParentForm == null || !(netCommItem.ParentForm is NetCommWnd))
                {
                    return;
                }

                CommItemEvent commEvent = new CommItemEvent();
                commEvent.Title = strTite;
                ((NetCommWnd)netCommItem.ParentForm).RefreshNetCommItem?.Invoke(this, commEvent);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        #region 刷新数据
        /// <summary>
        /// Zeroing each row count first forces both virtual grids to request every cell again from
        /// the view.
        /// </summary>
        private void RefreshDataGridView()
        {
            dataGridViewMsg.RowCount = 0;
            dataGridViewMsg.RowCount = Dbc485View.ListMsgView.Count;
            dataGridViewSignal.RowCount = 0;
            dataGridViewSignal.RowCount = MsgViewEdit.ListSigView.Count;
        }

        /// <summary>
        /// Copies the current message's frame fields into the controls; InputType must be a valid
        /// item index of comboBoxStringInput, because setting SelectedIndex outside the item range
        /// throws.
        /// </summary>
        private void RefreshData()
        {
            txtReqData.Text = MsgViewEdit.strBinData;
            txtResHead.Text = MsgViewEdit.strResHead;
            txtResTail.Text = MsgViewEdit.strResTail;
            txtResLen.Text = MsgViewEdit.strResLen;

            comboBoxStringInput.SelectedIndex = MsgViewEdit.InputType;
        }

        /// <summary>
        /// The reverse of RefreshData; it must run while MsgViewEdit still refers to the message
        /// those text boxes were showing.
        /// </summary>
        private void GetData()
        {
            MsgViewEdit.strBinData = txtReqData.Text;
            MsgViewEdit.strResHead = txtResHead.Text;
            MsgViewEdit.strResTail = txtResTail.Text;
            MsgViewEdit.strResLen = txtResLen.Text;
            MsgViewEdit.InputType = (byte)comboBoxStringInput.SelectedIndex;
        }
        #endregion

        /// <summary>
        /// Hex and ASCII messages show the data-format column, the alternate frame labels, the
        /// string input filter and the string input combo. txtResLen is narrowed by 326 px to leave
        /// room for that combo: a 483 px tail box gives 157 px. Other types get hex input and a
        /// full-width txtResLen.
        /// </summary>
        private void SetColDataFormatVisible(byte nDataType)
        {
            if (nDataType == (byte)Common.DBC.SignalDataType.Hex ||
                nDataType == (byte)Common.DBC.SignalDataType.ASCII)
            {
                colDataFormat.Visible = true;
                labReqData.Text = Common.Resource.Resource.ReqFrameData;
                labResHead.Text = Common.Resource.Resource.ResHeader;
                labResTail.Text = Common.Resource.Resource.ResEnd;
                SetLimitTextBoxNewLine(txtReqData, true);
                SetLimitTextBoxNewLine(txtResHead, true);
                SetLimitTextBoxNewLine(txtResTail, true);
                lblStringInputType.Visible = true;
                comboBoxStringInput.Visible = true;
                txtResLen.Size = new Size(txtResTail.Size.Width - 326, txtResLen.Size.Height);
            }
            else
            {
                colDataFormat.Visible = false;
                labReqData.Text = Common.Resource.Resource.RequestFrameData;
                labResHead.Text = Common.Resource.Resource.ResponseHeader;
                labResTail.Text = Common.Resource.Resource.ResponseEndOfFrame;
                SetLimitTextBoxNewLine(txtReqData, false);
                SetLimitTextBoxNewLine(txtResHead, false);
                SetLimitTextBoxNewLine(txtResTail, false);
                lblStringInputType.Visible = false;
                comboBoxStringInput.Visible = false;
                txtResLen.Size = new Size(txtResTail.Size.Width, txtResLen.Size.Height);
            }
        }

        /// <summary>
        /// Switches a frame text box between the two input filters: true selects the
        /// character-range pattern used for Hex and ASCII messages, and false accepts hex digits
        /// and whitespace only.
        /// </summary>
        private void SetLimitTextBoxNewLine(CommonCtrl.LimitTextBox limitTextBox, bool bSetNewLine = true)
        {
            try
            {
                if (bSetNewLine)
                {
                    // 字符串类型时，输入限定范围为[空格]-[~]可打印字符
                    limitTextBox.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
                    limitTextBox.RegexValue = @"^[\x00 -\x7F]+$";
                }
                else
                {
                    limitTextBox.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
                    limitTextBox.RegexValue = @"^[0-9A-Fa-f\s]+$";
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Finds the signal with the highest numeric start and, if its end reaches past the current
        /// response length, raises txtResLen to cover it. A non-numeric start makes int.Parse
        /// throw, which is caught and logged.
        /// </summary>
        public void AutoResLen()
        {
            try
            {
                if (MsgViewEdit == null)
                {
                    return;
                }
                if (MsgViewEdit.ListSigView == null || MsgViewEdit.ListSigView.Count <= 0)
                {
                    return;
                }

                int nMax = MsgViewEdit.ListSigView.Select(p => int.Parse(p.Start)).ToList().Max();
                // The signal is looked up by comparing Start text with the number's string, so a
                // start written as "08" is not matched to 8 and the method returns.
                Common.SignalView sigViewInfo = MsgViewEdit.ListSigView.Find(p => p.Start.Equals(nMax.ToString()));
                if (sigViewInfo == null)
                {
                    return;
                }

                uint nCalcLen = 0;
                // txtResLen changes only upward; JudgeResLen returns false when the current length
                // already covers the signal.
                if (JudgeResLen(sigViewInfo.Start, sigViewInfo.Len, ref nCalcLen))
                {
                    txtResLen.Text = nCalcLen.ToString();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Computes the frame length needed to hold the signal, as head bytes plus tail bytes plus
        /// the index of the signal's last byte plus one. Returns true only when that exceeds the
        /// current response length, and false on any exception.
        /// </summary>
        public bool JudgeResLen(string strStart, string strLen, ref uint nCalcLen)
        {
            try
            {
                List<byte> lstData = Common.DBCMessage.GetListData(txtResHead.Text, 0, 0);
                List<byte> lstTail = Common.DBCMessage.GetListData(txtResTail.Text, 0, 0);
                // 起始
                uint nStart = 0;
                uint.TryParse(strStart, out nStart);
                // 长度
                uint nLen = 0;
                uint.TryParse(strLen, out nLen);
                // 回应帧长
                uint nResLen = 0;
                uint.TryParse(txtResLen.Text, out nResLen);

                // Example: a 2-byte head, a 1-byte tail, start 8 and length 16 give (8+16-1)/8 =
                // 2, plus 1 is 3, so the total is 6; with txtResLen "5" the result is true.
                nCalcLen = (uint)(lstData.Count + lstTail.Count + (nStart + nLen - 1) / 8 + 1);

                if (nCalcLen > nResLen)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }
    }
}
