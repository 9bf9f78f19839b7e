/*
 * Edits a DBC definition in three virtual-mode grids (messages, the signals of the selected
 * message, and ECU nodes), plus an eight-column bit grid that shows where the selected message's
 * signals sit. The grids hold no data themselves: CellValueNeeded reads from DbcEdit and msgEdit,
 * CellValuePushed writes back, and a grid is refreshed by setting RowCount to zero and then to the
 * list count. Clicking a message sets msgEdit and rebuilds the bit maps dicSigConf and
 * dicSigColor, which the layout grid's CellPainting uses to colour cells and draw arrows. Context
 * menus insert, delete, copy, paste and clear rows, and the layout menu turns a selected bit range
 * into a new signal. Checks run when focus leaves a grid and again in btnOk_Click, and IsChanged
 * records edits made after construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Common;
using Common.Resource;
using CommonCtrl;
using System.Drawing.Drawing2D;

namespace Steps
{
    public partial class MsgSigEdit : Form
    {
        /// <summary>
        /// When false, RefreshEnable makes all four grids read-only, MenuStripIsCancel suppresses
        /// every context menu, and most menu handlers return at once. The multiplexor dialog also
        /// receives this value. Set it before the form loads, because RefreshEnable runs only from
        /// the Load handler.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        /// <summary>
        /// Set by the CellValueChanged handlers once loading has finished and by every menu action
        /// that alters messages, signals or nodes. It is never cleared here, so a caller can read
        /// it after the form closes to decide whether the edited copy needs saving.
        /// </summary>
        private bool _isChanged = false;
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        private SysConfigParam _sysConfParam = new SysConfigParam();
        public SysConfigParam SysConfParam
        {
            get { return _sysConfParam; }
            set { _sysConfParam = value; }
        }

        /// <summary>
        /// Holds the clone made in the constructor. Every grid reads from and writes to this
        /// object, not to the DBC passed in.
        /// </summary>
        private DBC _dbcEdit;
        public DBC DbcEdit
        {
            get { return _dbcEdit; }
            set { _dbcEdit = value; }
        }

        /// <summary>
        /// Message whose signals the signal grid currently shows. The signal grid's CellValueNeeded
        /// and CellValuePushed index into msgEdit.vSignals, so this field must be updated before
        /// the signal grid's RowCount is reset, or the grid shows the wrong message's rows. It is
        /// replaced with an empty DBCMessage when no message exists.
        /// </summary>
        private DBCMessage msgEdit = new DBCMessage();
        /// <summary>
        /// Signal currently picked in the signal grid. The bit grid highlights it, the combo-box
        /// handler edits its length or multiplexor values, and the multiplexor dialog works on it.
        /// </summary>
        private DBCSignal sigEdit = new DBCSignal();

        /// <summary>
        /// True only while the constructor runs. It keeps the CellValueChanged handlers from
        /// marking the form changed while the grids are first filled, and lets the signal
        /// CellEndEdit handler skip layout refreshes.
        /// </summary>
        bool _isLoading = false;
        /// <summary>
        /// Copy buffer for messages. It holds at most one entry, because the copy handler clears it
        /// first. The key records whether the copied rows were contiguous; the paste code reads
        /// whichever entry is first and ignores the key.
        /// </summary>
        Dictionary<bool, List<DBCMessage>> dicCopyMsg = new Dictionary<bool, List<DBCMessage>>();
        /// <summary>
        /// Signal copy buffer with the same single-entry, contiguity-keyed shape as dicCopyMsg.
        /// </summary>
        Dictionary<bool, List<DBCSignal>> dicCopySig = new Dictionary<bool, List<DBCSignal>>();

        /// <summary>
        /// Maps a bit number (row * 8 + column in the layout grid) to every signal of msgEdit that
        /// covers that bit. More than one signal in a list means the signals overlap, and
        /// CellPainting shows that cell in yellow.
        /// </summary>
        public Dictionary<int, List<DBCSignal>> dicSigConf = new Dictionary<int, List<DBCSignal>>();
        /// <summary>
        /// Colour for each occupied bit, taken from the first signal that claimed the bit in
        /// RefreshSignalLayout(DBCMessage). CellPainting uses it only when the bit has a single
        /// owner.
        /// </summary>
        public Dictionary<int, Color> dicSigColor = new Dictionary<int, Color>();

        /// <summary>
        /// Set whenever an ECU cell value changes. dataGridViewEcu_Validating reads it so that
        /// transmitter lists, receiver menus and signal references are rebuilt once, when focus
        /// leaves the ECU grid, instead of on every keystroke.
        /// </summary>
        bool bRefreshEcu = false;

        /// <summary>
        /// Builds a new ten-colour list on each access. Entries 0 to 7 colour signals in the layout
        /// (RefreshSignalLayout uses nCount % 8), entry 8 draws Intel arrows and entry 9 draws
        /// Motorola arrows.
        /// </summary>
        List<Color> listColor
        {
            get
            {
                return new List<Color>()
                {
                    Color.FromArgb(140, 199, 181),
                    Color.FromArgb(214, 213, 183),
                    Color.FromArgb(160, 238, 225),
                    Color.FromArgb(209, 186, 116),
                    Color.FromArgb(190, 231, 233),
                    Color.FromArgb(230, 206, 172),
                    Color.FromArgb(190, 237, 199),
                    Color.FromArgb(236, 173, 158),
                    Color.FromArgb(25, 202, 173),
                    Color.FromArgb(244, 96, 108)
                };
            }
        }

        /// <summary>
        /// Row of dataGridViewMsg selected when the form is first shown. MsgSigEdit_Shown uses it
        /// as an index into DbcEdit.messages without a range check, so the caller must keep it
        /// below the message count.
        /// </summary>
        private int _msgIndex = 0;
        public int MsgIndex
        {
            get { return _msgIndex; }
            set { _msgIndex = value; }
        }

        /// <summary>
        /// Signal row selected in MsgSigEdit_Shown after the message at MsgIndex is loaded. The
        /// caller must keep it below that message's signal count.
        /// </summary>
        private int _sigIndex = 0;
        public int SigIndex
        {
            get { return _sigIndex; }
            set { _sigIndex = value; }
        }

        /// <summary>
        /// Editing controls that currently carry this form's handlers. They are kept so
        /// dataGridViewMsg_CellEndEdit can detach the handlers again, because the grid reuses the
        /// same editing control for later cells.
        /// </summary>
        LimitTextBox txtBoxCellID;
        ComboBox comboBoxCellType;

        /// <summary>
        /// Column-visibility lists handed to DataGridViewHeadMenu. They are loaded from the BTSAuto
        /// JSON store when the form loads and written back under the same keys when it closes.
        /// </summary>
        private List<string> listMsgEditMenuDisp { get; set; } = new List<string>();
        private List<string> listSigEditMenuDisp { get; set; } = new List<string>();

        DataGridViewHeadMenu dataGridViewMsgHeadMenu;
        DataGridViewHeadMenu dataGridViewSigHeadMenu;

        /// <summary>
        /// Chooses between a 64-row bit grid with 511/512/64 limits for start bit, length and DLC,
        /// and an 8-row grid with 63/64/8 limits.
        /// </summary>
        private bool IsCanFD;

        /// <summary>
        /// Sets _isLoading before InitializeComponent so that cell-change events fired while the
        /// grids are first sized and filled do not set IsChanged. Init depends on IsCanFD and
        /// DbcEdit, so both are assigned first. All edits go to the object returned by dbc.Clone().
        /// </summary>
        public MsgSigEdit(DBC dbc, bool bCanFD)
        {
            _isLoading = true;
            InitializeComponent();
            DbcEdit = dbc.Clone();
            IsCanFD = bCanFD;
            RefreshLanguage();
            Init();
            _isLoading = false;
        }

        /// <summary>
        /// Builds the column-header menus, applies the read-only state, and sets the absolute input
        /// limits for the start, length and DLC columns. These values replace whatever
        /// InitDataGridViewLayout set during construction. Exceptions are logged and not shown to
        /// the user.
        /// </summary>
        private void MsgSigEdit_Load(object sender, EventArgs e)
        {
            try
            {
                InitDataGridViewMenu();
                RefreshEnable();
                // CAN FD frames carry up to 64 bytes (512 bits), so start bits run 0 to 511 and
                // need three digits. Classic CAN allows 8 bytes (64 bits), so start bits run 0 to
                // 63 with two digits and the DLC needs one digit.
                if (IsCanFD)
                {
                    colStart.Max = 511;
                    colStart.MaxInputLength = 3;
                    colLen.Max = 512;
                    colLen.MaxInputLength = 3;
                    colDlc.Max = 64;
                    colDlc.MaxInputLength = 2;
                }
                else
                {
                    colStart.Max = 63;
                    colStart.MaxInputLength = 2;
                    colLen.Max = 64;
                    colLen.MaxInputLength = 2;
                    colDlc.Max = 8;
                    colDlc.MaxInputLength = 1;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Once the form is visible, restores the requested message and signal selection, loads
        /// that message's signals and redraws its bit layout.
        /// </summary>
        private void MsgSigEdit_Shown(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewMsg.RowCount > 0 && MsgIndex >= 0)
                {
                    dataGridViewMsg.CurrentCell = dataGridViewMsg.Rows[MsgIndex].Cells[0];
                    msgEdit = DbcEdit.messages[MsgIndex];
                    // Resetting RowCount to zero before the real count makes the virtual grid drop
                    // its cached rows and ask CellValueNeeded for every cell again, even when the
                    // count has not changed.
                    dataGridViewSignal.RowCount = 0;
                    dataGridViewSignal.RowCount = msgEdit.vSignals.Count;
                    if (dataGridViewSignal.RowCount > 0 && SigIndex >= 0)
                    {
                        dataGridViewSignal.CurrentCell = dataGridViewSignal.Rows[SigIndex].Cells[0];
                    }
                    RefreshSignalLayout(msgEdit);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the designer header and menu texts with strings from the shared resource class.
        /// The ID column keeps a fixed label, and the frame-type and frame-format combo items are
        /// filled separately in InitComboBoxColumn.
        /// </summary>
        private void RefreshLanguage()
        {
            colMsgIndex.HeaderText = Common.Resource.Resource.index;
            colMsgName.HeaderText = Common.Resource.Resource.MessageName;
            colMsgID.HeaderText = "ID(Hex)";
            colFrameType.HeaderText = Common.Resource.Resource.FrameType;
            colFormat.HeaderText = Common.Resource.Resource.FrameFormat;
            colTransmitter.HeaderText = Common.Resource.Resource.Transmitter;
            colMsgComment.HeaderText = Common.Resource.Resource.comment;

            colIndex.HeaderText = Common.Resource.Resource.index;
            colName.HeaderText = Common.Resource.Resource.SignalName;
            colOrder.HeaderText = Common.Resource.Resource.Order;
            colUnit.HeaderText = Common.Resource.Resource.unit;
            colFactor.HeaderText = Common.Resource.Resource.ChangeRatio;
            colOffset.HeaderText = Common.Resource.Resource.ChangeOffset;
            colStart.HeaderText = Common.Resource.Resource.StartBit;
            colLen.HeaderText = Common.Resource.Resource.BitWidth;
            colSigned.HeaderText = Common.Resource.Resource.Signed;
            colSigMin.HeaderText = Common.Resource.Resource.minValue;
            colSigMax.HeaderText = Common.Resource.Resource.maxValue;
            colSigComment.HeaderText = Common.Resource.Resource.comment;
            colReceiver.HeaderText = Common.Resource.Resource.Receiver;

            colEcuIndex.HeaderText = Common.Resource.Resource.index;
            colMultiplexorValue.HeaderText = Common.Resource.Resource.MultiplexorValue;
            colCtrolType.HeaderText = Common.Resource.Resource.CtrolSignalType;
            colDataFormat.HeaderText = Common.Resource.Resource.DataFormat;

            MsgMenuItemDelete.Text = Common.Resource.Resource.delete;
            MsgMenuItemClear.Text = Common.Resource.Resource.Clear;
            MsgMenuItemCopy.Text = Common.Resource.Resource.copy;
            MsgMenuItemPaste.Text = Common.Resource.Resource.paste;
            MsgMenuItemInsertUp.Text = Common.Resource.Resource.InsertUp;
            MsgMenuItemInsertDown.Text = Common.Resource.Resource.InsertDown;
            MsgMenuItemNextLine.Text = Common.Resource.Resource.PasteNextLine;

            MenuItemDelete.Text = Common.Resource.Resource.delete;
            MenuItemClear.Text = Common.Resource.Resource.Clear;
            MenuItemInsertUp.Text = Common.Resource.Resource.InsertUp;
            MenuItemInsertDown.Text = Common.Resource.Resource.InsertDown;
            MenuItemCopy.Text = Common.Resource.Resource.copy;
            MenuItemPaste.Text = Common.Resource.Resource.paste;
            MenuItemNextLine.Text = Common.Resource.Resource.PasteNextLine;
            MenuItemSetReceiver.Text = Common.Resource.Resource.SetReceiver;
            MenuItemDelReceiver.Text = Common.Resource.Resource.DeleteReceiver;

            EcuMenuItemInsertUp.Text = Common.Resource.Resource.InsertUp;
            EcuMenuItemInsertDown.Text = Common.Resource.Resource.InsertDown;
            EcuMenuItemDelete.Text = Common.Resource.Resource.delete;
            EcuMenuItemClear.Text = Common.Resource.Resource.Clear;
            LayoutMenuItemAdd.Text = Common.Resource.Resource.add;

            labSigLayout.Text = Common.Resource.Resource.SignalLayout;
        }

        /// <summary>
        /// Order matters: the layout grid is built first because InitDataGridView ends by calling
        /// RefreshSignalLayout, which selects cells in it, and the combo-box columns must have
        /// their items before the grids request values.
        /// </summary>
        private void Init()
        {
            InitDataGridViewLayout();
            InitComboBoxColumn();
            InitcolTransmitter();
            InitDataGridView();
            InitMenuItemReceiver();
        }

        /// <summary>
        /// Fills the fixed choices of every combo-box column. The texts must match exactly the
        /// strings produced by the CellValueNeeded handlers, or the combo cell cannot show the
        /// value.
        /// </summary>
        private void InitComboBoxColumn()
        {
            colFrameType.Items.Clear();
            colFrameType.Items.Add(Common.Resource.Resource.StandardFrame);
            colFrameType.Items.Add(Common.Resource.Resource.ExtendFrame);

            colFormat.Items.Clear();
            colFormat.Items.Add(Common.Resource.Resource.DataFrame);
            colFormat.Items.Add(Common.Resource.Resource.RemoteFrame);

            colSigned.Items.Clear();
            colSigned.Items.Add(@"Signed");
            colSigned.Items.Add(@"Unsigned");

            // These literals are compared in the signal CellValuePushed handler, where "Intel"
            // maps to Order 1 and anything else to Order 0.
            colOrder.Items.Clear();
            colOrder.Items.Add(@"Motorola");
            colOrder.Items.Add(@"Intel");

            colDataFormat.Items.Clear();
            foreach (var formatType in BitRegister.Rs485FormatType)
            {
                colDataFormat.Items.Add(BitRegister.FormatToStr(formatType));
            }

            // Items are added in DBC.DefaultCtrlSignalType order.
            // comboBoxCell_SelectedIndexChanged compares SelectedIndex with the integer value of
            // CtrlSignalType.Multiplexor, so that comparison holds only while the list index and
            // the enum value line up.
            colCtrolType.Items.Clear();
            foreach (DBC.CtrlSignalType ctrolType in DBC.DefaultCtrlSignalType)
            {
                colCtrolType.Items.Add(DBC.CtrlSignalTypeStr(ctrolType));
            }
        }

        /// <summary>
        /// Lists every node name as a transmitter choice and then appends DBC.DefVector. That value
        /// is what RefreshDataGridViewTransmitterReceiver writes into a message whose transmitter
        /// node no longer exists, so it must stay in the list.
        /// </summary>
        private void InitcolTransmitter()
        {
            colTransmitter.Items.Clear();
            foreach (var node in DbcEdit.Nodes)
            {
                colTransmitter.Items.Add(node.Name);
            }
            colTransmitter.Items.Add(DBC.DefVector);
        }

        /// <summary>
        /// Builds the non-virtual bit grid: 8 rows for classic CAN or 64 for CAN FD, each with 8
        /// cells numbered consecutively. For example, row 2, column 3 shows "19", which matches
        /// CellToBit(2, 3) = 2 * 8 + 3.
        /// </summary>
        private void InitDataGridViewLayout()
        {
            int nIndex = 0;
            dataGridViewSigLayout.RowCount = 0;

            int nDlc = IsCanFD ? 64 : 8;
            for (int i = 0; i < nDlc; i++)
            {
                dataGridViewSigLayout.Rows.Add();
                DataGridViewRow row = dataGridViewSigLayout.Rows[dataGridViewSigLayout.RowCount - 1];
                // Row headers are 1-based byte numbers, so the row holding bits 0 to 7 is labelled
                // "1".
                row.HeaderCell.Value = (i + 1).ToString();
                for (int j = 0; j < dataGridViewSigLayout.ColumnCount; j++)
                {
                    // Cell text is the absolute bit number, counting across the columns and then
                    // down the rows.
                    row.Cells[j].Value = nIndex.ToString();
                    nIndex++;
                }
            }

            // Sixty-four rows no longer fit, so the layout panel is widened by 20 pixels and gains
            // a vertical scroll bar, and the ECU panel is moved right and narrowed by the same 20
            // pixels to keep the two panels side by side.
            if (IsCanFD)
            {
                panelLayout.Width += 20;
                dataGridViewSigLayout.RowHeadersWidth += 5;

                labSigLayout.Location = new Point(labSigLayout.Location.X + 10, labSigLayout.Location.Y);

                panelEcu.Location = new Point(panelEcu.Location.X + 20, panelEcu.Location.Y);
                panelEcu.Width -= 20;

                dataGridViewSigLayout.ScrollBars = ScrollBars.Vertical;

                // 448 is 512 minus 64. It raises the designer limits of 63 and 64 to 511 and 512,
                // and the extra input digit allows three-digit values.
                colStart.Max += 448;
                colStart.MaxInputLength += 1;
                colLen.Max += 448;
                colLen.MaxInputLength += 1;
            }
        }

        /// <summary>
        /// Sizes the message grid, picks msgEdit (the current row's message, the first message if
        /// no cell is current, or an empty message when there are none), and then fills the layout,
        /// signal and ECU grids from it.
        /// </summary>
        private void InitDataGridView()
        {
            try
            {
                dataGridViewMsg.RowCount = DbcEdit.messages.Count;
                msgEdit = new DBCMessage();
                if (DbcEdit.messages.Count > 0)
                {
                    // If the current row lies beyond the list, msgEdit stays the new empty
                    // DBCMessage, so the signal grid shows no rows.
                    if (dataGridViewMsg.CurrentCell != null)
                    {
                        int nRow = dataGridViewMsg.CurrentCell.RowIndex;
                        if (DbcEdit.messages.Count > nRow)
                        {
                            msgEdit = DbcEdit.messages[nRow];
                        }
                    }
                    else
                    {
                        msgEdit = DbcEdit.messages[0];
                    }
                }
                RefreshSignalLayout(msgEdit);
                RefreshDataGridView();

                // The ECU grid is reset to zero rows and then sized to the node count, so it
                // requeries every cell.
                dataGridViewEcu.RowCount = 0;
                dataGridViewEcu.RowCount = DbcEdit.Nodes.Count;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the "set receiver" submenu with one item per node. Each item's Text is the node
        /// name, which MenuItemSetReceiverChild_Click adds to the selected signals.
        /// </summary>
        private void InitMenuItemReceiver()
        {
            try
            {
                MenuItemSetReceiver.DropDownItems.Clear();
                foreach (var node in DbcEdit.Nodes)
                {
                    ToolStripMenuItem child = new ToolStripMenuItem();
                    child.Name = string.Format("MenuItemEcu_{0}", node);
                    child.Text = node.Name;
                    // The handler is attached to new items on every rebuild. The old items are
                    // discarded by DropDownItems.Clear, so no item carries the handler twice.
                    child.Click += MenuItemSetReceiverChild_Click;
                    MenuItemSetReceiver.DropDownItems.Add(child);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Only switches the grids to read-only and never back, so changing EnableEdit after the
        /// form has loaded does not make the grids editable again.
        /// </summary>
        private void RefreshEnable()
        {
            try
            {
                if (!_enableEdit)
                {
                    dataGridViewMsg.ReadOnly = true;
                    dataGridViewEcu.ReadOnly = true;
                    dataGridViewSignal.ReadOnly = true;
                    dataGridViewSigLayout.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the stored column-visibility lists for the message and signal grids, falling back
        /// to empty lists if the store returns null. The index and name columns are passed as
        /// defaults to each header menu.
        /// </summary>
        private void InitDataGridViewMenu()
        {
            try
            {
                listMsgEditMenuDisp = BTSAuto.ReadJsonObjectStr<List<string>>("DbcMsgEditMenuDisplay", new List<string>());
                if (listMsgEditMenuDisp == null)
                {
                    listMsgEditMenuDisp = new List<string>();
                }
                // Uses the designer column names, so stored lists refer to columns by name rather
                // than by position.
                List<string> listDefault = new List<string> { colMsgIndex.Name, colMsgName.Name };
                dataGridViewMsgHeadMenu = new DataGridViewHeadMenu(dataGridViewMsg, listMsgEditMenuDisp, listDefault, null);

                listSigEditMenuDisp = BTSAuto.ReadJsonObjectStr<List<string>>("DbcSigEditMenuDisplay", new List<string>());
                if (listSigEditMenuDisp == null)
                {
                    listSigEditMenuDisp = new List<string>();
                }
                listDefault = new List<string> { colIndex.Name, colName.Name };
                dataGridViewSigHeadMenu = new DataGridViewHeadMenu(dataGridViewSignal, listSigEditMenuDisp, listDefault, null);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Writes back the list objects passed to the header menus, so any changes those menus made
        /// to them are kept for the next time the form opens.
        /// </summary>
        public void MsgSigEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            BTSAuto.WriteJsonObjectStr("DbcMsgEditMenuDisplay", listMsgEditMenuDisp);
            BTSAuto.WriteJsonObjectStr("DbcSigEditMenuDisplay", listSigEditMenuDisp);
        }

        /// <summary>
        /// Virtual-mode read for the message grid. DbcView.DbcFileEditMsgColType maps each column
        /// index to a field, so this grid's column order must match that array. Requests beyond the
        /// message list or the array are ignored and leave the cell empty.
        /// </summary>
        private void dataGridViewMsg_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if (e.RowIndex >= DbcEdit.messages.Count)
                    return;
                // Guards against the grid requesting a column, such as the trailing fill column,
                // that has no entry in the type array.
                if (e.ColumnIndex >= DbcView.DbcFileEditMsgColType.Length)
                    return;
                var Msg = DbcEdit.messages[e.RowIndex];
                switch (DbcView.DbcFileEditMsgColType[e.ColumnIndex])
                {
                    case DbcView.ColType.ColIndex:
                        e.Value = (e.RowIndex + 1).ToString();
                        break;
                    case DbcView.ColType.Name:
                        e.Value = Msg.Name;
                        break;
                    case DbcView.ColType.MessageId:
                        e.Value = Msg.nMessage_Id.ToString(@"X");
                        break;
                    case DbcView.ColType.FrameType:
                        OnFrameType(Msg, e);
                        break;
                    case DbcView.ColType.FrameFormat:
                        OnFrameFormat(Msg, e);
                        break;
                    case DbcView.ColType.Dlc:
                        e.Value = Msg.bSize.ToString();
                        break;
                    case DbcView.ColType.Transmitter:
                        e.Value = Msg.Transmitter;
                        break;
                    case DbcView.ColType.Comment:
                        e.Value = Msg.MsgComment;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Bit 0 of nFrame selects the frame type: 0 shows the standard-frame text and 1 the
        /// extended-frame text, the same strings placed in the combo box by InitComboBoxColumn.
        /// </summary>
        private void OnFrameType(DBCMessage Msg, DataGridViewCellValueEventArgs e)
        {
            if ((Msg.nFrame & 1) == 0)
            {
                e.Value = Common.Resource.Resource.StandardFrame;
            }
            else
            {
                e.Value = Common.Resource.Resource.ExtendFrame;
            }
        }

        /// <summary>
        /// Bit 1 of nFrame selects the frame format. For example, nFrame = 2 shows a standard
        /// remote frame and nFrame = 3 an extended remote frame.
        /// </summary>
        private void OnFrameFormat(DBCMessage Msg, DataGridViewCellValueEventArgs e)
        {
            if (((Msg.nFrame >> 1) & 1) == 0)
            {
                e.Value = Common.Resource.Resource.DataFrame;
            }
            else
            {
                e.Value = Common.Resource.Resource.RemoteFrame;
            }
        }

        /// <summary>
        /// Virtual-mode write for the message grid: the cell text is stored in the field chosen by
        /// the same column map that CellValueNeeded uses. A null value becomes an empty string.
        /// </summary>
        private void dataGridViewMsg_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if (e.RowIndex >= DbcEdit.messages.Count)
                    return;
                if (e.ColumnIndex >= DbcView.DbcFileEditMsgColType.Length)
                    return;
                byte nDlc = 0;
                string strValue = string.Empty;
                if (e.Value != null)
                {
                    strValue = e.Value.ToString();
                }
                // The DLC is parsed up front for every column, so it is used only in the Dlc case.
                // Text that is not a valid byte leaves nDlc at 0.
                byte.TryParse(strValue, out nDlc);
                var Msg = DbcEdit.messages[e.RowIndex];
                switch (DbcView.DbcFileEditMsgColType[e.ColumnIndex])
                {
                    case DbcView.ColType.Name:
                        Msg.Name = strValue;
                        break;
                    case DbcView.ColType.MessageId:
                        Msg.nMessage_Id = Common.StrChg.HexStrToUInt(strValue);
                        break;
                    // Both frame columns pass the chosen text to SetFrame, which is expected to
                    // recognise which of the four resource strings it received and update the
                    // matching nFrame bit.
                    case DbcView.ColType.FrameType:
                        Msg.SetFrame(strValue);
                        break;
                    case DbcView.ColType.FrameFormat:
                        Msg.SetFrame(strValue);
                        break;
                    case DbcView.ColType.Dlc:
                        Msg.bSize = nDlc;
                        break;
                    case DbcView.ColType.Transmitter:
                        Msg.Transmitter = strValue;
                        break;
                    case DbcView.ColType.Comment:
                        Msg.MsgComment = strValue;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Selecting a message row makes it msgEdit, reloads the signal grid from its signal list,
        /// and redraws the bit layout for it.
        /// </summary>
        private void dataGridViewMsg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if (e.RowIndex >= DbcEdit.messages.Count)
                    return;
                msgEdit = DbcEdit.messages[e.RowIndex];
                dataGridViewSignal.RowCount = 0;
                dataGridViewSignal.RowCount = msgEdit.vSignals.Count;
                RefreshSignalLayout(msgEdit);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Attaches extra handlers to the editing control only for the ID text cell and the
        /// frame-type combo cell. The ID handler switches to an extended frame when a typed ID
        /// exceeds 0x7FF, and the frame-type handler clamps the ID when a standard frame is chosen.
        /// </summary>
        private void dataGridViewMsg_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                var Cell = dataGridViewMsg.CurrentCell;
                var Row = dataGridViewMsg.Rows[Cell.RowIndex];
                if (dataGridViewMsg.CurrentCell is DataGridViewTextBoxCell)
                {
                    if (Cell.ColumnIndex == colMsgID.Index)
                    {
                        txtBoxCellID = (LimitTextBox)e.Control;
                        txtBoxCellID.TextChanged += txtBoxCellID_TextChanged;
                    }
                }
                else if (dataGridViewMsg.CurrentCell is DataGridViewComboBoxCell)
                {
                    if (Cell.ColumnIndex == colFrameType.Index)
                    {
                        comboBoxCellType = (ComboBox)e.Control;
                        comboBoxCellType.SelectionChangeCommitted += comboBoxCellType_SelectionChangeCommitted;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Detaches the handlers attached in EditingControlShowing. The grid reuses its editing
        /// controls, so leaving them attached would stack a handler on every later edit and apply
        /// the ID rules to other columns.
        /// </summary>
        private void dataGridViewMsg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (txtBoxCellID != null)
                {
                    txtBoxCellID.TextChanged -= txtBoxCellID_TextChanged;
                    txtBoxCellID = null;
                }
                if (comboBoxCellType != null)
                {
                    comboBoxCellType.SelectionChangeCommitted -= comboBoxCellType_SelectionChangeCommitted;
                    comboBoxCellType = null;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Header cells (row or column -1) are ignored. Any other change after construction marks
        /// the form as changed.
        /// </summary>
        void dataGridViewMsg_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (!_isLoading)
            {
                _isChanged = true;
            }
        }

        /// <summary>
        /// Runs the full message check when focus leaves the message grid. Setting e.Cancel keeps
        /// focus in the grid until the reported name, ID or DLC problem is fixed.
        /// </summary>
        private void dataGridViewMsg_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string strErr = CheckAllMsg(DbcEdit);
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// A right-click on a header opens the column-visibility menu built in
        /// InitDataGridViewMenu.
        /// </summary>
        private void dataGridViewMsg_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridView_ColumnHeaderMouseClick(sender, e, dataGridViewMsgHeadMenu);
        }


        /// <summary>
        /// Handling DataError with an empty body stops the grid from showing its default error
        /// dialog when a cell value cannot be displayed or converted, for example combo text that
        /// is not in the item list.
        /// </summary>
        private void dataGridViewMsg_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Virtual-mode read for the signal grid, taken from msgEdit.vSignals. Columns map through
        /// DbcView.DbcFileEditSigColType, so the designer column order must follow that array.
        /// </summary>
        private void dataGridViewSignal_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if (e.RowIndex >= msgEdit.vSignals.Count)
                    return;
                if (e.ColumnIndex >= DbcView.DbcFileEditSigColType.Length)
                    return;
                var Msg = msgEdit.vSignals[e.RowIndex];
                switch (DbcView.DbcFileEditSigColType[e.ColumnIndex])
                {
                    case DbcView.ColType.ColIndex:
                        e.Value = (e.RowIndex + 1).ToString();
                        break;
                    case DbcView.ColType.SignalName:
                        e.Value = Msg.strName;
                        break;
                    case DbcView.ColType.StartBit:
                        e.Value = Msg.iStartBit.ToString();
                        break;
                    case DbcView.ColType.BitWidth:
                        e.Value = Msg.iLength.ToString();
                        break;
                    case DbcView.ColType.Order:
                        // Order 1 is shown as Intel and any other value as Motorola, matching the
                        // two items in colOrder.
                        e.Value = Msg.Order == 1 ? @"Intel" : @"Motorola";
                        break;
                    case DbcView.ColType.ChangeRatio:
                        e.Value = Msg.dFactor.ToString();
                        break;
                    case DbcView.ColType.ChangeOffset:
                        e.Value = Msg.dOffset.ToString();
                        break;
                    case DbcView.ColType.Unit:
                        e.Value = Msg.Unit;
                        break;
                    case DbcView.ColType.Signed:
                        e.Value = Msg.IsSigned ? "Signed" : "Unsigned";
                        break;
                    case DbcView.ColType.MinValue:
                        e.Value = Msg.dMininum.ToString();
                        break;
                    case DbcView.ColType.MaxValue:
                        e.Value = Msg.dMaxinum.ToString();
                        break;
                    case DbcView.ColType.Receiver:
                        // Receivers are shown as one comma-separated string. CellValuePushed
                        // splits this same format back into a list.
                        e.Value = string.Join(",", Msg.Receiver);
                        break;
                    case DbcView.ColType.Comment:
                        e.Value = Msg.strComment;
                        break;
                    case DbcView.ColType.CtrolSignalType:
                        e.Value = DBC.CtrlSignalTypeStr(Msg.CtrlType);
                        break;
                    case DbcView.ColType.MultiplexorValue:
                        e.Value = Msg.GetMultiplexorValue(true);
                        break;
                    case DbcView.ColType.DataFormat:
                        e.Value = Msg.GetDataFormat();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Virtual-mode write for the signal grid. Every value is parsed as both uint and double up
        /// front. Text that fails a parse yields 0, so an invalid start bit, for example, is stored
        /// as 0 rather than rejected here.
        /// </summary>
        private void dataGridViewSignal_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            int nRow = 0;
            if (dataGridViewMsg != null)
            {
                if (dataGridViewMsg.CurrentCell != null)
                {
                    nRow = dataGridViewMsg.CurrentCell.RowIndex;
                }
            }
            // Uses the message grid's current row only as a bound check; the signal itself is
            // taken from msgEdit.
            if (nRow >= DbcEdit.messages.Count)
                return;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (e.RowIndex >= msgEdit.vSignals.Count)
                return;
            if (e.ColumnIndex >= DbcView.DbcFileEditSigColType.Length)
                return;
            string strValue = string.Empty;
            if (e.Value != null)
            {
                strValue = e.Value.ToString();
            }
            uint nValue = 0;
            // With "1.5" as input the uint parse fails and leaves 0, while the double parse gives
            // 1.5. Each case reads only the value suited to its field.
            uint.TryParse(strValue, out nValue);
            double dValue = 0;
            double.TryParse(strValue, out dValue);
            var Msg = msgEdit.vSignals[e.RowIndex];
            switch (DbcView.DbcFileEditSigColType[e.ColumnIndex])
            {
                case DbcView.ColType.SignalName:
                    Msg.strName = strValue;
                    break;
                case DbcView.ColType.StartBit:
                    Msg.iStartBit = nValue;
                    break;
                case DbcView.ColType.BitWidth:
                    Msg.iLength = nValue;
                    break;
                case DbcView.ColType.Order:
                    // "Intel" stores Order 1; any other text, including "Motorola", stores 0.
                    Msg.Order = (byte)(strValue.Equals(@"Intel") ? 1 : 0);
                    break;
                case DbcView.ColType.ChangeRatio:
                    Msg.dFactor = dValue;
                    break;
                case DbcView.ColType.ChangeOffset:
                    Msg.dOffset = dValue;
                    break;
                case DbcView.ColType.Unit:
                    Msg.Unit = strValue;
                    break;
                case DbcView.ColType.Signed:
                    Msg.IsSigned = strValue.Equals(@"Signed") ? true : false;
                    break;
                case DbcView.ColType.MinValue:
                    Msg.dMininum = dValue;
                    break;
                case DbcView.ColType.MaxValue:
                    Msg.dMaxinum = dValue;
                    break;
                case DbcView.ColType.Receiver:
                    // Empty parts are dropped, so "ECU1,,ECU2" becomes two receivers and an empty
                    // cell becomes an empty list.
                    Msg.Receiver = strValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    break;
                case DbcView.ColType.Comment:
                    Msg.strComment = strValue;
                    break;
                case DbcView.ColType.CtrolSignalType:
                    Msg.CtrlType = DBC.StrToCtrlSignalType(strValue);
                    break;
                case DbcView.ColType.DataFormat:
                    Msg.SetDataFormat(strValue);
                    break;
            }
        }

        /// <summary>
        /// For the control-type and data-format combo cells, subscribes to SelectedIndexChanged so
        /// a new choice takes effect on dependent columns before the cell is committed.
        /// </summary>
        private void dataGridViewSignal_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int nRowIndex = -1;
                int nColumnIndex = -1;
                if (dataGridViewSignal.CurrentCell != null)
                {
                    nRowIndex = dataGridViewSignal.CurrentCell.RowIndex;
                    nColumnIndex = dataGridViewSignal.CurrentCell.ColumnIndex;
                }
                if (nRowIndex < 0 || nColumnIndex < 0)
                    return;
                var Cell = dataGridViewSignal.CurrentCell;
                if (Cell is DataGridViewComboBoxCell)
                {
                    if (Cell.ColumnIndex == colCtrolType.Index || Cell.ColumnIndex == colDataFormat.Index)
                    {
                        // 这里是关键，你的所有comboBox列的选项改变事件 
                        ComboBox cellCmb = e.Control as ComboBox;
                        if (cellCmb == null)
                        {
                            return;
                        }
                        // Removing before adding keeps exactly one subscription on the reused
                        // combo box, however many times editing starts.
                        cellCmb.SelectedIndexChanged -= comboBoxCell_SelectedIndexChanged;
                        cellCmb.SelectedIndexChanged += comboBoxCell_SelectedIndexChanged;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Applies side effects of a combo choice on the signal grid's current row. A control type
        /// other than Multiplexor clears the signal's multiplexor values, and a float or double
        /// data format forces the bit width to 32 or 64.
        /// </summary>
        void comboBoxCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int nRowIndex = -1;
                int nColumnIndex = -1;
                if (dataGridViewSignal.CurrentCell != null)
                {
                    nRowIndex = dataGridViewSignal.CurrentCell.RowIndex;
                    nColumnIndex = dataGridViewSignal.CurrentCell.ColumnIndex;
                }
                if (nRowIndex < 0 || nColumnIndex < 0)
                    return;
                ComboBox cmb = sender as ComboBox;
                if (cmb == null)
                {
                    return;
                }
                // Loads sigEdit from the current row here, because the combo can change before
                // CellClick has updated sigEdit.
                if (msgEdit != null)
                {
                    if (msgEdit.vSignals.Count > nRowIndex)
                    {
                        sigEdit = msgEdit.vSignals[nRowIndex];
                    }
                }
                if (nColumnIndex == colCtrolType.Index)
                {
                    // Clearing the multiplexor dictionary keeps CheckSignal from rejecting a
                    // signal that is no longer a Multiplexor, and it blanks the read-only value
                    // cell.
                    if (cmb.SelectedIndex != (int)DBC.CtrlSignalType.Multiplexor)
                    {
                        sigEdit.DicMultiplexorValue = new Dictionary<string, string>();
                        dataGridViewSignal.Rows[nRowIndex].Cells[colMultiplexorValue.Index].Value = string.Empty;
                        dataGridViewSignal.Invalidate(dataGridViewSignal.GetCellDisplayRectangle(colMultiplexorValue.Index, nRowIndex, false));
                    }
                }
                else if (nColumnIndex == colDataFormat.Index)
                {
                    // This FormatToStr overload takes the combo text and returns a FormatType. For
                    // example, choosing the double type on a 16-bit signal sets iLength to 64 and
                    // repaints the length cell.
                    var bitFormatType = BitRegister.FormatToStr(cmb.Text);
                    if (bitFormatType == BitRegister.FormatType.float_type || bitFormatType == BitRegister.FormatType.double_type)
                    {
                        uint len = sigEdit.iLength;
                        if (bitFormatType == BitRegister.FormatType.float_type)
                        {
                            len = 32;
                        }
                        else if (bitFormatType == BitRegister.FormatType.double_type)
                        {
                            len = 64;
                        }
                        sigEdit.iLength = len;
                        dataGridViewSignal.Rows[nRowIndex].Cells[colLen.Index].Value = len.ToString();
                        dataGridViewSignal.Invalidate(dataGridViewSignal.GetCellDisplayRectangle(colLen.Index, nRowIndex, false));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Checks only the signals of msgEdit when focus leaves the signal grid, and keeps focus
        /// there until the reported problem is fixed.
        /// </summary>
        private void dataGridViewSignal_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string strErr = CheckSignal(msgEdit);
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// A double-click on the multiplexor-value column opens the editor dialog. It requires that
        /// the message has a control signal and that the selected signal is a Multiplexor. The
        /// dialog's dictionary replaces the signal's values only when the user confirms with OK.
        /// </summary>
        private void dataGridViewSignal_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                if (e.ColumnIndex == colMultiplexorValue.Index && msgEdit != null)
                {
                    if (!msgEdit.HaveCtrlSig())
                    {
                        MessageBox.Show(Common.Resource.Resource.ToEditCtrolSignal, Common.Resource.Resource.warning, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        return;
                    }
                    // If sigEdit is null the type check is skipped and the dialog opens anyway.
                    if (sigEdit != null)
                    {
                        if (sigEdit.CtrlType != DBC.CtrlSignalType.Multiplexor)
                        {
                            MessageBox.Show(Common.Resource.Resource.MultiplexorValueEnable, Common.Resource.Resource.warning, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    MultiplexorValueEdit frmMultiplexorValue = new MultiplexorValueEdit(msgEdit, sigEdit);
                    frmMultiplexorValue.EnableEdit = _enableEdit;
                    if (frmMultiplexorValue.ShowDialog() == DialogResult.OK)
                    {
                        if (frmMultiplexorValue.IsChanged)
                        {
                            IsChanged = true;
                        }
                        // The dictionary is taken even if the dialog reports no change, and
                        // IsChanged is raised only when the dialog says something changed.
                        sigEdit.DicMultiplexorValue = frmMultiplexorValue.DicMultiplexorValue;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// After editing name, start bit, length or byte order, redraws the bit layout, but only
        /// once the row has a name and a non-zero length, so half-entered signals do not leave
        /// their bits marked.
        /// </summary>
        private void dataGridViewSignal_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_isLoading)
                    return;
                List<int> listColumnIndex = new List<int> { colName.Index, colStart.Index, colLen.Index, colOrder.Index };
                if (!listColumnIndex.Contains(e.ColumnIndex))
                    return;
                if (msgEdit.vSignals.Count > e.RowIndex)
                {
                    if (!string.IsNullOrWhiteSpace(msgEdit.vSignals[e.RowIndex].strName) &&
                        msgEdit.vSignals[e.RowIndex].iLength > 0)
                    {
                        RefreshSignalLayout(msgEdit);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same rule as the message grid: changes after construction mark the form changed.
        /// </summary>
        void dataGridViewSignal_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (!_isLoading)
            {
                _isChanged = true;
            }
        }

        private void dataGridViewSignal_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridView_ColumnHeaderMouseClick(sender, e, dataGridViewSigHeadMenu);
        }

        private void dataGridViewSignal_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Makes the clicked row's signal sigEdit and selects its bits in the layout grid without
        /// rebuilding the colour maps.
        /// </summary>
        private void dataGridViewSignal_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                if (msgEdit.vSignals.Count > e.RowIndex)
                {
                    sigEdit = msgEdit.vSignals[e.RowIndex];
                }
                RefreshSignalLayout();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Virtual-mode read for the ECU grid: a 1-based row number and the node name. Other
        /// columns stay empty.
        /// </summary>
        private void dataGridViewEcu_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if (e.RowIndex >= DbcEdit.Nodes.Count)
                    return;
                var node = DbcEdit.Nodes[e.RowIndex];
                if (e.ColumnIndex == colEcuIndex.Index)
                {
                    e.Value = (e.RowIndex + 1).ToString();
                }
                else if (e.ColumnIndex == colEcu.Index)
                {
                    e.Value = node.Name;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Writes only the name column back into the node. Reference updates elsewhere wait for
        /// dataGridViewEcu_Validating.
        /// </summary>
        private void dataGridViewEcu_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if (e.RowIndex >= DbcEdit.Nodes.Count)
                    return;
                string strValue = string.Empty;
                if (e.Value != null)
                {
                    strValue = e.Value.ToString();
                }

                if (e.ColumnIndex == colEcu.Index)
                {
                    DbcEdit.Nodes[e.RowIndex].Name = strValue;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Shows any empty or duplicate node name and keeps focus in the grid. If names changed, it
        /// then commits the edit and rebuilds the transmitter choices, the receiver menu and the
        /// signal references, even when an error was just reported.
        /// </summary>
        private void dataGridViewEcu_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                string strErr = CheckEcu(DbcEdit);
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                // EndEdit runs first so that the name being typed is pushed into DbcEdit.Nodes
                // before RefreshNode compares references against it.
                if (bRefreshEcu)
                {
                    dataGridViewEcu.EndEdit();
                    RefreshNode();
                    bRefreshEcu = false;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Raises only the flag. The rebuild is deferred to Validating so it runs once per visit to
        /// the grid.
        /// </summary>
        private void dataGridViewEcu_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            bRefreshEcu = true;
        }

        /// <summary>
        /// Paints each bit cell from the maps built by RefreshSignalLayout(DBCMessage): free bits
        /// get the window colour and no tooltip, bits shared by several signals turn yellow with a
        /// tooltip naming each signal and its byte order, and single-owner bits get their signal
        /// colour plus a direction line.
        /// </summary>
        private void dataGridViewSigLayout_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView == null)
                {
                    return;
                }
                dataGridView.EndEdit();
                int Row = e.RowIndex;
                int Column = e.ColumnIndex;
                if (Row < 0 || Column < 0)
                {
                    return;
                }
                // For example, row 1, column 4 is bit 12.
                int Index = CellToBit(Row, Column);
                if (dicSigConf.ContainsKey(Index))
                {
                    DBCSignal conf = dicSigConf[Index][0];
                    // The first signal in the list still decides the arrow colour and where the
                    // arrowhead goes below, even when the bit is shared.
                    if (dicSigConf[Index].Count > 1)
                    {
                        dataGridView.Rows[Row].Cells[Column].Style.BackColor = Color.Yellow;
                        string strToolTipText = string.Empty;
                        foreach (var dbcConfigTable in dicSigConf[Index])
                        {
                            strToolTipText += string.Format("{0},{1}\r\n", dbcConfigTable.strName, dbcConfigTable.Order == 1 ? @"Intel" : @"Motorola");
                        }
                        dataGridView.Rows[Row].Cells[Column].ToolTipText = strToolTipText;
                    }
                    else
                    {
                        dataGridView.Rows[Row].Cells[Column].Style.BackColor = dicSigColor[Index];
                        dataGridView.Rows[Row].Cells[Column].ToolTipText = string.Format("{0},{1}", conf.strName, conf.Order == 1 ? @"Intel" : @"Motorola");
                    }
                    // For an Intel signal the arrowhead marks the last bit, start + length - 1,
                    // and also the end of every row. With start 4 and length 6, heads appear on
                    // bit 7 (row end) and bit 9 (last bit).
                    if (1 == conf.Order)
                    {
                        var color = listColor[8];
                        if (Index == conf.iStartBit + conf.iLength - 1 || ((Index + 1) % 8 == 0))
                        {
                            DrawingArrow(e, color, true);
                        }
                        else
                        {
                            DrawingArrow(e, color);
                        }
                    }
                    else
                    {
                        // For Motorola the last bit is taken from GetBitIndex().Last() instead of
                        // arithmetic, because its bits do not run in a straight line; row ends
                        // still get a head.
                        var color = listColor[9];
                        if (Index == conf.GetBitIndex().Last() || ((Index + 1) % 8 == 0))
                        {
                            DrawingArrow(e, color, true);
                        }
                        else
                        {
                            DrawingArrow(e, color);
                        }
                    }
                }
                else
                {
                    // The cell style is reset here, otherwise a bit freed by deleting or moving a
                    // signal would keep its old colour and tooltip.
                    dataGridView.Rows[Row].Cells[Column].Style.BackColor = SystemColors.Window;
                    dataGridView.Rows[Row].Cells[Column].ToolTipText = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Custom-paints a cell: it fills the background, lets the grid draw borders, text and
        /// selection, and then draws a horizontal line across the middle of the cell, with a 4 by 4
        /// arrowhead at the right end when bNode is true.
        /// </summary>
        public void DrawingArrow(DataGridViewCellPaintingEventArgs e, Color SigLineColor, bool bNode = false)
        {
            try
            {
                // 画单元格背景颜色 
                using (SolidBrush Brh = new SolidBrush(e.CellStyle.BackColor))
                {
                    e.Graphics.FillRectangle(Brh, e.CellBounds);
                }
                // 画单元格框线和其他属性 
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                using (Pen p = new Pen(SigLineColor, 1))
                {
                    if (bNode)
                    {
                        AdjustableArrowCap arrow = new AdjustableArrowCap(4, 4);
                        p.CustomEndCap = arrow;
                    }
                    // The line's y is the middle of the cell. For bounds with Y = 25 and Bottom =
                    // 50, (50 + 25) / 2 gives y = 37.
                    e.Graphics.DrawLine(p, e.CellBounds.Left, (e.CellBounds.Bottom + e.CellBounds.Y) / 2, e.CellBounds.Right, (e.CellBounds.Bottom + e.CellBounds.Y) / 2);
                }
                // 告诉容器单元格已经绘制完毕 
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Cancels the menu when editing is off or the right-click was on the header row. Paste and
        /// paste-next-line are enabled only when something has been copied and
        /// Rs485Edit.GetPasteEnabled accepts the grid's selection.
        /// </summary>
        private void MenuStripMsg_Opening(object sender, CancelEventArgs e)
        {
            if (MenuStripIsCancel(sender, _enableEdit))
            {
                e.Cancel = true;
                return;
            }
            if (dicCopyMsg == null || dicCopyMsg.Count <= 0)
            {
                MsgMenuItemPaste.Enabled = false;
                MsgMenuItemNextLine.Enabled = false;
                return;
            }
            // Both paste items share one enabled state because they differ only in where pasting
            // starts.
            MsgMenuItemPaste.Enabled = Rs485Edit.GetPasteEnabled(dataGridViewMsg);
            MsgMenuItemNextLine.Enabled = MsgMenuItemPaste.Enabled;
        }

        /// <summary>
        /// Inserts an empty message at the current row (row 0 if none), which pushes the current
        /// message down. The new row becomes current and its empty signal layout is shown.
        /// </summary>
        private void MsgMenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                int nRow = 0;
                if (dataGridViewMsg != null)
                {
                    if (dataGridViewMsg.CurrentCell != null)
                    {
                        nRow = dataGridViewMsg.CurrentCell.RowIndex;
                    }
                }
                // nRow can equal the count, in which case Insert appends at the end.
                if (DbcEdit.messages.Count >= nRow)
                {
                    DbcEdit.messages.Insert(nRow, new DBCMessage());
                    msgEdit = DbcEdit.messages[nRow];
                    RefreshDataGridView();
                    dataGridViewMsg.CurrentCell = dataGridViewMsg.Rows[nRow].Cells[0];
                    RefreshSignalLayout(msgEdit);
                }
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts an empty message after the current row, or at index 0 when the list is empty,
        /// and makes it current.
        /// </summary>
        private void MsgMenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                int nRow = 0;
                if (dataGridViewMsg != null)
                {
                    if (dataGridViewMsg.CurrentCell != null)
                    {
                        nRow = dataGridViewMsg.CurrentCell.RowIndex;
                    }
                }
                // An empty list means CurrentCell is null and nRow is already 0. Adding 1 would
                // make Insert throw, so the index is kept at 0.
                if (DbcEdit.messages.Count == 0)
                {
                    nRow = 0;
                }
                else
                {
                    nRow += 1;
                }
                DbcEdit.messages.Insert(nRow, new DBCMessage());
                msgEdit = DbcEdit.messages[nRow];
                RefreshDataGridView();
                dataGridViewMsg.CurrentCell = dataGridViewMsg.Rows[nRow].Cells[0];
                RefreshSignalLayout(msgEdit);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// After a confirmation prompt, removes the selected message rows from both
        /// DbcEdit.messages and the grid, then picks the message at the new current row as msgEdit,
        /// or an empty message when none remain.
        /// </summary>
        private void MsgMenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewMsg;
                }
                // Each key returned by NetCommWnd.GetSelectRow is used as an index into both the
                // list and the grid rows, in the order the dictionary yields them.
                var dicSelect = NetCommWnd.GetSelectRow(dataGridView, false);
                foreach (var item in dicSelect)
                {
                    DbcEdit.messages.RemoveAt(item.Key);
                    dataGridView.Rows.RemoveAt(item.Key);
                }
                int nRow = 0;
                if (dataGridView != null)
                {
                    if (dataGridView.CurrentCell != null)
                    {
                        nRow = dataGridView.CurrentCell.RowIndex;
                    }
                }
                // If the current row index is no longer valid but messages remain, msgEdit keeps
                // the message it held before the delete.
                if (DbcEdit.messages.Count > nRow)
                {
                    msgEdit = DbcEdit.messages[nRow];
                }
                if (DbcEdit.messages.Count == 0)
                {
                    msgEdit = new DBCMessage();
                }
                RefreshDataGridView();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Stores clones of the selected messages, with every signal's Selected flag cleared, so
        /// later edits to the originals do not change the copy buffer.
        /// </summary>
        private void MsgMenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewMsg;
                }
                List<int> listRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (listRow.Count <= 0)
                    return;
                dicCopyMsg.Clear();
                bool bIsContinue = true;
                // The contiguity test assumes the rows are in ascending order. Rows 2, 3 and 4
                // give 2 + 3 - 1 = 4, equal to the last row, so the key is true; rows 2 and 4 give
                // 3, not 4, so the key is false.
                if (listRow.Count > 1)
                {
                    bIsContinue = listRow.First() + listRow.Count - 1 == listRow.Last();
                }
                dicCopyMsg[bIsContinue] = new List<DBCMessage>();
                foreach (int nRow in listRow)
                {
                    var item = DbcEdit.messages[nRow].Clone();
                    // Clearing Selected keeps pasted signals from arriving already marked as
                    // selected.
                    foreach (var sig in item.vSignals)
                    {
                        sig.Selected = false;
                    }
                    dicCopyMsg[bIsContinue].Add(item);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Pastes the copied messages over the rows starting at the first selected row.
        /// </summary>
        private void MsgMenuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                MessagePaste(dataGridViewMsg);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemNextLine_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
                return;
            MessagePaste(dataGridViewMsg, false);
        }

        /// <summary>
        /// Overwrites or appends messages, starting at the first selected row (bCurrent) or just
        /// after the last selected row, with fresh clones from the buffer. Then it makes the last
        /// pasted row current and selects every pasted row. Example: with four messages, row 3
        /// selected and two copied, row 3 is overwritten and a fifth message is appended.
        /// </summary>
        public void MessagePaste(DataGridView dataGridView, bool bCurrent = true)
        {
            try
            {
                List<int> listRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (listRow.Count <= 0 || dicCopyMsg == null || dicCopyMsg.Count <= 0)
                    return;
                int nCurrent = listRow.First();
                if (!bCurrent)
                {
                    // For paste-next-line the start is one past the last selected row, so with
                    // rows 1 and 2 selected pasting begins at row 3 and the selection itself is
                    // kept.
                    nCurrent = listRow.Last() + 1;
                }
                // The buffer holds one list. Its length sets how many rows are written, whatever
                // the contiguity key says.
                int nCount = dicCopyMsg.First().Value.Count;
                int nMax = nCurrent + nCount - 1;
                for (int i = nCurrent, j = 0; i <= nMax; i++, j++)
                {
                    // Rows inside the list are replaced and rows past its end are appended.
                    // Because i only grows by one, each append lands exactly at index i.
                    if (DbcEdit.messages.Count > i)
                    {
                        DbcEdit.messages[i] = dicCopyMsg.First().Value[j].Clone();
                    }
                    else
                    {
                        DbcEdit.messages.Add(dicCopyMsg.First().Value[j].Clone());
                    }
                }
                // msgEdit is set before RefreshDataGridView so the signal grid reloads with the
                // last pasted message's signals.
                msgEdit = DbcEdit.messages[nMax];
                RefreshDataGridView();
                dataGridView.CurrentCell = dataGridView.Rows[nMax].Cells[0];
                for (int i = nCurrent; i <= nMax; i++)
                {
                    dataGridView.Rows[i].Selected = true;
                }
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Removes every message and shows an empty message's (zero) signals.
        /// </summary>
        private void MsgMenuItemClear_Click(object sender, EventArgs e)
        {
            DbcEdit.messages.Clear();
            msgEdit = new DBCMessage();
            RefreshDataGridView();
            _isChanged = true;
        }

        /// <summary>
        /// Also cancels when no message exists, because there would be no msgEdit whose signals
        /// could be edited. Paste enabling follows the message menu's rules, using the signal copy
        /// buffer.
        /// </summary>
        private void MenuStripSig_Opening(object sender, CancelEventArgs e)
        {
            if (dataGridViewMsg.RowCount == 0 || MenuStripIsCancel(sender, _enableEdit))
            {
                e.Cancel = true;
                return;
            }
            if (dicCopySig == null || dicCopySig.Count <= 0)
            {
                MenuItemPaste.Enabled = false;
                MenuItemNextLine.Enabled = false;
                return;
            }
            MenuItemPaste.Enabled = Rs485Edit.GetPasteEnabled(dataGridViewSignal);
            MenuItemNextLine.Enabled = MenuItemPaste.Enabled;
        }

        /// <summary>
        /// Inserts a blank signal at the current signal row (row 0 if none). Its receiver list
        /// holds only DBC.DefVector, the same placeholder that the receiver handlers restore when a
        /// signal has no real receiver.
        /// </summary>
        private void MenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                int nRow = 0;
                if (dataGridViewSignal != null)
                {
                    if (dataGridViewSignal.CurrentCell != null)
                    {
                        nRow = dataGridViewSignal.CurrentCell.RowIndex;
                    }
                }
                if (msgEdit.vSignals.Count >= nRow)
                {
                    DBCSignal signal = new DBCSignal();
                    // New signals start with the placeholder receiver so the receiver column is
                    // never empty.
                    signal.Receiver = new List<string> { DBC.DefVector };
                    msgEdit.vSignals.Insert(nRow, signal);
                    dataGridViewSignal.RowCount = 0;
                    dataGridViewSignal.RowCount = msgEdit.vSignals.Count;
                    dataGridViewSignal.CurrentCell = dataGridViewSignal.Rows[nRow].Cells[0];
                }
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts a signal after the current one. When the current signal has bits, the new signal
        /// copies its byte order and gets a start bit that continues right after those bits, so
        /// consecutive inserts tile the frame.
        /// </summary>
        private void MenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                int nRow = 0;
                if (dataGridViewSignal != null)
                {
                    if (dataGridViewSignal.CurrentCell != null)
                    {
                        nRow = dataGridViewSignal.CurrentCell.RowIndex;
                    }
                }
                DBCSignal newSig = new DBCSignal();
                if (msgEdit.vSignals.Count > 0)
                {
                    DBCSignal sig = msgEdit.vSignals[nRow];
                    if (sig.iLength > 0)
                    {
                        var listBit = sig.GetBitIndex();
                        // Intel continues upward from the highest bit: a signal covering bits 0 to
                        // 7 gives the new one start bit 8.
                        if (sig.Order == 1)
                        {
                            newSig.iStartBit = listBit.Last() + 1;
                        }
                        else
                        {
                            // Motorola continues from the first listed bit. A first bit on a row
                            // start (multiple of 8) jumps to the end of the next row, for example
                            // 8 goes to 23; otherwise it steps down by one, for example 5 goes to
                            // 4. This is the same step that IsMotorolaMode uses.
                            if (listBit.First() % 8 == 0)
                            {
                                newSig.iStartBit = listBit.First() + 15;
                            }
                            else
                            {
                                newSig.iStartBit = listBit.First() - 1;
                            }
                        }

                        newSig.Order = sig.Order;
                    }
                    nRow++;
                }
                newSig.Receiver = new List<string> { DBC.DefVector };
                msgEdit.vSignals.Insert(nRow, newSig);
                dataGridViewSignal.RowCount = 0;
                dataGridViewSignal.RowCount = msgEdit.vSignals.Count;
                dataGridViewSignal.CurrentCell = dataGridViewSignal.Rows[nRow].Cells[0];
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// After confirmation, removes the selected signals from msgEdit and from the grid, and
        /// redraws the layout when anything was removed. The grid is then resized from the list so
        /// its row count matches msgEdit again.
        /// </summary>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewSignal;
                }
                var dicSelect = NetCommWnd.GetSelectRow(dataGridView, false);
                foreach (var item in dicSelect)
                {
                    msgEdit.vSignals.RemoveAt(item.Key);
                    dataGridView.Rows.RemoveAt(item.Key);
                }
                if (dicSelect.Count > 0)
                {
                    RefreshSignalLayout(msgEdit);
                    _isChanged = true;
                }
                // Resetting to zero first also makes the virtual grid requery every remaining row,
                // so the 1-based index column renumbers.
                dataGridView.RowCount = 0;
                dataGridView.RowCount = msgEdit.vSignals.Count;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Same copy scheme as for messages: one buffer entry keyed by contiguity, holding clones
        /// with Selected cleared.
        /// </summary>
        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewSignal;
                }
                List<int> listRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (listRow.Count <= 0)
                    return;
                dicCopySig.Clear();
                bool bIsContinue = true;
                if (listRow.Count > 1)
                {
                    bIsContinue = listRow.First() + listRow.Count - 1 == listRow.Last();
                }
                dicCopySig[bIsContinue] = new List<DBCSignal>();
                foreach (int nRow in listRow)
                {
                    var item = msgEdit.vSignals[nRow].Clone();
                    item.Selected = false;
                    dicCopySig[bIsContinue].Add(item);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                SignalPaste(dataGridViewSignal);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemNextLine_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
                return;
            SignalPaste(dataGridViewSignal, false);
        }

        /// <summary>
        /// Signal counterpart of MessagePaste, writing into msgEdit.vSignals. The layout grid is
        /// not redrawn here; a later click or cell edit refreshes it.
        /// </summary>
        public void SignalPaste(DataGridView dataGridView, bool bCurrent = true)
        {
            try
            {
                List<int> listRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (listRow.Count <= 0 || dicCopySig == null || dicCopySig.Count <= 0)
                    return;
                int nCurrent = listRow.First();
                if (!bCurrent)
                {
                    nCurrent = listRow.Last() + 1;
                }
                int nCount = dicCopySig.First().Value.Count;
                int nMax = nCurrent + nCount - 1;
                for (int i = nCurrent, j = 0; i <= nMax; i++, j++)
                {
                    if (msgEdit.vSignals.Count > i)
                    {
                        msgEdit.vSignals[i] = dicCopySig.First().Value[j].Clone();
                    }
                    else
                    {
                        msgEdit.vSignals.Add(dicCopySig.First().Value[j].Clone());
                    }
                }
                dataGridView.RowCount = 0;
                dataGridView.RowCount = msgEdit.vSignals.Count;
                dataGridView.CurrentCell = dataGridView.Rows[nMax].Cells[0];
                for (int i = nCurrent; i <= nMax; i++)
                {
                    dataGridView.Rows[i].Selected = true;
                }
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the first node as receiver to every selected signal that lacks it. When no node
        /// exists the name falls back to DBC.DefVector. The placeholder is removed only when a real
        /// node was added, so a signal never ends up with both.
        /// </summary>
        private void MenuItemSetReceiver_Click(object sender, EventArgs e)
        {
            try
            {
                bool bFind = false;
                // strName stays the placeholder when Nodes is null or empty.
                string strName = DBC.DefVector;
                if (DbcEdit.Nodes != null)
                {
                    if (DbcEdit.Nodes.Count > 0)
                    {
                        strName = DbcEdit.Nodes.First().Name;
                    }
                }

                var dicSelect = NetCommWnd.GetSelectRow(dataGridViewSignal, true);
                foreach (var dicSel in dicSelect)
                {
                    var signal = msgEdit.vSignals[dicSel.Key];
                    if (signal.Receiver.FindIndex(p => { return p.Equals(strName); }) == -1)
                    {
                        signal.Receiver.Add(strName);
                        // The second condition keeps the just-added placeholder from being removed
                        // again when no node exists.
                        if (signal.Receiver.Contains(DBC.DefVector) && !strName.Equals(DBC.DefVector))
                        {
                            signal.Receiver.Remove(DBC.DefVector);
                        }
                        bFind = true;
                    }
                }
                if (bFind)
                {
                    dataGridViewSignal.Invalidate();
                    _isChanged = true;
                }
                // The parent item has a submenu, so the menu is closed explicitly after a click on
                // the parent itself.
                ContextMenuStrip contextMenuStrip = Rs485Edit.GetContextMenuStrip(sender);
                if (contextMenuStrip != null)
                {
                    contextMenuStrip.Close();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the clicked submenu item's node name as a receiver to every selected signal that
        /// lacks it, and drops the placeholder from those signals.
        /// </summary>
        private void MenuItemSetReceiverChild_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                bool bFind = false;
                string strName = item.Text;
                var dicSelect = NetCommWnd.GetSelectRow(dataGridViewSignal, true);
                foreach (var dicSel in dicSelect)
                {
                    var signal = msgEdit.vSignals[dicSel.Key];
                    if (signal.Receiver.FindIndex(p => { return p.Equals(strName); }) == -1)
                    {
                        signal.Receiver.Add(strName);
                        if (signal.Receiver.Contains(DBC.DefVector))
                        {
                            signal.Receiver.Remove(DBC.DefVector);
                        }
                        bFind = true;
                    }
                }
                if (bFind)
                {
                    dataGridViewSignal.Invalidate();
                    _isChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Resets each selected signal's receivers to the placeholder alone. Signals whose list is
        /// empty or already only the placeholder are skipped, so IsChanged is not raised for them.
        /// </summary>
        private void MenuItemDelReceiver_Click(object sender, EventArgs e)
        {
            try
            {
                bool bFind = false;
                var dicSelect = NetCommWnd.GetSelectRow(dataGridViewSignal, true);
                foreach (var dicSel in dicSelect)
                {
                    var signal = msgEdit.vSignals[dicSel.Key];
                    if (signal.Receiver.Count > 0)
                    {
                        // True when there is more than one receiver or the single receiver is a
                        // real node.
                        if (signal.Receiver.Count != 1 || !signal.Receiver[0].Equals(DBC.DefVector))
                        {
                            signal.Receiver.Clear();
                            signal.Receiver.Add(DBC.DefVector);
                            bFind = true;
                        }
                    }
                }
                if (bFind)
                {
                    dataGridViewSignal.Invalidate();
                    _isChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Removes every signal of msgEdit. The layout grid keeps its old colours until the next
        /// RefreshSignalLayout(DBCMessage) call.
        /// </summary>
        private void MenuItemClear_Click(object sender, EventArgs e)
        {
            msgEdit.vSignals.Clear();
            RefreshDataGridView();
            _isChanged = true;
        }

        /// <summary>
        /// Only suppresses the ECU menu when editing is off or the click was on the header row.
        /// </summary>
        private void MenuStripEcu_Opening(object sender, CancelEventArgs e)
        {
            if (MenuStripIsCancel(sender, _enableEdit))
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Inserts an empty-named node at the current ECU row. CheckEcu reports the empty name
        /// until the user types one, and RefreshNode is not called here because an empty node
        /// cannot be referenced yet.
        /// </summary>
        private void EcuMenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                int nRow = 0;
                if (dataGridViewEcu != null)
                {
                    if (dataGridViewEcu.CurrentCell != null)
                    {
                        nRow = dataGridViewEcu.CurrentCell.RowIndex;
                    }
                }
                if (DbcEdit.Nodes.Count >= nRow)
                {
                    // NetworkNode is constructed with an empty name, which CheckEcu will report if
                    // left blank.
                    DbcEdit.Nodes.Insert(nRow, new NetworkNode(string.Empty));
                    dataGridViewEcu.RowCount = 0;
                    dataGridViewEcu.RowCount = DbcEdit.Nodes.Count;
                    dataGridViewEcu.CurrentCell = dataGridViewEcu.Rows[nRow].Cells[0];
                }
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts an empty-named node after the current row, or at 0 in an empty list.
        /// </summary>
        private void EcuMenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                    return;
                int nRow = 0;
                if (dataGridViewEcu != null)
                {
                    if (dataGridViewEcu.CurrentCell != null)
                    {
                        nRow = dataGridViewEcu.CurrentCell.RowIndex;
                    }
                }
                if (DbcEdit.Nodes.Count == 0)
                {
                    nRow = 0;
                }
                else
                {
                    nRow += 1;
                }
                DbcEdit.Nodes.Insert(nRow, new NetworkNode(string.Empty));
                dataGridViewEcu.RowCount = 0;
                dataGridViewEcu.RowCount = DbcEdit.Nodes.Count;
                dataGridViewEcu.CurrentCell = dataGridViewEcu.Rows[nRow].Cells[0];
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// After confirmation, removes the selected nodes from DbcEdit.Nodes and the grid, then
        /// calls RefreshNode so transmitters and receivers that named a deleted node revert to the
        /// placeholder.
        /// </summary>
        private void EcuMenuItemDelete_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
                return;
            if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
            if (dataGridView == null)
            {
                dataGridView = dataGridViewEcu;
            }
            var dicSelect = NetCommWnd.GetSelectRow(dataGridView, false);
            foreach (var item in dicSelect)
            {
                DbcEdit.Nodes.RemoveAt(item.Key);
                dataGridView.Rows.RemoveAt(item.Key);
                _isChanged = true;
            }
            dataGridView.RowCount = 0;
            dataGridView.RowCount = DbcEdit.Nodes.Count;
            // Runs even when nothing was selected. It then only rebuilds the transmitter and
            // receiver lists.
            RefreshNode();
        }

        /// <summary>
        /// Removing all nodes makes RefreshNode reset every transmitter and receiver to the
        /// placeholder.
        /// </summary>
        private void EcuMenuItemClear_Click(object sender, EventArgs e)
        {
            DbcEdit.Nodes.Clear();
            dataGridViewEcu.RowCount = 0;
            RefreshNode();
            _isChanged = true;
        }

        /// <summary>
        /// Prepares the "add" submenu of the bit grid. The menu is cancelled unless a message
        /// exists, bits are selected, and none of those bits already belongs to a signal. Each
        /// byte-order item is enabled only if the selection forms a valid range in that order, and
        /// its tooltip carries the reason when it is disabled.
        /// </summary>
        private void MenuStripLayout_Opening(object sender, CancelEventArgs e)
        {
            if (dataGridViewMsg.RowCount == 0 || MenuStripIsCancel(sender, _enableEdit))
            {
                e.Cancel = true;
                return;
            }
            var listIndex = GetSelectIndex();
            if (listIndex.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            // Any overlap with an existing signal cancels the whole menu rather than disabling
            // items.
            foreach (int index in listIndex)
            {
                if (dicSigConf.ContainsKey(index))
                {
                    e.Cancel = true;
                    return;
                }
            }

            int nStart = 0;
            string strIntelErr = string.Empty;
            // nStart is computed here only to test the selection; the click handlers compute it
            // again.
            if (!IsIntelMode(listIndex, out nStart))
            {
                strIntelErr = Common.Resource.Resource.NoIntelAddFailure;
            }
            MenuItemIntel.Enabled = string.IsNullOrWhiteSpace(strIntelErr);
            MenuItemIntel.ToolTipText = strIntelErr;

            string strMotorolaErr = string.Empty;
            if (!IsMotorolaMode(listIndex, out nStart))
            {
                strMotorolaErr = Common.Resource.Resource.NoMotorolaAddFailure;
            }
            MenuItemMotorola.Enabled = string.IsNullOrWhiteSpace(strMotorolaErr);
            MenuItemMotorola.ToolTipText = strMotorolaErr;

            string strErr = string.Empty;
            // The parent item is disabled, with a combined message, only when neither order fits.
            // Otherwise the disabled child explains itself.
            if (!string.IsNullOrWhiteSpace(strIntelErr) && !string.IsNullOrWhiteSpace(strMotorolaErr))
            {
                strErr = Common.Resource.Resource.NotIntelMotorola;
            }
            LayoutMenuItemAdd.Enabled = string.IsNullOrWhiteSpace(strErr);
            LayoutMenuItemAdd.ToolTipText = strErr;
        }

        /// <summary>
        /// Forwards to the Intel or Motorola handler according to sigEdit's byte order; other order
        /// values do nothing. The menu is then closed.
        /// </summary>
        private void MenuItemLayoutAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (sigEdit.Order == 1)
                {
                    MenuItemIntel_Click(sender, e);
                }
                else if (sigEdit.Order == 0)
                {
                    MenuItemMotorola_Click(sender, e);
                }
                ContextMenuStrip contextMenuStrip = Rs485Edit.GetContextMenuStrip(sender);
                if (contextMenuStrip != null)
                {
                    contextMenuStrip.Close();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Appends an Intel signal covering the selected bits, starting at the lowest one, with
        /// placeholder receiver. It then opens the name cell of the new row for editing, because
        /// CheckSignal rejects a signal with an empty name.
        /// </summary>
        private void MenuItemIntel_Click(object sender, EventArgs e)
        {
            try
            {
                var listIndex = GetSelectIndex();
                int nStart = 0;
                if (!IsIntelMode(listIndex, out nStart))
                    return;
                DBCSignal signal = new DBCSignal();
                signal.Order = 1;
                signal.iStartBit = (uint)nStart;
                signal.iLength = (uint)listIndex.Count;
                signal.Receiver = new List<string> { DBC.DefVector };
                msgEdit.vSignals.Add(signal);
                dataGridViewSignal.RowCount = 0;
                dataGridViewSignal.RowCount = msgEdit.vSignals.Count;
                // The new signal is appended at the end, so the last row is selected.
                dataGridViewSignal.CurrentCell = dataGridViewSignal.Rows[msgEdit.vSignals.Count - 1].Cells[colName.Index];
                dataGridViewSignal.BeginEdit(false);
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Appends a Motorola signal whose start bit comes from IsMotorolaMode, with length equal
        /// to the number of selected cells, and opens its name cell for editing.
        /// </summary>
        private void MenuItemMotorola_Click(object sender, EventArgs e)
        {
            try
            {
                var listIndex = GetSelectIndex();
                int nStart = 0;
                if (!IsMotorolaMode(listIndex, out nStart))
                    return;
                DBCSignal signal = new DBCSignal();
                signal.Order = 0;
                signal.iStartBit = (uint)nStart;
                signal.iLength = (uint)listIndex.Count;
                signal.Receiver = new List<string> { DBC.DefVector };
                msgEdit.vSignals.Add(signal);
                dataGridViewSignal.RowCount = 0;
                dataGridViewSignal.RowCount = msgEdit.vSignals.Count;
                dataGridViewSignal.CurrentCell = dataGridViewSignal.Rows[msgEdit.vSignals.Count - 1].Cells[colName.Index];
                dataGridViewSignal.BeginEdit(false);
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// While an ID is typed, switches a standard-frame message to extended as soon as the hex
        /// value exceeds 0x7FF, the largest 11-bit identifier. For example, "800" is 0x800 = 2048.
        /// Text longer than eight digits or not hexadecimal counts as 0 and changes nothing.
        /// </summary>
        private void txtBoxCellID_TextChanged(object sender, EventArgs e)
        {
            try
            {
                LimitTextBox txt = sender as LimitTextBox;
                if (txt == null)
                {
                    return;
                }
                string strID = txt.Text;
                uint nValue = 0;
                if (!string.IsNullOrWhiteSpace(strID))
                {
                    if (strID.Length <= 8)
                    {
                        if (Regex.IsMatch(strID, @"^[0-9A-Fa-f]+$"))
                        {
                            nValue = Convert.ToUInt32("0x" + strID, 16);
                        }
                    }
                }
                // Only the frame-type cell is repainted; its new text comes from nFrame through
                // OnFrameType.
                if (nValue > 0x7FF)
                {
                    int nColumn = dataGridViewMsg.CurrentCell.ColumnIndex;
                    int nRow = dataGridViewMsg.CurrentCell.RowIndex;
                    DataGridViewRow row = dataGridViewMsg.Rows[nRow];
                    string strFrameType = string.Empty;
                    if (row.Cells[colFrameType.Index].Value != null)
                    {
                        strFrameType = row.Cells[colFrameType.Index].Value.ToString();
                    }
                    // The frame type is read from the displayed cell value, which the virtual grid
                    // gets from nFrame, so an extended message is left unchanged.
                    if (strFrameType.Equals(Common.Resource.Resource.StandardFrame))
                    {
                        DbcEdit.messages[nRow].SetFrame(Common.Resource.Resource.ExtendFrame);
                        dataGridViewMsg.Invalidate(dataGridViewMsg.GetCellDisplayRectangle(colFrameType.Index, nRow, false));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// When Standard is chosen in the frame-type combo while the message ID is above 0x7FF,
        /// clamps the ID to 0x7FF so it fits in 11 bits. For example, ID 1FFFFFFF becomes 7FF. The
        /// ID is read from the displayed hex text.
        /// </summary>
        private void comboBoxCellType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ComboBox comb = (ComboBox)sender;
                int nColumn = dataGridViewMsg.CurrentCell.ColumnIndex;
                int nRow = dataGridViewMsg.CurrentCell.RowIndex;

                if (nColumn == colFrameType.Index && comb.Text.Equals(Common.Resource.Resource.StandardFrame))
                {
                    DataGridViewRow row = dataGridViewMsg.Rows[nRow];
                    string strID = string.Empty;
                    if (row.Cells[colMsgID.Index].Value != null)
                    {
                        strID = row.Cells[colMsgID.Index].Value.ToString();
                    }
                    uint nValue = 0;
                    if (!string.IsNullOrWhiteSpace(strID))
                    {
                        if (strID.Length <= 8)
                        {
                            if (Regex.IsMatch(strID, @"^[0-9A-Fa-f]+$"))
                            {
                                nValue = Convert.ToUInt32("0x" + strID, 16);
                            }
                        }
                    }
                    // The clamp writes the model directly and repaints the ID cell so the grid
                    // re-reads it.
                    if (nValue > 0x7FF)
                    {
                        DbcEdit.messages[nRow].nMessage_Id = 0x7FF;
                        dataGridViewMsg.Invalidate(dataGridViewMsg.GetCellDisplayRectangle(colMsgID.Index, nRow, false));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Called by the owner to confirm the dialog. It commits pending cell edits, checks
        /// messages, then ECUs, then all signals, and stops at the first error. Returns true only
        /// when every check passes; an error is shown in a message box and an exception is logged,
        /// both returning false.
        /// </summary>
        public bool btnOk_Click()
        {
            try
            {
                // EndEdit pushes text still in an editing control into DbcEdit, so the checks see
                // the latest input.
                dataGridViewMsg.EndEdit();
                dataGridViewSignal.EndEdit();
                dataGridViewEcu.EndEdit();

                string strErr = CheckAllMsg(DbcEdit);
                if (string.IsNullOrWhiteSpace(strErr))
                {
                    strErr = CheckEcu(DbcEdit);
                }
                if (string.IsNullOrWhiteSpace(strErr))
                {
                    strErr = CheckAllSignal(DbcEdit);
                }
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Requeries both virtual grids from DbcEdit.messages and msgEdit. Setting RowCount to zero
        /// first forces every cell to be read again, even when the counts are unchanged.
        /// </summary>
        void RefreshDataGridView()
        {
            dataGridViewMsg.RowCount = 0;
            dataGridViewMsg.RowCount = DbcEdit.messages.Count;
            dataGridViewSignal.RowCount = 0;
            dataGridViewSignal.RowCount = msgEdit.vSignals.Count;
        }

        /// <summary>
        /// Rebuilds dicSigConf and dicSigColor from Msg's signals and selects the current signal's
        /// bits (or the first cell when no signal is current). It then invalidates the bit grid so
        /// CellPainting redraws it from the new maps.
        /// </summary>
        public void RefreshSignalLayout(DBCMessage Msg)
        {
            try
            {
                dicSigConf = new Dictionary<int, List<DBCSignal>>();
                dicSigColor = new Dictionary<int, Color>();
                int nCount = 0;
                Color color = listColor[0];
                if (Msg != null)
                {
                    if (Msg.vSignals.Count > 0)
                    {
                        // Signals are processed in start-bit order, so the colours run along the
                        // frame. The order also decides which signal's colour wins on a shared
                        // bit.
                        foreach (var table in Msg.vSignals.OrderBy(table => table.iStartBit).ToList())
                        {
                            // nCount % 8 cycles through the first eight palette entries; the ninth
                            // signal reuses the first colour.
                            color = listColor[nCount % 8];
                            foreach (var index in table.GetBitIndex())
                            {
                                // The first signal to claim a bit also sets its colour; later
                                // claimants are only added to the list, which marks the overlap.
                                if (!dicSigConf.ContainsKey((int)index))
                                {
                                    dicSigConf.Add((int)index, new List<DBCSignal> { table });
                                    dicSigColor.Add((int)index, color);
                                }
                                else
                                {
                                    dicSigConf[(int)index].Add(table);
                                }
                            }
                            nCount++;
                        }
                    }
                }
                // sigEdit follows the signal grid's current row, so the highlighted bits belong to
                // the signal the user sees selected.
                if (dataGridViewSignal.CurrentCell != null && Msg.vSignals.Count > dataGridViewSignal.CurrentCell.RowIndex)
                {
                    sigEdit = Msg.vSignals[dataGridViewSignal.CurrentCell.RowIndex];
                    RefreshSignalLayout();
                }
                else
                {
                    dataGridViewSigLayout.CurrentCell = dataGridViewSigLayout.Rows[0].Cells[0];
                }

                dataGridViewSigLayout.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Selects in the bit grid the cells of sigEdit's bits and makes the first of them current.
        /// Bits outside the grid, for example bit 100 in the 8-row classic layout, get no cell from
        /// BitToCell and are skipped.
        /// </summary>
        private void RefreshSignalLayout()
        {
            try
            {
                List<uint> listIndex = new List<uint>();
                if (sigEdit != null)
                {
                    listIndex = sigEdit.GetBitIndex();
                }
                List<DataGridViewCell> celldata = new List<DataGridViewCell>();
                foreach (var index in listIndex)
                {
                    // BitToCell returns null for bits past the grid's rows, so no cell is added
                    // for them.
                    var cell = BitToCell(index, dataGridViewSigLayout);
                    if (cell != null)
                    {
                        celldata.Add(cell);
                    }
                }
                if (celldata.Count > 0)
                {
                    dataGridViewSigLayout.CurrentCell = celldata.First();
                    foreach (var cell in celldata)
                    {
                        cell.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Brings every node-dependent part up to date after the node list changes: transmitter
        /// combo items, the receiver submenu, and existing message and signal references.
        /// </summary>
        public void RefreshNode()
        {
            InitcolTransmitter();
            InitMenuItemReceiver();
            RefreshDataGridViewTransmitterReceiver();
        }

        /// <summary>
        /// Replaces any transmitter that does not name an existing node with the placeholder,
        /// removes receivers that name no node, and puts the placeholder back into a receiver list
        /// that became empty. Only grids whose data changed are repainted.
        /// </summary>
        public void RefreshDataGridViewTransmitterReceiver()
        {
            try
            {
                bool bFindTransmitter = false;
                bool bFindReceiver = false;
                foreach (var item in DbcEdit.messages)
                {
                    if (!item.Transmitter.Equals(DBC.DefVector))
                    {
                        if (DbcEdit.Nodes.FindIndex(p => { return p.Name.Equals(item.Transmitter); }) == -1)
                        {
                            item.Transmitter = DBC.DefVector;
                            bFindTransmitter = true;
                        }
                    }
                    foreach(var sig in item.vSignals)
                    {
                        List<string> listStr = new List<string>();
                        // Iterates over a copy so that removing from sig.Receiver does not disturb
                        // the loop.
                        listStr.AddRange(sig.Receiver);
                        for (int i = 0; i < listStr.Count; i++)
                        {
                            if (!listStr[i].Equals(DBC.DefVector))
                            {
                                if (DbcEdit.Nodes.FindIndex(p => { return p.Name.Equals(listStr[i]); }) == -1)
                                {
                                    sig.Receiver.Remove(listStr[i]);
                                    bFindReceiver = true;
                                }
                            }
                        }
                        // Keeps the rule, also kept by the receiver menu handlers, that a signal
                        // has at least one receiver entry.
                        if (sig.Receiver.Count == 0)
                        {
                            sig.Receiver.Add(DBC.DefVector);
                        }
                    }
                }
                if (bFindTransmitter)
                {
                    dataGridViewMsg.Invalidate();
                }
                if (bFindReceiver)
                {
                    dataGridViewSignal.Invalidate();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Shared test for the Opening handlers: the menu is cancelled when editing is off, the
        /// sender is not a context menu, the menu was not opened over a DataGridView, or the mouse
        /// is above the bottom of the column headers.
        /// </summary>
        public static bool MenuStripIsCancel(object sender, bool bEnableEdit)
        {
            if (!bEnableEdit)
            {
                return true;
            }
            ContextMenuStrip strip = sender as ContextMenuStrip;
            if (strip == null)
            {
                return true;
            }
            DataGridView dataGridView = strip.SourceControl as DataGridView;
            if (dataGridView == null)
            {
                return true;
            }
            // Converts the cursor to grid coordinates. A y value below ColumnHeadersHeight means
            // the right-click landed on the header row, which has its own column menu.
            if (dataGridView.PointToClient(Control.MousePosition).Y < dataGridView.ColumnHeadersHeight)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bit number for a layout cell, eight bits per row: row 3, column 5 gives 29.
        /// </summary>
        public int CellToBit(int nRow, int nCol)
        {
            return nRow * 8 + nCol;
        }

        /// <summary>
        /// Inverse of CellToBit: bit 29 gives row 3, column 5. It returns null when that row or
        /// column does not exist in the given grid.
        /// </summary>
        public DataGridViewCell BitToCell(uint nBit, DataGridView dataGridView)
        {
            try
            {
                int nRow = (int)(nBit / 8);
                int nColumn = (int)(nBit % 8);
                if (dataGridView.RowCount > nRow && dataGridView.ColumnCount > nColumn)
                {
                    return dataGridView.Rows[nRow].Cells[nColumn];
                }
                return null;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Intel ranges are consecutive bit numbers, so the selection fits when min + count - 1
        /// equals max; the start bit is then the minimum. Example: {4,5,6} gives 4 + 3 - 1 = 6, so
        /// it fits with start 4, while {4,6} fails. An empty list throws inside Min(), which is
        /// caught and gives false.
        /// </summary>
        public static bool IsIntelMode(List<int> listBit, out int nStart)
        {
            nStart = 0;
            try
            {
                bool bIsIntel = false;
                // Because bits are consecutive across rows, a range such as 6 to 9 spanning two
                // rows also passes.
                if (listBit.Min() + listBit.Count - 1 == listBit.Max())
                {
                    nStart = listBit.Min();
                    bIsIntel = true;
                }
                return bIsIntel;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Walks a Motorola bit sequence downward from the highest selected bit in the first row,
        /// jumping from a row start to the end of the next row (+15). It succeeds only if every
        /// visited bit is in the selection. Example: {0,1,14,15} visits 1, 0, 15, 14, all present,
        /// and nStart becomes 1.
        /// </summary>
        public static bool IsMotorolaMode(List<int> listBit, out int nStart)
        {
            nStart = 0;
            try
            {
                List<int> list = new List<int>();
                // Starts from the highest selected bit within eight bits of the minimum, that is,
                // the top of the first row segment.
                int nMax = listBit.Where(p => p < listBit.Min() + 8).ToList().Max();
                for (int i = 0; i < listBit.Count; i++)
                {
                    list.Insert(0, nMax);
                    // At a row start, which is a multiple of 8, adding 15 lands on the last cell
                    // of the next row: 8 goes to 23.
                    if (nMax % 8 == 0)
                    {
                        nMax += 15;
                    }
                    else
                    {
                        nMax--;
                    }
                }
                foreach (int index in list)
                {
                    if (!listBit.Contains(index))
                    {
                        return false;
                    }
                }
                // Each step inserts at the front of the list, so the last element is the first bit
                // visited. That bit becomes the signal's start bit.
                nStart = list.Last();
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the bit numbers of the cells selected in the layout grid, in the order of the
        /// grid's SelectedCells collection.
        /// </summary>
        public List<int> GetSelectIndex()
        {
            List<int> listIndex = new List<int>();
            foreach (DataGridViewCell cell in dataGridViewSigLayout.SelectedCells)
            {
                int Row = cell.RowIndex;
                int Column = cell.ColumnIndex;
                int Index = CellToBit(Row, Column);
                listIndex.Add(Index);
            }
            return listIndex;
        }

        /// <summary>
        /// Checks messages in list order and returns the first problem as localised text with
        /// 1-based line numbers: an empty name, a name or ID repeated later in the list, or a DLC
        /// of 0 on a message that has signals. Returns an empty string when all pass.
        /// </summary>
        public static string CheckAllMsg(DBC DbcEdit)
        {
            string strErr = string.Empty;
            try
            {
                for (int i = 0; i < DbcEdit.messages.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(DbcEdit.messages[i].Name))
                    {
                        strErr = string.Format(Resource2.LineIsEmpty, Common.Resource.Resource.MessageName, i + 1);
                        return strErr;
                    }
                    int nIndex = DbcEdit.messages.FindIndex(i + 1, p => { return p.Name.Equals(DbcEdit.messages[i].Name); });
                    if (nIndex != -1)
                    {
                        strErr = string.Format(ResourceN.SameLineInfo, Common.Resource.Resource.MessageName, i + 1, nIndex + 1);
                        return strErr;
                    }
                    nIndex = DbcEdit.messages.FindIndex(i + 1, p => { return p.nMessage_Id == DbcEdit.messages[i].nMessage_Id; });
                    if (nIndex != -1)
                    {
                        strErr = string.Format(ResourceN.SameLineInfo, "ID(Hex)", i + 1, nIndex + 1);
                        return strErr;
                    }
                    // A message without signals may keep DLC 0.
                    if (DbcEdit.messages[i].bSize == 0 && DbcEdit.messages[i].vSignals.Count > 0)
                    {
                        strErr = string.Format(Resource2.LineIs0, "DLC", i + 1);
                        return strErr;
                    }
                }
                return strErr;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return strErr;
            }
        }

        /// <summary>
        /// Runs CheckSignal on each message and prefixes the first error with the 1-based line of
        /// the message that contains it.
        /// </summary>
        public static string CheckAllSignal(DBC DbcEdit)
        {
            string strErr = string.Empty;
            try
            {
                int nCount = 0;
                foreach (var item in DbcEdit.messages)
                {
                    strErr = CheckSignal(item);
                    if (!string.IsNullOrWhiteSpace(strErr))
                    {
                        strErr = string.Format(Resource2.MessageListLine, nCount + 1, strErr);
                        return strErr;
                    }
                    nCount++;
                }
                return strErr;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return strErr;
            }
        }

        /// <summary>
        /// Checks a message's signals in order and returns the first problem: an empty name, zero
        /// width, a duplicate name later in the list, a Multiplexor with no values or with values
        /// naming a missing or non-Dynamic signal, or a float or double format whose width is not
        /// 32 or 64.
        /// </summary>
        public static string CheckSignal(DBCMessage MsgItem)
        {
            string strErr = string.Empty;
            try
            {
                for (int i = 0; i < MsgItem.vSignals.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(MsgItem.vSignals[i].strName))
                    {
                        strErr = string.Format(Resource2.SignalListLineIsEmpty, i + 1, Common.Resource.Resource.SignalName);
                        return strErr;
                    }
                    if (MsgItem.vSignals[i].iLength == 0)
                    {
                        strErr = string.Format(Resource2.SignalListLineIsEmpty1, i + 1, Common.Resource.Resource.BitWidth);
                        return strErr;
                    }
                    // Only later rows are searched, as in CheckAllMsg, so each duplicate is
                    // reported once.
                    int nIndex = MsgItem.vSignals.FindIndex(i + 1, p => { return p.strName.Equals(MsgItem.vSignals[i].strName); });
                    if (nIndex != -1)
                    {
                        strErr = string.Format(ResourceN.SignalListeSameAsLine, i + 1, nIndex + 1, Common.Resource.Resource.SignalName);
                        return strErr;
                    }
                    // The keys of DicMultiplexorValue name signals in the same message, and each
                    // of those signals must have the Dynamic control type.
                    if (MsgItem.vSignals[i].CtrlType == DBC.CtrlSignalType.Multiplexor)
                    {
                        if (MsgItem.vSignals[i].DicMultiplexorValue == null || MsgItem.vSignals[i].DicMultiplexorValue.Count == 0)
                        {
                            strErr = string.Format(Resource2.SignalListLineIsEmpty, i + 1, Common.Resource.Resource.MultiplexorValue);
                            return strErr;
                        }
                        var dicMultiplexor = MsgItem.vSignals[i].DicMultiplexorValue;
                        foreach (var item in dicMultiplexor)
                        {
                            int nIndex1 = MsgItem.vSignals.FindIndex(p => { return p.strName.Equals(item.Key); });
                            if (nIndex1 == -1)
                            {
                                strErr = string.Format(ResourceN.SignalListCtrolExist, i + 1, Common.Resource.Resource.MultiplexorValue, item.Key);
                                return strErr;
                            }
                            if (MsgItem.vSignals[nIndex1].CtrlType != DBC.CtrlSignalType.Dynamic)
                            {
                                strErr = string.Format(ResourceN.SignalListMultiplexorValueNotCtrol, i + 1, Common.Resource.Resource.MultiplexorValue, item.Key);
                                return strErr;
                            }
                        }
                    }
                    // Width must match the floating-point format: 32 bits for float and 64 for
                    // double, the same values comboBoxCell_SelectedIndexChanged sets
                    // automatically.
                    if (MsgItem.vSignals[i].DataFormat == (int)BitRegister.FormatType.float_type)
                    {
                        if (MsgItem.vSignals[i].iLength != 32)
                        {
                            strErr = string.Format(ResourceN.SignalListDataFormatFloatErr, i + 1, Common.Resource.Resource.BitWidth, MsgItem.vSignals[i].iLength);
                            return strErr;
                        }
                    }
                    if (MsgItem.vSignals[i].DataFormat == (int)BitRegister.FormatType.double_type)
                    {
                        if (MsgItem.vSignals[i].iLength != 64)
                        {
                            strErr = string.Format(ResourceN.SignalListDataFormatDoubleErr, i + 1, Common.Resource.Resource.BitWidth, MsgItem.vSignals[i].iLength);
                            return strErr;
                        }
                    }
                }
                return strErr;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return strErr;
            }
        }

        /// <summary>
        /// Reports the first node with a blank name or one that equals a later node, with 1-based
        /// line numbers. Equality is NetworkNode.Equals.
        /// </summary>
        public static string CheckEcu(DBC DbcEdit)
        {
            string strErr = string.Empty;
            try
            {
                int nCount = 0;
                foreach (var item in DbcEdit.Nodes)
                {
                    if (string.IsNullOrWhiteSpace(item.Name))
                    {
                        strErr = string.Format(Resource2.LineIsEmpty, "ECU", nCount + 1);
                        return strErr;
                    }
                    // Searching from nCount + 1 compares each node only with those after it.
                    int nIndex = DbcEdit.Nodes.FindIndex(nCount + 1, p => { return p.Equals(item); });
                    if (nIndex != -1)
                    {
                        strErr = string.Format(ResourceN.EcuListeSameAsLine, nCount + 1, nIndex + 1, "ECU");
                        return strErr;
                    }
                    nCount++;
                }
                return strErr;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return strErr;
            }
        }

        /// <summary>
        /// On a right-click over a grid header, opens the given column menu at the mouse's screen
        /// position. Left clicks and a null menu do nothing.
        /// </summary>
        public static void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e, DataGridViewHeadMenu dgvHeadMenu)
        {
            try
            {
                if (e.Button == MouseButtons.Right && dgvHeadMenu != null)
                {
                    if (!(sender is DataGridView))
                    {
                        return;
                    }
                    dgvHeadMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
