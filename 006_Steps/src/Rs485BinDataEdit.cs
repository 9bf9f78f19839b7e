/*
 * Edits a list of RS485 binary send messages held in memory and saves it as an XML DBC file. The
 * left grid shows every message and the right grid shows the data-increment rows of one message,
 * Rs485BinMsgViewEdit, which changes when a message row is clicked, inserted, pasted or deleted.
 * Both grids run in virtual mode: CellValueNeeded reads cells from the view objects in BinDbcView
 * and CellValuePushed writes them back, so refreshing a grid means resetting its RowCount. Cell
 * edits, menu commands and the top controls mark the file dirty through FileChanged, which puts an
 * asterisk in the title. CtrolToDbc validates everything and copies the lists and pack controls
 * into a DBC, either for saving or, with only the checked messages, for btnOk_Click.
 */
using Common;
using CommonCtrl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;

namespace Steps
{
    public partial class Rs485BinDataEdit : Form
    {
        /// <summary>
        /// Unsaved-edit flag: drives the asterisk in RefreshTitle and the save prompt in
        /// CheckDbcSave. FileChanged sets it; a successful save, New and Open clear it.
        /// </summary>
        private bool _isFileChanged = false;
        /// <summary>
        /// Broader change flag exposed through IsChanged. It is also set by selection changes that
        /// do not dirty the file. This class only ever sets it to true, so only outside code can
        /// clear it.
        /// </summary>
        private bool _isChanged = false;
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        /// <summary>
        /// Read by EnableEditManage once, on Load, and again by every menu handler when it runs.
        /// The setter only stores the value, so changing it after Load does not touch the panels or
        /// the grids' ReadOnly state.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set
            {
                _enableEdit = value;
            }
        }

        /// <summary>
        /// Holds the message list shown in the left grid. Its ListRs485BinMsgView is indexed by row
        /// number everywhere in this class, so its order must match the grid rows.
        /// </summary>
        private DbcView BinDbcView = new DbcView();
        /// <summary>
        /// Message whose ListDataAdd fills the right grid. Many handlers replace it, and when there
        /// are no messages it is a blank view, so the right grid reads from it without null checks.
        /// </summary>
        private Rs485BinMsgView Rs485BinMsgViewEdit = new Rs485BinMsgView(false);

        /// <summary>
        /// Copy buffers keyed by whether the copied rows were contiguous. Each copy clears the
        /// buffer first, so it holds at most one entry, and paste reads that entry through First()
        /// whatever its key.
        /// </summary>
        private Dictionary<bool, List<Rs485BinMsgView>> dicCopyRs485BinMsg = new Dictionary<bool, List<Rs485BinMsgView>>();
        private Dictionary<bool, List<DataAddView>> dicCopyDataAdd = new Dictionary<bool, List<DataAddView>>();

        /// <summary>
        /// While true, text and cell changes do not mark the file dirty. It is raised around the
        /// constructor and around RefreshPackCtrol in btnOpen_Click, where controls are filled from
        /// a DBC rather than typed into.
        /// </summary>
        bool _isLoading = false;

        /// <summary>
        /// Current file path. RefreshPackCtrol loads it from a DBC, the save dialog replaces it,
        /// CtrolToDbc writes it back into the DBC, and it is shown in the title.
        /// </summary>
        string _Path = string.Empty;

        BinDataWnd.ShowMode _binDataShowMode = BinDataWnd.ShowMode.Normal;
        public BinDataWnd.ShowMode BinDataShowMode
        {
            get { return _binDataShowMode; }
            set { _binDataShowMode = value; }
        }

        /// <summary>
        /// Result of btnOk_Click: a new DBC holding only the checked messages plus the pack
        /// settings, for the caller to read after a true return.
        /// </summary>
        DBC _binDbc;
        public DBC BinDbc
        {
            get { return _binDbc; }
            set { _binDbc = value; }
        }

        /// <summary>
        /// Builds the form from a DBC and a show mode, with _isLoading raised so the setup does not
        /// count as an edit.
        /// </summary>
        public Rs485BinDataEdit(DBC dbc, BinDataWnd.ShowMode Showmode)
        {
            _isLoading = true;
            InitializeComponent();
            // Combo items must exist before RefreshPackCtrol, because it sets SelectedIndex from
            // enum values and an index with no item would throw.
            InitComBox();
            BinDataShowMode = Showmode;

            // Fills the top controls from the passed DBC. Init may call it again with the copy
            // reloaded from disk.
            RefreshPackCtrol(dbc);
            RefreshLanguage();
            VisibleManage();

            Init(dbc);
            _isLoading = false;
        }

        /// <summary>
        /// 组件可见性管理
        /// </summary>
        private void VisibleManage()
        {
            //自控回显中不允许有选择框
            if (BinDataShowMode == BinDataWnd.ShowMode.CtrlRedisplay
                || BinDataShowMode == BinDataWnd.ShowMode.Redisplay)
            {
                // In both redisplay modes the selection column is hidden, so no message can be
                // ticked or unticked there.
                colCheck.Visible = false;
            }

        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rs485BinDataEdit_Load(object sender, EventArgs e)
        {
            // Title and edit locking are applied on Load rather than in the constructor.
            // RefreshTitle looks at ParentForm, which is only known once the form has been placed
            // in its host.
            RefreshTitle();
            EnableEditManage();
        }

        /// <summary>
        /// 关闭时检查是否保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Rs485BinDataEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close when the user chose to save and the save was cancelled or failed.
            // Answering No closes without saving.
            if (!CheckDbcSave())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 编辑框的允许与禁用
        /// </summary>
        private void EnableEditManage()
        {
            // Does nothing when editing is allowed. Otherwise it passes the top and remark panels
            // to Rs485Edit.EnableControl and makes both grids read-only.
            if (!_enableEdit)
            {
                Rs485Edit.EnableControl(panelTop);
                Rs485Edit.EnableControl(panel1);
                
                dataGridViewMsg.ReadOnly = true;
                dataGridViewAutoAdd.ReadOnly = true;
            }
        }

        /// <summary>
        /// Loads messages into the grids. In Normal and CtrlBinData modes it prefers the file on
        /// disk and then ticks the messages that the passed DBC contains.
        /// </summary>
        public void Init(DBC dbc)
        {
            try
            {
                DBC dbcInit = dbc;

                //选择Dbc时或者自控发送时，单个Dbc时，单独打开文件回显编辑
                if (BinDataShowMode == BinDataWnd.ShowMode.Normal
                    || BinDataShowMode == BinDataWnd.ShowMode.CtrlBinData)
                {
                    //文件存在，回显
                    if (File.Exists(dbc.DBCFilePath))
                    {
                        // The file on disk replaces the passed DBC as the source of messages and
                        // pack settings. A load that returns null falls back to an empty DBC, so
                        // the grids come up empty rather than failing.
                        dbcInit = XmlDBC.LoadFile(dbc.DBCFilePath);
                        if (dbcInit == null)
                        {
                            dbcInit = new DBC();
                        }

                        RefreshPackCtrol(dbcInit);
                    }
                }

                // In the redisplay modes, or when no file exists, the passed DBC itself fills the
                // grids.
                InitDataGridView(dbcInit);

                //自控发送时 将参数勾选
                if (BinDataShowMode == BinDataWnd.ShowMode.Normal
                    || BinDataShowMode == BinDataWnd.ShowMode.CtrlBinData)
                {
                    // Ticks use the DBC that was passed in, not the reloaded one, so the caller's
                    // message set decides which rows of the file start selected.
                    InitSelectDBC(dbc);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 勾选选中的消息
        /// </summary>
        /// <param name="dbcSelect"></param>
        private void InitSelectDBC(DBC dbcSelect)
        {
            try
            {
                // For each message of the given DBC, finds the first list entry that Equals
                // reports as matching and ticks it. Messages with no match are ignored.
                foreach (var item in dbcSelect.messages)
                {
                    var index = BinDbcView.ListRs485BinMsgView.FindIndex(
                        p => p.Equals(item)
                        );

                    if (index != -1)
                    {
                        BinDbcView.ListRs485BinMsgView[index].Select = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化dataGridView 
        /// </summary>
        public void InitDataGridView(DBC dbc)
        {
            try
            {
                //赋值数据到查看类中
                BinDbcView.ListRs485BinMsgView = BinDbcView.GetRs485BinMsgView(dbc);

                // Setting RowCount makes the virtual-mode grid ask CellValueNeeded for each
                // visible cell of the rebuilt list.
                dataGridViewMsg.RowCount = BinDbcView.ListRs485BinMsgView.Count;

                // Picks which message the right grid shows. It keeps the current row if that row
                // still exists, takes row 0 when there is no current cell, and stays on a blank
                // view when the list is empty. For example, with the current cell on row 5 and
                // only 3 messages loaded, the blank view stays.
                Rs485BinMsgViewEdit = new Rs485BinMsgView(false);
                //默认显示header表
                if (BinDbcView.ListRs485BinMsgView.Count > 0)
                {
                    if (dataGridViewMsg.CurrentCell != null)
                    {
                        int iSelectRow = dataGridViewMsg.CurrentCell.RowIndex;
                        if (BinDbcView.ListRs485BinMsgView.Count > iSelectRow)
                        {
                            Rs485BinMsgViewEdit = BinDbcView.ListRs485BinMsgView[iSelectRow];
                        }
                    }
                    else
                    {
                        Rs485BinMsgViewEdit = BinDbcView.ListRs485BinMsgView[0];
                    }
                }

                // Format-column visibility follows the chosen message's data type before the grids
                // are redrawn.
                SetColDataFormatVisable(Rs485BinMsgViewEdit.DataType);
                RefreshDataGridView();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        //初始化combox
        private void InitComBox()
        {
            //循环类型
            comboBoxCycleType.Items.Clear();
            // Item order matters: CtrolToDbc casts SelectedIndex straight to DBC.CycleType and
            // DBC.SendMode, and RefreshPackCtrol does the reverse, so index 0 and 1 must keep
            // their enum meaning. comboBoxCycleType_SelectedIndexChanged also compares the text
            // against PacketLoop.
            comboBoxCycleType.Items.Add(Common.Resource.Resource.FrameLoop);
            comboBoxCycleType.Items.Add(Common.Resource.Resource.PacketLoop);

            //发送方式
            colSendType.Items.Clear();
            // The same two send-mode items are used for the per-message column and for the pack
            // combo.
            colSendType.Items.Add(Common.Resource.Resource.ManySend);
            colSendType.Items.Add(Common.Resource.Resource.CycleSend);

            comboBoxPackSendType.Items.Clear();
            comboBoxPackSendType.Items.Add(Common.Resource.Resource.ManySend);
            comboBoxPackSendType.Items.Add(Common.Resource.Resource.CycleSend);

            //字节顺序
            colOrder.Items.Clear();
            // The two byte-order names are fixed strings rather than resources.
            colOrder.Items.Add("Motorola");
            colOrder.Items.Add("Intel");

            //数据递增
            colAdd.Items.Clear();
            colAdd.Items.Add(Common.Resource.Resource.yes);
            colAdd.Items.Add(Common.Resource.Resource.no);

            //数据类型
            colDataType.Items.Clear();
            // Data-type and input-type items are generated from DBC lists. Their positions become
            // the byte indexes that SetColDataFormatVisable and the DataType checks compare
            // against.
            foreach (DBC.SignalDataType item in DBC.DefaultSignalDataType)
            {
                colDataType.Items.Add(DBC.SignalDataTypeStr(item));
            }

            //数据格式
            colDataFormat.Items.Clear();
            // Format items come from BitRegister.Rs485FormatType in that order. The DataFormat
            // values checked in CheckDataAddInfo refer to those entries.
            foreach (BitRegister.FormatType item in BitRegister.Rs485FormatType)
            {
                colDataFormat.Items.Add(BitRegister.FormatToStr(item));
            }

            //字符串输入方式
            colInputType.Items.Clear();
            foreach (DBC.InputType item in DBC.DefaultInputType)
            {
                colInputType.Items.Add(DBC.InputTypeStr(item));
            }
        }

        /// <summary>
        /// 刷新文字
        /// </summary>
        private void RefreshLanguage()
        {
            // Replaces the designer's fixed header and label texts with resource strings. Each top
            // label also gets the same text as a tooltip, because the labels are narrow and wrap.
            colIndex.HeaderText = Common.Resource.Resource.index;
            colCheck.HeaderText = Common.Resource.Resource.select;
            colMsgName.HeaderText = Common.Resource.Resource.Name;
            colReqData.HeaderText = Common.Resource.Resource.RequestFrameData;
            colResHead.HeaderText = Common.Resource.Resource.ResponseHeader;
            colResTail.HeaderText = Common.Resource.Resource.ResponseEndOfFrame;
            colResLen.HeaderText = Common.Resource.Resource.ResponseFrameLen;
            colSendNum.HeaderText = Common.Resource.Resource.TheNumberOfTransmissions;
            colInterval.HeaderText = Common.Resource.Resource.Interval + "(ms)";
            colSendType.HeaderText = Common.Resource.Resource.sendType;
            colDataType.HeaderText = Common.Resource.Resource.dataType;
            colInputType.HeaderText = Common.Resource.Resource.StringInputType;


            colAddIndex.HeaderText = Common.Resource.Resource.index;
            colAdd.HeaderText = Common.Resource.Resource.DataIncrement;
            colOrder.HeaderText = Common.Resource.Resource.Order;
            colAddStart.HeaderText = Common.Resource.Resource.StartByte;
            colAddLen.HeaderText = Common.Resource.Resource.ByteLength;
            colAddStep.HeaderText = Common.Resource.Resource.IncrementalStep;
            colAddMax.HeaderText = Common.Resource.Resource.IncrementalLimit;
            colDataFormat.HeaderText = Common.Resource.Resource.DataFormat;

            // The bus-number label belongs to txtRs485BusIndex, whose value CtrolToDbc stores in
            // dbc.CanID.
            labRs485BusIndex.Text = Common.Resource.Resource.BusNumber;
            toolTip1.SetToolTip(labRs485BusIndex, Common.Resource.Resource.BusNumber);
            labRemark.Text = Common.Resource.Resource.remark;
            toolTip1.SetToolTip(labRemark, Common.Resource.Resource.remark);
            labCycleType.Text = Common.Resource.Resource.LoopType;
            toolTip1.SetToolTip(labCycleType, Common.Resource.Resource.LoopType);
            labPackSend.Text = Common.Resource.Resource.NumberOfPacketsSent;
            toolTip1.SetToolTip(labPackSend, Common.Resource.Resource.NumberOfPacketsSent);
            labPackInterval.Text = Common.Resource.Resource.PacketInterval + "(ms)";
            toolTip1.SetToolTip(labPackInterval, Common.Resource.Resource.PacketInterval + "(ms)");
            labPackSendType.Text = Common.Resource.Resource.PackSendType;
            toolTip1.SetToolTip(labPackSendType, Common.Resource.Resource.PackSendType);
            lblAdjacentInterval.Text = Common.Resource.Resource.AdjacentFrameInterval + "(ms)";
            toolTip1.SetToolTip(lblAdjacentInterval, Common.Resource.Resource.AdjacentFrameInterval + "(ms)");

            //右键菜单 
            MsgMenuItemDelete.Text = Common.Resource.Resource.delete;
            MsgMenuItemClear.Text = Common.Resource.Resource.Clear;
            MsgMenuItemSelect.Text = Common.Resource.Resource.select;
            MsgMenuItemCancel.Text = Common.Resource.Resource.cancel;
            MsgMenuItemSelectAll.Text = Common.Resource.Resource.selectAll;
            MsgMenuItemInvertSelect.Text = Common.Resource.Resource.InverseSelection;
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
        }

        #region Msg表

        /// <summary>
        /// 表格数据赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMsg_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Virtual-mode getter. Rows past the list or columns past Rs485BinSendMsgCol are
                // left without a value, which covers the moment after RowCount is reset.
                if (e.RowIndex < 0 || e.ColumnIndex < 0
                    || e.RowIndex >= BinDbcView.ListRs485BinMsgView.Count
                    || e.ColumnIndex >= DbcView.Rs485BinSendMsgCol.Length)
                {
                    return;
                }

                // Rs485BinSendMsgCol maps a grid column index to a column kind, so its order must
                // match the column order set up in the designer.
                Rs485BinMsgView Rs485MsgViewInfo = BinDbcView.ListRs485BinMsgView[e.RowIndex];
                DbcView.ColType colType = DbcView.Rs485BinSendMsgCol[e.ColumnIndex];

                // Row number and check state are produced here. Every other column kind is read
                // through DbcView.GetValue.
                switch (colType)
                {
                    case DbcView.ColType.ColIndex:
                        OnIndex(e);
                        break;
                    case DbcView.ColType.ColCheck:
                        OnCheck(Rs485MsgViewInfo, e);
                        break;
                    default:
                        e.Value = DbcView.GetValue(colType, Rs485MsgViewInfo);
                        break;
                }

                //发送间隔，间隔型时置为只读
                if (colType == DbcView.ColType.ColFrameSend && Rs485MsgViewInfo.SendType == 1)
                {
                    // When the column kind is ColFrameSend and the message's SendType is 1, the
                    // send-count cell of that row is locked. dataGridViewMsg_CellEnter recomputes
                    // the same lock whenever that cell is entered.
                    dataGridViewMsg.Rows[e.RowIndex].Cells[colSendNum.Index].ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 序号
        /// </summary>
        /// <param name="e"></param>
        private void OnIndex(DataGridViewCellValueEventArgs e)
        {
            // Row numbers are 1-based for display, so row 0 shows "1". Both grids use this.
            e.Value = (e.RowIndex + 1).ToString();
        }

        private void OnCheck(Rs485BinMsgView Rs485MsgViewInfo, DataGridViewCellValueEventArgs e)
        {
            e.Value = Rs485MsgViewInfo.Select;
        }

        /// <summary>
        /// 表格修改时赋值数据到模型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMsg_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0
                    || e.RowIndex >= BinDbcView.ListRs485BinMsgView.Count
                    || e.ColumnIndex >= DbcView.Rs485BinSendMsgCol.Length)
                {
                    return;
                }

                Rs485BinMsgView Rs485MsgViewInfo = BinDbcView.ListRs485BinMsgView[e.RowIndex];
                DbcView.ColType colType = DbcView.Rs485BinSendMsgCol[e.ColumnIndex];

                if (colType == DbcView.ColType.ColCheck)
                {
                    // The selection column is written straight to Select; every other column goes
                    // through the view's SetValue with the column kind.
                    SetCheck(Rs485MsgViewInfo, e);
                }
                else
                {
                    Rs485MsgViewInfo.SetValue(colType, e.Value);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 设置选择
        /// </summary>
        /// <param name="msgViewInfo"></param>
        /// <param name="e"></param>
        private void SetCheck(Rs485BinMsgView Rs485MsgViewInfo, DataGridViewCellValueEventArgs e)
        {
            // The pushed value is unboxed as bool. This relies on colCheck being a check-box
            // column, which always pushes a bool.
            if ((bool)e.Value)
            {
                Rs485MsgViewInfo.Select = true;
            }
            else
            {
                Rs485MsgViewInfo.Select = false;
            }
        }

        /// <summary>
        /// 点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMsg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0
                    || e.RowIndex >= BinDbcView.ListRs485BinMsgView.Count)
                {
                    return;
                }

                // Clicking any cell of a message row makes that message the one whose increment
                // rows are edited on the right.
                Rs485BinMsgViewEdit = BinDbcView.ListRs485BinMsgView[e.RowIndex];

                SetColDataFormatVisable(Rs485BinMsgViewEdit.DataType);

                // Setting RowCount to 0 and then to the count makes the virtual grid drop rows
                // that belonged to the previous message before it re-queries the new list.
                dataGridViewAutoAdd.RowCount = 0;
                dataGridViewAutoAdd.RowCount = Rs485BinMsgViewEdit.ListDataAdd.Count;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 编辑控件显示时，设置输入限制并绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMsg_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Runs each time an editor opens, so the input rules of the shared editing control
                // follow the message's current DataType.
                DataGridViewCell cell = dataGridViewMsg.CurrentCell;

                if (dataGridViewMsg.CurrentCell is DataGridViewTextBoxCell)
                {
                    //请求帧数据、回应帧头、回应帧尾
                    if (cell.ColumnIndex == colReqData.Index
                        || cell.ColumnIndex == colResHead.Index
                        || cell.ColumnIndex == colResTail.Index)
                    {
                        // The editor is kept in txtBoxCellData so that dataGridViewMsg_CellEndEdit
                        // can detach the handler added below.
                        txtBoxCellData = (LimitTextBox)e.Control;

                        // DataType 1 and 2 switch the request and response columns to a character
                        // pattern; other types keep the hex-and-space pattern that the designer
                        // set on colReqData.
                        if (Rs485BinMsgViewEdit.DataType == 1
                            || Rs485BinMsgViewEdit.DataType == 2)
                        {
                            txtBoxCellData.RegexValue = "^[\\x00 -\\x7F]+$";
                            txtBoxCellData.TextInputType = LimitTextBox.InputType.Regex;
                        }
                        else
                        {
                            txtBoxCellData.RegexValue = "^[0-9A-Fa-f\\s]+$";
                            txtBoxCellData.TextInputType = LimitTextBox.InputType.Regex;
                        }

                        // Attached once per edit session and removed in CellEndEdit.
                        // txtData_TextChanged then reformats hex input and keeps the response
                        // length in step.
                        txtBoxCellData.TextChanged += new EventHandler(txtData_TextChanged);
                    }
                }
                else if (dataGridViewMsg.CurrentCell is DataGridViewComboBoxCell
                    && cell.ColumnIndex == colDataType.Index)
                {
                    //数据类型
                    ComboBox comboBox = e.Control as ComboBox;
                    if (comboBox == null)
                    {
                        return;
                    }

                    // A data-type change is reacted to as soon as the selection changes, so the
                    // format column shows or hides before the edit is committed.
                    comboBox.SelectedIndexChanged += new EventHandler(comboBoxCell_SelectedIndexChanged);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Text editor of the message grid while a request, header or tail cell is being edited;
        /// null otherwise.
        /// </summary>
        LimitTextBox txtBoxCellData;

        /// <summary>
        /// 控件失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMsg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Detaching here matters because the grid reuses one editing control, and a
                // handler left attached would run again when another column is edited.
                if (txtBoxCellData != null)
                {
                    txtBoxCellData.TextChanged -= txtData_TextChanged;

                    txtBoxCellData = null;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewMsg_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // Every committed edit sets _isChanged. Only columns other than selection and row
                // number dirty the file, and only once until the next save, so the title is not
                // rebuilt on every keystroke.
                if (!_isLoading)
                {
                    bool isFileChanged = _isFileChanged;
                    _isChanged = true;
                    if (e.ColumnIndex != colCheck.Index && !isFileChanged
                        && e.ColumnIndex != colIndex.Index)
                    {
                        FileChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 编辑时立即触发CellValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMsg_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                // Committing while the cell is dirty makes check boxes and combo boxes push their
                // value and raise CellValueChanged at once, instead of waiting for the cell to
                // lose focus.
                if (dgv.IsCurrentCellDirty)
                {
                    dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 使用间隔初始化时，禁用发送次数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMsg_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the send-count column is handled. Its lock is recomputed from SendType each
                // time the cell is entered: locked when it is 1, editable otherwise.
                if (e.ColumnIndex == colSendNum.Index)
                {
                    if (e.RowIndex >= BinDbcView.ListRs485BinMsgView.Count)
                    {
                        return;
                    }

                    Rs485BinMsgView Rs485MsgViewInfo = BinDbcView.ListRs485BinMsgView[e.RowIndex];

                    var igrd = false;
                    if (Rs485MsgViewInfo.SendType == 1)
                    {
                        igrd = true;
                    }

                    // Assigning the lock on entry also unlocks a cell that CellValueNeeded locked
                    // earlier, once SendType has changed back.
                    dataGridViewMsg.Rows[e.RowIndex].Cells[colSendNum.Index].ReadOnly = igrd;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region AutoAdd表

        /// <summary>
        /// 表格数据赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Getter for the increment grid. It reads from Rs485BinMsgViewEdit, and
                // RS485BinSendDataAddCol plays the same column-order role here that
                // Rs485BinSendMsgCol plays for messages.
                if (e.RowIndex < 0 || e.ColumnIndex < 0
                    || e.RowIndex >= Rs485BinMsgViewEdit.ListDataAdd.Count
                    || e.ColumnIndex >= DbcView.RS485BinSendDataAddCol.Length)
                {
                    return;
                }

                DataAddView dataAddInfo = Rs485BinMsgViewEdit.ListDataAdd[e.RowIndex];
                DbcView.ColType colType = DbcView.RS485BinSendDataAddCol[e.ColumnIndex];

                // Row number comes from OnIndex; all other cells are formatted by DbcView.GetValue
                // for the increment row.
                if (colType == DbcView.ColType.ColIndex)
                {
                    OnIndex(e);
                }
                else
                {
                    e.Value = DbcView.GetValue(colType, dataAddInfo);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 表格修改时赋值数据到模型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0
                    || e.RowIndex >= Rs485BinMsgViewEdit.ListDataAdd.Count)
                {
                    return;
                }

                DataAddView dataAddInfo = Rs485BinMsgViewEdit.ListDataAdd[e.RowIndex];
                DbcView.ColType colType = DbcView.RS485BinSendDataAddCol[e.ColumnIndex];

                // Writes the edited value into the increment row of the current message. The
                // DataAddView does the conversion according to the column kind.
                dataAddInfo.SetValue(colType, e.Value);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Attaching a handler, even an empty one, stops DataGridView from showing its default
        /// error dialog when a cell value cannot be formatted or parsed.
        /// </summary>
        private void dataGridViewAutoAdd_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dataGridViewAutoAdd_Scroll(object sender, ScrollEventArgs e)
        {
            // Forces a full repaint of the increment grid after scrolling.
            dataGridViewAutoAdd.Invalidate();
        }

        private void dataGridViewAutoAdd_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (!_isLoading)
            {
                // Unlike the message grid, this sets _isFileChanged itself. FileChanged is still
                // called once, on the first edit, so that the title gains its asterisk.
                bool isFileChanged = _isFileChanged;
                _isFileChanged = true;
                _isChanged = true;
                if (e.ColumnIndex != colAddIndex.Index && !isFileChanged)
                {
                    FileChanged();
                }
            }
        }

        /// <summary>
        /// msg表选中时使起始字节数范围变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Reads the current row so the start byte already entered in that row can bound
                // the length editor.
                DataGridViewCell cell = dataGridViewAutoAdd.CurrentCell;
                DataGridViewRow row = dataGridViewAutoAdd.Rows[cell.RowIndex];

                if (dataGridViewAutoAdd.CurrentCell is DataGridViewComboBoxCell)
                {
                    //数据格式
                    if (cell.ColumnIndex == colDataFormat.Index)
                    {
                        ComboBox comboBox = e.Control as ComboBox;
                        if (comboBox == null)
                        {
                            return;
                        }

                        comboBox.SelectedIndexChanged += comboBoxDataFormat_SelectedIndexChanged;
                    }
                }
                else if (dataGridViewAutoAdd.CurrentCell is DataGridViewTextBoxCell)
                {
                    //起始字节
                    if (cell.ColumnIndex == colAddStart.Index)
                    {
                        // The start-byte editor allows at most the last byte index of the request
                        // data. For example, a request of 6 bytes gives a maximum of 5; an empty
                        // request gives -1.
                        txtAddStart = (LimitTextBox)e.Control;

                        // The byte count comes from DBCMessage.GetListData using the message's
                        // data type and input type, the same call that CheckDataAddInfo uses, so
                        // editor limits and validation agree.
                        int msgLen = DBCMessage.GetListData(Rs485BinMsgViewEdit.strReqData, Rs485BinMsgViewEdit.DataType, Rs485BinMsgViewEdit.InputType).Count;
                        txtAddStart.Max = msgLen - 1;
                        txtAddStart.TextChanged += new EventHandler(txtAddStart_TextChanged);
                    }
                    else if (cell.ColumnIndex == colAddLen.Index)
                    {
                        int msgLen = DBCMessage.GetListData(Rs485BinMsgViewEdit.strReqData, Rs485BinMsgViewEdit.DataType, Rs485BinMsgViewEdit.InputType).Count;
                        LimitTextBox txt = e.Control as LimitTextBox;
                        if (txt == null)
                        {
                            return;
                        }

                        // For DataType 2 the length is limited to between 2 and 16, the same upper
                        // bound that CheckDataAddInfo checks together with evenness.
                        if (Rs485BinMsgViewEdit.DataType == 2)
                        {
                            txt.Max = 16;
                            txt.Min = 2;
                        }
                        else
                        {
                            string startByteStr = string.Empty;
                            if (row.Cells[colAddStart.Index].Value != null)
                            {
                                startByteStr = row.Cells[colAddStart.Index].Value.ToString();
                            }
                            // Other types allow up to 8 bytes, cut down to what remains after the
                            // start byte. For example, a 10-byte request with start 5 gives min(5,
                            // 8) = 5; with no start entered it gives min(10, 8) = 8.
                            int byteLen = Math.Min(msgLen, 8);

                            if (!string.IsNullOrWhiteSpace(startByteStr))
                            {
                                byte startByte = 0;
                                // The start is parsed as a byte, so a start above 255 or
                                // unparsable text counts as 0 here and the bound falls back to
                                // min(msgLen, 8).
                                byte.TryParse(startByteStr, out startByte);

                                byteLen = Math.Min(msgLen - startByte, 8);
                            }

                            txt.Max = byteLen;
                            txt.Min = 1;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 减去事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Detaches the start-byte handler so that it does not run when the same editing
                // control is reused for other columns.
                if (txtAddStart != null)
                {
                    txtAddStart.TextChanged -= txtAddStart_TextChanged;

                    txtAddStart = null;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 离开编辑时检测是否符合规范
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // With empty request data every range check would fail, so only the empty-field
                // and duplicate checks run. The full range check happens again in CtrolToDbc
                // before saving.
                bool bCheckReqDataLen = true;
                //请求帧数据为空时，不检查数据增加的数据范围

                if (string.IsNullOrWhiteSpace(Rs485BinMsgViewEdit.strReqData))
                {
                    bCheckReqDataLen = false;
                }

                // A non-empty result is shown and focus is kept on the increment grid by
                // cancelling validation, until the rows are fixed.
                string strErr = CheckDataAddInfo(Rs485BinMsgViewEdit, bCheckReqDataLen);

                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr);
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 数据格式选项修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Writes the chosen format text into the current cell as soon as the selection
                // changes, so the row value is updated before the editor closes.
                ComboBox comboBox = sender as ComboBox;
                if (comboBox == null)
                {
                    return;
                }

                DataGridViewCell cell = dataGridViewAutoAdd.CurrentCell;
                if (cell != null)
                {
                    cell.Value = comboBox.Text;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion
        #region 表格右键方法

        /// <summary>
        /// 表格右击菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuStripMsg_Opening(object sender, CancelEventArgs e)
        {
            // Neither context menu opens in read-only mode or when the click lands on the column
            // header band. The Y position is compared with ColumnHeadersHeight in grid
            // coordinates.
            if (!_enableEdit)
            {
                e.Cancel = true;
                return;
            }

            //获取发送者
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms == null) { return; }

            DataGridView dataGridView = cms.SourceControl as DataGridView;
            if (dataGridView == null) { return; }

            //判断右键点击时，是否点击在列表上面
            if (dataGridView.PointToClient(MousePosition).Y < dataGridView.ColumnHeadersHeight)
            {
                e.Cancel = true;
                return;
            }

            //是否有复制的内容
            if (dicCopyRs485BinMsg == null || dicCopyRs485BinMsg.Count <= 0)
            {
                // Paste entries stay disabled until something has been copied. After that,
                // Rs485Edit.GetPasteEnabled decides for the clicked grid, and "paste from next
                // line" follows the same state.
                MsgMenuItemPaste.Enabled = false;
                MsgMenuItemNextLine.Enabled = false;
            }
            else
            {
                MsgMenuItemPaste.Enabled = Rs485Edit.GetPasteEnabled(dataGridView);
                MsgMenuItemNextLine.Enabled = MsgMenuItemPaste.Enabled;
            }
        }

        /// <summary>
        /// 向上插入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // With no current cell the new message goes in at row 0.
                int iCurrCell = 0;
                //判断是否有选中列
                if (dataGridViewMsg != null && dataGridViewMsg.CurrentCell != null)
                {
                    iCurrCell = dataGridViewMsg.CurrentCell.RowIndex;
                }

                //头部插入
                if (BinDbcView.ListRs485BinMsgView.Count >= iCurrCell)
                {
                    //插入默认数据
                    BinDbcView.ListRs485BinMsgView.Insert(iCurrCell, new Rs485BinMsgView(true));

                    //修改选择
                    Rs485BinMsgViewEdit = BinDbcView.ListRs485BinMsgView[iCurrCell];
                    // Each new message starts with one increment row: start byte 0, length 1 and
                    // step 1.
                    DataAddView dataAddInfo = new DataAddView();
                    dataAddInfo.StartByte = "0";
                    dataAddInfo.Len = "1";
                    dataAddInfo.StepLen = "1";
                    Rs485BinMsgViewEdit.ListDataAdd.Insert(0, dataAddInfo);

                    // The new message becomes the edited one, so the right grid shows its single
                    // default increment row once the grids are refreshed.
                    SetColDataFormatVisable(Rs485BinMsgViewEdit.DataType);

                    //刷新表格
                    RefreshDataGridView();
                    //当前项移动
                    dataGridViewMsg.CurrentCell = dataGridViewMsg.Rows[iCurrCell].Cells[0];
                    // Moving the current cells after the refresh keeps both selections on the
                    // inserted message and its first increment row. Row 0 always exists because
                    // one increment row was just added.
                    dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[0].Cells[0];
                }

                // Inserting a row always dirties the file, whatever state it was in before.
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 向下插入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                int iCurrCell = 0;
                //判断是否有选中列
                if (dataGridViewMsg != null && dataGridViewMsg.CurrentCell != null)
                {
                    iCurrCell = dataGridViewMsg.CurrentCell.RowIndex;
                }

                // An empty list puts the new message at 0; otherwise it goes just below the
                // current row. For example, current row 2 inserts at 3.
                if (BinDbcView.ListRs485BinMsgView.Count == 0)
                {
                    iCurrCell = 0;
                }
                else
                {
                    iCurrCell++;
                }

                //插入默认数据
                BinDbcView.ListRs485BinMsgView.Insert(iCurrCell, new Rs485BinMsgView(true));

                //修改选择
                Rs485BinMsgViewEdit = BinDbcView.ListRs485BinMsgView[iCurrCell];
                // Same default increment row as in the insert-above command.
                DataAddView dataAddInfo = new DataAddView();
                dataAddInfo.StartByte = "0";
                dataAddInfo.Len = "1";
                dataAddInfo.StepLen = "1";
                Rs485BinMsgViewEdit.ListDataAdd.Insert(0, dataAddInfo);

                SetColDataFormatVisable(Rs485BinMsgViewEdit.DataType);
                //刷新表格
                RefreshDataGridView();
                //当前项移动
                dataGridViewMsg.CurrentCell = dataGridViewMsg.Rows[iCurrCell].Cells[0];
                dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[0].Cells[0];

                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // Deletion asks for confirmation first; any answer other than Yes leaves both
                // lists untouched.
                if (MessageBox.Show(Common.Resource.Resource.makeSureDelete,
                    Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Resolves the grid from the menu item that was clicked, falling back to the
                // message grid, for example when the command comes from a shortcut.
                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewMsg;
                }

                // Each selected index is removed from the list and from the grid rows, in the
                // order that GetSelectRow returns them when called with false.
                foreach (KeyValuePair<int, DataGridViewRow> item in NetCommWnd.GetSelectRow(dataGridView, false))
                {
                    BinDbcView.ListRs485BinMsgView.RemoveAt(item.Key);
                    dataGridView.Rows.RemoveAt(item.Key);
                }

                int iCurrCell = 0;
                //判断是否有选中列
                if (dataGridView != null && dataGridView.CurrentCell != null)
                {
                    iCurrCell = dataGridView.CurrentCell.RowIndex;
                }

                // The row that is current after removal becomes the edited message if it is still
                // in range. An empty list resets the edited message to a blank view so the right
                // grid shows nothing.
                if (BinDbcView.ListRs485BinMsgView.Count > iCurrCell)
                {
                    Rs485BinMsgViewEdit = BinDbcView.ListRs485BinMsgView[iCurrCell];
                }
                if (BinDbcView.ListRs485BinMsgView.Count == 0)
                {
                    Rs485BinMsgViewEdit = new Rs485BinMsgView(false);
                }

                //刷新表格
                RefreshDataGridView();

                FileChanged();

                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    return;
                }

                // Ticks every selected row. _isChanged is set only if at least one row was
                // unticked before.
                foreach (KeyValuePair<int, DataGridViewRow> item in NetCommWnd.GetSelectRow(dataGridView))
                {
                    Rs485BinMsgView Rs485MsgViewInfo = BinDbcView.ListRs485BinMsgView[item.Key];
                    if (!Rs485MsgViewInfo.Select)
                    {
                        _isChanged = true;
                    }
                    Rs485MsgViewInfo.Select = true;
                }

                // The menu is closed by hand before the grid is redrawn.
                ContextMenuStrip contextMenuStrip = Rs485Edit.GetContextMenuStrip(sender);
                if (contextMenuStrip != null)
                {
                    contextMenuStrip.Close();
                }

                // RefreshEdit reloads an open check-box editor from the model, and Invalidate
                // repaints the other cells through CellValueNeeded.
                dataGridView.RefreshEdit();
                dataGridView.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // Ticks every message, not only the visible ones. _isChanged is raised only if
                // some message was unticked. btnOpen_Click also calls this after loading a file.
                foreach (Rs485BinMsgView item in BinDbcView.ListRs485BinMsgView)
                {
                    if (!item.Select)
                    {
                        _isChanged = true;
                    }
                    item.Select = true;
                }

                dataGridViewMsg.RefreshEdit();
                dataGridViewMsg.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemInvertSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                foreach (Rs485BinMsgView Rs485MsgViewInfo in BinDbcView.ListRs485BinMsgView)
                {
                    // Flips every message's tick.
                    Rs485MsgViewInfo.Select = !Rs485MsgViewInfo.Select;
                }
                // Set unconditionally, since inverting a non-empty list always changes something.
                _isChanged = true;
                dataGridViewMsg.RefreshEdit();
                dataGridViewMsg.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    return;
                }
                // Unticks the selected rows, raising _isChanged only for rows that were ticked.
                foreach (KeyValuePair<int, DataGridViewRow> item in NetCommWnd.GetSelectRow(dataGridView))
                {
                    Rs485BinMsgView Rs485MsgViewInfo = BinDbcView.ListRs485BinMsgView[item.Key];
                    if (Rs485MsgViewInfo.Select)
                    {
                        _isChanged = true;
                    }
                    Rs485MsgViewInfo.Select = false;
                }

                dataGridView.RefreshEdit();
                dataGridView.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // Copies whole messages from the selected rows of the message grid. With no
                // selection the previous buffer is kept.
                List<int> rows = NetCommWnd.GetSelectRow(dataGridViewMsg).Keys.ToList();
                if (rows.Count <= 0)
                {
                    return;
                }
                //清空复制内容
                dicCopyRs485BinMsg.Clear();

                // Contiguity check: rows 2, 3, 4 give 2 + 3 - 1 = 4, which equals the last row, so
                // the flag is true; rows 2 and 4 give 3, not 4, so it is false. A single row
                // counts as contiguous.
                bool IsNeighbourRow = true;
                //判断是否为连续行
                if (rows.Count > 1)
                {
                    IsNeighbourRow = rows.First() + rows.Count - 1 == rows.Last() ? true : false;
                }

                //粘贴整行
                dicCopyRs485BinMsg[IsNeighbourRow] = new List<Rs485BinMsgView>();
                // Clones are stored, so later edits to the source rows do not change what gets
                // pasted.
                foreach (int row in rows)
                {
                    dicCopyRs485BinMsg[IsNeighbourRow].Add(BinDbcView.ListRs485BinMsgView[row].Clone());
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // Pastes starting at the first selected row.
                MessagePaste(dataGridViewMsg, true);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Pastes starting just below the last selected row.
        /// </summary>
        private void MsgMenuItemNextLine_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
            {
                return;
            }

            MessagePaste(dataGridViewMsg, false);
        }

        /// <summary>
        /// 粘贴类型选择
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="bCurrent">当前行还是下一行开始</param>
        public void MessagePaste(DataGridView dataGridView, bool bCurrent = true)
        {
            // Writes the copied messages over consecutive rows, starting at the first selected row
            // or the row after the last one, and appends any that run past the end.
            try
            {
                //操作粘贴行
                //获取行
                List<int> rows = NetCommWnd.GetSelectRow(dataGridView).Keys.ToList();
                //取消转为下一行
                if (rows.Count <= 0
                    || dicCopyRs485BinMsg == null
                    || dicCopyRs485BinMsg.Count <= 0)
                {
                    return;
                }

                //开始行
                int start = rows.First();
                //下一行
                if (!bCurrent)
                {
                    // For example, with rows 1 and 2 selected this starts at row 3.
                    start = rows.Last() + 1;
                }

                // The count of copied messages sets the span. For example, start 3 with 4 copied
                // rows gives end 6.
                int colnums = dicCopyRs485BinMsg.First().Value.Count;
                int end = start + colnums - 1;

                // Rows inside the list are overwritten with fresh clones and rows beyond it are
                // appended. With 5 messages, start 3 and 4 copied, rows 3 and 4 are replaced and
                // two rows are added, giving 7.
                for (int i = start, j = 0; i <= end; i++, j++)
                {
                    //覆盖原有行
                    if (BinDbcView.ListRs485BinMsgView.Count > i)
                    {
                        // Cloning again on each paste lets the same buffer be pasted several times
                        // without rows sharing one object.
                        BinDbcView.ListRs485BinMsgView[i] = dicCopyRs485BinMsg.First().Value[j].Clone();
                    }
                    else
                    {
                        BinDbcView.ListRs485BinMsgView.Add(dicCopyRs485BinMsg.First().Value[j].Clone());
                    }
                }

                //修改当前选中
                Rs485BinMsgViewEdit = BinDbcView.ListRs485BinMsgView[end];
                //刷新表格
                RefreshDataGridView();
                //修改表格选中显示
                dataGridView.Rows[0].Selected = false;
                // After the refresh, row 0 is deselected and the pasted span is selected so the
                // result is visible.
                for (int i = start; i <= end; i++)
                {
                    dataGridView.Rows[i].Selected = true;
                }

                // The last pasted message became the edited one before the refresh, so the right
                // grid shows its increment rows.
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgMenuItemClear_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
            {
                return;
            }

            // Removes every message and resets the edited message to a blank view, so both grids
            // refresh to empty.
            BinDbcView.ListRs485BinMsgView.Clear();
            Rs485BinMsgViewEdit = new Rs485BinMsgView(false);

            RefreshDataGridView();

            FileChanged();

            _isChanged = true;
        }

        /// <summary>
        /// 表格右击菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuStripDataAdd_Opening(object sender, CancelEventArgs e)
        {
            // Same opening rules as the message menu, applied to the increment buffer and the
            // increment menu items.
            if (!_enableEdit)
            {
                e.Cancel = true;
                return;
            }

            //获取发送者
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms == null) { return; }

            DataGridView dataGridView = cms.SourceControl as DataGridView;
            if (dataGridView == null) { return; }

            //判断右键点击时，是否点击在列表上面
            if (dataGridView.PointToClient(MousePosition).Y < dataGridView.ColumnHeadersHeight)
            {
                e.Cancel = true;
                return;
            }

            //是否有复制的内容
            if (dicCopyDataAdd == null || dicCopyDataAdd.Count <= 0)
            {
                MenuItemPaste.Enabled = false;
                MenuItemNextLine.Enabled = false;
            }
            else
            {
                MenuItemPaste.Enabled = Rs485Edit.GetPasteEnabled(dataGridView);
                MenuItemNextLine.Enabled = MenuItemPaste.Enabled;
            }
        }

        /// <summary>
        /// 向上插入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // Inserts a default increment row above the current one, or at row 0 when there is
                // no current cell.
                int iCurrCell = 0;
                //判断是否有选中列
                if (dataGridViewAutoAdd != null && dataGridViewAutoAdd.CurrentCell != null)
                {
                    iCurrCell = dataGridViewAutoAdd.CurrentCell.RowIndex;
                }

                //头部插入
                if (Rs485BinMsgViewEdit.ListDataAdd.Count >= iCurrCell)
                {
                    //插入默认数据
                    Rs485BinMsgViewEdit.ListDataAdd.Insert(iCurrCell, new DataAddView());

                    //刷新表格
                    dataGridViewAutoAdd.RowCount = 0;
                    // Reset-then-set RowCount refreshes only the increment grid; the message grid
                    // is untouched.
                    dataGridViewAutoAdd.RowCount = Rs485BinMsgViewEdit.ListDataAdd.Count;

                    //当前项移动
                    dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[iCurrCell].Cells[0];
                }

                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 向下插入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // Mirrors the message insert-below command: an empty list inserts at 0; otherwise
                // the row goes after the current one.
                int iCurrCell = 0;
                //判断是否有选中列
                if (dataGridViewAutoAdd != null && dataGridViewAutoAdd.CurrentCell != null)
                {
                    iCurrCell = dataGridViewAutoAdd.CurrentCell.RowIndex;
                }

                if (Rs485BinMsgViewEdit.ListDataAdd.Count == 0)
                {
                    iCurrCell = 0;
                }
                else
                {
                    iCurrCell++;
                }

                //插入默认数据
                Rs485BinMsgViewEdit.ListDataAdd.Insert(iCurrCell, new DataAddView());

                //刷新表格
                dataGridViewAutoAdd.RowCount = 0;
                dataGridViewAutoAdd.RowCount = Rs485BinMsgViewEdit.ListDataAdd.Count;

                //当前项移动
                dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[iCurrCell].Cells[0];

                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>   
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                if (MessageBox.Show(Common.Resource.Resource.makeSureDelete,
                    Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewAutoAdd;
                }

                // Removes the selected increment rows from the edited message and from the grid,
                // in the order GetSelectRow returns them with false.
                foreach (KeyValuePair<int, DataGridViewRow> item in NetCommWnd.GetSelectRow(dataGridView, false))
                {
                    Rs485BinMsgViewEdit.ListDataAdd.RemoveAt(item.Key);
                    dataGridView.Rows.RemoveAt(item.Key);
                }

                //刷新表格
                dataGridView.RowCount = 0;
                // Rebuilds the row count from the list after the removals so the virtual grid
                // matches the model.
                dataGridView.RowCount = Rs485BinMsgViewEdit.ListDataAdd.Count;

                FileChanged();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                // Copies from the increment grid, or from the resolved sender grid. The contiguity
                // flag is computed as in the message copy, for example rows 0 and 1 give true.
                DataGridView dataGridView = Rs485Edit.GetDataGridView(sender);
                if (dataGridView == null)
                {
                    dataGridView = dataGridViewAutoAdd;
                }

                List<int> rows = NetCommWnd.GetSelectRow(dataGridView).Keys.ToList();
                if (rows.Count <= 0)
                {
                    return;
                }
                //清空复制内容
                dicCopyDataAdd.Clear();

                bool IsNeighbourRow = true;
                //判断是否为连续行
                if (rows.Count > 1)
                {
                    IsNeighbourRow = rows.First() + rows.Count - 1 == rows.Last() ? true : false;
                }

                //粘贴整行
                dicCopyDataAdd[IsNeighbourRow] = new List<DataAddView>();
                foreach (int row in rows)
                {
                    // Clones of the edited message's increment rows are buffered, so they can be
                    // pasted into another message after a different row is clicked.
                    dicCopyDataAdd[IsNeighbourRow].Add(Rs485BinMsgViewEdit.ListDataAdd[row].Clone());
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }

                DataAddPaste(dataGridViewAutoAdd, true);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemNextLine_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
            {
                return;
            }

            DataAddPaste(dataGridViewAutoAdd, false);
        }

        /// <summary>
        /// 粘贴类型选择
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="bCurrent">当前行还是下一行开始</param>
        public void DataAddPaste(DataGridView dataGridView, bool bCurrent = true)
        {
            try
            {
                //操作粘贴行
                //获取行
                List<int> rows = NetCommWnd.GetSelectRow(dataGridView).Keys.ToList();
                //取消转为下一行
                if (rows.Count <= 0
                    || dicCopyDataAdd == null
                    || dicCopyDataAdd.Count <= 0)
                {
                    return;
                }

                //开始行
                int start = rows.First();
                //下一行
                if (!bCurrent)
                {
                    start = rows.Last() + 1;
                }

                // Same overwrite-then-append span as MessagePaste, applied to the edited message's
                // increment rows.
                int colnums = dicCopyDataAdd.First().Value.Count;
                int end = start + colnums - 1;

                for (int i = start, j = 0; i <= end; i++, j++)
                {
                    //覆盖原有行
                    if (Rs485BinMsgViewEdit.ListDataAdd.Count > i)
                    {
                        Rs485BinMsgViewEdit.ListDataAdd[i] = dicCopyDataAdd.First().Value[j].Clone();
                    }
                    else
                    {
                        Rs485BinMsgViewEdit.ListDataAdd.Add(dicCopyDataAdd.First().Value[j].Clone());
                    }
                }

                //刷新表格
                dataGridView.RowCount = 0;
                // After the refresh the last pasted row becomes current and the whole pasted span
                // is selected.
                dataGridView.RowCount = Rs485BinMsgViewEdit.ListDataAdd.Count;

                //修改当前选中
                dataGridView.CurrentCell = dataGridView.Rows[end].Cells[0];
                //修改表格选中显示
                for (int i = start; i <= end; i++)
                {
                    dataGridView.Rows[i].Selected = true;
                }

                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemClear_Click(object sender, EventArgs e)
        {
            // Empties the increment list of the edited message only; other messages keep their
            // rows.
            Rs485BinMsgViewEdit.ListDataAdd.Clear();

            // RefreshDataGridView reloads both grids, so the message grid is redrawn too.
            RefreshDataGridView();

            FileChanged();
        }
        #endregion

        #region 其他按钮方法

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // New, Open and closing all share the same save prompt; stopping at a failed save
                // keeps the unsaved data.
                if (!CheckDbcSave())
                {
                    return;
                }

                // An empty DBC clears both grids and resets the top controls. RefreshPackCtrol
                // also empties _Path, so the next Save asks for a file name.
                DBC dbc = new DBC();
                InitDataGridView(dbc);

                //包控制信息恢复默认
                RefreshPackCtrol(dbc);

                // The new document starts clean (no asterisk) but counts as a change for
                // IsChanged.
                _isChanged = true;
                _isFileChanged = false;
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckDbcSave())
                {
                    return;
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "*.xml|*.xml";

                // The last folder used is read from and written back to BTS.ini under
                // DefaultDir/Rs485Bin, and shared with the save dialog.
                string ipath = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "Rs485Bin", "", 1024);
                if (!string.IsNullOrWhiteSpace(ipath) && Directory.Exists(ipath))
                {
                    openFileDialog.InitialDirectory = ipath;
                }

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    IniFile.WriteDocuments("BTS.ini", "DefaultDir", "Rs485Bin", Path.GetDirectoryName(openFileDialog.FileName));

                    DBC dbc = XmlDBC.LoadFile(openFileDialog.FileName);

                    // Files that fail to load, or that are DBCs of another send type, are rejected
                    // with a message and leave the current data unchanged.
                    if (dbc == null || dbc.sendType != DBC.Type.Rs485Bin)
                    {
                        MessageBox.Show(Common.Resource.Resource.FailedToLoadRS485BinaryFile);
                        return;
                    }

                    InitDataGridView(dbc);

                    //打开后，全选勾选
                    MsgMenuItemSelectAll_Click(sender, e);

                    // Filling the top controls raises their TextChanged handlers; the raised
                    // _isLoading keeps that from dirtying the freshly opened file.
                    _isLoading = true;
                    //刷新包信息
                    RefreshPackCtrol(dbc);
                    _isLoading = false;

                    _isFileChanged = false;
                    RefreshTitle();
                    _isChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSave_Click(object sender, EventArgs e)
        {
            // Saves to _Path, asking for a name only when there is none yet.
            OnDbcSave(false);
        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSaveAs_Click(object sender, EventArgs e)
        {
            // Always asks for a new file name.
            OnDbcSave(true);
        }

        /// <summary>
        /// 提醒保存
        /// </summary>
        /// <returns></returns>
        private bool CheckDbcSave()
        {
            // Prompts only when there are unsaved edits. Yes saves and passes on the save's
            // result; No returns true and discards the edits.
            if (_isFileChanged)
            {
                if (MessageBox.Show(Common.Resource.Resource.RS485BinaryFileHasChangedWhetherToSave
                                   , Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (!OnDbcSave(false))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 另存为
        /// </summary>
        public bool OnDbcSave(bool bSaveAs)
        {
            try
            {
                //选择目录
                if (bSaveAs || string.IsNullOrWhiteSpace(_Path))
                {
                    // The dialog appears for Save As or when no path is set. Cancelling returns
                    // false before anything is validated or written.
                    SaveFileDialog sfd = new SaveFileDialog();

                    string ipath = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "Rs485Bin", "", 1024);
                    if (!string.IsNullOrWhiteSpace(ipath) && Directory.Exists(ipath))
                    {
                        sfd.InitialDirectory = ipath;
                    }

                    //设置文件类型
                    sfd.Filter = "*.xml|*.xml";

                    //设置对话框标题
                    sfd.Title = Common.Resource.Resource.save;

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen path is stored before validation, so it stays as the current
                        // path even if CtrolToDbc then rejects the data.
                        _Path = sfd.FileName;
                        IniFile.WriteDocuments("BTS.ini", "DefaultDir", "Rs485Bin", Path.GetDirectoryName(sfd.FileName));
                    }
                    else
                    {
                        return false;
                    }
                }
                // Ending edits in both grids pushes any cell still being typed into the view
                // objects before they are read.
                dataGridViewAutoAdd.EndEdit();
                dataGridViewMsg.EndEdit();

                DBC dbc = new DBC();
                // Validation failures have already been shown by CtrolToDbc; the file is left
                // dirty and unsaved.
                if (!CtrolToDbc(dbc))
                {
                    return false;
                }

                // The version label comes from ProductVersion and is passed to SaveFile. SaveFile
                // takes no path argument; the target path travels in dbc.DBCFilePath, set from
                // _Path inside CtrolToDbc.
                string version = string.Format("BTS Client {0}({1})(R3)", this.ProductVersion.ToString(), "2023.12.19");
                XmlDBC.SaveFile(dbc, version);

                // Only a completed save clears the dirty flag. An exception is logged and returns
                // false, which keeps the form open when called from the close prompt.
                _isFileChanged = false;
                RefreshTitle();
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Dbc表赋值
        /// 循环类型 个数
        /// </summary>
        /// <param name="dbc"></param>
        /// <param name="bOnlySelect"></param>
        /// <returns>true表示预期，false表示有错误，显示出来</returns>
        public bool CtrolToDbc(DBC dbc, bool bOnlySelect = false)
        {
            try
            {
                // Message-level checks run first; increment checks run only when those pass, so
                // the user sees one error at a time.
                string strErrInfo = CheckRs485BinMsg();

                if (string.IsNullOrWhiteSpace(strErrInfo))
                {
                    strErrInfo = CheckAllDataAddInfo();
                }
                //有错误时，弹框提示
                if (!string.IsNullOrWhiteSpace(strErrInfo))
                {
                    MessageBox.Show(strErrInfo);
                    return false;
                }

                // Copies the messages into the DBC, only the ticked ones when bOnlySelect is true.
                // Saving passes false so that unticked messages are kept in the file.
                BinDbcView.Rs485BinMsgViewSetDbc(dbc, bOnlySelect);

                dbc.DBCFilePath = _Path;

                // Unparsable or empty numeric fields become 0 through TryParse rather than
                // failing. The bus index is stored in CanID.
                uint.TryParse(txtRs485BusIndex.Text, out uint uTest);
                dbc.CanID = uTest;

                uint.TryParse(txtPackSend.Text, out uTest);
                dbc.SendNum = uTest;

                uint.TryParse(txtPackInterval.Text, out uTest);
                dbc.Interval = uTest;
                // Combo positions are cast directly to the enums, relying on the item order set up
                // in InitComBox.
                dbc.CycleMode = (DBC.CycleType)(byte)comboBoxCycleType.SelectedIndex;
                dbc.PackSend = (DBC.SendMode)(byte)comboBoxPackSendType.SelectedIndex;

                dbc.sendType = DBC.Type.Rs485Bin;
                dbc.Remark = txtRemark.Text;

                uint.TryParse(txtAdjacentInterval.Text, out uTest);
                dbc.AdjacentInterval = uTest;

                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 检查表格输入的合法性
        /// </summary>
        public string CheckRs485BinMsg()
        {
            string strInfo = string.Empty;
            try
            {
                // Reports the first message with empty request data, using the column header and a
                // 1-based row number.
                var item = BinDbcView.ListRs485BinMsgView.FindIndex(
                    p => string.IsNullOrWhiteSpace(p.strReqData)
                    );

                if (item != -1)
                {
                    strInfo = string.Format(
                        Common.Resource.Resource2.LineIs0,
                        colReqData.HeaderText,
                        item + 1);

                    return strInfo;
                }

                return strInfo;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            return strInfo;
        }

        /// <summary>
        /// 检查数据增加列表信息的合法性
        /// </summary>
        /// <returns>错误信息，为空表示检查成功</returns>
        public string CheckAllDataAddInfo()
        {
            string strInfo = string.Empty;
            try
            {
                // Stops at the first message that fails and prefixes its 1-based position in the
                // message list to the row-level error.
                int line = 0;
                //获取msg
                foreach (Rs485BinMsgView item in BinDbcView.ListRs485BinMsgView)
                {
                    string strErr = CheckDataAddInfo(item);
                    if (!string.IsNullOrWhiteSpace(strErr))
                    {
                        // Only the first error is reported; messages after it are not checked.
                        strInfo = string.Format(Common.Resource.Resource2.MessageListLine, line + 1, strErr);
                        return strInfo;
                    }
                    line++;
                }

                return strInfo;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return strInfo;
            }
        }

        /// <summary>
        /// 检查数据增加列表信息的合法性
        /// </summary>
        /// <param name="msgView"></param>
        /// <returns>错误信息，为空表示检查成功</returns>
        public string CheckDataAddInfo(Rs485BinMsgView msgView, bool bCheckReqDataLen = true)
        {
            string strInfo = string.Empty;
            try
            {
                // Maps 1-based increment row numbers to the byte indexes each row changes, so
                // overlaps between rows can be reported by row number.
                Dictionary<int, List<uint>> dictAddInfo = new Dictionary<int, List<uint>>();
                // Request length in bytes from GetListData, using the same data and input type as
                // the editors.
                int msgLen = DBCMessage.GetListData(
                    msgView.strReqData
                    , msgView.DataType
                    , msgView.InputType
                    ).Count;
                int iCount = msgView.ListDataAdd.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataAddView item = msgView.ListDataAdd[i];

                    #region 检查是否为空
                    // Start, length and step must be non-blank, checked in that order. The first
                    // blank field ends the check with its 1-based row and column header.
                    if (string.IsNullOrWhiteSpace(item.StartByte))
                    {
                        strInfo = string.Format(
                            Common.Resource.Resource2.RowOfTheDataIncrementListIsEmpty,
                            i + 1, colAddStart.HeaderText);

                        return strInfo;
                    }

                    if (string.IsNullOrWhiteSpace(item.Len))
                    {
                        strInfo = string.Format(
                            Common.Resource.Resource2.RowOfTheDataIncrementListIsEmpty,
                            i + 1,
                            colAddLen.HeaderText);

                        return strInfo;
                    }

                    //这里只有字符串类型时才检查
                    if (msgView.DataType == 2)
                    {
                        int iLen = 0;
                        // For DataType 2 the length must be even and at most 16. DataFormat 6 also
                        // requires exactly 8 and DataFormat 7 exactly 16, each with its own
                        // message. For example, length 10 with format 6 fails.
                        int.TryParse(item.Len, out iLen);

                        if (iLen % 2 != 0 || iLen > 16)
                        {
                            strInfo = string.Format(Common.Resource.ResourceN.AutoAddJudgeASCII,
                                i + 1, colAddLen.HeaderText, item.Len
                                );
                            return strInfo;
                        }
                        if (item.DataFormat == 6
                            && iLen != 8)
                        {
                            strInfo = string.Format(Common.Resource.ResourceN.AutoAddListDataFormatFloatInput,
                                i + 1, colAddLen.HeaderText, item.Len
                                );
                            return strInfo;
                        }

                        if (item.DataFormat == 7
                            && iLen != 16)
                        {
                            strInfo = string.Format(Common.Resource.ResourceN.AutoAddListDataFormatDoubleInput,

                                i + 1, colAddLen.HeaderText, item.Len
                                );
                            return strInfo;
                        }
                    }

                    if (string.IsNullOrWhiteSpace(item.StepLen))
                    {
                        strInfo = string.Format(
                            Common.Resource.Resource2.RowOfTheDataIncrementListIsEmpty,
                            i + 1,
                            colAddStep.HeaderText);

                        return strInfo;
                    }

                    #endregion

                    #region 检查范围是否正确

                    //检查值内容是否合法
                    UInt32 uStartByte = 0;
                    // Unparsable start or length counts as 0 in the range check.
                    UInt32 uLen = 0;

                    UInt32.TryParse(item.StartByte, out uStartByte);
                    UInt32.TryParse(item.Len, out uLen);

                    // The increment must fit inside the request. For example, an 8-byte request
                    // with start 6 and length 3 gives 9 > 8 and fails; start 5 and length 3 gives
                    // 8 and passes. bCheckReqDataLen skips this while the request is empty.
                    if ((uStartByte + uLen) > msgLen && bCheckReqDataLen)
                    {
                        strInfo = string.Format(Common.Resource.ResourceN.StartLemThanReqDataLen,
                            i + 1,
                            colAddStart.HeaderText,
                            colAddLen.HeaderText);
                        return strInfo;
                    }

                    // 计算自动增加字节
                    var lsAddIndex = item.GetAddIndex();
                    //是否存在重复
                    foreach (uint index in lsAddIndex)
                    {
                        // Each byte index from GetAddIndex is compared with every earlier row's
                        // indexes. The first overlap reports the earlier row's number and the
                        // current row's number.
                        foreach (var kv in dictAddInfo)
                        {
                            if (kv.Value.Contains(index))
                            {
                                strInfo = string.Format(
                                    Common.Resource.Resource2.ThereAreRepeatedIncrementBytesInRowsAndOfTheDataIncrementList,
                                    kv.Key,
                                    i + 1);
                                return strInfo;
                            }
                        }
                    }

                    // The current row's indexes are added after its own check, so a row is
                    // compared only with the rows above it.
                    dictAddInfo[i + 1] = new List<uint>();
                    dictAddInfo[i + 1].AddRange(lsAddIndex);
                    #endregion
                }

                return strInfo;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return strInfo;
            }
        }

        #region 控件值改变
        private void txt_TextChanged(object sender, EventArgs e)
        {
            // Shared TextChanged handler for the top controls and the remark box: any typed change
            // dirties the file, except while controls are being filled.
            if (!_isLoading)
            {
                FileChanged();
            }
        }

        /// <summary>
        /// Start-byte editor between EditingControlShowing and CellEndEdit, tracked so its handler
        /// can be detached.
        /// </summary>
        LimitTextBox txtAddStart;
        private void txtAddStart_TextChanged(object sender, EventArgs e)
        {
            try
            {
                LimitTextBox txt = (LimitTextBox)sender;

                // Acts only while the current cell is in the start column, and reads the row's
                // committed length cell.
                int currColumn = dataGridViewAutoAdd.CurrentCell.ColumnIndex;
                int currRow = dataGridViewAutoAdd.CurrentCell.RowIndex;
                DataGridViewRow dataGridViewRow = dataGridViewAutoAdd.Rows[currRow];
                if (currColumn == colAddStart.Index)
                {
                    string startByteStr = txt.Text;
                    UInt32 startByte = 0;
                    UInt32.TryParse(startByteStr, out startByte);

                    // The length is read from the committed value in the length cell into the same
                    // string variable, replacing the start text that was already parsed.
                    if (dataGridViewRow.Cells[colAddLen.Index].Value != null)
                    {
                        startByteStr = dataGridViewRow.Cells[colAddLen.Index].Value.ToString();
                    }
                    UInt32 usLen = 0;
                    UInt32.TryParse(startByteStr, out usLen);

                    // Request length is recomputed on each keystroke, so later edits to the
                    // request data are taken into account.
                    int msgLen = DBCMessage.GetListData(Rs485BinMsgViewEdit.strReqData,
                        Rs485BinMsgViewEdit.DataType, Rs485BinMsgViewEdit.InputType).Count;

                    //起始字节+字节长度>最大上限
                    if ((startByte + usLen) > msgLen)
                    {
                        // If start plus length would pass the request end, the length is cut down
                        // to fit. For example, a 6-byte request with start 4 and length 3 gives 7
                        // > 6, so length becomes "2". Only that cell is repainted.
                        dataGridViewRow.Cells[colAddLen.Index].Value = (msgLen - startByte).ToString();
                        dataGridViewAutoAdd.Invalidate(
                            dataGridViewAutoAdd.GetCellDisplayRectangle(colAddLen.Index, currRow, false));
                    }
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void txtData_TextChanged(object sender, EventArgs e)
        {
            try
            {
                //这里不处理字符串类型
                if (Rs485BinMsgViewEdit != null)
                {
                    // Types 1 and 2 are entered as characters, so no hex reformatting or length
                    // update happens for them.
                    if (Rs485BinMsgViewEdit.DataType == 1
                        || Rs485BinMsgViewEdit.DataType == 2
                        )
                    {
                        return;
                    }
                }

                LimitTextBox txt = sender as LimitTextBox;
                if (txt == null)
                {
                    return;
                }
                //获取前补充0后的字符串长度
                int select = txt.SelectionStart;
                // The text before the caret and the whole text are both passed through
                // GetHexEmptyHexStr. The length of the reformatted prefix becomes the new caret
                // position, so the caret stays at the same place after the text is replaced.
                string strSend = DBCMessage.GetHexEmptyHexStr(txt.Text.Substring(0, select));
                string strNext = txt.Text.Substring(select);

                string data = DBCMessage.GetHexEmptyHexStr(txt.Text);


                // If the reformatted prefix has a positive even length and text follows the caret,
                // the caret moves two further. For example, a prefix of length 4 puts the caret at
                // 6.
                select = strSend.Length;
                if (select > 0
                    && (select % 2 == 0)
                    && !string.IsNullOrWhiteSpace(strNext))
                {
                    select += 2;
                }

                // Assigning Text raises TextChanged again. The second pass sees the
                // already-formatted text, so the reformat settles.
                txt.Text = data;
                txt.SelectionStart = select;

                #region 解析，响应帧头尾改变进行计算
                // Response length is kept at least as large as header plus tail. Only edits in
                // those two columns trigger this.
                DataGridViewCell cell = dataGridViewMsg.CurrentCell;
                int currColumn = 0;
                int currRow = 0;
                if (cell != null)
                {
                    currColumn = cell.ColumnIndex;
                    currRow = cell.RowIndex;
                }

                // The column being edited supplies its live text from the editor; the other of the
                // two is read from its committed cell value.
                if (currColumn == colResHead.Index
                    || currColumn == colResTail.Index)
                {

                    DataGridViewRow dataGridViewRow = dataGridViewMsg.Rows[cell.RowIndex];
                    string strHead = string.Empty;
                    string strTail = string.Empty;
                    string strLen = string.Empty;
                    if (dataGridViewRow.Cells[colResLen.Index].Value != null)
                    {
                        strLen = dataGridViewRow.Cells[colResLen.Index].Value.ToString();
                    }

                    if (cell.ColumnIndex == colResHead.Index)
                    {
                        strHead = txt.Text;
                        if (dataGridViewRow.Cells[colResTail.Index].Value != null)
                        {
                            strTail = dataGridViewRow.Cells[colResTail.Index].Value.ToString();
                        }
                    }
                    else if (cell.ColumnIndex == colResTail.Index)
                    {
                        if (dataGridViewRow.Cells[colResHead.Index].Value != null)
                        {
                            strHead = dataGridViewRow.Cells[colResHead.Index].Value.ToString();
                        }
                        strTail = txt.Text;
                    }

                    // Header and tail are counted as bytes with data type 0 and input type 0,
                    // whatever the message's own data type is.
                    List<byte> lsHead = DBCMessage.GetListData(strHead, 0, 0);
                    List<byte> lsTail = DBCMessage.GetListData(strTail, 0, 0);
                    UInt32 iLen = 0;
                    UInt32.TryParse(strLen, out iLen);
                    // For example, a 2-byte header and a 1-byte tail give 3. A length of 0 or 2
                    // becomes "3", while a length of 10 entered by the user is left alone.
                    UInt32 all = (uint)(lsHead.Count + lsTail.Count);
                    //帧长没有自定义
                    if (all > iLen)
                    {
                        // The length is only raised, never lowered, so a custom length larger than
                        // header plus tail survives.
                        dataGridViewRow.Cells[colResLen.Index].Value = all.ToString();
                    }

                    // Only the length cell is repainted, so the editor being typed in is not
                    // disturbed.
                    dataGridViewMsg.Invalidate(
                        dataGridViewMsg.GetCellDisplayRectangle(colResLen.Index, currRow, false));
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 间隔或循环时间隔颜色变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxCycleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Packet loop hides the per-frame send type, interval and send-count columns and shows
            // the pack panel; frame loop does the reverse.
            bool bVisable = true;

            // Decided by comparing the combo text with the PacketLoop resource string, so it
            // depends on the items added in InitComBox.
            if (comboBoxCycleType.Text.Equals(Common.Resource.Resource.PacketLoop))
            {
                bVisable = false;
            }

            //列改变
            //列如果不可见，则没有界面
            colSendType.Visible = bVisable;
            // Hidden columns keep their values in the view objects; only their display is
            // suppressed.
            colInterval.Visible = bVisable;
            colSendNum.Visible = bVisable;

            // The pack panel holds the pack send mode, pack send count and pack interval, which
            // CtrolToDbc saves in both modes.
            panelPack.Visible = !bVisable;
        }

        /// <summary>
        /// 下拉框值改变（数据格式发送改变）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox == null)
                {
                    return;
                }

                // The new data-type index picks whether the format column is shown. Index -1
                // becomes 255 as a byte, which hides it.
                byte iIndex = (byte)comboBox.SelectedIndex;
                //根据数据类型改变数据格式显示
                SetColDataFormatVisable(iIndex);

                //赋值
                DataGridViewCell cell = dataGridViewMsg.CurrentCell;
                // Writes the combo text into the cell right away, so the pushed DataType matches
                // what SetColDataFormatVisable just used.
                if (cell != null)
                {
                    cell.Value = comboBox.Text;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion


        /// <summary>
        /// 数据合法性验证
        /// </summary>
        /// <returns></returns>
        public bool btnOk_Click()
        {
            // Confirms the dialog's content: builds BinDbc from the ticked messages only and
            // applies two extra rules on top of CtrolToDbc.
            try
            {
                //保存值到类中
                dataGridViewAutoAdd.EndEdit();
                // Both grids are ended first so that cells still being typed into are included.
                dataGridViewMsg.EndEdit();

                // A fresh DBC is created on every call, so a failed attempt leaves BinDbc partly
                // filled or empty.
                BinDbc = new DBC();

                if (!CtrolToDbc(BinDbc, true))
                {
                    return false;
                }

                //当构建的设置大于1时，必须设置总线号
                if (BinDbc.CanID == 0 && BinDbc.messages.Count > 0)
                {
                    //判断总线是否
                    string strInfo = Common.Resource.Resource.BusSerialNumberIsNotSet;
                    // Bus index 0 is rejected whenever at least one message is ticked. The message
                    // is logged and shown as an error.
                    LogFile.LogHit(strInfo);
                    MessageBox.Show(strInfo, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // In CtrlBinData mode at most 10 ticked messages are accepted; an 11th makes the
                // call return false.
                if (_binDataShowMode == BinDataWnd.ShowMode.CtrlBinData
                    && BinDbc.messages.Count > 10)
                {
                    //基站Dbc构建离线信息最大个数为10条
                    MessageBox.Show(Common.Resource.Resource.RS485MessageCountMax,
                        Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        #region 事件处理
        /// <summary>
        /// 说明文件改变
        /// </summary>
        private void FileChanged()
        {
            // Marks the file dirty and updates the title. Callers may invoke it repeatedly; the
            // title is simply rebuilt each time.
            _isFileChanged = true;
            RefreshTitle();
        }

        /// <summary>
        /// 刷新栏目名
        /// </summary>
        private void RefreshTitle()
        {
            try
            {
                // Title is the resource name, two spaces and the path, with "*" appended while
                // there are unsaved edits. An empty path shows just the name.
                string title = string.Empty;
                if (_isFileChanged)
                {
                    title = string.Format("{0}  {1}*", Common.Resource.Resource.SendRs485Bin, _Path);
                }
                else
                {
                    title = string.Format("{0}  {1}", Common.Resource.Resource.SendRs485Bin, _Path);
                }

                // Besides this form's own Text, the title is forwarded through RefreshText to a
                // BinDataWnd that hosts the form directly or through a BinDataEditItem. The
                // null-conditional invoke skips this when no listener is attached.
                this.Text = title;
                //发送时，更改内嵌nodeitem/wnd的title
                if (ParentForm != null && ParentForm is BinDataWnd)
                {
                    CommItemEvent commItemEvent = new CommItemEvent();
                    commItemEvent.Title = title;

                    (ParentForm as BinDataWnd).RefreshText?.Invoke(this, commItemEvent);
                }

                //接收时，更改内嵌nodeitem/wnd的title
                if (ParentForm != null && ParentForm is BinDataEditItem)
                {
                    // In the nested case the grandparent must be a BinDataWnd; any other host gets
                    // no title update.
                    BinDataEditItem itemWnd = ParentForm as BinDataEditItem;
                    if (itemWnd.ParentForm != null && itemWnd.ParentForm is BinDataWnd)
                    {
                        CommItemEvent commItemEvent = new CommItemEvent();
                        commItemEvent.Title = title;

                        (itemWnd.ParentForm as BinDataWnd).RefreshText?.Invoke(this, commItemEvent);
                    }
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }

        }
        /// <summary>
        /// Rebuilds both virtual grids from the model. Resetting each RowCount to 0 first discards
        /// cached rows so every cell is requested again.
        /// </summary>
        private void RefreshDataGridView()
        {
            // Message grid first, then the increment grid for whichever message
            // Rs485BinMsgViewEdit points to at that moment.
            dataGridViewMsg.RowCount = 0;
            dataGridViewMsg.RowCount = BinDbcView.ListRs485BinMsgView.Count;

            dataGridViewAutoAdd.RowCount = 0;
            dataGridViewAutoAdd.RowCount = Rs485BinMsgViewEdit.ListDataAdd.Count;
        }

        #endregion

        /// <summary>
        /// 刷新包信息
        /// </summary>
        /// <param name="dbc"></param>
        public void RefreshPackCtrol(DBC dbc)
        {
            // Filling the controls raises their TextChanged handlers, so callers that must not
            // dirty the file raise _isLoading first.
            txtRemark.Text = dbc.Remark;
            txtRs485BusIndex.Text = dbc.CanID.ToString();
            // Enum values are used directly as combo indexes, so CycleMode and PackSend must be 0
            // or 1 to match the two items each combo has.
            comboBoxCycleType.SelectedIndex = (int)dbc.CycleMode;
            comboBoxPackSendType.SelectedIndex = (int)dbc.PackSend;
            txtPackSend.Text = dbc.SendNum.ToString();
            txtPackInterval.Text = dbc.Interval.ToString();

            // Also replaces the current path with the DBC's, which decides whether Save asks for a
            // file name.
            _Path = dbc.DBCFilePath;
            txtAdjacentInterval.Text = dbc.AdjacentInterval.ToString();
        }

        /// <summary>
        /// 设置datagridview中数据格式列可视与否
        /// </summary>
        /// <param name="nDataType"></param>
        private void SetColDataFormatVisable(byte nDataType)
        {
            // Only data type 1 shows the format column. Every other value, including 255 from an
            // empty combo selection, hides it.
            if (nDataType == 1)
            {
                colDataFormat.Visible = true;
            }
            else
            {
                colDataFormat.Visible = false;
            }
        }
    }
}
